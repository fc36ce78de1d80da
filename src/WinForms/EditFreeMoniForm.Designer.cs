using ELSAREL.LorsaTix.Common;
namespace ELSAREL.LorsaTix.WinForms
{
    partial class EditFreeMoniForm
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFreeMoniForm));
            this.txtRegName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRegCount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupLength = new System.Windows.Forms.GroupBox();
            this.cbxRegLen = new System.Windows.Forms.ComboBox();
            this.groupView = new System.Windows.Forms.GroupBox();
            this.cbxRegView = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbTips = new System.Windows.Forms.Label();
            this.groupLength.SuspendLayout();
            this.groupView.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRegName
            // 
            this.txtRegName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtRegName, "txtRegName");
            this.txtRegName.Name = "txtRegName";
            this.txtRegName.TextChanged += new System.EventHandler(this.txtRegName_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtRegCount
            // 
            resources.ApplyResources(this.txtRegCount, "txtRegCount");
            this.txtRegCount.Name = "txtRegCount";
            this.txtRegCount.TextChanged += new System.EventHandler(this.txtRegCount_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupLength
            // 
            this.groupLength.Controls.Add(this.cbxRegLen);
            resources.ApplyResources(this.groupLength, "groupLength");
            this.groupLength.Name = "groupLength";
            this.groupLength.TabStop = false;
            this.groupLength.Enter += new System.EventHandler(this.groupLength_Enter);
            // 
            // cbxRegLen
            // 
            this.cbxRegLen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRegLen.FormattingEnabled = true;
            this.cbxRegLen.Items.AddRange(new object[] {
            resources.GetString("cbxRegLen.Items"),
            resources.GetString("cbxRegLen.Items1"),
            resources.GetString("cbxRegLen.Items2"),
            resources.GetString("cbxRegLen.Items3")});
            resources.ApplyResources(this.cbxRegLen, "cbxRegLen");
            this.cbxRegLen.Name = "cbxRegLen";
            this.cbxRegLen.SelectedIndexChanged += new System.EventHandler(this.cbxRegLen_SelectedIndexChanged);
            // 
            // groupView
            // 
            this.groupView.Controls.Add(this.cbxRegView);
            resources.ApplyResources(this.groupView, "groupView");
            this.groupView.Name = "groupView";
            this.groupView.TabStop = false;
            // 
            // cbxRegView
            // 
            this.cbxRegView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRegView.FormattingEnabled = true;
            resources.ApplyResources(this.cbxRegView, "cbxRegView");
            this.cbxRegView.Name = "cbxRegView";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbTips
            // 
            this.lbTips.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lbTips, "lbTips");
            this.lbTips.Name = "lbTips";
            // 
            // EditFreeMoniForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lbTips);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupView);
            this.Controls.Add(this.groupLength);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRegCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRegName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditFreeMoniForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditFreeMoniForm_FormClosing);
            this.Load += new System.EventHandler(this.EditFreeMoniForm_Load);
            this.groupLength.ResumeLayout(false);
            this.groupView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtRegName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRegCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupLength;
        private System.Windows.Forms.GroupBox groupView;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lbTips;

        private System.Windows.Forms.ComboBox cbxRegView;
        private System.Windows.Forms.ComboBox cbxRegLen;
    }
}
