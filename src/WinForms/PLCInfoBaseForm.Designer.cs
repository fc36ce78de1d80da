namespace ELSAREL.LorsaTix.WinForms
{
    partial class PLCInfoBaseForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLCInfoBaseForm));
            this.btnClose = new System.Windows.Forms.Button();
            this.tvPLCItemInfo = new System.Windows.Forms.TreeView();
            this.panelSelfInfo = new System.Windows.Forms.Panel();
            this.panelBDInfo = new System.Windows.Forms.Panel();
            this.panelModuleInfo = new System.Windows.Forms.Panel();
            this.panelScanCycInfo = new System.Windows.Forms.Panel();
            this.panelErrdebugInfo = new System.Windows.Forms.Panel();
            this.panelClockInfo = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tvPLCItemInfo
            // 
            this.tvPLCItemInfo.HideSelection = false;
            resources.ApplyResources(this.tvPLCItemInfo, "tvPLCItemInfo");
            this.tvPLCItemInfo.Name = "tvPLCItemInfo";
            this.tvPLCItemInfo.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            // 
            // panelSelfInfo
            // 
            this.panelSelfInfo.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelSelfInfo, "panelSelfInfo");
            this.panelSelfInfo.Name = "panelSelfInfo";
            // 
            // panelBDInfo
            // 
            this.panelBDInfo.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelBDInfo, "panelBDInfo");
            this.panelBDInfo.Name = "panelBDInfo";
            // 
            // panelModuleInfo
            // 
            this.panelModuleInfo.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelModuleInfo, "panelModuleInfo");
            this.panelModuleInfo.Name = "panelModuleInfo";
            // 
            // panelScanCycInfo
            // 
            this.panelScanCycInfo.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelScanCycInfo, "panelScanCycInfo");
            this.panelScanCycInfo.Name = "panelScanCycInfo";
            this.panelScanCycInfo.VisibleChanged += new System.EventHandler(this.panelScanCycInfo_VisibleChanged);
            // 
            // panelErrdebugInfo
            // 
            this.panelErrdebugInfo.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelErrdebugInfo, "panelErrdebugInfo");
            this.panelErrdebugInfo.Name = "panelErrdebugInfo";
            // 
            // panelClockInfo
            // 
            resources.ApplyResources(this.panelClockInfo, "panelClockInfo");
            this.panelClockInfo.Name = "panelClockInfo";
            this.panelClockInfo.VisibleChanged += new System.EventHandler(this.panelClockInfo_VisibleChanged);
            // 
            // PLCInfoBaseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelClockInfo);
            this.Controls.Add(this.panelErrdebugInfo);
            this.Controls.Add(this.panelScanCycInfo);
            this.Controls.Add(this.panelModuleInfo);
            this.Controls.Add(this.panelBDInfo);
            this.Controls.Add(this.panelSelfInfo);
            this.Controls.Add(this.tvPLCItemInfo);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PLCInfoBaseForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PLCInfoForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TreeView tvPLCItemInfo;
        private System.Windows.Forms.Panel panelSelfInfo;
        private System.Windows.Forms.Panel panelBDInfo;
        private System.Windows.Forms.Panel panelModuleInfo;
        private System.Windows.Forms.Panel panelScanCycInfo;
        private System.Windows.Forms.Panel panelErrdebugInfo;
        private System.Windows.Forms.Panel panelClockInfo;
    }
}
