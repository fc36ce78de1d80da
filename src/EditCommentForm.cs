/*
 * A fixed tool-window dialog for entering a comment of up to 125 characters. Its result is passed
 * through the static CommentText: OK copies the text box into it, Cancel sets it to empty, and
 * both buttons close the dialog through their DialogResult. Because CommentText is shared and
 * starts empty, it should be read after ShowDialog returns and before another dialog overwrites
 * it.
 */
namespace ELSAREL.LorsaTix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class EditCommentForm : Form
    {
        private IContainer components;
        public static string CommentText;
        private Button ok;
        private Button cancel;
        private TextBox textBox;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EditCommentForm()
        {
            this.components = null;
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.ok = new Button();
            this.cancel = new Button();
            this.textBox = new TextBox();
            base.SuspendLayout();
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(0xcb, 0x92);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(0x4b, 0x17);
            this.ok.TabIndex = 3;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new EventHandler(this.ok_Click);
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(0x11c, 0x92);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(0x4b, 0x17);
            this.cancel.TabIndex = 1;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new EventHandler(this.cancel_Click);
            this.textBox.Location = new System.Drawing.Point(2, 2);
            this.textBox.MaxLength = 0x7d;
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(0x16e, 0x8a);
            this.textBox.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(370, 0xb0);
            base.Controls.Add(this.textBox);
            base.Controls.Add(this.cancel);
            base.Controls.Add(this.ok);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "EditCommentForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = " Edit Comment";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ok_Click(object sender, EventArgs e)
        {
            CommentText = this.textBox.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cancel_Click(object sender, EventArgs e)
        {
            CommentText = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static EditCommentForm()
        {
            CommentText = "";
        }
    }
}
