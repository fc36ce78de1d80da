/*
 * Dialog that adds or replaces one SDONode in an SDOObjects list. GetInstance stores the list, the
 * mode and the edit position in statics that Load and OK read, so it must be called before each
 * showing. Index, sub-index and data are shown and typed as hex. Data is kept as a low-byte-first
 * array of the chosen length.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CanOpen
{
    /// <summary>
    /// 添加或修改一条从站启动时写入的SDO：索引、子索引、数据长度（1~4字节）、数据
    /// </summary>
    public class SDONodeForm : Form
    {
        private static SDONodeForm instance = null;
        private static SDOObjects thisSDOObjects = null;
        private static bool IsAdd;
        /// <summary>
        /// Used only when IsAdd is false, and must then be a valid position in SDONodeList.
        /// </summary>
        private static int EditIndex;

        private System.ComponentModel.IContainer components = null;
        private Label lblIndex;
        private Label lblSubIndex;
        private Label lblDataLength;
        private Label lblData;
        private TextBox txtIndex;
        private TextBox txtSubIndex;
        private ComboBox cbDataLength;
        private TextBox txtData;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// pIsAdd为true时添加，否则修改SDONodeList[pIndex]
        /// </summary>
        public static SDONodeForm GetInstance(SDOObjects pSDOObjects, bool pIsAdd, int pIndex)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new SDONodeForm();
            }
            thisSDOObjects = pSDOObjects;
            IsAdd = pIsAdd;
            EditIndex = pIndex;
            return instance;
        }

        private SDONodeForm()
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
            this.lblIndex = new System.Windows.Forms.Label();
            this.lblSubIndex = new System.Windows.Forms.Label();
            this.lblDataLength = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.txtIndex = new System.Windows.Forms.TextBox();
            this.txtSubIndex = new System.Windows.Forms.TextBox();
            this.cbDataLength = new System.Windows.Forms.ComboBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.lblIndex.Location = new System.Drawing.Point(12, 15);
            this.lblIndex.Size = new System.Drawing.Size(110, 20);
            this.lblIndex.Text = "Index (hex)";
            this.lblSubIndex.Location = new System.Drawing.Point(12, 45);
            this.lblSubIndex.Size = new System.Drawing.Size(110, 20);
            this.lblSubIndex.Text = "Sub-index (hex)";
            this.lblDataLength.Location = new System.Drawing.Point(12, 75);
            this.lblDataLength.Size = new System.Drawing.Size(110, 20);
            this.lblDataLength.Text = "Length (bytes)";
            this.lblData.Location = new System.Drawing.Point(12, 105);
            this.lblData.Size = new System.Drawing.Size(110, 20);
            this.lblData.Text = "Data (hex)";
            // 
            // editors
            // 
            this.txtIndex.Location = new System.Drawing.Point(130, 12);
            this.txtIndex.Size = new System.Drawing.Size(100, 21);
            this.txtIndex.Name = "txtIndex";
            this.txtSubIndex.Location = new System.Drawing.Point(130, 42);
            this.txtSubIndex.Size = new System.Drawing.Size(100, 21);
            this.txtSubIndex.Name = "txtSubIndex";
            this.cbDataLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataLength.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.cbDataLength.Location = new System.Drawing.Point(130, 72);
            this.cbDataLength.Size = new System.Drawing.Size(100, 20);
            this.cbDataLength.Name = "cbDataLength";
            this.txtData.Location = new System.Drawing.Point(130, 102);
            this.txtData.Size = new System.Drawing.Size(100, 21);
            this.txtData.Name = "txtData";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(74, 140);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(155, 140);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // SDONodeForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(246, 176);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblIndex, this.lblSubIndex, this.lblDataLength,
                this.lblData, this.txtIndex, this.txtSubIndex, this.cbDataLength, this.txtData, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SDONodeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SDO";
            this.Load += new System.EventHandler(this.SDONodeForm_Load);
            this.ResumeLayout(false);
        }

        private void SDONodeForm_Load(object sender, EventArgs e)
        {
            if (IsAdd)
            {
                txtIndex.Text = "";
                txtSubIndex.Text = "0";
                // Defaults for a new entry: 4 bytes (item 3), sub-index 0, data 0.
                cbDataLength.SelectedIndex = 3;
                txtData.Text = "0";
                return;
            }
            SDONode node = thisSDOObjects.SDONodeList[EditIndex];
            int value = 0;
            // Rebuilds the value from the highest byte down: Data {0x34, 0x12} with length 2 gives
            // 0x12, then 0x1234. A 4-byte value with the top bit set makes the int negative, but
            // "X" still prints all eight digits, e.g. FFFFFFFF.
            for (int i = node.DataLength - 1; i >= 0; i--) value = (value << 8) | node.Data[i];
            txtIndex.Text = node.Index.ToString("X4");
            txtSubIndex.Text = node.SubIndex.ToString("X2");
            cbDataLength.SelectedIndex = node.DataLength - 1;
            txtData.Text = value.ToString("X");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int index, subIndex;
            long value;
            System.Globalization.NumberStyles hex = System.Globalization.NumberStyles.HexNumber;
            // HexNumber accepts bare hex digits only, so "0x" is rejected. Index must be 1..FFFF
            // and sub-index 0..FF.
            if (!int.TryParse(txtIndex.Text.Trim(), hex, null, out index) || index < 1 || index > 0xFFFF
                || !int.TryParse(txtSubIndex.Text.Trim(), hex, null, out subIndex) || subIndex < 0 || subIndex > 0xFF)
            {
                MessageBox.Show(MasterConfigForm.Lang.SetErr);
                return;
            }
            int length = cbDataLength.SelectedIndex + 1;
            // With no selection, SelectedIndex is -1, which gives length 0 and is rejected here.
            if (length < 1)
            {
                MessageBox.Show(MasterConfigForm.Lang.LenSetErr);
                return;
            }
            // The value must fit the chosen length: with 2 bytes anything from 0x10000 up is
            // rejected. Parsing into a long lets FFFFFFFF pass for 4 bytes.
            if (!long.TryParse(txtData.Text.Trim(), hex, null, out value) || value >= (1L << (8 * length)))
            {
                MessageBox.Show(MasterConfigForm.Lang.DataSetErr);
                return;
            }
            SDONode node = new SDONode();
            node.Index = index;
            node.SubIndex = subIndex;
            node.DataLength = length;
            node.Data = new byte[length];
            // For example, 0x1234 with length 2 gives Data {0x34, 0x12}.
            for (int i = 0; i < length; i++) node.Data[i] = (byte)(value >> (8 * i));       //低字节在前
            // Editing replaces the list entry with the new SDONode object instead of changing the
            // old one.
            if (IsAdd)
                thisSDOObjects.SDONodeList.Add(node);
            else
                thisSDOObjects.SDONodeList[EditIndex] = node;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
