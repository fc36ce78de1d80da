namespace ELSAREL.LorsaTix.WinForms
{
    partial class FuncBlockLstForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuncBlockLstForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.OpenFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.lsvFuncList = new System.Windows.Forms.ListView();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colRemark = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSure
            // 
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnSure, "btnSure");
            this.btnSure.Name = "btnSure";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // OpenFileDlg
            // 
            this.OpenFileDlg.DefaultExt = "fnb";
            resources.ApplyResources(this.OpenFileDlg, "OpenFileDlg");
            this.OpenFileDlg.Multiselect = true;
            // 
            // lsvFuncList
            // 
            resources.ApplyResources(this.lsvFuncList, "lsvFuncList");
            this.lsvFuncList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colType,
            this.colName,
            this.colRemark});
            this.lsvFuncList.FullRowSelect = true;
            this.lsvFuncList.GridLines = true;
            this.lsvFuncList.Name = "lsvFuncList";
            this.lsvFuncList.UseCompatibleStateImageBehavior = false;
            this.lsvFuncList.View = System.Windows.Forms.View.Details;
            this.lsvFuncList.DoubleClick += new System.EventHandler(this.btnSure_Click);
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colRemark
            // 
            resources.ApplyResources(this.colRemark, "colRemark");
            // 
            // FuncBlockLstForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lsvFuncList);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FuncBlockLstForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FuncBlockLstForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.OpenFileDialog OpenFileDlg;
        private System.Windows.Forms.ListView lsvFuncList;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colRemark;

    }
}
