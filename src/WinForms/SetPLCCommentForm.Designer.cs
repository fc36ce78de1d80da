using System.Windows.Forms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
namespace ELSAREL.LorsaTix.WinForms
{
	public partial class SetPLCCommentForm : WeifenLuo.WinFormsUI.DockContent
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton SaveBtn;
		private System.Windows.Forms.ToolStripButton CloseBtn;
		private System.Windows.Forms.TextBox CommentTextBox;
        private bool IsStartUpSetPLCComment = true;
        private ELSAREL.LorsaTix.PLCforms.PLC mPLCProgram;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPLCCommentForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.CommentTextBox = new System.Windows.Forms.TextBox();
            this.SaveBtn = new System.Windows.Forms.ToolStripButton();
            this.CloseBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AccessibleDescription = null;
            this.toolStrip1.AccessibleName = null;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackgroundImage = null;
            this.toolStrip1.Font = null;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveBtn,
            this.CloseBtn});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // CommentTextBox
            // 
            this.CommentTextBox.AccessibleDescription = null;
            this.CommentTextBox.AccessibleName = null;
            resources.ApplyResources(this.CommentTextBox, "CommentTextBox");
            this.CommentTextBox.BackgroundImage = null;
            this.CommentTextBox.Font = null;
            this.CommentTextBox.Name = "CommentTextBox";
            this.CommentTextBox.TextChanged += new System.EventHandler(this.CommentTextBoxTextChanged);
            this.CommentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CommentTextBoxKeyDown);
            // 
            // SaveBtn
            // 
            this.SaveBtn.AccessibleDescription = null;
            this.SaveBtn.AccessibleName = null;
            resources.ApplyResources(this.SaveBtn, "SaveBtn");
            this.SaveBtn.BackgroundImage = null;
            this.SaveBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtnClick);
            // 
            // CloseBtn
            // 
            this.CloseBtn.AccessibleDescription = null;
            this.CloseBtn.AccessibleName = null;
            resources.ApplyResources(this.CloseBtn, "CloseBtn");
            this.CloseBtn.BackgroundImage = null;
            this.CloseBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtnClick);
            // 
            // SetPLCCommentForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.CommentTextBox);
            this.Controls.Add(this.toolStrip1);
            this.Font = null;
            this.HideOnClose = true;
            this.Icon = null;
            this.Name = "SetPLCCommentForm";
            this.ToolTipText = null;
            this.Enter += new System.EventHandler(this.SetPLCCommentFormEnter);
            this.Activated += new System.EventHandler(this.SetPLCCommentFormActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetPLCCommentFormFormClosing);
            this.Load += new System.EventHandler(this.SetPLCCommentFormLoad);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
