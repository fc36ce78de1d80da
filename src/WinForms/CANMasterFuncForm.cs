/*
 * Dialog that lists CANopen slave nodes and explains why the node at CANListItem failed. Load
 * fills the list, selects that row and picks the first matching message in this order: no
 * CanOInfo, node ID outside 1..127, an ID already used, and otherwise too few PDOs. Configure
 * opens the CANopen configuration dialog and closes this one with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CanOpen;
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 下载前CANopen检查不通过时显示从站列表，选中出错的从站；“配置”打开CANopen网络配置窗口
    /// </summary>
    public class CANMasterFuncForm : Form
    {
        private List<NodeList> thisNodeList;
        /// <summary>
        /// Index into thisNodeList of the node to select; if it is out of range, no row is selected
        /// and no message is shown.
        /// </summary>
        private int thisItem;
        private PLC thisPLC;

        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private ListView lvNodes;
        private ColumnHeader chNodeID;
        private ColumnHeader chProductName;
        private Button btnConfig;
        private Button btnCancel;

        public CANMasterFuncForm(List<NodeList> CANopenList, int CANListItem, PLC mPLC)
        {
            InitializeComponent();
            thisNodeList = CANopenList;
            thisItem = CANListItem;
            thisPLC = mPLC;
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lvNodes = new System.Windows.Forms.ListView();
            this.chNodeID = new System.Windows.Forms.ColumnHeader();
            this.chProductName = new System.Windows.Forms.ColumnHeader();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Size = new System.Drawing.Size(336, 36);
            this.lblMessage.Name = "lblMessage";
            // 
            // lvNodes
            // 
            this.chNodeID.Text = "Node ID";
            this.chNodeID.Width = 80;
            this.chProductName.Text = "Product";
            this.chProductName.Width = 230;
            this.lvNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chNodeID, this.chProductName });
            this.lvNodes.FullRowSelect = true;
            this.lvNodes.HideSelection = false;
            this.lvNodes.Location = new System.Drawing.Point(12, 48);
            this.lvNodes.MultiSelect = false;
            this.lvNodes.Name = "lvNodes";
            this.lvNodes.Size = new System.Drawing.Size(336, 160);
            this.lvNodes.View = System.Windows.Forms.View.Details;
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(192, 218);
            this.btnConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Text = "Configure";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(273, 218);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // CANMasterFuncForm
            // 
            this.AcceptButton = this.btnConfig;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 252);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblMessage, this.lvNodes, this.btnConfig, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CANMasterFuncForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CANopen";
            this.Load += new System.EventHandler(this.CANMasterFuncForm_Load);
            this.ResumeLayout(false);
        }

        private void CANMasterFuncForm_Load(object sender, EventArgs e)
        {
            LangCanOpenStruct lang = new LangCanOpenStruct();
            // The list is rebuilt from scratch each time the form loads.
            lvNodes.Items.Clear();
            if (thisNodeList != null)
            {
                foreach (NodeList node in thisNodeList)
                {
                    ListViewItem item = new ListViewItem(node.NodeID.ToString());
                    item.SubItems.Add(node.UserProductName);
                    lvNodes.Items.Add(item);
                }
            }
            if (thisItem >= 0 && thisItem < lvNodes.Items.Count)
            {
                lvNodes.Items[thisItem].Selected = true;
                lvNodes.EnsureVisible(thisItem);
                NodeList node = thisNodeList[thisItem];
                // An ID counts as used if an earlier node has it (FindIndex returns the first
                // match) or if it equals the PLC's own NodeID. With IDs 5,5 and item 1 the used
                // message appears; with item 0 it does not.
                if (node.CanOInfo == null)
                    lblMessage.Text = lang.NoFile_EDS;
                else if (node.NodeID < 1 || node.NodeID > 127)
                    lblMessage.Text = MasterConfigForm.Lang.NodeIDValue;
                else if (thisNodeList.FindIndex(delegate(NodeList x) { return x.NodeID == node.NodeID; }) != thisItem || node.NodeID == thisPLC.UserConfList.NodeID)
                    lblMessage.Text = MasterConfigForm.Lang.NodeID + " " + node.NodeID.ToString() + " " + MasterConfigForm.Lang.Used;
                else
                    lblMessage.Text = lang.PDO_NotEnough;
            }
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // The result is OK whatever the configuration dialog returns.
            global::CanOpen.CanOpen.GetInstance(thisPLC, false).ShowDialog();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
