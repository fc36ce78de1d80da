/*
 * A docked WinForms panel for viewing and editing the initial values of one internal PLC register
 * block (D, SD, M or SM) in a ten-column grid, and for reading that block from the PLC or writing
 * it back. The constructor takes the shared PLC object, selects the D block and stores an enum or
 * width code in each radio button's Tag. On Load the grid gets its columns, then Show_dgvRowHeader
 * builds the rows and the BitArea map of valid cells, Show_dgv_Bit locks cells for the current
 * width, and Fill_dgvCell formats the block's data into them. Cell edits are written straight back
 * into the block's arrays. The read and write buttons pause monitoring and serial status updates
 * for the duration of the transfer.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.PLCforms;
using WeifenLuo.WinFormsUI;
using System.Collections;
using App.Logging;
using Ports;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 内部寄存器初始化程序
    /// </summary>
    public class RegInitializationForm : DockContent
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox gbRegType;
        private System.Windows.Forms.RadioButton rbSM;
        private System.Windows.Forms.RadioButton rbM;
        private System.Windows.Forms.RadioButton rbSD;
        private System.Windows.Forms.RadioButton rbD;
        private System.Windows.Forms.GroupBox gbShowStyle;
        private System.Windows.Forms.RadioButton rbFloat;
        private System.Windows.Forms.RadioButton rbChar;
        private System.Windows.Forms.RadioButton rbHex;
        private System.Windows.Forms.RadioButton rbBin;
        private System.Windows.Forms.RadioButton rbNoSign;
        private System.Windows.Forms.RadioButton rbDecimal;
        private System.Windows.Forms.GroupBox gbBitWidth;
        private System.Windows.Forms.RadioButton rb32Bit;
        private System.Windows.Forms.RadioButton rb16Bit;
        public System.Windows.Forms.DataGridView dgv_Reg;
        private System.Windows.Forms.Button Write_r;
        private System.Windows.Forms.Button Read_r;
        private System.Windows.Forms.RadioButton rb64Bit;

        /// <summary>
        /// The shared PLC object: its DownUpConf holds the register blocks and its Comms performs
        /// the transfers. It is set once in the constructor.
        /// </summary>
        private ELSAREL.LorsaTix.PLCforms.PLC PLC1 = null;

        /// <summary>
        /// Assign this through CurrRegInit1 so that IsBool and the visibility of the option groups
        /// stay in step with the block type.
        /// </summary>
        RegInit fRegInit1;      //当前寄存器
        /// <summary>
        /// The format passed to every AppHelper format and parse call for word blocks. It starts as
        /// Decimal.
        /// </summary>
        ShowStyleEnum RegShowStyle; //显示进制
        bool AllBit;          //显示哪种位
        /// <summary>
        /// 0 shows one 16-bit word per cell, 1 shows one two-word value per even column, and 2
        /// shows one four-word value per value-start cell.
        /// </summary>
        int ShowBit;            //0，1，2，比特显示到第几位
        /// <summary>
        /// True for M and SM, whose data lives as bits in BArr rather than as words in DArr.
        /// </summary>
        bool IsBool;            //是否为布尔

        /// <summary>
        /// Indexed as [row, column]. It is true where the cell maps to a real register, and it is
        /// rebuilt by every Show_dgvRowHeader call.
        /// </summary>
        bool[,] BitArea;//区域图

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid in the left panel and the option groups and buttons in the fixed right
        /// panel, and wires every handler. The default checks on rbD, rbDecimal and rb16Bit match
        /// the state the constructor sets up, and the style-button Tags set here are replaced in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegInitializationForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgv_Reg = new System.Windows.Forms.DataGridView();
            this.Write_r = new System.Windows.Forms.Button();
            this.Read_r = new System.Windows.Forms.Button();
            this.gbBitWidth = new System.Windows.Forms.GroupBox();
            this.rb32Bit = new System.Windows.Forms.RadioButton();
            this.rb16Bit = new System.Windows.Forms.RadioButton();
            this.gbShowStyle = new System.Windows.Forms.GroupBox();
            this.rbFloat = new System.Windows.Forms.RadioButton();
            this.rbChar = new System.Windows.Forms.RadioButton();
            this.rbHex = new System.Windows.Forms.RadioButton();
            this.rbBin = new System.Windows.Forms.RadioButton();
            this.rbNoSign = new System.Windows.Forms.RadioButton();
            this.rbDecimal = new System.Windows.Forms.RadioButton();
            this.gbRegType = new System.Windows.Forms.GroupBox();
            this.rbSM = new System.Windows.Forms.RadioButton();
            this.rbM = new System.Windows.Forms.RadioButton();
            this.rbSD = new System.Windows.Forms.RadioButton();
            this.rbD = new System.Windows.Forms.RadioButton();
            this.rb64Bit = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Reg)).BeginInit();
            this.gbBitWidth.SuspendLayout();
            this.gbShowStyle.SuspendLayout();
            this.gbRegType.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, ActivationGuard.GetProtectedString(6408));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = ActivationGuard.GetProtectedString(6408);
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgv_Reg);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.splitContainer1.Panel2.Controls.Add(this.Write_r);
            this.splitContainer1.Panel2.Controls.Add(this.Read_r);
            this.splitContainer1.Panel2.Controls.Add(this.gbBitWidth);
            this.splitContainer1.Panel2.Controls.Add(this.gbShowStyle);
            this.splitContainer1.Panel2.Controls.Add(this.gbRegType);
            // 
            // dgv_Reg
            // 
            this.dgv_Reg.AllowUserToAddRows = false;
            this.dgv_Reg.AllowUserToDeleteRows = false;
            this.dgv_Reg.AllowUserToResizeRows = false;
            this.dgv_Reg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_Reg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_Reg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_Reg.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgv_Reg, ActivationGuard.GetProtectedString(21572));
            this.dgv_Reg.Name = ActivationGuard.GetProtectedString(21572);
            this.dgv_Reg.RowTemplate.Height = 23;
            this.dgv_Reg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgv_Reg.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_Reg_CellBeginEdit);
            this.dgv_Reg.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Reg_CellEndEdit);
            // 
            // Write_r
            // 
            resources.ApplyResources(this.Write_r, ActivationGuard.GetProtectedString(66));
            this.Write_r.Name = ActivationGuard.GetProtectedString(66);
            this.Write_r.UseVisualStyleBackColor = true;
            this.Write_r.Click += new System.EventHandler(this.Write_EPS_Click);
            // 
            // Read_r
            // 
            resources.ApplyResources(this.Read_r, ActivationGuard.GetProtectedString(86));
            this.Read_r.Name = ActivationGuard.GetProtectedString(86);
            this.Read_r.UseVisualStyleBackColor = true;
            this.Read_r.Click += new System.EventHandler(this.Read_EPS_Click);
            // 
            // gbBitWidth
            // 
            this.gbBitWidth.Controls.Add(this.rb64Bit);
            this.gbBitWidth.Controls.Add(this.rb32Bit);
            this.gbBitWidth.Controls.Add(this.rb16Bit);
            resources.ApplyResources(this.gbBitWidth, ActivationGuard.GetProtectedString(330));
            this.gbBitWidth.Name = ActivationGuard.GetProtectedString(330);
            this.gbBitWidth.TabStop = false;
            // 
            // rb32Bit
            // 
            resources.ApplyResources(this.rb32Bit, ActivationGuard.GetProtectedString(21590));
            this.rb32Bit.Name = ActivationGuard.GetProtectedString(21590);
            this.rb32Bit.UseVisualStyleBackColor = true;
            this.rb32Bit.Click += new System.EventHandler(this.RadioButton2_Click);
            // 
            // rb16Bit
            // 
            resources.ApplyResources(this.rb16Bit, ActivationGuard.GetProtectedString(21606));
            this.rb16Bit.Checked = true;
            this.rb16Bit.Name = ActivationGuard.GetProtectedString(21606);
            this.rb16Bit.TabStop = true;
            this.rb16Bit.UseVisualStyleBackColor = true;
            this.rb16Bit.Click += new System.EventHandler(this.RadioButton2_Click);
            // 
            // gbShowStyle
            // 
            this.gbShowStyle.Controls.Add(this.rbFloat);
            this.gbShowStyle.Controls.Add(this.rbChar);
            this.gbShowStyle.Controls.Add(this.rbHex);
            this.gbShowStyle.Controls.Add(this.rbBin);
            this.gbShowStyle.Controls.Add(this.rbNoSign);
            this.gbShowStyle.Controls.Add(this.rbDecimal);
            resources.ApplyResources(this.gbShowStyle, ActivationGuard.GetProtectedString(858));
            this.gbShowStyle.Name = ActivationGuard.GetProtectedString(858);
            this.gbShowStyle.TabStop = false;
            // 
            // rbFloat
            // 
            resources.ApplyResources(this.rbFloat, ActivationGuard.GetProtectedString(21622));
            this.rbFloat.Name = ActivationGuard.GetProtectedString(21622);
            this.rbFloat.Tag = ActivationGuard.GetProtectedString(16038);
            this.rbFloat.UseVisualStyleBackColor = true;
            this.rbFloat.Click += new System.EventHandler(this.RadioButton3_Click);
            // 
            // rbChar
            // 
            resources.ApplyResources(this.rbChar, ActivationGuard.GetProtectedString(21642));
            this.rbChar.Name = ActivationGuard.GetProtectedString(21642);
            this.rbChar.Tag = ActivationGuard.GetProtectedString(6960);
            this.rbChar.UseVisualStyleBackColor = true;
            this.rbChar.Click += new System.EventHandler(this.RadioButton3_Click);
            // 
            // rbHex
            // 
            resources.ApplyResources(this.rbHex, ActivationGuard.GetProtectedString(21662));
            this.rbHex.Name = ActivationGuard.GetProtectedString(21662);
            this.rbHex.Tag = ActivationGuard.GetProtectedString(6872);
            this.rbHex.UseVisualStyleBackColor = true;
            this.rbHex.Click += new System.EventHandler(this.RadioButton3_Click);
            // 
            // rbBin
            // 
            resources.ApplyResources(this.rbBin, ActivationGuard.GetProtectedString(21684));
            this.rbBin.Name = ActivationGuard.GetProtectedString(21684);
            this.rbBin.Tag = ActivationGuard.GetProtectedString(6828);
            this.rbBin.UseVisualStyleBackColor = true;
            this.rbBin.Click += new System.EventHandler(this.RadioButton3_Click);
            // 
            // rbNoSign
            // 
            resources.ApplyResources(this.rbNoSign, ActivationGuard.GetProtectedString(21704));
            this.rbNoSign.Name = ActivationGuard.GetProtectedString(21704);
            this.rbNoSign.Tag = ActivationGuard.GetProtectedString(6916);
            this.rbNoSign.UseVisualStyleBackColor = true;
            this.rbNoSign.Click += new System.EventHandler(this.RadioButton3_Click);
            // 
            // rbDecimal
            // 
            resources.ApplyResources(this.rbDecimal, ActivationGuard.GetProtectedString(21734));
            this.rbDecimal.Checked = true;
            this.rbDecimal.Name = ActivationGuard.GetProtectedString(21734);
            this.rbDecimal.TabStop = true;
            this.rbDecimal.Tag = ActivationGuard.GetProtectedString(6402);
            this.rbDecimal.UseVisualStyleBackColor = true;
            this.rbDecimal.Click += new System.EventHandler(this.RadioButton3_Click);
            // 
            // gbRegType
            // 
            this.gbRegType.Controls.Add(this.rbSM);
            this.gbRegType.Controls.Add(this.rbM);
            this.gbRegType.Controls.Add(this.rbSD);
            this.gbRegType.Controls.Add(this.rbD);
            resources.ApplyResources(this.gbRegType, ActivationGuard.GetProtectedString(3316));
            this.gbRegType.Name = ActivationGuard.GetProtectedString(3316);
            this.gbRegType.TabStop = false;
            // 
            // rbSM
            // 
            resources.ApplyResources(this.rbSM, ActivationGuard.GetProtectedString(21760));
            this.rbSM.Name = ActivationGuard.GetProtectedString(21760);
            this.rbSM.UseVisualStyleBackColor = true;
            this.rbSM.Click += new System.EventHandler(this.RadioButton_Click);
            // 
            // rbM
            // 
            resources.ApplyResources(this.rbM, ActivationGuard.GetProtectedString(21780));
            this.rbM.Name = ActivationGuard.GetProtectedString(21780);
            this.rbM.UseVisualStyleBackColor = true;
            this.rbM.Click += new System.EventHandler(this.RadioButton_Click);
            // 
            // rbSD
            // 
            resources.ApplyResources(this.rbSD, ActivationGuard.GetProtectedString(21792));
            this.rbSD.Name = ActivationGuard.GetProtectedString(21792);
            this.rbSD.UseVisualStyleBackColor = true;
            this.rbSD.Click += new System.EventHandler(this.RadioButton_Click);
            // 
            // rbD
            // 
            resources.ApplyResources(this.rbD, ActivationGuard.GetProtectedString(21812));
            this.rbD.Checked = true;
            this.rbD.Name = ActivationGuard.GetProtectedString(21812);
            this.rbD.TabStop = true;
            this.rbD.UseVisualStyleBackColor = true;
            this.rbD.Click += new System.EventHandler(this.RadioButton_Click);
            // 
            // rb64Bit
            // 
            resources.ApplyResources(this.rb64Bit, ActivationGuard.GetProtectedString(21824));
            this.rb64Bit.Name = ActivationGuard.GetProtectedString(21824);
            this.rb64Bit.TabStop = true;
            this.rb64Bit.UseVisualStyleBackColor = true;
            this.rb64Bit.Click += new System.EventHandler(this.RadioButton2_Click);
            // 
            // RegInitializationForm
            // 
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = ActivationGuard.GetProtectedString(21840);
            this.Load += new System.EventHandler(this.RegInitializationForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Reg)).EndInit();
            this.gbBitWidth.ResumeLayout(false);
            this.gbBitWidth.PerformLayout();
            this.gbShowStyle.ResumeLayout(false);
            this.gbShowStyle.PerformLayout();
            this.gbRegType.ResumeLayout(false);
            this.gbRegType.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mPLC"></param>
        public RegInitializationForm(ELSAREL.LorsaTix.PLCforms.PLC mPLC)
        {
            // This must run first, because the CurrRegInit1 setter below toggles group boxes that
            // are created here.
            InitializeComponent();

            PLC1 = mPLC;    //借用主窗体的PL1

            // Creates the block array on first use so that GetRegInit has blocks to return.
            if (PLC1.DownUpConf.RegInitArr == null)
            {
                PLC1.DownUpConf.InitRegInitArr();
            }

            // Goes through the property, so for D the value of IsBool is false and the format and
            // width groups stay visible.
            CurrRegInit1 = PLC1.DownUpConf.GetRegInit(InternalRegTypeEnum.D);
            RegShowStyle = ShowStyleEnum.Decimal;

            ShowBit = 0;
            // RadioButton2_Click casts these Tags back into ShowBit.
            rb16Bit.Tag = 0;
            rb32Bit.Tag = 1;
            rb64Bit.Tag = 2;

            rbD.Tag = InternalRegTypeEnum.D;
            rbSD.Tag = InternalRegTypeEnum.SD;
            rbM.Tag = InternalRegTypeEnum.M;
            rbSM.Tag = InternalRegTypeEnum.SM;

            // Replaces the designer-set Tags with enum values that RadioButton3_Click casts
            // directly.
            rbDecimal.Tag = ShowStyleEnum.Decimal;
            rbNoSign.Tag = ShowStyleEnum.NoSign;
            rbBin.Tag = ShowStyleEnum.Bin;
            rbHex.Tag = ShowStyleEnum.Hex;
            rbChar.Tag = ShowStyleEnum.Char;
            rbFloat.Tag = ShowStyleEnum.FloatingPoint;
        }


        /// <summary>
        /// 当前寄存器的设置
        /// CurrRegInit1
        /// </summary>
        public RegInit CurrRegInit1
        {
            get { return fRegInit1; }
            set
            {
                fRegInit1 = value;
                // D and SD are word registers. M and SM are bits, for which format and width do
                // not apply, so those groups are hidden.
                if (fRegInit1.InteRegType == InternalRegTypeEnum.D || fRegInit1.InteRegType == InternalRegTypeEnum.SD)
                {
                    IsBool = false;
                    gbShowStyle.Visible = true;
                    gbBitWidth.Visible = true;
                }
                else
                {
                    IsBool = true;
                    gbShowStyle.Visible = false;
                    gbBitWidth.Visible = false;
                }
            }
        }

        private void InitializeDataGridView(DataGridView dg)
        {
            // With ten columns headed 0 to 9, a cell's flat offset is row * 10 + column. Rows are
            // cleared here and set by Show_dgvRowHeader.
            dg.ColumnCount = 10;
            for (int i = 0; i < 10; i++)
            {
                dg.Columns[i].HeaderText = "" + i.ToString();
                dg.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dg.RowCount = 0;  //行数

        }

        private void RegInitializationForm_Load(object sender, EventArgs e)
        {
            // The columns must exist before Show_dgvRowHeader sets the row count and styles cells.
            InitializeDataGridView(dgv_Reg);
            Show_dgvRowHeader(fRegInit1);
        }


        /// <summary>
        /// 将寄存器的信息显示出来。双击表中的数值可以改变寄存器的数值
        /// </summary>
        public void Show_dgvRowHeader(RegInit Reg)
        {
            // The row count is the ceiling of Count / 10. For example, a Count of 25 gives 2 + 1 =
            // 3 rows.
            int mRow = Reg.Count / 10 + (Reg.Count % 10 == 0 ? 0 : 1);

            string preStr = "";

            // Dropping to 0 rows first discards the old rows together with their gray styles and
            // hidden flags before the new count is applied.
            dgv_Reg.RowCount = 0;
            dgv_Reg.RowCount = mRow;

            BitArea = new bool[mRow, 10]; //默认为false，所有这个是空的区域


            // With no sub-ranges the block is contiguous: the first Count cells are valid and the
            // rest are grayed. With a Count of 25, columns 5 to 9 of row 2 are gray.
            if (Reg.StartCountSub == null)
            {
                int _counter = 0;
                for (int mm = 0; mm < mRow; mm++)
                {
                    for (int nn = 0; nn < 10; nn++)
                    {
                        if (_counter < Reg.Count)
                            BitArea[mm, nn] = true;
                        else
                            dgv_Reg.Rows[mm].Cells[nn].Style.BackColor = System.Drawing.Color.Gray;

                        _counter++;
                    }
                }

            }
            else
            {
                // Each StartCountSub entry is [offset, length] from the block start. Rows between
                // the previous segment's end and this segment's start are hidden. Cells before the
                // start in its first row and after the end in its last row are grayed.
                int len = Reg.StartCountSub.GetLength(0);
                int mm = 0, mn = 0, mr = 0, me = 0;

                for (int i = 0; i < len; i++)
                {
                    int one_addr = Reg.StartCountSub[i][0];

                    // For example, segment [23,5] gives mm 2 and mn 3, so columns 0 to 2 of row 2
                    // turn gray.
                    mm = one_addr / 10;
                    mn = one_addr % 10;

                    for (int j = mr; j < mm; j++)  //该段起始之前的整行隐藏
                    {
                        dgv_Reg.Rows[j].Visible = false;
                    }
                    for (int k = 0; k < mn; k++)
                    {
                        dgv_Reg.Rows[mm].Cells[k].Style.BackColor = System.Drawing.Color.Gray;
                    }
                    //结束位所在行
                    one_addr = Reg.StartCountSub[i][0] + Reg.StartCountSub[i][1];
                    // Continuing the example, the end offset is 28, so me is 8 and mr is 3.
                    // Columns 8 and 9 of row 2 turn gray, and the next segment hides rows starting
                    // from row 3.
                    me = one_addr % 10;
                    mr = one_addr / 10 + (me == 0 ? 0 : 1);
                    if (me != 0)
                    {
                        for (int k = me; k < 10; k++)
                        {
                            dgv_Reg.Rows[mr - 1].Cells[k].Style.BackColor = System.Drawing.Color.Gray;
                        }
                    }
                    //区域表记录
                    for (int j = 0; j < Reg.StartCountSub[i][1]; j++)    //单段区域长度
                    {
                        // Marks each cell of the segment valid, wrapping to column 0 of the next
                        // row after column 9. For [23,5] this sets BitArea[2,3] through
                        // BitArea[2,7].
                        BitArea[mm, mn] = true;
                        mn++;
                        if (mn == 10)
                        {
                            mn = 0;
                            mm++;
                        }
                    }
                }
            }

            // The row header prefix differs for bit blocks and word blocks.
            if (IsBool)
            {
                preStr = MultiLanguage.LangRegInitializationForm.BoolLabelText;
            }
            else
            {
                preStr = MultiLanguage.LangRegInitializationForm.RegLabelText;
            }


            for (int mm = 0; mm < mRow; mm++)
            {
                // Each header shows the row's first address, StartInd + row * 10. With StartInd
                // 100, row 3 shows 130 after the prefix.
                dgv_Reg.Rows[mm].HeaderCell.Value = preStr + (Reg.StartInd + mm * 10);
            }
            // Continues the chain from rows, to the editable layout, to the values.
            Show_dgv_Bit(Reg);
        }

        /// <summary>
        /// 按位显示这个数值 dgv_Reg
        /// </summary>
        public void Show_dgv_Bit(RegInit Reg)
        {
            // For bit blocks this returns before filling, so a caller that switches to M or SM
            // must fill the grid itself, as RadioButton_Click does.
            if(IsBool) return;
            int N = 10;//每行显示的列数

            for (int i = 0; i < dgv_Reg.RowCount; i++)
            {
                if (ShowBit == 2)//64位
                {

                    for (int j = 0; j < N; j++)
                    {
                        // A 64-bit value spans four words, so across two ten-column rows the value
                        // starts fall at columns 0, 4 and 8 on even rows and at columns 2 and 6 on
                        // odd rows. These are offsets 0, 4, 8, 12 and 16. Every other cell is
                        // cleared and locked.
                        if ((i % 2 == 0 && j % 4 == 0) || (i % 2 == 1 && j % 4 == 2))
                        {
                            dgv_Reg[j, i].ReadOnly = false;
                        }
                        else//为斜杠即不能修改也不能看见数据
                        {
                            dgv_Reg[j, i].ReadOnly = true;
                            dgv_Reg[j, i].Value = null;
                        }
                    }
                }
                else//16位，32位
                {

                    for (int j = 0; j < N; j++)
                    {
                        // Clears every cell first so that no text from a previous width remains in
                        // cells that are about to be locked.
                        dgv_Reg[j, i].Value = null;
                        if (ShowBit == 0)
                            dgv_Reg[j, i].ReadOnly = false;
                        else if (ShowBit == 1)//小端模式无法修改奇数位
                        {
                            // In 32-bit mode a value starts at an even offset. The odd column
                            // holds its high word, so that column is locked.
                            if (j % 2 == 0)
                                dgv_Reg[j, i].ReadOnly = false;
                            else
                                dgv_Reg[j, i].ReadOnly = true;
                        }
                    }
                }

            }


            Fill_dgvCell(Reg);
        }

        //刷新dgv_Reg，使用时刷新数值
        //刷新全部
        public void Fill_dgvCell()
        {
            // Reloads the current type from DownUpConf and assigns it through the property before
            // filling.
            CurrRegInit1 = PLC1.DownUpConf.GetRegInit(fRegInit1.InteRegType);
            Fill_dgvCell(CurrRegInit1);
        }

        //刷新指定
        public void Fill_dgvCell(RegInit Reg)
        {
            BitArray mBit = null;
            short[] mReg = null;
            bool isBool = false;
            if (IsBool)
            {
                isBool = true;
                // With BitArray built from bytes, bit n is bit n % 8 of byte n / 8, least
                // significant bit first, so counter indexes bits directly.
                mBit = new BitArray(Reg.BArr);
            }
            else
            {
                mReg = Reg.DArr;
            }
            // counter tracks the flat offset row * 10 + column. It advances for gray and hidden
            // cells too, which keeps it aligned with the array index.
            int counter = 0;
            for (int i = 0; i < dgv_Reg.RowCount; i++)
            {
                if (isBool)
                {

                    for (int j = 0; j < 10; j++)
                    {
                        if (BitArea[i, j])
                            dgv_Reg[j, i].Value = (mBit[counter] ? 1 : 0);
                        else
                            dgv_Reg[j, i].Value = null;
                        counter++;

                    }
                }
                else
                {
                    if (ShowBit == 1)
                    {
                        for (int j = 0; j < 10; j += 2)
                        {
                            // The low word sits at counter and the high word at counter + 1. For
                            // example, words 1 and 2 display as 0x00020001. The ushort casts keep
                            // a negative low word from sign-extending over the high half.
                            if (BitArea[i, j])
                                dgv_Reg[j, i].Value = AppHelper.FormatInt32(RegShowStyle, (ushort)mReg[counter + 1] << 16 | (ushort)mReg[counter]);
                            else
                                dgv_Reg[j, i].Value = null;
                            counter += 2;
                        }
                    }
                    else if (ShowBit == 2)
                    {
                        for (int j = 0; j < 10; j += 2)
                        {
                            if (BitArea[i, j])
                            {
                                // Only value-start cells with four words remaining (counter <
                                // Length - 3) are filled. The other cells keep the null that
                                // Show_dgv_Bit set.
                                if (((i % 2 == 0 && j % 4 == 0) || (i % 2 == 1 && j % 4 == 2)) && counter < mReg.Length - 3)
                                {
                                    // Builds the 64-bit value from the highest word down, masking
                                    // each word to 16 bits, so that word 0 ends up in the lowest
                                    // bits.
                                    long t = 0;
                                    t <<= 16;
                                    t |= mReg[counter + 3] & 0xffff;
                                    t <<= 16;
                                    t |= mReg[counter + 2] & 0xffff;
                                    t <<= 16;
                                    t |= mReg[counter + 1] & 0xffff;
                                    t <<= 16;
                                    t |= mReg[counter + 0] & 0xffff;
                                    dgv_Reg[j, i].Value = AppHelper.FormatInt64(RegShowStyle, t);
                                }
                            }
                            // counter steps by 2 because j does, which keeps counter equal to row
                            // * 10 + j.
                            counter += 2;
                        }
                    }
                    else
                    {
                        // In 16-bit mode each cell holds one word.
                        for (int j = 0; j < 10; j++)
                        {
                            if (BitArea[i, j])
                                dgv_Reg[j, i].Value = AppHelper.FormatInt16(RegShowStyle, mReg[counter]);
                            else
                                dgv_Reg[j, i].Value = null;
                            counter++;
                        }
                    }

                }

            }

        }

        //修改前检查
        private void dgv_Reg_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Gray or out-of-segment cells refuse editing. ReadOnly from Show_dgv_Bit separately
            // blocks cells that are not value starts.
            if (!BitArea[e.RowIndex, e.ColumnIndex])
                e.Cancel = true;//不编辑
        }
        //修改后
        private void dgv_Reg_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int mbt = 0;
            short mWord = 0;
            long mlone = 0;
            DataGridViewCell dgvc = dgv_Reg.CurrentCell;

            if (IsBool)
            {
                // Bit cells always parse as decimal, whatever format is selected. A failed parse
                // resets the cell's text to 0.
                if(!AppHelper.TryParseInt16(ShowStyleEnum.Decimal, dgvc.Value.ToString(), out mWord))
                    dgvc.Value=0;   //转换失败置0
                // Any value outside 0 and 1 is stored as 1, so both 5 and -2 become 1.
                if (mWord > 1 || mWord < 0)//输入超出0和1,自动限制到1
                {
                    mWord = 1; dgvc.Value = 1;
                }

                // The flat bit index is split into a byte and a bit. For example, row 2, column 3
                // gives 23, which is byte 2, bit 7.
                int counter = e.RowIndex * 10 + e.ColumnIndex;

                int pos = counter % 8;
                counter /= 8;

                mbt = AppHelper.SetBit(fRegInit1.BArr[counter], mWord, pos);
                fRegInit1.BArr[counter] = (byte)mbt;
            }
            else
            {
                if (ShowBit == 1)
                {
                    // The value is split low word first. For example, 0x00020001 stores 1 at this
                    // offset and 2 at the next.
                    if(!AppHelper.TryParseInt32(RegShowStyle, dgvc.Value.ToString(), out mbt))
                        dgvc.Value = 0;   //转换失败置0
                    fRegInit1.DArr[e.RowIndex * 10 + e.ColumnIndex] = (short)mbt;
                    fRegInit1.DArr[e.RowIndex * 10 + e.ColumnIndex + 1] = (short)(mbt >> 16);
                }
                else if (ShowBit == 2)
                {
                    // A 64-bit value needs four words starting at this offset. If fewer remain,
                    // the cell is reset to 0 and DArr is left untouched.
                    if (e.RowIndex * 10 + e.ColumnIndex > fRegInit1.DArr.Length - 4 ||
                        !AppHelper.TryParseInt64(RegShowStyle, dgvc.Value.ToString(), out mlone))
                        dgvc.Value = 0;   //转换失败置0

                    if (e.RowIndex * 10 + e.ColumnIndex <= fRegInit1.DArr.Length - 4)
                    {
                        // Bits 0 to 15 go to the first offset and bits 48 to 63 to the fourth,
                        // mirroring how Fill_dgvCell assembles the value.
                        fRegInit1.DArr[e.RowIndex * 10 + e.ColumnIndex] = (short)mlone;
                        fRegInit1.DArr[e.RowIndex * 10 + e.ColumnIndex + 1] = (short)(mlone >> 16);
                        fRegInit1.DArr[e.RowIndex * 10 + e.ColumnIndex + 2] = (short)(mlone >> 32);
                        fRegInit1.DArr[e.RowIndex * 10 + e.ColumnIndex + 3] = (short)(mlone >> 48);
                    }
                }
                else
                {
                    if (!AppHelper.TryParseInt16(RegShowStyle, dgvc.Value.ToString(), out mWord))
                        dgvc.Value = 0;   //转换失败置0
                    fRegInit1.DArr[e.RowIndex * 10 + e.ColumnIndex] = mWord;
                }
            }
        }

        //选取类型
        private void RadioButton_Click(object sender, EventArgs e)
        {
            // The constructor stored the block type in the Tag.
            InternalRegTypeEnum Temp = (InternalRegTypeEnum)((RadioButton)sender).Tag;
            // Rows are rebuilt only when the type changes. Clicking the same type again only
            // refreshes the values.
            if (fRegInit1.InteRegType != Temp)
            {
                CurrRegInit1 = PLC1.DownUpConf.GetRegInit(Temp);
                Show_dgvRowHeader(fRegInit1);                        
            }
            // This fill is needed for bit blocks, because Show_dgv_Bit returns before filling
            // them.
            Fill_dgvCell(fRegInit1);

        }

        //选取显示位宽
        private void RadioButton2_Click(object sender, EventArgs e)
        {
            // Floating point cannot be shown in 16 bits, so this check moves the selection to
            // 32-bit and returns without changing ShowBit.
            if (RegShowStyle == ShowStyleEnum.FloatingPoint && rb16Bit.Checked)
            {
                rb32Bit.Checked = true;
                return;
            }

            // The Tag value 0, 1 or 2 becomes ShowBit, and Show_dgv_Bit then relocks and refills
            // the cells.
            ShowBit = (int)((RadioButton)sender).Tag;
            Show_dgv_Bit(fRegInit1);
        }

        //选取显示进制
        private void RadioButton3_Click(object sender, EventArgs e)
        {
            RegShowStyle = (ShowStyleEnum)((RadioButton)sender).Tag;
            // Choosing floating point without 32-bit checked disables 16-bit. The width is
            // switched to 32-bit only when 16-bit was checked, so 64-bit stays as it is. Any other
            // choice re-enables 16-bit.
            if (RegShowStyle == ShowStyleEnum.FloatingPoint && !rb32Bit.Checked)//浮点且未选32位时切到32位
            {
                rb16Bit.Enabled = false;
                if (rb16Bit.Checked)
                {
                    rb32Bit.Checked = true;
                    ShowBit = 1;
                    Show_dgv_Bit(fRegInit1);
                }
                   
            }
            else
            {
                rb16Bit.Enabled = true;
            }
            
            // Refills with the new format. The width stays the same unless it was switched above.
            Fill_dgvCell(fRegInit1);
        }


        #region 读写DCS和EPS



        private void Read_EPS_Click(object sender, EventArgs e)
        {
            // Both buttons, serial status polling and the monitor thread are paused for the
            // transfer, and all four are restored at the end.
            Read_r.Enabled = false;
            Write_r.Enabled = false;
            SerialPortHelper.IsEnabled = false;  //停止更新状态
            PLCProject.PauseMoni();  //挂起监控线程

            ErrCodeEnum err;

            if (IsBool)
            {
                byte[] vd;
                // Reads Count coils starting at the block's Addr and copies the returned bytes
                // into BArr. Array.Copy throws if vd has more bytes than BArr.
                err = PLC1.Comms.ReadPLCCoil(fRegInit1.Addr, fRegInit1.Count, out vd);
                if (err == ErrCodeEnum.OK)
                {
                    Array.Copy(vd, fRegInit1.BArr, vd.Length);
                    Fill_dgvCell(fRegInit1);
                }
                else
                {
                    MessageBox.Show(LangConfigTCPForm.ReadFail);
                }
            }
            else
            {
                short[] vd;
                // Reads the whole block in one request, even when StartCountSub defines segments.
                err = PLC1.Comms.ReadPLCReg(fRegInit1.Addr, fRegInit1.Count, out vd);
                if (err == ErrCodeEnum.OK)
                {
                    Array.Copy(vd, fRegInit1.DArr, vd.Length);
                    Fill_dgvCell(fRegInit1);
                }
                else
                {
                    MessageBox.Show(LangConfigTCPForm.ReadFail);
                }
            }

            // The success message appears only after the arrays have been copied and the grid
            // refreshed.
            if (err == ErrCodeEnum.OK)
            {
                MessageBox.Show(LangConfigTCPForm.ReadSucc);
            }
            SerialPortHelper.IsEnabled = true;
            Read_r.Enabled = true;
            Write_r.Enabled = true;
            PLCProject.ResumeMoni();  //继续监控线程
        }

        private void Write_EPS_Click(object sender, EventArgs e)
        {
            Read_r.Enabled = false;
            Write_r.Enabled = false;
            SerialPortHelper.IsEnabled = false;  //停止更新状态
            PLCProject.PauseMoni();  //挂起监控线程

            ErrCodeEnum err = ErrCodeEnum.OK;

            if (IsBool)
            {
                err = PLC1.Comms.WritePLCCoil(fRegInit1.Addr, fRegInit1.Count, fRegInit1.BArr);
            }
            else
            {
                if (fRegInit1.StartCountSub == null)
                {
                    // A contiguous block is written in one request.
                    err = PLC1.Comms.WritePLCReg(fRegInit1.Addr, fRegInit1.Count, fRegInit1.DArr);
                }
                else   //按区域来写入
                {
                    // Each segment is copied out of DArr at its offset and written to Addr +
                    // offset. For example, with Addr 1000, segment [23,5] writes DArr[23..27] to
                    // addresses 1023 to 1027. The loop stops at the first failure, so later
                    // segments are not written and err holds that failure.
                    int len = fRegInit1.StartCountSub.GetLength(0);

                    for (int i = 0; i < len; i++)
                    {
                        short[] mm = new short[fRegInit1.StartCountSub[i][1]];
                        Array.Copy(fRegInit1.DArr, fRegInit1.StartCountSub[i][0], mm, 0, mm.Length);
                        err = PLC1.Comms.WritePLCReg(fRegInit1.Addr + fRegInit1.StartCountSub[i][0],
                                                     mm.Length,
                                                     mm);
                        if (err != ErrCodeEnum.OK)
                        {
                            break;
                        }
                    }


                }
            }


            if (err == ErrCodeEnum.OK)
            {
                MessageBox.Show(LangConfigTCPForm.WriteSucc);
            }
            else
            {
                MessageBox.Show(LangConfigTCPForm.WriteFail);
            }

            Read_r.Enabled = true;
            Write_r.Enabled = true;
            SerialPortHelper.IsEnabled = true;  //恢复更新状态
            PLCProject.ResumeMoni();  //继续监控线程
        }

        #endregion
    }
}
