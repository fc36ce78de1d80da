namespace ELSAREL.LorsaTix.CNC
{
    partial class AxisConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisConfigForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbStart = new System.Windows.Forms.Label();
            this.numStart = new System.Windows.Forms.NumericUpDown();
            this.lbAxisNum = new System.Windows.Forms.Label();
            this.numAxisNum = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.PopRead = new System.Windows.Forms.ToolStripDropDownButton();
            this.读取该配置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readCurrentAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quanbuduquToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PopWrite = new System.Windows.Forms.ToolStripDropDownButton();
            this.写入该配置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeCurrentAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quanbuxiezuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PopCopy = new System.Windows.Forms.ToolStripDropDownButton();
            this.复制配置到设置项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCurrentAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAxisNum)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PopRead,
            this.PopWrite,
            this.PopCopy,
            this.toolStripButton1});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.tabControl2);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.lbStart);
            this.splitContainer1.Panel1.Controls.Add(this.numStart);
            this.splitContainer1.Panel1.Controls.Add(this.lbAxisNum);
            this.splitContainer1.Panel1.Controls.Add(this.numAxisNum);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // lbStart
            // 
            resources.ApplyResources(this.lbStart, "lbStart");
            this.lbStart.Name = "lbStart";
            // 
            // numStart
            // 
            resources.ApplyResources(this.numStart, "numStart");
            this.numStart.Maximum = new decimal(new int[] {
            7700,
            0,
            0,
            0});
            this.numStart.Name = "numStart";
            this.numStart.ValueChanged += new System.EventHandler(this.numStart_ValueChanged);
            // 
            // lbAxisNum
            // 
            resources.ApplyResources(this.lbAxisNum, "lbAxisNum");
            this.lbAxisNum.Name = "lbAxisNum";
            // 
            // numAxisNum
            // 
            resources.ApplyResources(this.numAxisNum, "numAxisNum");
            this.numAxisNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAxisNum.Name = "numAxisNum";
            this.numAxisNum.ValueChanged += new System.EventHandler(this.numAxisNum_ValueChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Name = "panel1";
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // PopRead
            // 
            resources.ApplyResources(this.PopRead, "PopRead");
            this.PopRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PopRead.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.读取该配置ToolStripMenuItem,
            this.readCurrentAxisToolStripMenuItem,
            this.quanbuduquToolStripMenuItem});
            this.PopRead.Name = "PopRead";
            // 
            // 读取该配置ToolStripMenuItem
            // 
            resources.ApplyResources(this.读取该配置ToolStripMenuItem, "读取该配置ToolStripMenuItem");
            this.读取该配置ToolStripMenuItem.Name = "读取该配置ToolStripMenuItem";
            this.读取该配置ToolStripMenuItem.Tag = "1";
            this.读取该配置ToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_Read);
            // 
            // readCurrentAxisToolStripMenuItem
            // 
            resources.ApplyResources(this.readCurrentAxisToolStripMenuItem, "readCurrentAxisToolStripMenuItem");
            this.readCurrentAxisToolStripMenuItem.Name = "readCurrentAxisToolStripMenuItem";
            this.readCurrentAxisToolStripMenuItem.Tag = "2";
            this.readCurrentAxisToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_Read);
            // 
            // quanbuduquToolStripMenuItem
            // 
            resources.ApplyResources(this.quanbuduquToolStripMenuItem, "quanbuduquToolStripMenuItem");
            this.quanbuduquToolStripMenuItem.Name = "quanbuduquToolStripMenuItem";
            this.quanbuduquToolStripMenuItem.Tag = "3";
            this.quanbuduquToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_Read);
            // 
            // PopWrite
            // 
            resources.ApplyResources(this.PopWrite, "PopWrite");
            this.PopWrite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PopWrite.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.写入该配置ToolStripMenuItem,
            this.writeCurrentAxisToolStripMenuItem,
            this.quanbuxiezuToolStripMenuItem});
            this.PopWrite.Name = "PopWrite";
            // 
            // 写入该配置ToolStripMenuItem
            // 
            resources.ApplyResources(this.写入该配置ToolStripMenuItem, "写入该配置ToolStripMenuItem");
            this.写入该配置ToolStripMenuItem.Name = "写入该配置ToolStripMenuItem";
            this.写入该配置ToolStripMenuItem.Tag = "1";
            this.写入该配置ToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_Write);
            // 
            // writeCurrentAxisToolStripMenuItem
            // 
            resources.ApplyResources(this.writeCurrentAxisToolStripMenuItem, "writeCurrentAxisToolStripMenuItem");
            this.writeCurrentAxisToolStripMenuItem.Name = "writeCurrentAxisToolStripMenuItem";
            this.writeCurrentAxisToolStripMenuItem.Tag = "2";
            this.writeCurrentAxisToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_Write);
            // 
            // quanbuxiezuToolStripMenuItem
            // 
            resources.ApplyResources(this.quanbuxiezuToolStripMenuItem, "quanbuxiezuToolStripMenuItem");
            this.quanbuxiezuToolStripMenuItem.Name = "quanbuxiezuToolStripMenuItem";
            this.quanbuxiezuToolStripMenuItem.Tag = "3";
            this.quanbuxiezuToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_Write);
            // 
            // PopCopy
            // 
            resources.ApplyResources(this.PopCopy, "PopCopy");
            this.PopCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PopCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制配置到设置项ToolStripMenuItem,
            this.copyCurrentAxisToolStripMenuItem,
            this.copyAllAxisToolStripMenuItem});
            this.PopCopy.Name = "PopCopy";
            // 
            // 复制配置到设置项ToolStripMenuItem
            // 
            resources.ApplyResources(this.复制配置到设置项ToolStripMenuItem, "复制配置到设置项ToolStripMenuItem");
            this.复制配置到设置项ToolStripMenuItem.Name = "复制配置到设置项ToolStripMenuItem";
            this.复制配置到设置项ToolStripMenuItem.Tag = "1";
            this.复制配置到设置项ToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_CopyData);
            // 
            // copyCurrentAxisToolStripMenuItem
            // 
            resources.ApplyResources(this.copyCurrentAxisToolStripMenuItem, "copyCurrentAxisToolStripMenuItem");
            this.copyCurrentAxisToolStripMenuItem.Name = "copyCurrentAxisToolStripMenuItem";
            this.copyCurrentAxisToolStripMenuItem.Tag = "2";
            this.copyCurrentAxisToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_CopyData);
            // 
            // copyAllAxisToolStripMenuItem
            // 
            resources.ApplyResources(this.copyAllAxisToolStripMenuItem, "copyAllAxisToolStripMenuItem");
            this.copyAllAxisToolStripMenuItem.Name = "copyAllAxisToolStripMenuItem";
            this.copyAllAxisToolStripMenuItem.Tag = "3";
            this.copyAllAxisToolStripMenuItem.Click += new System.EventHandler(this.PopMenu_CopyData);
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // AxisConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "AxisConfigForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AxisForm_FormClosed);
            this.Load += new System.EventHandler(this.AxisForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAxisNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.ToolStripDropDownButton PopRead;
        private System.Windows.Forms.ToolStripDropDownButton PopWrite;
        private System.Windows.Forms.NumericUpDown numAxisNum;
        private System.Windows.Forms.Label lbAxisNum;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.NumericUpDown numStart;
        private System.Windows.Forms.Label lbStart;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem 读取该配置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readCurrentAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quanbuduquToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 写入该配置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeCurrentAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quanbuxiezuToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton PopCopy;
        private System.Windows.Forms.ToolStripMenuItem 复制配置到设置项ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyCurrentAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllAxisToolStripMenuItem;
    }
}
