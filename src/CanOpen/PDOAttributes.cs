/*
 * Dialog for one PDO's communication parameters. GetInstance stores the target in the static
 * thisPDO, so it must be called before each showing. Load copies the four values into text boxes,
 * and OK writes them back only if every field passes validation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;

namespace CanOpen
{
    /// <summary>
    /// 一个PDO的通讯参数：COB-ID、传输类型、禁止时间、事件时间（EDS里没有的参数为-1，不可编辑）
    /// </summary>
    public class PDOAttributes : Form
    {
        private static PDOAttributes instance = null;
        /// <summary>
        /// Shared by every use of the single form instance; the last GetInstance call decides which
        /// PDO is edited.
        /// </summary>
        private static PDOObjects thisPDO = null;
        private static LangPDOAttributesStruct mLang;

        private System.ComponentModel.IContainer components = null;
        private Label lblCOB_ID;
        private Label lblTrnmsonType;
        private Label lblInhibitTime;
        private Label lblEventTime;
        private TextBox txtCOB_ID;
        private TextBox txtTrnmsonType;
        private TextBox txtInhibitTime;
        private TextBox txtEventTime;
        private Button btnOK;
        private Button btnCancel;

        public static PDOAttributes GetInstance(PDOObjects pPDOObjects)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new PDOAttributes();
            }
            thisPDO = pPDOObjects;
            return instance;
        }

        private PDOAttributes()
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
            this.lblCOB_ID = new System.Windows.Forms.Label();
            this.lblTrnmsonType = new System.Windows.Forms.Label();
            this.lblInhibitTime = new System.Windows.Forms.Label();
            this.lblEventTime = new System.Windows.Forms.Label();
            this.txtCOB_ID = new System.Windows.Forms.TextBox();
            this.txtTrnmsonType = new System.Windows.Forms.TextBox();
            this.txtInhibitTime = new System.Windows.Forms.TextBox();
            this.txtEventTime = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.lblCOB_ID.Location = new System.Drawing.Point(12, 15);
            this.lblCOB_ID.Size = new System.Drawing.Size(130, 20);
            this.lblCOB_ID.Text = "COB-ID (hex)";
            this.lblTrnmsonType.Location = new System.Drawing.Point(12, 45);
            this.lblTrnmsonType.Size = new System.Drawing.Size(130, 20);
            this.lblTrnmsonType.Text = "Transmission type";
            this.lblInhibitTime.Location = new System.Drawing.Point(12, 75);
            this.lblInhibitTime.Size = new System.Drawing.Size(130, 20);
            this.lblInhibitTime.Text = "Inhibit time (100us)";
            this.lblEventTime.Location = new System.Drawing.Point(12, 105);
            this.lblEventTime.Size = new System.Drawing.Size(130, 20);
            this.lblEventTime.Text = "Event timer (ms)";
            // 
            // text boxes
            // 
            this.txtCOB_ID.Location = new System.Drawing.Point(150, 12);
            this.txtCOB_ID.Size = new System.Drawing.Size(100, 21);
            this.txtCOB_ID.Name = "txtCOB_ID";
            this.txtTrnmsonType.Location = new System.Drawing.Point(150, 42);
            this.txtTrnmsonType.Size = new System.Drawing.Size(100, 21);
            this.txtTrnmsonType.Name = "txtTrnmsonType";
            this.txtInhibitTime.Location = new System.Drawing.Point(150, 72);
            this.txtInhibitTime.Size = new System.Drawing.Size(100, 21);
            this.txtInhibitTime.Name = "txtInhibitTime";
            this.txtEventTime.Location = new System.Drawing.Point(150, 102);
            this.txtEventTime.Size = new System.Drawing.Size(100, 21);
            this.txtEventTime.Name = "txtEventTime";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(94, 140);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(175, 140);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // PDOAttributes
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(266, 176);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblCOB_ID, this.lblTrnmsonType, this.lblInhibitTime,
                this.lblEventTime, this.txtCOB_ID, this.txtTrnmsonType, this.txtInhibitTime, this.txtEventTime, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PDOAttributes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDO";
            this.Load += new System.EventHandler(this.PDOAttributes_Load);
            this.ResumeLayout(false);
        }

        private void PDOAttributes_Load(object sender, EventArgs e)
        {
            txtCOB_ID.Text = thisPDO.COB_ID.ToString("X");
            txtTrnmsonType.Text = thisPDO.TrnmsonType.ToString();
            txtInhibitTime.Text = thisPDO.InhibitTime.ToString();
            txtEventTime.Text = thisPDO.EventTime.ToString();
            // A -1 marker disables the box; its value is still displayed.
            txtInhibitTime.Enabled = thisPDO.eInhibitTime != -1;
            txtEventTime.Enabled = thisPDO.eEventTime != -1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int cobID = NodeConfig.StrToInt("0x" + txtCOB_ID.Text.Trim());
            // The box holds hex without a prefix. The limits are 0x180 + node 1 and 0x500 + node
            // 0x7F.
            if (cobID < 0x181 || cobID > 0x57F)
            {
                MessageBox.Show(mLang.COB_ID_ValueRange);
                return;
            }
            int trnmsonType, inhibitTime, eventTime;
            // All three boxes must parse as decimal integers, even disabled ones. Range checks
            // apply only to enabled boxes, so a disabled box's value (e.g. -1) is written back
            // unchanged. Transmission type must be 0..255, and the times 0..65535.
            if (!int.TryParse(txtTrnmsonType.Text, out trnmsonType) || trnmsonType < 0 || trnmsonType > 255
                || !int.TryParse(txtInhibitTime.Text, out inhibitTime) || (txtInhibitTime.Enabled && (inhibitTime < 0 || inhibitTime > 65535))
                || !int.TryParse(txtEventTime.Text, out eventTime) || (txtEventTime.Enabled && (eventTime < 0 || eventTime > 65535)))
            {
                MessageBox.Show(mLang.IsUint);
                return;
            }
            thisPDO.COB_ID = cobID;
            thisPDO.TrnmsonType = trnmsonType;
            thisPDO.InhibitTime = inhibitTime;
            thisPDO.EventTime = eventTime;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
