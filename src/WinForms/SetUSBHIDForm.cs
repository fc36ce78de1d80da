/*
 * Lets the user pick a USB HID device, opens it and checks whether a PLC answers over it, then
 * shows the firmware version. Loading switches the local link to USB, creates a PLC object at the
 * default slave address, and pauses monitoring and the main form's status timer. Closing resumes
 * both, so Load and FormClosing work as a pair. Selecting a list entry drives the flow: it closes
 * any open handle, opens the matching path and runs ConnectAuto, which sets isOpen. Entries are
 * named USB1, USB2 and so on by position, and that position indexes USBdevpaths.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Communication.USB;
using System.Net.Sockets;
using ELSAREL.LorsaTix.PLCforms;
namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Single-instance dialog; use GetInstance so a disposed form is replaced rather than reused.
    /// </summary>
    public class SetUSBHIDForm : Form
    {
        System.ComponentModel.IContainer components;
        ComboBox comboBoxDeviceList;
        Label label1;
        Label label2;
        Button butConnect;
        Button butDisconnect;
        Button butClose;

        static MultiLanguage.LangSetUSBHIDFormStruct Lang;
        static SetUSBHIDForm _instance;
        /// <summary>
        /// Static and rebuilt on every Load or SetUSBHID call; ConnectAuto and UpdateVerInfo read
        /// it.
        /// </summary>
        static PLCforms.PLC plc = null;
        /// <summary>
        /// True only after ConnectAuto succeeds, and cleared by a disconnect or a failed check; it
        /// decides whether Load rescans or only re-checks the PLC.
        /// </summary>
        bool isOpen;
        /// <summary>
        /// Paths from the last scan; entry USB(i+1) maps to index i, so this list and the combo
        /// must always be refilled together.
        /// </summary>
        List<string> USBdevpaths;
        #region 窗体初始化
        public static SetUSBHIDForm GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new SetUSBHIDForm();
            return _instance;
        }

        public SetUSBHIDForm()
        {
            isOpen = false;
            USBdevpaths = new List<string>();
            components = null;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUSBHIDForm));
            this.comboBoxDeviceList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.butConnect = new System.Windows.Forms.Button();
            this.butDisconnect = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxDeviceList
            // 
            resources.ApplyResources(this.comboBoxDeviceList, "comboBoxDeviceList");
            this.comboBoxDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeviceList.FormattingEnabled = true;
            this.comboBoxDeviceList.Name = "comboBoxDeviceList";
            this.comboBoxDeviceList.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDeviceList_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // butConnect
            // 
            resources.ApplyResources(this.butConnect, "butConnect");
            this.butConnect.Name = "butConnect";
            this.butConnect.UseVisualStyleBackColor = true;
            this.butConnect.Click += new System.EventHandler(this.ButdisconnectClick);
            // 
            // butDisconnect
            // 
            resources.ApplyResources(this.butDisconnect, "butDisconnect");
            this.butDisconnect.Name = "butDisconnect";
            this.butDisconnect.UseVisualStyleBackColor = true;
            this.butDisconnect.Click += new System.EventHandler(this.ButrefreshClick);
            // 
            // butClose
            // 
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.Name = "butClose";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.ButcloseClick);
            // 
            // SetUSBHIDForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.butDisconnect);
            this.Controls.Add(this.butConnect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDeviceList);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetUSBHIDForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SetUSBHIDFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetUSBHIDFormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private delegate void RefreshVersionDelegate();
        /// <summary>
        /// 主窗体加载
        /// </summary>
        void SetUSBHIDFormLoad(object sender, EventArgs e)
        {
            Modbus.LocalCommMode = CommModeEnum.USB;
            MainForm.GetInstance().ShowSBarCommMode();          //刷新本地通讯方式图标
            plc = new PLCforms.PLC((byte)SlaveAddrGroup.Default);
            // Status polling and monitoring stay off while this dialog uses the link;
            // SetUSBHIDFormClosing turns them back on.
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(false);
            PLCProject.PauseMoni();
            // A reused form that is already connected skips the rescan and only re-runs the PLC
            // check.
            if (!isOpen)
            {
                USBdevpaths = USBHID._USBHID.GetDeviceList();
                comboBoxDeviceList.Items.Clear();
                //将搜索到的设备路径
                for (int i = 0; i < USBdevpaths.Count; i++)
                {
                    comboBoxDeviceList.Items.Add("USB" + (i + 1).ToString());
                }
                if (comboBoxDeviceList.Items.Count > 0)
                {
                    // Setting the index raises SelectedIndexChanged, which opens the first device
                    // and runs ConnectAuto.
                    comboBoxDeviceList.SelectedIndex = 0;
                }
                else
                {
                    label2.Text = "";
                    label1.Text = Lang.NoDevice;
                }
            }
            else
            {
                ConnectAuto();
            }

        }

        /// <summary>
        /// Same setup as Load but without pausing monitoring. Because setting SelectedIndex
        /// triggers the open and check, the isOpen test below sees that result: one responsive
        /// device keeps USB mode, while no device or no answer reverts the mode to Com.
        /// </summary>
        public void SetUSBHID()
        {
            Modbus.LocalCommMode = CommModeEnum.USB;
            plc = new PLCforms.PLC((byte)SlaveAddrGroup.Default);
            if (!isOpen)
            {
                USBdevpaths = USBHID._USBHID.GetDeviceList();
                comboBoxDeviceList.Items.Clear();
                //将搜索到的设备路径
                for (int i = 0; i < USBdevpaths.Count; i++)
                {
                    comboBoxDeviceList.Items.Add("USB" + (i + 1).ToString());
                }
                if (comboBoxDeviceList.Items.Count > 0)
                {
                    comboBoxDeviceList.SelectedIndex = 0;
                }
            }
            if (isOpen)
            {
                MainForm.GetInstance().ShowSBarCommMode();
            }
            else
            {
                Modbus.LocalCommMode = CommModeEnum.Com;
                MainForm.GetInstance().ShowSBarCommMode();
            }
        }
        /// <summary>
        /// 打开设备
        /// </summary>
        void ButconnectClick(object sender, EventArgs e)
        {
            // Any open device is closed first; results are appended to label1 instead of replacing
            // its text.
            USBHID._USBHID.CloseDevice2();
            if (comboBoxDeviceList.SelectedItem == null)
            {
                label1.Text += "   " + " Please Select Device";
                return;
            }
            else if (USBHID._USBHID.OpenUSBHid(USBdevpaths[comboBoxDeviceList.SelectedIndex]))
            {
                label1.Text += "   " + "   " + " OpenSucc";
            }
            else
            {
                label1.Text += "   " + "   " + " OpenFail";
            }
        }
        /// <summary>
        /// 自动打开连接
        /// </summary>
        bool ConnectAuto()
        {
            // On OK the model number read into plc is copied to the active project PLC, if there
            // is one, and the version line is refreshed.
            ErrCodeEnum ec = plc.Comms.CheckPLC(false, false);
            if (ec == ErrCodeEnum.OK)
            {
                if (PLCProject._ActivePLC != null)
                    PLCProject._ActivePLC.VerInfo.FWInfo.CurFWModelNo = plc.VerInfo.FWInfo.CurFWModelNo;
                label1.Text = MultiLanguage.LangSetComPortForm.ConnectPLCSucc;
                UpdateVerInfo();
                isOpen = true;
                return true;
            }
            else
            {
                label1.Text = MultiLanguage.ErrString(ec);
                label2.Text = "";
                isOpen = false;
                return false;
            }
        }
        void UpdateVerInfo()
        {
            try
            {
                // On the UI thread label2 is set directly; from another thread the method
                // re-invokes itself through Invoke. Any exception is swallowed and label2 stays
                // unchanged.
                if (!this.InvokeRequired)
                {
                    // Serial and model numbers are shown as high byte then low byte, so a value of
                    // 0x0203 appears as "2.3".
                    label2.Text = plc.VerInfo.FWInfo.CurFWVerMes +
                    "   " + ((byte)(plc.VerInfo.FWInfo.CurFWSerialNo >> 8)).ToString() +
                    "." + ((byte)(plc.VerInfo.FWInfo.CurFWSerialNo)).ToString() +
                    "   " + ((byte)(plc.VerInfo.FWInfo.CurFWModelNo >> 8)).ToString() +
                    "." + ((byte)(plc.VerInfo.FWInfo.CurFWModelNo)).ToString() +
                    "   " + plc.VerInfo.FWInfo.CurSysFWVerNo.ToString();
                }
                else
                {
                    RefreshVersionDelegate mi = new RefreshVersionDelegate(UpdateVerInfo);
                    this.Invoke(mi);
                }
            }
            catch (Exception)
            {
            }
        }
        void ButcheckClick(object sender, EventArgs e)
        {
            ConnectAuto();
            UpdateVerInfo();
        }
        /// <summary>
        /// Marking the device closed makes the next Load rescan instead of re-checking.
        /// </summary>
        void ButdisconnectClick(object sender, EventArgs e)
        {
            USBHID._USBHID.CloseDevice2();
            label1.Text = Lang.Disconnect;
            label2.Text = "";
            isOpen = false;
        }

        /// <summary>
        /// Rescans the devices. With exactly one device it is selected, which opens and checks it.
        /// With several, for example three (USB1 to USB3), nothing is selected and the user is
        /// asked to choose.
        /// </summary>
        void ButrefreshClick(object sender, EventArgs e)
        {
            USBdevpaths = USBHID._USBHID.GetDeviceList();
            comboBoxDeviceList.Items.Clear();
            for (int i = 0; i < USBdevpaths.Count; i++)
            {
                comboBoxDeviceList.Items.Add("USB" + (i + 1).ToString());
            }
            if (comboBoxDeviceList.Items.Count > 0)
            {
                if (comboBoxDeviceList.Items.Count == 1)
                {
                    comboBoxDeviceList.SelectedIndex = 0;
                }
                else
                {
                    label2.Text = "";
                    label1.Text = Lang.SelectDevice;
                }
            }
            else
            {
                label2.Text = "";
                label1.Text = Lang.NoDevice;
            }
        }

        void ComboBoxDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current handle is closed before anything else; if there is no selection, the
            // device stays closed.
            USBHID._USBHID.CloseDevice2();
            if (comboBoxDeviceList.SelectedItem == null)
                return;

            // SelectedIndex indexes USBdevpaths directly, which relies on the combo having been
            // filled from this same list.
            if (USBHID._USBHID.OpenUSBHid(USBdevpaths[comboBoxDeviceList.SelectedIndex]))
            {
                ConnectAuto();
            }
            else
            {
                label1.Text = Lang.OpenFail;
            }
        }
        void ButcloseClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Undoes the pausing done in Load; the comm mode is left as it is.
        /// </summary>
        void SetUSBHIDFormClosing(object sender, FormClosingEventArgs e)
        {
            PLCProject.ResumeMoni();
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(true);
        }
    }
}
