/*
 * Shows a wait dialog that wakes a networked device when the form loads, then polls it once a
 * second until it answers a server info query. The form closes itself when the query succeeds,
 * when the wake-up returns an error, or when the user cancels. The single instance and the device
 * are static and shared, so GetInstance must be called with the device before the form is shown,
 * because Load and Tick both read that device.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms
{
	/// <summary>
	/// 连接GBOX窗口，若连接的PLC为GBOX，则执行该窗口。
	/// </summary>
	public class ConnectToGBOXForm : Form
	{
		System.ComponentModel.IContainer components;
        Label label1;
        Label label2;
        Button butDisconnect;
        Timer timer1;
        /// <summary>
        /// Shared instance; GetInstance builds a new one only when this is null or already
        /// disposed.
        /// </summary>
        public static ConnectToGBOXForm _ConnectToGBOXForm;
        /// <summary>
        /// Static, so whichever form is showing uses the device passed to the latest GetInstance
        /// call; Load and Tick dereference it without a null check.
        /// </summary>
        static IPDeviceBase ipdevice;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectToGBOXForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.butDisconnect = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // butDisconnect
            // 
            this.butDisconnect.AccessibleDescription = null;
            this.butDisconnect.AccessibleName = null;
            resources.ApplyResources(this.butDisconnect, "butDisconnect");
            this.butDisconnect.BackgroundImage = null;
            this.butDisconnect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butDisconnect.Font = null;
            this.butDisconnect.Name = "butDisconnect";
            this.butDisconnect.UseVisualStyleBackColor = true;
            this.butDisconnect.Click += new System.EventHandler(this.ButDisconnectClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // ConnectToGBOXForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.butDisconnect);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectToGBOXForm";
            this.Load += new System.EventHandler(this.ConnectToGBOXFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 该窗口的唯一实例
        /// </summary>
        public static ConnectToGBOXForm GetInstance(IPDeviceBase mIPDev)
        {
            if (_ConnectToGBOXForm == null || _ConnectToGBOXForm.IsDisposed)
                _ConnectToGBOXForm = new ConnectToGBOXForm();
            // The device is replaced on every call, even when the existing form is reused.
            ipdevice = mIPDev;
            return _ConnectToGBOXForm;
        }
        //
        // 构造函数
        ConnectToGBOXForm()
        {
            components = null;
            InitializeComponent();
        }

        //
        // 定时，唤醒是否成功
        void Timer1Tick(object sender, EventArgs e)
        {
            System.Net.IPEndPoint ipep;
            NetWorkTypeEnum NetType;
            // The server is asked for the device info; OK means the wake-up took effect, and the
            // returned endpoint and network type are not used.
            ErrCodeEnum ec = ipdevice.SoftDev.GetDeviceInfoFromServer(out ipep, out NetType);
            if (ec == ErrCodeEnum.OK)
            {
                AppHelper.LogMessage("Modbus TCP 已经从命令行连接模式转换为单机模式");
                // The timer is stopped before closing so no further poll fires.
                timer1.Enabled = false;
                Close();
            }
            // Animates the waiting text by adding one dot per tick; when the text is exactly six
            // characters long it is cleared and the dots start again.
            label1.Text += ".";
            if (label1.Text.Length == 6)
                label1.Text = "";

            System.Diagnostics.Debug.WriteLine("tick");
        }
        //
        // 访问
        void ConnectToGBOXFormLoad(object sender, EventArgs e)
        {
            // The wake-up is sent once per load; on failure the error is shown and the form closes
            // without ever starting the poll timer.
            ErrCodeEnum ec = ipdevice.SoftDev.WakeUp();
            if (ec != ErrCodeEnum.OK)
            {
                AppHelper.ShowErrorCode(ec);
                Close();
                return;
            }
            timer1.Enabled = true;
        }
        //
        // 取消：直接关闭
        void ButDisconnectClick(object sender, EventArgs e)
        {
            // The timer is stopped first so no poll runs against the device after the user
            // cancels.
            timer1.Enabled = false;
            Close();
        }
    }
}
