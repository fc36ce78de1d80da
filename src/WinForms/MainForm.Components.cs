/*
 * Declares the main window's parts: a ribbon with tabs, panels, buttons, orb menu items and
 * separators, plus a status strip with labels and a progress bar, file and project dialogs, an
 * image list, a backup timer and a dock panel. It also holds static state that lives for the whole
 * process: language strings, login and init flags, the chosen PLC, closing and backup flags, and a
 * single form reference. None of these fields is given a value here except the flags and counters
 * with initializers, so the controls, dialogs and timer stay null until some code assigns them.
 * Dispose releases the component container before handing off to Form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using System.Threading;
using ELSAREL.LorsaTix.Common;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 程序主界面
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Container whose registered components are released together by Dispose; it is only
        /// disposed when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelMain;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelInfo;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelTime;
        private System.Windows.Forms.ToolStripStatusLabel plcStatusLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelProgress;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelMessage;
        private System.Windows.Forms.OpenFileDialog openProjectDialog;
        private System.Windows.Forms.SaveFileDialog saveProjectDialog;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelPlc;
        private System.Windows.Forms.ToolStripStatusLabel insertModeLabel;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the thread that owns the form, so its
        /// handler may touch controls directly without Invoke, but a long handler blocks the UI.
        /// </summary>
        private System.Windows.Forms.Timer backupTimer;
        /// <summary>
        /// The ribbon and every tab, panel, button, orb menu item and separator declared below have
        /// no initializer, so each is null until assigned; using one before that throws
        /// NullReferenceException.
        /// </summary>
        private System.Windows.Forms.Ribbon ribbon;
        private System.Windows.Forms.RibbonTab homeTab;
        private System.Windows.Forms.RibbonPanel filePanel;
        private System.Windows.Forms.RibbonOrbMenuItem newFileMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem openFileMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem saveFileMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem saveAsMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem printMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem printPreviewMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem exitMenuItem;
        private System.Windows.Forms.RibbonSeparator recentSeparator;
        private System.Windows.Forms.RibbonSeparator printSeparator;
        private System.Windows.Forms.RibbonOrbMenuItem recentFilesMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem closeMenuItem;
        private System.Windows.Forms.RibbonSeparator optionsSeparator;
        private System.Windows.Forms.RibbonOrbMenuItem optionsMenuItem;
        private System.Windows.Forms.RibbonTab editTab;
        private System.Windows.Forms.RibbonButton cutButton;
        private System.Windows.Forms.RibbonButton copyButton;
        private System.Windows.Forms.RibbonButton pasteButton;
        private System.Windows.Forms.RibbonButton undoButton;
        private System.Windows.Forms.RibbonButton redoButton;
        private System.Windows.Forms.RibbonPanel editPanel;
        private System.Windows.Forms.RibbonPanel searchPanel;
        private System.Windows.Forms.RibbonButton autoSizeButton;
        private System.Windows.Forms.RibbonButton findButton;
        private System.Windows.Forms.RibbonButton replaceButton;
        private System.Windows.Forms.RibbonButton selectAllButton;
        private System.Windows.Forms.RibbonButton zoomInButton;
        private System.Windows.Forms.RibbonButton zoomOutButton;
        private System.Windows.Forms.RibbonButton zoomResetButton;
        private System.Windows.Forms.RibbonPanel viewPanel;
        private System.Windows.Forms.RibbonPanel toolbarPanel;
        private System.Windows.Forms.RibbonPanel windowPanel;
        private System.Windows.Forms.RibbonPanel commModePanel;
        private System.Windows.Forms.RibbonButton newWindowButton;
        private System.Windows.Forms.RibbonButton cascadeButton;
        private System.Windows.Forms.RibbonButton addLineButton;
        private System.Windows.Forms.RibbonButton tileButton;
        private System.Windows.Forms.RibbonButton arrangeIconsButton;
        private System.Windows.Forms.RibbonButton showLogButton;
        private System.Windows.Forms.RibbonButton disconnectLinesButton;
        private System.Windows.Forms.RibbonButton toggleToolbarButton;
        private System.Windows.Forms.RibbonButton toggleStatusBarButton;
        /// <summary>
        /// Declared as RibbonButton, not RibbonTab, so it can only be used where a RibbonButton is
        /// accepted.
        /// </summary>
        private System.Windows.Forms.RibbonButton helpTab;
        private System.Windows.Forms.RibbonButton aboutButton;
        private System.Windows.Forms.RibbonButton helpButton;
        private System.Windows.Forms.RibbonButton ladderModeButton;
        private System.Windows.Forms.RibbonButton instListModeButton;
        private System.Windows.Forms.RibbonButton licenseButton;
        private System.Windows.Forms.RibbonButton supportButton;
        private System.Windows.Forms.RibbonButton websiteButton;
        private System.Windows.Forms.RibbonButton feedbackButton;
        private System.Windows.Forms.RibbonButton checkUpdateButton;
        private System.Windows.Forms.RibbonButton trialButton;
        private System.Windows.Forms.RibbonButton registerButton;
        private System.Windows.Forms.RibbonButton logoutButton;
        private System.Windows.Forms.RibbonTab devTab;
        private System.Windows.Forms.RibbonPanel devPanel;
        private System.Windows.Forms.RibbonButton pauseButton;
        private System.Windows.Forms.RibbonButton runButton;
        private System.Windows.Forms.RibbonButton stopButton;
        private System.Windows.Forms.RibbonPanel projectPanel;
        private System.Windows.Forms.RibbonButton buildButton;
        private System.Windows.Forms.RibbonButton rebuildButton;
        private System.Windows.Forms.RibbonPanel toolsPanel;
        private System.Windows.Forms.RibbonButton searchStepsButton;
        private System.Windows.Forms.RibbonButton compileButton;
        private System.Windows.Forms.RibbonButton downloadButton;
        private System.Windows.Forms.RibbonButton uploadButton;
        private System.Windows.Forms.RibbonButton monitorButton;
        private System.Windows.Forms.RibbonButton variablesButton;
        private System.Windows.Forms.RibbonButton traceButton;
        private System.Windows.Forms.RibbonButton simulateButton;
        private System.Windows.Forms.RibbonButton debugButton;
        private System.Windows.Forms.RibbonPanel plcPanel;
        private System.Windows.Forms.RibbonButton plcButton;
        private System.Windows.Forms.RibbonButton connectButton;
        private System.Windows.Forms.RibbonButton disconnectButton;
        private System.Windows.Forms.RibbonButton scanButton;
        private System.Windows.Forms.RibbonPanel ioPanel;
        private System.Windows.Forms.RibbonButton inputButton;
        private System.Windows.Forms.RibbonButton outputButton;
        private System.Windows.Forms.RibbonButton forceButton;
        private System.Windows.Forms.RibbonButton unforceButton;
        private System.Windows.Forms.RibbonButton ioTableButton;
        private System.Windows.Forms.RibbonPanel layoutPanel;
        private System.Windows.Forms.RibbonButton languageButton;
        private System.Windows.Forms.RibbonButton offlineModeButton;
        private System.Windows.Forms.RibbonButton fontButton;
        private System.Windows.Forms.RibbonButton styleButton;
        /// <summary>
        /// Status strip label, null until assigned like the other status labels above.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel statusLabelVersion;
        private System.Windows.Forms.RibbonPanel reportPanel;
        private System.Windows.Forms.RibbonButton exportReportButton;
        private System.Windows.Forms.RibbonPanel licensePanel;
        private System.Windows.Forms.RibbonButton activateButton;
        private System.Windows.Forms.RibbonButton deactivateButton;
        private System.Windows.Forms.RibbonButton offlineButton;
        private System.Windows.Forms.RibbonButton onlineButton;
        private System.Windows.Forms.RibbonButton refreshLicenseButton;
        /// <summary>
        /// Picture box and footer label are plain Control types, unlike the ribbon items, so they
        /// take part in the form's normal control layout once added.
        /// </summary>
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.RibbonOrbMenuItem aboutMenuItem;
        private System.Windows.Forms.RibbonSeparator helpSeparator;
        private System.Windows.Forms.RibbonOrbMenuItem documentationMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem supportMenuItem;
        private System.Windows.Forms.RibbonSeparator supportSeparator;
        private System.Windows.Forms.RibbonButton releaseNotesButton;
        private System.Windows.Forms.RibbonButton sendLogButton;
        private System.Windows.Forms.RibbonButton clearLogButton;
        private System.Windows.Forms.RibbonPanel logPanel;
        private System.Windows.Forms.RibbonButton copyLogButton;
        private System.Windows.Forms.RibbonButton saveLogButton;
        private System.Windows.Forms.RibbonOrbMenuItem settingsMenuItem;
        private System.Windows.Forms.RibbonOrbMenuItem languageMenuItem;
        private System.Windows.Forms.RibbonSeparator languageSeparator;
        private System.Windows.Forms.RibbonButton englishButton;
        private System.Windows.Forms.RibbonButton clearHoldMemButton;
        private System.Windows.Forms.RibbonButton chineseButton;
        private System.Windows.Forms.RibbonButton thirdLanguageButton;
        private System.Windows.Forms.Label footerLabel;
        private System.Windows.Forms.RibbonButton deleteButton;
        private System.Windows.Forms.RibbonButton tutorialButton;
        private System.Windows.Forms.RibbonButton comPortButton;
        private System.Windows.Forms.RibbonButton importButton;
        private System.Windows.Forms.RibbonPanel templatePanel;
        private System.Windows.Forms.RibbonButton firstLanguageButton;
        private System.Windows.Forms.RibbonButton secondLanguageButton;

        /// <summary>
        /// 语言
        /// </summary>
        public static ELSAREL.LorsaTix.Common.MultiLanguage.LangMainFormStruct Lang;

        /// <summary>
        /// 登录的状态
        /// </summary>
        public static bool LoginStatus = false;

        /// <summary>
        /// 使用PLC
        /// </summary>
        public static string ConnectPLC;

        /// <summary>
        /// 回调函数
        /// </summary>
        private DeserializeDockContent dockContentLoader;

        /// <summary>
        /// 后台线程
        /// </summary>
        private MyThread commThread;

        /// <summary>
        /// Per-form counter starting at zero; as an int it wraps to a negative value after
        /// int.MaxValue increments unless reset.
        /// </summary>
        private int pollCounter = 0;

        /// <summary>
        /// 系统主界面
        /// </summary>
        private static MainForm instance;

        /// <summary>
        /// Process-wide flag that starts false and stays false until some code sets it; being
        /// public, other classes can test it.
        /// </summary>
        public static bool IsInitOK = false;

        /// <summary>
        /// Process-wide flag that starts false; like IsInitOK it is static, so it keeps its value
        /// across form instances.
        /// </summary>
        public static bool IsStartFile = false;

        /// <summary>
        /// Static counter with no initializer, so it starts at zero and is shared by all instances
        /// rather than reset per form.
        /// </summary>
        private static int backupTickCount;

        /// <summary>
        /// Static closing flag that starts false; since it is never reset per form, a value set
        /// during one form's close is still seen by a later form in the same process.
        /// </summary>
        private static bool isClosing = false;

        /// <summary>
        /// Static pending flag starting false, shared across forms in the same way as isClosing.
        /// </summary>
        private static bool configBackupPending = false;
        /// <summary>
        /// Null until assigned; holds an IDockContent, the DockPanel Suite interface that every
        /// dockable window implements.
        /// </summary>
        private IDockContent activeContent;

        #region 成员组件

        /// <summary>
        /// 实现基本界面布局的组件，用来将界面分割成多个子区域，每个子区域用于放置
        /// 一个窗口
        /// </summary>
        public WeifenLuo.WinFormsUI.DockPanel dockPanel1;

        #endregion 成员组件

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false when
        /// called from the finalizer, where other managed objects may already be finalized, so the
        /// container is released only in the first case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check keeps Dispose from throwing when the container was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in both cases so Form can release its window handle and child controls;
            // skipping it would leak the handle.
            base.Dispose(disposing);
        }
    }
}
