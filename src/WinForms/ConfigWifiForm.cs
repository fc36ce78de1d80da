/*
 * Reads and writes the WiFi module's network name and password as one 64-byte block through the
 * PLC's Comms.WriteWifi, and restarts the module with WriteWifi_r. GetInstance sets the static PLC
 * that all three actions use, so it must be called first. Results are shown in lblStatus.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// PLC配置的WiFi模块页面：网络名称和密码，读出/设置（PlcConfigForm的读取/写入按钮），重启模块（本页按钮）
    /// 模块参数64字节：名称32字节、密码32字节，不足补0；WriteWifi发送n字节并回读参数，WriteWifi_r重启模块
    /// </summary>
    public class ConfigWifiForm : Form
    {
        private const int ParamLen = 64;                    // 模块参数长度
        /// <summary>
        /// Reply length passed to both WriteWifi calls and to WriteWifi_r: 64 parameter bytes plus
        /// 5, which gives 69.
        /// </summary>
        private const byte RecvLen = ParamLen + 5;          // 应答总长
        private static MultiLanguage.LangConfigWifiFormStruct Lang = MultiLanguage.LangConfigWifiForm;
        private static ConfigWifiForm _instance = null;
        private static PLC _plc = null;

        private Label lblSSID;
        private Label lblPassword;
        private TextBox txtSSID;
        private TextBox txtPassword;
        private Button btnReboot;
        private Label lblStatus;

        public static ConfigWifiForm GetInstance(PLC mPLC)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new ConfigWifiForm();
            }
            _plc = mPLC;
            return _instance;
        }

        public ConfigWifiForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSSID = new Label();
            this.lblPassword = new Label();
            this.txtSSID = new TextBox();
            this.txtPassword = new TextBox();
            this.btnReboot = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.lblSSID.Location = new System.Drawing.Point(12, 15);
            this.lblSSID.Size = new System.Drawing.Size(110, 20);
            this.lblSSID.Text = "Network name";
            this.txtSSID.Location = new System.Drawing.Point(130, 12);
            this.txtSSID.MaxLength = 32;
            this.txtSSID.Size = new System.Drawing.Size(180, 20);
            this.lblPassword.Location = new System.Drawing.Point(12, 45);
            this.lblPassword.Size = new System.Drawing.Size(110, 20);
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new System.Drawing.Point(130, 42);
            this.txtPassword.MaxLength = 32;
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.btnReboot.Location = new System.Drawing.Point(130, 72);
            this.btnReboot.Size = new System.Drawing.Size(110, 26);
            this.btnReboot.Text = "Restart module";
            this.btnReboot.Click += new EventHandler(this.btnReboot_Click);
            this.lblStatus.Location = new System.Drawing.Point(12, 108);
            this.lblStatus.Size = new System.Drawing.Size(300, 20);
            this.ClientSize = new System.Drawing.Size(325, 133);
            this.Controls.Add(this.lblSSID);
            this.Controls.Add(this.txtSSID);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnReboot);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigWifiForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        //读模块参数
        public bool ReadDataFromPLC()
        {
            byte[] buf = new byte[0];
            // Sends a zero-length payload; on success, buf is read as the name in bytes 0-31 and
            // the password in bytes 32-63.
            if (_plc.Comms.WriteWifi(RecvLen, 0, ref buf) != ErrCodeEnum.OK)
            {
                lblStatus.Text = Lang.ReadFail;
                return false;
            }
            // Trailing zero padding is trimmed, so a slot holding "Shop" followed by 28 zero bytes
            // is shown as "Shop".
            txtSSID.Text = Encoding.ASCII.GetString(buf, 0, 32).TrimEnd('\0');
            txtPassword.Text = Encoding.ASCII.GetString(buf, 32, 32).TrimEnd('\0');
            lblStatus.Text = "";
            return true;
        }

        //设置模块参数
        public bool WriteDataToPLC()
        {
            // The buffer starts zero-filled, so shorter texts are padded. The 32-character
            // MaxLength keeps each ASCII text inside its own slot, and non-ASCII characters are
            // encoded as '?'.
            byte[] buf = new byte[ParamLen];
            Encoding.ASCII.GetBytes(txtSSID.Text, 0, txtSSID.Text.Length, buf, 0);
            Encoding.ASCII.GetBytes(txtPassword.Text, 0, txtPassword.Text.Length, buf, 32);
            if (_plc.Comms.WriteWifi(RecvLen, ParamLen, ref buf) != ErrCodeEnum.OK)
            {
                lblStatus.Text = Lang.Fail;
                return false;
            }
            lblStatus.Text = Lang.WriteSucc;
            return true;
        }

        //重启模块
        private void btnReboot_Click(object sender, EventArgs e)
        {
            byte[] buf = new byte[0];
            lblStatus.Text = _plc.Comms.WriteWifi_r(RecvLen, 0, ref buf) == ErrCodeEnum.OK ? Lang.RebootSucc : Lang.RebootFail;
        }
    }
}
