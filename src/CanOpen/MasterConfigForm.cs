/*
 * Dialog for the master settings held in CanOpen._UserConfListStruct. Load fills the controls from
 * it. OK validates every field and writes back only when all checks pass, and Cancel writes
 * nothing. GetInstance hands out one shared form and makes a new one only when none exists or the
 * previous one was disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;

namespace CanOpen
{
    /// <summary>
    /// CANopen主站配置：站号、主/从、波特率、同步COB-ID、同步周期、心跳时间（CanOpen._UserConfListStruct）
    /// </summary>
    public class MasterConfigForm : Form
    {
        /// <summary>
        /// Must be assigned before the form loads. Load and OK read their texts from it, and
        /// SDONodeForm also reads its error texts from it.
        /// </summary>
        public static MultiLanguage.LangMasterConfigFormStruct Lang;

        private static MasterConfigForm instance = null;

        private System.ComponentModel.IContainer components = null;
        private Label lblNodeID;
        private Label lblMode;
        private Label lblBaudRate;
        private Label lblCOB_ID;
        private Label lblSynchrCycle;
        private Label lblHeartBeatTime;
        private NumericUpDown nudNodeID;
        private ComboBox cbMode;
        private ComboBox cbBaudRate;
        private TextBox txtCOB_ID;
        private NumericUpDown nudSynchrCycle;
        private NumericUpDown nudHeartBeatTime;
        private Button btnOK;
        private Button btnCancel;

        //波特率选项，序号即CiA 301的波特率代码
        private static readonly string[] BaudRates = { "1000k", "800k", "500k", "250k", "125k", "-", "50k", "20k", "10k" };

        public static MasterConfigForm GetInstance()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new MasterConfigForm();
            }
            return instance;
        }

        private MasterConfigForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblNodeID = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblCOB_ID = new System.Windows.Forms.Label();
            this.lblSynchrCycle = new System.Windows.Forms.Label();
            this.lblHeartBeatTime = new System.Windows.Forms.Label();
            this.nudNodeID = new System.Windows.Forms.NumericUpDown();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.txtCOB_ID = new System.Windows.Forms.TextBox();
            this.nudSynchrCycle = new System.Windows.Forms.NumericUpDown();
            this.nudHeartBeatTime = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudNodeID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSynchrCycle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeartBeatTime)).BeginInit();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.lblNodeID.Location = new System.Drawing.Point(12, 15);
            this.lblNodeID.Size = new System.Drawing.Size(120, 20);
            this.lblNodeID.Text = "Node ID";
            this.lblMode.Location = new System.Drawing.Point(12, 45);
            this.lblMode.Size = new System.Drawing.Size(120, 20);
            this.lblMode.Text = "Mode";
            this.lblBaudRate.Location = new System.Drawing.Point(12, 75);
            this.lblBaudRate.Size = new System.Drawing.Size(120, 20);
            this.lblBaudRate.Text = "Baud rate";
            this.lblCOB_ID.Location = new System.Drawing.Point(12, 105);
            this.lblCOB_ID.Size = new System.Drawing.Size(120, 20);
            this.lblCOB_ID.Text = "SYNC COB-ID (hex)";
            this.lblSynchrCycle.Location = new System.Drawing.Point(12, 135);
            this.lblSynchrCycle.Size = new System.Drawing.Size(120, 20);
            this.lblSynchrCycle.Text = "SYNC cycle (ms)";
            this.lblHeartBeatTime.Location = new System.Drawing.Point(12, 165);
            this.lblHeartBeatTime.Size = new System.Drawing.Size(120, 20);
            this.lblHeartBeatTime.Text = "Heartbeat (ms)";
            // 
            // editors
            // 
            this.nudNodeID.Location = new System.Drawing.Point(140, 12);
            this.nudNodeID.Size = new System.Drawing.Size(120, 21);
            this.nudNodeID.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.nudNodeID.Name = "nudNodeID";
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.Location = new System.Drawing.Point(140, 42);
            this.cbMode.Size = new System.Drawing.Size(120, 20);
            this.cbMode.Name = "cbMode";
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.Location = new System.Drawing.Point(140, 72);
            this.cbBaudRate.Size = new System.Drawing.Size(120, 20);
            this.cbBaudRate.Name = "cbBaudRate";
            this.txtCOB_ID.Location = new System.Drawing.Point(140, 102);
            this.txtCOB_ID.Size = new System.Drawing.Size(120, 21);
            this.txtCOB_ID.Name = "txtCOB_ID";
            this.nudSynchrCycle.Location = new System.Drawing.Point(140, 132);
            this.nudSynchrCycle.Size = new System.Drawing.Size(120, 21);
            this.nudSynchrCycle.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudSynchrCycle.Name = "nudSynchrCycle";
            this.nudHeartBeatTime.Location = new System.Drawing.Point(140, 162);
            this.nudHeartBeatTime.Size = new System.Drawing.Size(120, 21);
            this.nudHeartBeatTime.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudHeartBeatTime.Name = "nudHeartBeatTime";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 200);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 200);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // MasterConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(276, 236);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblNodeID, this.lblMode, this.lblBaudRate, this.lblCOB_ID,
                this.lblSynchrCycle, this.lblHeartBeatTime, this.nudNodeID, this.cbMode, this.cbBaudRate, this.txtCOB_ID,
                this.nudSynchrCycle, this.nudHeartBeatTime, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MasterConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CANopen Master";
            this.Load += new System.EventHandler(this.MasterConfigForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudNodeID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSynchrCycle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeartBeatTime)).EndInit();
            this.ResumeLayout(false);
        }

        private void MasterConfigForm_Load(object sender, EventArgs e)
        {
            cbMode.Items.Clear();
            cbMode.Items.Add(Lang.Master);
            cbMode.Items.Add(Lang.Slave);
            cbBaudRate.Items.Clear();
            cbBaudRate.Items.AddRange(BaudRates);

            UserConfListStruct conf = CanOpen._UserConfListStruct;
            // NumericUpDown.Value throws outside Minimum..Maximum, so stored values are clamped to
            // 0..127 (and 0..65535 below) first.
            nudNodeID.Value = Math.Min(Math.Max(conf.NodeID, 0), 127);
            // A stored 1 selects the second item and any other value selects the first; OK stores
            // the selected index back, so 0 and 1 round-trip.
            cbMode.SelectedIndex = conf.IsMaster == 1 ? 1 : 0;
            // A code outside the list falls back to index 4, "125k".
            cbBaudRate.SelectedIndex = conf.BaudRate >= 0 && conf.BaudRate < BaudRates.Length ? conf.BaudRate : 4;
            txtCOB_ID.Text = conf.COB_ID.ToString("X");
            nudSynchrCycle.Value = Math.Min(Math.Max(conf.SynchrCycle, 0), 65535);
            nudHeartBeatTime.Value = Math.Min(Math.Max(conf.HeartBeatTime, 0), 65535);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int nodeID = (int)nudNodeID.Value;
            // The box shows the value as hex without a prefix, so "0x" is added back before
            // parsing.
            int cobID = NodeConfig.StrToInt("0x" + txtCOB_ID.Text.Trim());
            if (nodeID < 1)
            {
                MessageBox.Show(Lang.NodeIDSetErr);
                return;
            }
            // The node ID must differ from every entry in _NodeList; a null list skips this check.
            if (CanOpen._UserConfListStruct._NodeList != null
                && CanOpen._UserConfListStruct._NodeList.Exists(delegate(NodeList x) { return x.NodeID == nodeID; }))
            {
                MessageBox.Show(Lang.NodeID + " " + nodeID.ToString() + " " + Lang.Used);
                return;
            }
            // Limited to 1..0x7FF, the 11-bit CAN identifier range.
            if (cobID < 1 || cobID > 0x7FF)
            {
                MessageBox.Show(Lang.COB_ID_SetErr);
                return;
            }
            if (nudSynchrCycle.Value < 1)
            {
                MessageBox.Show(Lang.SynchCycleSetErr);
                return;
            }
            if (nudHeartBeatTime.Value < 1)
            {
                MessageBox.Show(Lang.MasterTimeSetErr);
                return;
            }
            // Reached only after every check passed. Each failed check returns with the form still
            // open and nothing written.
            CanOpen._UserConfListStruct.NodeID = nodeID;
            CanOpen._UserConfListStruct.IsMaster = cbMode.SelectedIndex;
            // The "-" placeholder at index 5 is stored as 4 (125k), so that position is never
            // saved as a code.
            CanOpen._UserConfListStruct.BaudRate = cbBaudRate.SelectedIndex == 5 ? 4 : cbBaudRate.SelectedIndex;
            CanOpen._UserConfListStruct.COB_ID = cobID;
            CanOpen._UserConfListStruct.SynchrCycle = (int)nudSynchrCycle.Value;
            CanOpen._UserConfListStruct.HeartBeatTime = (int)nudHeartBeatTime.Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
