/*
 * Lets the user choose the serial port, baud rate and parity for PLC communication, and repeatedly
 * probes the PLC to show whether it answers. On load it pauses the main window's monitoring, reads
 * the active settings from SerialPortHelper, shows them in the combo box and radio buttons, and
 * starts a MyThread that runs SearchComThreadFunc2 (created with 20). UI handlers only write
 * pending values into the static g*2Set fields and raise bsetPlc; the worker applies them after
 * its next probe. The search button instead applies candidate settings directly on the UI thread
 * until one probe succeeds. On closing, the load-time settings are restored unless the exit
 * handler set ManualSet, and monitoring is resumed only if ToSendMonitor is true.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.Communication;
using Ports;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class SetComPortForm : Form
    {
        /// <summary>
        /// Set only by RC2_RadioButton_Exit_Click; when true, FormClosing keeps the currently
        /// applied port settings instead of restoring the load-time ones.
        /// </summary>
        private bool ManualSet = false;
        /// <summary>
        /// Static, so its value carries over when the form is reopened; it gates both the worker
        /// probe and the resumption of main monitoring on close.
        /// </summary>
        private static bool ToSendMonitor = true;
        /// <summary>
        /// Raised by the UI handlers and cleared by SearchComThreadFunc2 just before it applies the
        /// pending settings, so each change is applied once.
        /// </summary>
        private static bool bsetPlc = false;
        private static SetComPortForm m_Instance = null;
        /// <summary>
        /// Replaced with a new PLC object on every load; CheckCommunication and SetConnectSuccText
        /// read it.
        /// </summary>
        private static PLC m_PLC = null;
        private static String ConnectSuccText;

        /// <summary>
        /// Settings captured at load, used by FormClosing to restore the port when nothing was
        /// saved.
        /// </summary>
        private string m_Port;
        private int m_Baud;
        private Parity m_Parity;
        /// <summary>
        /// Pending settings, static and shared between the UI handlers and the worker thread.
        /// </summary>
        private static string gPortname2Set;
        private static int gBaudrate2Set;
        private static Parity gParity2Set;
        private string LangShowingName;
        private string LangHidingName;

        /// <summary>
        /// Returns the existing form, or builds a new one if none exists yet or the previous one
        /// was disposed.
        /// </summary>
        public static SetComPortForm GetInstance()
        {
            if (m_Instance == null)
                m_Instance = new SetComPortForm();
            else if (m_Instance.IsDisposed)
            {
                m_Instance = new SetComPortForm();
            }
            return m_Instance;
        }

        private MyThread SearchComThread;



        /// <summary>
        /// SearchComThread stays null until Load_SetComPortForm creates it, so the click and
        /// closing handlers rely on Load having run.
        /// </summary>
        private SetComPortForm()
        {
            ManualSet = false;
            SearchComThread = null;
            InitializeComponent();
        }

        /// <summary>
        /// Checks the radio button whose Tag text equals setvalue; non-radio children are skipped,
        /// and if no Tag matches nothing changes. Example: Parity.Even has value 2, so "2" checks
        /// rb_even.
        /// </summary>
        private void SetRadioButtonSelect(GroupBox gbx, string setvalue)
        {
            foreach (var item in gbx.Controls)
            {
                if (item is RadioButton)
                {
                    if (((RadioButton)item).Tag.ToString() == setvalue)
                        ((RadioButton)item).Checked = true;
                }
            }

        }

        /// <summary>
        /// The Tag holds the baud value as text, e.g. rb_57600 carries "57600".
        /// </summary>
        private void RadioButton_BaudrateClick(Object sender, System.EventArgs e)
        {
            sendmonitor(true);
            gBaudrate2Set = Int32.Parse(((RadioButton)sender).Tag.ToString());
            bsetPlc = true;
        }

        private void RadioButton_ParityClick(Object sender, System.EventArgs e)
        {
            sendmonitor(true);
            // Tags 0, 1 and 2 map to Parity.None, Parity.Odd and Parity.Even.
            gParity2Set = (Parity)Int32.Parse(((RadioButton)sender).Tag.ToString());
            bsetPlc = true;
        }


        /// <summary>配置参数保存至PLC并关闭</summary>
        private void RC2_RadioButton_Exit_Click(Object sender, System.EventArgs e)
        {
            // Wired to btnNo. It stores whatever settings are currently applied to the port, not
            // necessarily what the radio buttons show if the worker has not yet applied them.
            SearchComThread.Stop();
            ManualSet = true;

            PLCProject.Config.PortName = SerialPortHelper.GetPortName();
            PLCProject.Config.BaudRate = SerialPortHelper.GetBaudRate();
            PLCProject.Config.Parity = SerialPortHelper.GetParity();
            DialogResult = DialogResult.OK;
        }

        /// <summary>关闭后做善后（关闭线程和恢复一些状态）</summary>
        private void SetComPortForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (!ManualSet)
            {
                // No save happened, so the port goes back to the settings read at load.
                SerialPortHelper.ConfigureEightDataBits(m_Port, m_Baud, m_Parity);
            }

            SearchComThread.Abort();
            // Load lowered the retry count to 1 for fast probing; it is set back to 3 here.
            Modbus.Retrytimes = 3;
            if (ToSendMonitor)
            {
                PLCProject.ResumeMoni();
                MainForm.GetInstance().SetGetPLCStatusTimerEnable(true);
            }

            rc2_btn_search.Enabled = true;         //非重要
        }

        private static bool CheckCommunication()
        {
            // Result also drives the search loops; the text is stored for SetConnectSuccText
            // rather than shown here, since this can run on the worker thread.
            ErrCodeEnum errCode = m_PLC.Comms.CheckPLC(false, false);
            if (errCode == ErrCodeEnum.OK)
            {
                if (PLCProject._ActivePLC != null)
                    PLCProject._ActivePLC.VerInfo.FWInfo.CurFWModelNo = m_PLC.VerInfo.FWInfo.CurFWModelNo;
                ConnectSuccText = MultiLanguage.LangSetComPortForm.ConnectPLCSucc;
                return true;
            }
            else
            {
                ConnectSuccText = MultiLanguage.ErrString(errCode);
                return false;
            }
        }
        private delegate void UiUpdateDelegate();

        private void SetConnectSuccText()
        {
            try
            {
                // From the worker thread this re-enters itself through Invoke so the labels are
                // touched only on the UI thread; exceptions are only printed to debug output.
                if (!this.InvokeRequired)
                {
                    // Serial and model numbers are shown as two bytes each, high then low: a
                    // serial number of 0x0102 appears as "1 2".
                    rc2_Label_FWVer.Text = m_PLC.VerInfo.FWInfo.CurFWVerMes + " " +
                        (byte)(m_PLC.VerInfo.FWInfo.CurFWSerialNo >> 8) + " " + (byte)m_PLC.VerInfo.FWInfo.CurFWSerialNo + " " +
                        (byte)(m_PLC.VerInfo.FWInfo.CurFWModelNo >> 8) + " " + (byte)m_PLC.VerInfo.FWInfo.CurFWModelNo + " " +
                        m_PLC.VerInfo.FWInfo.CurSysFWVerNo.ToString();

                    if (label2.Text != ConnectSuccText)
                        label2.Text = ConnectSuccText;
                }
                else
                {
                    UiUpdateDelegate temp = new UiUpdateDelegate(SetConnectSuccText);
                    this.Invoke(temp);
                }
            }
            catch(Exception)
            {
                System.Diagnostics.Debug.Print("Get error!");
            }
        }

        /// <summary>
        /// Runs on the worker. Probing comes before applying pending settings, so a change is first
        /// checked on the following run.
        /// </summary>
        private void SearchComThreadFunc2()
        {
            if (!ToSendMonitor)
                return;

            CheckCommunication();
            SetConnectSuccText();           //连接上后显示PLC的状态
            if (bsetPlc)
            {
                bsetPlc = false;
                SerialPortHelper.ConfigureEightDataBits(gPortname2Set, gBaudrate2Set, gParity2Set);
            }          
        }

        /// <summary>此窗口打开时候触发，先寻找打开串口</summary>
        private void Load_SetComPortForm(Object sender, EventArgs e)
        {
            if (MultiLanguage.Nation == "zh-CN") { LangShowingName = "串口"; LangHidingName = "隐藏"; }
            else { LangShowingName = "COM"; LangHidingName = "Hide"; }

            // Communication mode is switched to Com before the status bar is refreshed.
            Modbus.LocalCommMode = CommModeEnum.Com;
                  
            MainForm.GetInstance().ShowSBarCommMode();
            m_PLC = new PLC("PLC");
            // The status timer and monitoring are paused here and resumed in FormClosing only when
            // ToSendMonitor is true.
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(false);
            PLCProject.PauseMoni();

            ComListUpdate();
            m_Port = SerialPortHelper.GetPortName();
            m_Baud = SerialPortHelper.GetBaudRate();
            m_Parity = SerialPortHelper.GetParity();

            gPortname2Set = m_Port;
            gBaudrate2Set = m_Baud;
            gParity2Set = m_Parity;

            // Selecting the item raises SelectedIndexChanged, which sets bsetPlc, so the worker
            // re-applies the load-time settings on its first run. Setting Checked in code does not
            // raise Click, so the radio calls below do not.
            ComItemSelect(m_ComPortList, m_Port);
            SetRadioButtonSelect(m_GroupBox1, m_Baud.ToString());
            SetRadioButtonSelect(m_GroupBox2, ((int)m_Parity).ToString());

            Modbus.Retrytimes = 1;
            SearchComThread = new MyThread(new MyThread.ThreadEventHandler(SearchComThreadFunc2), 20);
            SearchComThread.Start();
        }

        /// <summary>
        /// If the port saved earlier is no longer listed, the selection is left unchanged.
        /// </summary>
        private void ComItemSelect(ComboBox c, string s)
        {
            foreach (var item in c.Items)
            {
                if (item.ToString() == s)
                    c.SelectedItem = item;
            }
        }

        /// <summary>
        /// Tries baud indices 0 to 4 (38400, 19200, 9600, 57600, 115200), then for each the
        /// parities None, Odd, Even, then for each every listed port. With 2 ports that is up to 30
        /// attempts. DoEvents keeps the form responsive, and the DialogResult check ends the search
        /// if the dialog was closed meanwhile.
        /// </summary>
        private void rc2_btn_search_Click(object sender, System.EventArgs e)
        {
            rc2_btn_search.Enabled = false;
            SearchComThread.Stop();
            for (int step3 = 0; step3 < 5; step3++)
                for (int step2 = 0; step2 < 3; step2++)
                    for (int step1 = 0; step1 < m_ComPortList.Items.Count; step1++)
                    {
                        Application.DoEvents();
                        Radio_ComChange(step1);
                        Radio_BaudrateChange(step3);
                        Radio_ParityChange(step2);
                        SerialPortHelper.ConfigureEightDataBits(gPortname2Set, gBaudrate2Set, gParity2Set);
                        if (CheckCommunication())
                        {
                            SearchComThread.Start();
                            rc2_btn_search.Enabled = true;
                            return;
                        }
                        else if (DialogResult == DialogResult.OK || DialogResult == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
            SearchComThread.Start();
            rc2_btn_search.Enabled = true;
        }

        private void lb_ComPort_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The combo box is Sorted, so indices used by Radio_ComChange follow alphabetical order,
        /// not the order GetPortNames returns.
        /// </summary>
        private void ComListUpdate()
        {
            m_ComPortList.Items.Clear();
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();

            for (int i = 0; i < ports.Length; i++)
            {
                m_ComPortList.Items.Add(ports[i]);
            }

        }

        /// <summary>
        /// btnYes has DialogResult Cancel, so clicking closes the dialog; ManualSet stays false and
        /// FormClosing restores the load-time settings.
        /// </summary>
        private void btnYes_Click(Object sender, System.EventArgs e)
        {
            SearchComThread.Stop();
        }

        private void m_ComPortList_SelectedIndexChanged(object sender, EventArgs e)
        {
            sendmonitor(true);
            gPortname2Set = m_ComPortList.SelectedItem.ToString();
            bsetPlc = true;
        }

        
        /// <summary>
        /// Besides the flag, the button caption shows the state in the chosen language.
        /// </summary>
        private void sendmonitor(bool bTosendMonitor)
        {
            if (bTosendMonitor)
            {
                ToSendMonitor = true;                
                buttonStart.Text = LangShowingName;
            }
            else
            {
                ToSendMonitor = false;
                buttonStart.Text = LangHidingName;
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            sendmonitor(!ToSendMonitor);
        }
        /// <summary>
        /// Same search as rc2_btn_search_Click with renamed loop variables; the order is still baud
        /// outermost, parity, then port.
        /// </summary>
        private void buttonStart_ClickForOutside(object sender, EventArgs e)
        {
            rc2_btn_search.Enabled = false;
            SearchComThread.Stop();
            for (int step1 = 0; step1 < 5; step1++)
                for (int step2 = 0; step2 < 3; step2++)
                    for (int step3 = 0; step3 < m_ComPortList.Items.Count; step3++)
                    {
                        Application.DoEvents();
                        Radio_ComChange(step3);
                        Radio_BaudrateChange(step1);
                        Radio_ParityChange(step2);
                        SerialPortHelper.ConfigureEightDataBits(gPortname2Set, gBaudrate2Set, gParity2Set);
                        if (CheckCommunication())
                        {
                            SearchComThread.Start();
                            rc2_btn_search.Enabled = true;
                            return;
                        }
                        else if (DialogResult == DialogResult.OK || DialogResult == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
            SearchComThread.Start();
            rc2_btn_search.Enabled = true;
        }

        private void Radio_ComChange(int inComName)
        {
            // Setting the index raises SelectedIndexChanged, which also turns monitoring on and
            // raises bsetPlc.
            m_ComPortList.SelectedIndex = inComName;
            gPortname2Set = m_ComPortList.SelectedItem.ToString();
        }

        /// <summary>
        /// Index to baud: 0→38400, 1→19200, 2→9600, 3→57600, 4→115200, anything else→38400; the
        /// initial 9600 is always overwritten.
        /// </summary>
        private void Radio_BaudrateChange(int inBaudrate)
        {
            int BaudrateValue = 9600;

            switch (inBaudrate)
            {
                case 0:
                    BaudrateValue = 38400;
                    break;
                case 1:
                    BaudrateValue = 19200;
                    break;
                case 2:
                    BaudrateValue = 9600;
                    break;
                case 3:
                    BaudrateValue = 57600;
                    break;
                case 4:
                    BaudrateValue = 115200;
                    break;
                default:
                    BaudrateValue = 38400;
                    break;
            }

            // Every child of m_GroupBox1 is cast to RadioButton, which holds because the group
            // contains only radio buttons.
            foreach (RadioButton radio in this.m_GroupBox1.Controls)
            {

                if (radio.Tag.ToString() == BaudrateValue.ToString())
                {
                    radio.Checked = true;
                    gBaudrate2Set = Int32.Parse(radio.Tag.ToString());
                }
            }

        }

        private void Radio_ParityChange(int inparity)
        {
            int parity = 0;

            // Indices 0 to 2 pass through unchanged; any other value falls back to 0, i.e.
            // Parity.None.
            switch (inparity)
            {
                case 0:
                    parity = 0;
                    break;
                case 1:
                    parity = 1;
                    break;
                case 2:
                    parity = 2;
                    break;
                default:
                    parity = 0;
                    break;
            }

            foreach (RadioButton radio in this.m_GroupBox2.Controls)
            {
                if (radio.Tag.ToString() == parity.ToString())
                {
                    radio.Checked = true;

                    gParity2Set = (Parity)Int32.Parse(radio.Tag.ToString());

                }
            }
        }
    }
}
