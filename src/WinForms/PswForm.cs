/*
 * Modal prompt for the PLC unlock password. OK stores the text in the active PLC's DownPassword,
 * and Cancel leaves it untouched.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 下载时PLC已加锁、保存的密码都打不开时输入开锁密码；OK把密码存入当前PLC的Data.DownPassword
    /// </summary>
    public class PswForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblPsw;
        private System.Windows.Forms.TextBox txtPsw;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private static PswForm instance = null;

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
            this.lblPsw = new System.Windows.Forms.Label();
            this.txtPsw = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPsw
            // 
            this.lblPsw.AutoSize = true;
            this.lblPsw.Location = new System.Drawing.Point(12, 18);
            this.lblPsw.Name = "lblPsw";
            this.lblPsw.TabIndex = 0;
            this.lblPsw.Text = "Password";
            // 
            // txtPsw
            // 
            this.txtPsw.Location = new System.Drawing.Point(90, 15);
            this.txtPsw.Name = "txtPsw";
            this.txtPsw.PasswordChar = '*';
            this.txtPsw.Size = new System.Drawing.Size(150, 21);
            this.txtPsw.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(84, 52);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(165, 52);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // PswForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(256, 88);
            this.Controls.Add(this.lblPsw);
            this.Controls.Add(this.txtPsw);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PswForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PLC Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One form is reused until it is disposed, and the box is cleared on every call, so an
        /// earlier entry never reappears.
        /// </summary>
        public static PswForm GetInstance()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new PswForm();
            }
            instance.txtPsw.Text = "";
            return instance;
        }

        private PswForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK also carries DialogResult.OK, so a modal ShowDialog returns OK right after
            // this store. An empty box stores an empty string.
            PLCProject.ActivePLC.Data.DownPassword = txtPsw.Text;
        }
    }
}
