/*
 * Dialog for editing a CAM instruction's table of master/slave points. The base-class overrides
 * pack the DG rows into the first expanded operand's registers and unpack them again. DrawCurve
 * packs the grid into a copy of the instruction data and passes the table to the native
 * CustomizeFun to plot the whole cam as curve 0. Monitoring has the base worker poll four
 * registers at S3 and plots the live position as curve 1. One instance is reused across
 * GetInstance calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using App.Logging;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using Firmware;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 电子凸轮配置：CAM S1 S2 S3。
    /// 凸轮表在 S2 起的 500 个寄存器（LadderInstructionHelper.ApplyDefaultOperands 的 [0]）：
    /// [0] 点数 n，然后每点 5 个寄存器：主轴位置（32 位）、从轴位置（32 位）、曲线类型（0 直线，1 余弦）。
    /// 曲线由 Conversion 的 CustomizeFun 算出；监控时读 S3 起 4 个寄存器（主轴、从轴当前位置，各 32 位）画出当前点。
    /// </summary>
    public class CAMForm : InstCfgBaseForm
    {
        /// <summary>
        /// Single shared instance, created again only after the form has been disposed.
        /// </summary>
        private static CAMForm instance;

        private const int MaxPoint = 99;    // (500 - 1) / 5
        /// <summary>
        /// Number of samples CustomizeFun returns. It also splits the master range into scope.Delta
        /// steps.
        /// </summary>
        private const int CurvePoints = 500;

        public static CAMForm GetInstance(Ladder mLad, int mRowIndex, int mColIndex)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new CAMForm();
            }
            // A cell that holds another instruction is edited as a new bare CAM.
            instance.InitForm(mLad[mRowIndex, mColIndex].Operator == "CAM" ? mLad[mRowIndex, mColIndex].GetStrInstList() : "CAM", "CAM D0 D100 D700", mLad, mRowIndex, mColIndex, true);
            return instance;
        }

        private CAMForm()
        {
            components = null;
            InitializeComponent();
            // Curve 0 holds the computed cam and curve 1 the monitored PLC positions.
            scope.Scope_Load(null, null);
            scope.CreateCurve(0, Color.Blue, "", "CAM");
            scope.CreateCurve(1, Color.Red, "", "PLC");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 编译需要,重载函数

        protected override void ControlValToInstDataZone(ref InstConfigData Data)
        {
            short[] reg = Data.OperandExpandList[0].CnfRegVal;
            int n = 0;
            // A row whose master or slave text doesn't parse as an int, including the empty new
            // row, is skipped without using a point slot. At most MaxPoint points are stored.
            for (int i = 0; i < DG.Rows.Count && n < MaxPoint; i++)
            {
                int master, slave;
                if (!int.TryParse(Convert.ToString(DG[0, i].Value), out master) || !int.TryParse(Convert.ToString(DG[1, i].Value), out slave))
                    continue;
                int k = 1 + n * 5;
                // 32-bit values are split low word first: master 70000 (0x11170) gives
                // reg[k]=0x1170 and reg[k+1]=1.
                reg[k] = (short)(master & 0xFFFF);
                reg[k + 1] = (short)(master >> 16);
                reg[k + 2] = (short)(slave & 0xFFFF);
                reg[k + 3] = (short)(slave >> 16);
                reg[k + 4] = (short)colLineType.Items.IndexOf(DG[2, i].Value);
                if (reg[k + 4] < 0) reg[k + 4] = 0;
                n++;
            }
            // The count is written last, once skipped rows are known; registers past the last
            // point keep their old values.
            reg[0] = (short)n;
        }

        protected override void InstDataZoneToControlVal(InstConfigData Data)
        {
            short[] reg = Data.OperandExpandList[0].CnfRegVal;
            // A count outside 0..MaxPoint is treated as an empty table.
            int n = reg[0] < 0 || reg[0] > MaxPoint ? 0 : reg[0];
            DG.Rows.Clear();
            for (int i = 0; i < n; i++)
            {
                int k = 1 + i * 5;
                // The halves are recombined as unsigned so a negative low word doesn't carry sign
                // bits: reg[k]=-1 and reg[k+1]=0 give 65535.
                int master = ((int)(ushort)reg[k + 1] << 16) | (ushort)reg[k];
                int slave = ((int)(ushort)reg[k + 3] << 16) | (ushort)reg[k + 2];
                // Any type value other than 1 is shown as Line.
                DG.Rows.Add(master, slave, colLineType.Items[reg[k + 4] == 1 ? 1 : 0]);
            }
            DrawCurve();
        }

        protected override void SetInstruction()
        {
            LadNode node = this.InstExData.GetLadNode();
            SetTxtErr_None();
            txtS1.Text = node.GetStrOperand(0);
            txtS2.Text = node.GetStrOperand(1);
            txtS3.Text = node.GetStrOperand(2);
        }

        protected override void SetTxtErr_None()
        {
            txtS1.Text = "";
            txtS2.Text = "";
            txtS3.Text = "";
        }

        protected override string GetInstStr()
        {
            return "CAM" + " " + txtS1.Text + " " + txtS2.Text + " " + txtS3.Text;
        }

        #endregion

        #region 曲线

        // 表格中的点交给 CustomizeFun，画出整条凸轮曲线
        private void DrawCurve()
        {
            // The grid is packed the same way as on save, so the plot follows exactly the rows
            // that would be stored.
            InstConfigData data = this.InstExData.Clone();
            ControlValToInstDataZone(ref data);
            short[] reg = data.OperandExpandList[0].CnfRegVal;
            int n = reg[0];

            scope.SetCounter2(0);
            // With no points there is nothing to compute or plot.
            if (n == 0) return;

            CUSTOMCAMDATA[] table = new CUSTOMCAMDATA[n];
            for (int i = 0; i < n; i++)
            {
                int k = 1 + i * 5;
                table[i].MasterPulsePos = ((int)(ushort)reg[k + 1] << 16) | (ushort)reg[k];
                table[i].SlavePulsePos = ((int)(ushort)reg[k + 3] << 16) | (ushort)reg[k + 2];
                table[i].LineType = reg[k + 4];
            }
            CUSTOMCAM preCam = new CUSTOMCAM();
            preCam.ZhuPulseXiShu = 1;
            preCam.CongPulseXishu = 1;

            float[] result = new float[CurvePoints];
            // If CustomizeFun fails, the cam curve is not plotted.
            if (!PlcNativeMethods.CustomizeFun(preCam, table, n, CurvePoints, result))
                return;

            // Each sample spans masterEnd / 500 master units; a last master position of 10000
            // gives Delta 20.
            float masterEnd = table[n - 1].MasterPulsePos;
            scope.Delta = masterEnd / CurvePoints;
            for (int i = 0; i < CurvePoints; i++)
                scope.AddData3(0, i, result[i]);
        }

        private void btnDraw_Click(object sender, EventArgs e)
        {
            // Draws only if the operands pass GetInstruction; no error is shown here, unlike when
            // starting monitoring.
            if (GetInstruction() == ErrCodeEnum.OK)
                DrawCurve();
        }

        #endregion

        #region 监控（InstCfgBaseForm 的凸轮监控线程）

        private void btnMoni_Click(object sender, EventArgs e)
        {
            // Nonzero IsRaed means monitoring is running, so the button stops it; starting sets 2
            // and CloseMoni sets 0.
            if (IsRaed != 0)
            {
                CloseMoni();
                return;
            }

            ErrCodeEnum errorCode = GetInstruction();
            if (errorCode != ErrCodeEnum.OK)
            {
                AppHelper.ShowErrorCode(errorCode);
                return;
            }
            bool isBit;
            // Operand index 2 is S3. It must resolve to a word register address; otherwise a
            // common error is shown.
            int addr = this.InstExData.GetLadNode().GetOperandRegAddr(thisLad.thisPLC, 2, out isBit);
            if (addr < 0 || isBit)
            {
                AppHelper.ShowErrorCode(ErrCodeEnum.Common);
                return;
            }
            // Only slot 0 is polled, reading four words from S3. FirstAddr -1 leaves slot 1
            // unused, and camCnfRegVal points to the same buffer the worker fills.
            CamRegMoni[0].IsMoni = true;
            CamRegMoni[0].FirstAddr = addr;
            CamRegMoni[0].RegVal = new short[4];
            CamRegMoni[1].FirstAddr = -1;
            camCnfRegVal = CamRegMoni[0].RegVal;

            scope.SetCounter2(1);
            IsRaed = 2;
            btnMoni.Text = "■";
            Worker.Start();
        }

        // 监控线程读到的当前位置（主轴、从轴）加到曲线 1
        protected override void AddCamMoniData(short[] CnfRegVal)
        {
            // Reads the shared polling buffer, not the argument, and combines the words low first,
            // as in the table.
            short[] v = CamRegMoni[0].RegVal;
            float master = ((int)(ushort)v[1] << 16) | (ushort)v[0];
            float slave = ((int)(ushort)v[3] << 16) | (ushort)v[2];
            // Runs on the UI thread because the monitoring worker calls this method.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // Dividing by Delta turns the master position into a sample index on curve 0's x
                // axis; when Delta is not positive the raw master value is used.
                scope.AddData3(1, scope.Delta > 0 ? master / scope.Delta : master, slave);
            }));
        }

        protected override void CloseMoni()
        {
            // The flag is cleared at once on the calling thread; stopping the worker and resetting
            // the button happen on the UI thread.
            IsRaed = 0;
            this.BeginInvoke(new MethodInvoker(delegate
            {
                Worker.Stop();
                btnMoni.Text = "▶";
            }));
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Label lblS1;
        private TextBox txtS1;
        private Label lblS2;
        private TextBox txtS2;
        private Label lblS3;
        private TextBox txtS3;
        private DataGridView DG;
        private DataGridViewTextBoxColumn colMaster;
        private DataGridViewTextBoxColumn colSlave;
        private DataGridViewComboBoxColumn colLineType;
        private Button btnDraw;
        private Button btnMoni;
        private global::DataDrawing.ScopeCAM scope;

        private void InitializeComponent()
        {
            this.lblS1 = new Label();
            this.txtS1 = new TextBox();
            this.lblS2 = new Label();
            this.txtS2 = new TextBox();
            this.lblS3 = new Label();
            this.txtS3 = new TextBox();
            this.DG = new DataGridView();
            this.colMaster = new DataGridViewTextBoxColumn();
            this.colSlave = new DataGridViewTextBoxColumn();
            this.colLineType = new DataGridViewComboBoxColumn();
            this.btnDraw = new Button();
            this.btnMoni = new Button();
            this.scope = new global::DataDrawing.ScopeCAM();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // operands
            // 
            this.lblS1.AutoSize = true;
            this.lblS1.Location = new Point(12, 15);
            this.lblS1.Name = "lblS1";
            this.lblS1.Text = "S1";
            this.txtS1.Location = new Point(40, 12);
            this.txtS1.Name = "txtS1";
            this.txtS1.Size = new Size(70, 21);
            this.txtS1.TabIndex = 0;
            this.lblS2.AutoSize = true;
            this.lblS2.Location = new Point(130, 15);
            this.lblS2.Name = "lblS2";
            this.lblS2.Text = "S2";
            this.txtS2.Location = new Point(158, 12);
            this.txtS2.Name = "txtS2";
            this.txtS2.Size = new Size(70, 21);
            this.txtS2.TabIndex = 1;
            this.lblS3.AutoSize = true;
            this.lblS3.Location = new Point(248, 15);
            this.lblS3.Name = "lblS3";
            this.lblS3.Text = "S3";
            this.txtS3.Location = new Point(276, 12);
            this.txtS3.Name = "txtS3";
            this.txtS3.Size = new Size(70, 21);
            this.txtS3.TabIndex = 2;
            // 
            // btnDraw
            // 
            this.btnDraw.Location = new Point(370, 10);
            this.btnDraw.Name = "btnDraw";
            this.btnDraw.Size = new Size(40, 24);
            this.btnDraw.TabIndex = 3;
            this.btnDraw.Text = "~";
            this.btnDraw.Click += new EventHandler(this.btnDraw_Click);
            // 
            // btnMoni
            // 
            this.btnMoni.Location = new Point(416, 10);
            this.btnMoni.Name = "btnMoni";
            this.btnMoni.Size = new Size(40, 24);
            this.btnMoni.TabIndex = 4;
            this.btnMoni.Text = "▶";
            this.btnMoni.Click += new EventHandler(this.btnMoni_Click);
            // 
            // DG
            // 
            this.colMaster.HeaderText = "Master";
            this.colMaster.Name = "colMaster";
            this.colSlave.HeaderText = "Slave";
            this.colSlave.Name = "colSlave";
            this.colLineType.HeaderText = "";
            this.colLineType.Items.AddRange(new object[] { "Line", "Cos" });
            this.colLineType.Name = "colLineType";
            this.DG.Columns.AddRange(new DataGridViewColumn[] { this.colMaster, this.colSlave, this.colLineType });
            this.DG.Location = new Point(12, 44);
            this.DG.Name = "DG";
            this.DG.Size = new Size(360, 330);
            this.DG.TabIndex = 5;
            // 
            // scope
            // 
            this.scope.Location = new Point(380, 44);
            this.scope.Name = "scope";
            this.scope.Size = new Size(560, 330);
            // 
            // CAMForm
            // 
            this.ClientSize = new Size(952, 430);
            this.Controls.Add(this.lblS1);
            this.Controls.Add(this.txtS1);
            this.Controls.Add(this.lblS2);
            this.Controls.Add(this.txtS2);
            this.Controls.Add(this.lblS3);
            this.Controls.Add(this.txtS3);
            this.Controls.Add(this.btnDraw);
            this.Controls.Add(this.btnMoni);
            this.Controls.Add(this.DG);
            this.Controls.Add(this.scope);
            this.Name = "CAMForm";
            this.Text = "CAM";
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
