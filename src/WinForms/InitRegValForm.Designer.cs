namespace ELSAREL.LorsaTix.WinForms
{
    partial class InitRegValForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitRegValForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SCMain = new System.Windows.Forms.SplitContainer();
            this.DGRec = new System.Windows.Forms.DataGridView();
            this.TSRec = new System.Windows.Forms.ToolStrip();
            this.TSIRecAdd = new System.Windows.Forms.ToolStripButton();
            this.TSIRecEdit = new System.Windows.Forms.ToolStripButton();
            this.TSIRecDelete = new System.Windows.Forms.ToolStripButton();
            this.DGRecDetail = new System.Windows.Forms.DataGridView();
            this.TSRST = new System.Windows.Forms.ToolStrip();
            this.TSRSTBtn0 = new System.Windows.Forms.ToolStripButton();
            this.TSRSTBtn1 = new System.Windows.Forms.ToolStripButton();
            this.TSRSTBtn2 = new System.Windows.Forms.ToolStripButton();
            this.TSRSTBtn3 = new System.Windows.Forms.ToolStripButton();
            this.TSRSTBtn4 = new System.Windows.Forms.ToolStripButton();
            this.TSSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TSIRead = new System.Windows.Forms.ToolStripButton();
            this.TSIWrite = new System.Windows.Forms.ToolStripButton();
            this.TSSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TSLBatchSet = new System.Windows.Forms.ToolStripLabel();
            this.TSIBatchSet = new System.Windows.Forms.ToolStripTextBox();
            this.SCMain.Panel1.SuspendLayout();
            this.SCMain.Panel2.SuspendLayout();
            this.SCMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGRec)).BeginInit();
            this.TSRec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGRecDetail)).BeginInit();
            this.TSRST.SuspendLayout();
            this.SuspendLayout();
            // 
            // SCMain
            // 
            this.SCMain.AccessibleDescription = null;
            this.SCMain.AccessibleName = null;
            resources.ApplyResources(this.SCMain, Resources2.ActivationGuard.GetProtectedString(6408));
            this.SCMain.BackgroundImage = null;
            this.SCMain.Font = null;
            this.SCMain.Name = Resources2.ActivationGuard.GetProtectedString(6408);
            // 
            // SCMain.Panel1
            // 
            this.SCMain.Panel1.AccessibleDescription = null;
            this.SCMain.Panel1.AccessibleName = null;
            resources.ApplyResources(this.SCMain.Panel1, Resources2.ActivationGuard.GetProtectedString(6442));
            this.SCMain.Panel1.BackgroundImage = null;
            this.SCMain.Panel1.Controls.Add(this.DGRec);
            this.SCMain.Panel1.Controls.Add(this.TSRec);
            this.SCMain.Panel1.Font = null;
            // 
            // SCMain.Panel2
            // 
            this.SCMain.Panel2.AccessibleDescription = null;
            this.SCMain.Panel2.AccessibleName = null;
            resources.ApplyResources(this.SCMain.Panel2, Resources2.ActivationGuard.GetProtectedString(6490));
            this.SCMain.Panel2.BackgroundImage = null;
            this.SCMain.Panel2.Controls.Add(this.DGRecDetail);
            this.SCMain.Panel2.Controls.Add(this.TSRST);
            this.SCMain.Panel2.Font = null;
            // 
            // DGRec
            // 
            this.DGRec.AccessibleDescription = null;
            this.DGRec.AccessibleName = null;
            this.DGRec.AllowUserToAddRows = false;
            this.DGRec.AllowUserToDeleteRows = false;
            this.DGRec.AllowUserToResizeRows = false;
            resources.ApplyResources(this.DGRec, Resources2.ActivationGuard.GetProtectedString(6538));
            this.DGRec.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DGRec.BackgroundImage = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(Resources2.ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGRec.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGRec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(Resources2.ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGRec.DefaultCellStyle = dataGridViewCellStyle2;
            this.DGRec.Font = null;
            this.DGRec.MultiSelect = false;
            this.DGRec.Name = Resources2.ActivationGuard.GetProtectedString(6538);
            this.DGRec.RowTemplate.Height = 23;
            this.DGRec.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGRec.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DGRecCellBeginedit);
            this.DGRec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGRecKeyDown);
            this.DGRec.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DGRecMouseClick);
            this.DGRec.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGRecCellEndedit);
            this.DGRec.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGRecMouseDoubleClick);
            // 
            // TSRec
            // 
            this.TSRec.AccessibleDescription = null;
            this.TSRec.AccessibleName = null;
            resources.ApplyResources(this.TSRec, Resources2.ActivationGuard.GetProtectedString(6560));
            this.TSRec.BackgroundImage = null;
            this.TSRec.Font = null;
            this.TSRec.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSIRecAdd,
            this.TSIRecEdit,
            this.TSIRecDelete});
            this.TSRec.Name = Resources2.ActivationGuard.GetProtectedString(6560);
            // 
            // TSIRecAdd
            // 
            this.TSIRecAdd.AccessibleDescription = null;
            this.TSIRecAdd.AccessibleName = null;
            resources.ApplyResources(this.TSIRecAdd, Resources2.ActivationGuard.GetProtectedString(6584));
            this.TSIRecAdd.BackgroundImage = null;
            this.TSIRecAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSIRecAdd.Name = Resources2.ActivationGuard.GetProtectedString(6584);
            this.TSIRecAdd.Click += new System.EventHandler(this.DgRecAddClick);
            // 
            // TSIRecEdit
            // 
            this.TSIRecEdit.AccessibleDescription = null;
            this.TSIRecEdit.AccessibleName = null;
            resources.ApplyResources(this.TSIRecEdit, Resources2.ActivationGuard.GetProtectedString(6620));
            this.TSIRecEdit.BackgroundImage = null;
            this.TSIRecEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSIRecEdit.Name = Resources2.ActivationGuard.GetProtectedString(6620);
            this.TSIRecEdit.Click += new System.EventHandler(this.DgRecEdtClick);
            // 
            // TSIRecDelete
            // 
            this.TSIRecDelete.AccessibleDescription = null;
            this.TSIRecDelete.AccessibleName = null;
            resources.ApplyResources(this.TSIRecDelete, Resources2.ActivationGuard.GetProtectedString(6656));
            this.TSIRecDelete.BackgroundImage = null;
            this.TSIRecDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSIRecDelete.Name = Resources2.ActivationGuard.GetProtectedString(6656);
            this.TSIRecDelete.Click += new System.EventHandler(this.DgRecDeleteClick);
            // 
            // DGRecDetail
            // 
            this.DGRecDetail.AccessibleDescription = null;
            this.DGRecDetail.AccessibleName = null;
            this.DGRecDetail.AllowUserToAddRows = false;
            this.DGRecDetail.AllowUserToDeleteRows = false;
            this.DGRecDetail.AllowUserToResizeRows = false;
            resources.ApplyResources(this.DGRecDetail, Resources2.ActivationGuard.GetProtectedString(6692));
            this.DGRecDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DGRecDetail.BackgroundImage = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font(Resources2.ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGRecDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DGRecDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font(Resources2.ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGRecDetail.DefaultCellStyle = dataGridViewCellStyle4;
            this.DGRecDetail.Font = null;
            this.DGRecDetail.Name = Resources2.ActivationGuard.GetProtectedString(6692);
            this.DGRecDetail.RowTemplate.Height = 23;
            this.DGRecDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DGRecDetail.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DGRecDetCellBeginedit);
            this.DGRecDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGRecDetKeyDown);
            this.DGRecDetail.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGRecDetCellEndedit);
            // 
            // TSRST
            // 
            this.TSRST.AccessibleDescription = null;
            this.TSRST.AccessibleName = null;
            resources.ApplyResources(this.TSRST, Resources2.ActivationGuard.GetProtectedString(6718));
            this.TSRST.BackgroundImage = null;
            this.TSRST.Font = null;
            this.TSRST.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSRSTBtn0,
            this.TSRSTBtn1,
            this.TSRSTBtn2,
            this.TSRSTBtn3,
            this.TSRSTBtn4,
            this.TSSeparator1,
            this.TSIRead,
            this.TSIWrite,
            this.TSSeparator2,
            this.TSLBatchSet,
            this.TSIBatchSet});
            this.TSRST.Name = Resources2.ActivationGuard.GetProtectedString(6718);
            // 
            // TSRSTBtn0
            // 
            this.TSRSTBtn0.AccessibleDescription = null;
            this.TSRSTBtn0.AccessibleName = null;
            resources.ApplyResources(this.TSRSTBtn0, Resources2.ActivationGuard.GetProtectedString(6752));
            this.TSRSTBtn0.BackgroundImage = null;
            this.TSRSTBtn0.Checked = true;
            this.TSRSTBtn0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSRSTBtn0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSRSTBtn0.Name = Resources2.ActivationGuard.GetProtectedString(6752);
            this.TSRSTBtn0.Tag = Resources2.ActivationGuard.GetProtectedString(6402);
            this.TSRSTBtn0.Click += new System.EventHandler(this.TSRSTClick);
            // 
            // TSRSTBtn1
            // 
            this.TSRSTBtn1.AccessibleDescription = null;
            this.TSRSTBtn1.AccessibleName = null;
            resources.ApplyResources(this.TSRSTBtn1, Resources2.ActivationGuard.GetProtectedString(6790));
            this.TSRSTBtn1.BackgroundImage = null;
            this.TSRSTBtn1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSRSTBtn1.Name = Resources2.ActivationGuard.GetProtectedString(6790);
            this.TSRSTBtn1.Tag = Resources2.ActivationGuard.GetProtectedString(6828);
            this.TSRSTBtn1.Click += new System.EventHandler(this.TSRSTClick);
            // 
            // TSRSTBtn2
            // 
            this.TSRSTBtn2.AccessibleDescription = null;
            this.TSRSTBtn2.AccessibleName = null;
            resources.ApplyResources(this.TSRSTBtn2, Resources2.ActivationGuard.GetProtectedString(6834));
            this.TSRSTBtn2.BackgroundImage = null;
            this.TSRSTBtn2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSRSTBtn2.Name = Resources2.ActivationGuard.GetProtectedString(6834);
            this.TSRSTBtn2.Tag = Resources2.ActivationGuard.GetProtectedString(6872);
            this.TSRSTBtn2.Click += new System.EventHandler(this.TSRSTClick);
            // 
            // TSRSTBtn3
            // 
            this.TSRSTBtn3.AccessibleDescription = null;
            this.TSRSTBtn3.AccessibleName = null;
            resources.ApplyResources(this.TSRSTBtn3, Resources2.ActivationGuard.GetProtectedString(6878));
            this.TSRSTBtn3.BackgroundImage = null;
            this.TSRSTBtn3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSRSTBtn3.Name = Resources2.ActivationGuard.GetProtectedString(6878);
            this.TSRSTBtn3.Tag = Resources2.ActivationGuard.GetProtectedString(6916);
            this.TSRSTBtn3.Click += new System.EventHandler(this.TSRSTClick);
            // 
            // TSRSTBtn4
            // 
            this.TSRSTBtn4.AccessibleDescription = null;
            this.TSRSTBtn4.AccessibleName = null;
            resources.ApplyResources(this.TSRSTBtn4, Resources2.ActivationGuard.GetProtectedString(6922));
            this.TSRSTBtn4.BackgroundImage = null;
            this.TSRSTBtn4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSRSTBtn4.Name = Resources2.ActivationGuard.GetProtectedString(6922);
            this.TSRSTBtn4.Tag = Resources2.ActivationGuard.GetProtectedString(6960);
            this.TSRSTBtn4.Click += new System.EventHandler(this.TSRSTClick);
            // 
            // TSSeparator1
            // 
            this.TSSeparator1.AccessibleDescription = null;
            this.TSSeparator1.AccessibleName = null;
            resources.ApplyResources(this.TSSeparator1, Resources2.ActivationGuard.GetProtectedString(6966));
            this.TSSeparator1.Name = Resources2.ActivationGuard.GetProtectedString(6966);
            // 
            // TSIRead
            // 
            this.TSIRead.AccessibleDescription = null;
            this.TSIRead.AccessibleName = null;
            resources.ApplyResources(this.TSIRead, Resources2.ActivationGuard.GetProtectedString(7002));
            this.TSIRead.BackgroundImage = null;
            this.TSIRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSIRead.Name = Resources2.ActivationGuard.GetProtectedString(7002);
            this.TSIRead.Click += new System.EventHandler(this.TSIReadClick);
            // 
            // TSIWrite
            // 
            this.TSIWrite.AccessibleDescription = null;
            this.TSIWrite.AccessibleName = null;
            resources.ApplyResources(this.TSIWrite, Resources2.ActivationGuard.GetProtectedString(7032));
            this.TSIWrite.BackgroundImage = null;
            this.TSIWrite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSIWrite.Name = Resources2.ActivationGuard.GetProtectedString(7032);
            this.TSIWrite.Click += new System.EventHandler(this.TSIWriteClick);
            // 
            // TSSeparator2
            // 
            this.TSSeparator2.AccessibleDescription = null;
            this.TSSeparator2.AccessibleName = null;
            resources.ApplyResources(this.TSSeparator2, Resources2.ActivationGuard.GetProtectedString(7066));
            this.TSSeparator2.Name = Resources2.ActivationGuard.GetProtectedString(7066);
            // 
            // TSLBatchSet
            // 
            this.TSLBatchSet.AccessibleDescription = null;
            this.TSLBatchSet.AccessibleName = null;
            resources.ApplyResources(this.TSLBatchSet, Resources2.ActivationGuard.GetProtectedString(7108));
            this.TSLBatchSet.BackgroundImage = null;
            this.TSLBatchSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSLBatchSet.Name = Resources2.ActivationGuard.GetProtectedString(7108);
            // 
            // TSIBatchSet
            // 
            this.TSIBatchSet.AccessibleDescription = null;
            this.TSIBatchSet.AccessibleName = null;
            resources.ApplyResources(this.TSIBatchSet, Resources2.ActivationGuard.GetProtectedString(7136));
            this.TSIBatchSet.TextBox.MinimumSize = new System.Drawing.Size(this.TSIBatchSet.Width, 0); // Mono lays the box out at the width of its text: none while empty
            this.TSIBatchSet.Name = Resources2.ActivationGuard.GetProtectedString(7136);
            this.TSIBatchSet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TSIBatchSetKeyDown);
            // 
            // InitRegValForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, Resources2.ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.SCMain);
            this.Font = null;
            this.HideOnClose = true;
            this.Icon = null;
            this.Name = Resources2.ActivationGuard.GetProtectedString(7174);
            this.ToolTipText = null;
            this.Enter += new System.EventHandler(this.ThisEnter);
            this.Activated += new System.EventHandler(this.ThisActivated);
            this.Load += new System.EventHandler(this.FormOnLoad);
            this.SCMain.Panel1.ResumeLayout(false);
            this.SCMain.Panel1.PerformLayout();
            this.SCMain.Panel2.ResumeLayout(false);
            this.SCMain.Panel2.PerformLayout();
            this.SCMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGRec)).EndInit();
            this.TSRec.ResumeLayout(false);
            this.TSRec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGRecDetail)).EndInit();
            this.TSRST.ResumeLayout(false);
            this.TSRST.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer SCMain;
        private System.Windows.Forms.ToolStrip TSRec;
        private System.Windows.Forms.ToolStripButton TSIRecAdd;
        private System.Windows.Forms.ToolStripButton TSIRecEdit;
        private System.Windows.Forms.ToolStripButton TSIRecDelete;
        private System.Windows.Forms.ToolStrip TSRST;
        private System.Windows.Forms.ToolStripButton TSRSTBtn0;
        private System.Windows.Forms.ToolStripButton TSRSTBtn1;
        private System.Windows.Forms.ToolStripButton TSRSTBtn2;
        private System.Windows.Forms.ToolStripButton TSRSTBtn3;
        private System.Windows.Forms.ToolStripButton TSRSTBtn4;
        public System.Windows.Forms.DataGridView DGRec;
        public System.Windows.Forms.DataGridView DGRecDetail;
        private System.Windows.Forms.ToolStripSeparator TSSeparator1;
        private System.Windows.Forms.ToolStripButton TSIRead;
        private System.Windows.Forms.ToolStripSeparator TSSeparator2;
        private System.Windows.Forms.ToolStripLabel TSLBatchSet;
        private System.Windows.Forms.ToolStripTextBox TSIBatchSet;
        private System.Windows.Forms.ToolStripButton TSIWrite;
    }
}
