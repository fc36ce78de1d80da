using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    partial class ConfigCANForm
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigCANForm));
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuNodeAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNodeDel = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxNode = new System.Windows.Forms.GroupBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.DGCan = new System.Windows.Forms.DataGridView();
            this.treeNode = new System.Windows.Forms.TreeView();
            this.groupBoxSend = new System.Windows.Forms.GroupBox();
            this.numSendFreqUs = new System.Windows.Forms.NumericUpDown();
            this.numSendCount = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxRecv = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxFilesum = new System.Windows.Forms.TextBox();
            this.cmbRecvFreame = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.contextMenuNode.SuspendLayout();
            this.groupBoxNode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGCan)).BeginInit();
            this.groupBoxSend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSendFreqUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSendCount)).BeginInit();
            this.groupBoxRecv.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuNode
            // 
            this.contextMenuNode.AccessibleDescription = null;
            this.contextMenuNode.AccessibleName = null;
            resources.ApplyResources(this.contextMenuNode, ActivationGuard.GetProtectedString(18230));
            this.contextMenuNode.BackgroundImage = null;
            this.contextMenuNode.Font = null;
            this.contextMenuNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNodeAdd,
            this.menuNodeDel});
            this.contextMenuNode.Name = ActivationGuard.GetProtectedString(18230);
            // 
            // menuNodeAdd
            // 
            this.menuNodeAdd.AccessibleDescription = null;
            this.menuNodeAdd.AccessibleName = null;
            resources.ApplyResources(this.menuNodeAdd, ActivationGuard.GetProtectedString(18248));
            this.menuNodeAdd.BackgroundImage = null;
            this.menuNodeAdd.Name = ActivationGuard.GetProtectedString(18248);
            this.menuNodeAdd.ShortcutKeyDisplayString = null;
            this.menuNodeAdd.Click += new System.EventHandler(this.NodeAdd_Click);
            // 
            // menuNodeDel
            // 
            this.menuNodeDel.AccessibleDescription = null;
            this.menuNodeDel.AccessibleName = null;
            resources.ApplyResources(this.menuNodeDel, ActivationGuard.GetProtectedString(18272));
            this.menuNodeDel.BackgroundImage = null;
            this.menuNodeDel.Name = ActivationGuard.GetProtectedString(18272);
            this.menuNodeDel.ShortcutKeyDisplayString = null;
            this.menuNodeDel.Click += new System.EventHandler(this.NodeDel_Click);
            // 
            // groupBoxNode
            // 
            this.groupBoxNode.AccessibleDescription = null;
            this.groupBoxNode.AccessibleName = null;
            resources.ApplyResources(this.groupBoxNode, ActivationGuard.GetProtectedString(858));
            this.groupBoxNode.BackgroundImage = null;
            this.groupBoxNode.Controls.Add(this.btnDel);
            this.groupBoxNode.Controls.Add(this.btnAdd);
            this.groupBoxNode.Controls.Add(this.DGCan);
            this.groupBoxNode.Controls.Add(this.treeNode);
            this.groupBoxNode.Font = null;
            this.groupBoxNode.Name = ActivationGuard.GetProtectedString(858);
            this.groupBoxNode.TabStop = false;
            // 
            // btnDel
            // 
            this.btnDel.AccessibleDescription = null;
            this.btnDel.AccessibleName = null;
            resources.ApplyResources(this.btnDel, ActivationGuard.GetProtectedString(18296));
            this.btnDel.BackgroundImage = null;
            this.btnDel.Font = null;
            this.btnDel.Name = ActivationGuard.GetProtectedString(18296);
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.NodeDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleDescription = null;
            this.btnAdd.AccessibleName = null;
            resources.ApplyResources(this.btnAdd, ActivationGuard.GetProtectedString(7798));
            this.btnAdd.BackgroundImage = null;
            this.btnAdd.Font = null;
            this.btnAdd.Name = ActivationGuard.GetProtectedString(7798);
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.NodeAdd_Click);
            // 
            // DGCan
            // 
            this.DGCan.AccessibleDescription = null;
            this.DGCan.AccessibleName = null;
            this.DGCan.AllowUserToAddRows = false;
            this.DGCan.AllowUserToDeleteRows = false;
            this.DGCan.AllowUserToResizeRows = false;
            resources.ApplyResources(this.DGCan, ActivationGuard.GetProtectedString(18318));
            this.DGCan.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DGCan.BackgroundImage = null;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font(ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGCan.ColumnHeadersDefaultCellStyle = headerStyle;
            this.DGCan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font(ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGCan.DefaultCellStyle = cellStyle;
            this.DGCan.Font = null;
            this.DGCan.MultiSelect = false;
            this.DGCan.Name = ActivationGuard.GetProtectedString(18318);
            this.DGCan.RowHeadersVisible = false;
            this.DGCan.RowTemplate.Height = 23;
            this.DGCan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGCan.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_RowEnter);
            this.DGCan.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEndEdit);
            // 
            // treeNode
            // 
            this.treeNode.AccessibleDescription = null;
            this.treeNode.AccessibleName = null;
            resources.ApplyResources(this.treeNode, ActivationGuard.GetProtectedString(18332));
            this.treeNode.BackgroundImage = null;
            this.treeNode.ContextMenuStrip = this.contextMenuNode;
            this.treeNode.Font = null;
            this.treeNode.HideSelection = false;
            this.treeNode.Name = ActivationGuard.GetProtectedString(18332);
            this.treeNode.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // groupBoxSend
            // 
            this.groupBoxSend.AccessibleDescription = null;
            this.groupBoxSend.AccessibleName = null;
            resources.ApplyResources(this.groupBoxSend, ActivationGuard.GetProtectedString(330));
            this.groupBoxSend.BackgroundImage = null;
            this.groupBoxSend.Controls.Add(this.numSendFreqUs);
            this.groupBoxSend.Controls.Add(this.numSendCount);
            this.groupBoxSend.Controls.Add(this.label1);
            this.groupBoxSend.Controls.Add(this.label2);
            this.groupBoxSend.Font = null;
            this.groupBoxSend.Name = ActivationGuard.GetProtectedString(330);
            this.groupBoxSend.TabStop = false;
            // 
            // numSendFreqUs
            // 
            this.numSendFreqUs.AccessibleDescription = null;
            this.numSendFreqUs.AccessibleName = null;
            resources.ApplyResources(this.numSendFreqUs, ActivationGuard.GetProtectedString(18352));
            this.numSendFreqUs.Font = null;
            this.numSendFreqUs.Maximum = new decimal(new int[] {
            1022,
            0,
            0,
            0});
            this.numSendFreqUs.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSendFreqUs.Name = ActivationGuard.GetProtectedString(18352);
            this.numSendFreqUs.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numSendCount
            // 
            this.numSendCount.AccessibleDescription = null;
            this.numSendCount.AccessibleName = null;
            resources.ApplyResources(this.numSendCount, ActivationGuard.GetProtectedString(18386));
            this.numSendCount.Font = null;
            this.numSendCount.Maximum = new decimal(new int[] {
            1022,
            0,
            0,
            0});
            this.numSendCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSendCount.Name = ActivationGuard.GetProtectedString(18386);
            this.numSendCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, ActivationGuard.GetProtectedString(200));
            this.label1.Font = null;
            this.label1.Name = ActivationGuard.GetProtectedString(200);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, ActivationGuard.GetProtectedString(272));
            this.label2.Font = null;
            this.label2.Name = ActivationGuard.GetProtectedString(272);
            // 
            // groupBoxRecv
            // 
            this.groupBoxRecv.AccessibleDescription = null;
            this.groupBoxRecv.AccessibleName = null;
            resources.ApplyResources(this.groupBoxRecv, ActivationGuard.GetProtectedString(3316));
            this.groupBoxRecv.BackgroundImage = null;
            this.groupBoxRecv.Controls.Add(this.label3);
            this.groupBoxRecv.Controls.Add(this.textBoxFilesum);
            this.groupBoxRecv.Controls.Add(this.cmbRecvFreame);
            this.groupBoxRecv.Controls.Add(this.label4);
            this.groupBoxRecv.Font = null;
            this.groupBoxRecv.Name = ActivationGuard.GetProtectedString(3316);
            this.groupBoxRecv.TabStop = false;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, ActivationGuard.GetProtectedString(3076));
            this.label3.Font = null;
            this.label3.Name = ActivationGuard.GetProtectedString(3076);
            // 
            // textBoxFilesum
            // 
            this.textBoxFilesum.AccessibleDescription = null;
            this.textBoxFilesum.AccessibleName = null;
            resources.ApplyResources(this.textBoxFilesum, ActivationGuard.GetProtectedString(254));
            this.textBoxFilesum.BackgroundImage = null;
            this.textBoxFilesum.Font = null;
            this.textBoxFilesum.Name = ActivationGuard.GetProtectedString(254);
            // 
            // cmbRecvFreame
            // 
            this.cmbRecvFreame.AccessibleDescription = null;
            this.cmbRecvFreame.AccessibleName = null;
            resources.ApplyResources(this.cmbRecvFreame, ActivationGuard.GetProtectedString(18416));
            this.cmbRecvFreame.BackgroundImage = null;
            this.cmbRecvFreame.DropDownHeight = 206;
            this.cmbRecvFreame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecvFreame.Font = null;
            this.cmbRecvFreame.FormattingEnabled = true;
            this.cmbRecvFreame.Name = ActivationGuard.GetProtectedString(18416);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, ActivationGuard.GetProtectedString(312));
            this.label4.Font = null;
            this.label4.Name = ActivationGuard.GetProtectedString(312);
            // 
            // ConfigCANForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBoxRecv);
            this.Controls.Add(this.groupBoxSend);
            this.Controls.Add(this.groupBoxNode);
            this.Font = null;
            this.Icon = null;
            this.Name = ActivationGuard.GetProtectedString(18450);
            this.Leave += new System.EventHandler(this.ConfigCANForm_Leave);
            this.contextMenuNode.ResumeLayout(false);
            this.groupBoxNode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGCan)).EndInit();
            this.groupBoxSend.ResumeLayout(false);
            this.groupBoxSend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSendFreqUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSendCount)).EndInit();
            this.groupBoxRecv.ResumeLayout(false);
            this.groupBoxRecv.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ContextMenuStrip contextMenuNode;
        private System.Windows.Forms.ToolStripMenuItem menuNodeAdd;
        private System.Windows.Forms.ToolStripMenuItem menuNodeDel;
        private System.Windows.Forms.GroupBox groupBoxNode;
        public System.Windows.Forms.DataGridView DGCan;
        private System.Windows.Forms.TreeView treeNode;
        private System.Windows.Forms.GroupBox groupBoxSend;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxRecv;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxFilesum;
        private System.Windows.Forms.ComboBox cmbRecvFreame;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numSendFreqUs;
        private System.Windows.Forms.NumericUpDown numSendCount;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
    }
}
