using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.WinForms;
  
namespace ELSAREL.LorsaTix
{
    public partial class DownUploadConfigForm : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownUploadConfigForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.downloadTabPage = new System.Windows.Forms.TabPage();
            this.autoUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.warningLabel = new System.Windows.Forms.Label();
            this.downloadOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.downloadRegCheckBox = new System.Windows.Forms.CheckBox();
            this.downloadProFileCheckBox = new System.Windows.Forms.CheckBox();
            this.downloadExeCheckBox = new System.Windows.Forms.CheckBox();
            this.downloadCloseButton = new System.Windows.Forms.Button();
            this.downloadButton = new System.Windows.Forms.Button();
            this.uploadTabPage = new System.Windows.Forms.TabPage();
            this.uploadOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.uploadRegRadioButton = new System.Windows.Forms.RadioButton();
            this.uploadProFileRadioButton = new System.Windows.Forms.RadioButton();
            this.uploadButton = new System.Windows.Forms.Button();
            this.uploadCloseButton = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.downloadTabPage.SuspendLayout();
            this.downloadOptionsGroupBox.SuspendLayout();
            this.uploadTabPage.SuspendLayout();
            this.uploadOptionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "DpuMO4I3mg5");
            this.tabControl.Controls.Add(this.downloadTabPage);
            this.tabControl.Controls.Add(this.uploadTabPage);
            this.tabControl.Name = "DpuMO4I3mg5";
            this.tabControl.SelectedIndex = 0;
            // 
            // downloadTabPage
            // 
            resources.ApplyResources(this.downloadTabPage, "DTnMOFgZOQ1");
            this.downloadTabPage.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.downloadTabPage.Controls.Add(this.autoUpdateCheckBox);
            this.downloadTabPage.Controls.Add(this.warningLabel);
            this.downloadTabPage.Controls.Add(this.downloadOptionsGroupBox);
            this.downloadTabPage.Controls.Add(this.downloadCloseButton);
            this.downloadTabPage.Controls.Add(this.downloadButton);
            this.downloadTabPage.Name = "DTnMOFgZOQ1";
            // 
            // autoUpdateCheckBox
            // 
            resources.ApplyResources(this.autoUpdateCheckBox, "WunMOEgemcT");
            this.autoUpdateCheckBox.Name = "WunMOEgemcT";
            this.autoUpdateCheckBox.UseVisualStyleBackColor = true;
            this.autoUpdateCheckBox.Click += new System.EventHandler(this.autoUpdateCheckBox_Click);
            // 
            // warningLabel
            // 
            resources.ApplyResources(this.warningLabel, "qndMOUp0vAv");
            this.warningLabel.ForeColor = System.Drawing.Color.Red;
            this.warningLabel.Name = "qndMOUp0vAv";
            // 
            // downloadOptionsGroupBox
            // 
            resources.ApplyResources(this.downloadOptionsGroupBox, "I7hMOuZLbKU");
            this.downloadOptionsGroupBox.Controls.Add(this.downloadRegCheckBox);
            this.downloadOptionsGroupBox.Controls.Add(this.downloadProFileCheckBox);
            this.downloadOptionsGroupBox.Controls.Add(this.downloadExeCheckBox);
            this.downloadOptionsGroupBox.Name = "I7hMOuZLbKU";
            this.downloadOptionsGroupBox.TabStop = false;
            // 
            // downloadRegCheckBox
            // 
            resources.ApplyResources(this.downloadRegCheckBox, "PtaMO793S3h");
            this.downloadRegCheckBox.Name = "PtaMO793S3h";
            this.downloadRegCheckBox.UseVisualStyleBackColor = true;
            this.downloadRegCheckBox.Click += new System.EventHandler(this.downloadOption_Click);
            // 
            // downloadProFileCheckBox
            // 
            resources.ApplyResources(this.downloadProFileCheckBox, "kC8MOiij4FP");
            this.downloadProFileCheckBox.Name = "kC8MOiij4FP";
            this.downloadProFileCheckBox.UseVisualStyleBackColor = true;
            this.downloadProFileCheckBox.Click += new System.EventHandler(this.downloadOption_Click);
            // 
            // downloadExeCheckBox
            // 
            resources.ApplyResources(this.downloadExeCheckBox, "sGpMOkJW6WT");
            this.downloadExeCheckBox.Name = "sGpMOkJW6WT";
            this.downloadExeCheckBox.UseVisualStyleBackColor = true;
            this.downloadExeCheckBox.Click += new System.EventHandler(this.downloadOption_Click);
            // 
            // downloadCloseButton
            // 
            resources.ApplyResources(this.downloadCloseButton, "GntMOdCFkFp");
            this.downloadCloseButton.Name = "GntMOdCFkFp";
            this.downloadCloseButton.UseVisualStyleBackColor = true;
            this.downloadCloseButton.Click += new System.EventHandler(this.downloadCloseButton_Click);
            // 
            // downloadButton
            // 
            resources.ApplyResources(this.downloadButton, "iXlMObfjVKr");
            this.downloadButton.Name = "iXlMObfjVKr";
            this.downloadButton.UseVisualStyleBackColor = true;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // uploadTabPage
            // 
            resources.ApplyResources(this.uploadTabPage, "yXGMOepZEDK");
            this.uploadTabPage.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.uploadTabPage.Controls.Add(this.uploadOptionsGroupBox);
            this.uploadTabPage.Controls.Add(this.uploadButton);
            this.uploadTabPage.Controls.Add(this.uploadCloseButton);
            this.uploadTabPage.Name = "yXGMOepZEDK";
            // 
            // uploadOptionsGroupBox
            // 
            resources.ApplyResources(this.uploadOptionsGroupBox, "xjOMOL9IyIy");
            this.uploadOptionsGroupBox.Controls.Add(this.uploadRegRadioButton);
            this.uploadOptionsGroupBox.Controls.Add(this.uploadProFileRadioButton);
            this.uploadOptionsGroupBox.Name = "xjOMOL9IyIy";
            this.uploadOptionsGroupBox.TabStop = false;
            // 
            // uploadRegRadioButton
            // 
            resources.ApplyResources(this.uploadRegRadioButton, "AB6MO6VK3Bf");
            this.uploadRegRadioButton.Name = "AB6MO6VK3Bf";
            this.uploadRegRadioButton.TabStop = true;
            this.uploadRegRadioButton.UseVisualStyleBackColor = true;
            this.uploadRegRadioButton.Click += new System.EventHandler(this.uploadOption_Click);
            // 
            // uploadProFileRadioButton
            // 
            resources.ApplyResources(this.uploadProFileRadioButton, "qlIMOA0A0ZP");
            this.uploadProFileRadioButton.Name = "qlIMOA0A0ZP";
            this.uploadProFileRadioButton.TabStop = true;
            this.uploadProFileRadioButton.UseVisualStyleBackColor = true;
            this.uploadProFileRadioButton.Click += new System.EventHandler(this.uploadOption_Click);
            // 
            // uploadButton
            // 
            resources.ApplyResources(this.uploadButton, "EhNMOyHQFYx");
            this.uploadButton.Name = "EhNMOyHQFYx";
            this.uploadButton.UseVisualStyleBackColor = true;
            this.uploadButton.Click += new System.EventHandler(this.uploadButton_Click);
            // 
            // uploadCloseButton
            // 
            resources.ApplyResources(this.uploadCloseButton, "gP5MONKtTiR");
            this.uploadCloseButton.Name = "gP5MONKtTiR";
            this.uploadCloseButton.UseVisualStyleBackColor = true;
            this.uploadCloseButton.Click += new System.EventHandler(this.uploadCloseButton_Click);
            // 
            // DownUploadConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DownUploadConfigForm";
            this.Load += new System.EventHandler(this.DownUploadConfigForm_Load);
            this.tabControl.ResumeLayout(false);
            this.downloadTabPage.ResumeLayout(false);
            this.downloadTabPage.PerformLayout();
            this.downloadOptionsGroupBox.ResumeLayout(false);
            this.downloadOptionsGroupBox.PerformLayout();
            this.uploadTabPage.ResumeLayout(false);
            this.uploadOptionsGroupBox.ResumeLayout(false);
            this.uploadOptionsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;  //必需的设计器变量。
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage downloadTabPage;
        private System.Windows.Forms.TabPage uploadTabPage;
        private System.Windows.Forms.Button downloadCloseButton;
        private System.Windows.Forms.Button downloadButton;
        private System.Windows.Forms.GroupBox downloadOptionsGroupBox;
        private System.Windows.Forms.CheckBox downloadExeCheckBox;
        private System.Windows.Forms.CheckBox downloadRegCheckBox;
        private System.Windows.Forms.CheckBox downloadProFileCheckBox;
        private System.Windows.Forms.Button uploadCloseButton;
        private System.Windows.Forms.Button uploadButton;
        private System.Windows.Forms.GroupBox uploadOptionsGroupBox;
        private System.Windows.Forms.RadioButton uploadRegRadioButton;
        private System.Windows.Forms.RadioButton uploadProFileRadioButton;
        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.CheckBox autoUpdateCheckBox;
        private static LangDownUploadConfigFormStruct lang;
        private PLCforms.PLC plc;
    }
}
