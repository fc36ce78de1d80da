/*
 * Runs the main window's project handling: opening, saving, adding and deleting PLC projects,
 * arranging the docked tool windows and trimming the ribbon for each product variant. The one
 * MainForm comes from GetInstance. ConfigureRibbonForVersion removes ribbon items, runs
 * InitBeforeLoad to restore a backed-up project or open a startup file, closes the startup form
 * and then applies the saved window size. Project state lives in the static PLCProject (ActivePLC,
 * MultiPLC, PrjSavePath, BackupInfo), which many handlers read after checking ActivePLC for null.
 * The dock layout is saved to and loaded from the path in AppHelper.ServerFolder, and
 * ResolveDockContent maps saved type names back to live forms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using ELSAREL.LorsaTix.Common;
using WeifenLuo.WinFormsUI;
using ELSAREL.LorsaTix.PLCforms;
using System.Collections;
using App.Logging;
using Resources2;
namespace ELSAREL.LorsaTix.WinForms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Returns the shared window, making a new one when none exists yet or the previous one was
        /// disposed, so a caller after a close gets a usable form instead of a disposed one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MainForm GetInstance()
        {
            if (instance == null ||
                instance.IsDisposed) instance = new MainForm();
            return instance;
        }
        /// <summary>
        /// Private, so windows come only from GetInstance. The delegate built here is what
        /// LoadDockPanelStyle hands to LoadFromXml to turn saved pane names back into forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MainForm()
        {
            components = null;
            commThread = null;
            pollCounter = 0;
            dockContentLoader = new DeserializeDockContent(ResolveDockContent);
            InitializeComponent();
        }
        /// <summary>
        /// Picks the project shown at startup. IsInitOK is false until the last line, so if any
        /// step throws it stays false and ConfigureRibbonForVersion skips restoring the window
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitBeforeLoad()
        {
            IsInitOK = false;
            bool blIsReloadPrj = false;
            commThread =
            new MyThread(PollPlcStatus, 500);
            // Project state is set up before the recent-project list and the backup info are read
            // from it.
            PLCProject.InitPLCProject();
            InitRecRecentPrjPath();
            // The result is only used below, and only when AppHelper.IsProcessRunning reports
            // false for this executable.
            ErrCodeEnum backupInfoErr = PLCProject.BackupInfo.ReadFromFile(false);
            // Backup recovery and the clean-close flag are handled only when IsProcessRunning
            // returns false for this executable's path.
            if (!AppHelper.IsProcessRunning(System.Windows.Forms.Application.ExecutablePath))
            {
                if (backupInfoErr == ErrCodeEnum.OK)
                {
                    blIsReloadPrj = PLCProject.Restore();
                }
                // After a clean close the flag is reset to false and written back at once. It
                // therefore reads true at the next start only if OnMainFormClosing sets it again.
                if (PLCProject.BackupInfo.IsSuccessClose)
                {
                    PLCProject.BackupInfo.IsSuccessClose = false;
                    PLCProject.BackupInfo.WriteToFile(false);
                }
            }
            // The startup path is considered only when Restore did not reload a project.
            if (!blIsReloadPrj)
            {
                // A non-empty startup path whose file is missing opens nothing and also adds no
                // default PLC, so the window starts with no project.
                if (AppHelper.StartupProjectPath != "")
                {
                    if (File.Exists(AppHelper.StartupProjectPath))
                    {
                        // IsStartFile is true only for the duration of this Open call.
                        IsStartFile = true;
                        // When Open returns false, ShowProcessBar(100) is called on the shared
                        // window. The same pattern follows every Open call in this class.
                        if (!PLCProject.Open(AppHelper.StartupProjectPath, false, false)) GetInstance().ShowProcessBar(100);
                        IsStartFile = false;
                    }
                }
                else
                {
                    // With no startup path, a default PLC with an empty save path is created, so
                    // the first save goes through the file dialog in SavePLCProject.
                    PLCProject.AddDefaultPLC();
                    PLCProject.PrjSavePath = "";
                }
            }
            IsInitOK = true;
        }
        /// <summary>
        /// Event handler that prepares the ribbon and then starts the project. InitBeforeLoad runs
        /// before StartupForm is closed, so the startup form stays up while a project is restored
        /// or opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureRibbonForVersion(object sender, EventArgs e)
        {
            // With NoRemote set, the communication-mode panel and two window-panel buttons are
            // removed.
            if (AppHelper.NoRemote)
            {
                homeTab.Panels.Remove(commModePanel);
                windowPanel.Items.Remove(offlineModeButton);
                windowPanel.Items.Remove(fontButton);
            }
            firstLanguageButton.Tag = true;
            secondLanguageButton.Tag = false;
            // The checked language button depends on whether MultiLanguage.Nation equals this
            // protected string; that case also drops the disconnect button.
            if (MultiLanguage.Nation == ActivationGuard.GetProtectedString(31302))
            {
                devPanel.Items.Remove(disconnectButton);
                firstLanguageButton.Checked = false;
                secondLanguageButton.Checked = true;
            }
            else
            {
                firstLanguageButton.Checked = true;
                secondLanguageButton.Checked = false;
            }
            // The window icon and orb image load from files under StartupFolder when those files
            // exist; otherwise both are set to null.
            if (File.Exists(AppHelper.StartupFolder + ActivationGuard.GetProtectedString(90068)))
            {
                Icon icon = new Icon(AppHelper.StartupFolder + ActivationGuard.GetProtectedString(90068));
                Icon = icon;
            }
            else Icon = null;
            if (File.Exists(AppHelper.StartupFolder + ActivationGuard.GetProtectedString(90086)))
            {
                ribbon.OrbImage = Image.FromFile(AppHelper.StartupFolder + ActivationGuard.GetProtectedString(90086));
            }
            else ribbon.OrbImage = null;
            // Only the CDPLC and VAPE variants replace the default extension and filters of the
            // open and save dialogs; other variants keep what InitializeComponent set.
            if (AppHelper.PlcVersion() == PLCVersionEnum.CDPLC || AppHelper.PlcVersion() == PLCVersionEnum.VAPE)
            {
                openFileDialog.DefaultExt = ActivationGuard.GetProtectedString(90104);
                openFileDialog.Filter = ActivationGuard.GetProtectedString(90114);
                saveFileDialog.DefaultExt = ActivationGuard.GetProtectedString(90104);
                saveFileDialog.Filter = ActivationGuard.GetProtectedString(90200);
            }
            if (AppHelper.PlcVersion() == PLCVersionEnum.ZNPLC)
            {
                devPanel.Items.Remove(disconnectButton);
            }
            // JLPLC removes the same three items as NoRemote, plus the disconnect and online
            // buttons.
            if (AppHelper.PlcVersion() == PLCVersionEnum.JLPLC)
            {
                devPanel.Items.Remove(disconnectButton);
                devPanel.Items.Remove(onlineButton);
                homeTab.Panels.Remove(commModePanel);
                windowPanel.Items.Remove(offlineModeButton);
                windowPanel.Items.Remove(fontButton);
            }
            // The rebuild button is removed for every variant.
            projectPanel.Items.Remove(rebuildButton);
            if (!AppHelper.IsFeatureOneEnabled())
            {
                editTab.Panels.Remove(logPanel);
            }
            Text = AppHelper.ProductName;
            InitBeforeLoad();
            StartupForm.GetInstance().Close();
            // The saved size is applied only after a complete startup. A stored width below 180
            // becomes 1400 and a height below 50 becomes 760; for example, a stored 0 by 0 opens
            // at 1400 by 760.
            if (IsInitOK)
            {
                if (Properties.Settings.Default.WindowStateMax)
                {
                    WindowState = FormWindowState.Maximized;
                }
                Width = Properties.Settings.Default.AppWidth;
                Height = Properties.Settings.Default.AppHeight;
                if (Width < 180) Width = 1400;
                if (Height < 50) Height = 760;
            }
            // The backup timer starts whether or not startup finished.
            backupTimer.Enabled = true;
            insertModeLabel.Text = Lang.OVR;
            SetUSBHIDForm.GetInstance().SetUSBHID();
        }
        /// <summary>
        /// Builds the caption as product name, a separator string and the save path. With an empty
        /// save path the caption ends in the separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeText()
        {
            Text = AppHelper.ProductName + ActivationGuard.GetProtectedString(9638) + PLCProject.PrjSavePath;
        }
        /// <summary>
        /// Settings are saved before the project save prompt, so the window size persists even when
        /// the close is then cancelled. Size is stored only when not maximized; otherwise the
        /// maximized flag alone is set, so the restored size is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMainFormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                Properties.Settings.Default.AppWidth = Width;
                Properties.Settings.Default.AppHeight = Height;
                Properties.Settings.Default.WindowStateMax = false;
            }
            else
            {
                Properties.Settings.Default.WindowStateMax = true;
            }
            Properties.Settings.Default.Save();
            // With no active PLC, the save prompt, thread abort, layout save and project close are
            // all skipped, and only the connection teardown below runs.
            if (PLCProject.ActivePLC != null)
            {
                // A false result means the user did not let the project be saved or discarded. The
                // close is cancelled, and the check below then skips the teardown.
                if (PLCProject.CheckNeedSaveAndSave())
                {
                    // The clean-close flag is written only under the same IsProcessRunning
                    // condition that InitBeforeLoad uses to read it.
                    if (!AppHelper.IsProcessRunning(Application.ExecutablePath))
                    {
                        PLCProject.BackupInfo.IsSuccessClose = true;
                        PLCProject.BackupInfo.WriteToFile(false);
                    }
                    // The polling thread stops first. The layout is then saved while the project's
                    // forms still exist, and only after that is the project closed.
                    commThread.Abort();
                    SaveDockPanelStyle();
                    PLCProject.ClosePLCProject();
                }
                else e.Cancel = true;
            }
            if (e.Cancel) return;
            // Remote assistance, MQTT and the TCP socket are disconnected, and the Modbus mode is
            // reset to Com, only when the close was not cancelled.
            RemoteAssistance.GetInstance().DisconnectRemote();
            Communication.Modbus.CommMode = Communication.CommModeEnum.Com;
            MqttClientHub.Link.Disconnect();
            Communication.TCP.TCPForm.ClientSocket.SocketClose();
        }
        /// <summary>
        /// Returns true only when the layout file exists and loads. A load that throws deletes the
        /// file and returns false, so the next start falls back to the default docking done by the
        /// Show methods below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LoadDockPanelStyle()
        {
            if (File.Exists(AppHelper.ServerFolder))
            {
                try
                {
                    dockPanel1.LoadFromXml(AppHelper.ServerFolder, dockContentLoader);
                    return true;
                }
                catch (Exception)
                {
                    File.Delete(AppHelper.ServerFolder);
                    return false;
                }
            }
            else return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveDockPanelStyle()
        {
            dockPanel1.SaveAsXml(AppHelper.ServerFolder);
        }
        /// <summary>
        /// Called by LoadFromXml for each saved pane with the persisted type name, which is
        /// compared with the runtime type name of each known form. ActivePLC must be non-null,
        /// because its forms are checked first. Otherwise the first comparison throws, and
        /// LoadDockPanelStyle catches that by deleting the layout file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDockContent ResolveDockContent(string persistString)
        {
            if (persistString == PLCProject.ActivePLC.thisLadFrm.GetType().ToString()) return PLCProject.ActivePLC.thisLadFrm;
            else if (persistString == PLCProject.ActivePLC.InitRegValFrm.GetType().ToString()) return PLCProject.ActivePLC.InitRegValFrm;
            else if (persistString == PLCProject.ActivePLC.FreeMoniFrm.GetType().ToString()) return PLCProject.ActivePLC.FreeMoniFrm;
            else if (persistString == PLCProject.ActivePLC.MoniFrm.GetType().ToString()) return PLCProject.ActivePLC.MoniFrm;
            else if (persistString == PLCProject.ActivePLC.SetPLCCommentFrm.GetType().ToString()) return PLCProject.ActivePLC.SetPLCCommentFrm;
            else if (persistString == PLCProject.ActivePLC.RegShowCommentFrm.GetType().ToString()) return PLCProject.ActivePLC.RegShowCommentFrm;
            else if (persistString == OutPutForm.GetInstance().GetType().ToString()) return OutPutForm.GetInstance();
            else if (persistString == PrjTreeForm.GetInstance(false).GetType().ToString()) return PrjTreeForm.GetInstance(false);
            else if (persistString == InstClassForm.GetInstance().GetType().ToString()) return InstClassForm.GetInstance();
            else
            {
                // Null tells the dock panel that no form matches the saved name.
                return null;
            }
        }
        /// <summary>
        /// Runs only when a project has at least one PLC and an active one. Showing and then hiding
        /// the output window puts it into the dock panel without leaving it visible; the tree and
        /// ladder editor are then opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowNewActivePLC()
        {
            if (PLCProject.MultiPLC.Count > 0 && PLCProject.ActivePLC != null)
            {
                OutPutFormShow();
                OutPutForm.GetInstance().Hide();
                PrjTreeFormShow(true);
                PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.LadEdit);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNewProjectClick(object sender, EventArgs e)
        {
            PLCProject.CreateNewPLCProject();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOpenProjectClick(object sender, EventArgs e)
        {
            // On cancel nothing opens. The save dialog's file name is cleared either way.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (!PLCProject.Open(openFileDialog.FileName, false, false)) GetInstance().ShowProcessBar(100);
            }
            saveFileDialog.FileName = "";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseProjectClick(object sender, EventArgs e)
        {
            PLCProject.ClosePLCProject();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveProjectClick(object sender, EventArgs e)
        {
            SavePLCProject(SaveModeEnum.Editable);
        }
        /// <summary>
        /// Returns true when Save was called and false when there is no active PLC or the user
        /// cancels the dialog. The result does not depend on what Save itself does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SavePLCProject(SaveModeEnum SaveMode)
        {
            bool _Re = false;
            if (PLCProject.ActivePLC == null) return false;
            // An empty save path means the project was never saved, so a file name is requested,
            // starting from the PLC's name.
            if (PLCProject.PrjSavePath == "")
            {
                saveFileDialog.FileName = PLCProject.ActivePLC.Info.Name;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    PLCProject.Save(saveFileDialog.FileName, SaveMode, false, false);
                    _Re = true;
                }
                // Cleared so the next use of the dialog does not start from this name.
                saveFileDialog.FileName = "";
            }
            else
            {
                PLCProject.Save(PLCProject.PrjSavePath, SaveMode, false, false);
                _Re = true;
            }
            return _Re;
        }
        /// <summary>
        /// Always asks for a file name. The suggestion is the PLC name for a never-saved project;
        /// otherwise it is the current file name without extension, so a project saved as line1
        /// with any extension suggests line1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveProjectAsClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            if (PLCProject.PrjSavePath == "") saveFileDialog.FileName = PLCProject.ActivePLC.Info.Name;
            else saveFileDialog.FileName = Path.GetFileNameWithoutExtension(PLCProject.PrjSavePath);
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                PLCProject.Save(saveFileDialog.FileName, SaveModeEnum.Editable, false, false);
            }
            saveFileDialog.FileName = "";
        }
        /// <summary>
        /// With no PLCs, a whole new project is created instead of adding to an empty one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddOnePLC()
        {
            if (PLCProject.MultiPLC.Count == 0) PLCProject.CreateNewPLCProject();
            else PLCProject.AddPLC();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddPlcClick(object sender, EventArgs e)
        {
            AddOnePLC();
        }
        /// <summary>
        /// Does nothing for a null or empty PLC list. Otherwise it asks for confirmation, showing
        /// the active PLC's name, and deletes only the active PLC on OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DelOnePLC()
        {
            if (PLCProject.MultiPLC == null || PLCProject.MultiPLC.Count == 0) return;
            if (System.Windows.Forms.MessageBox.Show(Lang.NeedDel + PLCProject.ActivePLC.Info.Name, Lang.Hint, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                PLCProject.DeletePLC(PLCProject.ActivePLC);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDeletePlcClick(object sender, EventArgs e)
        {
            DelOnePLC();
        }
        /// <summary>
        /// Shows the serial selection dialog for the active PLC; only OK calls DllIniFile on that
        /// PLC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditPLCSerial()
        {
            if (PLCProject.ActivePLC == null) return;
            if (SerialSelForm.GetInstance(PLCProject.ActivePLC).ShowDialog() == DialogResult.OK) PLCProject.ActivePLC.DllIniFile();
        }
        /// <summary>
        /// Always prompts through its own dialog, even when PrjSavePath is set, and saves in the
        /// NotEditable mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveNonEditableClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            saveProjectDialog.FileName = PLCProject.ActivePLC.Info.Name;
            if (saveProjectDialog.ShowDialog() == DialogResult.OK)
            {
                PLCProject.Save(saveProjectDialog.FileName, SaveModeEnum.NotEditable, false, false);
            }
            saveProjectDialog.FileName = "";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOpenOtherProjectClick(object sender, EventArgs e)
        {
            if (openProjectDialog.ShowDialog() == DialogResult.OK)
            {
                if (!PLCProject.Open(openProjectDialog.FileName, false, false)) GetInstance().ShowProcessBar(100);
            }
            openProjectDialog.FileName = "";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPrinterSetupClick(object sender, EventArgs e)
        {
            Printer.SetupThePrinting();
        }
        /// <summary>
        /// The dialog opens only when PrintInit returns true; it receives the printer text that
        /// PrintInit filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPrintClick(object sender, EventArgs e)
        {
            string allPrinter;
            if (PLCProject.PrintInit(out allPrinter)) PrinterForm.GetInstance(allPrinter).ShowDialog(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExitClick2(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Rebuilds the recent-project buttons from Config.XCPPrjPath. Clearing first keeps
        /// repeated calls from adding duplicates. The list is walked from its end, so the last
        /// entry gets number 1; for entries a, b, c the buttons read 1 with c, 2 with b and 3 with
        /// a, each joined by a protected separator string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitRecRecentPrjPath()
        {
            string recentPrjPath;
            int i = 1;
            printPreviewMenuItem.DropDownItems.Clear();
            ArrayList lsRecentPrjPath = PLCProject.Config.XCPPrjPath;
            for (int j = lsRecentPrjPath.Count - 1; j >= 0; j--, i++)
            {
                recentPrjPath = lsRecentPrjPath[j].ToString();
                RibbonButton tmpBn = new RibbonButton(i.ToString() + ActivationGuard.GetProtectedString(8010) + recentPrjPath);
                tmpBn.Click += new EventHandler(OnRecentProjectClick);
                // The path kept in Tag is what OnRecentProjectClick opens.
                tmpBn.Tag = recentPrjPath;
                printPreviewMenuItem.DropDownItems.Add(tmpBn);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecentProjectClick(object sender, EventArgs e)
        {
            if (!PLCProject.Open(((RibbonButton)sender).Tag.ToString(), false, false)) GetInstance().ShowProcessBar(100);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDeleteLadInstClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Del);
        }
        /// <summary>
        /// Shows the search form in its true mode for the active PLC, as a window owned by this
        /// form. If it is already visible it is only activated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleFormWithFlagClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            Form re = SearchReplaceUi.SearchReplaceForm.ShowSearch(true, PLCProject.ActivePLC);
            if (!re.Visible) re.Show(this); else re.Activate();
        }
        /// <summary>
        /// Same as the handler above, but passes false to ShowSearch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleFormClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            Form re = SearchReplaceUi.SearchReplaceForm.ShowSearch(false, PLCProject.ActivePLC);
            if (!re.Visible) re.Show(this); else re.Activate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSearchStepsClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            Form re = SearchStepsForm.GetInstance();
            if (!re.Visible) re.Show(this); else re.Activate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetToolBtnBack_ForwardEanble(bool back, bool forward)
        {
        }
        /// <summary>
        /// The ladder form is activated before stepping back, so the navigation acts on the visible
        /// editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNavigateBackClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC != null)
            {
                PLCProject.ActivePLC.thisLadFrm.Activate();
                PLCProject.ActivePLC.thisLadFrm.LadNavigation.Back();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNavigateForwardClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC != null)
            {
                PLCProject.ActivePLC.thisLadFrm.Activate();
                PLCProject.ActivePLC.thisLadFrm.LadNavigation.Forward();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShowProjectTreeClick(object sender, EventArgs e)
        {
            PrjTreeFormShow(false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleTab4Click(object sender, EventArgs e)
        {
            PrjTreeForm.GetInstance(false).Tab4ShowsHide();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShowOutputClick(object sender, EventArgs e)
        {
            OutPutFormShow();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleTab2Click(object sender, EventArgs e)
        {
            PrjTreeForm.GetInstance(false).Tab2ShowsHide();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleTab3Click(object sender, EventArgs e)
        {
            PrjTreeForm.GetInstance(false).Tab3ShowsHide();
        }
        /// <summary>
        /// Reuses the output window's last dock state when it is known and not hidden. Otherwise it
        /// sets the bottom dock area to 0.35 of the panel and docks the window there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutPutFormShow()
        {
            DockState outPutState = OutPutForm.GetInstance().DockState;
            if (outPutState != DockState.Unknown && outPutState != DockState.Hidden)
                OutPutForm.GetInstance().Show(dockPanel1, outPutState);
            else
            {
                dockPanel1.DockBottomPortion = 0.35;
                OutPutForm.GetInstance().Show(dockPanel1, DockState.DockBottom);
            }
        }
        /// <summary>
        /// The New flag is passed to every GetInstance call here. Without a usable dock state the
        /// tree docks on the left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PrjTreeFormShow(bool New)
        {
            DockState prjState = PrjTreeForm.GetInstance(New).DockState;
            if (prjState != DockState.Unknown && prjState != DockState.Hidden)
            {
                PrjTreeForm.GetInstance(New).Show(dockPanel1, prjState);
            }
            else
            {
                PrjTreeForm.GetInstance(New).Show(dockPanel1, DockState.DockLeft);
            }
        }
        /// <summary>
        /// Without a usable dock state the form docks on the right.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InstClassFormShow()
        {
            DockState instState = InstClassForm.GetInstance().DockState;
            if (instState != DockState.Unknown && instState != DockState.Hidden)
                InstClassForm.GetInstance().Show(dockPanel1, instState);
            else InstClassForm.GetInstance().Show(dockPanel1, DockState.DockRight);
        }
        /// <summary>
        /// Hides the register comment form when it is visible; otherwise it opens it through
        /// OpenOneForm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleRegCommentClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            if (PLCProject.ActivePLC.RegShowCommentFrm.Visible)
            {
                PLCProject.ActivePLC.RegShowCommentFrm.Hide();
            }
            else
            {
                PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.ShowRegComment);
            }
        }
        /// <summary>
        /// Flips the active PLC's comment flag and then updates the drawing and the ribbon to
        /// match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleCommentClick(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.Info.IsShowComment = !PLCProject.ActivePLC.Info.IsShowComment;
            Menu_ToolBarEnable_Check();
        }
        /// <summary>
        /// Copies Info.IsShowComment into the ladder drawing, when the ladder form exists, and into
        /// compileButton's check mark. Without an active PLC the button is unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Menu_ToolBarEnable_Check()
        {
            if (PLCProject.ActivePLC != null)
            {
                if (PLCProject.ActivePLC.thisLadFrm != null)
                {
                    PLCProject.ActivePLC.thisLadFrm.Draw.IsShowComment = PLCProject.ActivePLC.Info.IsShowComment;
                }
                compileButton.Checked = PLCProject.ActivePLC.Info.IsShowComment;
            }
            else
            {
                compileButton.Checked = false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleControlVisibilityClick(object sender, EventArgs e)
        {
            statusStrip.Visible = !statusStrip.Visible;
        }
    }
}
