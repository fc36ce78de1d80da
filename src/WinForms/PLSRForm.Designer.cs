using System;
using System.Windows.Forms;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    partial class PLSRForm
    {
        private System.ComponentModel.IContainer components;
        private Label timeLab;
        private NumericUpDown timeUpDo;
        private Label lab2;
        private TextBox awTxt;
        private Label awLab;
        private TextBox tmTxt;
        private Label tmLab;
        private TextBox speedTxt;
        private Label speedLab;
        private TextBox nbrTxt;
        private Label nbrLab;
        private RadioButton mod16RadBtn;
        private RadioButton mod32RadBtn;
        private GroupBox segmentGroupBox;
        private Label lab1;
        private NumericUpDown segmentUpDo;
        private RadioButton ss1RadBtn;
        private RadioButton ms1RadBtn;
        private GroupBox bitGroupBox;
        private GroupBox segTypeGroupBox;
        private Panel singlePanel;
        private Panel multiPanel;
        private TextBox nUpDo;
        private Label nLab;
        private GroupBox stepGroupBox;
        private CheckBox stepChkBox;
        private TextBox qrTxt;
        private Label qrLab;
        private GroupBox qrGroupBox;
        private GroupBox awGroupBox;
        private GroupBox tmGroupBox;
        private GroupBox speedGroupBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSRForm));
            this.timeLab = new Label();
            this.timeUpDo = new NumericUpDown();
            this.lab2 = new Label();
            this.awTxt = new TextBox();
            this.awLab = new Label();
            this.tmTxt = new TextBox();
            this.tmLab = new Label();
            this.speedTxt = new TextBox();
            this.speedLab = new Label();
            this.nbrTxt = new TextBox();
            this.nbrLab = new Label();
            this.mod16RadBtn = new RadioButton();
            this.mod32RadBtn = new RadioButton();
            this.segmentGroupBox = new GroupBox();
            this.lab1 = new Label();
            this.segmentUpDo = new NumericUpDown();
            this.ss1RadBtn = new RadioButton();
            this.ms1RadBtn = new RadioButton();
            this.bitGroupBox = new GroupBox();
            this.segTypeGroupBox = new GroupBox();
            this.singlePanel = new Panel();
            this.multiPanel = new Panel();
            this.nUpDo = new TextBox();
            this.nLab = new Label();
            this.stepGroupBox = new GroupBox();
            this.stepChkBox = new CheckBox();
            this.qrTxt = new TextBox();
            this.qrLab = new Label();
            this.qrGroupBox = new GroupBox();
            this.awGroupBox = new GroupBox();
            this.tmGroupBox = new GroupBox();
            this.speedGroupBox = new GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.timeUpDo)).BeginInit();
            this.segmentGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentUpDo)).BeginInit();
            this.bitGroupBox.SuspendLayout();
            this.segTypeGroupBox.SuspendLayout();
            this.singlePanel.SuspendLayout();
            this.multiPanel.SuspendLayout();
            this.stepGroupBox.SuspendLayout();
            this.qrGroupBox.SuspendLayout();
            this.awGroupBox.SuspendLayout();
            this.tmGroupBox.SuspendLayout();
            this.speedGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // timeLab
            // 
            resources.ApplyResources(this.timeLab, ActivationGuard.GetProtectedString(752));
            this.timeLab.Name = ActivationGuard.GetProtectedString(752);
            // 
            // timeUpDo
            // 
            resources.ApplyResources(this.timeUpDo, ActivationGuard.GetProtectedString(496));
            this.timeUpDo.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.timeUpDo.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.timeUpDo.Name = ActivationGuard.GetProtectedString(496);
            // 
            // lab2
            // 
            resources.ApplyResources(this.lab2, ActivationGuard.GetProtectedString(514));
            this.lab2.Name = ActivationGuard.GetProtectedString(514);
            // 
            // awTxt
            // 
            resources.ApplyResources(this.awTxt, ActivationGuard.GetProtectedString(218));
            this.awTxt.Name = ActivationGuard.GetProtectedString(218);
            // 
            // awLab
            // 
            resources.ApplyResources(this.awLab, ActivationGuard.GetProtectedString(236));
            this.awLab.Name = ActivationGuard.GetProtectedString(236);
            // 
            // tmTxt
            // 
            resources.ApplyResources(this.tmTxt, ActivationGuard.GetProtectedString(188));
            this.tmTxt.Name = ActivationGuard.GetProtectedString(188);
            // 
            // tmLab
            // 
            resources.ApplyResources(this.tmLab, ActivationGuard.GetProtectedString(200));
            this.tmLab.Name = ActivationGuard.GetProtectedString(200);
            // 
            // speedTxt
            // 
            resources.ApplyResources(this.speedTxt, ActivationGuard.GetProtectedString(254));
            this.speedTxt.Name = ActivationGuard.GetProtectedString(254);
            // 
            // speedLab
            // 
            resources.ApplyResources(this.speedLab, ActivationGuard.GetProtectedString(272));
            this.speedLab.Name = ActivationGuard.GetProtectedString(272);
            // 
            // nbrTxt
            // 
            resources.ApplyResources(this.nbrTxt, ActivationGuard.GetProtectedString(290));
            this.nbrTxt.Name = ActivationGuard.GetProtectedString(290);
            // 
            // nbrLab
            // 
            resources.ApplyResources(this.nbrLab, ActivationGuard.GetProtectedString(312));
            this.nbrLab.Name = ActivationGuard.GetProtectedString(312);
            // 
            // mod16RadBtn
            // 
            resources.ApplyResources(this.mod16RadBtn, ActivationGuard.GetProtectedString(352));
            this.mod16RadBtn.Checked = true;
            this.mod16RadBtn.Name = ActivationGuard.GetProtectedString(352);
            this.mod16RadBtn.TabStop = true;
            this.mod16RadBtn.UseVisualStyleBackColor = true;
            this.mod16RadBtn.CheckedChanged += new EventHandler(this.mod16RadBtn_CheckedChanged);
            // 
            // mod32RadBtn
            // 
            resources.ApplyResources(this.mod32RadBtn, ActivationGuard.GetProtectedString(366));
            this.mod32RadBtn.Name = ActivationGuard.GetProtectedString(366);
            this.mod32RadBtn.UseVisualStyleBackColor = true;
            // 
            // segmentGroupBox
            // 
            resources.ApplyResources(this.segmentGroupBox, ActivationGuard.GetProtectedString(380));
            this.segmentGroupBox.Controls.Add(this.lab1);
            this.segmentGroupBox.Controls.Add(this.segmentUpDo);
            this.segmentGroupBox.Controls.Add(this.timeLab);
            this.segmentGroupBox.Controls.Add(this.timeUpDo);
            this.segmentGroupBox.Controls.Add(this.lab2);
            this.segmentGroupBox.Name = ActivationGuard.GetProtectedString(380);
            this.segmentGroupBox.TabStop = false;
            // 
            // lab1
            // 
            resources.ApplyResources(this.lab1, ActivationGuard.GetProtectedString(770));
            this.lab1.Name = ActivationGuard.GetProtectedString(770);
            // 
            // segmentUpDo
            // 
            resources.ApplyResources(this.segmentUpDo, ActivationGuard.GetProtectedString(792));
            this.segmentUpDo.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.segmentUpDo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.segmentUpDo.Name = ActivationGuard.GetProtectedString(792);
            this.segmentUpDo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.segmentUpDo.ValueChanged += new EventHandler(this.segmentUpDo_ValueChanged);
            this.segmentUpDo.KeyUp += new KeyEventHandler(this.segmentUpDo_KeyUp);
            // 
            // ss1RadBtn
            // 
            resources.ApplyResources(this.ss1RadBtn, ActivationGuard.GetProtectedString(816));
            this.ss1RadBtn.Checked = true;
            this.ss1RadBtn.Name = ActivationGuard.GetProtectedString(816);
            this.ss1RadBtn.TabStop = true;
            this.ss1RadBtn.UseVisualStyleBackColor = true;
            this.ss1RadBtn.CheckedChanged += new EventHandler(this.ss1RadBtn_CheckedChanged);
            // 
            // ms1RadBtn
            // 
            resources.ApplyResources(this.ms1RadBtn, ActivationGuard.GetProtectedString(838));
            this.ms1RadBtn.Name = ActivationGuard.GetProtectedString(838);
            this.ms1RadBtn.UseVisualStyleBackColor = true;
            // 
            // bitGroupBox
            // 
            resources.ApplyResources(this.bitGroupBox, ActivationGuard.GetProtectedString(330));
            this.bitGroupBox.Controls.Add(this.mod16RadBtn);
            this.bitGroupBox.Controls.Add(this.mod32RadBtn);
            this.bitGroupBox.Name = ActivationGuard.GetProtectedString(330);
            this.bitGroupBox.TabStop = false;
            // 
            // segTypeGroupBox
            // 
            resources.ApplyResources(this.segTypeGroupBox, ActivationGuard.GetProtectedString(858));
            this.segTypeGroupBox.Controls.Add(this.ss1RadBtn);
            this.segTypeGroupBox.Controls.Add(this.ms1RadBtn);
            this.segTypeGroupBox.Name = ActivationGuard.GetProtectedString(858);
            this.segTypeGroupBox.TabStop = false;
            // 
            // singlePanel
            // 
            resources.ApplyResources(this.singlePanel, ActivationGuard.GetProtectedString(880));
            this.singlePanel.Controls.Add(this.speedTxt);
            this.singlePanel.Controls.Add(this.speedLab);
            this.singlePanel.Controls.Add(this.nbrTxt);
            this.singlePanel.Controls.Add(this.nbrLab);
            this.singlePanel.Name = ActivationGuard.GetProtectedString(880);
            // 
            // multiPanel
            // 
            resources.ApplyResources(this.multiPanel, ActivationGuard.GetProtectedString(914));
            this.multiPanel.Controls.Add(this.nUpDo);
            this.multiPanel.Controls.Add(this.nLab);
            this.multiPanel.Name = ActivationGuard.GetProtectedString(914);
            // 
            // nUpDo
            // 
            resources.ApplyResources(this.nUpDo, ActivationGuard.GetProtectedString(966));
            this.nUpDo.Name = ActivationGuard.GetProtectedString(966);
            // 
            // nLab
            // 
            resources.ApplyResources(this.nLab, ActivationGuard.GetProtectedString(1004));
            this.nLab.Name = ActivationGuard.GetProtectedString(1004);
            // 
            // stepGroupBox
            // 
            resources.ApplyResources(this.stepGroupBox, ActivationGuard.GetProtectedString(1022));
            this.stepGroupBox.Controls.Add(this.stepChkBox);
            this.stepGroupBox.Name = ActivationGuard.GetProtectedString(1022);
            this.stepGroupBox.TabStop = false;
            // 
            // stepChkBox
            // 
            resources.ApplyResources(this.stepChkBox, ActivationGuard.GetProtectedString(1046));
            this.stepChkBox.Name = ActivationGuard.GetProtectedString(1046);
            this.stepChkBox.UseVisualStyleBackColor = true;
            this.stepChkBox.CheckedChanged += new EventHandler(this.stepChkBox_CheckedChanged);
            // 
            // qrTxt
            // 
            resources.ApplyResources(this.qrTxt, ActivationGuard.GetProtectedString(1068));
            this.qrTxt.Name = ActivationGuard.GetProtectedString(1068);
            // 
            // qrLab
            // 
            resources.ApplyResources(this.qrLab, ActivationGuard.GetProtectedString(480));
            this.qrLab.Name = ActivationGuard.GetProtectedString(480);
            // 
            // qrGroupBox
            // 
            resources.ApplyResources(this.qrGroupBox, ActivationGuard.GetProtectedString(1090));
            this.qrGroupBox.Controls.Add(this.qrTxt);
            this.qrGroupBox.Controls.Add(this.qrLab);
            this.qrGroupBox.Name = ActivationGuard.GetProtectedString(1090);
            this.qrGroupBox.TabStop = false;
            // 
            // awGroupBox
            // 
            resources.ApplyResources(this.awGroupBox, ActivationGuard.GetProtectedString(1112));
            this.awGroupBox.Controls.Add(this.awTxt);
            this.awGroupBox.Controls.Add(this.awLab);
            this.awGroupBox.Name = ActivationGuard.GetProtectedString(1112);
            this.awGroupBox.TabStop = false;
            // 
            // tmGroupBox
            // 
            resources.ApplyResources(this.tmGroupBox, ActivationGuard.GetProtectedString(1134));
            this.tmGroupBox.Controls.Add(this.tmTxt);
            this.tmGroupBox.Controls.Add(this.tmLab);
            this.tmGroupBox.Name = ActivationGuard.GetProtectedString(1134);
            this.tmGroupBox.TabStop = false;
            // 
            // speedGroupBox
            // 
            resources.ApplyResources(this.speedGroupBox, ActivationGuard.GetProtectedString(1156));
            this.speedGroupBox.Controls.Add(this.multiPanel);
            this.speedGroupBox.Controls.Add(this.singlePanel);
            this.speedGroupBox.Name = ActivationGuard.GetProtectedString(1156);
            this.speedGroupBox.TabStop = false;
            // 
            // PLSRForm
            // 
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.Controls.Add(this.stepGroupBox);
            this.Controls.Add(this.tmGroupBox);
            this.Controls.Add(this.qrGroupBox);
            this.Controls.Add(this.awGroupBox);
            this.Controls.Add(this.speedGroupBox);
            this.Controls.Add(this.segTypeGroupBox);
            this.Controls.Add(this.bitGroupBox);
            this.Controls.Add(this.segmentGroupBox);
            this.Name = ActivationGuard.GetProtectedString(1178);
            this.Load += new EventHandler(this.PLSRForm_Load);
            this.Controls.SetChildIndex(this.segmentGroupBox, 0);
            this.Controls.SetChildIndex(this.bitGroupBox, 0);
            this.Controls.SetChildIndex(this.segTypeGroupBox, 0);
            this.Controls.SetChildIndex(this.speedGroupBox, 0);
            this.Controls.SetChildIndex(this.awGroupBox, 0);
            this.Controls.SetChildIndex(this.qrGroupBox, 0);
            this.Controls.SetChildIndex(this.tmGroupBox, 0);
            this.Controls.SetChildIndex(this.stepGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.timeUpDo)).EndInit();
            this.segmentGroupBox.ResumeLayout(false);
            this.segmentGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentUpDo)).EndInit();
            this.bitGroupBox.ResumeLayout(false);
            this.bitGroupBox.PerformLayout();
            this.segTypeGroupBox.ResumeLayout(false);
            this.segTypeGroupBox.PerformLayout();
            this.singlePanel.ResumeLayout(false);
            this.singlePanel.PerformLayout();
            this.multiPanel.ResumeLayout(false);
            this.multiPanel.PerformLayout();
            this.stepGroupBox.ResumeLayout(false);
            this.stepGroupBox.PerformLayout();
            this.qrGroupBox.ResumeLayout(false);
            this.qrGroupBox.PerformLayout();
            this.awGroupBox.ResumeLayout(false);
            this.awGroupBox.PerformLayout();
            this.tmGroupBox.ResumeLayout(false);
            this.tmGroupBox.PerformLayout();
            this.speedGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
