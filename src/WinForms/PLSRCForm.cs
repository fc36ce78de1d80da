/*
 * A dialog for a pulse output instruction: it edits a source address, an output address, an
 * optional status operand, and a grid of segments that each hold a frequency and a pulse count.
 * The overridden hooks move values between the controls and an InstConfigData, and the nested
 * PLSRCInstDataZone packs each segment into four 16-bit registers of the first operand expand
 * entry. PLSRConfigForm.isDPLSRC picks which of two mnemonics is built and whether the third
 * operand is shown. GetInstance reuses one static form, and the source address limits how many
 * segments can be chosen.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.WinForms;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    //High Speed Pulse Output Instruction
    public class PLSRCForm : InstCfgBaseForm
    {
        /// <summary>
        /// Equals the 81 set as the designer Maximum of NUD_PluseNum; setMaxSegmentNum can change
        /// that limit at run time.
        /// </summary>
        public const int Freq_PlsNum = 81;
        /// <summary>
        /// Starts at 1 to match the NUD_PluseNum Minimum and initial Value.
        /// </summary>
        private int SegmentCount = 1;
        private System.ComponentModel.IContainer components = null;

        private TextBox TB_Yaddr;
        private Label label2;
        private GroupBox groupBox1;
        private Label label4;
        private NumericUpDown NUD_PluseNum;
        private TextBox TB_Freqaddr;
        private Label label6;
        private GroupBox groupBox2;
        private DataGridView DG;
        private DataGridViewTextBoxColumn No;
        private DataGridViewTextBoxColumn FreqHz;
        private DataGridViewTextBoxColumn PulseNum;
        private TextBox tb_PulseOutStat;
        private Label label11;
        private GroupBox groupBox3;
        /// <summary>
        /// Cached form returned by GetInstance; a new one is built only when it is null or has been
        /// disposed.
        /// </summary>
        private static PLSRCForm CC1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSRCForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.TB_Yaddr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.NUD_PluseNum = new System.Windows.Forms.NumericUpDown();
            this.TB_Freqaddr = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DG = new System.Windows.Forms.DataGridView();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FreqHz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulseNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_PulseOutStat = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_PluseNum)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // btnWrite
            // 
            resources.ApplyResources(this.btnWrite, "btnWrite");
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            // 
            // TB_Yaddr
            // 
            resources.ApplyResources(this.TB_Yaddr, "TB_Yaddr");
            this.TB_Yaddr.Name = "TB_Yaddr";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.NUD_PluseNum);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // NUD_PluseNum
            // 
            resources.ApplyResources(this.NUD_PluseNum, "NUD_PluseNum");
            this.NUD_PluseNum.Maximum = new decimal(new int[] {
            81,
            0,
            0,
            0});
            this.NUD_PluseNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NUD_PluseNum.Name = "NUD_PluseNum";
            this.NUD_PluseNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NUD_PluseNum.ValueChanged += new System.EventHandler(this.NUD_PluseNum_ValueChanged);
            this.NUD_PluseNum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NUD_PluseNum_KeyUp);
            // 
            // TB_Freqaddr
            // 
            resources.ApplyResources(this.TB_Freqaddr, "TB_Freqaddr");
            this.TB_Freqaddr.Name = "TB_Freqaddr";
            this.TB_Freqaddr.TextChanged += new System.EventHandler(this.TB_Freqaddr_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.TB_Yaddr);
            this.groupBox2.Controls.Add(this.TB_Freqaddr);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // DG
            // 
            resources.ApplyResources(this.DG, "DG");
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.No,
            this.FreqHz,
            this.PulseNum});
            this.DG.Name = "DG";
            this.DG.RowTemplate.Height = 23;
            this.DG.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DG_CellBeginEdit);
            this.DG.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_CellEndEdit);
            // 
            // No
            // 
            this.No.FillWeight = 76.14214F;
            resources.ApplyResources(this.No, "No");
            this.No.Name = "No";
            this.No.ReadOnly = true;
            this.No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FreqHz
            // 
            dataGridViewCellStyle1.NullValue = "0";
            this.FreqHz.DefaultCellStyle = dataGridViewCellStyle1;
            this.FreqHz.FillWeight = 111.9289F;
            resources.ApplyResources(this.FreqHz, "FreqHz");
            this.FreqHz.Name = "FreqHz";
            this.FreqHz.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PulseNum
            // 
            dataGridViewCellStyle2.NullValue = "0";
            this.PulseNum.DefaultCellStyle = dataGridViewCellStyle2;
            this.PulseNum.FillWeight = 111.9289F;
            resources.ApplyResources(this.PulseNum, "PulseNum");
            this.PulseNum.Name = "PulseNum";
            this.PulseNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tb_PulseOutStat
            // 
            resources.ApplyResources(this.tb_PulseOutStat, "tb_PulseOutStat");
            this.tb_PulseOutStat.Name = "tb_PulseOutStat";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.tb_PulseOutStat);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // PLSRCForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.DG);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PLSRCForm";
            this.Load += new System.EventHandler(this.PLSRCForm_Load);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnRead, 0);
            this.Controls.SetChildIndex(this.btnWrite, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.DG, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_PluseNum)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private void PLSRCForm_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 可设置有多少段脉冲配置，最大81段，最小1段
        /// </summary>
        private int setSegmentCount
        {
            get { return SegmentCount; }
            set
            {
                // Work runs only on a change: the grid is renumbered and the data zone in
                // InstExData is resized to the new count.
                if (SegmentCount != value)
                {
                    SegmentCount = value;
                    InstExDataMove();
                    PLSRCInstDataZone PLSRCCD = new PLSRCInstDataZone(InstExData);
                    PLSRCCD.ResizeFreq_PlsNumArray(setSegmentCount);
                }
            }
        }
        /// <summary>
        /// 刷新界面组件
        /// </summary>
        private void InstExDataMove()
        {
            // Growing RowCount appends rows and shrinking it drops rows from the end, so surviving
            // rows keep their frequency and pulse cells.
            DG.RowCount = SegmentCount;
            for (int i = 0; i < SegmentCount; i++)
            {
                DG[0, i].Value = i + 1;
            }
        }

        /// <summary>
        /// 窗体对象可重用，本过程用于供调用者创建本对象的实例
        /// </summary>
        public static PLSRCForm GetInstance(string InstStr, ELSAREL.LorsaTix.PLCforms.Ladder mLad, int mRowIndex, int mColIndex)
        {
            if (CC1 == null || CC1.IsDisposed)
            {
                CC1 = new PLSRCForm();
            }
            // Text that starts with neither mnemonic is replaced by Str_PULSE; inst1 is then
            // reassigned from isDPLSRC, whatever the text held.
            string inst1 = InstStr.ToUpper();
            if (!inst1.StartsWith(LadNode.Str_PLSR.Trim()) && !inst1.StartsWith(LadNode.Str_PLSRC.Trim())) InstStr = LadNode.Str_PULSE;
            if (PLSRConfigForm.isDPLSRC) inst1 = LadNode.Str_PLSRC; else inst1 = LadNode.Str_PLSR;
            CC1.InitForm(InstStr, inst1, mLad, mRowIndex, mColIndex, true);
            return CC1;
        }

        private PLSRCForm()
        {
            InitializeComponent();
        }

        private void NUD_PluseNum_ValueChanged(object sender, EventArgs e)
        {
            // For example, a value of 3 gives rows numbered 1 to 3, and new rows display "0"
            // through the columns' NullValue.
            int i = (int)NUD_PluseNum.Value;
            DG.RowCount = i;
            for (int j = 0; j < i; j++)
            {
                DG[0, j].Value = j + 1;
            }
        }

        private void setMaxSegmentNum(int num)
        {
            // When num is below the current Value, NumericUpDown lowers Value to fit, which raises
            // ValueChanged and trims the grid.
            NUD_PluseNum.Maximum = num;
        }

        #region 重载基类方法
        ///把界面上的值写到实例中
        protected override void ControlValToInstDataZone(ref ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
        {
            PLSRCInstDataZone PLSRCCD = new PLSRCInstDataZone(Data);
            // The property resizes InstExData only when the count changed; the next line resizes
            // Data on every call.
            setSegmentCount = (int)NUD_PluseNum.Value;
            PLSRCCD.ResizeFreq_PlsNumArray(setSegmentCount);
            DG.RowCount = setSegmentCount;

            for (int i = 0; i < DG.RowCount; i++)
            {
                try
                {
                    // A null cell counts as 0; text Convert cannot parse throws, the catch resets
                    // the cell to 0, and SetFreq is skipped for that row.
                    PLSRCCD.SetFreq(i, DG[1, i].Value == null ? 0 : Convert.ToInt32(DG[1, i].Value));
                }
                catch
                {
                    DG[1, i].Value = 0;
                }

                try
                {
                    PLSRCCD.SetPlsNum(i, DG[2, i].Value == null ? 0 : Convert.ToInt32(DG[2, i].Value));
                }
                catch
                {
                    DG[2, i].Value = 0;
                }
            }
        }
        //把数据写到界面上
        protected override void InstDataZoneToControlVal(ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
        {
            PLSRCInstDataZone PLSRCCD = new PLSRCInstDataZone(Data);
            // GetSegmentCount returns at least 1; the explicit call below rebuilds the rows even
            // when Value did not change and no event fired.
            NUD_PluseNum.Value = PLSRCCD.GetSegmentCount(false);
            NUD_PluseNum_ValueChanged(null, null);
            for (int i = 0; i < DG.RowCount; i++)
            {
                DG[0, i].Value = i + 1;
                DG[1, i].Value = PLSRCCD.GetFreq(i);
                DG[2, i].Value = PLSRCCD.GetPlsNum(i);
            }
        }

        //把指令显示到FORM上
        protected override void SetInstruction()
        {
            LadNode LadNode1;
            LadNode1 = this.InstExData.GetLadNode();
            TB_Freqaddr.Text = LadNode1.GetStrOperand(0);
            TB_Yaddr.Text = LadNode1.GetStrOperand(1);
            // The status operand exists only in the isDPLSRC form, so its group is hidden
            // otherwise.
            groupBox3.Visible = PLSRConfigForm.isDPLSRC;
            if (PLSRConfigForm.isDPLSRC)
            {
                tb_PulseOutStat.Text = LadNode1.GetStrOperand(2);
            }
        }

        //把相应的变量设置为错误状态
        protected override void SetTxtErr_None()
        {
            // Setting TB_Freqaddr to "" fires TB_Freqaddr_TextChanged, which puts "D0" back and
            // recomputes the segment limit.
            TB_Freqaddr.Text = "";
            TB_Yaddr.Text = "";
            tb_PulseOutStat.Text = "";
        }

        //得到指令语句
        protected override string GetInstStr()
        {
            if (PLSRConfigForm.isDPLSRC)
            {
                // Operands follow the mnemonic separated by commas: source, output, then status
                // for the isDPLSRC form.
                return LadNode.Str_PLSRC + TB_Freqaddr.Text + "," + TB_Yaddr.Text +","+tb_PulseOutStat.Text;
            }
            else return LadNode.Str_PLSR + TB_Freqaddr.Text +","+TB_Yaddr.Text;
        }

        #endregion

        private void NUD_PluseNum_KeyUp(object sender, KeyEventArgs e)
        {
            NUD_PluseNum_ValueChanged(null, null);
        }
        /// <summary>
        /// Cell text saved by DG_CellBeginEdit so DG_CellEndEdit can put it back.
        /// </summary>
        private string tempDataGridViewValue = "";
        /// <summary>
        /// A value that Convert.ToInt32 rejects is restored to the saved text, so a cell is never
        /// left with non-numeric input.
        /// </summary>
        private void DG_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Convert.ToInt32(DG[e.ColumnIndex, e.RowIndex].Value);
            }
            catch
            {
                DG[e.ColumnIndex, e.RowIndex].Value = tempDataGridViewValue;
            }
        }

        private void DG_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            tempDataGridViewValue = DG[e.ColumnIndex, e.RowIndex].Value == null ? "0" : DG[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
        #region 内部数据区类
        /// <summary>
        /// View over an InstConfigData, taken either straight from the constructor or from the
        /// form's InstExData.
        /// </summary>
        public class PLSRCInstDataZone
        {
            private PLSRCForm m_PLSRCF;
            private ELSAREL.LorsaTix.PLCforms.InstConfigData m_IstCnfDatCls;

            public PLSRCInstDataZone(PLSRCForm f)
            {
                m_PLSRCF = f;
            }
            /// <summary>
            /// 有时候在编辑界面，没有点击确定，直接访问数据区，为简化数据获取操作，可以使用此构造
            /// </summary>
            public PLSRCInstDataZone(ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
            {
                m_IstCnfDatCls = Data;
            }

            private ELSAREL.LorsaTix.PLCforms.InstConfigData GetInstCnfDatCls()
            {
                if (m_IstCnfDatCls == null) return m_PLSRCF.InstExData; else return m_IstCnfDatCls;
            }

            /// <summary>
            /// Segment i uses registers 4i to 4i+3: frequency low and high words, then pulse count
            /// low and high words. Casting each word to ushort stops a negative low word from
            /// sign-extending over the high half. Example: 70000 is stored as low 4464 and high 1,
            /// and 1 &lt;&lt; 16 | 4464 gives 70000.
            /// </summary>
            public int GetFreq(int index)
            {
                return (ushort)GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[index * 4 + 1] << 16 | (ushort)GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[index * 4 + 0];
            }

            public void SetFreq(int index, int value)
            {
                // The low half is kept as raw bits, so 40000 is stored as the short -25536 and
                // reads back as 40000.
                GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[index * 4 + 0] = (short)(value & 0xFFFF);
                GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[index * 4 + 1] = (short)(value >> 16);
            }

            public int GetPlsNum(int index)
            {
                return (ushort)GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[index * 4 + 2 + 1] << 16 | 
                    (ushort)GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[index * 4 + 2 + 0];
            }

            public void SetPlsNum(int index, int value)
            {
                GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[index * 4 + 2 + 0] = (short)(value & 0xFFFF);
                GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[index * 4 + 2 + 1] = (short)(value >> 16);
            }
            /// <summary>
            /// 参数组数，目前的设定每组参数有2个32bit，即 频率 (32bit) + 脉冲量 (32bit) 
            /// </summary>
            public int GetSegmentCount(bool Is16Bit)
            {
                int i;
                if (Is16Bit) 
                {
                    // Each group holds Is16Bit ? 2 : 4 registers and one trailing group is not
                    // counted; ResizeFreq_PlsNumArray(n) allocates (n + 1) * 4 registers, so
                    // GetSegmentCount(false) returns n.
                    i = (GetInstCnfDatCls().OperandExpandList[0].CnfRegVal.Length / 2) - 1;
                }
                else
                {
                    i = (GetInstCnfDatCls().OperandExpandList[0].CnfRegVal.Length / 4) - 1;
                }
                // Too short an array still reports one segment, which keeps NUD_PluseNum within
                // its minimum.
                if (i < 1) i = 1;
                return i;
            }
            /// <summary>
            /// 调整数据区大小
            /// </summary>
            /// <param name="SecLen"></param>
            public void ResizeFreq_PlsNumArray(int SecLen)
            {
                int i2;
                // Only the first expand entry survives; the list is cleared and refilled with a
                // copy resized to (SecLen + 1) * 4 registers.
                ELSAREL.LorsaTix.PLCforms.LadNodeOpdExpandData Lnoed1 = GetInstCnfDatCls().OperandExpandList[0];
                GetInstCnfDatCls().OperandExpandList.Clear();
                GetInstCnfDatCls().OperandExpandList.Add(ELSAREL.LorsaTix.PLCforms.LadNodeOpdExpandData.NewSize(Lnoed1, (SecLen + 1) * 2 * 2));
                i2 = GetInstCnfDatCls().OperandExpandList[0].CnfRegVal.Length - 1;
                // Zeroes the extra trailing group; for SecLen 3 the array has 16 registers and
                // indices 12 to 15 are cleared.
                GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[i2 - 0] = 0;
                GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[i2 - 1] = 0;
                GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[i2 - 2] = 0;
                GetInstCnfDatCls().OperandExpandList[0].CnfRegVal[i2 - 3] = 0;
            }
        }
        #endregion

        private void TB_Freqaddr_TextChanged(object sender, EventArgs e)
        {
            // Text under two characters is reset to "D0"; setting Text here runs this handler
            // again on the new text.
            if (TB_Freqaddr.Text == null || TB_Freqaddr.Text == "" || TB_Freqaddr.Text.Length < 2)
            {
                TB_Freqaddr.Text = "D0";
            }
            else
            {
                string addrs = "";
                int addri = 0;
                // Drops the first character whatever it is and parses the rest as the register
                // number.
                for (int i = 1; i < TB_Freqaddr.Text.Length; i++)
                {
                    addrs += TB_Freqaddr.Text[i].ToString();
                }
                try
                {
                    addri = int.Parse(addrs);
                    // Clamping to 7992 keeps the computed limit at one segment or more, and
                    // setting Text reruns the handler on the clamped address.
                    if (addri > 7992)
                    {
                        addri = 7992;
                        TB_Freqaddr.Text = "D7992";
                    }
                    else if (addri < 0)
                    {
                        addri = 0;
                        TB_Freqaddr.Text = "D0";
                    }
                    // Four registers per segment counted up to 8000, less one group: D100 gives
                    // (8000 - 100) / 4 - 1 = 1974, D7992 gives 1, and D0 gives 1999.
                    addri = (8000 - addri) / 4 - 1;
                    setMaxSegmentNum(addri);
                }
                catch
                {
                    TB_Freqaddr.Text = "D0";
                }
            }
        }
    }
}
