/*
 * Shows a fixed tool-window dialog that reads a block of PLC registers on load and displays a
 * device-id line, two byte-pair values and a signed 16-bit number. GetInstance keeps at most one
 * live form and recreates it after disposal. The constructor stores the PLC after
 * InitializeComponent. The Load event then calls InitSelfInfoPanel, which needs that PLC to be
 * set.
 */
namespace ELSAREL.LorsaTix.WinForms {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Logging;
    using ELSAREL.LorsaTix.Common;
    using ELSAREL.LorsaTix.PLCforms;
    using Resources2;

    public class PLCSelfInfoForm : System.Windows.Forms.Form {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label labelValue2;
        private Label labelValue1;
        private Label labelValue3;
        private Label label5;
        private Label label6;
        private Label labelErrInfo;
        private Button buttonClose;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLCSelfInfoForm));
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            labelValue2 = new System.Windows.Forms.Label();
            labelValue1 = new System.Windows.Forms.Label();
            labelValue3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            labelErrInfo = new System.Windows.Forms.Label();
            buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // label1
            resources.ApplyResources(this.label1, ActivationGuard.GetProtectedString(480));
            this.label1.Name = ActivationGuard.GetProtectedString(480);
            // label2
            resources.ApplyResources(this.label2, ActivationGuard.GetProtectedString(432));
            this.label2.Name = ActivationGuard.GetProtectedString(432);
            // label3
            resources.ApplyResources(this.label3, ActivationGuard.GetProtectedString(2194));
            this.label3.Name = ActivationGuard.GetProtectedString(2194);
            // label4
            resources.ApplyResources(this.label4, ActivationGuard.GetProtectedString(2988));
            this.label4.Name = ActivationGuard.GetProtectedString(2988);
            // labelValue2
            resources.ApplyResources(this.labelValue2, ActivationGuard.GetProtectedString(18480));
            this.labelValue2.Name = ActivationGuard.GetProtectedString(18480);
            // labelValue1
            resources.ApplyResources(this.labelValue1, ActivationGuard.GetProtectedString(18502));
            this.labelValue1.Name = ActivationGuard.GetProtectedString(18502);
            // labelValue3
            resources.ApplyResources(this.labelValue3, ActivationGuard.GetProtectedString(18522));
            this.labelValue3.Name = ActivationGuard.GetProtectedString(18522);
            // label5
            resources.ApplyResources(this.label5, ActivationGuard.GetProtectedString(18548));
            this.label5.Name = ActivationGuard.GetProtectedString(18548);
            // label6
            resources.ApplyResources(this.label6, ActivationGuard.GetProtectedString(2146));
            this.label6.Name = ActivationGuard.GetProtectedString(2146);
            // labelErrInfo
            resources.ApplyResources(this.labelErrInfo, ActivationGuard.GetProtectedString(2290));
            this.labelErrInfo.Name = ActivationGuard.GetProtectedString(2290);
            // buttonClose
            resources.ApplyResources(this.buttonClose, ActivationGuard.GetProtectedString(8074));
            this.buttonClose.Name = ActivationGuard.GetProtectedString(8074);
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // PLCSelfInfoForm
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelErrInfo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelValue3);
            this.Controls.Add(this.labelValue1);
            this.Controls.Add(this.labelValue2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ActivationGuard.GetProtectedString(18580);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PLCSelfInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Fields
        private PLC _PLC = null;

        #endregion

        public static PLCSelfInfoForm _PLCInfoForm = null;

        /// <summary>
        /// 唯一实例化入口
        /// </summary>
        /// <param name="mPLC"></param>
        /// <returns></returns>
        public static PLCSelfInfoForm GetInstance(PLC mPLC) {
            // A disposed form cannot be shown again, so it is replaced; a live one is returned
            // unchanged even when mPLC differs, keeping its first PLC.
            if (_PLCInfoForm == null || _PLCInfoForm.IsDisposed)
                _PLCInfoForm = new PLCSelfInfoForm(mPLC);
            return _PLCInfoForm;
        }

        private PLCSelfInfoForm(PLC mPLC) {
            components = null;
            _PLC = null;
            InitializeComponent();
            _PLC = mPLC;
        }

        /// <summary>
        /// PLCSelfInfoForm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PLCSelfInfoForm_Load(object sender, System.EventArgs e) {
            InitSelfInfoPanel();
        }

        /// <summary>
        /// InitSelfInfoPanel
        /// </summary>
        public void InitSelfInfoPanel() {
            Byte[] a;
            ErrCodeEnum ret = ErrCodeEnum.Common;
            // ret is not checked; only the null and length test below decides whether the labels
            // are filled.
            ret = _PLC.Comms.ReadPLCReg(16385, 12, out a);
            // Cleared first so a null or short read leaves it empty rather than stale.
            labelErrInfo.Text = "";
            if (a == null || a.Length < 24)
                return;
            bool isBussy = false;
            // Byte 22 is the low byte and 23 the high byte of a signed short: bytes 0x03, 0x00
            // give 3, which is busy; 0xFF, 0xFF give -1, also busy.
            if ((short)(a[23] << 8 | a[22]) < 5)
                isBussy = true;
            labelErrInfo.Text = AppHelper.FormatDeviceId(a, isBussy);
            // This changes the array itself, so a 33 is shown as 21.
            if (a[12] == 33) a[12] = 21;
            // The higher-index byte comes first: a[13]=2, a[12]=5 shows 2, the separator, then 5.
            labelValue1.Text = a[13].ToString() + ActivationGuard.GetProtectedString(8010) + a[12].ToString();
            labelValue2.Text = a[15].ToString() + ActivationGuard.GetProtectedString(8010) + a[14].ToString();
            labelValue3.Text = ((short)(a[23] << 8 | a[22])).ToString();
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, System.EventArgs e) {
            Close();
        }
    }
}
