/*
 * Single-instance dialog that opens a remote MQTT link to a device through MqttClientHub.Link and
 * shows the link's state. The connect button picks a mode, sets the shared Modbus.CommMode and
 * fills the link's tokens and phone number. It then either opens the MQTT socket or resends over
 * the socket already open, and starts two timers. timer1 (500 ms) finishes the handshake: one
 * SetMqttIP call in mode 4, or up to 120 polls of IsConnected in mode 3. timer2 (1000 ms) turns
 * the link's ConnectState flag into label text until the disconnect button stops it.
 */
using ELSAREL.LorsaTix.Communication;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace ELSAREL.LorsaTix
{
	public class RemoteAssistance : Form
	{
		#region 字段
		private static LangRemoteAssistanceStruct mFuncStr;
		/// <summary>
		/// Held by GetInstance, which replaces it once the form is disposed.
		/// </summary>
		private static RemoteAssistance _Instance = null;
		/// <summary>
		/// Holds 3 for the MqttS mode and 4 for MqttM. It chooses the branch timer1_Tick runs and
		/// is passed to MainForm.ButtonChecked. It is 0 until the first connect.
		/// </summary>
		private byte Channel;
		private int timecount;
        private Stopwatch stopwatch;
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.TextBox textBoxPhNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupInterface;
        private System.Windows.Forms.RadioButton radioButtonMqttS;
        private System.Windows.Forms.RadioButton radioButtonMqttM;
        private System.Windows.Forms.Label lblConnectStatus;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdBtn3;
        private System.Windows.Forms.RadioButton rdBtn1;
		#endregion

		#region 获取一个实例
		/// <summary>
		/// 用于获取RemoteAssistance类在程序中的唯一一个实例
		/// </summary>
		/// <returns>返回RemoteAssistance的实例</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RemoteAssistance GetInstance()
		{
			// A new form is also created after the old one was closed, since a disposed Form
			// cannot be shown again.
			if (_Instance == null || _Instance.IsDisposed)
				_Instance = new RemoteAssistance();
			return _Instance;
		}
		#endregion

		#region 构造函数
		/// <summary>
		/// RemoteAssistance类的构造函数
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteAssistance()
        {
			Channel = 0;
			timecount = 0;
            stopwatch = new Stopwatch();
            InitializeComponent();
		}
		#endregion

		#region 连接
        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void btnConnect_Click(object a, EventArgs b)
		{
            // A click while already connected only shows a message, so the link's settings are not
            // overwritten during a session.
            if (MqttClientHub.Link.IsConnected)
            {
                MessageBox.Show(mFuncStr.AlreadyConnected);
                return;
            }

            // A phone number is required only in MqttM mode. In MqttS mode an empty box is passed
            // on unchanged.
            string _phoneNumber = textBoxPhNo.Text;
            //判断是否输入电话
            if (this.radioButtonMqttM.Checked)
            {
                //验证码
                if (_phoneNumber == "")
                {
                    lblConnectStatus.Text = mFuncStr.NoPhoneNumber;
                    return;
                }
            }
            bool bMobile = false;
            MqttClientHub.Link.CurrentToken = RemoteLogin.user.Mobile;
            //选择连接方式
            if (this.radioButtonMqttS.Checked)
            {
                //短信连接
                bMobile = true;
                Modbus.CommMode = CommModeEnum.MqttS;
                Channel = 3;
                MqttClientHub.Link.PhoneNumber = _phoneNumber;
            }
            else if (this.radioButtonMqttM.Checked)
            {
                //微信
                bMobile = false;
                Modbus.CommMode = CommModeEnum.MqttM;
                Channel = 4;
                MqttClientHub.Link.PhoneNumber = _phoneNumber;
            }
            else
            {
                MessageBox.Show(mFuncStr.NoConnectionMethod);
                return;
            }

            //生成随机的clientId
            string PLCId = Guid.NewGuid().ToString();

            MqttClientHub.Link.MessageType = 6;
            MqttClientHub.Link.Token2 = RemoteLogin.user.Token;

            MqttClientHub.Link.SetMqttServerInfo(MqttClientHub.Link.CurrentToken, null);

            // Each connect uses a new GUID as the MQTT client id. Port 8883 is the standard
            // MQTT-over-TLS port, and the host comes from the URI returned by
            // AppHelper.GetMqttUser.
            if (!MqttClientHub.Link.IsSocketOpen)
                MqttClientHub.Link.MqttConnect(new Uri(App.Logging.AppHelper.GetMqttUser()).Host, 8883, PLCId, "", "", bMobile);
            else
                MqttClientHub.Link.SendMqttEMail(bMobile);

            timecount = 0;
            lblConnectStatus.Text = mFuncStr.Connecting;
            // IsConnected is cleared after the connect request, so in mode 3 timer1 succeeds only
            // once the link sets it true again.
            MqttClientHub.Link.IsConnected = false;

            // timer1 runs the handshake. timer2 keeps running after that to report later drops and
            // reconnects.
            this.timer1.Enabled = true;
            this.timer2.Enabled = true; //到计数连接确认
        }
		#endregion

		#region timer1_Tick 计算
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        void timer1_Tick(object a, EventArgs b)
        {
            byte[] bdest = new byte[2];
            byte[] brec = new byte[2];
            // The UTF-8 bytes of the user's mobile number are the payload. brec is given the same
            // length and passed to SetMqttIP by ref.
            byte[] bSour = System.Text.Encoding.UTF8.GetBytes(RemoteLogin.user.Mobile);
            bdest = new byte[bSour.Length];
            brec = new byte[bSour.Length];
            Array.Copy(bSour, bdest, bSour.Length);

            //关掉timer1计数 等待响应
            this.timer1.Enabled = false;
            // timer1 is stopped before either branch runs, so only the mode-3 wait path starts it
            // again. Mode 4 makes exactly one SetMqttIP attempt per connect click.
            if (Channel == 4)
            {
                //微信连接
                bool res = MqttClientHub.Link.SetMqttIP(0x1, bdest, ref brec, MqttClientHub.Link.Token2,
                                                                MqttClientHub.Link.PhoneNumber, 6);
                if (res)
                {
                    //成功
                    this.timer1.Enabled = false;
                    lblConnectStatus.Text = mFuncStr.ConnectionSucc;
                    MqttClientHub.Link.IsConnected = true;
                    MainForm.GetInstance().ButtonChecked(Channel);
                }
                else
                {
                    this.timer1.Enabled = false;
                    lblConnectStatus.Text = mFuncStr.ConnectionFail;
                }

            }
            else
            {
                // Each tick where IsConnected is still false adds one to timecount. When it
                // reaches 120 the attempt fails, which at 500 ms per tick is about a minute after
                // the click.
                if (MqttClientHub.Link.IsConnected)
                {
                    //连接成功
                    this.timer1.Enabled = false;
                    lblConnectStatus.Text = mFuncStr.ConnectionSucc + " 设备机器码:" + MqttClientHub.Link.PhoneNumber;
                    MainForm.GetInstance().ButtonChecked(Channel);
                    //开始时间记数
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                else
                {
                    //连接失败
                    if (timecount >= 120)
                    {
                        //连接失败
                        this.timer1.Enabled = false;
                        lblConnectStatus.Text = mFuncStr.ConnectionFail;
                    }
                    else
                    {
                        timecount++; //开启定时连接
                        this.timer1.Enabled = true;
                    }
                }
            }

        }
		#endregion

		#region 断开远程
        /// <summary>
        /// 断开
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnDisconnect_Click(object a, EventArgs b)
        {
            byte[] bdest = new byte[2];
            bdest[0] = 2;
            // Sends a two-byte array {2, 0} with "0x4444", the same request DisconnectRemote
            // sends.
            MqttClientHub.Link.ChangeMqttIP("0x4444", bdest);

            MqttClientHub.Link.SetPhoneNumber(RemoteLogin.user.Mobile);
            MqttClientHub.Link.IsConnected = false;
            MqttClientHub.Link.LastStatus = "已断开";
            lblConnectStatus.Text = mFuncStr.Disconnected;
            //关闭定时器
            this.timer2.Enabled = false;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void DisconnectRemote()
        {
            // Unlike the button, this does nothing unless connected, and it leaves labels, timers
            // and the phone number unchanged. Other code can call it on the instance.
            if (MqttClientHub.Link.IsConnected)
            {
                byte[] bdest = new byte[2];
                bdest[0] = 2;
                MqttClientHub.Link.ChangeMqttIP("0x4444", bdest);
                MqttClientHub.Link.IsConnected = false;

                // Blocks the calling thread for 100 ms after the request is sent.
                System.Threading.Thread.Sleep(100);
            }
        }
		#endregion

		#region timer2_Tick定时检查
        /// <summary>
        /// 定时检查
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        void timer2_Tick(object a, EventArgs b)
        {
            // ConnectState works as a one-shot flag: 2 reports a drop and 1 a connection. Each is
            // reset to 0 so the label and MainForm are updated once per change.
            if (MqttClientHub.Link.ConnectState == 2)
            {
                lblConnectStatus.Text = mFuncStr.Disconnected;
                MqttClientHub.Link.ConnectState = 0;
                MqttClientHub.Link.IsConnected = false;
            }
            else if (MqttClientHub.Link.ConnectState == 1)
            {
                lblConnectStatus.Text = mFuncStr.ConnectionSucc + " 设备机器码:" + MqttClientHub.Link.PhoneNumber;
                MainForm.GetInstance().ButtonChecked(Channel);
                //开始时间记数
                stopwatch.Reset();
                stopwatch.Start();
                MqttClientHub.Link.ConnectState = 0;
                MqttClientHub.Link.IsConnected = true;
            }
        }
		#endregion

        /// <summary>
        /// 切换连接方式
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void checkBox1_CheckedChanged(object a, EventArgs b)
        {
            // Bound to radioButtonMqttM. The receive-length group is shown only in that mode, and
            // RemRecLen is set on every mode change: 128 when rdBtn1 is selected, otherwise 64.
            this.groupBox2.Visible = this.radioButtonMqttM.Checked;
            if (this.rdBtn1.Checked)
            {
                //128 自定义模式
                Modbus.RemRecLen =128;
            }
            else
            {
                //默认模式
                Modbus.RemRecLen = 64;
            }
        }

        /// <summary>
        /// 选择接收长度
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RadioButton77_CheckedChanged(object a, EventArgs b)
        {
            // Bound to rdBtn1 only, yet it covers both choices, since selecting rdBtn3 unchecks
            // rdBtn1 and raises this event. The designer sets rdBtn1.Checked before attaching this
            // handler, so opening the form does not set RemRecLen.
            if (this.rdBtn1.Checked)
            {
                //128 自定义模式
                Modbus.RemRecLen = 128;
            }
            else
            {
                //默认模式
                Modbus.RemRecLen = 64;
            }
        }

		#region Dispose
		/// <summary>
		/// components owns timer1 and timer2, which were created with it, so disposing it stops
		/// both timers along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows 窗体设计器生成的代码
        /// <summary>
        /// 布局
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteAssistance));
            this.btnConnect = new System.Windows.Forms.Button();
            this.textBoxPhNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupInterface = new System.Windows.Forms.GroupBox();
            this.radioButtonMqttS = new System.Windows.Forms.RadioButton();
            this.radioButtonMqttM = new System.Windows.Forms.RadioButton();
            this.lblConnectStatus = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdBtn3 = new System.Windows.Forms.RadioButton();
            this.rdBtn1 = new System.Windows.Forms.RadioButton();
            this.groupInterface.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // textBoxPhNo
            // 
            resources.ApplyResources(this.textBoxPhNo, "textBoxPhNo");
            this.textBoxPhNo.Name = "textBoxPhNo";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupInterface
            // 
            resources.ApplyResources(this.groupInterface, "groupInterface");
            this.groupInterface.Controls.Add(this.radioButtonMqttS);
            this.groupInterface.Controls.Add(this.radioButtonMqttM);
            this.groupInterface.Name = "groupInterface";
            this.groupInterface.TabStop = false;
            // 
            // radioButtonMqttS
            // 
            resources.ApplyResources(this.radioButtonMqttS, "radioButtonMqttS");
            this.radioButtonMqttS.Name = "radioButtonMqttS";
            this.radioButtonMqttS.TabStop = true;
            this.radioButtonMqttS.UseVisualStyleBackColor = true;
            // 
            // radioButtonMqttM
            // 
            resources.ApplyResources(this.radioButtonMqttM, "radioButtonMqttM");
            this.radioButtonMqttM.Name = "radioButtonMqttM";
            this.radioButtonMqttM.TabStop = true;
            this.radioButtonMqttM.UseVisualStyleBackColor = true;
            this.radioButtonMqttM.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // lblConnectStatus
            // 
            resources.ApplyResources(this.lblConnectStatus, "lblConnectStatus");
            this.lblConnectStatus.Name = "lblConnectStatus";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnDisconnect
            // 
            resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.rdBtn3);
            this.groupBox2.Controls.Add(this.rdBtn1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rdBtn3
            // 
            resources.ApplyResources(this.rdBtn3, "rdBtn3");
            this.rdBtn3.Name = "rdBtn3";
            this.rdBtn3.UseVisualStyleBackColor = true;
            // 
            // rdBtn1
            // 
            resources.ApplyResources(this.rdBtn1, "rdBtn1");
            this.rdBtn1.Checked = true;
            this.rdBtn1.Name = "rdBtn1";
            this.rdBtn1.TabStop = true;
            this.rdBtn1.UseVisualStyleBackColor = true;
            this.rdBtn1.CheckedChanged += new System.EventHandler(this.RadioButton77_CheckedChanged);
            // 
            // RemoteAssistance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.lblConnectStatus);
            this.Controls.Add(this.groupInterface);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxPhNo);
            this.Controls.Add(this.btnConnect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "RemoteAssistance";
            this.ShowInTaskbar = false;
            this.groupInterface.ResumeLayout(false);
            this.groupInterface.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
