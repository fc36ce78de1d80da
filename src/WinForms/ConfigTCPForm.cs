/*
 * Shows the PLC's Ethernet address, subnet mask and gateway as dotted text, and moves them to and
 * from twelve consecutive PLC registers through the static PLC's Comms object. GetInstance must
 * run before ReadDataFromPLC or WriteDataToPLC, because only GetInstance sets the PLC they use.
 * Each outcome is reported in lblStatus.
 */
using System;
using System.Net;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// PLC配置的以太网页面：PLC的IP地址、子网掩码、网关，读出/写入PLC（PlcConfigForm的读取/写入按钮）
    /// 12个寄存器自0x6B00起，每个寄存器一个字节：IP a.b.c.d、掩码、网关
    /// </summary>
    public class ConfigTCPForm : Form
    {
        private const int IPAddr = 0x6B00;                  // 参数寄存器首地址
        private static MultiLanguage.LangConfigTCPFormStruct Lang = MultiLanguage.LangConfigTCPForm;
        private static ConfigTCPForm _instance = null;
        private static PLC _plc = null;

        private Label lblIP;
        private Label lblMask;
        private Label lblGateway;
        private TextBox txtIP;
        private TextBox txtMask;
        private TextBox txtGateway;
        private Label lblStatus;

        /// <summary>
        /// One form is reused until it is disposed, but the PLC is rebound on every call, so the
        /// latest caller's PLC is the one used.
        /// </summary>
        public static ConfigTCPForm GetInstance(PLC mPLC)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new ConfigTCPForm();
            }
            _plc = mPLC;
            return _instance;
        }

        public ConfigTCPForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblIP = new Label();
            this.lblMask = new Label();
            this.lblGateway = new Label();
            this.txtIP = new TextBox();
            this.txtMask = new TextBox();
            this.txtGateway = new TextBox();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.lblIP.Location = new System.Drawing.Point(12, 15);
            this.lblIP.Size = new System.Drawing.Size(110, 20);
            this.lblIP.Text = "IP address";
            this.txtIP.Location = new System.Drawing.Point(130, 12);
            this.txtIP.Size = new System.Drawing.Size(140, 20);
            this.lblMask.Location = new System.Drawing.Point(12, 45);
            this.lblMask.Size = new System.Drawing.Size(110, 20);
            this.lblMask.Text = "Subnet mask";
            this.txtMask.Location = new System.Drawing.Point(130, 42);
            this.txtMask.Size = new System.Drawing.Size(140, 20);
            this.lblGateway.Location = new System.Drawing.Point(12, 75);
            this.lblGateway.Size = new System.Drawing.Size(110, 20);
            this.lblGateway.Text = "Gateway";
            this.txtGateway.Location = new System.Drawing.Point(130, 72);
            this.txtGateway.Size = new System.Drawing.Size(140, 20);
            this.lblStatus.Location = new System.Drawing.Point(12, 105);
            this.lblStatus.Size = new System.Drawing.Size(260, 20);
            this.ClientSize = new System.Drawing.Size(285, 130);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.lblMask);
            this.Controls.Add(this.txtMask);
            this.Controls.Add(this.lblGateway);
            this.Controls.Add(this.txtGateway);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigTCPForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        //读IP设置
        public bool ReadDataFromPLC()
        {
            short[] v;
            if (_plc.Comms.ReadPLCReg(IPAddr, 12, out v) != ErrCodeEnum.OK)
            {
                lblStatus.Text = Lang.ReadFail;
                return false;
            }
            txtIP.Text = v[0] + "." + v[1] + "." + v[2] + "." + v[3];
            txtMask.Text = v[4] + "." + v[5] + "." + v[6] + "." + v[7];
            txtGateway.Text = v[8] + "." + v[9] + "." + v[10] + "." + v[11];
            lblStatus.Text = Lang.ReadSucc;
            return true;
        }

        //写IP设置，格式错误时不写
        public bool WriteDataToPLC()
        {
            short[] v = new short[12];
            TextBox[] boxes = { txtIP, txtMask, txtGateway };
            for (int i = 0; i < boxes.Length; i++)
            {
                string[] parts = boxes[i].Text.Trim().Split('.');
                IPAddress ip;
                // IPAddress.TryParse also accepts short forms such as "10.1", so the four-part
                // split check rejects those. The first bad box gets focus, and nothing is written.
                if (parts.Length != 4 || !IPAddress.TryParse(boxes[i].Text.Trim(), out ip))
                {
                    boxes[i].Focus();
                    lblStatus.Text = Lang.IPSetErr;
                    return false;
                }
                byte[] b = ip.GetAddressBytes();
                for (int j = 0; j < 4; j++) v[i * 4 + j] = b[j];
            }
            if (_plc.Comms.WritePLCReg(IPAddr, v.Length, v) != ErrCodeEnum.OK)
            {
                lblStatus.Text = Lang.WriteFail;
                return false;
            }
            lblStatus.Text = Lang.WriteSucc;
            return true;
        }
    }
}
