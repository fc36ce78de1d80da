/*
 * Provides a dialog for entering an IP address and port, connecting a shared static client socket
 * to it, and showing the firmware details reported by the PLC. GetInstance hands out one cached
 * form and builds a new one once the old one is disposed. On load, the form switches the local
 * communication mode to TCP, pauses status polling and monitoring, creates a fresh PLC object and
 * fills in the last used address. On closing, it resumes polling and monitoring. ReadMessage uses
 * the PLC object created on load, so it can only run after the form has loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.WinForms;
using System.Net.Sockets;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.Communication.TCP
{
    public class TCPForm : System.Windows.Forms.Form
    {
        private static TCPForm _tcpForm = null;
        /// <summary>
        /// Static, so an open connection is shared by every instance and outlives a closed form.
        /// </summary>
        public static ClientSocketClass ClientSocket = new ClientSocketClass();
        /// <summary>
        /// Assigned in TCPForm_Load; ReadMessage dereferences it, so it is null until the first
        /// load.
        /// </summary>
        private static PLC plc = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCPForm));
            this.btn_Connect = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.label_Status = new System.Windows.Forms.Label();
            this.label_Info = new System.Windows.Forms.Label();
            this.textBox_IP = new System.Windows.Forms.TextBox();
            this.numericUpDown_Port = new System.Windows.Forms.NumericUpDown();
            this.Label_Port = new System.Windows.Forms.Label();
            this.Label_IP = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Port)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Connect
            // 
            resources.ApplyResources(this.btn_Connect, "btn_Connect");
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.cmdConnect_Click);
            // 
            // btn_Close
            // 
            resources.ApplyResources(this.btn_Close, "btn_Close");
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label_Status
            // 
            resources.ApplyResources(this.label_Status, "label_Status");
            this.label_Status.Name = "label_Status";
            // 
            // label_Info
            // 
            resources.ApplyResources(this.label_Info, "label_Info");
            this.label_Info.Name = "label_Info";
            // 
            // textBox_IP
            // 
            resources.ApplyResources(this.textBox_IP, "textBox_IP");
            this.textBox_IP.Name = "textBox_IP";
            // 
            // numericUpDown_Port
            // 
            resources.ApplyResources(this.numericUpDown_Port, "numericUpDown_Port");
            this.numericUpDown_Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_Port.Name = "numericUpDown_Port";
            this.numericUpDown_Port.Value = new decimal(new int[] {
            2020,
            0,
            0,
            0});
            // 
            // Label_Port
            // 
            resources.ApplyResources(this.Label_Port, "Label_Port");
            this.Label_Port.Name = "Label_Port";
            // 
            // Label_IP
            // 
            resources.ApplyResources(this.Label_IP, "Label_IP");
            this.Label_IP.Name = "Label_IP";
            // 
            // TCPForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Label_IP);
            this.Controls.Add(this.Label_Port);
            this.Controls.Add(this.numericUpDown_Port);
            this.Controls.Add(this.textBox_IP);
            this.Controls.Add(this.label_Info);
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Connect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TCPForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.TCPForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TCPForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Port)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Button btn_Connect;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Label label_Info;
        private System.Windows.Forms.TextBox textBox_IP;
        private System.Windows.Forms.NumericUpDown numericUpDown_Port;
        private System.Windows.Forms.Label Label_Port;
        private System.Windows.Forms.Label Label_IP;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Remembers the last address used by this instance; an empty IP at load means the saved
        /// settings have not been read yet.
        /// </summary>
        private string IP;
        private int Port;

        /// <summary>
        /// Returns the cached form, replacing it only when there is none or it has been disposed.
        /// </summary>
        public static TCPForm GetInstance() {
            if(_tcpForm == null || _tcpForm.IsDisposed) {
                _tcpForm = new TCPForm();
            }
            return _tcpForm;
        }

        public TCPForm() {
            this.components = null;
            this.IP = "";
            this.InitializeComponent();
        }

        private void cmdConnect_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            this.btn_Connect.Enabled = false;
            this.label_Status.Text = "";
            this.label_Info.Text = "";

            bool IsConnect = false;
            string sIP = this.textBox_IP.Text;
            int iPort = (int)this.numericUpDown_Port.Value;

            // With an unchanged address and an open socket, a successful read skips reconnecting;
            // a failed read falls through to Conn. A changed address is stored and always
            // reconnects.
            if (sIP == IP && iPort == Port)
            {
                if (ClientSocket.IsOpening())               //如果已经是开启的,则只需读取一次信息
                {
                    IsConnect = this.ReadMessage();
                }
            }
            else
            {
                IP = sIP;
                Port = iPort;
            }

            if (!IsConnect)
            {
                if (ClientSocket.Conn(IP, Port))          //连接TCP服务端
                {
                    // The result is ignored because ReadMessage already sets both labels itself.
                    ReadMessage();          //读取服务端消息
                }
                else
                {
                    label_Status.Text = MultiLanguage.PLCSelfUpdata.ConnFailed;
                    label_Info.Text = "";
                }
            }
            // Saved whether or not the connection succeeded; the ushort cast fits because the port
            // box tops out at 65535.
            Properties.Settings.Default.IP = IP;
            Properties.Settings.Default.Port = (ushort)Port;
            Properties.Settings.Default.Save();//Save params

            this.btn_Connect.Enabled = true;
        }
        /// <summary>
        /// 读取服务端消息
        /// </summary>
        private bool ReadMessage() {
            ErrCodeEnum Err = plc.Comms.CheckPLC(false, false);
            if(Err == ErrCodeEnum.OK) {
                // Copies the model number to the project's active PLC, if there is one.
                if (PLCProject._ActivePLC != null) PLCProject._ActivePLC.VerInfo.FWInfo.CurFWModelNo = plc.VerInfo.FWInfo.CurFWModelNo;
                this.label_Status.Text = MultiLanguage.LangSetComPortForm.ConnectPLCSucc;
                // Each 16-bit number prints as high byte, then low byte, e.g. 0x0203 shows as
                // "2-3".
                this.label_Info.Text = plc.VerInfo.FWInfo.CurFWVerMes + ", S/N: " +
                    ((byte)(plc.VerInfo.FWInfo.CurFWSerialNo >> 8)) + "-" +
                    ((byte)(plc.VerInfo.FWInfo.CurFWSerialNo)) + ", S/N: " +
                    ((byte)(plc.VerInfo.FWInfo.CurFWModelNo >> 8)) + "-" +
                    ((byte)(plc.VerInfo.FWInfo.CurFWModelNo)) + ", S/N: " +
                    plc.VerInfo.FWInfo.CurSysFWVerNo;
                return true;
            }
            else {
                this.label_Status.Text = MultiLanguage.ErrString(Err);
                this.label_Info.Text = "";
                return false;
            }
        }
        private void cmdClose_Click(System.Object eventSender, System.EventArgs eventArgs) {
            this.Close();
        }

        private void TCPForm_Load(object sender, EventArgs e)
        {
            this.label_Status.Text = "";
            this.label_Info.Text = "";
            Modbus.LocalCommMode = CommModeEnum.TCP;
            MainForm.GetInstance().ShowSBarCommMode();             //切换底部通信状态栏
           
            plc = new PLC("TCP.PLC_T0");
            // Status polling and monitoring are paused for as long as the dialog is open,
            // presumably so they don't compete for the link; FormClosing resumes them.
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(false);
            PLCProject.PauseMoni();
            // Port is loaded from settings only together with IP, on the first load of this
            // instance.
            if (IP == null || IP == "")             //如果当前为默认值
            {
                IP = Properties.Settings.Default.IP;        //设这次连接之前的IP为默认值
                Port = Properties.Settings.Default.Port;    //设这次连接之前的端口为默认值
            }
            textBox_IP.Text = IP;
            numericUpDown_Port.Value = Port;

            // Shows details for an existing connection right away; the result is not used.
            if(ClientSocket.IsOpening()) {           //如果已经是开启的,则只需读取一次信息
                bool IsConnect = this.ReadMessage();
            }
        }

        private void TCPForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reverses the pause done in TCPForm_Load.
            PLCProject.ResumeMoni();
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(true);
        }
    }


}
