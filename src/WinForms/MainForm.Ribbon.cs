/*
 * Handles the main window's ribbon, menu and keyboard actions, mostly by forwarding them to
 * PLCProject.ActivePLC, its ladder form, or dialogs fetched through GetInstance. The static
 * constructor resets the static state the handlers share: login status, connection, instance and
 * the backup counters. Switching between serial (Com) and MQTT modes sets Modbus.CommMode together
 * with the enabled and checked states of the mode buttons, and ButtonChecked applies connection
 * events on the UI thread. A backup timer counts ticks after program or configuration changes and
 * calls PLCProject.Backup once the configured tick limit is reached.
 */
using System.Runtime.CompilerServices;
using System;
using ELSAREL.LorsaTix.WinForms;
using System.Windows.Forms;
using System.Drawing;
using ELSAREL.LorsaTix.Common;
using System.IO;
using System.Threading;
using System.Diagnostics;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Communication.TCP;
using ELSAREL.LorsaTix.PLCforms;
using WeifenLuo.WinFormsUI;
using ELSAREL.LorsaTix.DataDrawing;
using ELSAREL.LorsaTix;
using App.Logging;
using Resources2;
using Ports;
using Firmware;
using PlcFirmwareUpdate;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs once, before the type is first used, so every MainForm starts logged out, with no
        /// PLC connection, no cached instance and no backup pending.
        /// </summary>
        static MainForm()
        {
            Lang = MultiLanguage.LangMainForm;
            LoginStatus = false;
            ConnectPLC = null;
            instance = null;
            backupTickCount = 0;
            isClosing = false;
            configBackupPending = false;
        }

        void OnCheckUpdateClick(object sender, EventArgs e)
        {
            if (AppHelper.IsFeatureTwoEnabled())
            {
                MessageBox.Show(ActivationGuard.GetProtectedString(90696));
                return;
            }

            // In NoRemote mode a synchronous background login is tried first, and LoginStatus is
            // read as soon as that call returns.
            if (AppHelper.NoRemote)
            {
                RemoteLogin.GetInstance(false).BackgroundLogin();
                if (!LoginStatus)
                {
                    MessageBox.Show(ActivationGuard.GetProtectedString(90716));
                    return;
                }
            }

            // A result of 0 reports a failed check and 1 reports that the version is already
            // current; any other value shows no message here.
            int iRes = FirmwareUpdater.RunUpdateCheck();
            if (iRes == 0)
            { MessageBox.Show(Lang.CheckFailed); }
            else if (iRes == 1)
            { MessageBox.Show(Lang.IsNewestVer); } 
        }

        void OnHelpClick(object sender, EventArgs e)
        {
            // Starts a process from a protected string and passes the MQTT user name plus a second
            // protected string as its arguments; a start failure is shown as an error instead of
            // being thrown.
            try { Process.Start(ActivationGuard.GetProtectedString(48170), AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(48198)); }
            catch (Exception ex) { AppHelper.ShowError(ex.Message); }
        }

        void OnCanOpenClick(object sender, EventArgs e)
        {
            CanOpen.CanOpen canopen = CanOpen.CanOpen.GetInstance(PLCProject.ActivePLC, false);
            canopen.ShowDialog();
        }

        void OnDataDrawClick(object sender, EventArgs e)
        {
          // Each click opens a new DataDraw window. It becomes the PLC's current DataDrawFrm and
          // is also added to DataDrawFrmList, so windows opened earlier are still tracked.
          DataDrawing.DataDraw  draw = new DataDrawing.DataDraw(PLCProject.ActivePLC);
          PLCProject.ActivePLC.DataDrawFrm = draw;
          PLCProject.ActivePLC.DataDrawFrmList.Add(draw);
          draw.Show();
        }

        private void OnInitPlcClick(object sender, EventArgs e)
        {
            ErrCodeEnum err;
            // Anything other than OK leaves the PLC untouched.
            DialogResult dr=MessageBox.Show(Lang.Initialization_PLC, Lang.Prompt, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (dr != DialogResult.OK) return;
            err = PLCProject.ActivePLC.Comms.InitializePLC();
            if (err == ErrCodeEnum.OK)
            {
                // A protected string separates the success text from the request to power the PLC
                // again.
                MessageBox.Show(Lang.Initialization_PLC_Succ + ActivationGuard.GetProtectedString(90734) + Lang.Power_PLC_Again);
            }
            else
            {
                MessageBox.Show(Lang.Initialization_PLC_Fail);
            }
        }

        private void OnClearHoldMemClick(object sender, EventArgs e)
        {
            ClearNoElecStoreForm.GetInstance(PLCProject.ActivePLC).ShowDialog();
        }

        private void OnEditInstClick(object sender, EventArgs e)
        {
            // Passes a fixed protected string to the ladder form's EditOneInst.
            string str = ActivationGuard.GetProtectedString(90746);
            PLCProject.ActivePLC.thisLadFrm.EditOneInst(str);           
        }

        void OnAxisConfigClick(object sender, EventArgs e)
         {
            ELSAREL.LorsaTix.CNC.AxisConfigForm axisConfigForm = new ELSAREL.LorsaTix.CNC.AxisConfigForm(PLCProject.ActivePLC, false);
                       // The form is docked as a document in the panel of the instance returned by
                       // GetInstance, not through this.
                       axisConfigForm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
         }
        private void RefreshVersionStatus(object sender, EventArgs e)
        {
            int outWrittenBytesNum, outCode = 0, outErrInfo;
            int err = 0;
            // ListToExe works on the project folder. A nonzero return shows one status text
            // followed by outWrittenBytesNum, and zero shows another fixed text.
            err = PlcNativeMethods.ListToExe(AppHelper.ProjectFolder, out outWrittenBytesNum, out outCode, out outErrInfo, true);
            if (err != 0)
            {
                statusLabelTime.Text = ActivationGuard.GetProtectedString(90762) + outWrittenBytesNum;
            }
            else
            {
                statusLabelTime.Text = ActivationGuard.GetProtectedString(90778);
            }
        }
        private void OnRibbonButtonMouseMove(object sender, MouseEventArgs e)
        {
            // footerLabel serves as a custom tooltip showing the button's ToolTip. It is moved 15
            // pixels right and down from e.Location, so a pointer at (40, 10) puts the label at
            // (55, 25).
            footerLabel.Text = ((RibbonButton)sender).ToolTip;
            Point mousePos = e.Location;
            mousePos.X += 15;
            mousePos.Y += 15;
            footerLabel.Location =mousePos;
            footerLabel.Show();
        }
        private void HideToolTipOnMouseEvent(object sender, MouseEventArgs e)
        {
            // Wired to mouse events that should remove the custom tooltip.
            footerLabel.Visible = false;
        }
        private void HideToolTipOnMouseLeave(object sender, MouseEventArgs e)
        {
            footerLabel.Visible =false;
        }
        void OnSetUsbHidClick(object sender, EventArgs e)
        {
            SetUSBHIDForm.GetInstance().ShowDialog();
        }
        private void OnTcpSettingsClick(object sender, EventArgs e)
        {
            TCPForm tcpForm = TCPForm.GetInstance();
            tcpForm.ShowDialog();
        }

        private void OnFirstLanguageClick(object sender, EventArgs e)
        {
            // Saves the checked state before asking, so that Cancel can put the pair back. On OK
            // the language is set and this button becomes the only checked one.
            bool isCheckedTmp = firstLanguageButton.Checked;
            string strTmp = ActivationGuard.GetProtectedString(90792);
            DialogResult dr = MessageBox.Show(strTmp, Lang.Prompt, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (dr == DialogResult.OK)
            {
                MultiLanguage.SetLanguage(ActivationGuard.GetProtectedString(22416));
                firstLanguageButton.Checked = true;
                secondLanguageButton.Checked = false;
            }
            else
            {
                // On Cancel the second button is set to the opposite of the saved state, which
                // keeps the two buttons mutually exclusive.
                firstLanguageButton.Checked = isCheckedTmp;
                secondLanguageButton.Checked = !isCheckedTmp;
            }
        }

        private void OnSecondLanguageClick(object sender, EventArgs e)
        {
            // Mirror of OnFirstLanguageClick, with the roles of the two buttons swapped.
            bool isCheckedTmp = secondLanguageButton.Checked;
            string strTmp = ActivationGuard.GetProtectedString(90836);
            DialogResult dr = MessageBox.Show(strTmp, Lang.Prompt, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (dr == DialogResult.OK)
            {
                MultiLanguage.SetLanguage(ActivationGuard.GetProtectedString(31302));
                secondLanguageButton.Checked = true;
                firstLanguageButton.Checked = false;
            }
            else
            {
                secondLanguageButton.Checked = isCheckedTmp;
                firstLanguageButton.Checked = !isCheckedTmp;
            }
        }

        #region Overrided methods

        public void ribbonOrbMenuItem1_Click(object sender, EventArgs e)
        {
            // Also reached through Ctrl+N from OnFormKeyDown.
            PLCProject.CreateNewPLCProject();
        }

        public void ribbonOrbMenuItem2_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // When Open returns false, the progress bar is driven to 100.
                if (!PLCProject.Open(openFileDialog.FileName, false,false))
                    GetInstance().ShowProcessBar(100);
            }
            saveFileDialog.FileName = "";
        }

        private void btnClosePLC_Click(object sender, EventArgs e)
        {
            PLCProject.ClosePLCProject();
        }

        public void ribbonOrbMenuItem4_Click(object sender, EventArgs e)
        {
            SavePLCProject(SaveModeEnum.Editable);
        }

        private void OnSaveAsClick(object sender, EventArgs e)
        {
          
            // With no active PLC there is nothing to save.
            if (PLCProject.ActivePLC == null) return;
            // Suggests the PLC name when the project has no save path yet. Otherwise it suggests
            // the current file name without its extension, so a path ending in line1.prj suggests
            // line1.
            if (PLCProject.PrjSavePath == "")
                saveFileDialog.FileName = PLCProject.ActivePLC.Info.Name;
            else
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension(PLCProject.PrjSavePath);
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                PLCProject.Save(saveFileDialog.FileName, SaveModeEnum.Editable, false, false);
            }
            // Cleared so the next use of the shared dialog does not start with this name.
            saveFileDialog.FileName = "";
        }

        //增加PLC
        private void OnAddPlcClick2(object sender, EventArgs e)
        {
            AddOnePLC();
        }

        //删除PLC
        private void OnDelPlcClick(object sender, EventArgs e)
        {
            DelOnePLC();
        }

        //配置PLC
        private void OnEditSerialClick(object sender, EventArgs e)
        {
            EditPLCSerial();
        }

        private void OnPrintClick2(object sender, EventArgs e)
        {
            string str;
            // PrintInit produces the string the printer dialog needs, and the dialog opens, owned
            // by this form, only when PrintInit returns true.
            if (PLCProject.PrintInit(out str))
                PrinterForm.GetInstance(str).ShowDialog(this);    
        }

        private void OnPrintSetupClick(object sender, EventArgs e)
        {
            Printer.SetupThePrinting();
        }

        //退出HXplc
        private void OnExitClick(object sender, EventArgs e)
        {
            // Close goes through the form's normal closing events, not a direct exit.
            Close();
        }

        private void OnPasteClick(object sender, EventArgs e)
        {
            // The clipboard and undo handlers below all forward to the active PLC's ladder form
            // and do nothing when no project is open.
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Paste);
        }

        private void OnCopyClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Copy);
        }

        private void OnCutClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Cut);
        }

        private void OnUndoClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Undo);
        }

        private void OnRedoClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Redo);
        }

        private void OnAutoSizeClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            // Resizes the ladder grid's rows and columns to fit.
            PLCProject.ActivePLC.thisLadFrm.AutoSizeRowColumns(true);
        }
        #endregion

        /// <summary>
        /// Switches the UI to serial mode by enabling the serial-related buttons and disabling
        /// offline mode and the font button.
        /// </summary>
        private void SetComModeUi(object sender, EventArgs e)
        {
                importButton.Enabled = true;
                logoutButton.Enabled = true;
                comPortButton.Enabled = true;
                offlineModeButton.Enabled = false;
                fontButton.Enabled = false;
                // CommMode is changed only when it is not already Com. When logged in, the project
                // tree is also reloaded. In either case the status bar is refreshed.
                if (LoginStatus && (Modbus.CommMode != CommModeEnum.Com))
                {
                    Modbus.CommMode = CommModeEnum.Com;
                    PrjTreeForm.LoadTreeVPrj();
                    ShowSBarCommMode();
                }
                else if (Modbus.CommMode != CommModeEnum.Com)
                {
                    Modbus.CommMode = CommModeEnum.Com;
                    ShowSBarCommMode();
                }
                activateButton.Checked = true;
                deactivateButton.Checked = false;
                // The poll counter is reset before the status timer restarts, so polling starts
                // fresh in the new mode.
                pollCounter = 0;
                SetGetPLCStatusTimerEnable(true);
        }

        private void OnRemoteLoginClick(object sender, EventArgs e)
        {
            RemoteLogin.GetInstance(false).ShowDialog();
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it calls itself again with the same
        /// code through a synchronous Invoke. CONNECTED switches CommMode to Mqtt and disables
        /// logout, and the other codes only toggle single buttons.
        /// </summary>
        public void ButtonChecked(int code)
        {
            if (this.InvokeRequired)
            {
                ButtonCheckedDelegate stb = new ButtonCheckedDelegate(ButtonChecked);
                this.Invoke(stb, new object[] {code});
            }
            else
            {
                if (code == (int)ConnectEvevntCodeEnum.CONNECTED)
                {
                    Modbus.CommMode = CommModeEnum.Mqtt;
                    logoutButton.Enabled = false;
                }
                else if (code == (int)ConnectEvevntCodeEnum.DISCONNECTE)
                {
                    fontButton.Enabled = true;
                }
                else if (code == (int)ConnectEvevntCodeEnum.REMOTE_DISCONNECTED)
                {
                    fontButton.Enabled = false;
                }
                else if (code == (int)ConnectEvevntCodeEnum.SETCONFIG_SUCCESS)
                {
                    logoutButton.Enabled = true;
                }
                else if (code==(int)ConnectEvevntCodeEnum.USBHIDCONNESUCC) 
                {
                    logoutButton.Enabled = false;
                }
                // The status bar is refreshed for every code, including codes not handled above.
                ShowSBarCommMode();
            }
        }

        /// <summary>
        /// Sets the buttons to the opposite of SetComModeUi. It always ends by applying CONNECTED,
        /// which sets CommMode to Mqtt. When logged in while still in Com mode, it also enables the
        /// font button, applies CONNECTED and reloads the project tree.
        /// </summary>
        private void SetMqttModeUi(object sender, EventArgs e)
        {
            activateButton.Checked = false;
            deactivateButton.Checked = true;
            importButton.Enabled = false;
            comPortButton.Enabled = false;
            logoutButton.Enabled = false;
            offlineModeButton.Enabled =true;
           if (LoginStatus && Modbus.CommMode == CommModeEnum.Com)
            {
                fontButton.Enabled = true;
                
                ButtonChecked((int)ConnectEvevntCodeEnum.CONNECTED);
                PrjTreeForm.LoadTreeVPrj();
            }
            ButtonChecked((int)ConnectEvevntCodeEnum.CONNECTED);
        }

        private void OnRemoteAssistanceClick(object sender, EventArgs e)
        {
            RemoteAssistance remoteAssistance = RemoteAssistance.GetInstance();
            remoteAssistance.ShowDialog();
        }

        private void OnDockLayoutChanged(object sender, LayoutEventArgs e)
        {
            // After a dock layout change, activates the last active document again. activeContent
            // stays null until the first ActiveDocumentChanged event.
            if (activeContent != null)
            {
                if (activeContent.DockHandler != null)
                    activeContent.DockHandler.Activate();
            }
        }

        private void OnActiveDocumentChanged(object sender, EventArgs e)
        {
            activeContent = dockPanel1.ActiveDocument;
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+N, Ctrl+O and Ctrl+S call the same handlers as the ribbon, and Ctrl+F calls
            // OnToggleFormWithFlagClick. Setting Handled stops any further processing of the key.
            if (e.Control && e.KeyCode == Keys.N)
            {
                e.Handled = true;
                ribbonOrbMenuItem1_Click(sender, e);
            }
            else if (e.Control && e.KeyCode == Keys.O)
            {
                e.Handled = true;
                ribbonOrbMenuItem2_Click(sender, e);
            }
            else if (e.Control && e.KeyCode == Keys.S)
            {
                e.Handled = true;
                ribbonOrbMenuItem4_Click(sender, e);
            }
            else if (e.Control && e.KeyCode == Keys.F)
            {
                e.Handled = true;
                OnToggleFormWithFlagClick(sender, e);
            }
        }

        private void OnBackgroundLoginClick(object sender, EventArgs e)
        {
            // The login runs on a new thread so the UI is not blocked. The thread is not stored or
            // joined, and because a new Thread is a foreground thread by default, the process
            // cannot exit until it finishes.
            ThreadStart ts = new ThreadStart(RemoteLogin.GetInstance(false).BackgroundLogin);
            Thread t = new Thread(ts);
            t.Start();
        }

        /// <summary>
        /// Returns false without a message when no PLC is active. Otherwise it returns the result
        /// of RefreshPlcStatus, and when offline it shows the generic offline text if str is empty,
        /// or the offline text with str appended.
        /// </summary>
        public bool IsActivePLCOnline(string str)
        {
            if (PLCProject.ActivePLC == null) return false;

            if (!RefreshPlcStatus())
            {
                if (str == "") AppHelper.ShowError(Lang.OfflineNow);
                else AppHelper.ShowError(Lang.CantWhenOffline + str);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭状态监视的串口
        /// </summary>
        public void CloseStatus_Monitor_ComPort()
        {
            // The order matters: the status timer and monitoring are stopped before the serial
            // port is closed, with a 50 ms sleep between the two steps.
            SetGetPLCStatusTimerEnable(false);
            if (PLCProject.ActivePLC != null)
            {
                PLCProject.ActivePLC.IsPauseMonitor = true;
            }
           
             System.Threading.Thread.Sleep(50);

            if (SerialPortHelper.IsOpen())
                SerialPortHelper.ClosePort();

            // Writes the port's open state after closing to debug output.
            Debug.Write(SerialPortHelper.IsOpen().ToString());
        }


        private void ToggleMonitorClick(object sender, EventArgs e)
        {
          // Chooses on whether the communication worker thread is alive. If it is not, monitoring
          // is resumed and the status refreshed; if it is, monitoring stops and the port closes.
          if (!commThread.WorkerThread.IsAlive)
          {
              if (PLCProject.ActivePLC != null)
                  PLCProject.ActivePLC.IsPauseMonitor = false;
              RefreshPlcStatus();
          }
          else
          {
              CloseStatus_Monitor_ComPort();
          }
        }

        private void OnStatusLabelMouseEnter(object sender, EventArgs e)
        {
            // Shows the hand cursor only while the status label has text.
            if (plcStatusLabel.Text != "")
                this.Cursor = Cursors.Hand;
        }

        private void OnStatusLabelMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void OnBackupTimerTick(object sender, EventArgs e)
        {
            // The timer is disabled while this tick runs and enabled again at the end, so ticks do
            // not overlap.
            backupTimer.Enabled = false;
            if (PLCProject.IsNeedSave())
            {
                ShowSBarSave(Lang.Ready);
            }
            // A pending program-edit backup is copied into isClosing and cleared in PLCProject, so
            // another edit made during the wait does not start a second count.
            if (!isClosing && PLCProject.IsNeedBackup(PrjChangeEnum.ProgramEdit))
            {
                PLCProject.SetNeedBackup(PrjChangeEnum.ProgramEdit, false);
                isClosing = true;
            }
            // Other pending changes are recorded in configBackupPending in the same way.
            if (!configBackupPending && PLCProject.IsNeedBackup())
            {
                PLCProject.ClearNeedBackup();
                configBackupPending = true;
            }
            if (isClosing || configBackupPending)
            {
                // Both kinds of change share one counter that starts at the first pending change.
                // For example, with Backup_LadTime 5 and Backup_ConfigTime 10, a program edit
                // leads to a backup on the fifth tick, and a configuration change pending by then
                // is saved in the same backup.
                backupTickCount++;
                if ((isClosing && backupTickCount >= PLCProject.Config.Ini.Backup_LadTime)
                    || (configBackupPending && backupTickCount >= PLCProject.Config.Ini.Backup_ConfigTime))
                {
                    PLCProject.Backup();
                    PLCProject.BackupInfo.WriteToFile(false);
                    // One backup covers both kinds of change, so the counter and both flags are
                    // reset together.
                    backupTickCount = 0;
                    isClosing = false;
                    configBackupPending = false;
                }
            }
            backupTimer.Enabled = true;
        }

        private void OnSelfUpdateClick(object sender, EventArgs e)
        {
            PLCSelfUpdate.GetInstance().ShowDialog();
        }

        /// <summary>
        /// Used by ButtonChecked to send itself back to the UI thread.
        /// </summary>
        delegate void ButtonCheckedDelegate(int code);
        delegate void PauseMonitorDelegate(bool t);
  }
}
