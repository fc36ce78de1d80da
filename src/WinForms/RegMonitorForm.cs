/*
 * Shows a PLC's soft elements (bit types such as X, Y, M, S, T and C, and word types such as D) in
 * sixteen stacked grids, and writes cell edits and bit toggles back to the PLC. The constructor
 * builds the grids and their descriptors, and `InitGridShow` matches each descriptor's user number
 * range against the PLC's section table. `ShowGrid` lays out the row headers, and each header Tag
 * holds the offset of the row's first element. `TOBMonitor` and `WordMonitor` walk the same
 * sections again to fill only the visible rows from the PLC monitor buffers, and the edit handlers
 * turn header Tag plus column into a PLC address. `ActiveReg`, `DWSigned` and `ShowRegFirstNum`
 * are shared by all of these, and `ActiveReg` selects which `GridShow` entry every handler works
 * on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.Common;
using App.Logging;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Dockable register monitor window for one PLC; `RegMonitorForm_Enter` registers it as that
    /// PLC's `MoniFrm`.
    /// </summary>
    public class RegMonitorForm : WeifenLuo.WinFormsUI.DockContent
    {
        #region 1.2 窗体初始化

        /// <summary>
        /// Localised strings for this window, filled once by the static constructor and shared by
        /// all instances.
        /// </summary>
        private static MultiLanguage.LangRegMonitorFormStruct LRMNT;

        /// <summary>
        /// Backing flag for `IsMonitor`. It is public because `RegMonitorForm_Enter` clears another
        /// form's flag directly, which skips the setter's timer and main-window side effects.
        /// </summary>
        public bool _IsMonitor;
        /// <summary>
        /// Set when hiding the window suspended monitoring, so that showing it again can resume
        /// monitoring automatically.
        /// </summary>
        private bool RWVisableChage;
        /// <summary>
        /// One descriptor per grid, indexed by `(int)ShowRegEnum`; entry i always refers to
        /// `DGArr[i]`.
        /// </summary>
        public GridShowStruct[] GridShow;
        /// <summary>
        /// Sixteen grids that share one content panel; `ShowGrid` brings the active one to the
        /// front instead of swapping controls.
        /// </summary>
        public DataGridView[] DGArr;
        private PLCforms.PLC PLC;
        /// <summary>
        /// Index of the grid on screen. Most grid event handlers use `GridShow[ActiveReg]` rather
        /// than their sender, so this must be set before the grid is shown.
        /// </summary>
        public ShowRegEnum ActiveReg;
        /// <summary>
        /// Recently jumped-to addresses, oldest first, capped at 25; `comboBox1` lists them in
        /// reverse.
        /// </summary>
        private List<string> EditableRegList;
        private string MonFormText;
        /// <summary>
        /// Style for bit cells that read ON while monitoring (white on green).
        /// </summary>
        private DataGridViewCellStyle LevelBackColor;
        /// <summary>
        /// Style for bit cells that read OFF while monitoring.
        /// </summary>
        private DataGridViewCellStyle LevelBackColorNOW;
        /// <summary>
        /// Red-text style used while monitoring is stopped, marking values as the last ones read
        /// rather than live.
        /// </summary>
        private DataGridViewCellStyle ValueErrStyle;
        private DataGridViewCellStyle NorStyle;
        /// <summary>
        /// User-chosen display start address per grid. Only the D and D8000 entries are read; the
        /// D8000 entry holds the full number including 8000 (for example 8000, not 0).
        /// </summary>
        public int[] ShowRegFirstNum;
        /// <summary>
        /// Word width selected in `checkBox4`: 0 shows one 16-bit value per cell, 1 joins word
        /// pairs into 32-bit values, and 2 joins four words into 64-bit values.
        /// </summary>
        private int DWSigned;

        /// <summary>
        /// Owns `timer1`, so `Dispose` releases the timer through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer ContentPanel_ToolStripContainer;
        /// <summary>
        /// Refresh timer (50 ms interval); it is enabled only by the `IsMonitor` setter and
        /// disabled by its own tick once monitoring stops.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.GroupBox monitorGroupBox;
        private System.Windows.Forms.Button stopMonitor_Button;
        private System.Windows.Forms.Button startMonitor_Button;
        /// <summary>
        /// Word width drop-down with three entries; its selected index becomes `DWSigned`.
        /// </summary>
        private System.Windows.Forms.ComboBox checkBox4;
        private System.Windows.Forms.Label dataWidth_Label;
        /// <summary>
        /// Start address box for D/D8000; its Tag holds the boxed int grid index (6 or 9) that
        /// `UD_KeyDown` unboxes.
        /// </summary>
        private System.Windows.Forms.TextBox UD;
        private System.Windows.Forms.Label UpDoreg;
        private System.Windows.Forms.GroupBox regType_GroupBox;
        private System.Windows.Forms.RadioButton regD8000_RadioButton;
        private System.Windows.Forms.RadioButton regD_RadioButton;
        private System.Windows.Forms.RadioButton regC_RadioButton;
        private System.Windows.Forms.RadioButton regT_RadioButton;
        private System.Windows.Forms.RadioButton regS_RadioButton;
        private System.Windows.Forms.RadioButton regM8000_RadioButton;
        private System.Windows.Forms.RadioButton regM_RadioButton;
        private System.Windows.Forms.RadioButton regY_RadioButton;
        private System.Windows.Forms.RadioButton regX_RadioButton;
        private System.Windows.Forms.Label jumpTo_Label;
        /// <summary>
        /// Jump-to address box; it also shows the address of the current cell and lists recent
        /// jumps.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.GroupBox regBW_GroupBox;
        private System.Windows.Forms.RadioButton regBW_Exp;
        private System.Windows.Forms.RadioButton regBW_Char;
        private System.Windows.Forms.RadioButton regBW_HEX;
        private System.Windows.Forms.RadioButton regBW_BIN;
        private System.Windows.Forms.RadioButton regBW_UDEC;
        private System.Windows.Forms.RadioButton regBW_DEC;
        private System.Windows.Forms.RadioButton regExtra2_RadioButton;
        private System.Windows.Forms.RadioButton regExtra1_RadioButton;
        private System.Windows.Forms.GroupBox groupBox4;

        /// <summary>
        /// Loads the language string table once for the type before any instance is built.
        /// </summary>
        static RegMonitorForm()
        {
            LRMNT = MultiLanguage.LangRegMonitorForm;
        }

        /// <summary>
        /// 寄存器监控窗体初始化,监控区初始化
        /// </summary>
        /// <param name="mPLC"></param>
        /// <param name="pMonFormText"></param>
        public RegMonitorForm(PLCforms.PLC mPLC,string pMonFormText)
        {
            // These defaults are set before `InitializeComponent`, so the styles exist before any
            // control event can run.
            this._IsMonitor = false;
            this.RWVisableChage = false;
            this.PLC = null;
            this.EditableRegList = new List<string>();
            this.MonFormText = "_无名工程";
            this.LevelBackColor = new DataGridViewCellStyle();
            this.LevelBackColorNOW = new DataGridViewCellStyle();
            this.ValueErrStyle = new DataGridViewCellStyle();
            this.NorStyle = new DataGridViewCellStyle();
            this.ShowRegFirstNum = new int[15];
            this.DWSigned = 0;
            this.components = null;

            // Must come before `gridInit`, which adds the grids to
            // `ContentPanel_ToolStripContainer`, and before the styles copy `this.Font`, so they
            // pick up the resource-applied font.
            InitializeComponent();

            // `PLC` must be set before `InitGridShow`, which reads `PLC.XCRegInfo`.
            PLC = mPLC;
            MonFormText = pMonFormText;

            LevelBackColor.ForeColor = Color.White;
            LevelBackColor.BackColor = Color.Green;
            LevelBackColor.SelectionForeColor = Color.White;
            LevelBackColor.SelectionBackColor = Color.DarkOliveGreen;

            LevelBackColorNOW.ForeColor = Color.Black;
            LevelBackColorNOW.BackColor = Color.White;
            LevelBackColorNOW.SelectionForeColor = Color.Black;
            LevelBackColorNOW.SelectionBackColor = Color.LightBlue;

            ValueErrStyle.ForeColor = Color.Red;
            ValueErrStyle.BackColor = Color.White;
            ValueErrStyle.SelectionForeColor = Color.Red;
            ValueErrStyle.SelectionBackColor = Color.LightBlue;
            ValueErrStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ValueErrStyle.Font = this.Font;

            NorStyle.ForeColor = Color.Black;
            NorStyle.BackColor = Color.White;
            NorStyle.SelectionForeColor = Color.Black;
            NorStyle.SelectionBackColor = Color.LightBlue;
            NorStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            NorStyle.Font = this.Font;

            // `gridInit` must run before `InitGridShow`, because `InitGridShow` copies each
            // `DGArr[i]` reference into `GridShow[i].DataGrid`.
            gridInit();

            this.InitGridShow(); 
        }

        /// <summary>
        /// Builds the window and tab caption from the PLC name, the localised monitor label and the
        /// project text passed to the constructor.
        /// </summary>
        public void ChangeFormText()
        {
            //以下注入多语言
            this.Text = PLC.Info.Name + LRMNT.RegMonitor + MonFormText;
            // `TabText` is what the dock panel shows on the tab, so it is kept equal to the
            // caption.
            this.TabText = this.Text;
        }

        /// <summary>
        /// Sets the caption and shows the D grid. The `Shown` handler `M6_Click` runs later and
        /// switches the view to X.
        /// </summary>
        private void RegMonitorForm_Load(object sender, EventArgs e)
        {
            ChangeFormText();

            ShowGrid(ShowRegEnum.D);
        }

        /// <summary>
        /// 创建用于显示各种软元件的数据网格视图
        /// </summary>
        private void gridInit()
        {
            // Sixteen grids, one per `GridShow` entry. All of them share the same event handlers,
            // and those handlers act on the active grid.
            this.DGArr = new DataGridView[16];

            for (int i = 0; i < this.DGArr.Length; i++)
            {
                // `CreateDataGridView` returns the new grid through the out parameter into the
                // array slot, so the following lines can configure it.
                AppHelper.CreateDataGridView(out DGArr[i]);
                this.DGArr[i].RowHeadersWidth = 80;
                this.DGArr[i].CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(DG_CellDoubleClick);
                this.DGArr[i].CellBeginEdit+=new DataGridViewCellCancelEventHandler(DG_CellBeginEdit);
                this.DGArr[i].CellEndEdit+=new DataGridViewCellEventHandler(DG_CellEndEdit);
                this.DGArr[i].Scroll += new ScrollEventHandler(DG_Scroll);
                this.DGArr[i].CellEnter += new DataGridViewCellEventHandler(DG_CellEnter);
                this.DGArr[i].ClipboardCopyMode=DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                this.DGArr[i].MultiSelect = true;
                this.ContentPanel_ToolStripContainer.ContentPanel.Controls.Add(this.DGArr[i]);
            }
        }

        /// <summary>
        /// 截获表格中的回车键，使光标移到右侧单元格
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter normally moves a grid to the next row. Here it is caught both in the grid
            // itself and in its text editing control, because either one can receive the key. The
            // current cell of the active grid is then moved one cell right, and returning true
            // consumes the key.
            Control c=Control.FromHandle(msg.HWnd);
            if ( (c!=null&&(c.GetType() == typeof(DataGridViewTextBoxEditingControl)
                        || c.GetType() == typeof(DataGridView))) //这二种类型都可能是被筛选的消息
                && keyData == Keys.Return)
            {
                AppHelper.MoveGridCell(GridShow[(int)ActiveReg].DataGrid, Keys.Right);
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region 1.3 监控窗体属性及监控设置

        /// <summary>
        /// 是否监控
        /// </summary>
        public bool IsMonitor
        {
            // Starting monitoring starts the PLC's monitor timer and this window's refresh timer
            // and sets normal cell colours. Stopping stops only the PLC timer; `timer1` keeps
            // running for one more tick, which repaints the grid in red and then disables itself.
            // The main window's status timer is switched on here but never switched off.
            set
            {
                this._IsMonitor = value;

                if (value)
                    PLC.XCRegMoni.TimerStart();
                else
                    PLC.XCRegMoni.TimerStop();

                if (value)
                {
                    // Clears the red "stopped" look left by `timer1_Tick` or by switching grids
                    // while stopped.
                    this.GridShow[(int)this.ActiveReg].DataGrid.DefaultCellStyle = NorStyle;

                    //只在"监控"时才启动实时刷新
                    this.timer1.Enabled = value;
                }

                //通知主窗口变更监控状态
                MainForm.GetInstance().SetRegMonitorBtnCheckState(value);

                if (value)
                    MainForm.GetInstance().SetGetPLCStatusTimerEnable(value);
            }
            get
            {
                return this._IsMonitor;
            }
        }

        #endregion

        #region 1.4 监控数据显示

        /// <summary>
        /// 监控区各软元件网格的临时数据结构
        /// </summary>
        public struct GridShowStruct
        {
            /// <summary>
            /// Grid owned by this form, also referenced from `DGArr`; it is a reference, so changes
            /// made through a copied struct still reach the real control.
            /// </summary>
            public DataGridView DataGrid;//保存DataGridView控件
            public int ColCount;//每行单元格数量, X/Y为8格/行，其它为10格/行
            public ShowStyleEnum ShowStyle;//监控软元件时选择显示格式
            /// <summary>
            /// User number ranges of this element type. Most grids have one entry; C has three, and
            /// the code treats the second section of C as the 32-bit counters.
            /// </summary>
            public UserRegInfoStruct[] UserRegInfo;//用户软元件定义

            public string UserRegName;//默认软元件前缀
            public InternalRegTypeEnum RegType; //定义软元件类型
            /// <summary>
            /// PLC sections for this type, rebased by `InitGridShow` so that NumMin/NumMax are
            /// offsets within the element area rather than user numbers.
            /// </summary>
            public List<RegSectionDetailStruct> RegSection; //定义对应软元件类型中的PLC现存地址

            public string CurSelModelName; //建立网格时的PLC型号名
        }

        /// <summary>
        /// 建立RegMonitor监控对象,在Mem中获取PLC的Reg
        /// </summary>
        public void InitGridShow()
        {
            // Reuses the array on repeated calls; the per-entry data below, including the section
            // lists, is rebuilt each time.
            if (this.GridShow == null)
                this.GridShow = new GridShowStruct[16];

            // The array index equals the `ShowRegEnum` value used by `ShowGrid`,
            // `DGJumpToResValue` and the radio button Tags, so this order must stay aligned with
            // that enum.
            this.GridShow[0].RegType = InternalRegTypeEnum.X;
            this.GridShow[1].RegType = InternalRegTypeEnum.Y;
            this.GridShow[2].RegType = InternalRegTypeEnum.M;
            this.GridShow[3].RegType = InternalRegTypeEnum.S;
            this.GridShow[4].RegType = InternalRegTypeEnum.T;
            this.GridShow[5].RegType = InternalRegTypeEnum.C;
            this.GridShow[6].RegType = InternalRegTypeEnum.D;
            this.GridShow[7].RegType = InternalRegTypeEnum.FD;
            this.GridShow[8].RegType = InternalRegTypeEnum.SM;
            this.GridShow[9].RegType = InternalRegTypeEnum.SD;
            this.GridShow[10].RegType = InternalRegTypeEnum.SFD;
            this.GridShow[11].RegType = InternalRegTypeEnum.D;
            this.GridShow[12].RegType = InternalRegTypeEnum.D;
            this.GridShow[13].RegType = InternalRegTypeEnum.ED;
            this.GridShow[14].RegType = InternalRegTypeEnum.Z;
            this.GridShow[15].RegType = InternalRegTypeEnum.V;

            // Prefix used both for row header text and for matching typed addresses in
            // `DGJumpToResValue`. Several grids share a prefix (for example "M" at 2 and 8), and
            // the user number range then decides which one matches.
            this.GridShow[0].UserRegName = "X";
            this.GridShow[1].UserRegName = "Y";
            this.GridShow[2].UserRegName = "M";
            this.GridShow[3].UserRegName = "S";
            this.GridShow[4].UserRegName = "T";
            this.GridShow[5].UserRegName = "C";
            this.GridShow[6].UserRegName = "D";
            this.GridShow[7].UserRegName = "FD";
            this.GridShow[8].UserRegName = "M";
            this.GridShow[9].UserRegName = "D";
            this.GridShow[10].UserRegName = "FD";
            this.GridShow[11].UserRegName = "Z";
            this.GridShow[12].UserRegName = "V";
            this.GridShow[13].UserRegName = "ED";
            this.GridShow[14].UserRegName = "TN";
            this.GridShow[15].UserRegName = "CN";

            //从程序默认的寄存器信息中赋值用户软元件定义
            this.GridShow[0].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[0].UserRegInfo[0] = RegInfo.UserRegInfo[0];
            this.GridShow[1].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[1].UserRegInfo[0] = RegInfo.UserRegInfo[1];
            this.GridShow[2].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[2].UserRegInfo[0] = RegInfo.UserRegInfo[2];
            this.GridShow[3].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[3].UserRegInfo[0] = RegInfo.UserRegInfo[3];
            this.GridShow[4].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[4].UserRegInfo[0] = RegInfo.UserRegInfo[4];
            this.GridShow[5].UserRegInfo = new UserRegInfoStruct[3];
            this.GridShow[5].UserRegInfo[0] = RegInfo.UserRegInfo[5];
            this.GridShow[5].UserRegInfo[1] = RegInfo.UserRegInfo[6];
            this.GridShow[5].UserRegInfo[2] = RegInfo.UserRegInfo[7];
            this.GridShow[6].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[6].UserRegInfo[0] = RegInfo.UserRegInfo[9];
            this.GridShow[7].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[7].UserRegInfo[0] = RegInfo.UserRegInfo[10];
            this.GridShow[8].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[8].UserRegInfo[0] = RegInfo.UserRegInfo[8];
            this.GridShow[9].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[9].UserRegInfo[0] = RegInfo.UserRegInfo[15];
            this.GridShow[10].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[10].UserRegInfo[0] = RegInfo.UserRegInfo[16];
            this.GridShow[11].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[11].UserRegInfo[0] = RegInfo.UserRegInfo[21];
            this.GridShow[12].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[12].UserRegInfo[0] = RegInfo.UserRegInfo[22];
            this.GridShow[13].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[13].UserRegInfo[0] = RegInfo.UserRegInfo[23];
            this.GridShow[14].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[14].UserRegInfo[0] = RegInfo.UserRegInfo[25];
            this.GridShow[15].UserRegInfo = new UserRegInfoStruct[1];
            this.GridShow[15].UserRegInfo[0] = RegInfo.UserRegInfo[26];


            //为每个网格收集落在用户号范围内的PLC软元件区间
            for (int i = 0; i < GridShow.Length; i++)
            {
                // For each user range, the loop finds the first PLC section entry with the same
                // internal register number. It keeps every detail that lies wholly inside the user
                // range UserNumStart..UserNumStart+(NumMax−NumMin), then stops searching for that
                // range.
                this.GridShow[i].RegSection = new List<PLCforms.RegSectionDetailStruct>();
                for (int j = 0; j < GridShow[i].UserRegInfo.Length; j++)
                {
                    for (int k = 0; k < this.PLC.XCRegInfo.RegSectionInfo.Length; k++)
                    {
                        if (this.GridShow[i].UserRegInfo[j].InternalRegNo == this.PLC.XCRegInfo.RegSectionInfo[k].InternalRegNo)
                        {
                            for (int m = 0; m < this.PLC.XCRegInfo.RegSectionInfo[k].SecDetail.Length; m++)
                            {
                                if (this.PLC.XCRegInfo.RegSectionInfo[k].SecDetail[m].NumMin >= this.GridShow[i].UserRegInfo[j].UserNumStart && 
                                    this.PLC.XCRegInfo.RegSectionInfo[k].SecDetail[m].NumMax <= this.GridShow[i].UserRegInfo[j].UserNumStart + this.GridShow[i].UserRegInfo[j].NumMax - this.GridShow[i].UserRegInfo[j].NumMin)
                                {//判断给定的PLC软元件区间是在寄存器用户号范围内
                                    PLCforms.RegSectionDetailStruct sec = this.PLC.XCRegInfo.RegSectionInfo[k].SecDetail[m];
                                    // Example: a detail stored as 8000..8511 with UserNumStart
                                    // 8000 becomes 0..511. `bitTemp` and `InTemp` are indexed with
                                    // these offsets.
                                    sec.NumMin -= sec.UserNumStart; sec.NumMax -= sec.UserNumStart; //用户号转为软元件内的序号（M8000即SM0）
                                    this.GridShow[i].RegSection.Add(sec);
                                }
                            }
                            break;
                        }
                    }
                }       
            }

            //监控区临时变量
            for (int i = 0; i < this.GridShow.Length; i++)
            {
                // X and Y use octal numbering, so a row of 8 cells spans exactly one octal digit
                // (X0..X7, X10..X17).
                if (i < 2) //X/Y按八进制显示，8列
                    this.GridShow[i].ColCount = 8;
                else
                    this.GridShow[i].ColCount = 10;
                this.GridShow[i].ShowStyle = ShowStyleEnum.Decimal;
                // Every grid starts in signed decimal.
                this.GridShow[i].DataGrid = this.DGArr[i];
            }
        }

        /// <summary>
        /// 显示指定软元件的监控网格，必要时重建行列
        /// </summary>
        /// <param name="Reg"></param>
        public void ShowGrid(ShowRegEnum Reg)
        {
            // Set first, because `CheckReg` and the handlers it may trigger read `ActiveReg`.
            ActiveReg = Reg;

            int Row = 0;
            int i = 0;

            //临时结构体用于替代单元格
            GridShowStruct regForm = this.GridShow[(int)Reg];

            //根据软元件类型，使界面上对应的单选按钮选中
            CheckReg(Reg);

            //T/C及字软元件才显示数据格式选择
            if (Reg == ShowRegEnum.T || Reg == ShowRegEnum.C || regForm.UserRegInfo[0].Reg_Coil == 0)
            {
                CheckShowType(regForm.ShowStyle);
                this.regBW_GroupBox.Visible = true;
            }
            else
            {
                this.regBW_GroupBox.Visible = false;
            }

            //T/C在每行下方增加一行当前值
            bool isTimerCounter = (ShowRegEnum.T == Reg || ShowRegEnum.C == Reg);

            // Brought forward before the model check, so switching to a grid that is already built
            // only changes its z-order.
            regForm.DataGrid.BringToFront();
           
            //如果PLC型号没有发生变化，则不重建网格
            if (regForm.CurSelModelName == PLC.VerInfo.SelInfo.HXModName)
                return;

            regForm.CurSelModelName = PLC.VerInfo.SelInfo.HXModName;

            //每行显示单元格数量由GridShow[Index].ColCount变量决定（或8或10）
            regForm.DataGrid.ColumnCount = regForm.ColCount;

            for (i = 0; i < regForm.ColCount; i++)
            {
                regForm.DataGrid.Columns[i].HeaderText = "Tag" + i.ToString();
                //不能用户自己点击排序
                regForm.DataGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            int span = 0;
            int rY = 0;  //确定行数
            int Num = 0;
            int lastR2 = 0;

            // First pass only counts rows. Num is the first number shown in a section (for D/D8000
            // the later of the user start and NumMin), and lastR2 is its end. A start beyond a
            // section stops the count. Example with 10 columns, Num 25 and lastR2 99: span =
            // (99−9)−(25−5)+1 = 71, giving 8 rows (20..90).
            for (int j = 0; j < regForm.RegSection.Count; j++)
            {  //在设定的每个区间参数中合计区间行数
                if (Reg == ShowRegEnum.D)
                {
                    if (ShowRegFirstNum[(int)ActiveReg] > regForm.RegSection[j].NumMax)
                        break;
                    if (ShowRegFirstNum[(int)ActiveReg] > regForm.RegSection[j].NumMin)
                        Num = ShowRegFirstNum[(int)ActiveReg];
                    else
                        Num = regForm.RegSection[j].NumMin;
                }
                else if (Reg == ShowRegEnum.D8000)
                {
                    if (ShowRegFirstNum[(int)ActiveReg] > regForm.RegSection[j].NumMax + 8000)
                        break;
                    if (ShowRegFirstNum[(int)ActiveReg] > regForm.RegSection[j].NumMin + 8000)
                        Num = ShowRegFirstNum[(int)ActiveReg] - 8000;
                    else
                        Num = regForm.RegSection[j].NumMin;
                }
                else
                {
                    Num = regForm.RegSection[j].NumMin;
                }
                // When a section starts inside the row where the previous section ended, both
                // share one row, so one row is taken back before adding this section's rows.
                if (Num > 0 && lastR2 > 0 && Num < (lastR2 - lastR2 % regForm.ColCount + regForm.ColCount - 1))
                {
                    rY -= 1;  //与上一区间共用一行
                }
                lastR2 = regForm.RegSection[j].NumMax;

                span = lastR2 - lastR2 % regForm.ColCount - (Num - Num % regForm.ColCount) + 1;
                rY += span / regForm.ColCount + (span % regForm.ColCount == 0 ? 0 : 1);
            }
            // T/C rows come in pairs (bit states, then current values), so the count is doubled,
            // plus one extra row.
            if (ShowRegEnum.T == Reg || ShowRegEnum.C == Reg)
                regForm.DataGrid.RowCount = rY + rY + 1;
            else
                regForm.DataGrid.RowCount = rY;


            int rowIndex = 0;
            int startNum = 0;
            int lastR = 0;
            int valStart = 0;
            Row = 0;

            // Second pass writes the headers. It must walk the sections with the same shared-row
            // rule as the count above and as `TOBMonitor`/`WordMonitor`, otherwise header Tags and
            // filled cells fall out of step.
            for (int j = 0; j < regForm.RegSection.Count; j++)
            {
                if (regForm.UserRegInfo.Length >= 1)
                {
                    for (i = 0; i < regForm.UserRegInfo.Length; i++)
                    {
                        // Finds the user range that owns this section, to pick the number the
                        // displayed labels start from. Z/V labels are shifted down by their user
                        // start; other grids add the range's NumMin.
                        if (regForm.UserRegInfo[i].UserNumStart == regForm.RegSection[j].UserNumStart)
                        {
                            if (regForm.UserRegName == "Z" || regForm.UserRegName == "V")
                                valStart = -regForm.UserRegInfo[i].UserNumStart;
                            else 
                                valStart=regForm.UserRegInfo[i].NumMin;
                            break;
                        }
                        if (regForm.UserRegName == "Z" || regForm.UserRegName == "V")
                            valStart = -regForm.UserRegInfo[i].UserNumStart;
                    }
                    if (isTimerCounter)
                        Row = regForm.RegSection[j].NumMin;
                    else
                        Row = valStart + regForm.RegSection[j].NumMin;
                    // Row-aligned offset of the section start. The header Tags below count from
                    // it, so Tag + column gives the element offset of a cell.
                    startNum = regForm.RegSection[j].NumMin - regForm.RegSection[j].NumMin % regForm.ColCount;
                }

                // Same shared-row rule as the count pass. For T/C a pair of rows is taken back
                // because each element row has a value row under it.
                if (Row > 0 && lastR > 0 && Row < (lastR - lastR % regForm.ColCount + regForm.ColCount - 1))
                {
                    if (ShowRegEnum.T == Reg || ShowRegEnum.C == Reg )
                        rowIndex -= 2;
                    else
                        rowIndex -= 1;  //与上一区间共用一行
                }
                lastR = Row + regForm.RegSection[j].NumMax - regForm.RegSection[j].NumMin;


                // Aligns the label number down to a full row, for example 23 becomes 20 with 10
                // columns.
                Row = Row - Row % regForm.ColCount;


                //D和D8000可由用户指定起始地址
                if (Reg == ShowRegEnum.D)
                {
                    if(ShowRegFirstNum[(int)ActiveReg] > regForm.RegSection[j].NumMax) {
                        return;
                    }
                    else if (ShowRegFirstNum[(int)ActiveReg] > regForm.RegSection[j].NumMin)
                    {
                        Row = ShowRegFirstNum[(int)ActiveReg];
                    }
                    else
                    {
                        Row = regForm.RegSection[j].NumMin;
                    }
                    startNum = Row;
                    lastR = regForm.RegSection[j].NumMax;
                }
                // D8000 works in full numbers (8000 and up) for the labels, and subtracts 8000 for
                // the Tag offsets.
                if (Reg == ShowRegEnum.D8000)
                {
                    if (ShowRegFirstNum[(int)ActiveReg] > regForm.RegSection[j].NumMax + 8000)
                    {
                        return;
                    }
                    else if (ShowRegFirstNum[(int)ActiveReg] > regForm.RegSection[j].NumMin + 8000)
                    {
                        Row = ShowRegFirstNum[(int)ActiveReg] ;
                    }
                    else
                    {
                        Row = regForm.RegSection[j].NumMin + 8000;
                    }
                    startNum = Row - 8000;
                    lastR = regForm.RegSection[j].NumMax + 8000;
                }

                // One header per row. k steps through label numbers, and Tag = startNum + (k −
                // Row) is the element offset of the row's first cell.
                for (int k = Row; k <= lastR; k += regForm.ColCount)
                {
                    if (regForm.ColCount == 8)
                    { //八进制编号
                        // Octal header, for example k = 8 gives "X10" with Tag 8.
                        regForm.DataGrid.Rows[rowIndex].HeaderCell.Value = regForm.UserRegName + Convert.ToString(k, 8);
                        regForm.DataGrid.Rows[rowIndex].HeaderCell.Tag = startNum + k - Row; //记录由Row的起始偏移量
                    }
                    else
                    {
                        regForm.DataGrid.Rows[rowIndex].HeaderCell.Value = regForm.UserRegName + k.ToString();
                        regForm.DataGrid.Rows[rowIndex].HeaderCell.Tag = startNum + k - Row; //记录由Row的起始偏移量
                        // T/C get a second row labelled with "D" added after the prefix, holding
                        // current values. Its Tag is the label number itself, or relative to Row
                        // for the 8000-type grids. The blue header and yellow background mark it
                        // as the value row.
                        if (isTimerCounter)
                        {   //T/C的当前值行
                            rowIndex++;
                            regForm.DataGrid.Rows[rowIndex].HeaderCell.Value = regForm.UserRegName + "D" + k.ToString();
                            if (this.ActiveReg == ShowRegEnum.M8000 || this.ActiveReg == ShowRegEnum.D8000 || this.ActiveReg == ShowRegEnum.FD8000)
                                regForm.DataGrid.Rows[rowIndex].HeaderCell.Tag = k - Row;
                            else
                                regForm.DataGrid.Rows[rowIndex].HeaderCell.Tag = k;
                            regForm.DataGrid.Rows[rowIndex].HeaderCell.Style.ForeColor = Color.Blue;
                            regForm.DataGrid.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightYellow;
                        }
                    }
                    rowIndex++;
                }
            }
        }

        private void DG_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the address of the cell just entered in the jump box.
            ShowCellAddress((DataGridView)sender, e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// 将选中单元格对应的软元件地址填入地址输入框
        /// </summary>
        private void ShowCellAddress(DataGridView DG, int rIndex, int cIndex)
        {
            // Splits the row header at its first digit into prefix and number, then adds the
            // column. Example: "D20" in column 3 gives "D23". For octal rows the header always
            // ends in 0, so "X10" in column 5 gives the correct octal text "X15". The flag tells
            // `comboBox1_SelectedIndexChanged` not to treat this text change as a jump.
            string txt;
            string c = "";
            int num = 0;
            if (DG.Rows[rIndex].HeaderCell.Value == null)
                return;
            txt = DG.Rows[rIndex].HeaderCell.Value.ToString();
            for (int i = 0; i < txt.Length; i++)
            {
                if (Char.IsDigit(txt, i))
                {
                    num = int.Parse(txt.Substring(i));
                    c = txt.Substring(0, i) ;
                    break;
                }
            }
            num = num + cIndex;
            _isfromIndex = true;
            this.comboBox1.Text = c + num.ToString();
        }

        /// <summary>
        /// Runs on `Shown`. It resets the D start to 0 and the D8000 start to 8000, selects 16-bit
        /// width (its change handler then sets `DWSigned`) and shows X.
        /// </summary>
        private void M6_Click(object sender, EventArgs e)
        {
            ShowRegFirstNum[(int)ShowRegEnum.D] = 0;
            ShowRegFirstNum[(int)ShowRegEnum.D8000] = 8000;
            this.checkBox4.SelectedIndex = 0;
            ShowGrid(ShowRegEnum.X);
        }

        #endregion

        #region 1.5 监控PLC数据刷新

        /// <summary>
        /// 刷新位软元件监控区
        /// </summary>
        /// <param name="color1">监控区显示颜色</param>
        private void TOBMonitor(Color color1)
        {
            BitArray bitTemp;
            short[] wordTemp;

            //临时结构体用于替代单元格
            GridShowStruct regForm = this.GridShow[(int)this.ActiveReg];

            bitTemp = PLC.XCRegMoni.GetPLCBitMemBuf(regForm.RegType);
            wordTemp = PLC.XCRegMoni.GetPLCWordMemBuf((InternalRegTypeEnum)((byte)(regForm.RegType) + 5));

            //T/C在位状态行的下一行显示当前值
            bool isTimerCounter = (this.ActiveReg == ShowRegEnum.T || this.ActiveReg == ShowRegEnum.C);

            // Nothing is laid out or displayed yet, so there is no visible range to fill.
            if (regForm.DataGrid.RowCount == 0 || regForm.DataGrid.FirstDisplayedScrollingRowIndex < 0)
                return;

            int displayedStartCellRowIndex = regForm.DataGrid.FirstDisplayedScrollingRowIndex;

            // Rounded down to an even row so that, for T/C, the visible range starts on a
            // bit-state row rather than on the value row below it.
            if (displayedStartCellRowIndex % 2 != 0)
                displayedStartCellRowIndex -= 1;

            int displayedEndCellRowIndex = displayedStartCellRowIndex + regForm.DataGrid.DisplayedRowCount(false);

            // The displayed count can reach one past the last row; it is clamped so the `j + 1`
            // value row index stays in range.
            if (displayedEndCellRowIndex == regForm.DataGrid.RowCount)
                displayedEndCellRowIndex -= 1;

            // j is the grid row of the current element row, advanced exactly as `ShowGrid` placed
            // the rows. startIndex is the last row already visited, so a row shared with the
            // previous section keeps that section's cells instead of blanking them.
            int j = 0;
            int R2;
            int lastR2 = 0;
            int startIndex = -1;

            for (int k = 0; k < regForm.RegSection.Count; k++)
            {
                R2 = regForm.RegSection[k].NumMin;

                if (R2 > 0 && lastR2 > 0 && R2 < (lastR2 - lastR2 % regForm.ColCount + regForm.ColCount - 1))
                {
                    //与上一区间共用一行
                    if (this.ActiveReg == ShowRegEnum.T || this.ActiveReg == ShowRegEnum.C)
                        j -= 2;
                    else
                        j -= 1;
                }
                lastR2 = regForm.RegSection[k].NumMax;

                int step;
                int rIndex;
                // k1 walks element offsets. In a visible row, step counts the cells filled, which
                // moves k1 to the next row's first element. For rows above the view it jumps
                // straight to the next row boundary, and rows below the view end the section.
                for (int k1 = R2; k1 <= lastR2; k1 += step)
                {
                    if (j >= displayedStartCellRowIndex && j <= displayedEndCellRowIndex)
                    {
                        rIndex = k1 - k1 % regForm.ColCount;
                        step = 0;

                        for (int i = 0; i < regForm.ColCount; i++)
                        {
                            // Cells before the section start or after its end are blanked, unless
                            // this row was already filled by the previous section.
                            if (rIndex >= R2 && rIndex <= lastR2)
                            {
                                if (bitTemp[rIndex])
                                {
                                    regForm.DataGrid[i, j].Value = "ON";
                                    if (color1 == Color.Red)
                                        regForm.DataGrid[i, j].Style = ValueErrStyle;
                                    else
                                        regForm.DataGrid[i, j].Style = LevelBackColor;
                                }
                                else
                                {
                                    regForm.DataGrid[i, j].Value = "OFF";
                                    if (color1 == Color.Red)
                                        regForm.DataGrid[i, j].Style = ValueErrStyle;
                                    else
                                        regForm.DataGrid[i, j].Style = LevelBackColorNOW;
                                }
                                if (isTimerCounter)
                                {
                                    // The second section of C holds 32-bit counters stored as word
                                    // pairs from index 200. Example: counter 205 reads words 210
                                    // (low) and 211 (high).
                                    if (this.ActiveReg == ShowRegEnum.C && k == 1)
                                    {   //32位计数器
                                        int value32 = 0;
                                        int wordIndex = (rIndex - 200) * 2 + 200;
                                        value32 = (UInt16)wordTemp[wordIndex + 1] << 16 | (UInt16)wordTemp[wordIndex];
                                        regForm.DataGrid[i, j + 1].Value = AppHelper.FormatInt32(regForm.ShowStyle, value32);
                                    }
                                    else
                                    {
                                        regForm.DataGrid[i, j + 1].Value = AppHelper.FormatInt16(regForm.ShowStyle, wordTemp[rIndex]);
                                    }
                                }
                                step++;
                            }
                            else if (startIndex != j)
                            {
                                regForm.DataGrid[i, j].Value = null;
                                if (isTimerCounter)
                                {
                                    regForm.DataGrid[i, j + 1].Value = null;
                                }
                            }
                            rIndex++;
                        }
                    }
                    else
                    {
                        if (j > displayedEndCellRowIndex)
                            break;
                        // Skips to the next row start. Example: k1 = 23 with 10 columns gives step
                        // 7, so k1 becomes 30.
                        step = regForm.ColCount - k1 % regForm.ColCount;
                    }
                    startIndex = j;
                    if (isTimerCounter)
                        j += 2;
                    else
                        j += 1;
                }
            }
        }

        /// <summary>
        /// 刷新字软元件监控区
        /// </summary>
        private void WordMonitor()
        {
            short[] InTemp;

            //临时结构体用于替代单元格
            GridShowStruct regForm = this.GridShow[(int)this.ActiveReg];

            if (this.ActiveReg == ShowRegEnum.Z || this.ActiveReg == ShowRegEnum.V)
            {   //变址寄存器存放在SD区
                // Z takes eight values from SD offsets 180, 182, …, 194. V uses 181, 183, …, 195
                // and forces 16-bit width, including resetting the width selector on every
                // refresh.
                int regOffset = 180;
                InTemp = PLC.XCRegMoni.GetPLCWordMemBuf(InternalRegTypeEnum.SD);
                if (this.ActiveReg == ShowRegEnum.V)
                {
                    this.DWSigned = 0;
                    this.checkBox4.SelectedIndex = 0;
                    regOffset = 181;
                }

                if (this.DWSigned == 1)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        // Low word first: the value is `(word[n+1] << 16) | word[n]`, with both
                        // words treated as unsigned before joining.
                        regForm.DataGrid[i, 0].Value = AppHelper.FormatInt32(regForm.ShowStyle, (UInt16)InTemp[regOffset + 1] << 16 | (UInt16)InTemp[regOffset]);  
                        regOffset = regOffset + 2;
                    }
                }
                else
                {
                    for (int i = 0; i < 8; i++)
                    {
                        regForm.DataGrid[i, 0].Value = AppHelper.FormatInt16(regForm.ShowStyle, InTemp[regOffset]);
                        regOffset = regOffset + 2;
                    }
                }
            }
            else 
            {
                InTemp = PLC.XCRegMoni.GetPLCWordMemBuf(regForm.RegType);
                if (regForm.DataGrid.RowCount == 0 || regForm.DataGrid.FirstDisplayedScrollingRowIndex < 0)
                    return;
                int displayedStartCellRowIndex = regForm.DataGrid.FirstDisplayedScrollingRowIndex;
                int displayedEndCellRowIndex = displayedStartCellRowIndex + regForm.DataGrid.DisplayedRowCount(false);

                if (displayedEndCellRowIndex == regForm.DataGrid.RowCount)
                {
                    displayedEndCellRowIndex -= 1;
                }
                int c = 0;
                // lastR is the last row already visited, so cells of a row shared with the
                // previous section are not blanked.
                int lastR = -1;
                int R2 = 0;
                int lastR2 = 0;
                for (int k = 0; k < regForm.RegSection.Count; k++)
                {
                    R2 = regForm.RegSection[k].NumMin;
                    if (R2 > 0 && lastR2 > 0 && R2 < (lastR2 - lastR2 % regForm.ColCount + regForm.ColCount - 1))
                    {//与上一区间共用一行
                        if (this.ActiveReg == ShowRegEnum.T || this.ActiveReg == ShowRegEnum.C)
                            c -= 2;
                        else
                            c -= 1;
                    }
                    lastR2 = regForm.RegSection[k].NumMax;
                    // For D the rows may start at a user-chosen, unaligned address, so the start
                    // offset and each row's first offset come from the header Tag written by
                    // `ShowGrid`. SD also takes its row offsets from the Tag.
                    if (regForm.RegType == InternalRegTypeEnum.D)
                    {//用户指定了起始地址
                        R2 = (int)regForm.DataGrid.Rows[c].HeaderCell.Tag;
                    }
                    int n1;
                    int rIndex;
                    for (int k1 = R2; k1 <= lastR2; k1 += n1)
                    {
                        if (c >= displayedStartCellRowIndex && c <= displayedEndCellRowIndex)
                        {
                            rIndex = k1 - k1 % regForm.ColCount;
                            if (regForm.RegType == InternalRegTypeEnum.D)
                            {
                                rIndex = (int)regForm.DataGrid.Rows[c].HeaderCell.Tag;
                            }
                            if (regForm.RegType == InternalRegTypeEnum.SD)
                            {
                                rIndex = (int)regForm.DataGrid.Rows[c].HeaderCell.Tag;
                            }
                            n1 = 0;
                            // 32-bit mode: each even column shows the pair starting at its word,
                            // and the odd column beside it is blanked and made read-only so edits
                            // go to the even column only.
                            if (DWSigned == 1)
                            {   //32位值和浮点数
                                for (int j = 0; j < regForm.ColCount; j += 2)
                                {
                                    if (rIndex >= R2 && rIndex <= lastR2)
                                    {
                                        regForm.DataGrid[j, c].Value = AppHelper.FormatInt32(regForm.ShowStyle, (UInt16)InTemp[rIndex+1] << 16 | (UInt16)InTemp[rIndex]);
                                        regForm.DataGrid[j + 1, c].Value = null;
                                        regForm.DataGrid[j + 1, c].ReadOnly = true;
                                        regForm.DataGrid[j, c].ReadOnly = false;
                                        n1 = n1 + 2;
                                    }
                                    else if (lastR != c)
                                    {
                                        regForm.DataGrid[j, c].Value = null;
                                    }
                                    rIndex = rIndex + 2;
                                }                               
                            }
                            else if (DWSigned == 2)
                            {   //64位值和双精度浮点
                                for (int j = 0; j < regForm.ColCount; j += 2)
                                {
                                    if (rIndex >= R2 && rIndex <= lastR2)
                                    {
                                        // With 10 words per row, a 64-bit value (4 words)
                                        // sometimes crosses a row boundary, so the starting
                                        // columns alternate with row parity. Even rows use columns
                                        // 0, 4 and 8, and odd rows use 2 and 6. Example: row 0 has
                                        // values at words 0, 4 and 8 (8..11 runs into row 1), and
                                        // row 1 starts at word 10, so its next value at word 12
                                        // sits in column 2.
                                        if ((((c % 2) == 0) && ((j % 4) == 0)) || (((c % 2) == 1) && ((j % 4) == 2)))
                                        {
                                            long num = 0;
                                            // Builds the 64-bit value from four words, highest
                                            // word shifted in first, so word n ends up in the low
                                            // 16 bits.
                                            num <<= 16; num |= (Int64)InTemp[rIndex + 3] & 0xFFFF;
                                            num <<= 16; num |= (Int64)InTemp[rIndex + 2] & 0xFFFF;
                                            num <<= 16; num |= (Int64)InTemp[rIndex + 1] & 0xFFFF;
                                            num <<= 16; num |= (Int64)InTemp[rIndex] & 0xFFFF;
                                            regForm.DataGrid[j, c].Value = AppHelper.FormatInt64(regForm.ShowStyle, num);
                                            regForm.DataGrid[j + 1, c].Value = null;
                                            regForm.DataGrid[j + 1, c].ReadOnly = true;
                                        }
                                        else
                                        {//将空白栏标记为“只读”
                                            regForm.DataGrid[j, c].Value = null;
                                            regForm.DataGrid[j, c].ReadOnly = true;
                                            regForm.DataGrid[j + 1, c].Value = null;
                                            regForm.DataGrid[j + 1, c].ReadOnly = true;
                                        }
                                        rIndex = rIndex + 2;
                                    }
                                }
                                // A full row of ten words is consumed whatever was drawn.
                                n1 = 10;
                            }
                            else
                            {
                                //16位值
                                for (int j = 0; j < regForm.ColCount; j++)
                                {
                                    if (rIndex >= R2 && rIndex <= lastR2)
                                    {
                                        regForm.DataGrid[j, c].Value = AppHelper.FormatInt16(regForm.ShowStyle, InTemp[rIndex]);
                                        regForm.DataGrid[j, c].ReadOnly = false;
                                        n1++;
                                    }
                                    else if (lastR != c)
                                    {
                                        regForm.DataGrid[j, c].Value = null;
                                    }
                                    rIndex++;
                                }
                            }
                        }
                        else
                        {
                            if (c > displayedEndCellRowIndex)
                                break;
                            n1 = regForm.ColCount - k1 % regForm.ColCount;
                        }
                        lastR = c;
                        c += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the bit or word painter from the first user range's Reg_Coil flag; 0 means word
        /// elements.
        /// </summary>
        private void RefreshGrid(Color color1)
        {
            if (GridShow[(int)ActiveReg].UserRegInfo[0].Reg_Coil == 0)
            {
                WordMonitor();
            }
            else
            {
                TOBMonitor(color1);
            }
        }
        
        #endregion

        #region 1.6 监控窗体事件处理

        /// <summary>
        /// While monitoring, `timer1` repaints the grid. When stopped, scrolling repaints once in
        /// red so rows that scroll into view still show the last values read.
        /// </summary>
        private void DG_Scroll(object sender, ScrollEventArgs e)
        {
            if (!IsMonitor)
            {
                RefreshGrid(Color.Red);
            }
        }

        /// <summary>
        /// After monitoring stops, one last tick repaints the grid in red and then turns the timer
        /// off.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.IsMonitor)
            {
                RefreshGrid(Color.Black);
            }
            else
            {
                this.GridShow[(int)this.ActiveReg].DataGrid.DefaultCellStyle = ValueErrStyle;
                RefreshGrid(Color.Red);
                this.timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Marks this window's PLC as the project's active PLC when the window is activated.
        /// </summary>
        private void regForm_Activated(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = PLC;
        }

        /// <summary>
        /// Hiding the window (`HideOnClose` is set, so closing hides it) stops monitoring and
        /// remembers that it did. Showing it again restarts monitoring only in that case.
        /// </summary>
        private void regForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == false && this.IsMonitor == true)
            {
                this.IsMonitor = false;
                this.RWVisableChage = true;
            }
            else if (this.Visible == true && this.RWVisableChage == true)
            {
                this.IsMonitor = true;
                this.RWVisableChage = false;
            }
        }

        /// <summary>
        /// Runs only when the form really closes rather than hides; it stops and releases the
        /// refresh timer.
        /// </summary>
        private void regForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timer1.Enabled = false;
            this.timer1.Dispose();
        }

        /// <summary>
        /// Moves this PLC's monitor role to this window. It reads the previous window's flag,
        /// clears it without its setter, registers this form as `MoniFrm`, and then applies the
        /// flag through this form's setter so the timers start here. If the previous window is this
        /// same form, monitoring is simply restarted.
        /// </summary>
        private void RegMonitorForm_Enter(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = PLC;
            bool ismon = PLC.MoniFrm._IsMonitor;
            PLC.MoniFrm._IsMonitor = false;
            PLC.MoniFrm = this;
            IsMonitor = ismon;
        }

        private Boolean _isfromIndex;
        /// <summary>
        /// 16-bit width cannot show floating point. Choosing index 0 while the format is floating
        /// point is changed to index 1, and that change re-enters this handler and sets `DWSigned`
        /// to 1.
        /// </summary>
        private void regForm_DataValueShowType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.checkBox4.SelectedIndex == 0)
            {
                if (this.GridShow[(int)this.ActiveReg].ShowStyle == ShowStyleEnum.FloatingPoint)
                {
                    this.checkBox4.SelectedIndex = 1;
                }
                else
                    this.DWSigned = this.checkBox4.SelectedIndex;
            }
            else
                this.DWSigned = this.checkBox4.SelectedIndex;
        }

        /// <summary>
        /// Radio button Tags hold the `ShowRegEnum` value as text. D and D8000 reveal the start
        /// address box and width selector, and set `UD.Tag` to their grid index as a boxed int,
        /// because `UD_KeyDown` unboxes it.
        /// </summary>
        private void regForm_regButton_CheckChanged(object sender, EventArgs e)
        {
            int ReType = int.Parse(((RadioButton)sender).Tag.ToString());
            ShowRegEnum regID = (ShowRegEnum)ReType;

            if (regID == ShowRegEnum.D)
            {
                UpDoreg.Text = ActivationGuard.GetProtectedString(20064) + LRMNT.StartAddress;
                UD.Tag = 6;
                UD.Text = ShowRegFirstNum[6].ToString();
                this.regBW_Exp.Visible = true;
                this.groupBox4.Visible = true;
            }
            else if (regID == ShowRegEnum.D8000)
            {
                UpDoreg.Text = ActivationGuard.GetProtectedString(20072) + LRMNT.StartAddress;
                UD.Tag = 9;
                UD.Text = ShowRegFirstNum[9].ToString();
                this.regBW_Exp.Visible = true;
                this.groupBox4.Visible = true;
            }
            else
            {
                this.groupBox4.Visible = false;
                this.regBW_Exp.Visible = false;
            }
            // The grid is shown before restyling, because the styling below uses the `ActiveReg`
            // that `ShowGrid` sets.
            ShowGrid(regID);

            // When stopped, the new grid is painted once in red from the last buffered values so
            // it does not appear empty.
            if (!IsMonitor)
            {
                this.GridShow[(int)this.ActiveReg].DataGrid.DefaultCellStyle = ValueErrStyle;
                RefreshGrid(Color.Red);
            }
            else
                this.GridShow[(int)this.ActiveReg].DataGrid.DefaultCellStyle = NorStyle;

            // Refreshes the jump box to the current cell of the newly shown grid.
            if (this.GridShow[(int)this.ActiveReg].DataGrid.CurrentCell != null)
                ShowCellAddress(this.GridShow[(int)this.ActiveReg].DataGrid, this.GridShow[(int)this.ActiveReg].DataGrid.CurrentCell.RowIndex, this.GridShow[(int)this.ActiveReg].DataGrid.CurrentCell.ColumnIndex);
        }

        /// <summary>
        /// Format buttons store the `ShowStyleEnum` value as text in their Tag. Floating point
        /// needs at least 32 bits, so 16-bit width is moved to index 1.
        /// </summary>
        private void regForm_DataValueShowFmt_CheckChanged(object sender, EventArgs e)
        {
            RadioButton ReType = (RadioButton)sender;
            this.GridShow[(int)this.ActiveReg].ShowStyle = (ShowStyleEnum)(int.Parse(ReType.Tag.ToString()));

            if (this.GridShow[(int)this.ActiveReg].ShowStyle == ShowStyleEnum.FloatingPoint)
            {   //浮点数不能以16位显示
                if (this.checkBox4.SelectedIndex == 0)
                {
                    this.checkBox4.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Selects the radio button for the nine types handled here; other types leave the
        /// selection unchanged. The buttons' handlers are hooked to Click, which setting Checked
        /// does not raise, so this does not re-enter `regForm_regButton_CheckChanged`.
        /// </summary>
        private void CheckReg(ShowRegEnum checkbox)
        {
            switch (checkbox)
            {
                case ShowRegEnum.X:
                    this.regX_RadioButton.Checked = true;
                    break;
                case ShowRegEnum.Y:
                    this.regY_RadioButton.Checked = true;
                    break;
                case ShowRegEnum.M:
                    this.regM_RadioButton.Checked = true;
                    break;
                case ShowRegEnum.M8000:
                    this.regM8000_RadioButton.Checked = true;
                    break;
                case ShowRegEnum.S:
                    this.regS_RadioButton.Checked = true;
                    break;
                case ShowRegEnum.T:
                    this.regT_RadioButton.Checked = true;
                    break;
                case ShowRegEnum.C:
                    this.regC_RadioButton.Checked = true;
                    break;
                case ShowRegEnum.D:
                    this.regD_RadioButton.Checked = true;
                    break;
                case ShowRegEnum.D8000:
                    this.regD8000_RadioButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Shows the stored format of the grid on the format buttons. As with `CheckReg`, setting
        /// Checked does not raise their Click handler.
        /// </summary>
        private void CheckShowType(ShowStyleEnum showtype)
        {
            switch (showtype)
            {
                case ShowStyleEnum.Decimal:
                    this.regBW_DEC.Checked = true;
                    break;
                case ShowStyleEnum.NoSign:
                    this.regBW_UDEC.Checked = true;
                    break;
                case ShowStyleEnum.Bin:
                    this.regBW_BIN.Checked = true;
                    break;
                case ShowStyleEnum.Hex:
                    this.regBW_HEX.Checked = true;
                    break;
                case ShowStyleEnum.Char:
                    this.regBW_Char.Checked = true;
                    break;
                case ShowStyleEnum.FloatingPoint:
                    this.regBW_Exp.Checked = true;
                    break;
            }
        }

        //PLC在线时才允许开始监控
        private void M3_Click(object sender, EventArgs e)
        {
            bool status = false;
            // Monitoring starts only when the online check returns OK; otherwise an error is
            // shown.
            if (PLC.CheckIsOnLine(out status) == ErrCodeEnum.OK)
                IsMonitor = true;
            else
                AppHelper.ShowError(LRMNT.CantRegMonitorWhenOffline);
        }

        private void M2_Click(object sender, EventArgs e)
        {
            // Stopping also goes through the online check, and shows the offline error if it
            // fails.
            bool status = false;
            if (PLC.CheckIsOnLine(out status) == ErrCodeEnum.OK)
                IsMonitor = false;
            else
                AppHelper.ShowError(LRMNT.CantRegMonitorWhenOffline);
        }

        /// <summary>
        /// 双击位软元件单元格时取反该位
        /// </summary>
        private void DG_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells, blank cells and word grids are ignored. Bits are toggled only while
            // monitoring, and for T/C only on the even bit-state rows.
            if (e.RowIndex == -1 || e.ColumnIndex == -1 || GridShow[(int)ActiveReg].DataGrid[e.ColumnIndex, e.RowIndex].Value == null)
                return;
            if (GridShow[(int)ActiveReg].UserRegInfo[0].Reg_Coil == 0)  //不是位软元件，就不接受双击
            {
                return;
            }
            else
            {
                if (!IsMonitor)
                {
                    AppHelper.LogMessage(LRMNT.RegMonitorWhenStop);
                    return;
                }
                if (ActiveReg == ShowRegEnum.T || ActiveReg == ShowRegEnum.C)
                {   //当前值行不取反
                    if (e.RowIndex % 2 != 0)
                        return;
                }

                int address;
                // Address = start of the internal type + row Tag + column. Example: row "X10" (Tag
                // 8), column 5 gives StartAddr + 13, which is X15. The opposite of the displayed
                // state is written.
                address = RegInfo.InterRegInfo[(int)GridShow[(int)ActiveReg].RegType - 1].StartAddr + (int)GridShow[(int)ActiveReg].DataGrid.Rows[e.RowIndex].HeaderCell.Tag + e.ColumnIndex;
                if (GridShow[(int)ActiveReg].DataGrid[e.ColumnIndex, e.RowIndex].Value.ToString() == "ON")
                {
                    PLC.Comms.WritePLCCoil(address, false);
                }
                else
                    PLC.Comms.WritePLCCoil(address, true);
            }
        }

        /// <summary>
        /// Writes an edited value to the PLC. The text is parsed with the grid's display format,
        /// and text that does not parse is ignored. Any exception, including an emptied cell, is
        /// caught and logged with the element name and offset.
        /// </summary>
        private void DG_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Int64 value;
            int count;
            try
            {
                if (!AppHelper.TryParseInt64(GridShow[(int)ActiveReg].ShowStyle, GridShow[(int)ActiveReg].DataGrid[e.ColumnIndex, e.RowIndex].Value.ToString(), out value))
                    return;

                if (GridShow[(int)ActiveReg].UserRegInfo[0].Reg_Coil == 0)
                {
                    // Word address = type start + row Tag + column.
                    int address = RegInfo.InterRegInfo[(int)(GridShow[(int)ActiveReg].RegType) - 1].StartAddr + (int)(GridShow[(int)ActiveReg].DataGrid.Rows[e.RowIndex].HeaderCell.Tag) + e.ColumnIndex;
                    if (ActiveReg == ShowRegEnum.Z || ActiveReg == ShowRegEnum.V)
                    {
                        // Z/V cells each cover two words (see `WordMonitor`), so the column is
                        // added a second time to reach the even word.
                        address = address + e.ColumnIndex;
                    }
                    // D/D8000 honour the width selector. 32-bit values go out through the Int32
                    // overload, and 64-bit values are split into four words, lowest first. Other
                    // word grids write the value truncated to Int16.
                    if ((ActiveReg == ShowRegEnum.D || ActiveReg == ShowRegEnum.D8000) && this.DWSigned > 0)
                    {
                        if (this.DWSigned == 1)
                        {
                            if (!AppHelper.TryParseInt32(GridShow[(int)ActiveReg].ShowStyle, GridShow[(int)ActiveReg].DataGrid[e.ColumnIndex, e.RowIndex].Value.ToString(), out count))
                                return;
                            AppHelper.LogError(PLC.Comms.WritePLCReg(address, count));
                        }
                        else
                        {
                            short[] ipos = new short[4] { (short)value, (short)(value >> 16), (short)(value >> 32), (short)(value >> 48) };
                            AppHelper.LogError(PLC.Comms.WritePLCReg(address, 4, ipos));
                        }
                    }
                    else
                    {
                        AppHelper.LogError(PLC.Comms.WritePLCReg(address, (Int16)value));
                    }
                }
                else
                {
                    // Only the odd current-value rows of T/C are written; edits to other bit cells
                    // have no effect here.
                    if (ActiveReg == ShowRegEnum.T || ActiveReg == ShowRegEnum.C)
                    {   //只有当前值行可修改
                        if (e.RowIndex%2 != 0)
                        {                       
                            // Above this address threshold the counter is 32-bit. Its word pair is
                            // found with the index doubled, as in `TOBMonitor`, and written low
                            // word first, then high word.
                            if (ActiveReg == ShowRegEnum.C && 
                                RegInfo.InterRegInfo[(int)(GridShow[(int)ActiveReg].RegType)+5-1].StartAddr + (int)(GridShow[(int)ActiveReg].DataGrid.Rows[e.RowIndex].HeaderCell.Tag) 
                                 + e.ColumnIndex > 14535)  //32位计数器
                            {
                                int address = RegInfo.InterRegInfo[(int)(GridShow[(int)ActiveReg].RegType)+5-1].StartAddr + 
                                    ((int)(GridShow[(int)ActiveReg].DataGrid.Rows[e.RowIndex].HeaderCell.Tag) + e.ColumnIndex) * 2
                                    + 56 - 200;
                                AppHelper.LogError(PLC.Comms.WritePLCReg(address, (Int16)(value & 0xFFFF)));
                                AppHelper.LogError(PLC.Comms.WritePLCReg(address + 1, (Int16)((value >> 16) & 0xFFFF)));
                            }
                            else
                            {
                                int address = RegInfo.InterRegInfo[(int)(GridShow[(int)ActiveReg].RegType)+5-1].StartAddr
                                    +(int)(GridShow[(int)ActiveReg].DataGrid.Rows[e.RowIndex].HeaderCell.Tag)+ e.ColumnIndex;
                                AppHelper.LogError(PLC.Comms.WritePLCReg(address, (Int16)value));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // For T/C value rows the message names the element with "D" added, for example
                // TD12. Otherwise it names the element without "8000", and uses the hint text when
                // the cell was emptied.
                if((ActiveReg==ShowRegEnum.T || ActiveReg==ShowRegEnum.C) && e.RowIndex%2!=0)
                    AppHelper.LogMessage(LRMNT.InputValErr + ActiveReg.ToString() + "D" + ((int)GridShow[(int)ActiveReg].DataGrid.Rows[e.RowIndex].HeaderCell.Tag + e.ColumnIndex).ToString() + "=" + Convert.ToString(GridShow[(int)ActiveReg].DataGrid[e.ColumnIndex, e.RowIndex].Value));
                else
                    AppHelper.LogMessage(GridShow[(int)ActiveReg].DataGrid[e.ColumnIndex, e.RowIndex].Value == null ? LRMNT.hint+ActiveReg.ToString().Replace("8000","")+((int)GridShow[(int)ActiveReg].DataGrid.Rows[e.RowIndex].HeaderCell.Tag + e.ColumnIndex).ToString() :
                        LRMNT.InputValErr+  ActiveReg.ToString().Replace("8000", "") + ((int)GridShow[(int)ActiveReg].DataGrid.Rows[e.RowIndex].HeaderCell.Tag + e.ColumnIndex).ToString() + "=" + GridShow[(int)ActiveReg].DataGrid[e.ColumnIndex, e.RowIndex].Value.ToString());
            }
        }

        /// <summary>
        /// Editing is refused while not monitoring and on blank cells. Word cells may be edited, as
        /// may T/C current-value rows. All other bit cells are refused, since bits are changed by
        /// double-click.
        /// </summary>
        private void DG_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!IsMonitor)
            {
                e.Cancel = true;
                AppHelper.LogMessage(LRMNT.RegMonitorWhenStop);
            }
            else if(GridShow[(int)ActiveReg].DataGrid[e.ColumnIndex, e.RowIndex].Value== null)
            {
                e.Cancel = true;
            }
            else
            {
                if (GridShow[(int)ActiveReg].UserRegInfo[0].Reg_Coil == 0)
                {
                    return;
                }
                if (ActiveReg == ShowRegEnum.T || ActiveReg == ShowRegEnum.C)
                {   //当前值行允许编辑
                    if (e.RowIndex % 2 != 0)
                        return;
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 回车跳转到输入的寄存器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the jump box jumps to the typed address.
            if (e.KeyCode == Keys.Return)
            {
                DGJumpToResValue();
            }
        }

        /// <summary>
        /// 跳转到地址输入框中指定的寄存器
        /// 1.按顺序检查各软元件前缀
        /// 2.显示对应的监控网格，并把地址加入最近使用列表
        /// 3.找到该地址所在的行并选中对应单元格
        /// </summary>
        private void DGJumpToResValue()
        {
            // Typed text is upper-cased first. "RD…" is read as T and "CN…" as C, and both also
            // select the current-value row under the element.
            string valueString = "";
            valueString = comboBox1.Text.ToUpper();

            string resIndex;
            Boolean isSelect = false;
            if (valueString == "") return;
            if (valueString.Length > 1 && valueString.Substring(0, 2) == "RD")
            {
                resIndex = valueString.Replace("RD", "T");
                isSelect = true;
            }
            else if (valueString.Length > 1 && valueString.Substring(0, 2) == "CN")
            {
                resIndex = valueString.Replace("CN", "C");
                isSelect = true;
            }
            else
            {
                resIndex = valueString;
            }

            //1.按顺序检查各软元件
            for (int i = 0; i < this.GridShow.Length; i++)
            {
                try
                {
                    string ArrayPatten = resIndex.Substring(0, this.GridShow[i].UserRegName.Length);
                    if (ArrayPatten.ToUpper() == this.GridShow[i].UserRegName)
                    {
                        string ArrayDigits = resIndex.Substring(this.GridShow[i].UserRegName.Length);
                        // Decimal grids parse the digits in base 10, and X/Y grids in base 8.
                        int vAddr =(this.GridShow[i].ColCount==10) ? int.Parse(ArrayDigits):Convert.ToInt32(ArrayDigits,8);

                        for (int j = 0; j < this.GridShow[i].UserRegInfo.Length; j++)
                        {
                            if (vAddr >= this.GridShow[i].UserRegInfo[j].NumMin && vAddr <= this.GridShow[i].UserRegInfo[j].NumMax)
                            {
                                //2.显示网格并记入最近使用列表
                                this.ShowGrid((ShowRegEnum)i);
                                AddToRecentList(valueString); 
                                int iEnd;
                                if (this.GridShow[i].ColCount==10)
                                {   //十进制编号
                                    if (ArrayPatten == "D")
                                    {   //D的行首受用户指定的起始地址影响
                                        // D rows start at the user start address, so the column is
                                        // the last digit minus the start's last digit, wrapped
                                        // into 0..9. Example: start 25 and D43 give 3 − 5 = −2,
                                        // then 8, so the row is D35 and the column 8.
                                        iEnd = int.Parse(ArrayDigits.Substring(ArrayDigits.Length - 1))- ShowRegFirstNum[i] % 10;
                                        iEnd = iEnd + (iEnd < 0 ? 10 : 0);
                                        int vNext = int.Parse(ArrayDigits) - iEnd; //行首地址
                                        ArrayDigits = ArrayPatten + vNext.ToString();
                                    }
                                    else
                                    {
                                        // For other decimal grids the last digit is the column and
                                        // the rest is the row header. Example: M123 gives row
                                        // M120, column 3.
                                        iEnd = int.Parse(ArrayDigits.Substring(ArrayDigits.Length - 1));
                                        int vNext = vAddr - iEnd; //行首地址
                                        ArrayDigits = ArrayPatten + vNext.ToString();
                                    }
                                }
                                else
                                {   //八进制编号
                                    // The last octal digit is the column. Subtracting it from the
                                    // digits read as a decimal number gives the header text,
                                    // because octal headers end in 0. Example: X17 gives row X10,
                                    // column 7.
                                    iEnd = int.Parse(ArrayDigits.Substring(ArrayDigits.Length - 1));
                                    int vNext = int.Parse(ArrayDigits) - iEnd; //行首地址
                                    ArrayDigits = ArrayPatten + vNext.ToString();
                                }

                                //3.找到对应的行并选中单元格
                                for (int rIndex = 0; rIndex < this.GridShow[i].DataGrid.RowCount; rIndex++)
                                {
                                    // Rows are matched by header text. The first match sets the
                                    // current cell, which also scrolls it into view and updates
                                    // the jump box through `DG_CellEnter`.
                                    if (this.GridShow[i].DataGrid.Rows[rIndex].HeaderCell.Value.ToString() == ArrayDigits)
                                    {
                                        if (isSelect)
                                        {   //定位到当前值行
                                            this.GridShow[i].DataGrid.CurrentCell = this.GridShow[i].DataGrid[iEnd, rIndex + 1];
                                        }
                                        else
                                            this.GridShow[i].DataGrid.CurrentCell = this.GridShow[i].DataGrid[iEnd, rIndex];
                                        return;  //定位操作完成
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 把地址加入最近使用列表，最新的排在最上面
        /// </summary>
        private void AddToRecentList(string text)
        {
            // The oldest entry is dropped when the list is full, and a repeated entry is moved
            // rather than duplicated. The drop-down is then rebuilt newest first.
            if (this.EditableRegList.Count == 25)
            {
                this.EditableRegList.RemoveAt(0);
            }

            for (int i = 0; i < this.EditableRegList.Count; i++)
            {
                if (this.EditableRegList[i].ToString() == text)
                {
                    this.EditableRegList.RemoveAt(i);
                    break;
                }
            }

            this.EditableRegList.Add(text);

            this.comboBox1.Items.Clear();
            for (int i = this.EditableRegList.Count - 1; i >= 0; i--)
            {
                this.comboBox1.Items.Add(this.EditableRegList[i].ToString());
            }
        }

        /// <summary>
        /// Picking a recent address jumps to it. Text set by `ShowCellAddress` raises the flag, so
        /// that change is consumed here without a jump.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isfromIndex)
                _isfromIndex = false;
            else
                DGJumpToResValue();
        }

        /// <summary>
        /// 回车设定D/D8000的显示起始地址
        /// </summary>
        private void UD_KeyDown(object sender, KeyEventArgs e)
        {
            // The text must match the pattern before it is stored as the start address of the grid
            // held in `UD.Tag`. The grid is then rebuilt and repainted, and the address in the
            // jump box is located again in the new layout.
            if (e.KeyCode == Keys.Return)
            {
                Regex regex = new Regex(ActivationGuard.GetProtectedString(20044));
                Match match = regex.Match(UD.Text);
                if (!match.Success)
                    return;
                ShowRegFirstNum[(int)UD.Tag] = int.Parse(UD.Text);
                ShowGrid((ShowRegEnum)UD.Tag);
                if (!IsMonitor)
                {
                    this.GridShow[(int)this.ActiveReg].DataGrid.DefaultCellStyle = ValueErrStyle;
                    RefreshGrid(Color.Red);
                }
                else
                    this.GridShow[(int)this.ActiveReg].DataGrid.DefaultCellStyle = NorStyle;
                DGJumpToResValue();
            }
        }

        /// <summary>
        /// Disposes the component container, which owns `timer1`, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 1.7 窗体设计器生成的代码

        /// <summary>
        /// Builds the side panel: monitor start and stop, type radio buttons, format radio buttons,
        /// width drop-down, start address box and jump box. Resource and control names come from
        /// `ActivationGuard.GetProtectedString`. It wires the 50 ms `timer1`, sets `HideOnClose`,
        /// and hooks `Load`, `Shown` (`M6_Click`), `Activated`, `Enter`, `VisibleChanged` and
        /// `FormClosing`. The radio buttons raise Click rather than CheckedChanged, so setting
        /// Checked in code does not re-enter their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegMonitorForm));
            this.ContentPanel_ToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new System.Windows.Forms.ComboBox();
            this.UpDoreg = new System.Windows.Forms.Label();
            this.UD = new System.Windows.Forms.TextBox();
            this.dataWidth_Label = new System.Windows.Forms.Label();
            this.regBW_GroupBox = new System.Windows.Forms.GroupBox();
            this.regBW_Exp = new System.Windows.Forms.RadioButton();
            this.regBW_Char = new System.Windows.Forms.RadioButton();
            this.regBW_HEX = new System.Windows.Forms.RadioButton();
            this.regBW_BIN = new System.Windows.Forms.RadioButton();
            this.regBW_UDEC = new System.Windows.Forms.RadioButton();
            this.regBW_DEC = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.jumpTo_Label = new System.Windows.Forms.Label();
            this.regType_GroupBox = new System.Windows.Forms.GroupBox();
            this.regExtra2_RadioButton = new System.Windows.Forms.RadioButton();
            this.regExtra1_RadioButton = new System.Windows.Forms.RadioButton();
            this.regD8000_RadioButton = new System.Windows.Forms.RadioButton();
            this.regD_RadioButton = new System.Windows.Forms.RadioButton();
            this.regC_RadioButton = new System.Windows.Forms.RadioButton();
            this.regT_RadioButton = new System.Windows.Forms.RadioButton();
            this.regS_RadioButton = new System.Windows.Forms.RadioButton();
            this.regM8000_RadioButton = new System.Windows.Forms.RadioButton();
            this.regM_RadioButton = new System.Windows.Forms.RadioButton();
            this.regY_RadioButton = new System.Windows.Forms.RadioButton();
            this.regX_RadioButton = new System.Windows.Forms.RadioButton();
            this.monitorGroupBox = new System.Windows.Forms.GroupBox();
            this.stopMonitor_Button = new System.Windows.Forms.Button();
            this.startMonitor_Button = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ContentPanel_ToolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.regBW_GroupBox.SuspendLayout();
            this.regType_GroupBox.SuspendLayout();
            this.monitorGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel_ToolStripContainer
            // 
            resources.ApplyResources(this.ContentPanel_ToolStripContainer, ActivationGuard.GetProtectedString(13280));
            resources.ApplyResources(this.ContentPanel_ToolStripContainer.BottomToolStripPanel, ActivationGuard.GetProtectedString(20088));
            resources.ApplyResources(this.ContentPanel_ToolStripContainer.ContentPanel, ActivationGuard.GetProtectedString(13212));
            resources.ApplyResources(this.ContentPanel_ToolStripContainer.LeftToolStripPanel, ActivationGuard.GetProtectedString(20172));
            this.ContentPanel_ToolStripContainer.Name = ActivationGuard.GetProtectedString(13280);
            resources.ApplyResources(this.ContentPanel_ToolStripContainer.RightToolStripPanel, ActivationGuard.GetProtectedString(20252));
            resources.ApplyResources(this.ContentPanel_ToolStripContainer.TopToolStripPanel, ActivationGuard.GetProtectedString(20334));
            // 
            // mainSplitContainer
            // 
            resources.ApplyResources(this.mainSplitContainer, ActivationGuard.GetProtectedString(6408));
            this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mainSplitContainer.Name = ActivationGuard.GetProtectedString(6408);
            resources.ApplyResources(this.mainSplitContainer.Panel1, ActivationGuard.GetProtectedString(6442));
            this.mainSplitContainer.Panel1.Controls.Add(this.ContentPanel_ToolStripContainer);
            resources.ApplyResources(this.mainSplitContainer.Panel2, ActivationGuard.GetProtectedString(6490));
            this.mainSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mainSplitContainer.Panel2.Controls.Add(this.groupBox4);
            this.mainSplitContainer.Panel2.Controls.Add(this.regBW_GroupBox);
            this.mainSplitContainer.Panel2.Controls.Add(this.comboBox1);
            this.mainSplitContainer.Panel2.Controls.Add(this.jumpTo_Label);
            this.mainSplitContainer.Panel2.Controls.Add(this.regType_GroupBox);
            this.mainSplitContainer.Panel2.Controls.Add(this.monitorGroupBox);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, ActivationGuard.GetProtectedString(1156));
            this.groupBox4.Controls.Add(this.checkBox4);
            this.groupBox4.Controls.Add(this.UpDoreg);
            this.groupBox4.Controls.Add(this.UD);
            this.groupBox4.Controls.Add(this.dataWidth_Label);
            this.groupBox4.Name = ActivationGuard.GetProtectedString(1156);
            this.groupBox4.TabStop = false;
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, ActivationGuard.GetProtectedString(20412));
            this.checkBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkBox4.FormattingEnabled = true;
            this.checkBox4.Items.AddRange(new object[] {
            resources.GetString(ActivationGuard.GetProtectedString(20434)),
            resources.GetString(ActivationGuard.GetProtectedString(20468)),
            resources.GetString(ActivationGuard.GetProtectedString(20504))});
            this.checkBox4.Name = ActivationGuard.GetProtectedString(20412);
            this.checkBox4.SelectedIndexChanged += new System.EventHandler(this.regForm_DataValueShowType_SelectedIndexChanged);
            // 
            // UpDoreg
            // 
            resources.ApplyResources(this.UpDoreg, ActivationGuard.GetProtectedString(432));
            this.UpDoreg.Name = ActivationGuard.GetProtectedString(432);
            // 
            // UD
            // 
            resources.ApplyResources(this.UD, ActivationGuard.GetProtectedString(5130));
            this.UD.Name = ActivationGuard.GetProtectedString(5130);
            this.UD.Tag = int.Parse(ActivationGuard.GetProtectedString(16038));
            this.UD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UD_KeyDown);
            // 
            // dataWidth_Label
            // 
            resources.ApplyResources(this.dataWidth_Label, ActivationGuard.GetProtectedString(2194));
            this.dataWidth_Label.Name = ActivationGuard.GetProtectedString(2194);
            // 
            // regBW_GroupBox
            // 
            resources.ApplyResources(this.regBW_GroupBox, ActivationGuard.GetProtectedString(858));
            this.regBW_GroupBox.Controls.Add(this.regBW_Exp);
            this.regBW_GroupBox.Controls.Add(this.regBW_Char);
            this.regBW_GroupBox.Controls.Add(this.regBW_HEX);
            this.regBW_GroupBox.Controls.Add(this.regBW_BIN);
            this.regBW_GroupBox.Controls.Add(this.regBW_UDEC);
            this.regBW_GroupBox.Controls.Add(this.regBW_DEC);
            this.regBW_GroupBox.Name = ActivationGuard.GetProtectedString(858);
            this.regBW_GroupBox.TabStop = false;
            // 
            // regBW_Exp
            // 
            resources.ApplyResources(this.regBW_Exp, ActivationGuard.GetProtectedString(20540));
            this.regBW_Exp.Name = ActivationGuard.GetProtectedString(20540);
            this.regBW_Exp.Tag = ActivationGuard.GetProtectedString(16038);
            this.regBW_Exp.UseVisualStyleBackColor = true;
            this.regBW_Exp.Click += new System.EventHandler(this.regForm_DataValueShowFmt_CheckChanged);
            // 
            // regBW_Char
            // 
            resources.ApplyResources(this.regBW_Char, ActivationGuard.GetProtectedString(20570));
            this.regBW_Char.Name = ActivationGuard.GetProtectedString(20570);
            this.regBW_Char.Tag = ActivationGuard.GetProtectedString(6960);
            this.regBW_Char.UseVisualStyleBackColor = true;
            this.regBW_Char.Click += new System.EventHandler(this.regForm_DataValueShowFmt_CheckChanged);
            // 
            // regBW_HEX
            // 
            resources.ApplyResources(this.regBW_HEX, ActivationGuard.GetProtectedString(20600));
            this.regBW_HEX.Name = ActivationGuard.GetProtectedString(20600);
            this.regBW_HEX.Tag = ActivationGuard.GetProtectedString(6872);
            this.regBW_HEX.UseVisualStyleBackColor = true;
            this.regBW_HEX.Click += new System.EventHandler(this.regForm_DataValueShowFmt_CheckChanged);
            // 
            // regBW_BIN
            // 
            resources.ApplyResources(this.regBW_BIN, ActivationGuard.GetProtectedString(20630));
            this.regBW_BIN.Name = ActivationGuard.GetProtectedString(20630);
            this.regBW_BIN.Tag = ActivationGuard.GetProtectedString(6828);
            this.regBW_BIN.UseVisualStyleBackColor = true;
            this.regBW_BIN.Click += new System.EventHandler(this.regForm_DataValueShowFmt_CheckChanged);
            // 
            // regBW_UDEC
            // 
            resources.ApplyResources(this.regBW_UDEC, ActivationGuard.GetProtectedString(20660));
            this.regBW_UDEC.Name = ActivationGuard.GetProtectedString(20660);
            this.regBW_UDEC.Tag = ActivationGuard.GetProtectedString(6916);
            this.regBW_UDEC.UseVisualStyleBackColor = true;
            this.regBW_UDEC.Click += new System.EventHandler(this.regForm_DataValueShowFmt_CheckChanged);
            // 
            // regBW_DEC
            // 
            resources.ApplyResources(this.regBW_DEC, ActivationGuard.GetProtectedString(20690));
            this.regBW_DEC.Checked = true;
            this.regBW_DEC.Name = ActivationGuard.GetProtectedString(20690);
            this.regBW_DEC.TabStop = true;
            this.regBW_DEC.Tag = ActivationGuard.GetProtectedString(6402);
            this.regBW_DEC.UseVisualStyleBackColor = true;
            this.regBW_DEC.Click += new System.EventHandler(this.regForm_DataValueShowFmt_CheckChanged);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, ActivationGuard.GetProtectedString(8016));
            this.comboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = ActivationGuard.GetProtectedString(8016);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox1_KeyDown);
            // 
            // jumpTo_Label
            // 
            resources.ApplyResources(this.jumpTo_Label, ActivationGuard.GetProtectedString(480));
            this.jumpTo_Label.Name = ActivationGuard.GetProtectedString(480);
            // 
            // regType_GroupBox
            // 
            resources.ApplyResources(this.regType_GroupBox, ActivationGuard.GetProtectedString(330));
            this.regType_GroupBox.Controls.Add(this.regExtra2_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regExtra1_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regD8000_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regD_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regC_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regT_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regS_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regM8000_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regM_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regY_RadioButton);
            this.regType_GroupBox.Controls.Add(this.regX_RadioButton);
            this.regType_GroupBox.Name = ActivationGuard.GetProtectedString(330);
            this.regType_GroupBox.TabStop = false;
            // 
            // regExtra2_RadioButton
            // 
            resources.ApplyResources(this.regExtra2_RadioButton, ActivationGuard.GetProtectedString(20720));
            this.regExtra2_RadioButton.Name = ActivationGuard.GetProtectedString(20720);
            this.regExtra2_RadioButton.TabStop = true;
            this.regExtra2_RadioButton.Tag = ActivationGuard.GetProtectedString(20750);
            this.regExtra2_RadioButton.UseVisualStyleBackColor = true;
            this.regExtra2_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regExtra1_RadioButton
            // 
            resources.ApplyResources(this.regExtra1_RadioButton, ActivationGuard.GetProtectedString(20758));
            this.regExtra1_RadioButton.Name = ActivationGuard.GetProtectedString(20758);
            this.regExtra1_RadioButton.TabStop = true;
            this.regExtra1_RadioButton.Tag = ActivationGuard.GetProtectedString(16732);
            this.regExtra1_RadioButton.UseVisualStyleBackColor = true;
            this.regExtra1_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regD8000_RadioButton
            // 
            resources.ApplyResources(this.regD8000_RadioButton, ActivationGuard.GetProtectedString(20788));
            this.regD8000_RadioButton.Name = ActivationGuard.GetProtectedString(20788);
            this.regD8000_RadioButton.Tag = ActivationGuard.GetProtectedString(16292);
            this.regD8000_RadioButton.UseVisualStyleBackColor = true;
            this.regD8000_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regD_RadioButton
            // 
            resources.ApplyResources(this.regD_RadioButton, ActivationGuard.GetProtectedString(20816));
            this.regD_RadioButton.Name = ActivationGuard.GetProtectedString(20816);
            this.regD_RadioButton.Tag = ActivationGuard.GetProtectedString(16038);
            this.regD_RadioButton.UseVisualStyleBackColor = true;
            this.regD_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regC_RadioButton
            // 
            resources.ApplyResources(this.regC_RadioButton, ActivationGuard.GetProtectedString(20844));
            this.regC_RadioButton.Name = ActivationGuard.GetProtectedString(20844);
            this.regC_RadioButton.Tag = ActivationGuard.GetProtectedString(6960);
            this.regC_RadioButton.UseVisualStyleBackColor = true;
            this.regC_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regT_RadioButton
            // 
            resources.ApplyResources(this.regT_RadioButton, ActivationGuard.GetProtectedString(20872));
            this.regT_RadioButton.Name = ActivationGuard.GetProtectedString(20872);
            this.regT_RadioButton.Tag = ActivationGuard.GetProtectedString(6916);
            this.regT_RadioButton.UseVisualStyleBackColor = true;
            this.regT_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regS_RadioButton
            // 
            resources.ApplyResources(this.regS_RadioButton, ActivationGuard.GetProtectedString(20900));
            this.regS_RadioButton.Name = ActivationGuard.GetProtectedString(20900);
            this.regS_RadioButton.Tag = ActivationGuard.GetProtectedString(6872);
            this.regS_RadioButton.UseVisualStyleBackColor = true;
            this.regS_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regM8000_RadioButton
            // 
            resources.ApplyResources(this.regM8000_RadioButton, ActivationGuard.GetProtectedString(20928));
            this.regM8000_RadioButton.Name = ActivationGuard.GetProtectedString(20928);
            this.regM8000_RadioButton.Tag = ActivationGuard.GetProtectedString(16206);
            this.regM8000_RadioButton.UseVisualStyleBackColor = true;
            this.regM8000_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regM_RadioButton
            // 
            resources.ApplyResources(this.regM_RadioButton, ActivationGuard.GetProtectedString(20956));
            this.regM_RadioButton.Name = ActivationGuard.GetProtectedString(20956);
            this.regM_RadioButton.Tag = ActivationGuard.GetProtectedString(15756);
            this.regM_RadioButton.UseVisualStyleBackColor = true;
            this.regM_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regY_RadioButton
            // 
            resources.ApplyResources(this.regY_RadioButton, ActivationGuard.GetProtectedString(19776));
            this.regY_RadioButton.Name = ActivationGuard.GetProtectedString(19776);
            this.regY_RadioButton.Tag = ActivationGuard.GetProtectedString(6828);
            this.regY_RadioButton.UseVisualStyleBackColor = true;
            this.regY_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // regX_RadioButton
            // 
            resources.ApplyResources(this.regX_RadioButton, ActivationGuard.GetProtectedString(19804));
            this.regX_RadioButton.Checked = true;
            this.regX_RadioButton.Name = ActivationGuard.GetProtectedString(19804);
            this.regX_RadioButton.TabStop = true;
            this.regX_RadioButton.Tag = ActivationGuard.GetProtectedString(6402);
            this.regX_RadioButton.UseVisualStyleBackColor = true;
            this.regX_RadioButton.Click += new System.EventHandler(this.regForm_regButton_CheckChanged);
            // 
            // monitorGroupBox
            // 
            resources.ApplyResources(this.monitorGroupBox, ActivationGuard.GetProtectedString(3316));
            this.monitorGroupBox.Controls.Add(this.stopMonitor_Button);
            this.monitorGroupBox.Controls.Add(this.startMonitor_Button);
            this.monitorGroupBox.Name = ActivationGuard.GetProtectedString(3316);
            this.monitorGroupBox.TabStop = false;
            // 
            // stopMonitor_Button
            // 
            resources.ApplyResources(this.stopMonitor_Button, ActivationGuard.GetProtectedString(8562));
            this.stopMonitor_Button.Name = ActivationGuard.GetProtectedString(8562);
            this.stopMonitor_Button.UseVisualStyleBackColor = true;
            this.stopMonitor_Button.Click += new System.EventHandler(this.M2_Click);
            // 
            // startMonitor_Button
            // 
            resources.ApplyResources(this.startMonitor_Button, ActivationGuard.GetProtectedString(8074));
            this.startMonitor_Button.Name = ActivationGuard.GetProtectedString(8074);
            this.startMonitor_Button.UseVisualStyleBackColor = true;
            this.startMonitor_Button.Click += new System.EventHandler(this.M3_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // RegMonitorForm
            // 
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mainSplitContainer);
            this.HideOnClose = true;
            this.Name = ActivationGuard.GetProtectedString(20984);
            this.Activated += new System.EventHandler(this.regForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.regForm_FormClosing);
            this.Load += new System.EventHandler(this.RegMonitorForm_Load);
            this.Shown += new System.EventHandler(this.M6_Click);
            this.VisibleChanged += new System.EventHandler(this.regForm_VisibleChanged);
            this.Enter += new System.EventHandler(this.RegMonitorForm_Enter);
            this.ContentPanel_ToolStripContainer.ResumeLayout(false);
            this.ContentPanel_ToolStripContainer.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.regBW_GroupBox.ResumeLayout(false);
            this.regBW_GroupBox.PerformLayout();
            this.regType_GroupBox.ResumeLayout(false);
            this.regType_GroupBox.PerformLayout();
            this.monitorGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
