namespace ELSAREL.LorsaTix.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    partial class ShowRegCommentForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageReg;
        private System.Windows.Forms.SplitContainer splitReg;
        private System.Windows.Forms.TabPage tabPageComment;
        private System.Windows.Forms.SplitContainer splitComment;
        private System.Windows.Forms.GroupBox groupCommentType;
        private System.Windows.Forms.RadioButton rbSD;
        private System.Windows.Forms.RadioButton rbSM;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.ComboBox cbRegSearch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Button btnAddComment;
        private System.Windows.Forms.ComboBox cbRegType;
        private System.Windows.Forms.Label lblRegType;
        private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.TabPage tabPageFind;
        private System.Windows.Forms.ListView lvFind;
        private System.Windows.Forms.ColumnHeader colIndex;
        private System.Windows.Forms.ColumnHeader colReg;
        private System.Windows.Forms.ColumnHeader colInst;
        private System.Windows.Forms.ColumnHeader colRow;
        private System.Windows.Forms.ColumnHeader colCol;
        private System.Windows.Forms.ColumnHeader colComment;
		private System.Windows.Forms.Button btnSearch;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowRegCommentForm));
            this.splitReg = new System.Windows.Forms.SplitContainer();
            this.panelTop = new System.Windows.Forms.Panel();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnAddComment = new System.Windows.Forms.Button();
			this.lblRegType = new System.Windows.Forms.Label();
			this.cbRegSearch = new System.Windows.Forms.ComboBox();
			this.cbRegType = new System.Windows.Forms.ComboBox();
			this.lblSearch = new System.Windows.Forms.Label();
			this.splitComment = new System.Windows.Forms.SplitContainer();
			this.groupCommentType = new System.Windows.Forms.GroupBox();
			this.rbSD = new System.Windows.Forms.RadioButton();
			this.rbSM = new System.Windows.Forms.RadioButton();
			this.rbAll = new System.Windows.Forms.RadioButton();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageReg = new System.Windows.Forms.TabPage();
			this.tabPageComment = new System.Windows.Forms.TabPage();
			this.tabPageFind = new System.Windows.Forms.TabPage();
			this.lvFind = new System.Windows.Forms.ListView();
			this.colIndex = new System.Windows.Forms.ColumnHeader();
			this.colReg = new System.Windows.Forms.ColumnHeader();
			this.colInst = new System.Windows.Forms.ColumnHeader();
			this.colRow = new System.Windows.Forms.ColumnHeader();
			this.colCol = new System.Windows.Forms.ColumnHeader();
			this.colComment = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.splitReg)).BeginInit();
			this.splitReg.Panel1.SuspendLayout();
			this.splitReg.SuspendLayout();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitComment)).BeginInit();
			this.splitComment.Panel1.SuspendLayout();
			this.splitComment.SuspendLayout();
			this.groupCommentType.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageReg.SuspendLayout();
			this.tabPageComment.SuspendLayout();
			this.tabPageFind.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitReg
			// 
			resources.ApplyResources(this.splitReg, "W73hlaQWv7");
			this.splitReg.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitReg.Name = "W73hlaQWv7";
			// 
			// splitReg.Panel1
			// 
			resources.ApplyResources(this.splitReg.Panel1, "W73hlaQWv7.Panel1");
			this.splitReg.Panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.splitReg.Panel1.Controls.Add(this.panelTop);
			// 
			// splitReg.Panel2
			// 
			resources.ApplyResources(this.splitReg.Panel2, "W73hlaQWv7.Panel2");
			this.splitReg.Panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
			// 
			// panelTop
			// 
			resources.ApplyResources(this.panelTop, "fsompvjy88");
			this.panelTop.Controls.Add(this.btnSearch);
			this.panelTop.Controls.Add(this.btnAddComment);
			this.panelTop.Controls.Add(this.lblRegType);
			this.panelTop.Controls.Add(this.cbRegSearch);
			this.panelTop.Controls.Add(this.cbRegType);
			this.panelTop.Controls.Add(this.lblSearch);
			this.panelTop.Name = "fsompvjy88";
			// 
			// btnSearch
			// 
			resources.ApplyResources(this.btnSearch, "JgvmTUG7Sv");
			this.btnSearch.Name = "JgvmTUG7Sv";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnAddComment
			// 
			resources.ApplyResources(this.btnAddComment, "MBkmtI7vde");
			this.btnAddComment.Name = "MBkmtI7vde";
			this.btnAddComment.UseVisualStyleBackColor = true;
			this.btnAddComment.Click += new System.EventHandler(this.btnAddComment_Click);
			// 
			// lblRegType
			// 
			resources.ApplyResources(this.lblRegType, "wx1m8tKcMd");
			this.lblRegType.Name = "wx1m8tKcMd";
			// 
			// cbRegSearch
			// 
			resources.ApplyResources(this.cbRegSearch, "xvOmMp4N2S");
			this.cbRegSearch.FormattingEnabled = true;
			this.cbRegSearch.Name = "xvOmMp4N2S";
			this.cbRegSearch.SelectedIndexChanged += new System.EventHandler(this.cbRegSearch_SelectedIndexChanged);
			this.cbRegSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbRegSearch_KeyDown);
			// 
			// cbRegType
			// 
			resources.ApplyResources(this.cbRegType, "xLomVEKQrY");
			this.cbRegType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRegType.FormattingEnabled = true;
			this.cbRegType.Name = "xLomVEKQrY";
			this.cbRegType.SelectedIndexChanged += new System.EventHandler(this.cbRegType_SelectedIndexChanged);
			// 
			// lblSearch
			// 
			resources.ApplyResources(this.lblSearch, "rigmY5LYFJ");
			this.lblSearch.Name = "rigmY5LYFJ";
			// 
			// splitComment
			// 
			resources.ApplyResources(this.splitComment, "yyohHPFSGk");
			this.splitComment.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitComment.Name = "yyohHPFSGk";
			// 
			// splitComment.Panel1
			// 
			resources.ApplyResources(this.splitComment.Panel1, "yyohHPFSGk.Panel1");
			this.splitComment.Panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.splitComment.Panel1.Controls.Add(this.groupCommentType);
			// 
			// splitComment.Panel2
			// 
			resources.ApplyResources(this.splitComment.Panel2, "yyohHPFSGk.Panel2");
			this.splitComment.Panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
			// 
			// groupCommentType
			// 
			resources.ApplyResources(this.groupCommentType, "ecCh5Q0V3N");
			this.groupCommentType.Controls.Add(this.rbSD);
			this.groupCommentType.Controls.Add(this.rbSM);
			this.groupCommentType.Controls.Add(this.rbAll);
			this.groupCommentType.Name = "ecCh5Q0V3N";
			this.groupCommentType.TabStop = false;
			// 
			// rbSD
			// 
			resources.ApplyResources(this.rbSD, "YfIhZOa1Rn");
			this.rbSD.Name = "YfIhZOa1Rn";
			this.rbSD.Tag = "2";
			this.rbSD.UseVisualStyleBackColor = true;
			this.rbSD.Click += new System.EventHandler(this.rbCommentType_Click);
			// 
			// rbSM
			// 
			resources.ApplyResources(this.rbSM, "PEHhzTkDy5");
			this.rbSM.Name = "PEHhzTkDy5";
			this.rbSM.Tag = "1";
			this.rbSM.UseVisualStyleBackColor = true;
			this.rbSM.Click += new System.EventHandler(this.rbCommentType_Click);
			// 
			// rbAll
			// 
			resources.ApplyResources(this.rbAll, "Ay7mKnRQ1k");
			this.rbAll.Checked = true;
			this.rbAll.Name = "Ay7mKnRQ1k";
			this.rbAll.TabStop = true;
			this.rbAll.Tag = "0";
			this.rbAll.UseVisualStyleBackColor = true;
			this.rbAll.Click += new System.EventHandler(this.rbCommentType_Click);
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tcUhSWXQRI");
			this.tabControl.Controls.Add(this.tabPageReg);
			this.tabControl.Controls.Add(this.tabPageComment);
			this.tabControl.Controls.Add(this.tabPageFind);
			this.tabControl.Name = "tcUhSWXQRI";
			this.tabControl.SelectedIndex = 0;
			// 
			// tabPageReg
			// 
			resources.ApplyResources(this.tabPageReg, "II9hgK1571");
			this.tabPageReg.Controls.Add(this.splitReg);
			this.tabPageReg.Name = "II9hgK1571";
			this.tabPageReg.UseVisualStyleBackColor = true;
			// 
			// tabPageComment
			// 
			resources.ApplyResources(this.tabPageComment, "IuWhWvqH5Y");
			this.tabPageComment.Controls.Add(this.splitComment);
			this.tabPageComment.Name = "IuWhWvqH5Y";
			this.tabPageComment.UseVisualStyleBackColor = true;
			// 
			// tabPageFind
			// 
			resources.ApplyResources(this.tabPageFind, "em5mIWFv8n");
			this.tabPageFind.Controls.Add(this.lvFind);
			this.tabPageFind.Name = "em5mIWFv8n";
			this.tabPageFind.UseVisualStyleBackColor = true;
			// 
			// lvFind
			// 
			resources.ApplyResources(this.lvFind, "WRsmR6wstk");
			this.lvFind.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIndex,
            this.colReg,
			this.colInst,
            this.colRow,
			this.colCol,
			this.colComment});
			this.lvFind.FullRowSelect = true;
			this.lvFind.GridLines = true;
			this.lvFind.Name = "WRsmR6wstk";
			this.lvFind.UseCompatibleStateImageBehavior = false;
			this.lvFind.View = System.Windows.Forms.View.Details;
			this.lvFind.DoubleClick += new System.EventHandler(this.lvFind_DoubleClick);
			// 
			// colIndex
			// 
			resources.ApplyResources(this.colIndex, "YFCmr5eZJJ");
			// 
			// colReg
			// 
			resources.ApplyResources(this.colReg, "ElCmjIdrte");
			// 
			// colInst
			// 
			resources.ApplyResources(this.colInst, "bFtmomZmJK");
			// 
			// colRow
			// 
			resources.ApplyResources(this.colRow, "YjImaeaTWq");
			// 
			// colCol
			// 
			resources.ApplyResources(this.colCol, "MDRmnnwIvn");
			// 
			// colComment
			// 
			resources.ApplyResources(this.colComment, "kSGmPwkcEs");
			// 
			// ShowRegCommentForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.Controls.Add(this.tabControl);
			this.Name = "ShowRegCommentForm";
			this.Activated += new System.EventHandler(this.ShowRegCommentForm_Activated);
			this.Load += new System.EventHandler(this.ShowRegCommentForm_Load);
			this.Enter += new System.EventHandler(this.ShowRegCommentForm_Enter);
			this.splitReg.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitReg)).EndInit();
			this.splitReg.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			this.splitComment.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitComment)).EndInit();
			this.splitComment.ResumeLayout(false);
			this.groupCommentType.ResumeLayout(false);
			this.groupCommentType.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.tabPageReg.ResumeLayout(false);
			this.tabPageComment.ResumeLayout(false);
			this.tabPageFind.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
