using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    partial class RegCommentBaseForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegCommentBaseForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton15 = new System.Windows.Forms.ToolStripButton();
            this.btnType = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, ActivationGuard.GetProtectedString(13212));
            resources.ApplyResources(this.toolStripContainer1, ActivationGuard.GetProtectedString(13280));
            this.toolStripContainer1.Name = ActivationGuard.GetProtectedString(13280);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, ActivationGuard.GetProtectedString(6560));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripComboBox1,
            this.toolStripSeparator1,
            this.btnUndo,
            this.btnRedo,
            this.toolStripSeparator17,
            this.btnType,
            this.toolStripSeparator16,
            this.toolStripButton15,
            this.toolStripSeparator2,
            this.toolStripButton1,
            this.toolStripSeparator3,
            this.toolStripButton2,
            this.toolStripSeparator4,
            this.toolStripButton3,
            this.toolStripSeparator5,
            this.toolStripButton4,
            this.toolStripSeparator6,
            this.toolStripButton5,
            this.toolStripSeparator7,
            this.toolStripButton6,
            this.toolStripSeparator8,
            this.toolStripButton7,
            this.toolStripSeparator9,
            this.toolStripButton8,
            this.toolStripSeparator10,
            this.toolStripButton9,
            this.toolStripSeparator11,
            this.toolStripButton10,
            this.toolStripSeparator12,
            this.toolStripButton11,
            this.toolStripSeparator13,
            this.toolStripButton12,
            this.toolStripSeparator14,
            this.toolStripButton13,
            this.toolStripSeparator15,
            this.toolStripButton14});
            this.toolStrip1.Name = ActivationGuard.GetProtectedString(6560);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = ActivationGuard.GetProtectedString(15506);
            resources.ApplyResources(this.toolStripLabel1, ActivationGuard.GetProtectedString(15506));
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.toolStripComboBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.toolStripComboBox1.DropDownHeight = 280;
            this.toolStripComboBox1.DropDownWidth = 75;
            resources.ApplyResources(this.toolStripComboBox1, ActivationGuard.GetProtectedString(15540));
            this.toolStripComboBox1.Name = ActivationGuard.GetProtectedString(15540);
            this.toolStripComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBox1_KeyDown);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = ActivationGuard.GetProtectedString(15574);
            resources.ApplyResources(this.toolStripSeparator1, ActivationGuard.GetProtectedString(15574));
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnUndo, ActivationGuard.GetProtectedString(15618));
            this.btnUndo.Name = ActivationGuard.GetProtectedString(15618);
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnRedo, ActivationGuard.GetProtectedString(15644));
            this.btnRedo.Name = ActivationGuard.GetProtectedString(15644);
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = ActivationGuard.GetProtectedString(15670);
            resources.ApplyResources(this.toolStripSeparator2, ActivationGuard.GetProtectedString(15670));
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton1, ActivationGuard.GetProtectedString(6584));
            this.toolStripButton1.Name = ActivationGuard.GetProtectedString(6584);
            this.toolStripButton1.Tag = ActivationGuard.GetProtectedString(6402);
            this.toolStripButton1.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = ActivationGuard.GetProtectedString(7066);
            resources.ApplyResources(this.toolStripSeparator3, ActivationGuard.GetProtectedString(7066));
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton2, ActivationGuard.GetProtectedString(6620));
            this.toolStripButton2.Name = ActivationGuard.GetProtectedString(6620);
            this.toolStripButton2.Tag = ActivationGuard.GetProtectedString(6828);
            this.toolStripButton2.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = ActivationGuard.GetProtectedString(15714);
            resources.ApplyResources(this.toolStripSeparator4, ActivationGuard.GetProtectedString(15714));
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton3, ActivationGuard.GetProtectedString(6656));
            this.toolStripButton3.Name = ActivationGuard.GetProtectedString(6656);
            this.toolStripButton3.Tag = ActivationGuard.GetProtectedString(15756);
            this.toolStripButton3.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = ActivationGuard.GetProtectedString(15762);
            resources.ApplyResources(this.toolStripSeparator5, ActivationGuard.GetProtectedString(15762));
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton4, ActivationGuard.GetProtectedString(6966));
            this.toolStripButton4.Name = ActivationGuard.GetProtectedString(6966);
            this.toolStripButton4.Tag = ActivationGuard.GetProtectedString(6872);
            this.toolStripButton4.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = ActivationGuard.GetProtectedString(15804);
            resources.ApplyResources(this.toolStripSeparator6, ActivationGuard.GetProtectedString(15804));
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton5, ActivationGuard.GetProtectedString(15846));
            this.toolStripButton5.Name = ActivationGuard.GetProtectedString(15846);
            this.toolStripButton5.Tag = ActivationGuard.GetProtectedString(6916);
            this.toolStripButton5.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = ActivationGuard.GetProtectedString(15882);
            resources.ApplyResources(this.toolStripSeparator7, ActivationGuard.GetProtectedString(15882));
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton6, ActivationGuard.GetProtectedString(15924));
            this.toolStripButton6.Name = ActivationGuard.GetProtectedString(15924);
            this.toolStripButton6.Tag = ActivationGuard.GetProtectedString(6960);
            this.toolStripButton6.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = ActivationGuard.GetProtectedString(15960);
            resources.ApplyResources(this.toolStripSeparator8, ActivationGuard.GetProtectedString(15960));
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton7, ActivationGuard.GetProtectedString(16002));
            this.toolStripButton7.Name = ActivationGuard.GetProtectedString(16002);
            this.toolStripButton7.Tag = ActivationGuard.GetProtectedString(16038);
            this.toolStripButton7.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = ActivationGuard.GetProtectedString(16044);
            resources.ApplyResources(this.toolStripSeparator9, ActivationGuard.GetProtectedString(16044));
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton8, ActivationGuard.GetProtectedString(16086));
            this.toolStripButton8.Name = ActivationGuard.GetProtectedString(16086);
            this.toolStripButton8.Tag = ActivationGuard.GetProtectedString(16122);
            this.toolStripButton8.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = ActivationGuard.GetProtectedString(16128);
            resources.ApplyResources(this.toolStripSeparator10, ActivationGuard.GetProtectedString(16128));
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton9, ActivationGuard.GetProtectedString(16170));
            this.toolStripButton9.Name = ActivationGuard.GetProtectedString(16170);
            this.toolStripButton9.Tag = ActivationGuard.GetProtectedString(16206);
            this.toolStripButton9.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = ActivationGuard.GetProtectedString(16212);
            resources.ApplyResources(this.toolStripSeparator11, ActivationGuard.GetProtectedString(16212));
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton10, ActivationGuard.GetProtectedString(16254));
            this.toolStripButton10.Name = ActivationGuard.GetProtectedString(16254);
            this.toolStripButton10.Tag = ActivationGuard.GetProtectedString(16292);
            this.toolStripButton10.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = ActivationGuard.GetProtectedString(16298);
            resources.ApplyResources(this.toolStripSeparator12, ActivationGuard.GetProtectedString(16298));
            // 
            // toolStripButton11
            // 
            this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton11, ActivationGuard.GetProtectedString(16342));
            this.toolStripButton11.Name = ActivationGuard.GetProtectedString(16342);
            this.toolStripButton11.Tag = ActivationGuard.GetProtectedString(5538);
            this.toolStripButton11.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = ActivationGuard.GetProtectedString(16380);
            resources.ApplyResources(this.toolStripSeparator13, ActivationGuard.GetProtectedString(16380));
            // 
            // toolStripButton12
            // 
            this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton12, ActivationGuard.GetProtectedString(16424));
            this.toolStripButton12.Name = ActivationGuard.GetProtectedString(16424);
            this.toolStripButton12.Tag = ActivationGuard.GetProtectedString(16462);
            this.toolStripButton12.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = ActivationGuard.GetProtectedString(16470);
            resources.ApplyResources(this.toolStripSeparator14, ActivationGuard.GetProtectedString(16470));
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton13, ActivationGuard.GetProtectedString(16514));
            this.toolStripButton13.Name = ActivationGuard.GetProtectedString(16514);
            this.toolStripButton13.Tag = ActivationGuard.GetProtectedString(16552);
            this.toolStripButton13.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = ActivationGuard.GetProtectedString(16560);
            resources.ApplyResources(this.toolStripSeparator15, ActivationGuard.GetProtectedString(16560));
            // 
            // toolStripButton14
            // 
            this.toolStripButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton14, ActivationGuard.GetProtectedString(16604));
            this.toolStripButton14.Name = ActivationGuard.GetProtectedString(16604);
            this.toolStripButton14.Tag = ActivationGuard.GetProtectedString(16642);
            this.toolStripButton14.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = ActivationGuard.GetProtectedString(16650);
            resources.ApplyResources(this.toolStripSeparator16, ActivationGuard.GetProtectedString(16650));
            // 
            // toolStripButton15
            // 
            this.toolStripButton15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton15, ActivationGuard.GetProtectedString(16694));
            this.toolStripButton15.Name = ActivationGuard.GetProtectedString(16694);
            this.toolStripButton15.Tag = ActivationGuard.GetProtectedString(16732);
            this.toolStripButton15.Click += new System.EventHandler(this.SubBtnClick);
            // 
            // btnType
            // 
            this.btnType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnType, ActivationGuard.GetProtectedString(16740));
            this.btnType.Name = ActivationGuard.GetProtectedString(16740);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = ActivationGuard.GetProtectedString(16766);
            resources.ApplyResources(this.toolStripSeparator17, ActivationGuard.GetProtectedString(16766));
            // 
            // RegCommentBaseForm
            // 
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.HideOnClose = true;
            this.Name = ActivationGuard.GetProtectedString(16810);
            this.Enter += new System.EventHandler(this.RegCommentBaseForm_Enter);
            this.Activated += new System.EventHandler(this.RegCommentBaseForm_Activated);
            this.Load += new System.EventHandler(this.RegCommentBaseForm_Load);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        protected System.Windows.Forms.ToolStripButton toolStripButton3;
        protected System.Windows.Forms.ToolStripButton toolStripButton2;
        protected System.Windows.Forms.ToolStripButton toolStripButton5;
        protected System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton btnUndo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        protected System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton btnRedo;
        protected System.Windows.Forms.ToolStripButton toolStripButton6;
        protected System.Windows.Forms.ToolStripButton toolStripButton12;
        protected System.Windows.Forms.ToolStripButton toolStripButton11;
        private System.Windows.Forms.ToolStripButton toolStripButton15;
        protected System.Windows.Forms.ToolStripButton toolStripButton13;
        protected System.Windows.Forms.ToolStripButton toolStripButton8;
        protected System.Windows.Forms.ToolStripButton toolStripButton7;
        protected System.Windows.Forms.ToolStripButton toolStripButton10;
        protected System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripButton toolStripButton14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripButton btnType;
    }
}
