using System.ComponentModel;

namespace Plc.ListEditors
{
    partial class StringListEditForm
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Do not modify, use the editor instead.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringListEditForm));
            this.btnQuit = new System.Windows.Forms.Button();
            this.destList = new System.Windows.Forms.ListBox();
            this.deletebutton = new System.Windows.Forms.Button();
            this.modifybutton = new System.Windows.Forms.Button();
            this.understairsaddsave = new System.Windows.Forms.Button();
            this.inputtextbox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            resources.ApplyResources(this.btnQuit, "btnQuit");
            this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // destList
            // 
            this.destList.FormattingEnabled = true;
            resources.ApplyResources(this.destList, "destList");
            this.destList.Name = "destList";
            this.destList.Click += new System.EventHandler(this.destList_Click);
            // 
            // deletebutton
            // 
            resources.ApplyResources(this.deletebutton, "deletebutton");
            this.deletebutton.Name = "deletebutton";
            this.deletebutton.UseVisualStyleBackColor = true;
            this.deletebutton.Click += new System.EventHandler(this.deletebutton_Click);
            // 
            // modifybutton
            // 
            resources.ApplyResources(this.modifybutton, "modifybutton");
            this.modifybutton.Name = "modifybutton";
            this.modifybutton.UseVisualStyleBackColor = true;
            this.modifybutton.Click += new System.EventHandler(this.modifybutton_Click);
            // 
            // understairsaddsave
            // 
            resources.ApplyResources(this.understairsaddsave, "understairsaddsave");
            this.understairsaddsave.Name = "understairsaddsave";
            this.understairsaddsave.UseVisualStyleBackColor = true;
            this.understairsaddsave.Click += new System.EventHandler(this.understairsaddsave_Click);
            // 
            // inputtextbox
            // 
            resources.ApplyResources(this.inputtextbox, "inputtextbox");
            this.inputtextbox.Name = "inputtextbox";
            this.inputtextbox.Click += new System.EventHandler(this.inputtextbox_Click);
            // 
            // StringListEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnQuit;
            this.Controls.Add(this.inputtextbox);
            this.Controls.Add(this.understairsaddsave);
            this.Controls.Add(this.modifybutton);
            this.Controls.Add(this.deletebutton);
            this.Controls.Add(this.destList);
            this.Controls.Add(this.btnQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FromLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.ListBox destList;
        private System.Windows.Forms.Button deletebutton;
        private System.Windows.Forms.Button modifybutton;
        private System.Windows.Forms.Button understairsaddsave;
        private System.Windows.Forms.TextBox inputtextbox;
    }
}
