/*
 * Shows up to four register channels as curves in a ScopeCAM control, with one grid row per
 * channel for editing register, data type, mode and point count. Grid edits go through
 * DG_CellEndEdit or DG_CellValueChanged into ScopeData, and SetShow then creates or removes the
 * curve. While monitoring, timer1 feeds each shown channel from XCRegMoni.D every 100 ms. Row i,
 * channel i, curve id i and CurveColors[i] all refer to the same channel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.DataDrawing
{
    /// <summary>
    /// 数据绘图：把 D 寄存器的值画成曲线（ScopeCAM）。
    /// 单点监控（Mode 0）时 RegMoni.GatherDataDrawMoni 每个监控周期读一次寄存器，本窗体按定时器取值加到曲线上；
    /// 多点绘图（Mode 1）时由 RegMoni.MoniReg_D 一次读出 Count 个寄存器，整条曲线换成这些值。
    /// </summary>
    public class DataDraw : Form
    {
        /// <summary>
        /// 一个通道（一条曲线）
        /// </summary>
        public class ScopeChannel
        {
            public int RegNo;       // 起始 D 寄存器号
            public int Count = 100; // 多点绘图的点数
            public int DataType;    // 0: 16 位整数, 1: 32 位浮点（两个寄存器）
            public int Mode;        // 0: 单点监控, 1: 多点绘图
            public bool IsShow;     // 画出并监控
        }

        private static readonly Color[] CurveColors = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple,
                                                        Color.Brown, Color.Magenta, Color.Teal, Color.Olive, Color.Black };

        private PLC thisPLC;
        private bool _IsMonitor = false;

        public ScopeChannel[] ScopeData;

        public DataDraw(PLC mPLC)
        {
            thisPLC = mPLC;
            // Four channels start at D0, D100, D200 and D300, hidden, in single-point 16-bit mode
            // with 100 points.
            ScopeData = new ScopeChannel[4];
            for (int i = 0; i < ScopeData.Length; i++)
            {
                ScopeData[i] = new ScopeChannel();
                ScopeData[i].RegNo = i * 100;
            }

            InitializeComponent();

            // Runs after InitializeComponent because both calls use the controls it creates.
            scope.Scope_Load(null, null);
            InitChannelGrid();
        }

        /// <summary>
        /// 是否监控
        /// </summary>
        public bool IsMonitor
        {
            get { return _IsMonitor; }
            set
            {
                _IsMonitor = value;
                // The PLC's register monitor and timer1 are switched together, and the toolbar
                // button mirrors the state.
                if (value)
                    thisPLC.XCRegMoni.TimerStart();
                else
                    thisPLC.XCRegMoni.TimerStop();
                timer1.Enabled = value;
                btnMonitor.Checked = value;
            }
        }

        private void InitChannelGrid()
        {
            DG.Rows.Clear();
            for (int i = 0; i < ScopeData.Length; i++)
            {
                DG.Rows.Add(ScopeData[i].IsShow, "D" + ScopeData[i].RegNo.ToString(),
                            colDataType.Items[ScopeData[i].DataType], colMode.Items[ScopeData[i].Mode], ScopeData[i].Count);
                DG.Rows[i].HeaderCell.Value = (i + 1).ToString();
                DG.Rows[i].Cells[0].Style.BackColor = CurveColors[i];
            }
        }

        // 表格一行回写到通道；寄存器写错时还原
        private void DG_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ScopeChannel ch = ScopeData[e.RowIndex];
            DataGridViewRow row = DG.Rows[e.RowIndex];
            string reg = Convert.ToString(row.Cells[1].Value).Trim().ToUpper();
            int no;
            // Accepts e.g. "d12" as D12 only when it lies inside XCRegMoni.D; otherwise RegNo
            // keeps its value and the cell is rewritten with it.
            if (reg.StartsWith("D") && int.TryParse(reg.Substring(1), out no) && no >= 0 && no < thisPLC.XCRegMoni.D.Length)
                ch.RegNo = no;
            row.Cells[1].Value = "D" + ch.RegNo.ToString();
            // Combo indexes: 0 means a 16-bit integer or single-point mode; any other type takes
            // two registers per point.
            ch.DataType = colDataType.Items.IndexOf(row.Cells[2].Value);
            ch.Mode = colMode.Items.IndexOf(row.Cells[3].Value);
            int cnt;
            if (int.TryParse(Convert.ToString(row.Cells[4].Value), out cnt) && cnt > 0 && cnt <= 4096)
                ch.Count = cnt;
            row.Cells[4].Value = ch.Count;
            // Keeps the last point inside D: with 1000 registers, RegNo 900 and 100 float points
            // need 1100, so Count drops to (1000-900)/2 = 50.
            if (ch.RegNo + ch.Count * (ch.DataType == 0 ? 1 : 2) > thisPLC.XCRegMoni.D.Length)
                ch.Count = (thisPLC.XCRegMoni.D.Length - ch.RegNo) / (ch.DataType == 0 ? 1 : 2);
            SetShow(e.RowIndex, Convert.ToBoolean(row.Cells[0].Value));
        }

        private void DG_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox click at once so CellValueChanged fires without leaving the cell.
            if (DG.IsCurrentCellDirty && DG.CurrentCell.ColumnIndex == 0)
                DG.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void DG_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header; only the show column toggles the curve here.
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                SetShow(e.RowIndex, Convert.ToBoolean(DG.Rows[e.RowIndex].Cells[0].Value));
        }

        private void SetShow(int id, bool show)
        {
            ScopeData[id].IsShow = show;
            if (show)
            {
                // The curve id is the channel index, labeled with its register name.
                scope.CreateCurve(id, CurveColors[id], "", "D" + ScopeData[id].RegNo.ToString());
                scope.ShowCurve(id);
            }
            else scope.RemoveCurve(id);
        }

        // 寄存器值：16 位整数或两个寄存器拼成的浮点数
        private float RegValue(int addr, int dataType)
        {
            short[] d = thisPLC.XCRegMoni.D;
            // Falls back to the 16-bit value when the second register would be past the end of D.
            if (dataType == 0 || addr + 1 >= d.Length) return d[addr];
            // The low word is at addr and the high word at addr+1, both taken as unsigned so
            // neither sign-extends; words 0x0000 and 0x3F80 give the bit pattern 0x3F800000, read
            // as 1.0.
            return BitConverter.ToSingle(BitConverter.GetBytes(((int)(ushort)d[addr + 1] << 16) | (ushort)d[addr]), 0);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < ScopeData.Length; i++)
            {
                ScopeChannel ch = ScopeData[i];
                if (!ch.IsShow) continue;
                if (ch.Mode == 0)
                {
                    scope.AddData(i, RegValue(ch.RegNo, ch.DataType));
                }
                else
                {
                    thisPLC.XCRegMoni.MoniReg_D(i);
                    scope.SetCounter2(i);
                    // Points are pushed from the last register back to RegNo, stepping 2 registers
                    // for floats.
                    for (int j = ch.Count - 1; j >= 0; j--)
                        scope.AddData(i, RegValue(ch.RegNo + j * (ch.DataType == 0 ? 1 : 2), ch.DataType));
                }
            }
        }

        private void btnMonitor_Click(object sender, EventArgs e)
        {
            IsMonitor = !IsMonitor;
        }

        private void btnHold_Click(object sender, EventArgs e)
        {
            btnHold.Checked = !btnHold.Checked;
            scope.Hold = btnHold.Checked;
        }

        private void DataDraw_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping first also stops the PLC's register monitor.
            if (IsMonitor) IsMonitor = false;
            thisPLC.DataDrawFrmList.Remove(this);
            if (thisPLC.DataDrawFrm == this) thisPLC.DataDrawFrm = null;
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnMonitor;
        private ToolStripButton btnHold;
        private ToolStripButton btnSavePic;
        private ToolStripButton btnSaveData;
        private DataGridView DG;
        private DataGridViewCheckBoxColumn colShow;
        private DataGridViewTextBoxColumn colReg;
        private DataGridViewComboBoxColumn colDataType;
        private DataGridViewComboBoxColumn colMode;
        private DataGridViewTextBoxColumn colCount;
        private global::DataDrawing.ScopeCAM scope;
        private Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns are added in the order show, register, type, mode, count, matching the cell
        /// indexes 0 to 4 used by the grid handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new ToolStrip();
            this.btnMonitor = new ToolStripButton();
            this.btnHold = new ToolStripButton();
            this.btnSavePic = new ToolStripButton();
            this.btnSaveData = new ToolStripButton();
            this.DG = new DataGridView();
            this.colShow = new DataGridViewCheckBoxColumn();
            this.colReg = new DataGridViewTextBoxColumn();
            this.colDataType = new DataGridViewComboBoxColumn();
            this.colMode = new DataGridViewComboBoxColumn();
            this.colCount = new DataGridViewTextBoxColumn();
            this.scope = new global::DataDrawing.ScopeCAM();
            this.timer1 = new Timer(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnMonitor, this.btnHold, this.btnSavePic, this.btnSaveData });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnMonitor
            // 
            this.btnMonitor.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnMonitor.Name = "btnMonitor";
            this.btnMonitor.Text = MultiLanguage.DataDraw.OscilloscopeMonitor;
            this.btnMonitor.Click += new EventHandler(this.btnMonitor_Click);
            // 
            // btnHold
            // 
            this.btnHold.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnHold.Name = "btnHold";
            this.btnHold.Text = "Hold";
            this.btnHold.Click += new EventHandler(this.btnHold_Click);
            // 
            // btnSavePic
            // 
            this.btnSavePic.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnSavePic.Name = "btnSavePic";
            this.btnSavePic.Text = global::DataDrawing.Strings.CURVE_SAVE_PIC_TITLE;
            this.btnSavePic.Click += new EventHandler(this.scope.saveToolStripMenuItem_Click);
            // 
            // btnSaveData
            // 
            this.btnSaveData.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.Text = global::DataDrawing.Strings.CURVE_SAVE_DATA_TITLE;
            this.btnSaveData.Click += new EventHandler(this.scope.saveData);
            // 
            // colShow
            // 
            this.colShow.HeaderText = "";
            this.colShow.Name = "colShow";
            this.colShow.Width = 30;
            // 
            // colReg
            // 
            this.colReg.HeaderText = "D";
            this.colReg.Name = "colReg";
            this.colReg.Width = 80;
            // 
            // colDataType
            // 
            this.colDataType.HeaderText = "";
            this.colDataType.Items.AddRange(new object[] { MultiLanguage.DataDraw.BitShaping, MultiLanguage.DataDraw.BitFloat });
            this.colDataType.Name = "colDataType";
            this.colDataType.Width = 140;
            // 
            // colMode
            // 
            this.colMode.HeaderText = "";
            this.colMode.Items.AddRange(new object[] { MultiLanguage.DataDraw.SinglePointMonitor, MultiLanguage.DataDraw.MultipoinDisplay });
            this.colMode.Name = "colMode";
            this.colMode.Width = 140;
            // 
            // colCount
            // 
            this.colCount.HeaderText = "N";
            this.colCount.Name = "colCount";
            this.colCount.Width = 60;
            // 
            // DG
            // 
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.Columns.AddRange(new DataGridViewColumn[] { this.colShow, this.colReg, this.colDataType, this.colMode, this.colCount });
            this.DG.Dock = DockStyle.Top;
            this.DG.Height = 120;
            this.DG.Name = "DG";
            this.DG.RowHeadersWidth = 40;
            this.DG.CellEndEdit += new DataGridViewCellEventHandler(this.DG_CellEndEdit);
            this.DG.CellValueChanged += new DataGridViewCellEventHandler(this.DG_CellValueChanged);
            this.DG.CurrentCellDirtyStateChanged += new EventHandler(this.DG_CurrentCellDirtyStateChanged);
            // 
            // scope
            // 
            this.scope.Dock = DockStyle.Fill;
            this.scope.Name = "scope";
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // DataDraw
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(820, 560);
            this.Controls.Add(this.scope);
            this.Controls.Add(this.DG);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DataDraw";
            this.Text = MultiLanguage.DataDraw.MultipoinDisplay;
            this.FormClosing += new FormClosingEventHandler(this.DataDraw_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
