/*
 * Shows a PLC's current scan cycle in a label that a timer refreshes every 500 ms. GetInstance
 * keeps a single form and builds it only when none exists or the last was disposed, so a PLC
 * passed to a live form is ignored. The timer starts disabled, so the caller must call
 * SetTimerEnable(true) to begin reading. Closing the form stops the timer again.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// PLC信息：扫描周期（寄存器0x401B，单位0.1ms），嵌在PLCInfoBaseForm的面板里，定时刷新
    /// </summary>
    public class ScanCycForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblScanCyc;
        private System.Windows.Forms.Timer timer1;
        private static ScanCycForm instance = null;
        private PLC m_PLC;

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
            this.components = new System.ComponentModel.Container();
            this.lblScanCyc = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblScanCyc
            // 
            this.lblScanCyc.AutoSize = true;
            this.lblScanCyc.Location = new System.Drawing.Point(57, 72);
            this.lblScanCyc.Name = "lblScanCyc";
            this.lblScanCyc.Size = new System.Drawing.Size(29, 12);
            this.lblScanCyc.TabIndex = 0;
            this.lblScanCyc.Text = "";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ScanCycForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 203);
            this.Controls.Add(this.lblScanCyc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanCycForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "PLC ScanCycle";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanCycForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public static ScanCycForm GetInstance(PLC mPLC)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new ScanCycForm(mPLC);
            }
            return instance;
        }

        private ScanCycForm(PLC mPLC)
        {
            InitializeComponent();
            m_PLC = mPLC;
        }

        public void SetTimerEnable(bool t)
        {
            timer1.Enabled = t;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            short v;
            // The register holds tenths of a millisecond. The ushort cast keeps values above 32767
            // positive, so raw 12345 shows "1234.5 ms" and raw -1 shows "6553.5 ms". A failed read
            // blanks the label.
            if (m_PLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.CurScanCyc, out v) == ErrCodeEnum.OK)
                lblScanCyc.Text = MultiLanguage.LangPLCInfoBaseForm.ScanCycle + ": " + ((float)(ushort)v / 10).ToString("0.0") + " ms";
            else
                lblScanCyc.Text = "";
        }

        private void ScanCycForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SetTimerEnable(false);
        }
    }
}
