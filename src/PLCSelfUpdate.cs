/*
 * A Windows Forms dialog that updates a PLC's firmware over a serial or USB link and refuses to
 * start in TCP mode. On load it saves the current serial settings, builds its own PLC object,
 * stops the main window's status polling and pauses monitoring; closing the form restores both.
 * The usual flow is: Button1Click erases the download area and reconnects. The firmware comes
 * either from a local file or from a remote file found by Button7Click and RemoteFileSelect.
 * Button4Click then runs the download through a progress dialog and reads the results from
 * errlist. Methods share state through static fields such as localplc, SelfUpdateVersion,
 * RemoteFile, SystemBuf and _ModelClass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Windows.Forms;
using ELSAREL.LorsaTix.WinForms;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using System.Diagnostics;
using Ports;
using PlcFirmwareUpdate;
using Firmware;
using App.Logging;

namespace ELSAREL.LorsaTix
{
    public class PLCSelfUpdate : Form
    {
        /// <summary>
        /// Localized texts used for every message this form writes to the log, the labels and
        /// message boxes.
        /// </summary>
        static MultiLanguage.PLCSelfUpdataFormStruct mylanguage = MultiLanguage.PLCSelfUpdata;
        /// <summary>
        /// The one shared instance handed out by GetInstance.
        /// </summary>
        static PLCSelfUpdate instance = null;
        /// <summary>
        /// Shared timer that bounds the reconnect loop in CheckPLCStatus.
        /// </summary>
        static Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// Button4Click resets this to three OK entries before showing the progress dialog. It then
        /// reads entries 0, 1 and 2 in that order and stops at the first one that is not OK.
        /// </summary>
        public static ErrCodeEnum[] errlist;
        int myPLCcomBaudrate;
        string mycomPortname;
        Parity mycomParity;
        /// <summary>
        /// Baud rate parsed from the combo box text in Comboxmethod.
        /// </summary>
        int selectbaud = 0;
        /// <summary>
        /// Created in Self_Update_Load. All connection checks and version reads in this form use
        /// it, while erase and check commands go through PLCProject.ActivePLC.
        /// </summary>
        static PLC localplc;
        /// <summary>
        /// System firmware number from the last successful check. Button1Click maps 1 to combo
        /// index 0 and anything greater than 1 to index 1; 0 or a negative value leaves the index
        /// unchanged.
        /// </summary>
        public static Int16 SelfUpdateVersion = 0;
        /// <summary>
        /// Filled from a local JSON file by Init_ModelClass. Button7Click searches it for a
        /// ModelName contained in the PLC's version string.
        /// </summary>
        public static List<ModelClass> _ModelClass = null;
        //当前模塊FW類型
        string currentmodel;
        /// <summary>
        /// Result of the last remote file query; RemoteFileSelect fills it by ref and walks its
        /// FileInfoClassList.
        /// </summary>
        public static RemoteFileClass UpdataFileInfo = null;
        /// <summary>
        /// Buffer for a downloaded remote firmware file, which is then passed to
        /// PlcNativeMethods.EnSysFile.
        /// </summary>
        public static byte[] SystemBuf;
        /// <summary>
        /// Set to true only after RemoteFileSelect downloads a matching file; Button1Click and
        /// Button4Click stop in remote mode while it is false.
        /// </summary>
        public static bool RemoteFile;
        public static string path_vd = "";

        private IContainer components;
        private Button button1;
        private Button button2;
        private Button button3;
        private TextBox textBox1;
        private RichTextBox richTextBox1;
        private Button button5;
        private Label label1;
        private Button button4;
        private OpenFileDialog openFileDialog1;
        private GroupBox groupBox2;
        public RadioButton radioButton2;
        public RadioButton radioButton1;
        private GroupBox groupBox1;
        private ComboBox comboBox1;
        private Label label3;
        private Button button6;
        private Button button7;
        private GroupBox groupBox5;
        public RadioButton radioButton3;
        public RadioButton radioButton4;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label2;

        /// <summary>
        /// 獲取實例--单例模式
        /// </summary>
        /// <returns></returns>
        public static PLCSelfUpdate GetInstance()
        {
            // A closed form is disposed and cannot be shown again, so a new one is built in that
            // case.
            if (instance == null || instance.IsDisposed)
            {
                instance = new PLCSelfUpdate();
            }
            return instance;
        }

        public PLCSelfUpdate()
        {
            components = null;
            InitializeComponent();
			// _ModelClass is static, so every new instance reloads the model list from disk.
			Init_ModelClass();	
        }

        private bool CheckPLCStatus()
        {
            // Restarted so that each call gets its own 12-second window.
            stopwatch.Restart();
            this.richTextBox1.Text += Environment.NewLine + mylanguage.Connecting;
            // First attempt. The loop below retries with no pause until a check returns OK or
            // 12000 ms have passed.
            ErrCodeEnum errCheck = localplc.Comms.CheckPLC(false, false);
            //當localplc.Comms.CheckPLC失敗時，重復嘗試連接12s
            while (errCheck != ErrCodeEnum.OK && (stopwatch.ElapsedMilliseconds < 12000))
                errCheck = localplc.Comms.CheckPLC(false, false);
            // errCheck holds the last attempt. For example, if attempts fail for 3 s and then one
            // succeeds, the success branch runs.
            if (errCheck == ErrCodeEnum.OK)
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.ConnSuccess;
                label3.Text = mylanguage.ConnSuccess;
            }
            else
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.ConnFailed;
                label3.Text = mylanguage.ConnFailed;
                return false;
            }
            return true;
        }

        void Button1Click(object sender, EventArgs e)
        {
            ErrCodeEnum errCheck;
            // Sector number handed to EraseUserArea; Button2Click passes 1 instead.
            byte selectsector = 3;

            // Self-update is refused over TCP before anything is sent to the PLC.
            if (Modbus.LocalCommMode == CommModeEnum.TCP)
            {
                MessageBox.Show(mylanguage.TCPnotSelf); return;
            }
            label3.Text = @"
";
            // Uses localplc; a successful check also makes the version info read below available.
            errCheck = localplc.Comms.CheckPLC(false, false);
            if (errCheck != ErrCodeEnum.OK)                         //检查是否通信
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.ConnFailed;
                label3.Text = mylanguage.ConnFailed;
                return;
            }
            else 
            {
                SelfUpdateVersion = localplc.VerInfo.FWInfo.CurSysFWVerNo;
                label3.Text = mylanguage.ConnSuccess;
            }           

            // Remote mode rebuilds the version string with one of two prefixes, chosen by whether
            // the system number is below 16. For example, 12 takes the first prefix and 20 the
            // second.
            if (radioButton3.Checked)
            {
                string cpu_version = "";
                if (localplc.VerInfo.FWInfo.CurSysFWVerNo < 16)
                {
                    cpu_version = "HCPLCPM-A-" + localplc.VerInfo.FWInfo.CurFWVerMes;
                }
                else
                {
                    cpu_version = "F-FM424ABC-" + localplc.VerInfo.FWInfo.CurFWVerMes;
                }
                // If no model has been matched yet, or the remembered model is not in the string,
                // the remote lookup runs again. The method stops unless that lookup obtains a
                // file.
                if (currentmodel == null || !cpu_version.Contains(currentmodel))
                {
                    RemoteFile = false;
                    label2.Text = "";
                    Button7Click(null, null);
                    if (!RemoteFile) return;
                }
            }

            // The erase goes through PLCProject.ActivePLC, not localplc.
            errCheck = PLCProject.ActivePLC.Comms.EraseUserArea(selectsector);//删除下载区
            if (errCheck != ErrCodeEnum.OK)
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.ConnectionLostDetail + "，Error:" + errCheck.ToString();

                button3.Visible = false;
                return;
            }
                
            // After a successful erase, button3 (wired to Button4Click, the download) and button5
            // (wired to Button5Click) become visible.
            this.richTextBox1.Text += Environment.NewLine + mylanguage.ConnectionLost;
                       
            button3.Visible = true;
            button5.Visible = true;
            int setbaud = SerialPortHelper.GetBaudRate();

            if (SelfUpdateVersion == 1)
                comboBox1.SelectedIndex = 0;
            else if (SelfUpdateVersion > 1)
                comboBox1.SelectedIndex = 1;

            // Reconnects using the 12-second retry loop; the download prompt is logged only when
            // that succeeds.
            if (CheckPLCStatus()) this.richTextBox1.Text += Environment.NewLine + mylanguage.DownloadProgram;
        }

        void Button2Click(object sender, EventArgs e)
        {
            ErrCodeEnum errCheck;
            byte selectsector = 1;
                                 
            // Erases sector 1 through the active PLC. The result is only logged, and no other
            // state changes.
            errCheck = PLCProject.ActivePLC.Comms.EraseUserArea(selectsector);   //删除用户区
            if (errCheck == ErrCodeEnum.OK)
            {                
                this.richTextBox1.Text += Environment.NewLine + mylanguage.UpgradeStarted;
            }
            else
            {                
                    this.richTextBox1.Text += Environment.NewLine + mylanguage.UpgradeStartedDetail + "，Error:" + errCheck.ToString();
            }
        }

        /// <summary>
        /// 下載更新文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Button4Click(object sender, EventArgs e)
        {

            // Same TCP refusal as Button1Click, checked before any file or connection test.
            if (Modbus.LocalCommMode == CommModeEnum.TCP)
            {
                MessageBox.Show(mylanguage.TCPnotSelf); return;
            }
                  
            // Local mode needs a non-empty path that exists on disk; remote mode needs RemoteFile
            // to be set.
            if (radioButton4.Checked)
            {
                if (AppHelper.LastSelectedFile == "")
                {
                    MessageBox.Show(mylanguage.PathNotNull); return;
                }

                if (!File.Exists(AppHelper.LastSelectedFile))
                {
                    MessageBox.Show(mylanguage.NoFile); return;
                }
            }
            else
            {
                if (!RemoteFile)
                {
                    MessageBox.Show(mylanguage.NoFile); return;
                }
            }
            ErrCodeEnum errCheck;

            errCheck = localplc.Comms.CheckPLC(false, false);
            if (errCheck != ErrCodeEnum.OK)                         //检查是否通信
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.ConnFailed;
                label3.Text = mylanguage.ConnFailed;
                return;
            }
            // The download goes ahead only when the reported serial number is 0; any other value
            // logs NotDownload and stops.
            if (localplc.VerInfo.FWInfo.CurFWSerialNo != 0)
            {
                 this.richTextBox1.Text += Environment.NewLine + mylanguage.NotDownload;
                 return;
            }

            // A fresh array keeps results from an earlier run out of this one.
            errlist = new ErrCodeEnum[3] { ErrCodeEnum.OK, ErrCodeEnum.OK, ErrCodeEnum.OK };
            // ShowDialog blocks until the progress form closes, so errlist is read only after the
            // download ends.
            DialogResult result = ProgressForm.GetInstance(DownUploadModeEnum.DownloadSelfUpdate, false).ShowDialog();
            // Each stage logs its success text and moves on, or logs its error code and returns.
            // For example, {OK, X, OK} logs the stage-0 message and then the stage-1 error.
            if (errlist[0] != ErrCodeEnum.OK)
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.UpgradeSucceededDetail + "，Error:" + errlist[0].ToString();
                return;
            }
            else
                this.richTextBox1.Text += Environment.NewLine + mylanguage.UpgradeSucceeded;

            if (errlist[1] != ErrCodeEnum.OK)
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.UpgradeFailedDetail + "，Error:" + errlist[1].ToString();
                return;
            }
            else
                this.richTextBox1.Text += Environment.NewLine + mylanguage.UpgradeFailed;

            if (errlist[2] != ErrCodeEnum.OK)
                this.richTextBox1.Text += Environment.NewLine + mylanguage.DownloadStartedDetail + "，Error:" + errlist[2].ToString();
            else
            {
                // When all three stages are OK, the index returns to 0. If the index actually
                // changes, this raises Comboxmethod, which may reconfigure the serial port.
                comboBox1.SelectedIndex = 0;
                button5.Visible = false;
                this.richTextBox1.Text += Environment.NewLine + mylanguage.DownloadStarted;
            }
        }

        void Button5Click(object sender, EventArgs e)
        {
            ErrCodeEnum errCheck;
            // Sends the check command through the active PLC.
            errCheck = PLCProject.ActivePLC.Comms.AndCheck();
            if (errCheck == ErrCodeEnum.OK)
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.DownloadStarted;
                button3.Visible = false;
                button5.Visible = false;
                // Blocks the UI thread for 500 ms before the baud selection is reset and the link
                // is rechecked.
                Thread.Sleep(500);
                // When this changes the index, Comboxmethod runs first and may switch the port's
                // baud rate before CheckPLCStatus reconnects.
                comboBox1.SelectedIndex = 0;

                CheckPLCStatus();

            }
            else
            {
                this.richTextBox1.Text += Environment.NewLine + mylanguage.DownloadStartedDetail + "，Error:" + errCheck.ToString();
                // On failure button3 stays visible so the download can be retried.
                button3.Visible = true;
            
            }
        }


        private void RichTextBox1TextChanged(object sender, EventArgs e)
        {
            // Moves the caret to the end after every append so the newest log line stays in view.
            richTextBox1.SelectionStart = richTextBox1.TextLength;
            richTextBox1.ScrollToCaret();
        }

        void Button3Click(object sender, EventArgs e)
        {
            // This handler is wired to button4. The chosen path also goes into
            // AppHelper.LastSelectedFile, which Button4Click checks.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = openFileDialog1.FileName;
                AppHelper.LastSelectedFile = openFileDialog1.FileName;                
            }
        }

        void PLCSelfUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes what Self_Update_Load paused: resumes monitoring and the main window's
            // polling.
            PLCProject.ResumeMoni();
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(true);   //恢复轮询
        }

        //关闭窗口
        void Button6Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void RadioButton4CheckedChanged(object sender, EventArgs e)
        {
            // Local mode shows the file group. Remote mode hides it and moves the remote group up
            // to the file group's position.
            if (radioButton4.Checked)
            {              
                this.groupBox3.Visible = true;
                this.groupBox4.Visible = false;
            }
            else
            {
                this.groupBox3.Visible = false;
                this.groupBox4.Visible = true;
                this.groupBox4.Top = this.groupBox3.Top;
            }
        }

        void Comboxmethod(object sender, EventArgs e)
        {
            // Over USB the baud selection is ignored and no check is made.
            if (Modbus.LocalCommMode == CommModeEnum.USB)
                return;
            int baud = SerialPortHelper.GetBaudRate();
            // The item text is parsed as an integer baud rate; int.Parse throws if the text is not
            // a number.
            selectbaud = int.Parse(comboBox1.SelectedItem.ToString());
            if (baud != selectbaud)
            {
                // The port is reconfigured only when the rate differs, keeping the port name and
                // parity saved at load.
                SerialPortHelper.ConfigureEightDataBits(mycomPortname, selectbaud, mycomParity);
            }

            label3.Text = @"
";

            ErrCodeEnum errCheck = localplc.Comms.CheckPLC(false, false);
            if (errCheck == ErrCodeEnum.OK)           //检查是否通信
            {
                // Refreshes the stored system number after a successful reconnect.
                SelfUpdateVersion = localplc.VerInfo.FWInfo.CurSysFWVerNo;
                label3.Text =mylanguage.ConnSuccess;
            }
            else
            {
                label3.Text =mylanguage.ConnFailed;
            }
           
        }

        void Self_Update_Load(object sender, EventArgs e)
        {
            // The baud selection group is shown only for serial links other than USB and TCP.
            if (Modbus.LocalCommMode == CommModeEnum.USB || Modbus.LocalCommMode == CommModeEnum.TCP)
            {
                groupBox1.Visible = false;
            }
            else
                groupBox1.Visible = true;
            myPLCcomBaudrate = SerialPortHelper.GetBaudRate();
            mycomPortname = SerialPortHelper.GetPortName();
            mycomParity = SerialPortHelper.GetParity();
            // A separate PLC object, so this form's checks do not go through PLCProject.ActivePLC.
            localplc = new PLC(mylanguage.SelfUpdateTcPcStr);

            // Polling and monitoring stay off for the life of the form; PLCSelfUpdate_FormClosed
            // turns them back on.
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(false);   //停止轮询
            PLCProject.PauseMoni();

            // A saved rate of 38400 selects index 0 and any other rate selects index 1; a change
            // of index raises Comboxmethod.
            if (myPLCcomBaudrate == 38400)
                comboBox1.SelectedIndex = 0;
            else
                 comboBox1.SelectedIndex = 1; 
        }

        /// <summary>
        /// 制成bin文件
        /// </summary>
        void RemoteFileSelect(string cpu_version)
        {
            label2.Text=mylanguage.Getversiondigit;            
            // DownloadFileBuf receives this buffer by ref.
            SystemBuf = new byte[4];

            // Fills UpdataFileInfo by ref. A null result, or a first entry or name that is null,
            // ends with the failure text.
            FirmwareUpdater.QueryRemoteFiles("http://203.0.113.10:41021/MMS/fileDir!loadFileInfo.action", ref UpdataFileInfo);

            if (UpdataFileInfo == null)
            {
                label2.Text = mylanguage.Getversionfail;               
                return;
            }
            if (UpdataFileInfo.FileInfoClassList[0] == null)
            {
                label2.Text = mylanguage.Getversionfail;               
                return;
            }
            if (UpdataFileInfo.FileInfoClassList[0].name == null)
            {
                label2.Text = mylanguage.Getversionfail;              
                return;
            }
            string[] sArray = new string[3]{"","",""};
            int i;
       
            for (i = 0; i < UpdataFileInfo.FileInfoClassList.Length; i++)
            {
                // The split is case-insensitive and tries the longer prefix before the shorter
                // one. A name with two matches splits into three parts: the middle part is
                // compared with cpu_version and the last is treated as the file suffix.
                sArray = Regex.Split(UpdataFileInfo.FileInfoClassList[i].name, "F-FM424ABC|HCPLCPM-A-|HCPLCPM-A", RegexOptions.IgnoreCase);
                if (sArray.Length == 3)
                {
                    if (cpu_version == sArray[1])
                    {
                        // Suffix rule by system number: 100 to 104 accept only ".bin", 105 and
                        // above skip ".bin", and below 100 any suffix passes. For example, 102
                        // with ".bin" proceeds, while 106 with ".bin" is skipped.
                        if (localplc.VerInfo.FWInfo.CurSysFWVerNo>=100 && localplc.VerInfo.FWInfo.CurSysFWVerNo < 105 && sArray[2] != ".bin")
                            continue;
                        if (localplc.VerInfo.FWInfo.CurSysFWVerNo >= 105 && sArray[2]==".bin")
                            continue;                          
                        bool itemcontain = RemoteLogin.DownloadFileBuf(UpdataFileInfo.FileInfoClassList[i].path, ref SystemBuf);

                        if (itemcontain)
                        {
                            RemoteFile = true;
                            // EnSysFile writes its out value into i, the loop counter, and the
                            // check after the loop reads that value.
                            PlcNativeMethods.EnSysFile(SystemBuf, SystemBuf.Length, out i);
                        }
                        else
                        {
                            label2.Text =  mylanguage.Downloadfail;
                            return;
                        }
                        break;
                    }
                }
            }
            // i equals the list length when the loop ran out without a break; otherwise the label
            // shows the model and the last split part.
            if (i == UpdataFileInfo.FileInfoClassList.Length)
                label2.Text = mylanguage.Versionnomatch;
            else
                 label2.Text = mylanguage.ModelMes + cpu_version + "，Error:" + sArray[2];
        }

        void Button7Click(object sender, EventArgs e)
        {
            // Cleared first, so any early return leaves remote mode blocked in Button1Click and
            // Button4Click.
            RemoteFile = false;
            string modle_cpu = "";
            ErrCodeEnum errCheck;
            int lg = 0;
            errCheck = localplc.Comms.CheckPLC(false, false);
            if (errCheck == ErrCodeEnum.OK)                         //检查是否通信
            {                
                short sysVer = localplc.VerInfo.FWInfo.CurSysFWVerNo;
                // In range means at least 7, not 16 or 17, and not 100 to 102. For example, 10 and
                // 103 are in range, while 17 and 101 are not.
                bool versionInRange = sysVer >= 7 && (sysVer < 16 || sysVer >= 18) && (sysVer < 100 || sysVer >= 103);
                // An out-of-range version is rejected only on RS232 with combo index 1, or on USB
                // with an empty version message.
                if (!versionInRange && (Modbus.LocalCommMode == CommModeEnum.RS232 && comboBox1.SelectedIndex == 1 || Modbus.LocalCommMode == CommModeEnum.USB && localplc.VerInfo.FWInfo.CurFWVerMes == ""))
                {
                    label2.Text = mylanguage.Not218EVersion; return;
                       
                }
                string cpu_version = "";
                if (localplc.VerInfo.FWInfo.CurSysFWVerNo < 16)
                {
                    cpu_version = "HCPLCPM-A-" + localplc.VerInfo.FWInfo.CurFWVerMes;
                }
                else
                {
                    cpu_version = "F-FM424ABC-" + localplc.VerInfo.FWInfo.CurFWVerMes;
                }

                // The first model whose name occurs in the string wins, so the list order matters.
                for (lg = 0; lg < _ModelClass.Count; lg++)
                {
                    if (cpu_version.Contains(_ModelClass[lg].ModelName))
                    {
                        // The PLCSystem text becomes the value RemoteFileSelect compares with the
                        // middle split part.
                        modle_cpu = _ModelClass[lg].PLCSystem.ToString();
                        currentmodel = _ModelClass[lg].ModelName;
                        break;
                    }
                }

                // lg reaches Count only when no model matched.
                if (lg == _ModelClass.Count)
                {
                    label2.Text = mylanguage.NotDownload;
                    return;               
                } 

            }
            else
            {              
                this.label2.Text = mylanguage.ConnFailed;
                return;
            }
            
            // Reached only after a successful check and a model match.
            RemoteFileSelect(modle_cpu);
            
        }

        public static void Init_ModelClass()
        {
            _ModelClass = new List<ModelClass>();
            // The list is boxed as an object to fit the ref parameter of the deserializer and cast
            // back afterward.
            object modelList = _ModelClass;
            AppHelper.DeserializeFromFile(ref modelList, AppHelper.RuntimeFolder + @"历史版本BIN文件.json", false); //加载本地文件  
            _ModelClass = (List<ModelClass>)modelList;
        }

        /// <summary>
        /// Releases the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. button3 is wired to Button4Click and button4 to Button3Click, and
        /// radioButton1 and radioButton4 start checked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PLCSelfUpdate));
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.textBox1 = new TextBox();
            this.richTextBox1 = new RichTextBox();
            this.button5 = new Button();
            this.label1 = new Label();
            this.button4 = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.groupBox2 = new GroupBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.comboBox1 = new ComboBox();
            this.label3 = new Label();
            this.button6 = new Button();
            this.button7 = new Button();
            this.groupBox5 = new GroupBox();
            this.radioButton3 = new RadioButton();
            this.radioButton4 = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.label2 = new Label();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.Button1Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.Button2Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.Button4Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.TextChanged += new EventHandler(this.RichTextBox1TextChanged);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.Button5Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.Button3Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1")});
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.Comboxmethod);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.Button6Click);
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new EventHandler(this.Button7Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton3);
            this.groupBox5.Controls.Add(this.radioButton4);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Checked = true;
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.TabStop = true;
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new EventHandler(this.RadioButton4CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Controls.Add(this.button4);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.button7);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PLCSelfUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightSteelBlue;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "PLCSelfUpdate";
            this.ShowInTaskbar = false;
            this.FormClosed += new FormClosedEventHandler(this.PLCSelfUpdate_FormClosed);
            this.Load += new EventHandler(this.Self_Update_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
