/*
 * Builds the maximized MDI main window: ribbon tabs, dock panel, status strip and their event
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI;

using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Layout stays suspended while all controls are configured, then resumes once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            imageList = new ImageList(components);
            statusStrip = new StatusStrip();
            statusLabelVersion = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar();
            statusLabelTime = new ToolStripStatusLabel();
            statusLabelProgress = new ToolStripStatusLabel();
            insertModeLabel = new ToolStripStatusLabel();
            statusLabelMessage = new ToolStripStatusLabel();
            statusLabelInfo = new ToolStripStatusLabel();
            statusLabelMain = new ToolStripStatusLabel();
            statusLabelPlc = new ToolStripStatusLabel();
            plcStatusLabel = new ToolStripStatusLabel();
            openFileDialog = new OpenFileDialog();
            saveFileDialog = new SaveFileDialog();
            openProjectDialog = new OpenFileDialog();
            saveProjectDialog = new SaveFileDialog();
            backupTimer = new Timer(components);
            ribbon = new Ribbon();
            printPreviewMenuItem = new RibbonOrbMenuItem();
            newFileMenuItem = new RibbonOrbMenuItem();
            openFileMenuItem = new RibbonOrbMenuItem();
            saveFileMenuItem = new RibbonOrbMenuItem();
            saveAsMenuItem = new RibbonOrbMenuItem();
            printMenuItem = new RibbonOrbMenuItem();
            languageSeparator = new RibbonSeparator();
            settingsMenuItem = new RibbonOrbMenuItem();
            languageMenuItem = new RibbonOrbMenuItem();
            recentSeparator = new RibbonSeparator();
            aboutMenuItem = new RibbonOrbMenuItem();
            helpSeparator = new RibbonSeparator();
            documentationMenuItem = new RibbonOrbMenuItem();
            supportMenuItem = new RibbonOrbMenuItem();
            printSeparator = new RibbonSeparator();
            recentFilesMenuItem = new RibbonOrbMenuItem();
            closeMenuItem = new RibbonOrbMenuItem();
            optionsSeparator = new RibbonSeparator();
            optionsMenuItem = new RibbonOrbMenuItem();
            homeTab = new RibbonTab();
            filePanel = new RibbonPanel();
            cutButton = new RibbonButton();
            copyButton = new RibbonButton();
            pasteButton = new RibbonButton();
            undoButton = new RibbonButton();
            redoButton = new RibbonButton();
            tutorialButton = new RibbonButton();
            editPanel = new RibbonPanel();
            findButton = new RibbonButton();
            replaceButton = new RibbonButton();
            selectAllButton = new RibbonButton();
            zoomInButton = new RibbonButton();
            zoomOutButton = new RibbonButton();
            zoomResetButton = new RibbonButton();
            newWindowButton = new RibbonButton();
            cascadeButton = new RibbonButton();
            addLineButton = new RibbonButton();
            deleteButton = new RibbonButton();
            tileButton = new RibbonButton();
            arrangeIconsButton = new RibbonButton();
            showLogButton = new RibbonButton();
            disconnectLinesButton = new RibbonButton();
            toggleStatusBarButton = new RibbonButton();
            helpTab = new RibbonButton();
            aboutButton = new RibbonButton();
            helpButton = new RibbonButton();
            ioTableButton = new RibbonButton();
            refreshLicenseButton = new RibbonButton();
            releaseNotesButton = new RibbonButton();
            chineseButton = new RibbonButton();
            viewPanel = new RibbonPanel();
            ladderModeButton = new RibbonButton();
            instListModeButton = new RibbonButton();
            licenseButton = new RibbonButton();
            toolbarPanel = new RibbonPanel();
            supportButton = new RibbonButton();
            languageButton = new RibbonButton();
            websiteButton = new RibbonButton();
            sendLogButton = new RibbonButton();
            feedbackButton = new RibbonButton();
            checkUpdateButton = new RibbonButton();
            trialButton = new RibbonButton();
            registerButton = new RibbonButton();
            clearLogButton = new RibbonButton();
            commModePanel = new RibbonPanel();
            activateButton = new RibbonButton();
            deactivateButton = new RibbonButton();
            windowPanel = new RibbonPanel();
            logoutButton = new RibbonButton();
            comPortButton = new RibbonButton();
            importButton = new RibbonButton();
            offlineModeButton = new RibbonButton();
            fontButton = new RibbonButton();
            editTab = new RibbonTab();
            projectPanel = new RibbonPanel();
            buildButton = new RibbonButton();
            rebuildButton = new RibbonButton();
            uploadButton = new RibbonButton();
            monitorButton = new RibbonButton();
            variablesButton = new RibbonButton();
            traceButton = new RibbonButton();
            offlineButton = new RibbonButton();
            searchPanel = new RibbonPanel();
            autoSizeButton = new RibbonButton();
            runButton = new RibbonButton();
            stopButton = new RibbonButton();
            compileButton = new RibbonButton();
            downloadButton = new RibbonButton();
            styleButton = new RibbonButton();
            toolsPanel = new RibbonPanel();
            simulateButton = new RibbonButton();
            forceButton = new RibbonButton();
            unforceButton = new RibbonButton();
            searchStepsButton = new RibbonButton();
            plcPanel = new RibbonPanel();
            plcButton = new RibbonButton();
            ioPanel = new RibbonPanel();
            inputButton = new RibbonButton();
            outputButton = new RibbonButton();
            reportPanel = new RibbonPanel();
            exportReportButton = new RibbonButton();
            englishButton = new RibbonButton();
            clearHoldMemButton = new RibbonButton();
            logPanel = new RibbonPanel();
            copyLogButton = new RibbonButton();
            saveLogButton = new RibbonButton();
            devTab = new RibbonTab();
            devPanel = new RibbonPanel();
            disconnectButton = new RibbonButton();
            scanButton = new RibbonButton();
            onlineButton = new RibbonButton();
            templatePanel = new RibbonPanel();
            firstLanguageButton = new RibbonButton();
            secondLanguageButton = new RibbonButton();
            layoutPanel = new RibbonPanel();
            dockPanel1 = new DockPanel();
            footerLabel = new Label();
            logoPictureBox = new PictureBox();
            exitMenuItem = new RibbonOrbMenuItem();
            statusStrip.SuspendLayout();
            ((ISupportInitialize)logoPictureBox).BeginInit();
            SuspendLayout();
            // 
            // imageList
            // 
            imageList.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(imageList, ActivationGuard.GetProtectedString(76440));
            imageList.TransparentColor = Color.Transparent;
            // 
            // statusStrip
            // 
            statusStrip.BackColor = SystemColors.GradientActiveCaption;
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabelVersion, progressBar, statusLabelTime, statusLabelProgress, insertModeLabel, statusLabelMessage, statusLabelInfo, statusLabelMain, statusLabelPlc, plcStatusLabel });
            resources.ApplyResources(statusStrip, ActivationGuard.GetProtectedString(76458));
            statusStrip.Name = ActivationGuard.GetProtectedString(76458);
            statusStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            // 
            // statusLabelVersion
            // 
            statusLabelVersion.Name = ActivationGuard.GetProtectedString(76470);
            resources.ApplyResources(statusLabelVersion, ActivationGuard.GetProtectedString(76470));
            // 
            // progressBar
            // 
            progressBar.BackColor = SystemColors.Control;
            progressBar.Name = ActivationGuard.GetProtectedString(76490);
            resources.ApplyResources(progressBar, ActivationGuard.GetProtectedString(76490));
            // 
            // statusLabelTime
            // 
            resources.ApplyResources(statusLabelTime, ActivationGuard.GetProtectedString(76518));
            statusLabelTime.DoubleClickEnabled = true;
            statusLabelTime.Name = ActivationGuard.GetProtectedString(76518);
            statusLabelTime.DoubleClick += new EventHandler(OnPlaceholderClick);
            // 
            // statusLabelProgress
            // 
            statusLabelProgress.DoubleClickEnabled = true;
            statusLabelProgress.Name = ActivationGuard.GetProtectedString(76550);
            resources.ApplyResources(statusLabelProgress, ActivationGuard.GetProtectedString(76550));
            statusLabelProgress.Spring = true;
            statusLabelProgress.DoubleClick += new EventHandler(OnNoOpClick);
            // 
            // insertModeLabel
            // 
            insertModeLabel.DoubleClickEnabled = true;
            insertModeLabel.Name = ActivationGuard.GetProtectedString(76578);
            resources.ApplyResources(insertModeLabel, ActivationGuard.GetProtectedString(76578));
            insertModeLabel.DoubleClick += new EventHandler(ToggleInsertMode);
            // 
            // statusLabelMessage
            // 
            statusLabelMessage.Name = ActivationGuard.GetProtectedString(76610);
            resources.ApplyResources(statusLabelMessage, ActivationGuard.GetProtectedString(76610));
            statusLabelMessage.Spring = true;
            // 
            // statusLabelInfo
            // 
            statusLabelInfo.Name = ActivationGuard.GetProtectedString(76636);
            resources.ApplyResources(statusLabelInfo, ActivationGuard.GetProtectedString(76636));
            statusLabelInfo.Spring = true;
            // 
            // statusLabelMain
            // 
            resources.ApplyResources(statusLabelMain, ActivationGuard.GetProtectedString(76656));
            statusLabelMain.Name = ActivationGuard.GetProtectedString(76656);
            // 
            // statusLabelPlc
            // 
            resources.ApplyResources(statusLabelPlc, ActivationGuard.GetProtectedString(76680));
            statusLabelPlc.DoubleClickEnabled = true;
            statusLabelPlc.Name = ActivationGuard.GetProtectedString(76680);
            statusLabelPlc.DoubleClick += new EventHandler(RefreshVersionStatus);
            // 
            // plcStatusLabel
            // 
            resources.ApplyResources(plcStatusLabel, ActivationGuard.GetProtectedString(76702));
            plcStatusLabel.DoubleClickEnabled = true;
            plcStatusLabel.Name = ActivationGuard.GetProtectedString(76702);
            plcStatusLabel.DoubleClick += new EventHandler(ToggleMonitorClick);
            plcStatusLabel.MouseEnter += new EventHandler(OnStatusLabelMouseEnter);
            plcStatusLabel.MouseLeave += new EventHandler(OnStatusLabelMouseLeave);
            // 
            // openFileDialog
            // 
            openFileDialog.DefaultExt = ActivationGuard.GetProtectedString(12962);
            resources.ApplyResources(openFileDialog, ActivationGuard.GetProtectedString(76732));
            // 
            // saveFileDialog
            // 
            saveFileDialog.DefaultExt = ActivationGuard.GetProtectedString(12962);
            resources.ApplyResources(saveFileDialog, ActivationGuard.GetProtectedString(76756));
            // 
            // openProjectDialog
            // 
            openProjectDialog.DefaultExt = ActivationGuard.GetProtectedString(76780);
            resources.ApplyResources(openProjectDialog, ActivationGuard.GetProtectedString(76790));
            // 
            // saveProjectDialog
            // 
            saveProjectDialog.DefaultExt = ActivationGuard.GetProtectedString(76780);
            resources.ApplyResources(saveProjectDialog, ActivationGuard.GetProtectedString(76824));
            // 
            // backupTimer
            // 
            backupTimer.Interval = 1000;
            backupTimer.Tick += new EventHandler(OnBackupTimerTick);
            // 
            // ribbon
            // 
            ribbon.BackColor = SystemColors.Control;
            resources.ApplyResources(ribbon, ActivationGuard.GetProtectedString(76858));
            ribbon.ForeColor = SystemColors.ControlText;
            ribbon.Minimized = true;
            ribbon.Name = ActivationGuard.GetProtectedString(76858);
            ribbon.OrbDropDown.BorderRoundness = 8;
            ribbon.OrbDropDown.Location = (Point)resources.GetObject(ActivationGuard.GetProtectedString(76876));
            ribbon.OrbDropDown.MenuItems.Add(printPreviewMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(newFileMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(openFileMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(saveFileMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(saveAsMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(printMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(languageSeparator);
            ribbon.OrbDropDown.MenuItems.Add(settingsMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(languageMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(recentSeparator);
            ribbon.OrbDropDown.MenuItems.Add(aboutMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(documentationMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(supportMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(printSeparator);
            ribbon.OrbDropDown.MenuItems.Add(recentFilesMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(closeMenuItem);
            ribbon.OrbDropDown.MenuItems.Add(optionsSeparator);
            ribbon.OrbDropDown.MenuItems.Add(optionsMenuItem);
            ribbon.OrbDropDown.Name = "";
            ribbon.OrbDropDown.Size = (Size)resources.GetObject(ActivationGuard.GetProtectedString(76936));
            ribbon.OrbDropDown.TabIndex = (int)resources.GetObject(ActivationGuard.GetProtectedString(76988));
            ribbon.OrbImage = null;
            ribbon.QuickAcessToolbar.AltKey = null;
            ribbon.QuickAcessToolbar.Image = null;
            ribbon.QuickAcessToolbar.Tag = null;
            ribbon.QuickAcessToolbar.Text = resources.GetString(ActivationGuard.GetProtectedString(77048));
            ribbon.QuickAcessToolbar.ToolTip = resources.GetString(ActivationGuard.GetProtectedString(77112));
            ribbon.QuickAcessToolbar.ToolTipImage = null;
            ribbon.QuickAcessToolbar.ToolTipTitle = null;
            ribbon.Tabs.Add(homeTab);
            ribbon.Tabs.Add(editTab);
            ribbon.Tabs.Add(devTab);
            ribbon.TabSpacing = 6;
            // 
            // printPreviewMenuItem
            // 
            printPreviewMenuItem.AltKey = null;
            printPreviewMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            printPreviewMenuItem.DropDownArrowSize = new Size(5, 3);
            printPreviewMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77182));
            printPreviewMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77234));
            printPreviewMenuItem.Style = RibbonButtonStyle.SplitDropDown;
            printPreviewMenuItem.Tag = null;
            resources.ApplyResources(printPreviewMenuItem, ActivationGuard.GetProtectedString(77296));
            printPreviewMenuItem.ToolTipImage = null;
            printPreviewMenuItem.ToolTipTitle = null;
            // 
            // newFileMenuItem
            // 
            newFileMenuItem.AltKey = null;
            newFileMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            newFileMenuItem.DropDownArrowSize = new Size(5, 3);
            newFileMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77336));
            newFileMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77388));
            newFileMenuItem.Style = RibbonButtonStyle.Normal;
            newFileMenuItem.Tag = null;
            resources.ApplyResources(newFileMenuItem, ActivationGuard.GetProtectedString(77450));
            newFileMenuItem.ToolTipImage = null;
            newFileMenuItem.ToolTipTitle = null;
            newFileMenuItem.Click += new EventHandler(ribbonOrbMenuItem1_Click);
            // 
            // openFileMenuItem
            // 
            openFileMenuItem.AltKey = null;
            openFileMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            openFileMenuItem.DropDownArrowSize = new Size(5, 3);
            openFileMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77490));
            openFileMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77542));
            openFileMenuItem.Style = RibbonButtonStyle.Normal;
            openFileMenuItem.Tag = null;
            resources.ApplyResources(openFileMenuItem, ActivationGuard.GetProtectedString(77604));
            openFileMenuItem.ToolTipImage = null;
            openFileMenuItem.ToolTipTitle = null;
            openFileMenuItem.Click += new EventHandler(ribbonOrbMenuItem2_Click);
            // 
            // saveFileMenuItem
            // 
            saveFileMenuItem.AltKey = null;
            saveFileMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            saveFileMenuItem.DropDownArrowSize = new Size(5, 3);
            saveFileMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77644));
            saveFileMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77696));
            saveFileMenuItem.Style = RibbonButtonStyle.Normal;
            saveFileMenuItem.Tag = null;
            resources.ApplyResources(saveFileMenuItem, ActivationGuard.GetProtectedString(77758));
            saveFileMenuItem.ToolTipImage = null;
            saveFileMenuItem.ToolTipTitle = null;
            saveFileMenuItem.Click += new EventHandler(btnClosePLC_Click);
            // 
            // saveAsMenuItem
            // 
            saveAsMenuItem.AltKey = null;
            saveAsMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            saveAsMenuItem.DropDownArrowSize = new Size(5, 3);
            saveAsMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77798));
            saveAsMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77850));
            saveAsMenuItem.Style = RibbonButtonStyle.Normal;
            saveAsMenuItem.Tag = null;
            resources.ApplyResources(saveAsMenuItem, ActivationGuard.GetProtectedString(77912));
            saveAsMenuItem.ToolTipImage = null;
            saveAsMenuItem.ToolTipTitle = null;
            saveAsMenuItem.Click += new EventHandler(ribbonOrbMenuItem4_Click);
            // 
            // printMenuItem
            // 
            printMenuItem.AltKey = null;
            printMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            printMenuItem.DropDownArrowSize = new Size(5, 3);
            printMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(77952));
            printMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78004));
            printMenuItem.Style = RibbonButtonStyle.Normal;
            printMenuItem.Tag = null;
            resources.ApplyResources(printMenuItem, ActivationGuard.GetProtectedString(78066));
            printMenuItem.ToolTipImage = null;
            printMenuItem.ToolTipTitle = null;
            printMenuItem.Click += new EventHandler(OnSaveAsClick);
            // 
            // languageSeparator
            // 
            languageSeparator.AltKey = null;
            languageSeparator.Image = null;
            languageSeparator.Tag = null;
            resources.ApplyResources(languageSeparator, ActivationGuard.GetProtectedString(78106));
            languageSeparator.ToolTipImage = null;
            languageSeparator.ToolTipTitle = null;
            // 
            // settingsMenuItem
            // 
            settingsMenuItem.AltKey = null;
            settingsMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            settingsMenuItem.DropDownArrowSize = new Size(5, 3);
            settingsMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78142));
            settingsMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78196));
            settingsMenuItem.Style = RibbonButtonStyle.Normal;
            settingsMenuItem.Tag = null;
            resources.ApplyResources(settingsMenuItem, ActivationGuard.GetProtectedString(78260));
            settingsMenuItem.ToolTipImage = null;
            settingsMenuItem.ToolTipTitle = null;
            settingsMenuItem.Click += new EventHandler(OnOpenOtherProjectClick);
            // 
            // languageMenuItem
            // 
            languageMenuItem.AltKey = null;
            languageMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            languageMenuItem.DropDownArrowSize = new Size(5, 3);
            languageMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78302));
            languageMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78356));
            languageMenuItem.Style = RibbonButtonStyle.Normal;
            languageMenuItem.Tag = null;
            resources.ApplyResources(languageMenuItem, ActivationGuard.GetProtectedString(78420));
            languageMenuItem.ToolTipImage = null;
            languageMenuItem.ToolTipTitle = null;
            languageMenuItem.Click += new EventHandler(OnSaveNonEditableClick);
            // 
            // recentSeparator
            // 
            recentSeparator.AltKey = null;
            recentSeparator.Image = null;
            recentSeparator.Tag = null;
            resources.ApplyResources(recentSeparator, ActivationGuard.GetProtectedString(78462));
            recentSeparator.ToolTipImage = null;
            recentSeparator.ToolTipTitle = null;
            // 
            // aboutMenuItem
            // 
            aboutMenuItem.AltKey = null;
            aboutMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            aboutMenuItem.DropDownArrowSize = new Size(5, 3);
            aboutMenuItem.DropDownItems.Add(helpSeparator);
            aboutMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78498));
            aboutMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78550));
            aboutMenuItem.Style = RibbonButtonStyle.Normal;
            aboutMenuItem.Tag = null;
            resources.ApplyResources(aboutMenuItem, ActivationGuard.GetProtectedString(78612));
            aboutMenuItem.ToolTipImage = null;
            aboutMenuItem.ToolTipTitle = null;
            aboutMenuItem.Click += new EventHandler(OnEditSerialClick);
            // 
            // helpSeparator
            // 
            helpSeparator.AltKey = null;
            helpSeparator.Image = null;
            helpSeparator.Tag = null;
            resources.ApplyResources(helpSeparator, ActivationGuard.GetProtectedString(78652));
            helpSeparator.ToolTipImage = null;
            helpSeparator.ToolTipTitle = null;
            // 
            // documentationMenuItem
            // 
            documentationMenuItem.AltKey = null;
            documentationMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            documentationMenuItem.DropDownArrowSize = new Size(5, 3);
            documentationMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78688));
            documentationMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78740));
            documentationMenuItem.Style = RibbonButtonStyle.Normal;
            documentationMenuItem.Tag = null;
            resources.ApplyResources(documentationMenuItem, ActivationGuard.GetProtectedString(78802));
            documentationMenuItem.ToolTipImage = null;
            documentationMenuItem.ToolTipTitle = null;
            documentationMenuItem.Click += new EventHandler(OnAddPlcClick2);
            // 
            // supportMenuItem
            // 
            supportMenuItem.AltKey = null;
            supportMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            supportMenuItem.DropDownArrowSize = new Size(5, 3);
            supportMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78842));
            supportMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(78896));
            supportMenuItem.Style = RibbonButtonStyle.Normal;
            supportMenuItem.Tag = null;
            resources.ApplyResources(supportMenuItem, ActivationGuard.GetProtectedString(78960));
            supportMenuItem.ToolTipImage = null;
            supportMenuItem.ToolTipTitle = null;
            supportMenuItem.Click += new EventHandler(OnDelPlcClick);
            // 
            // printSeparator
            // 
            printSeparator.AltKey = null;
            printSeparator.Image = null;
            printSeparator.Tag = null;
            resources.ApplyResources(printSeparator, ActivationGuard.GetProtectedString(79002));
            printSeparator.ToolTipImage = null;
            printSeparator.ToolTipTitle = null;
            // 
            // recentFilesMenuItem
            // 
            recentFilesMenuItem.AltKey = null;
            recentFilesMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            recentFilesMenuItem.DropDownArrowSize = new Size(5, 3);
            recentFilesMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79038));
            recentFilesMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79092));
            recentFilesMenuItem.Style = RibbonButtonStyle.Normal;
            recentFilesMenuItem.Tag = null;
            resources.ApplyResources(recentFilesMenuItem, ActivationGuard.GetProtectedString(79156));
            recentFilesMenuItem.ToolTipImage = null;
            recentFilesMenuItem.ToolTipTitle = null;
            recentFilesMenuItem.Click += new EventHandler(OnPrintClick2);
            // 
            // closeMenuItem
            // 
            closeMenuItem.AltKey = null;
            closeMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            closeMenuItem.DropDownArrowSize = new Size(5, 3);
            closeMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79198));
            closeMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79252));
            closeMenuItem.Style = RibbonButtonStyle.Normal;
            closeMenuItem.Tag = null;
            resources.ApplyResources(closeMenuItem, ActivationGuard.GetProtectedString(79316));
            closeMenuItem.ToolTipImage = null;
            closeMenuItem.ToolTipTitle = null;
            closeMenuItem.Click += new EventHandler(OnPrintSetupClick);
            // 
            // optionsSeparator
            // 
            optionsSeparator.AltKey = null;
            optionsSeparator.Image = null;
            optionsSeparator.Tag = null;
            resources.ApplyResources(optionsSeparator, ActivationGuard.GetProtectedString(79358));
            optionsSeparator.ToolTipImage = null;
            optionsSeparator.ToolTipTitle = null;
            // 
            // optionsMenuItem
            // 
            optionsMenuItem.AltKey = null;
            optionsMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            optionsMenuItem.DropDownArrowSize = new Size(5, 3);
            optionsMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79394));
            optionsMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79448));
            optionsMenuItem.Style = RibbonButtonStyle.Normal;
            optionsMenuItem.Tag = null;
            resources.ApplyResources(optionsMenuItem, ActivationGuard.GetProtectedString(79512));
            optionsMenuItem.ToolTipImage = null;
            optionsMenuItem.ToolTipTitle = null;
            optionsMenuItem.Click += new EventHandler(OnExitClick);
            // 
            // homeTab
            // 
            homeTab.Panels.Add(filePanel);
            homeTab.Panels.Add(editPanel);
            homeTab.Panels.Add(viewPanel);
            homeTab.Panels.Add(toolbarPanel);
            homeTab.Panels.Add(commModePanel);
            homeTab.Panels.Add(windowPanel);
            homeTab.Tag = null;
            resources.ApplyResources(homeTab, ActivationGuard.GetProtectedString(79554));
            // 
            // filePanel
            // 
            filePanel.Items.Add(cutButton);
            filePanel.Items.Add(copyButton);
            filePanel.Items.Add(pasteButton);
            filePanel.Items.Add(undoButton);
            filePanel.Items.Add(redoButton);
            filePanel.Items.Add(tutorialButton);
            filePanel.Tag = null;
            resources.ApplyResources(filePanel, ActivationGuard.GetProtectedString(79578));
            // 
            // cutButton
            // 
            cutButton.AltKey = null;
            cutButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            cutButton.DropDownArrowSize = new Size(5, 3);
            cutButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79606));
            cutButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            cutButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79648));
            cutButton.Style = RibbonButtonStyle.Normal;
            cutButton.Tag = null;
            resources.ApplyResources(cutButton, ActivationGuard.GetProtectedString(79700));
            cutButton.ToolTipImage = null;
            cutButton.ToolTipTitle = null;
            cutButton.Click += new EventHandler(OnPasteClick);
            // 
            // copyButton
            // 
            copyButton.AltKey = null;
            copyButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            copyButton.DropDownArrowSize = new Size(5, 3);
            copyButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79730));
            copyButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            copyButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79772));
            copyButton.Style = RibbonButtonStyle.Normal;
            copyButton.Tag = null;
            resources.ApplyResources(copyButton, ActivationGuard.GetProtectedString(79824));
            copyButton.ToolTipImage = null;
            copyButton.ToolTipTitle = null;
            copyButton.Click += new EventHandler(OnCopyClick);
            // 
            // pasteButton
            // 
            pasteButton.AltKey = null;
            pasteButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            pasteButton.DropDownArrowSize = new Size(5, 3);
            pasteButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79854));
            pasteButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            pasteButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79896));
            pasteButton.Style = RibbonButtonStyle.Normal;
            pasteButton.Tag = null;
            resources.ApplyResources(pasteButton, ActivationGuard.GetProtectedString(79948));
            pasteButton.ToolTipImage = null;
            pasteButton.ToolTipTitle = null;
            pasteButton.Click += new EventHandler(OnCutClick);
            // 
            // undoButton
            // 
            undoButton.AltKey = null;
            undoButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            undoButton.DropDownArrowSize = new Size(5, 3);
            undoButton.Enabled = false;
            undoButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(79978));
            undoButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            undoButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80020));
            undoButton.Style = RibbonButtonStyle.Normal;
            undoButton.Tag = null;
            resources.ApplyResources(undoButton, ActivationGuard.GetProtectedString(80072));
            undoButton.ToolTipImage = null;
            undoButton.ToolTipTitle = null;
            undoButton.Click += new EventHandler(OnUndoClick);
            // 
            // redoButton
            // 
            redoButton.AltKey = null;
            redoButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            redoButton.DropDownArrowSize = new Size(5, 3);
            redoButton.Enabled = false;
            redoButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80102));
            redoButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            redoButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80144));
            redoButton.Style = RibbonButtonStyle.Normal;
            redoButton.Tag = null;
            resources.ApplyResources(redoButton, ActivationGuard.GetProtectedString(80196));
            redoButton.ToolTipImage = null;
            redoButton.ToolTipTitle = null;
            redoButton.Click += new EventHandler(OnRedoClick);
            // 
            // tutorialButton
            // 
            tutorialButton.AltKey = null;
            tutorialButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            tutorialButton.DropDownArrowSize = new Size(5, 3);
            tutorialButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80226));
            tutorialButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            tutorialButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80270));
            tutorialButton.Style = RibbonButtonStyle.Normal;
            tutorialButton.Tag = null;
            resources.ApplyResources(tutorialButton, ActivationGuard.GetProtectedString(80324));
            tutorialButton.ToolTipImage = null;
            tutorialButton.ToolTipTitle = null;
            tutorialButton.Click += new EventHandler(OnToggleFormWithFlagClick);
            // 
            // editPanel
            // 
            editPanel.Items.Add(findButton);
            editPanel.Items.Add(replaceButton);
            editPanel.Items.Add(selectAllButton);
            editPanel.Items.Add(zoomInButton);
            editPanel.Items.Add(zoomOutButton);
            editPanel.Items.Add(zoomResetButton);
            editPanel.Items.Add(newWindowButton);
            editPanel.Items.Add(cascadeButton);
            editPanel.Items.Add(addLineButton);
            editPanel.Items.Add(deleteButton);
            editPanel.Items.Add(tileButton);
            editPanel.Items.Add(arrangeIconsButton);
            editPanel.Items.Add(showLogButton);
            editPanel.Items.Add(disconnectLinesButton);
            editPanel.Items.Add(toggleStatusBarButton);
            editPanel.Items.Add(helpTab);
            editPanel.Items.Add(aboutButton);
            editPanel.Items.Add(helpButton);
            editPanel.Items.Add(ioTableButton);
            editPanel.Items.Add(refreshLicenseButton);
            editPanel.Items.Add(releaseNotesButton);
            editPanel.Items.Add(chineseButton);
            editPanel.Tag = null;
            resources.ApplyResources(editPanel, ActivationGuard.GetProtectedString(80356));
            // 
            // findButton
            // 
            findButton.AltKey = null;
            findButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            findButton.DropDownArrowSize = new Size(5, 3);
            findButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80384));
            findButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            findButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80428));
            findButton.Style = RibbonButtonStyle.Normal;
            findButton.Tag = null;
            resources.ApplyResources(findButton, ActivationGuard.GetProtectedString(80482));
            findButton.ToolTipImage = null;
            findButton.ToolTipTitle = ActivationGuard.GetProtectedString(15756);
            findButton.Click += new EventHandler(AddFirstInstClick);
            findButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            findButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // replaceButton
            // 
            replaceButton.AltKey = null;
            replaceButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            replaceButton.DropDownArrowSize = new Size(5, 3);
            replaceButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80514));
            replaceButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            replaceButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80558));
            replaceButton.Style = RibbonButtonStyle.Normal;
            replaceButton.Tag = null;
            resources.ApplyResources(replaceButton, ActivationGuard.GetProtectedString(80612));
            replaceButton.ToolTipImage = null;
            replaceButton.ToolTipTitle = null;
            replaceButton.Click += new EventHandler(AddSecondInstClick);
            replaceButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            replaceButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // selectAllButton
            // 
            selectAllButton.AltKey = null;
            selectAllButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            selectAllButton.DropDownArrowSize = new Size(5, 3);
            selectAllButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80644));
            selectAllButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            selectAllButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80688));
            selectAllButton.Style = RibbonButtonStyle.Normal;
            selectAllButton.Tag = null;
            resources.ApplyResources(selectAllButton, ActivationGuard.GetProtectedString(80742));
            selectAllButton.ToolTipImage = null;
            selectAllButton.ToolTipTitle = null;
            selectAllButton.Click += new EventHandler(AddThirdInstClick);
            selectAllButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            selectAllButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // zoomInButton
            // 
            zoomInButton.AltKey = null;
            zoomInButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            zoomInButton.DropDownArrowSize = new Size(5, 3);
            zoomInButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80774));
            zoomInButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            zoomInButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80818));
            zoomInButton.Style = RibbonButtonStyle.Normal;
            zoomInButton.Tag = null;
            resources.ApplyResources(zoomInButton, ActivationGuard.GetProtectedString(80872));
            zoomInButton.ToolTipImage = null;
            zoomInButton.ToolTipTitle = null;
            zoomInButton.Click += new EventHandler(AddFourthInstClick);
            zoomInButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            zoomInButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // zoomOutButton
            // 
            zoomOutButton.AltKey = null;
            zoomOutButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            zoomOutButton.DropDownArrowSize = new Size(5, 3);
            zoomOutButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80904));
            zoomOutButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            zoomOutButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(80948));
            zoomOutButton.Style = RibbonButtonStyle.Normal;
            zoomOutButton.Tag = null;
            resources.ApplyResources(zoomOutButton, ActivationGuard.GetProtectedString(81002));
            zoomOutButton.ToolTipImage = null;
            zoomOutButton.ToolTipTitle = null;
            zoomOutButton.Click += new EventHandler(AddFifthInstClick);
            zoomOutButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            zoomOutButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // zoomResetButton
            // 
            zoomResetButton.AltKey = null;
            zoomResetButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            zoomResetButton.DropDownArrowSize = new Size(5, 3);
            zoomResetButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81034));
            zoomResetButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            zoomResetButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81078));
            zoomResetButton.Style = RibbonButtonStyle.Normal;
            zoomResetButton.Tag = null;
            resources.ApplyResources(zoomResetButton, ActivationGuard.GetProtectedString(81132));
            zoomResetButton.ToolTipImage = null;
            zoomResetButton.ToolTipTitle = null;
            zoomResetButton.Click += new EventHandler(AddSeventhInstClick);
            zoomResetButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            zoomResetButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // newWindowButton
            // 
            newWindowButton.AltKey = null;
            newWindowButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            newWindowButton.DropDownArrowSize = new Size(5, 3);
            newWindowButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81164));
            newWindowButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            newWindowButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81206));
            newWindowButton.Style = RibbonButtonStyle.Normal;
            newWindowButton.Tag = null;
            resources.ApplyResources(newWindowButton, ActivationGuard.GetProtectedString(81258));
            newWindowButton.ToolTipImage = null;
            newWindowButton.ToolTipTitle = null;
            newWindowButton.Click += new EventHandler(AddSixthInstClick);
            newWindowButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            newWindowButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // cascadeButton
            // 
            cascadeButton.AltKey = null;
            cascadeButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            cascadeButton.DropDownArrowSize = new Size(5, 3);
            cascadeButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81288));
            cascadeButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            cascadeButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81332));
            cascadeButton.Style = RibbonButtonStyle.Normal;
            cascadeButton.Tag = null;
            resources.ApplyResources(cascadeButton, ActivationGuard.GetProtectedString(81386));
            cascadeButton.ToolTipImage = null;
            cascadeButton.ToolTipTitle = null;
            cascadeButton.Click += new EventHandler(AddBOX);
            cascadeButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            cascadeButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // addLineButton
            // 
            addLineButton.AltKey = null;
            addLineButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            addLineButton.DropDownArrowSize = new Size(5, 3);
            addLineButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81418));
            addLineButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            addLineButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81462));
            addLineButton.Style = RibbonButtonStyle.Normal;
            addLineButton.Tag = null;
            resources.ApplyResources(addLineButton, ActivationGuard.GetProtectedString(81516));
            addLineButton.ToolTipImage = null;
            addLineButton.ToolTipTitle = null;
            addLineButton.Click += new EventHandler(AddLine);
            addLineButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            addLineButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // deleteButton
            // 
            deleteButton.AltKey = null;
            deleteButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            deleteButton.DropDownArrowSize = new Size(5, 3);
            deleteButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81548));
            deleteButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            deleteButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81592));
            deleteButton.Style = RibbonButtonStyle.Normal;
            deleteButton.Tag = null;
            resources.ApplyResources(deleteButton, ActivationGuard.GetProtectedString(81646));
            deleteButton.ToolTipImage = null;
            deleteButton.ToolTipTitle = null;
            deleteButton.Click += new EventHandler(DelNode);
            deleteButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            deleteButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // tileButton
            // 
            tileButton.AltKey = null;
            tileButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            tileButton.DropDownArrowSize = new Size(5, 3);
            tileButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81678));
            tileButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            tileButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81722));
            tileButton.Style = RibbonButtonStyle.Normal;
            tileButton.Tag = null;
            resources.ApplyResources(tileButton, ActivationGuard.GetProtectedString(81776));
            tileButton.ToolTipImage = null;
            tileButton.ToolTipTitle = null;
            tileButton.Click += new EventHandler(ConnectBothSidesClick);
            tileButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            tileButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // arrangeIconsButton
            // 
            arrangeIconsButton.AltKey = null;
            arrangeIconsButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            arrangeIconsButton.DropDownArrowSize = new Size(5, 3);
            arrangeIconsButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81808));
            arrangeIconsButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            arrangeIconsButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81852));
            arrangeIconsButton.Style = RibbonButtonStyle.Normal;
            arrangeIconsButton.Tag = null;
            resources.ApplyResources(arrangeIconsButton, ActivationGuard.GetProtectedString(81906));
            arrangeIconsButton.ToolTipImage = null;
            arrangeIconsButton.ToolTipTitle = null;
            arrangeIconsButton.Click += new EventHandler(ConnectLeftClick);
            arrangeIconsButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            arrangeIconsButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // showLogButton
            // 
            showLogButton.AltKey = null;
            showLogButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            showLogButton.DropDownArrowSize = new Size(5, 3);
            showLogButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81938));
            showLogButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            showLogButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(81982));
            showLogButton.Style = RibbonButtonStyle.Normal;
            showLogButton.Tag = null;
            resources.ApplyResources(showLogButton, ActivationGuard.GetProtectedString(82036));
            showLogButton.ToolTipImage = null;
            showLogButton.ToolTipTitle = null;
            showLogButton.Click += new EventHandler(ConnectRightClick);
            showLogButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            showLogButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // disconnectLinesButton
            // 
            disconnectLinesButton.AltKey = null;
            disconnectLinesButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            disconnectLinesButton.DropDownArrowSize = new Size(5, 3);
            disconnectLinesButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82068));
            disconnectLinesButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            disconnectLinesButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82112));
            disconnectLinesButton.Style = RibbonButtonStyle.Normal;
            disconnectLinesButton.Tag = null;
            resources.ApplyResources(disconnectLinesButton, ActivationGuard.GetProtectedString(82166));
            disconnectLinesButton.ToolTipImage = null;
            disconnectLinesButton.ToolTipTitle = null;
            disconnectLinesButton.Click += new EventHandler(DisconnectLinesClick);
            disconnectLinesButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            disconnectLinesButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // toggleStatusBarButton
            // 
            toggleStatusBarButton.AltKey = null;
            toggleStatusBarButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            toggleStatusBarButton.DropDownArrowSize = new Size(5, 3);
            toggleStatusBarButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82198));
            toggleStatusBarButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            toggleStatusBarButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82242));
            toggleStatusBarButton.Style = RibbonButtonStyle.Normal;
            toggleStatusBarButton.Tag = null;
            resources.ApplyResources(toggleStatusBarButton, ActivationGuard.GetProtectedString(82296));
            toggleStatusBarButton.ToolTipImage = null;
            toggleStatusBarButton.ToolTipTitle = null;
            toggleStatusBarButton.Click += new EventHandler(InsertNodeClick);
            toggleStatusBarButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            toggleStatusBarButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // helpTab
            // 
            helpTab.AltKey = null;
            helpTab.DropDownArrowDirection = RibbonArrowDirection.Down;
            helpTab.DropDownArrowSize = new Size(5, 3);
            helpTab.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82328));
            helpTab.MaxSizeMode = RibbonElementSizeMode.Compact;
            helpTab.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82372));
            helpTab.Style = RibbonButtonStyle.Normal;
            helpTab.Tag = null;
            resources.ApplyResources(helpTab, ActivationGuard.GetProtectedString(82426));
            helpTab.ToolTipImage = null;
            helpTab.ToolTipTitle = null;
            helpTab.Click += new EventHandler(InsertRowClick);
            helpTab.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            helpTab.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // aboutButton
            // 
            aboutButton.AltKey = null;
            aboutButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            aboutButton.DropDownArrowSize = new Size(5, 3);
            aboutButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82458));
            aboutButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            aboutButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82502));
            aboutButton.Style = RibbonButtonStyle.Normal;
            aboutButton.Tag = null;
            resources.ApplyResources(aboutButton, ActivationGuard.GetProtectedString(82556));
            aboutButton.ToolTipImage = null;
            aboutButton.ToolTipTitle = null;
            aboutButton.Click += new EventHandler(OnDeleteLadInstClick);
            aboutButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            aboutButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // helpButton
            // 
            helpButton.AltKey = null;
            helpButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            helpButton.DropDownArrowSize = new Size(5, 3);
            helpButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82588));
            helpButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            helpButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82632));
            helpButton.Style = RibbonButtonStyle.Normal;
            helpButton.Tag = null;
            resources.ApplyResources(helpButton, ActivationGuard.GetProtectedString(82686));
            helpButton.ToolTipImage = null;
            helpButton.ToolTipTitle = null;
            helpButton.Click += new EventHandler(DeleteRowClick);
            helpButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            helpButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // ioTableButton
            // 
            ioTableButton.AltKey = null;
            ioTableButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            ioTableButton.DropDownArrowSize = new Size(5, 3);
            ioTableButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82718));
            ioTableButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            ioTableButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82762));
            ioTableButton.Style = RibbonButtonStyle.Normal;
            ioTableButton.Tag = null;
            resources.ApplyResources(ioTableButton, ActivationGuard.GetProtectedString(82816));
            ioTableButton.ToolTipImage = null;
            ioTableButton.ToolTipTitle = null;
            ioTableButton.Click += new EventHandler(ValidateInstructionClick);
            ioTableButton.MouseUp += new MouseEventHandler(HideToolTipOnMouseLeave);
            ioTableButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            ioTableButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // refreshLicenseButton
            // 
            refreshLicenseButton.AltKey = null;
            refreshLicenseButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            refreshLicenseButton.DropDownArrowSize = new Size(5, 3);
            refreshLicenseButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82848));
            refreshLicenseButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            refreshLicenseButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82898));
            refreshLicenseButton.Style = RibbonButtonStyle.Normal;
            refreshLicenseButton.Tag = null;
            resources.ApplyResources(refreshLicenseButton, ActivationGuard.GetProtectedString(82958));
            refreshLicenseButton.ToolTipImage = null;
            refreshLicenseButton.ToolTipTitle = null;
            refreshLicenseButton.Click += new EventHandler(ValidateSecondClick);
            refreshLicenseButton.MouseUp += new MouseEventHandler(HideToolTipOnMouseLeave);
            refreshLicenseButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            refreshLicenseButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // releaseNotesButton
            // 
            releaseNotesButton.AltKey = null;
            releaseNotesButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            releaseNotesButton.DropDownArrowSize = new Size(5, 3);
            releaseNotesButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(82996));
            releaseNotesButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            releaseNotesButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83038));
            releaseNotesButton.Style = RibbonButtonStyle.Normal;
            releaseNotesButton.Tag = null;
            resources.ApplyResources(releaseNotesButton, ActivationGuard.GetProtectedString(83090));
            releaseNotesButton.ToolTipImage = null;
            releaseNotesButton.ToolTipTitle = null;
            releaseNotesButton.Click += new EventHandler(OnCanOpenClick);
            releaseNotesButton.MouseUp += new MouseEventHandler(HideToolTipOnMouseLeave);
            releaseNotesButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            releaseNotesButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // chineseButton
            // 
            chineseButton.AltKey = null;
            chineseButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            chineseButton.DropDownArrowSize = new Size(5, 3);
            chineseButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83120));
            chineseButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            chineseButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83162));
            chineseButton.Style = RibbonButtonStyle.Normal;
            chineseButton.Tag = null;
            resources.ApplyResources(chineseButton, ActivationGuard.GetProtectedString(83214));
            chineseButton.ToolTipImage = null;
            chineseButton.ToolTipTitle = null;
            chineseButton.Click += new EventHandler(ValidateOperandClick);
            chineseButton.MouseUp += new MouseEventHandler(HideToolTipOnMouseLeave);
            chineseButton.MouseMove += new MouseEventHandler(OnRibbonButtonMouseMove);
            chineseButton.MouseLeave += new MouseEventHandler(HideToolTipOnMouseEvent);
            // 
            // viewPanel
            // 
            viewPanel.Items.Add(ladderModeButton);
            viewPanel.Items.Add(instListModeButton);
            viewPanel.Items.Add(licenseButton);
            viewPanel.Tag = null;
            resources.ApplyResources(viewPanel, ActivationGuard.GetProtectedString(83244));
            // 
            // ladderModeButton
            // 
            ladderModeButton.AltKey = null;
            ladderModeButton.Checked = true;
            ladderModeButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            ladderModeButton.DropDownArrowSize = new Size(5, 3);
            ladderModeButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83272));
            ladderModeButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            ladderModeButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83316));
            ladderModeButton.Style = RibbonButtonStyle.Normal;
            ladderModeButton.Tag = null;
            resources.ApplyResources(ladderModeButton, ActivationGuard.GetProtectedString(83370));
            ladderModeButton.ToolTipImage = null;
            ladderModeButton.ToolTipTitle = null;
            ladderModeButton.Click += new EventHandler(OnToLadClick);
            // 
            // instListModeButton
            // 
            instListModeButton.AltKey = null;
            instListModeButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            instListModeButton.DropDownArrowSize = new Size(5, 3);
            instListModeButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83402));
            instListModeButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            instListModeButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83446));
            instListModeButton.Style = RibbonButtonStyle.Normal;
            instListModeButton.Tag = null;
            resources.ApplyResources(instListModeButton, ActivationGuard.GetProtectedString(83500));
            instListModeButton.ToolTipImage = null;
            instListModeButton.ToolTipTitle = null;
            instListModeButton.Click += new EventHandler(OnToInstClick);
            // 
            // licenseButton
            // 
            licenseButton.AltKey = null;
            licenseButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            licenseButton.DropDownArrowSize = new Size(5, 3);
            licenseButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83532));
            licenseButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            licenseButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83576));
            licenseButton.Style = RibbonButtonStyle.Normal;
            licenseButton.Tag = null;
            resources.ApplyResources(licenseButton, ActivationGuard.GetProtectedString(83630));
            licenseButton.ToolTipImage = null;
            licenseButton.ToolTipTitle = null;
            licenseButton.Click += new EventHandler(OnToggleRegCommentClick);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Items.Add(supportButton);
            toolbarPanel.Items.Add(languageButton);
            toolbarPanel.Items.Add(websiteButton);
            toolbarPanel.Items.Add(sendLogButton);
            toolbarPanel.Items.Add(feedbackButton);
            toolbarPanel.Items.Add(checkUpdateButton);
            toolbarPanel.Items.Add(trialButton);
            toolbarPanel.Items.Add(registerButton);
            toolbarPanel.Items.Add(clearLogButton);
            toolbarPanel.Tag = null;
            resources.ApplyResources(toolbarPanel, ActivationGuard.GetProtectedString(83662));
            // 
            // supportButton
            // 
            supportButton.AltKey = null;
            supportButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            supportButton.DropDownArrowSize = new Size(5, 3);
            supportButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83690));
            supportButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            supportButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83734));
            supportButton.Style = RibbonButtonStyle.Normal;
            supportButton.Tag = null;
            resources.ApplyResources(supportButton, ActivationGuard.GetProtectedString(83788));
            supportButton.ToolTipImage = null;
            supportButton.ToolTipTitle = null;
            supportButton.Click += new EventHandler(convertLadInstToolStripMenuItem_Click);
            // 
            // languageButton
            // 
            languageButton.AltKey = null;
            languageButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            languageButton.DropDownArrowSize = new Size(5, 3);
            languageButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83820));
            languageButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            languageButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83864));
            languageButton.Style = RibbonButtonStyle.Normal;
            languageButton.Tag = null;
            resources.ApplyResources(languageButton, ActivationGuard.GetProtectedString(83918));
            languageButton.ToolTipImage = null;
            languageButton.ToolTipTitle = null;
            languageButton.Click += new EventHandler(toolStripButtonDownUploadConfig_Click);
            // 
            // websiteButton
            // 
            websiteButton.AltKey = null;
            websiteButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            websiteButton.DropDownArrowSize = new Size(5, 3);
            websiteButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83950));
            websiteButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            websiteButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(83994));
            websiteButton.Style = RibbonButtonStyle.Normal;
            websiteButton.Tag = null;
            resources.ApplyResources(websiteButton, ActivationGuard.GetProtectedString(84048));
            websiteButton.ToolTipImage = null;
            websiteButton.ToolTipTitle = null;
            websiteButton.Click += new EventHandler(downEncryptCodeMenuItem_Click);
            // 
            // sendLogButton
            // 
            sendLogButton.AltKey = null;
            sendLogButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            sendLogButton.DropDownArrowSize = new Size(5, 3);
            sendLogButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84080));
            sendLogButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            sendLogButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84124));
            sendLogButton.Style = RibbonButtonStyle.Normal;
            sendLogButton.Tag = null;
            resources.ApplyResources(sendLogButton, ActivationGuard.GetProtectedString(84178));
            sendLogButton.ToolTipImage = null;
            sendLogButton.ToolTipTitle = null;
            sendLogButton.Click += new EventHandler(ribbonOrbMenuItem4_Click);
            // 
            // feedbackButton
            // 
            feedbackButton.AltKey = null;
            feedbackButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            feedbackButton.DropDownArrowSize = new Size(5, 3);
            feedbackButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84210));
            feedbackButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            feedbackButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84254));
            feedbackButton.Style = RibbonButtonStyle.Normal;
            feedbackButton.Tag = null;
            resources.ApplyResources(feedbackButton, ActivationGuard.GetProtectedString(84308));
            feedbackButton.ToolTipImage = null;
            feedbackButton.ToolTipTitle = null;
            feedbackButton.Click += new EventHandler(buttonRun_Click);
            // 
            // checkUpdateButton
            // 
            checkUpdateButton.AltKey = null;
            checkUpdateButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            checkUpdateButton.DropDownArrowSize = new Size(5, 3);
            checkUpdateButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84340));
            checkUpdateButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            checkUpdateButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84384));
            checkUpdateButton.Style = RibbonButtonStyle.Normal;
            checkUpdateButton.Tag = null;
            resources.ApplyResources(checkUpdateButton, ActivationGuard.GetProtectedString(84438));
            checkUpdateButton.ToolTipImage = null;
            checkUpdateButton.ToolTipTitle = null;
            checkUpdateButton.Click += new EventHandler(buttonStop_Click);
            // 
            // trialButton
            // 
            trialButton.AltKey = null;
            trialButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            trialButton.DropDownArrowSize = new Size(5, 3);
            trialButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84470));
            trialButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            trialButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84514));
            trialButton.Style = RibbonButtonStyle.Normal;
            trialButton.Tag = null;
            resources.ApplyResources(trialButton, ActivationGuard.GetProtectedString(84568));
            trialButton.ToolTipImage = null;
            trialButton.ToolTipTitle = null;
            trialButton.Click += new EventHandler(ribbonButtonLadDialogShow_Click);
            // 
            // registerButton
            // 
            registerButton.AltKey = null;
            registerButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            registerButton.DropDownArrowSize = new Size(5, 3);
            registerButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84600));
            registerButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            registerButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84644));
            registerButton.Style = RibbonButtonStyle.Normal;
            registerButton.Tag = null;
            resources.ApplyResources(registerButton, ActivationGuard.GetProtectedString(84698));
            registerButton.ToolTipImage = null;
            registerButton.ToolTipTitle = null;
            registerButton.Click += new EventHandler(ribbonButtonRegDialogShow_Click);
            // 
            // clearLogButton
            // 
            clearLogButton.AltKey = null;
            clearLogButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            clearLogButton.DropDownArrowSize = new Size(5, 3);
            clearLogButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84730));
            clearLogButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            clearLogButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84772));
            clearLogButton.Style = RibbonButtonStyle.Normal;
            clearLogButton.Tag = null;
            resources.ApplyResources(clearLogButton, ActivationGuard.GetProtectedString(84824));
            clearLogButton.ToolTipImage = null;
            clearLogButton.ToolTipTitle = null;
            clearLogButton.Click += new EventHandler(OnDataDrawClick);
            // 
            // commModePanel
            // 
            commModePanel.Items.Add(activateButton);
            commModePanel.Items.Add(deactivateButton);
            commModePanel.Tag = null;
            resources.ApplyResources(commModePanel, ActivationGuard.GetProtectedString(84854));
            // 
            // activateButton
            // 
            activateButton.AltKey = null;
            activateButton.Checked = true;
            activateButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            activateButton.DropDownArrowSize = new Size(5, 3);
            activateButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84884));
            activateButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            activateButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(84928));
            activateButton.Style = RibbonButtonStyle.Normal;
            activateButton.Tag = null;
            resources.ApplyResources(activateButton, ActivationGuard.GetProtectedString(84982));
            activateButton.ToolTipImage = null;
            activateButton.ToolTipTitle = null;
            activateButton.Click += new EventHandler(SetComModeUi);
            // 
            // deactivateButton
            // 
            deactivateButton.AltKey = null;
            deactivateButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            deactivateButton.DropDownArrowSize = new Size(5, 3);
            deactivateButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85014));
            deactivateButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            deactivateButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85058));
            deactivateButton.Style = RibbonButtonStyle.Normal;
            deactivateButton.Tag = null;
            resources.ApplyResources(deactivateButton, ActivationGuard.GetProtectedString(85112));
            deactivateButton.ToolTipImage = null;
            deactivateButton.ToolTipTitle = null;
            deactivateButton.Click += new EventHandler(SetMqttModeUi);
            // 
            // windowPanel
            // 
            windowPanel.Items.Add(logoutButton);
            windowPanel.Items.Add(comPortButton);
            windowPanel.Items.Add(importButton);
            windowPanel.Items.Add(offlineModeButton);
            windowPanel.Items.Add(fontButton);
            windowPanel.Tag = null;
            resources.ApplyResources(windowPanel, ActivationGuard.GetProtectedString(85144));
            // 
            // logoutButton
            // 
            logoutButton.AltKey = null;
            logoutButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            logoutButton.DropDownArrowSize = new Size(5, 3);
            logoutButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85172));
            logoutButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            logoutButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85216));
            logoutButton.Style = RibbonButtonStyle.Normal;
            logoutButton.Tag = null;
            resources.ApplyResources(logoutButton, ActivationGuard.GetProtectedString(85270));
            logoutButton.ToolTipImage = null;
            logoutButton.ToolTipTitle = null;
            logoutButton.Click += new EventHandler(setComToolStripMenuItem_Click);
            // 
            // comPortButton
            // 
            comPortButton.AltKey = null;
            comPortButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            comPortButton.DropDownArrowSize = new Size(5, 3);
            comPortButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85302));
            comPortButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            comPortButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85350));
            comPortButton.Style = RibbonButtonStyle.Normal;
            comPortButton.Tag = null;
            resources.ApplyResources(comPortButton, ActivationGuard.GetProtectedString(85408));
            comPortButton.ToolTipImage = null;
            comPortButton.ToolTipTitle = null;
            comPortButton.Click += new EventHandler(OnSetUsbHidClick);
            // 
            // importButton
            // 
            importButton.AltKey = null;
            importButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            importButton.DropDownArrowSize = new Size(5, 3);
            importButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85444));
            importButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            importButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85492));
            importButton.Style = RibbonButtonStyle.Normal;
            importButton.Tag = null;
            resources.ApplyResources(importButton, ActivationGuard.GetProtectedString(85550));
            importButton.ToolTipImage = null;
            importButton.ToolTipTitle = null;
            importButton.Click += new EventHandler(OnTcpSettingsClick);
            // 
            // offlineModeButton
            // 
            offlineModeButton.AltKey = null;
            offlineModeButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            offlineModeButton.DropDownArrowSize = new Size(5, 3);
            offlineModeButton.Enabled = false;
            offlineModeButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85586));
            offlineModeButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            offlineModeButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85630));
            offlineModeButton.Style = RibbonButtonStyle.Normal;
            offlineModeButton.Tag = null;
            resources.ApplyResources(offlineModeButton, ActivationGuard.GetProtectedString(85684));
            offlineModeButton.ToolTipImage = null;
            offlineModeButton.ToolTipTitle = null;
            offlineModeButton.Click += new EventHandler(OnRemoteLoginClick);
            // 
            // fontButton
            // 
            fontButton.AltKey = null;
            fontButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            fontButton.DropDownArrowSize = new Size(5, 3);
            fontButton.Enabled = false;
            fontButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85716));
            fontButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            fontButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85760));
            fontButton.Style = RibbonButtonStyle.Normal;
            fontButton.Tag = null;
            resources.ApplyResources(fontButton, ActivationGuard.GetProtectedString(85814));
            fontButton.ToolTipImage = null;
            fontButton.ToolTipTitle = null;
            fontButton.Click += new EventHandler(OnRemoteAssistanceClick);
            // 
            // editTab
            // 
            editTab.Panels.Add(projectPanel);
            editTab.Panels.Add(searchPanel);
            editTab.Panels.Add(toolsPanel);
            editTab.Panels.Add(plcPanel);
            editTab.Panels.Add(ioPanel);
            editTab.Panels.Add(reportPanel);
            editTab.Panels.Add(logPanel);
            editTab.Tag = null;
            resources.ApplyResources(editTab, ActivationGuard.GetProtectedString(85846));
            // 
            // projectPanel
            // 
            projectPanel.Items.Add(buildButton);
            projectPanel.Items.Add(rebuildButton);
            projectPanel.Items.Add(uploadButton);
            projectPanel.Items.Add(monitorButton);
            projectPanel.Items.Add(variablesButton);
            projectPanel.Items.Add(traceButton);
            projectPanel.Items.Add(offlineButton);
            projectPanel.Tag = null;
            resources.ApplyResources(projectPanel, ActivationGuard.GetProtectedString(85870));
            // 
            // buildButton
            // 
            buildButton.AltKey = null;
            buildButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            buildButton.DropDownArrowSize = new Size(5, 3);
            buildButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85900));
            buildButton.MinSizeMode = RibbonElementSizeMode.Compact;
            buildButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(85944));
            buildButton.Style = RibbonButtonStyle.Normal;
            buildButton.Tag = null;
            resources.ApplyResources(buildButton, ActivationGuard.GetProtectedString(85998));
            buildButton.ToolTipImage = null;
            buildButton.ToolTipTitle = null;
            buildButton.Click += new EventHandler(OnShowProjectTreeClick);
            // 
            // rebuildButton
            // 
            rebuildButton.AltKey = null;
            rebuildButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            rebuildButton.DropDownArrowSize = new Size(5, 3);
            rebuildButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86030));
            rebuildButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            rebuildButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86074));
            rebuildButton.Style = RibbonButtonStyle.Normal;
            rebuildButton.Tag = null;
            resources.ApplyResources(rebuildButton, ActivationGuard.GetProtectedString(86128));
            rebuildButton.ToolTipImage = null;
            rebuildButton.ToolTipTitle = null;
            rebuildButton.Click += new EventHandler(OnToggleTab2Click);
            // 
            // uploadButton
            // 
            uploadButton.AltKey = null;
            uploadButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            uploadButton.DropDownArrowSize = new Size(5, 3);
            uploadButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86160));
            uploadButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            uploadButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86204));
            uploadButton.Style = RibbonButtonStyle.Normal;
            uploadButton.Tag = null;
            resources.ApplyResources(uploadButton, ActivationGuard.GetProtectedString(86258));
            uploadButton.ToolTipImage = null;
            uploadButton.ToolTipTitle = null;
            uploadButton.Click += new EventHandler(OnToggleTab3Click);
            // 
            // monitorButton
            // 
            monitorButton.AltKey = null;
            monitorButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            monitorButton.DropDownArrowSize = new Size(5, 3);
            monitorButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86290));
            monitorButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            monitorButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86334));
            monitorButton.Style = RibbonButtonStyle.Normal;
            monitorButton.Tag = null;
            resources.ApplyResources(monitorButton, ActivationGuard.GetProtectedString(86388));
            monitorButton.ToolTipImage = null;
            monitorButton.ToolTipTitle = null;
            monitorButton.Click += new EventHandler(OnToggleTab4Click);
            // 
            // variablesButton
            // 
            variablesButton.AltKey = null;
            variablesButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            variablesButton.DropDownArrowSize = new Size(5, 3);
            variablesButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86420));
            variablesButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86464));
            variablesButton.Style = RibbonButtonStyle.Normal;
            variablesButton.Tag = null;
            resources.ApplyResources(variablesButton, ActivationGuard.GetProtectedString(86518));
            variablesButton.ToolTipImage = null;
            variablesButton.ToolTipTitle = null;
            variablesButton.Click += new EventHandler(OnShowOutputClick);
            // 
            // traceButton
            // 
            traceButton.AltKey = null;
            traceButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            traceButton.DropDownArrowSize = new Size(5, 3);
            traceButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86550));
            traceButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86594));
            traceButton.Style = RibbonButtonStyle.Normal;
            traceButton.Tag = null;
            resources.ApplyResources(traceButton, ActivationGuard.GetProtectedString(86648));
            traceButton.ToolTipImage = null;
            traceButton.ToolTipTitle = null;
            traceButton.Click += new EventHandler(OnToggleControlVisibilityClick);
            // 
            // offlineButton
            // 
            offlineButton.AltKey = null;
            offlineButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            offlineButton.DropDownArrowSize = new Size(5, 3);
            offlineButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86680));
            offlineButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86724));
            offlineButton.Style = RibbonButtonStyle.Normal;
            offlineButton.Tag = null;
            resources.ApplyResources(offlineButton, ActivationGuard.GetProtectedString(86778));
            offlineButton.ToolTipImage = null;
            offlineButton.ToolTipTitle = null;
            offlineButton.Click += new EventHandler(OnToggleRegCommentClick);
            // 
            // searchPanel
            // 
            searchPanel.Items.Add(autoSizeButton);
            searchPanel.Items.Add(runButton);
            searchPanel.Items.Add(stopButton);
            searchPanel.Items.Add(compileButton);
            searchPanel.Items.Add(downloadButton);
            searchPanel.Items.Add(styleButton);
            searchPanel.Tag = null;
            resources.ApplyResources(searchPanel, ActivationGuard.GetProtectedString(86810));
            // 
            // autoSizeButton
            // 
            autoSizeButton.AltKey = null;
            autoSizeButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            autoSizeButton.DropDownArrowSize = new Size(5, 3);
            autoSizeButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86838));
            autoSizeButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            autoSizeButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86882));
            autoSizeButton.Style = RibbonButtonStyle.Normal;
            autoSizeButton.Tag = null;
            resources.ApplyResources(autoSizeButton, ActivationGuard.GetProtectedString(86936));
            autoSizeButton.ToolTipImage = null;
            autoSizeButton.ToolTipTitle = null;
            autoSizeButton.Click += new EventHandler(OnAutoSizeClick);
            // 
            // runButton
            // 
            runButton.AltKey = null;
            runButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            runButton.DropDownArrowSize = new Size(5, 3);
            runButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(86968));
            runButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            runButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87012));
            runButton.Style = RibbonButtonStyle.Normal;
            runButton.Tag = null;
            resources.ApplyResources(runButton, ActivationGuard.GetProtectedString(87066));
            runButton.ToolTipImage = null;
            runButton.ToolTipTitle = null;
            runButton.Click += new EventHandler(ZoomInClick);
            // 
            // stopButton
            // 
            stopButton.AltKey = null;
            stopButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            stopButton.DropDownArrowSize = new Size(5, 3);
            stopButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87098));
            stopButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            stopButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87142));
            stopButton.Style = RibbonButtonStyle.Normal;
            stopButton.Tag = null;
            resources.ApplyResources(stopButton, ActivationGuard.GetProtectedString(87196));
            stopButton.ToolTipImage = null;
            stopButton.ToolTipTitle = null;
            stopButton.Click += new EventHandler(ZoomOutClick);
            // 
            // compileButton
            // 
            compileButton.AltKey = null;
            compileButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            compileButton.DropDownArrowSize = new Size(5, 3);
            compileButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87228));
            compileButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            compileButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87272));
            compileButton.Style = RibbonButtonStyle.Normal;
            compileButton.Tag = null;
            resources.ApplyResources(compileButton, ActivationGuard.GetProtectedString(87326));
            compileButton.ToolTipImage = null;
            compileButton.ToolTipTitle = null;
            compileButton.Click += new EventHandler(OnToggleCommentClick);
            // 
            // downloadButton
            // 
            downloadButton.AltKey = null;
            downloadButton.Checked = true;
            downloadButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            downloadButton.DropDownArrowSize = new Size(5, 3);
            downloadButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87358));
            downloadButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            downloadButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87402));
            downloadButton.Style = RibbonButtonStyle.Normal;
            downloadButton.Tag = null;
            resources.ApplyResources(downloadButton, ActivationGuard.GetProtectedString(87456));
            downloadButton.ToolTipImage = null;
            downloadButton.ToolTipTitle = null;
            downloadButton.Click += new EventHandler(btnOpenWebHelp);
            // 
            // styleButton
            // 
            styleButton.AltKey = null;
            styleButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            styleButton.DropDownArrowSize = new Size(5, 3);
            styleButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87488));
            styleButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            styleButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87532));
            styleButton.Style = RibbonButtonStyle.Normal;
            styleButton.Tag = null;
            resources.ApplyResources(styleButton, ActivationGuard.GetProtectedString(87586));
            styleButton.ToolTipImage = null;
            styleButton.ToolTipTitle = null;
            styleButton.Click += new EventHandler(OnToggleFormClick);
            // 
            // toolsPanel
            // 
            toolsPanel.Items.Add(simulateButton);
            toolsPanel.Items.Add(forceButton);
            toolsPanel.Items.Add(unforceButton);
            toolsPanel.Items.Add(searchStepsButton);
            toolsPanel.Tag = null;
            resources.ApplyResources(toolsPanel, ActivationGuard.GetProtectedString(87618));
            // 
            // simulateButton
            // 
            simulateButton.AltKey = null;
            simulateButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            simulateButton.DropDownArrowSize = new Size(5, 3);
            simulateButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87648));
            simulateButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            simulateButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87692));
            simulateButton.Style = RibbonButtonStyle.Normal;
            simulateButton.Tag = null;
            resources.ApplyResources(simulateButton, ActivationGuard.GetProtectedString(87746));
            simulateButton.ToolTipImage = null;
            simulateButton.ToolTipTitle = null;
            simulateButton.Click += new EventHandler(OnToggleFormWithFlagClick);
            // 
            // forceButton
            // 
            forceButton.AltKey = null;
            forceButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            forceButton.DropDownArrowSize = new Size(5, 3);
            forceButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87778));
            forceButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            forceButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87822));
            forceButton.Style = RibbonButtonStyle.Normal;
            forceButton.Tag = null;
            resources.ApplyResources(forceButton, ActivationGuard.GetProtectedString(87876));
            forceButton.ToolTipImage = null;
            forceButton.ToolTipTitle = null;
            forceButton.Click += new EventHandler(OnNavigateBackClick);
            // 
            // unforceButton
            // 
            unforceButton.AltKey = null;
            unforceButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            unforceButton.DropDownArrowSize = new Size(5, 3);
            unforceButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87908));
            unforceButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            unforceButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(87952));
            unforceButton.Style = RibbonButtonStyle.Normal;
            unforceButton.Tag = null;
            resources.ApplyResources(unforceButton, ActivationGuard.GetProtectedString(88006));
            unforceButton.ToolTipImage = null;
            unforceButton.ToolTipTitle = null;
            unforceButton.Click += new EventHandler(OnNavigateForwardClick);
            // 
            // searchStepsButton
            // 
            searchStepsButton.AltKey = null;
            searchStepsButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            searchStepsButton.DropDownArrowSize = new Size(5, 3);
            searchStepsButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88038));
            searchStepsButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88082));
            searchStepsButton.Style = RibbonButtonStyle.Normal;
            searchStepsButton.Tag = null;
            resources.ApplyResources(searchStepsButton, ActivationGuard.GetProtectedString(88136));
            searchStepsButton.ToolTipImage = null;
            searchStepsButton.ToolTipTitle = null;
            searchStepsButton.Click += new EventHandler(OnSearchStepsClick);
            // 
            // plcPanel
            // 
            plcPanel.Items.Add(plcButton);
            plcPanel.Tag = null;
            resources.ApplyResources(plcPanel, ActivationGuard.GetProtectedString(88168));
            // 
            // plcButton
            // 
            plcButton.AltKey = null;
            plcButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            plcButton.DropDownArrowSize = new Size(5, 3);
            plcButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88198));
            plcButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88242));
            plcButton.Style = RibbonButtonStyle.Normal;
            plcButton.Tag = null;
            resources.ApplyResources(plcButton, ActivationGuard.GetProtectedString(88296));
            plcButton.ToolTipImage = null;
            plcButton.ToolTipTitle = null;
            plcButton.Click += new EventHandler(menuConfigSerialPort_Click);
            // 
            // ioPanel
            // 
            ioPanel.Items.Add(inputButton);
            ioPanel.Items.Add(outputButton);
            ioPanel.Tag = null;
            resources.ApplyResources(ioPanel, ActivationGuard.GetProtectedString(88328));
            // 
            // inputButton
            // 
            inputButton.AltKey = null;
            inputButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            inputButton.DropDownArrowSize = new Size(5, 3);
            inputButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88358));
            inputButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            inputButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88402));
            inputButton.Style = RibbonButtonStyle.Normal;
            inputButton.Tag = null;
            resources.ApplyResources(inputButton, ActivationGuard.GetProtectedString(88456));
            inputButton.ToolTipImage = null;
            inputButton.ToolTipTitle = null;
            inputButton.Click += new EventHandler(OnPrintClick);
            // 
            // outputButton
            // 
            outputButton.AltKey = null;
            outputButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            outputButton.DropDownArrowSize = new Size(5, 3);
            outputButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88488));
            outputButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            outputButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88532));
            outputButton.Style = RibbonButtonStyle.Normal;
            outputButton.Tag = null;
            resources.ApplyResources(outputButton, ActivationGuard.GetProtectedString(88586));
            outputButton.ToolTipImage = null;
            outputButton.ToolTipTitle = null;
            outputButton.Click += new EventHandler(OnPrinterSetupClick);
            // 
            // reportPanel
            // 
            reportPanel.Items.Add(exportReportButton);
            reportPanel.Items.Add(englishButton);
            reportPanel.Items.Add(clearHoldMemButton);
            reportPanel.Tag = null;
            resources.ApplyResources(reportPanel, ActivationGuard.GetProtectedString(88618));
            // 
            // exportReportButton
            // 
            exportReportButton.AltKey = null;
            exportReportButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            exportReportButton.DropDownArrowSize = new Size(5, 3);
            exportReportButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88648));
            exportReportButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            exportReportButton.MinSizeMode = RibbonElementSizeMode.Compact;
            exportReportButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88692));
            exportReportButton.Style = RibbonButtonStyle.Normal;
            exportReportButton.Tag = null;
            resources.ApplyResources(exportReportButton, ActivationGuard.GetProtectedString(88746));
            exportReportButton.ToolTipImage = null;
            exportReportButton.ToolTipTitle = null;
            exportReportButton.Click += new EventHandler(OnSelfUpdateClick);
            // 
            // englishButton
            // 
            englishButton.AltKey = null;
            englishButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            englishButton.DropDownArrowSize = new Size(5, 3);
            englishButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88778));
            englishButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            englishButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88822));
            englishButton.Style = RibbonButtonStyle.Normal;
            englishButton.Tag = null;
            resources.ApplyResources(englishButton, ActivationGuard.GetProtectedString(88876));
            englishButton.ToolTipImage = null;
            englishButton.ToolTipTitle = null;
            englishButton.Click += new EventHandler(OnInitPlcClick);
            // 
            // clearHoldMemButton
            // 
            clearHoldMemButton.AltKey = null;
            clearHoldMemButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            clearHoldMemButton.DropDownArrowSize = new Size(5, 3);
            clearHoldMemButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            clearHoldMemButton.Style = RibbonButtonStyle.Normal;
            clearHoldMemButton.Tag = null;
            resources.ApplyResources(clearHoldMemButton, "clearHoldMemButton");
            clearHoldMemButton.ToolTipImage = null;
            clearHoldMemButton.ToolTipTitle = null;
            clearHoldMemButton.Click += new EventHandler(OnClearHoldMemClick);
            // 
            // logPanel
            // 
            logPanel.Items.Add(copyLogButton);
            logPanel.Items.Add(saveLogButton);
            logPanel.Tag = null;
            resources.ApplyResources(logPanel, ActivationGuard.GetProtectedString(88908));
            // 
            // copyLogButton
            // 
            copyLogButton.AltKey = null;
            copyLogButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            copyLogButton.DropDownArrowSize = new Size(5, 3);
            copyLogButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88936));
            copyLogButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            copyLogButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(88978));
            copyLogButton.Style = RibbonButtonStyle.Normal;
            copyLogButton.Tag = null;
            resources.ApplyResources(copyLogButton, ActivationGuard.GetProtectedString(89030));
            copyLogButton.ToolTipImage = null;
            copyLogButton.ToolTipTitle = null;
            copyLogButton.Click += new EventHandler(OnEditInstClick);
            // 
            // saveLogButton
            // 
            saveLogButton.AltKey = null;
            saveLogButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            saveLogButton.DropDownArrowSize = new Size(5, 3);
            saveLogButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89060));
            saveLogButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            saveLogButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89102));
            saveLogButton.Style = RibbonButtonStyle.Normal;
            saveLogButton.Tag = null;
            resources.ApplyResources(saveLogButton, ActivationGuard.GetProtectedString(89154));
            saveLogButton.ToolTipImage = null;
            saveLogButton.ToolTipTitle = null;
            saveLogButton.Click += new EventHandler(OnAxisConfigClick);
            // 
            // devTab
            // 
            devTab.Panels.Add(devPanel);
            devTab.Panels.Add(templatePanel);
            devTab.Tag = null;
            resources.ApplyResources(devTab, ActivationGuard.GetProtectedString(89184));
            // 
            // devPanel
            // 
            devPanel.Items.Add(disconnectButton);
            devPanel.Items.Add(scanButton);
            devPanel.Items.Add(onlineButton);
            devPanel.Tag = null;
            resources.ApplyResources(devPanel, ActivationGuard.GetProtectedString(89208));
            // 
            // disconnectButton
            // 
            disconnectButton.AltKey = null;
            disconnectButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            disconnectButton.DropDownArrowSize = new Size(5, 3);
            disconnectButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89236));
            disconnectButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89280));
            disconnectButton.Style = RibbonButtonStyle.Normal;
            disconnectButton.Tag = null;
            resources.ApplyResources(disconnectButton, ActivationGuard.GetProtectedString(89334));
            disconnectButton.ToolTipImage = null;
            disconnectButton.ToolTipTitle = null;
            disconnectButton.Click += new EventHandler(HelpContentMenuItem_Click);
            // 
            // scanButton
            // 
            scanButton.AltKey = null;
            scanButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            scanButton.DropDownArrowSize = new Size(5, 3);
            scanButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89366));
            scanButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89410));
            scanButton.Style = RibbonButtonStyle.Normal;
            scanButton.Tag = null;
            resources.ApplyResources(scanButton, ActivationGuard.GetProtectedString(89464));
            scanButton.ToolTipImage = null;
            scanButton.ToolTipTitle = null;
            scanButton.Click += new EventHandler(aboutToolStripMenuItem_Click);
            // 
            // onlineButton
            // 
            onlineButton.AltKey = null;
            onlineButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            onlineButton.DropDownArrowSize = new Size(5, 3);
            onlineButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89496));
            onlineButton.MaxSizeMode = RibbonElementSizeMode.Large;
            onlineButton.Style = RibbonButtonStyle.Normal;
            onlineButton.Tag = null;
            resources.ApplyResources(onlineButton, ActivationGuard.GetProtectedString(89540));
            onlineButton.ToolTipImage = null;
            onlineButton.ToolTipTitle = null;
            onlineButton.Click += new EventHandler(OnCheckUpdateClick);
            // 
            // templatePanel
            // 
            templatePanel.Items.Add(firstLanguageButton);
            templatePanel.Items.Add(secondLanguageButton);
            templatePanel.Tag = null;
            resources.ApplyResources(templatePanel, ActivationGuard.GetProtectedString(89572));
            // 
            // firstLanguageButton
            // 
            firstLanguageButton.AltKey = null;
            firstLanguageButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            firstLanguageButton.DropDownArrowSize = new Size(5, 3);
            firstLanguageButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89602));
            firstLanguageButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            firstLanguageButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89646));
            firstLanguageButton.Style = RibbonButtonStyle.Normal;
            firstLanguageButton.Tag = null;
            resources.ApplyResources(firstLanguageButton, ActivationGuard.GetProtectedString(89700));
            firstLanguageButton.ToolTipImage = null;
            firstLanguageButton.ToolTipTitle = null;
            firstLanguageButton.Click += new EventHandler(OnFirstLanguageClick);
            // 
            // secondLanguageButton
            // 
            secondLanguageButton.AltKey = null;
            secondLanguageButton.DropDownArrowDirection = RibbonArrowDirection.Down;
            secondLanguageButton.DropDownArrowSize = new Size(5, 3);
            secondLanguageButton.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89732));
            secondLanguageButton.MaxSizeMode = RibbonElementSizeMode.Compact;
            secondLanguageButton.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89776));
            secondLanguageButton.Style = RibbonButtonStyle.Normal;
            secondLanguageButton.Tag = null;
            resources.ApplyResources(secondLanguageButton, ActivationGuard.GetProtectedString(89830));
            secondLanguageButton.ToolTipImage = null;
            secondLanguageButton.ToolTipTitle = null;
            secondLanguageButton.Click += new EventHandler(OnSecondLanguageClick);
            // 
            // layoutPanel
            // 
            layoutPanel.Tag = null;
            resources.ApplyResources(layoutPanel, ActivationGuard.GetProtectedString(89862));
            // 
            // dockPanel1
            // 
            dockPanel1.ActiveAutoHideContent = null;
            resources.ApplyResources(dockPanel1, ActivationGuard.GetProtectedString(89890));
            dockPanel1.Name = ActivationGuard.GetProtectedString(89890);
            dockPanel1.ActiveDocumentChanged += new EventHandler(OnActiveDocumentChanged);
            dockPanel1.Layout += new LayoutEventHandler(OnDockLayoutChanged);
            // 
            // footerLabel
            // 
            resources.ApplyResources(footerLabel, ActivationGuard.GetProtectedString(480));
            footerLabel.BackColor = Color.White;
            footerLabel.BorderStyle = BorderStyle.FixedSingle;
            footerLabel.Name = ActivationGuard.GetProtectedString(480);
            // 
            // logoPictureBox
            // 
            logoPictureBox.BackColor = Color.FromArgb(192, 255, 255);
            resources.ApplyResources(logoPictureBox, ActivationGuard.GetProtectedString(18860));
            logoPictureBox.Name = ActivationGuard.GetProtectedString(18860);
            logoPictureBox.TabStop = false;
            logoPictureBox.Click += new EventHandler(OnHelpClick);
            // 
            // exitMenuItem
            // 
            exitMenuItem.AltKey = null;
            exitMenuItem.DropDownArrowDirection = RibbonArrowDirection.Left;
            exitMenuItem.DropDownArrowSize = new Size(5, 3);
            exitMenuItem.Image = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89914));
            exitMenuItem.SmallImage = (Image)resources.GetObject(ActivationGuard.GetProtectedString(89966));
            exitMenuItem.Style = RibbonButtonStyle.Normal;
            exitMenuItem.Tag = null;
            resources.ApplyResources(exitMenuItem, ActivationGuard.GetProtectedString(90028));
            exitMenuItem.ToolTipImage = null;
            exitMenuItem.ToolTipTitle = null;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            Controls.Add(footerLabel);
            Controls.Add(dockPanel1);
            Controls.Add(logoPictureBox);
            Controls.Add(ribbon);
            Controls.Add(statusStrip);
            IsMdiContainer = true;
            KeyPreview = true;
            Name = ActivationGuard.GetProtectedString(41950);
            TransparencyKey = Color.White;
            WindowState = FormWindowState.Maximized;
            FormClosing += new FormClosingEventHandler(OnMainFormClosing);
            Load += new EventHandler(ConfigureRibbonForVersion);
            Shown += new EventHandler(OnBackgroundLoginClick);
            KeyDown += new KeyEventHandler(OnFormKeyDown);
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ((ISupportInitialize)logoPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
