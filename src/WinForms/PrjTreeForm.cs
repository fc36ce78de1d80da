/*
 * Builds and maintains a dockable, tabbed navigation panel. Its main tree lists every PLC in the
 * project with its code, function blocks, G-code, monitors and settings, plus remote-device and
 * remote-file sections when remote features apply. One static instance is shared: GetInstance
 * creates it, and the static LoadTreeVPrj rebuilds the project tree and the PLC info tree from
 * PLCProject, RemoteLogin and RemoteFileSync2 state whenever the structure changes. Nodes built
 * here carry a NodeInfoStruct in their Tag, and the click, double-click and context-menu handlers
 * read that value to pick a form to open or a list to change, then reload the affected subtree. A
 * separate instruction-help tab holds a searchable instruction tree whose leaves can be inserted
 * into the active PLC's ladder editor.
 */
namespace ELSAREL.LorsaTix.WinForms
{
  using System;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.IO;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using App.Logging;
  using ELSAREL.LorsaTix.Common;
  using ELSAREL.LorsaTix.Communication;
  using ELSAREL.LorsaTix.PLCforms;
  using ELSAREL.LorsaTix.PLCforms.FuncB;
  using Controls;
  using Firmware;
  using Newtonsoft.Json;
  using RemoteFileSync;
  using Resources2;
  using WeifenLuo.WinFormsUI;

  public class PrjTreeForm : DockContent
  {
    /// <summary>
    /// Localized text table, captured once in the static constructor; node labels, menu captions
    /// and Find keys are all read from it.
    /// </summary>
    private static MultiLanguage.LangPrjTreeFormStruct lang;
    /// <summary>
    /// Label and Find key of each PLC's function-block node, which holds the C-file and header-file
    /// list nodes. LoadFuncBlockLst(PLC) reassigns it from lang.FuncBlock.
    /// </summary>
    private static string funcBlockText;
    /// <summary>
    /// Label and Find key of the C-file list node. FindPLCNode searches for this key to refresh one
    /// PLC's C-file list.
    /// </summary>
    private static string cFileText;
    /// <summary>
    /// Label and Find key of the header-file list node, used the same way as cFileText by
    /// LoadFuncBlockLstHF(PLC).
    /// </summary>
    private static string hFileText;
    /// <summary>
    /// Display names of the remote-file categories, in order. It is filled lazily on the first
    /// LoadTreeVPrj, and category i of FileSoetList is labeled with entry i.
    /// </summary>
    private static string[] remoteFileSortNames;
    /// <summary>
    /// Designer container that owns the tooltips, context menu and image list so that Dispose can
    /// release them together.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// The single form shared by all static members. LoadTreeVPrj, FindPLCNode, UpdateNickName and
    /// GetImageList dereference it, so GetInstance must run before any of them.
    /// </summary>
    private static PrjTreeForm instance;
    private TreeView prjTreeView;
    /// <summary>
    /// One substring filter per remote-file category, with five slots indexed like the categories.
    /// A null slot shows every file. FilterTextBox_KeyUp fills a slot, and because the array is
    /// static the filter lasts as long as the process, across tree rebuilds and form re-creation.
    /// </summary>
    private static string[] remoteFileFilters;
    /// <summary>
    /// Category index recorded by Filter_Click. It tells FilterTextBox_KeyUp which slot of
    /// remoteFileFilters receives the typed text.
    /// </summary>
    private int filterSortIndex;
    /// <summary>
    /// Shared context menu. BuildContextMenu clears and refills it on every right-click according
    /// to the clicked node's type.
    /// </summary>
    private ContextMenuStrip treeContextMenu;
    private TreeView treeView2;
    /// <summary>
    /// Receives the PLC info nodes that AddPLCNodes collects under the third root during
    /// LoadTreeVPrj.
    /// </summary>
    private TreeView plcInfoTreeView;
    private TabControl tabControl;
    private TabPage projectTabPage;
    private TabPage tabPage2;
    private TabPage plcInfoTabPage;
    private TabPage instHelpTabPage;
    private Panel instTreePanel;
    /// <summary>
    /// Filled once from InstructionHelp on Load. SelectInstNode expects its first root to hold
    /// category nodes whose children are instruction leaves tagged with InstInfoStruct.
    /// </summary>
    private TreeView instTreeView;
    private Panel searchPanel;
    private Label searchLabel;
    private TextBox searchTextBox;
    /// <summary>
    /// Shows instruction details for a clicked leaf. Handlers hide it by setting its text for
    /// instTreeView to an empty string.
    /// </summary>
    private ToolTip instToolTip;
    /// <summary>
    /// Shows a remote file's description, titled with the file name, when a file node is clicked.
    /// </summary>
    private ToolTip fileToolTip;
    /// <summary>
    /// Floating input that Filter_Click places at the mouse. It is hidden on Enter (filter applied)
    /// or on losing focus (filter discarded).
    /// </summary>
    private TextBox filterTextBox;
    /// <summary>
    /// Node images are looked up by the name keys registered in InitializeComponent; nodes set
    /// ImageKey from ImageKeyEnum member names.
    /// </summary>
    private ImageList treeImageList;

    /// <summary>
    /// 资源释放
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      // Component disposal runs only on the explicit-dispose path, not from a finalizer.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the project, second, PLC info and instruction-help tab pages with their trees,
    /// filter box, search panel, tooltips and image list, and wires all event handlers. Texts,
    /// layout and initial nodes come from the resource set. The designer nodes of the project and
    /// PLC info trees are cleared the first time LoadTreeVPrj runs.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrjTreeForm));
      this.prjTreeView = new System.Windows.Forms.TreeView();
      this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.treeImageList = new System.Windows.Forms.ImageList(this.components);
      this.treeView2 = new System.Windows.Forms.TreeView();
      this.plcInfoTreeView = new System.Windows.Forms.TreeView();
      this.tabControl = new System.Windows.Forms.TabControl();
      this.projectTabPage = new System.Windows.Forms.TabPage();
      this.filterTextBox = new System.Windows.Forms.TextBox();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.plcInfoTabPage = new System.Windows.Forms.TabPage();
      this.instHelpTabPage = new System.Windows.Forms.TabPage();
      this.instTreePanel = new System.Windows.Forms.Panel();
      this.instTreeView = new System.Windows.Forms.TreeView();
      this.searchPanel = new System.Windows.Forms.Panel();
      this.searchLabel = new System.Windows.Forms.Label();
      this.searchTextBox = new System.Windows.Forms.TextBox();
      this.instToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.fileToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.tabControl.SuspendLayout();
      this.projectTabPage.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.plcInfoTabPage.SuspendLayout();
      this.instHelpTabPage.SuspendLayout();
      this.instTreePanel.SuspendLayout();
      this.searchPanel.SuspendLayout();
      this.SuspendLayout();

      // prjTreeView
      resources.ApplyResources(this.prjTreeView, "F46ofjV0ot");
      this.prjTreeView.ContextMenuStrip = this.treeContextMenu;
      this.prjTreeView.ImageList = this.treeImageList;
      this.prjTreeView.ItemHeight = 19;
      this.prjTreeView.LabelEdit = true;
      this.prjTreeView.Name = "F46ofjV0ot";
      this.prjTreeView.Nodes.AddRange(
      new System.Windows.Forms.TreeNode[] {
        ((System.Windows.Forms.TreeNode)(resources.GetObject("F46ofjV0ot.Nodes"))),
        ((System.Windows.Forms.TreeNode)(resources.GetObject("F46ofjV0ot.Nodes1")))});
      this.prjTreeView.ShowRootLines = false;
      this.fileToolTip.SetToolTip(this.prjTreeView, resources.GetString("F46ofjV0ot.ToolTip"));
      this.instToolTip.SetToolTip(this.prjTreeView, resources.GetString("F46ofjV0ot.ToolTip1"));
      this.prjTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.PrjTreeView_BeforeLabelEdit);
      this.prjTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.PrjTreeView_AfterLabelEdit);
      this.prjTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeView_NodeMouseClick);
      this.prjTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.PrjTreeView_NodeMouseDoubleClick);
      this.prjTreeView.DoubleClick += new System.EventHandler(this.PrjTreeView_DoubleClick);

      // treeContextMenu
      resources.ApplyResources(this.treeContextMenu, "L5KoXAO0q4");
      this.treeContextMenu.Name = "L5KoXAO0q4";
      this.instToolTip.SetToolTip(this.treeContextMenu, resources.GetString("L5KoXAO0q4.ToolTip"));
      this.fileToolTip.SetToolTip(this.treeContextMenu, resources.GetString("L5KoXAO0q4.ToolTip1"));

      // treeImageList
      this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TPyo6fAEx7.ImageStream")));
      this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.treeImageList.Images.SetKeyName(0, "Project");
      this.treeImageList.Images.SetKeyName(1, "PLC");
      this.treeImageList.Images.SetKeyName(2, "Lad");
      this.treeImageList.Images.SetKeyName(3, "Inst");
      this.treeImageList.Images.SetKeyName(4, "Func");
      this.treeImageList.Images.SetKeyName(5, "RegComment");
      this.treeImageList.Images.SetKeyName(6, "FreeMoni");
      this.treeImageList.Images.SetKeyName(7, "RegMoni");
      this.treeImageList.Images.SetKeyName(8, "RegInitVal");
      this.treeImageList.Images.SetKeyName(9, "Record");
      this.treeImageList.Images.SetKeyName(10, "Expand");
      this.treeImageList.Images.SetKeyName(11, "FolderOpen");
      this.treeImageList.Images.SetKeyName(12, "FolderClose");
      this.treeImageList.Images.SetKeyName(13, "Psw");
      this.treeImageList.Images.SetKeyName(14, "SerialPort");
      this.treeImageList.Images.SetKeyName(15, "BD");
      this.treeImageList.Images.SetKeyName(16, "CAN");
      this.treeImageList.Images.SetKeyName(17, "HoldMem");
      this.treeImageList.Images.SetKeyName(18, "Module");
      this.treeImageList.Images.SetKeyName(19, "IO");

      // treeView2
      resources.ApplyResources(this.treeView2, "yYXoBcTGv4");
      this.treeView2.Name = "yYXoBcTGv4";
      this.treeView2.Nodes.AddRange(
      new System.Windows.Forms.TreeNode[] {
        ((System.Windows.Forms.TreeNode)(resources.GetObject("yYXoBcTGv4.Nodes")))});
      this.fileToolTip.SetToolTip(this.treeView2, resources.GetString("yYXoBcTGv4.ToolTip"));
      this.instToolTip.SetToolTip(this.treeView2, resources.GetString("yYXoBcTGv4.ToolTip1"));
      this.treeView2.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeView_NodeMouseClick);

      // plcInfoTreeView
      resources.ApplyResources(this.plcInfoTreeView, "imXox3DSRT");
      this.plcInfoTreeView.Name = "imXox3DSRT";
      this.plcInfoTreeView.Nodes.AddRange(
      new System.Windows.Forms.TreeNode[] {
        ((System.Windows.Forms.TreeNode)(resources.GetObject("imXox3DSRT.Nodes")))});
      this.fileToolTip.SetToolTip(this.plcInfoTreeView, resources.GetString("imXox3DSRT.ToolTip"));
      this.instToolTip.SetToolTip(this.plcInfoTreeView, resources.GetString("imXox3DSRT.ToolTip1"));
      this.plcInfoTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeView_NodeMouseClick);

      // tabControl
      resources.ApplyResources(this.tabControl, "jDao3rRVF0");
      this.tabControl.Controls.Add(this.projectTabPage);
      this.tabControl.Controls.Add(this.tabPage2);
      this.tabControl.Controls.Add(this.plcInfoTabPage);
      this.tabControl.Controls.Add(this.instHelpTabPage);
      this.tabControl.Name = "jDao3rRVF0";
      this.tabControl.SelectedIndex = 0;
      this.fileToolTip.SetToolTip(this.tabControl, resources.GetString("jDao3rRVF0.ToolTip"));
      this.instToolTip.SetToolTip(this.tabControl, resources.GetString("jDao3rRVF0.ToolTip1"));

      // projectTabPage
      resources.ApplyResources(this.projectTabPage, "Usvo4QStRS");
      this.projectTabPage.Controls.Add(this.filterTextBox);
      this.projectTabPage.Controls.Add(this.prjTreeView);
      this.projectTabPage.Name = "Usvo4QStRS";
      this.fileToolTip.SetToolTip(this.projectTabPage, resources.GetString("Usvo4QStRS.ToolTip"));
      this.instToolTip.SetToolTip(this.projectTabPage, resources.GetString("Usvo4QStRS.ToolTip1"));
      this.projectTabPage.UseVisualStyleBackColor = true;

      // filterTextBox
      resources.ApplyResources(this.filterTextBox, "R7LoLGIVaU");
      this.filterTextBox.BackColor = System.Drawing.SystemColors.InactiveCaption;
      this.filterTextBox.Name = "R7LoLGIVaU";
      this.fileToolTip.SetToolTip(this.filterTextBox, resources.GetString("R7LoLGIVaU.ToolTip"));
      this.instToolTip.SetToolTip(this.filterTextBox, resources.GetString("R7LoLGIVaU.ToolTip1"));
      this.filterTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FilterTextBox_KeyUp);
      this.filterTextBox.Leave += new System.EventHandler(this.FilterTextBox_Leave);

      // tabPage2
      resources.ApplyResources(this.tabPage2, "ij5oFoEd54");
      this.tabPage2.Controls.Add(this.treeView2);
      this.tabPage2.Name = "ij5oFoEd54";
      this.fileToolTip.SetToolTip(this.tabPage2, resources.GetString("ij5oFoEd54.ToolTip"));
      this.instToolTip.SetToolTip(this.tabPage2, resources.GetString("ij5oFoEd54.ToolTip1"));
      this.tabPage2.UseVisualStyleBackColor = true;

      // plcInfoTabPage
      resources.ApplyResources(this.plcInfoTabPage, "CpmoewrYKQ");
      this.plcInfoTabPage.Controls.Add(this.plcInfoTreeView);
      this.plcInfoTabPage.Name = "CpmoewrYKQ";
      this.fileToolTip.SetToolTip(this.plcInfoTabPage, resources.GetString("CpmoewrYKQ.ToolTip"));
      this.instToolTip.SetToolTip(this.plcInfoTabPage, resources.GetString("CpmoewrYKQ.ToolTip1"));
      this.plcInfoTabPage.UseVisualStyleBackColor = true;

      // instHelpTabPage
      resources.ApplyResources(this.instHelpTabPage, "nytodvdF7D");
      this.instHelpTabPage.Controls.Add(this.instTreePanel);
      this.instHelpTabPage.Controls.Add(this.searchPanel);
      this.instHelpTabPage.Name = "nytodvdF7D";
      this.fileToolTip.SetToolTip(this.instHelpTabPage, resources.GetString("nytodvdF7D.ToolTip"));
      this.instToolTip.SetToolTip(this.instHelpTabPage, resources.GetString("nytodvdF7D.ToolTip1"));
      this.instHelpTabPage.UseVisualStyleBackColor = true;

      // instTreePanel
      resources.ApplyResources(this.instTreePanel, "ykiobyngUb");
      this.instTreePanel.Controls.Add(this.instTreeView);
      this.instTreePanel.Name = "ykiobyngUb";
      this.fileToolTip.SetToolTip(this.instTreePanel, resources.GetString("ykiobyngUb.ToolTip"));
      this.instToolTip.SetToolTip(this.instTreePanel, resources.GetString("ykiobyngUb.ToolTip1"));

      // instTreeView
      resources.ApplyResources(this.instTreeView, "EwCouORHgj");
      this.instTreeView.Name = "EwCouORHgj";
      this.fileToolTip.SetToolTip(this.instTreeView, resources.GetString("EwCouORHgj.ToolTip"));
      this.instToolTip.SetToolTip(this.instTreeView, resources.GetString("EwCouORHgj.ToolTip1"));
      this.instTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.InstTreeView_NodeMouseClick);
      this.instTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.InstTreeView_NodeMouseDoubleClick);
      this.instTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.InstTreeView_MouseMove);

      // searchPanel
      resources.ApplyResources(this.searchPanel, "NUEoke1vcq");
      this.searchPanel.BackColor = System.Drawing.SystemColors.InactiveCaption;
      this.searchPanel.Controls.Add(this.searchLabel);
      this.searchPanel.Controls.Add(this.searchTextBox);
      this.searchPanel.Name = "NUEoke1vcq";
      this.fileToolTip.SetToolTip(this.searchPanel, resources.GetString("NUEoke1vcq.ToolTip"));
      this.instToolTip.SetToolTip(this.searchPanel, resources.GetString("NUEoke1vcq.ToolTip1"));

      // searchLabel
      resources.ApplyResources(this.searchLabel, "qCPo7JlDHB");
      this.searchLabel.Name = "qCPo7JlDHB";
      this.instToolTip.SetToolTip(this.searchLabel, resources.GetString("qCPo7JlDHB.ToolTip"));
      this.fileToolTip.SetToolTip(this.searchLabel, resources.GetString("qCPo7JlDHB.ToolTip1"));

      // searchTextBox
      resources.ApplyResources(this.searchTextBox, "QwToicuGjA");
      this.searchTextBox.Name = "QwToicuGjA";
      this.fileToolTip.SetToolTip(this.searchTextBox, resources.GetString("QwToicuGjA.ToolTip"));
      this.instToolTip.SetToolTip(this.searchTextBox, resources.GetString("QwToicuGjA.ToolTip1"));
      this.searchTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox_KeyUp);

      // instToolTip
      this.instToolTip.AutoPopDelay = 8000;
      this.instToolTip.InitialDelay = 500;
      this.instToolTip.ReshowDelay = 100;

      // PrjTreeForm
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
      this.Controls.Add(this.tabControl);
      this.HideOnClose = true;
      this.Name = "Kyo";
      this.instToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.fileToolTip.SetToolTip(this, resources.GetString("$this.ToolTip1"));
      this.TransparencyKey = System.Drawing.SystemColors.Control;
      this.Load += new System.EventHandler(this.PrjTreeForm_Load);
      this.tabControl.ResumeLayout(false);
      this.projectTabPage.ResumeLayout(false);
      this.projectTabPage.PerformLayout();
      this.tabPage2.ResumeLayout(false);
      this.plcInfoTabPage.ResumeLayout(false);
      this.instHelpTabPage.ResumeLayout(false);
      this.instTreePanel.ResumeLayout(false);
      this.searchPanel.ResumeLayout(false);
      this.searchPanel.PerformLayout();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Only the member names matter, because nodes set ImageKey to a member's ToString(). The
    /// numbers start at 1 and do not match image list indices: Project is 1, while its image sits
    /// at index 0 under the key "Project". The first twenty names equal the keys registered in
    /// InitializeComponent.
    /// </summary>
    public enum ImageKeyEnum
    {
      Project = 1,
      PLC = 2,
      Lad = 3,
      Inst = 4,
      Func = 5,
      RegComment = 6,
      FreeMoni = 7,
      RegMoni = 8,
      RegInitVal = 9,
      Record = 10,
      Expand = 11,
      FolderOpen = 12,
      FolderClose = 13,
      Psw = 14,
      SerialPort = 15,
      BD = 16,
      CAN = 17,
      HoldMem = 18,
      Module = 19,
      IO = 20,
      SelfInfo = 21,
      BDInfo = 22,
      ModuleInfo = 23,
      ScanCycle = 24,
      ErrInfo = 25,
      ClockInfo = 26,
    }

    // [parts-config] members
    /// <summary>
    /// PLC信息树（PLCInfoBaseForm）的16x16图标
    /// </summary>
    public enum Pic16Index
    {
      /// <summary>
      /// Each member aliases an ImageKeyEnum value so that GetImageKey can turn it back into a key
      /// name.
      /// </summary>
      Pic16Index_PRJ = ImageKeyEnum.Project,
      Pic16Index_PLCSelf = ImageKeyEnum.SelfInfo,
      Pic16Index_BDInfo = ImageKeyEnum.BDInfo,
      Pic16Index_ModuleInfo = ImageKeyEnum.ModuleInfo,
      Pic16Index_ScanCyc = ImageKeyEnum.ScanCycle,
      Pic16Index_ErrInfo = ImageKeyEnum.ErrInfo,
      Pic16Index_ClockInfo = ImageKeyEnum.ClockInfo,
    }

    /// <summary>
    /// Casts to ImageKeyEnum and returns that member's name. Pic16Index_ScanCyc has value 24, which
    /// is ScanCycle in ImageKeyEnum, so the key is "ScanCycle"; Pic16Index_PRJ gives "Project".
    /// </summary>
    public static string GetImageKey(Pic16Index index)
    {
      return ((ImageKeyEnum)index).ToString();
    }

    /// <summary>
    /// Lazily creates the shared form. A disposed form cannot be shown again, so a fresh one
    /// replaces it. With New set, the trees are rebuilt at once even for an existing instance;
    /// otherwise the Load event does the first build.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static PrjTreeForm GetInstance(bool New)
    {
      if ((instance == null) || instance.IsDisposed)
      {
        instance = new PrjTreeForm();
      }
      if (New) LoadTreeVPrj();
      return instance;
    }

    /// <summary>
    /// Private, so instances come only from GetInstance.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private PrjTreeForm()
    {
      this.components = null;
      this.filterSortIndex = 0;
      this.InitializeComponent();
      // Clearing Parent removes the last three tabs from the strip but keeps the pages alive, so
      // only the project tab shows at first. The Tab*ShowsHide methods reattach them.
      this.tabPage2.Parent = null;
      this.plcInfoTabPage.Parent = null;
      this.instHelpTabPage.Parent = null;
    }

    /// <summary>
    /// Builds the project tree on first show. The instruction tree is filled only while empty, so a
    /// second Load does not duplicate its categories.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void PrjTreeForm_Load(Object sender, System.EventArgs e)
    {
      LoadTreeVPrj();
      if (instTreeView.Nodes.Count == 0)
      {
        instTreeView.Nodes.Add(InstructionHelp.GetInstClassTreeNode());
      }
    }

    /// <summary>
    /// LoadTreeVPrj touches controls, which must be used on their creating thread. From another
    /// thread the method calls itself synchronously through Invoke; on the UI thread InvokeRequired
    /// is false and the rebuild runs directly.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void UpdataTreeV()
    {
      if (InvokeRequired)
      {
        UpdateTreeDelegate step = new UpdateTreeDelegate(UpdataTreeV);
        Invoke(step, new object[] { });
      }
      else
      {
        LoadTreeVPrj();
      }
    }

    /// <summary>
    /// Matches UpdataTreeV's signature so Invoke can call it.
    /// </summary>
    private delegate void UpdateTreeDelegate();

    /// <summary>
    /// Runs once before the type is first used. The cached texts are read from the language tables
    /// here, and every filter slot starts null (no filter).
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static PrjTreeForm()
    {
      lang = MultiLanguage.LangPrjTreeForm;
      funcBlockText = lang.FuncBlock;
      cFileText = FuncBlockForm.Lang.cFile;
      hFileText = FuncBlockForm.Lang.hFile;
      instance = null;
      remoteFileFilters = new string[5];
    }

    /// <summary>
    /// Rebuilds the project tree and the PLC info tree from current project state. Old nodes are
    /// discarded, so anything held on the previous nodes, such as expansion, is lost. It writes
    /// into instance's controls, so an instance must already exist.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void LoadTreeVPrj()
    {
      // Category names are filled on first use only, from the language table captured at type
      // load.
      if (remoteFileSortNames == null)
      {
        remoteFileSortNames = new string[5];
        remoteFileSortNames[0] = lang.CFuncModule;
        remoteFileSortNames[1] = lang.IndustryApplicationCase;
        remoteFileSortNames[2] = lang.InstructionSample;
        remoteFileSortNames[3] = lang.NoteDocument;
        remoteFileSortNames[4] = lang.DesignExamples;
      }

      // Index 0 becomes the visible project tree, index 2 collects each PLC's info node for
      // plcInfoTreeView, and index 1 is passed to AddPLCNodes with the others. All three start
      // with the label lang.Project.
      TreeNode[] rootNodes = new TreeNode[3];
      rootNodes[0] = new TreeNode(lang.Project);
      rootNodes[1] = new TreeNode(lang.Project);
      rootNodes[2] = new TreeNode(lang.Project);
      NodeInfoStruct nodeInfo;
      // NodeInfoStruct is a value type. Assigning it to a Tag stores a boxed copy, so this one
      // local can be changed and reused for the next node without altering tags already stored.
      // The same pattern is used throughout the file.
      nodeInfo = default;
      nodeInfo.Init();
      nodeInfo.TreeNode = rootNodes[0];
      nodeInfo.Name = lang.Project;
      rootNodes[0].Tag = nodeInfo;
      rootNodes[0].ImageKey = ImageKeyEnum.RegMoni.ToString();
      rootNodes[0].SelectedImageKey = rootNodes[0].ImageKey;
      // One pass per PLC in the project. With no PLCs, the project root ends up with only the
      // remote sections.
      TreeNode[] plcNodes = new TreeNode[PLCProject.MultiPLC.Count];
      for (int i = 0; i < plcNodes.Length; i++)
      {
        nodeInfo.thisPLC = PLCProject.MultiPLC[i];
        nodeInfo.Name = nodeInfo.thisPLC.Info.Name;
        nodeInfo.NodeType = TreeNodeEnum.PLCName;
        nodeInfo.TreeNode = plcNodes[i];
        TreeNode[] plcRootNodes = new TreeNode[3];
        // Nodes.Add(key, text) sets both Name and Text to the PLC name, which makes the PLC node
        // findable by name.
        plcRootNodes[0] = rootNodes[0].Nodes.Add(nodeInfo.Name, nodeInfo.Name);
        plcRootNodes[1] = rootNodes[1];
        plcRootNodes[2] = rootNodes[2];
        nodeInfo.TreeNode = plcRootNodes[0];
        plcRootNodes[0].Tag = nodeInfo;
        plcRootNodes[0].ImageKey = ImageKeyEnum.PLC.ToString();
        plcRootNodes[0].SelectedImageKey = plcRootNodes[0].ImageKey;
        // The second and third roots are shared across iterations, so after the loop their Tag
        // describes the last PLC processed.
        plcRootNodes[1].Tag = nodeInfo;
        plcRootNodes[1].ImageKey = ImageKeyEnum.PLC.ToString();
        plcRootNodes[1].SelectedImageKey = plcRootNodes[0].ImageKey;
        plcRootNodes[2].Tag = nodeInfo;
        plcRootNodes[2].ImageKey = ImageKeyEnum.PLC.ToString();
        plcRootNodes[2].SelectedImageKey = plcRootNodes[0].ImageKey;
        // Adds the code, monitor and config nodes under this PLC's node, and its info node under
        // the third root.
        AddPLCNodes(plcRootNodes, nodeInfo.thisPLC);
        // Re-expanding the whole project root on each pass also opens the subtree just added.
        rootNodes[0].ExpandAll();
      }

      PLCVersionEnum plcVersion;
      plcVersion = AppHelper.PlcVersion();
      // Remote device and remote file sections are built for every version except JLPLC.
      if (plcVersion != PLCVersionEnum.JLPLC)
      {
        TreeNode remotePLCNode;
        TreeNode[] statusNodes;
        TreeNode[] onlineGroups;
        // The remote device list needs remote features enabled, a logged-in session and a
        // communication mode other than Com. It is also skipped when no remote user record exists.
        if (!AppHelper.NoRemote && MainForm.LoginStatus && (Modbus.CommMode != CommModeEnum.Com))
        {
          if (RemoteLogin.user != null)
          {
            // The remote root gets its own info record with all references null and both file
            // indexes at -1, so handlers never mistake it for a PLC or file node.
            remotePLCNode = new TreeNode(lang.RemotePLC);
            NodeInfoStruct remoteInfo;
            remoteInfo.Name = lang.RemotePLC;
            remoteInfo.NodeType = TreeNodeEnum.NoUse;
            remoteInfo.TreeNode = remotePLCNode;
            remoteInfo.thisPLC = null;
            remoteInfo.thisIPDevice = null;
            remoteInfo.thisFuncBlock = null;
            remoteInfo.thisExpandNode = null;
            remoteInfo.UserSNInfo = null;
            remoteInfo.RemoteFile_i = -1;
            remoteInfo.RemoteFile_j = -1;
            remoteInfo.GBlock = null;
            remotePLCNode.Tag = remoteInfo;
            remotePLCNode.ImageKey = ImageKeyEnum.PLC.ToString();
            remotePLCNode.SelectedImageKey = remotePLCNode.ImageKey;
            // Two status branches: index 0 collects online devices and index 1 offline ones, each
            // split into groups of at most ten.
            statusNodes = new TreeNode[2];
            statusNodes[0] = new TreeNode(lang.Online);
            statusNodes[0].Tag = remoteInfo;
            statusNodes[0].ImageKey = ImageKeyEnum.PLC.ToString();
            statusNodes[0].SelectedImageKey = remotePLCNode.ImageKey;
            statusNodes[1] = new TreeNode(lang.Offline);
            statusNodes[1].Tag = remoteInfo;
            statusNodes[1].ImageKey = ImageKeyEnum.PLC.ToString();
            statusNodes[1].SelectedImageKey = remotePLCNode.ImageKey;
            // Both group arrays have (n/10)+1 slots, where n is the total device count. A new
            // group opens only after the current one holds ten devices, so slot k is reached after
            // 10k devices of that kind and never goes past n/10. Example: n = 25 gives 3 slots.
            onlineGroups = new TreeNode[(RemoteLogin.user.sninfo.Length / 10) + 1];
            TreeNode[] offlineGroups = new TreeNode[(RemoteLogin.user.sninfo.Length / 10) + 1];
            onlineGroups[0] = new TreeNode(lang.Group + ActivationGuard.GetProtectedString(12870));
            onlineGroups[0].Tag = remoteInfo;
            onlineGroups[0].ImageKey = ImageKeyEnum.PLC.ToString();
            onlineGroups[0].SelectedImageKey = remotePLCNode.ImageKey;
            offlineGroups[0] = new TreeNode(lang.Group + ActivationGuard.GetProtectedString(12870));
            offlineGroups[0].Tag = remoteInfo;
            offlineGroups[0].ImageKey = ImageKeyEnum.PLC.ToString();
            offlineGroups[0].SelectedImageKey = remotePLCNode.ImageKey;
            // Row 0 serves the online list and row 1 the offline list. Column 0 is the number
            // shown in the next group's label, starting at 1. Column 1 is the array slot currently
            // being filled, starting at 0.
            int[,] groupCounters = new[,]
            {
            {1, 0},
            {1, 0}
          };

            for (int i = 0; i < RemoteLogin.user.sninfo.Length; i++)
            {
              // Only records whose status equals this literal appear. All other records are
              // skipped and take no group space.
              if (RemoteLogin.user.sninfo[i].status == "活跃")
              {
                string nickName = RemoteLogin.user.sninfo[i].nickname;
                // A device without a nickname is shown with the localized "unnamed" text.
                if (nickName == null)
                {
                  nickName = lang.Unnamed;
                }

                // Records whose network is "Adsl" go to the online branch: green, type RemoteSN.
                // Any other value goes to the offline branch: red, type RemoteSNoff.
                if (RemoteLogin.user.sninfo[i].network == "Adsl")
                {
                  TreeNode snNode;
                  snNode = new TreeNode(nickName);
                  // Name holds the serial number. It becomes the connection target in
                  // ConnectRemotePLC, and snNode.Name lets UpdateNickName find the node by serial.
                  remoteInfo.Name = RemoteLogin.user.sninfo[i].sn;
                  remoteInfo.NodeType = TreeNodeEnum.RemoteSN;
                  remoteInfo.TreeNode = snNode;
                  remoteInfo.UserSNInfo = RemoteLogin.user.sninfo[i];
                  snNode.Tag = remoteInfo;
                  snNode.ImageKey = ImageKeyEnum.Project.ToString();
                  snNode.SelectedImageKey = snNode.ImageKey;
                  snNode.ForeColor = Color.Green;
                  snNode.Name = RemoteLogin.user.sninfo[i].sn;
                  // Trace: the eleventh online device finds slot 0 full. Slot 0 is attached to the
                  // Online node, the counters become {2, 1}, and a new group labeled lang.Group +
                  // "_2" in slot 1 receives the device.
                  if (onlineGroups[groupCounters[0, 1]].Nodes.Count == 10)
                  {
                    statusNodes[0].Nodes.Add(onlineGroups[groupCounters[0, 1]]);
                    groupCounters[0, 0]++;
                    groupCounters[0, 1]++;
                    onlineGroups[groupCounters[0, 1]] = new TreeNode(lang.Group + ActivationGuard.GetProtectedString(12870));
                    onlineGroups[groupCounters[0, 1]].Tag = remoteInfo;
                    onlineGroups[groupCounters[0, 1]].ImageKey = ImageKeyEnum.PLC.ToString();
                    onlineGroups[groupCounters[0, 1]].SelectedImageKey = remotePLCNode.ImageKey;
                    // Groups after the first are titled with the group word, an underscore and the
                    // running number, replacing the text given to the constructor.
                    onlineGroups[groupCounters[0, 1]].Text = lang.Group + "_" + groupCounters[0, 0].ToString();
                  }

                  onlineGroups[groupCounters[0, 1]].Nodes.Add(snNode);
                }
                else
                {
                  TreeNode snNode;
                  snNode = new TreeNode(nickName);
                  remoteInfo.Name = RemoteLogin.user.sninfo[i].sn;
                  remoteInfo.NodeType = TreeNodeEnum.RemoteSNoff;
                  remoteInfo.TreeNode = snNode;
                  remoteInfo.UserSNInfo = RemoteLogin.user.sninfo[i];
                  snNode.Tag = remoteInfo;
                  snNode.ImageKey = ImageKeyEnum.Project.ToString();
                  snNode.SelectedImageKey = snNode.ImageKey;
                  snNode.ForeColor = Color.Red;
                  snNode.Name = RemoteLogin.user.sninfo[i].sn;
                  if (offlineGroups[groupCounters[1, 1]].Nodes.Count == 10)
                  {
                    statusNodes[1].Nodes.Add(offlineGroups[groupCounters[1, 1]]);
                    groupCounters[1, 0]++;
                    groupCounters[1, 1]++;
                    offlineGroups[groupCounters[1, 1]] = new TreeNode(lang.Group + ActivationGuard.GetProtectedString(12870));
                    offlineGroups[groupCounters[1, 1]].Tag = remoteInfo;
                    offlineGroups[groupCounters[1, 1]].ImageKey = ImageKeyEnum.PLC.ToString();
                    offlineGroups[groupCounters[1, 1]].SelectedImageKey = remotePLCNode.ImageKey;
                    offlineGroups[groupCounters[1, 1]].Text = lang.Group + "_" + groupCounters[1, 0].ToString();
                  }

                  offlineGroups[groupCounters[1, 1]].Nodes.Add(snNode);
                }
              }
            }

            // The last open group of each list is attached after the loop, even when empty, so
            // each status node always shows at least one group.
            statusNodes[0].Nodes.Add(onlineGroups[groupCounters[0, 1]]);
            statusNodes[1].Nodes.Add(offlineGroups[groupCounters[1, 1]]);
            remotePLCNode.Nodes.Add(statusNodes[0]);
            remotePLCNode.Nodes.Add(statusNodes[1]);
            remotePLCNode.Expand();
            rootNodes[0].Nodes.Add(remotePLCNode);
          }
        }

        // The remote-file branch is built whether or not a user is logged in; login only changes
        // which files are listed.
        TreeNode remoteFileNode = new TreeNode(lang.RemoteFile);
        NodeInfoStruct fileInfo;
        fileInfo.Name = lang.RemoteFile;
        fileInfo.NodeType = TreeNodeEnum.RemoteFile;
        fileInfo.TreeNode = remoteFileNode;
        fileInfo.thisPLC = null;
        fileInfo.thisIPDevice = null;
        fileInfo.thisFuncBlock = null;
        fileInfo.thisExpandNode = null;
        fileInfo.UserSNInfo = null;
        fileInfo.RemoteFile_i = -1;
        fileInfo.RemoteFile_j = -1;
        fileInfo.GBlock = null;
        remoteFileNode.Tag = fileInfo;
        remoteFileNode.ImageKey = ImageKeyEnum.PLC.ToString();
        remoteFileNode.SelectedImageKey = remoteFileNode.ImageKey;
        // With no category list from the file sync, the branch stays empty.
        if (RemoteFileSync2.RemoteFiles.FileSoetList != null)
        {
          TreeNode[] sortNodes = new TreeNode[RemoteFileSync2.RemoteFiles.FileSoetList.Count];
          for (int i = 0; i < RemoteFileSync2.RemoteFiles.FileSoetList.Count; i++)
          {
            sortNodes[i] = new TreeNode(RemoteFileSync2.RemoteFiles.FileSoetList[i].FileSoet);
            // The label passed to the constructor is replaced by the localized category name at
            // the same position.
            sortNodes[i].Text = remoteFileSortNames[i];
            // Category nodes carry type RemoteFileSoet and their index i. Filter_Click reads that
            // index to know which filter slot to set.
            fileInfo.NodeType = TreeNodeEnum.RemoteFileSoet;
            fileInfo.RemoteFile_i = i;
            sortNodes[i].Tag = fileInfo;
            sortNodes[i].ImageKey = ImageKeyEnum.PLC.ToString();
            sortNodes[i].SelectedImageKey = remoteFileNode.ImageKey;
            TreeNode fileNode;
            // RemoteFile_i and RemoteFile_j on each file node index back into FileSoetList and
            // FileStatus, so the file handlers can reach the record without searching.
            for (int j = 0; j < RemoteFileSync2.RemoteFiles.FileSoetList[i].FileList.Count; j++)
            {
              fileNode = new TreeNode(RemoteFileSync2.RemoteFiles.FileSoetList[i].FileList[j].FileName);
              fileInfo.Name = RemoteFileSync2.RemoteFiles.FileSoetList[i].FileList[j].FileName;
              fileInfo.NodeType = TreeNodeEnum.RemoteFileInfo;
              fileInfo.TreeNode = fileNode;
              fileInfo.RemoteFile_i = i;
              fileInfo.RemoteFile_j = j;
              fileNode.Tag = fileInfo;
              // Files in the first category use the Psw image; all other categories use the
              // Project image.
              if (i == 0)
              {
                fileNode.ImageKey = ImageKeyEnum.Psw.ToString();
                fileNode.SelectedImageKey = fileNode.ImageKey;
              }
              else
              {
                fileNode.ImageKey = ImageKeyEnum.Project.ToString();
                fileNode.SelectedImageKey = fileNode.ImageKey;
              }

              fileNode.Name = RemoteFileSync2.RemoteFiles.FileSoetList[i].FileList[j].FileName;
              // A file stays when the filter text occurs in its description or its name.
              // string.Contains is ordinal and case-sensitive, so the filter "pump" keeps
              // "pump_ctrl" but hides "Pump_ctrl".
              if (remoteFileFilters[i] != null)
              {
                bool matched;
                matched = RemoteFileSync2.RemoteFiles.FileSoetList[i].FileList[j].FileDescription.Contains(remoteFileFilters[i]);
                matched = matched || RemoteFileSync2.RemoteFiles.FileSoetList[i].FileList[j].FileName.Contains(remoteFileFilters[i]);
                if (!(matched))
                  continue;
              }

              // When logged in, a file is listed if a remote or a local copy exists. When logged
              // out, only files with a local copy appear.
              if (MainForm.LoginStatus)
              {
                if (RemoteFileSync2.RemoteFiles.FileSoetList[i].FileStatus[j].isRemoteFile || RemoteFileSync2.RemoteFiles.FileSoetList[i].FileStatus[j].isLocalFile)
                {
                  sortNodes[i].Nodes.Add(fileNode);
                }
              }
              else
              {
                if (RemoteFileSync2.RemoteFiles.FileSoetList[i].FileStatus[j].isLocalFile)
                {
                  sortNodes[i].Nodes.Add(fileNode);
                }
              }
            }

            // The category node is added even when every file was filtered out, so a filter can
            // always be changed again.
            remoteFileNode.Nodes.Add(sortNodes[i]);
          }
        }

        remoteFileNode.Expand();
        rootNodes[0].Nodes.Add(remoteFileNode);
      }

      // The old tree is replaced in one step with the freshly built project root.
      instance.prjTreeView.Nodes.Clear();
      instance.prjTreeView.Nodes.Add(rootNodes[0]);
      instance.plcInfoTreeView.Nodes.Clear();
      // When PLC info nodes exist, each becomes a top-level node of the info tree; otherwise the
      // empty third root is shown on its own.
      if (rootNodes[2].FirstNode != null)
      {
        for (int i = 0; i < rootNodes[2].Nodes.Count; i++)
        {
          instance.plcInfoTreeView.Nodes.Add(rootNodes[2].Nodes[i]);
        }
      }
      else
      {
        instance.plcInfoTreeView.Nodes.Add(rootNodes[2]);
      }

      instance.plcInfoTreeView.ExpandAll();
    }

    /// <summary>
    /// Rebuilds the C-file children of a list node from its PLC's FuncBlocks list; a null node does
    /// nothing. Unboxing the Tag gives a local copy, so retyping it to FuncBlock and setting
    /// per-block fields leaves the list node's own Tag unchanged.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void LoadFuncBlockLst(TreeNode FuncBlockLstNode)
    {
      if (FuncBlockLstNode == null)
        return;
      FuncBlockLstNode.Nodes.Clear();
      TreeNode node;
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)FuncBlockLstNode.Tag;
      nodeInfo.NodeType = TreeNodeEnum.FuncBlock;
      foreach (var funcBlock in nodeInfo.thisPLC.FuncBlocks.FuncBlocks)
      {
        nodeInfo.thisFuncBlock = funcBlock;
        nodeInfo.Name = nodeInfo.thisFuncBlock.Info.FunName;
        node = new TreeNode(nodeInfo.Name);
        nodeInfo.TreeNode = node;
        node.Tag = nodeInfo;
        // C-file entries use the Psw image; header entries in LoadFuncBlockLstHF use BD.
        node.ImageKey = ImageKeyEnum.Psw.ToString();
        node.SelectedImageKey = node.ImageKey;
        FuncBlockLstNode.Nodes.Add(node);
      }

      FuncBlockLstNode.ExpandAll();
    }

    /// <summary>
    /// Header-file counterpart of LoadFuncBlockLst. It reads HeadFileList and tags children
    /// FuncBlockHF, which the click and menu code use to tell headers from C files.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void LoadFuncBlockLstHF(TreeNode FuncBlockLstNode)
    {
      if (FuncBlockLstNode == null)
        return;
      FuncBlockLstNode.Nodes.Clear();
      TreeNode node;
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)FuncBlockLstNode.Tag;
      nodeInfo.NodeType = TreeNodeEnum.FuncBlockHF;
      foreach (var funcBlock in nodeInfo.thisPLC.FuncBlocks.HeadFileList)
      {
        nodeInfo.thisFuncBlock = funcBlock;
        nodeInfo.Name = nodeInfo.thisFuncBlock.Info.FunName;
        node = new TreeNode(nodeInfo.Name);
        nodeInfo.TreeNode = node;
        node.Tag = nodeInfo;
        node.ImageKey = ImageKeyEnum.BD.ToString();
        node.SelectedImageKey = node.ImageKey;
        FuncBlockLstNode.Nodes.Add(node);
      }

      FuncBlockLstNode.ExpandAll();
    }

    /// <summary>
    /// Finds this PLC's C-file list node by key and rebuilds it. A PLC whose SaveMode is not
    /// Editable has no code section, so FindPLCNode returns null and the call does nothing.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void LoadFuncBlockLst(PLC mPLC)
    {
      // Restores the function-block label from the current language table before the lookup.
      funcBlockText = lang.FuncBlock;
      LoadFuncBlockLst(FindPLCNode(mPLC, cFileText));
    }
    /// <summary>
    /// Header-file counterpart; same lookup with the header key and the same no-op when the node is
    /// missing.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void LoadFuncBlockLstHF(PLC mPLC)
    {
      LoadFuncBlockLstHF(FindPLCNode(mPLC, hFileText));
    }

    /// <summary>
    /// Refreshes both lists of every PLC. Needed after a block is removed from the whole project,
    /// since several PLCs may have listed it.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void LoadAllPLCFuncBlockLst()
    {
      foreach (PLC plc in PLCProject.MultiPLC)
      {
        LoadFuncBlockLst(plc);
        LoadFuncBlockLstHF(plc);
      }
    }

    /// <summary>
    /// TreeNodeCollection.Find matches node Name keys at every depth. Each PLC has nodes with the
    /// same key, so the thisPLC reference in the Tag picks the right one. The first match wins, and
    /// null comes back when none exists.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static TreeNode FindPLCNode(PLC plc, string name)
    {
      TreeNode[] nodes = instance.prjTreeView.Nodes.Find(name, true);
      NodeInfoStruct info;
      foreach (TreeNode node in nodes)
      {
        info = (NodeInfoStruct)node.Tag;
        if (info.thisPLC == plc)
        {
          return node;
        }
      }

      return null;
    }

    /// <summary>
    /// Rebuilds one child per monitor form of the node's PLC, each labeled with the form's Text.
    /// Click and delete handlers later match that label against MoniFrmList to find the form.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void LoadMonFormLst(TreeNode MonFormLstNode)
    {
      if (MonFormLstNode == null)
        return;
      MonFormLstNode.Nodes.Clear();
      TreeNode node;
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)MonFormLstNode.Tag;
      nodeInfo.NodeType = TreeNodeEnum.RegMoni;
      foreach (var moniForm in nodeInfo.thisPLC.MoniFrmList)
      {
        nodeInfo.Name = moniForm.Text;
        node = new TreeNode(nodeInfo.Name);
        nodeInfo.TreeNode = node;
        node.Tag = nodeInfo;
        node.ImageKey = ImageKeyEnum.Lad.ToString();
        node.SelectedImageKey = node.ImageKey;
        MonFormLstNode.Nodes.Add(node);
      }

      MonFormLstNode.ExpandAll();
    }

    /// <summary>
    /// The menu item's Tag is a copy of the AddRegMON node's info, so OpenOneForm receives that
    /// type. Afterwards every data-monitor list node of the same PLC is reloaded; they are found by
    /// the Name key set in AddPLCNodes.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static void AddDataMonitor_Click(object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      nodeInfo.thisPLC.OpenOneForm(nodeInfo.NodeType);
      var nodes = instance.prjTreeView.Nodes.Find(lang.DataMonitor, true);
      NodeInfoStruct info;
      foreach (TreeNode node in nodes)
      {
        info = (NodeInfoStruct)node.Tag;
        if (info.thisPLC == nodeInfo.thisPLC)
        {
          LoadMonFormLst(node);
        }
      }
    }

    /// <summary>
    /// Deletes the monitor form named by the clicked node. It returns early when only one form
    /// exists, so a PLC always keeps at least one. Matching forms are removed, closed and disposed,
    /// the first remaining form becomes current, and the list nodes are reloaded.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void DeleteDataMonitor_Click(object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      RegMonitorForm moniForm = null;
      if (nodeInfo.thisPLC.MoniFrmList.Count == 1)
        return;
      for (int i = 0; i < nodeInfo.thisPLC.MoniFrmList.Count; i++)
      {
        if (nodeInfo.Name == nodeInfo.thisPLC.MoniFrmList[i].Text)
        {
          moniForm = nodeInfo.thisPLC.MoniFrmList[i];
          nodeInfo.thisPLC.MoniFrmList.Remove(moniForm);
          moniForm.Close();
          moniForm.Dispose();
        }
      }

      nodeInfo.thisPLC.MoniFrm = nodeInfo.thisPLC.MoniFrmList[0];
      var nodes = instance.prjTreeView.Nodes.Find(lang.DataMonitor, true);
      NodeInfoStruct info;
      foreach (TreeNode node in nodes)
      {
        info = (NodeInfoStruct)node.Tag;
        if (info.thisPLC == nodeInfo.thisPLC)
        {
          LoadMonFormLst(node);
        }
      }
    }

    /// <summary>
    /// Fills the PLC's node (rootNodes[0] here is the PLC node, not the project root) and adds its
    /// info node under rootNodes[2]. The code section appears only for editable PLCs; the record,
    /// monitor, initial-value, data-monitor and config entries are always added.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static void AddPLCNodes(TreeNode[] rootNodes, PLC plc)
    {
      TreeNode node, codeNode, subNode;
      NodeInfoStruct nodeInfo;
      nodeInfo = default;
      nodeInfo.Init();
      nodeInfo.thisPLC = plc;
      // Only editable PLCs get the code branch: ladder, instruction list, function blocks and,
      // when enabled, G-code.
      if (plc.Info.SaveMode == SaveModeEnum.Editable)
      {
        nodeInfo.Name = lang.Code;
        nodeInfo.NodeType = TreeNodeEnum.NoUse;
        codeNode = new TreeNode(nodeInfo.Name);
        nodeInfo.TreeNode = codeNode;
        codeNode.Tag = nodeInfo;
        codeNode.ImageKey = ImageKeyEnum.PLC.ToString();
        codeNode.SelectedImageKey = codeNode.ImageKey;
        nodeInfo.Name = lang.Ladder;
        nodeInfo.NodeType = TreeNodeEnum.LadEdit;
        node = new TreeNode(nodeInfo.Name);
        nodeInfo.TreeNode = node;
        node.Tag = nodeInfo;
        node.ImageKey = ImageKeyEnum.Inst.ToString();
        node.SelectedImageKey = node.ImageKey;
        codeNode.Nodes.Add(node);
        // The ladder form fills the ladder node with its own expand entries, which the
        // double-click handler uses to jump.
        plc.thisLadFrm.InitLadExpand(node);
        nodeInfo.Name = lang.InstList;
        nodeInfo.NodeType = TreeNodeEnum.InstEdit;
        node = new TreeNode(nodeInfo.Name);
        nodeInfo.TreeNode = node;
        node.Tag = nodeInfo;
        node.ImageKey = ImageKeyEnum.Func.ToString();
        node.SelectedImageKey = node.ImageKey;
        codeNode.Nodes.Add(node);
        // The function-block node gets a Name key as well as text, so Find can locate it.
        nodeInfo.Name = funcBlockText;
        nodeInfo.NodeType = TreeNodeEnum.FuncBlockList;
        node = new TreeNode(nodeInfo.Name);
        node.Name = funcBlockText;
        nodeInfo.TreeNode = node;
        node.Tag = nodeInfo;
        node.ImageKey = ImageKeyEnum.PLC.ToString();
        node.SelectedImageKey = node.ImageKey;
        nodeInfo.Name = cFileText;
        nodeInfo.NodeType = TreeNodeEnum.FuncBlockListCF;
        subNode = new TreeNode(nodeInfo.Name);
        subNode.Name = cFileText;
        nodeInfo.TreeNode = subNode;
        subNode.Tag = nodeInfo;
        subNode.ImageKey = ImageKeyEnum.PLC.ToString();
        subNode.SelectedImageKey = subNode.ImageKey;
        // Each list is filled before being attached, so the new subtree arrives complete.
        LoadFuncBlockLst(subNode);
        node.Nodes.Add(subNode);
        nodeInfo.Name = hFileText;
        nodeInfo.NodeType = TreeNodeEnum.FuncBlockListHF;
        subNode = new TreeNode(nodeInfo.Name);
        subNode.Name = hFileText;
        nodeInfo.TreeNode = subNode;
        subNode.Tag = nodeInfo;
        subNode.ImageKey = ImageKeyEnum.PLC.ToString();
        subNode.SelectedImageKey = subNode.ImageKey;
        LoadFuncBlockLstHF(subNode);
        node.Nodes.Add(subNode);
        codeNode.Nodes.Add(node);
        // G-code and axis configuration appear only when this feature check passes.
        if (AppHelper.IsFeatureOneEnabled())
        {
          nodeInfo.Name = lang.GCode;
          nodeInfo.NodeType = TreeNodeEnum.GcodeList;
          node = new TreeNode(nodeInfo.Name);
          node.Name = nodeInfo.Name;
          nodeInfo.TreeNode = node;
          node.Tag = nodeInfo;
          node.ImageKey = ImageKeyEnum.PLC.ToString();
          node.SelectedImageKey = node.ImageKey;
          // Fills the G-code list from the PLC's GcodeList. The node's Name equals lang.GCode,
          // which DeleteGcode_Click uses to find it again.
          LoadGcodeBlockLst(node);
          codeNode.Nodes.Add(node);

          // Grouping node typed NoUse, so clicks on it are ignored. Its two children open the axis
          // and axis-group configuration.
          nodeInfo.Name = lang.GCode + ActivationGuard.GetProtectedString(12894);
          nodeInfo.NodeType = TreeNodeEnum.NoUse;
          node = new TreeNode(nodeInfo.Name);
          node.Name = nodeInfo.Name;
          nodeInfo.TreeNode = node;
          node.Tag = nodeInfo;
          node.ImageKey = ImageKeyEnum.PLC.ToString();
          node.SelectedImageKey = node.ImageKey;
          nodeInfo.Name = ActivationGuard.GetProtectedString(12902);
          nodeInfo.NodeType = TreeNodeEnum.AxisConfig;
          subNode = new TreeNode(nodeInfo.Name);
          subNode.Name = nodeInfo.Name;
          nodeInfo.TreeNode = subNode;
          subNode.Tag = nodeInfo;
          subNode.ImageKey = ImageKeyEnum.Project.ToString();
          subNode.SelectedImageKey = subNode.ImageKey;
          node.Nodes.Add(subNode);

          nodeInfo.Name = ActivationGuard.GetProtectedString(12912);
          nodeInfo.NodeType = TreeNodeEnum.AxisGroupConfig;
          subNode = new TreeNode(nodeInfo.Name);
          subNode.Name = nodeInfo.Name;
          nodeInfo.TreeNode = subNode;
          subNode.Tag = nodeInfo;
          subNode.ImageKey = ImageKeyEnum.Project.ToString();
          subNode.SelectedImageKey = subNode.ImageKey;
          node.Nodes.Add(subNode);
          codeNode.Nodes.Add(node);
        }

        rootNodes[0].Nodes.Add(codeNode);
      }

      // Entries below are added for every PLC, editable or not.
      nodeInfo.thisFuncBlock = null;
      nodeInfo.Name = lang.Record;
      nodeInfo.NodeType = TreeNodeEnum.PLCInfo;
      codeNode = new TreeNode(nodeInfo.Name);
      nodeInfo.TreeNode = codeNode;
      codeNode.Tag = nodeInfo;
      codeNode.ImageKey = ImageKeyEnum.Record.ToString();
      codeNode.SelectedImageKey = codeNode.ImageKey;
      rootNodes[0].Nodes.Add(codeNode);
      // The PLC name is put in front of these labels, so the texts differ between PLCs in one
      // project.
      nodeInfo.Name = plc.Info.Name + ActivationGuard.GetProtectedString(12924) + lang.DataMonitor2;
      nodeInfo.NodeType = TreeNodeEnum.FreeMoni;
      codeNode = new TreeNode(nodeInfo.Name);
      nodeInfo.TreeNode = codeNode;
      codeNode.Tag = nodeInfo;
      codeNode.ImageKey = ImageKeyEnum.CAN.ToString();
      codeNode.SelectedImageKey = codeNode.ImageKey;
      rootNodes[0].Nodes.Add(codeNode);
      nodeInfo.Name = plc.Info.Name + ActivationGuard.GetProtectedString(12924) + lang.SetRegInitValue;
      nodeInfo.NodeType = TreeNodeEnum.SetRegInitVal;
      codeNode = new TreeNode(nodeInfo.Name);
      nodeInfo.TreeNode = codeNode;
      codeNode.Tag = nodeInfo;
      codeNode.ImageKey = ImageKeyEnum.IO.ToString();
      codeNode.SelectedImageKey = codeNode.ImageKey;
      rootNodes[0].Nodes.Add(codeNode);
      // Text and Name key are both lang.DataMonitor. AddDataMonitor_Click and
      // DeleteDataMonitor_Click search for this key.
      nodeInfo.Name = lang.DataMonitor;
      nodeInfo.NodeType = TreeNodeEnum.AddRegMON;
      codeNode = new TreeNode(nodeInfo.Name);
      nodeInfo.TreeNode = codeNode;
      codeNode.Name = lang.DataMonitor;
      codeNode.Tag = nodeInfo;
      codeNode.ImageKey = ImageKeyEnum.PLC.ToString();
      codeNode.SelectedImageKey = codeNode.ImageKey;
      LoadMonFormLst(codeNode);
      rootNodes[0].Nodes.Add(codeNode);
      // Configuration navigation nodes come from PlcConfigForm. The info node goes to the third
      // root, which LoadTreeVPrj moves into plcInfoTreeView.
      rootNodes[0].Nodes.Add(PlcConfigForm.CreateNavTreeNodes(plc));
      rootNodes[2].Nodes.Add(PLCInfoBaseForm.InitPLCInfoTreeV(plc));
    }

    /// <summary>
    /// Shared click handler of the project, second and PLC info trees. It makes the clicked node's
    /// PLC active, opens the context menu on right-click, and otherwise opens the form that matches
    /// the node type.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      // A right-click does not change a TreeView's selection by itself. Setting it here lets
      // EditPLCName_Click and the double-click handler work on the clicked node.
      prjTreeView.SelectedNode = e.Node;
      NodeInfoStruct nodeInfo = (NodeInfoStruct)e.Node.Tag;
      if (nodeInfo.thisPLC != null)
      {
        // Nodes tied to a PLC make it the active PLC; remote nodes have no PLC and leave it
        // unchanged.
        PLCProject.ActivePLC = nodeInfo.thisPLC;
      }
      if (e.Button == MouseButtons.Right)
      {
        BuildContextMenu(e.Node, nodeInfo.thisPLC);
        // If the menu is already open it is moved to the cursor and the click ends. A right-click
        // on a remote file also ends here; other right-clicks fall through to the same dispatch as
        // a left click.
        if (treeContextMenu.Visible) { treeContextMenu.Show(Cursor.Position); return; }
        if (nodeInfo.NodeType == TreeNodeEnum.RemoteFileInfo) return;
      }

      // The selection stays highlighted for ladder jump nodes, so the chosen location remains
      // visible while the ladder editor has focus.
      if (nodeInfo.NodeType == TreeNodeEnum.LadExpand)
        prjTreeView.HideSelection = false;
      else
        prjTreeView.HideSelection = true;
      // Grouping, device and list-owner nodes have no form of their own.
      if (nodeInfo.NodeType == TreeNodeEnum.NoUse || nodeInfo.NodeType == TreeNodeEnum.TBOX || nodeInfo.NodeType == TreeNodeEnum.GBOX)
        return;
      if (nodeInfo.NodeType == TreeNodeEnum.AddRegMON)
        return;
      if (nodeInfo.NodeType == TreeNodeEnum.RemoteSN)
        return;
      if (nodeInfo.NodeType == TreeNodeEnum.RemoteSNoff)
        return;
      // A remote file click only shows its description as a tooltip, titled with the file name.
      if (nodeInfo.NodeType == TreeNodeEnum.RemoteFileInfo)
      {
        string description = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileDescription;
        fileToolTip.ToolTipTitle = nodeInfo.Name;
        fileToolTip.SetToolTip(prjTreeView, description);
        return;
      }

      if (nodeInfo.NodeType == TreeNodeEnum.RemoteFile || nodeInfo.NodeType == TreeNodeEnum.RemoteFileSoet)
      {
        return;
      }

      // Function block and header nodes open the editor of the block held in the Tag.
      if (nodeInfo.NodeType == TreeNodeEnum.FuncBlock || nodeInfo.NodeType == TreeNodeEnum.FuncBlockHF)
      {
        nodeInfo.thisFuncBlock.ShowForm();
        return;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.Gcode)
      {
        nodeInfo.GBlock.ShowForm();
        return;
      }

      // Before switching, the current monitor form stops monitoring and the form named by the node
      // becomes current, so only the chosen form monitors.
      if (nodeInfo.NodeType == TreeNodeEnum.RegMoni)
      {

        for (int i = 0; i < nodeInfo.thisPLC.MoniFrmList.Count; i++)
        {
          if (nodeInfo.Name == nodeInfo.thisPLC.MoniFrmList[i].Text)
          {
            nodeInfo.thisPLC.MoniFrm.IsMonitor = false;
            nodeInfo.thisPLC.MoniFrm = nodeInfo.thisPLC.MoniFrmList[i];
          }
        }

        nodeInfo.thisPLC.OpenOneForm(nodeInfo.NodeType);
      }
      else nodeInfo.thisPLC.OpenOneForm(nodeInfo.NodeType);
    }

    /// <summary>
    /// Clears the menu and adds the actions that fit the node type. Each item's Tag is a copy of
    /// the node's info, so the click handlers know their target. Types without a branch leave the
    /// menu empty.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void BuildContextMenu(TreeNode node, PLC plc)
    {
      ToolStripItem item;
      NodeInfoStruct nodeInfo = (NodeInfoStruct)node.Tag;
      treeContextMenu.Items.Clear();
      if (nodeInfo.NodeType == TreeNodeEnum.PLCName)
      {
        item = treeContextMenu.Items.Add(lang.EditPLCName, null, EditPLCName_Click);
        // Only the rename item carries the PLC; model, add and delete act through MainForm.
        item.Tag = plc;
        item = treeContextMenu.Items.Add(lang.EditPLCModel, null, EditPLCModel_Click);
        if (plc.Info.SaveMode == SaveModeEnum.Editable)
        {
          treeContextMenu.Items.Add(new ToolStripSeparator());
          item = treeContextMenu.Items.Add(lang.AddPLC, null, AddPLC_Click);
          item = treeContextMenu.Items.Add(lang.DelPLC, null, DeletePLC_Click);
        }
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.FuncBlockList)
      {
        item = treeContextMenu.Items.Add(lang.IncFuncBFromDisk, null, IncludeFuncBlockFromDisk_Click);
        item.Tag = nodeInfo;
        // Including a block from the project is offered only when the project has more than one
        // PLC.
        if (PLCProject.MultiPLC.Count > 1)
        {
          item = treeContextMenu.Items.Add(lang.IncFuncBFromPrj, null, IncludeFuncBlockFromProject_Click);
          item.Tag = nodeInfo;
        }
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.FuncBlockListCF)
      {
        item = treeContextMenu.Items.Add(lang.Add + "_" + cFileText, null, AddFuncBlock_Click);
        item.Tag = nodeInfo;
        item = treeContextMenu.Items.Add(lang.IncFuncBFromDisk, null, IncludeFuncBlockFromDisk_Click);
        item.Tag = nodeInfo;
        if (PLCProject.MultiPLC.Count > 1)
        {
          item = treeContextMenu.Items.Add(lang.IncFuncBFromPrj, null, IncludeFuncBlockFromProject_Click);
          item.Tag = nodeInfo;
        }
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.FuncBlock)
      {
        item = treeContextMenu.Items.Add(lang.ExportFuncB + "_" + cFileText, null, ExportFuncBlock_Click);
        item.Tag = nodeInfo;
        treeContextMenu.Items.Add(new ToolStripSeparator());
        // Removal from a single PLC is offered only when several PLCs exist; removal from the
        // whole project is always offered.
        if (PLCProject.MultiPLC.Count > 1)
        {
          item = treeContextMenu.Items.Add(lang.RemoveFuncBFromPLC + "_" + cFileText, null, RemoveFuncBlockFromPLC_Click);
          item.Tag = nodeInfo;
        }

        item = treeContextMenu.Items.Add(lang.RemoveFuncBFromPrj + "_" + cFileText, null, RemoveFuncBlockFromProject_Click);
        item.Tag = nodeInfo;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.FuncBlockListHF)
      {
        item = treeContextMenu.Items.Add(lang.Add + "_" + hFileText, null, AddHeadFile_Click);
        item.Tag = nodeInfo;
        item = treeContextMenu.Items.Add(lang.IncFuncBFromDisk, null, IncludeFuncBlockFromDisk_Click);
        item.Tag = nodeInfo;
        if (PLCProject.MultiPLC.Count > 1)
        {
          item = treeContextMenu.Items.Add(lang.IncFuncBFromPrj, null, IncludeFuncBlockFromProject_Click);
          item.Tag = nodeInfo;
        }
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.FuncBlockHF)
      {
        item = treeContextMenu.Items.Add(lang.ExportFuncB + "_" + hFileText, null, ExportFuncBlock_Click);
        item.Tag = nodeInfo;
        treeContextMenu.Items.Add(new ToolStripSeparator());
        if (PLCProject.MultiPLC.Count > 1)
        {
          item = treeContextMenu.Items.Add(lang.RemoveFuncBFromPLC + "_" + hFileText, null, RemoveFuncBlockFromPLC_Click);
          item.Tag = nodeInfo;
        }

        item = treeContextMenu.Items.Add(lang.RemoveFuncBFromPrj + "_" + hFileText, null, RemoveFuncBlockFromProject_Click);
        item.Tag = nodeInfo;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.AddRegMON)
      {
        item = treeContextMenu.Items.Add(lang.AddDataMon, null, AddDataMonitor_Click);
        item.Tag = nodeInfo;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.RegMoni)
      {
        item = treeContextMenu.Items.Add(lang.DltDataMon, null, DeleteDataMonitor_Click);
        item.Tag = nodeInfo;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.RemoteSN)
      {
        item = treeContextMenu.Items.Add(lang.ConnecRemotePLC, null, ConnectRemotePLC_Click);
        item.Tag = nodeInfo;
        item = treeContextMenu.Items.Add(lang.DataQuery, null, DataQuery_Click);
        item.Tag = nodeInfo;
        item = treeContextMenu.Items.Add(lang.UserRights, null, UserRights_Click);
        item.Tag = nodeInfo;
        item = treeContextMenu.Items.Add(lang.ModifyName, null, ModifyName_Click);
        item.Tag = nodeInfo;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.RemoteSNoff)
      {
        item = treeContextMenu.Items.Add(lang.ConnecRemotePLC, null, ConnectRemotePLC_Click);
        item.Tag = nodeInfo;
        item = treeContextMenu.Items.Add(lang.DataQuery, null, DataQuery_Click);
        item.Tag = nodeInfo;
        item = treeContextMenu.Items.Add(lang.UserRights, null, UserRights_Click);
        item.Tag = nodeInfo;
        item = treeContextMenu.Items.Add(lang.ModifyName, null, ModifyName_Click);
        item.Tag = nodeInfo;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.RemoteFileInfo)
      {
        item = treeContextMenu.Items.Add(lang.Open, null, OpenFile_Click);
        item.Tag = nodeInfo;
        // Download appears only while logged in. Delete appears only when a local copy exists.
        if (MainForm.LoginStatus)
        {
          item = treeContextMenu.Items.Add(lang.Download, null, DownloadFile_Click);
          item.Tag = nodeInfo;
        }

        if (RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j].isLocalFile)
        {
          item = treeContextMenu.Items.Add(lang.Delete, null, DeleteFile_Click);
          item.Tag = nodeInfo;
        }
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.RemoteFileSoet)
      {
        // Category nodes offer only the filter action.
        item = treeContextMenu.Items.Add(lang.Filter, null, Filter_Click);
        item.Tag = nodeInfo;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.GcodeList)
      {
        item = treeContextMenu.Items.Add(lang.Add + lang.GCode, null, AddGcode_Click);
        item.Tag = nodeInfo;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.Gcode)
      {
        item = treeContextMenu.Items.Add(lang.Delete + lang.GCode, null, DeleteGcode_Click);
        item.Tag = nodeInfo;
      }
    }

    /// <summary>
    /// Connects to the chosen remote device over MQTT and probes it with one request; the probe's
    /// outcome decides the message shown.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void ConnectRemotePLC_Click(Object sender, EventArgs e)
    {
      // Cleared first, so the connected-device label stays empty when the attempt fails.
      MainForm.ConnectPLC = null;
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      // The global communication mode switches to Mqtt before the attempt and stays that way
      // whether or not the link comes up.
      Modbus.CommMode = CommModeEnum.Mqtt;
      var clientId = Guid.NewGuid().ToString();
      // A socket is opened only when none is open, using a fresh random client id each time.
      if (!MqttClientHub.Link.IsSocketOpen)
      {
        MqttClientHub.Link.Connect(ActivationGuard.GetProtectedString(12930),
        8883,
        clientId,
        "",
        "",
        false);
      }

      // The session token and the device serial from the node's Name identify the target for the
      // following request.
      MqttClientHub.Link.Token2 = RemoteLogin.user.Token;
      MqttClientHub.Link.PhoneNumber = nodeInfo.Name;
      byte[] request, response;
      // Fixed request frame and a 23-byte reply buffer that myMqttR fills by reference. Only the
      // returned flag is used here.
      request = new byte[8] { 0x01, 0x03, 0x40, 0x15, 0x00, 0x09, 0x81, 0xC8 };
      response = new byte[23];
      bool connected;
      if (MqttClientHub.Link.IsSocketOpen)
      {
        MqttClientHub.Link.MyScanPLC(false);
        MqttClientHub.Link.MessageType = 6;
        connected = MqttClientHub.Link.myMqttR(request, ref response);
        if (connected)
        {
          // On success the connected label is a prefix followed by the device nickname, and
          // MainForm's first toolbar button is checked.
          MainForm.ConnectPLC = ActivationGuard.GetProtectedString(9638) + nodeInfo.UserSNInfo.nickname;
          MainForm.GetInstance().ButtonChecked(0);
          MessageBox.Show(lang.SuccConnPLC);
        }
        else
        {
          MessageBox.Show(lang.FailConnPLC);
        }
      }
      else
      {
        MessageBox.Show(lang.ConnectionFail);
      }
    }

    /// <summary>
    /// Opens the remote PLC info dialog modally for the device whose serial is the node Name.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void DataQuery_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      RemotePLCinfo.GetInstance(nodeInfo.Name).ShowDialog();
    }

    /// <summary>
    /// Lists the device's rights in a message box. With rules "a" and "b" the text is the
    /// UserRights caption followed by ",a,b"; with no rules only the caption shows.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void UserRights_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      string text = null;
      text = lang.UserRights;
      if (nodeInfo.UserSNInfo.rule != null)
      {
        for (int i = 0; i < nodeInfo.UserSNInfo.rule.Count; i++)
        {
          text += ("," + nodeInfo.UserSNInfo.rule[i]);
        }
      }

      MessageBox.Show(text);
    }

    /// <summary>
    /// Opens the nickname dialog modally for this device record.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void ModifyName_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      ModifyNickName.GetInstance(nodeInfo.UserSNInfo).ShowDialog();
    }

    /// <summary>
    /// Static callback whose sender is the device serial. Nodes are found by that serial as Name
    /// key, in both status branches, and their text is reread from the UserSNInfo held in each Tag.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void UpdateNickName(object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      string sn = (string)sender;
      TreeNode[] nodes = instance.prjTreeView.Nodes.Find(sn, true);
      foreach (TreeNode node in nodes)
      {
        nodeInfo = (NodeInfoStruct)node.Tag;
        node.Text = nodeInfo.UserSNInfo.nickname;
      }
    }

    /// <summary>
    /// Downloads the file to its local path. On success the stored status is replaced with both
    /// flags set and saved; either way the outcome is reported. The tree is not rebuilt here.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void DownloadFile_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      string downloadPath = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileDownloadPath;
      string localPath = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileLocalPath;
      bool downloaded;
      downloaded = RemoteLogin.DownloadFile(downloadPath, localPath);
      if (downloaded)
      {
        FileStatusStruct status;
        status = default;
        status.isLocalFile = true;
        status.isRemoteFile = true;
        RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j] = status;
        // Persists the updated status list so the flags hold after restart.
        RemoteFileSync2.RemoteFiles.WriteToFile(false);
        MessageBox.Show(lang.DownloadCompleted);
      }
      else
      {
        MessageBox.Show(lang.DownloadFail);
      }
    }

    /// <summary>
    /// Only files with a local copy are deleted. The local flag is cleared and the remote flag
    /// kept, then the tree is rebuilt and the status saved.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void DeleteFile_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      string localPath = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileLocalPath;
      if (RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j].isLocalFile)
      {
        File.Delete(localPath);
        FileStatusStruct status;
        // The status is handled as a value, so the changed copy must be stored back for the change
        // to take effect.
        status = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j];
        status.isLocalFile = false;
        RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j] = status;
        // Rebuilding first updates the view. When logged out, a file with only a remote copy left
        // no longer appears.
        LoadTreeVPrj();
        RemoteFileSync2.RemoteFiles.WriteToFile(false);
      }
    }

    /// <summary>
    /// Makes sure a local copy exists, downloading it if needed, then acts by the file-type
    /// literal: open it as a project, import it as a function block into the active PLC, or open a
    /// document in an external program.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void OpenFile_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      string downloadPath = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileDownloadPath;
      string localPath = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileLocalPath;
      if (!RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j].isLocalFile)
      {
        bool downloaded;
        downloaded = RemoteLogin.DownloadFile(downloadPath, localPath);
        if (downloaded)
        {
          FileStatusStruct status;
          status = default;
          status.isLocalFile = true;
          status.isRemoteFile = true;
          RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j] = status;
          RemoteFileSync2.RemoteFiles.WriteToFile(false);
        }
        else
        {
          MessageBox.Show(lang.OpenFail);
        }
      }

      var fileType = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileType;
      if (fileType == "项目文件")
      {
        // When Open returns false the progress bar is set to 100; when it returns true the project
        // save path is emptied.
        if (!PLCProject.Open(localPath, false, false))
        {
          MainForm.GetInstance().ShowProcessBar(100);
        }
        else
        {
          PLCProject.PrjSavePath = "";
        }
      }
      else if (fileType == "功能块")
      {
        var files = new string[1] { localPath };
        // Only after a successful import are both lists of the active PLC reloaded and the
        // function names synced.
        if (PLCProject._ActivePLC.FuncBlocks.ImportFuncBlockFromDisk(files))
        {
          LoadFuncBlockLst(PLCProject._ActivePLC);
          LoadFuncBlockLstHF(PLCProject._ActivePLC);
          PlcNativeMethods.SyncFuncNames(PLCProject._ActivePLC);
        }
      }
      else if (fileType == "说明文档")
      {
        ProcessStartInfo startInfo;
        startInfo = new ProcessStartInfo();
        string path = localPath;
        string fullPath = Path.GetFullPath(path);
        string extension = Path.GetExtension(path);
        // The extension is lowercased before matching: "Manual.PDF" gives ".pdf", and the file
        // itself is handed to the shell. HTML pages go to iexplore and text files to notepad, each
        // with the full path as argument.
        if (extension.ToLower() == ".htm" || extension.ToLower() == ".html")
        {
          startInfo.FileName = "iexplore.exe";
          startInfo.Arguments = fullPath;
        }
        else if (extension.ToLower() == ".txt" || extension.ToLower() == ActivationGuard.GetProtectedString(13058))
        {
          startInfo.FileName = "notepad.exe";
          startInfo.Arguments = fullPath;
        }
        else if (extension.ToLower() == ".pdf")
        {
          startInfo.FileName = fullPath;
        }

        // An unmatched extension leaves FileName empty; Process.Start then throws, and the catch
        // shows the no-viewer message.
        try
        {
          Process.Start(startInfo);
        }
        catch
        {
          MessageBox.Show(lang.NoOpenPDF);
        }
      }
    }

    /// <summary>
    /// Records the category index and shows the filter box at the mouse position. The filter is
    /// applied only when Enter is pressed in the box.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void Filter_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      filterSortIndex = nodeInfo.RemoteFile_i;
      // The screen mouse position is converted to the tree's client coordinates before placing the
      // box.
      Point location = prjTreeView.PointToClient(Control.MousePosition);
      filterTextBox.Location = location;
      filterTextBox.Visible = true;
      filterTextBox.Focus();
    }

    /// <summary>
    /// Rebuilds one child per G-code block of the node's PLC, each typed Gcode with its block in
    /// GBlock. The list node's own Tag stays unchanged because the unboxed value is a copy.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void LoadGcodeBlockLst(TreeNode GLstNode)
    {
      if (GLstNode == null)
        return;
      GLstNode.Nodes.Clear();
      TreeNode node;
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)GLstNode.Tag;
      nodeInfo.NodeType = TreeNodeEnum.Gcode;
      foreach (var gcodeBlock in nodeInfo.thisPLC.GcodeList.GList)
      {
        nodeInfo.GBlock = gcodeBlock;
        nodeInfo.Name = gcodeBlock.GcodeName;
        node = new TreeNode(nodeInfo.Name);
        nodeInfo.TreeNode = node;
        node.Tag = nodeInfo;
        node.ImageKey = ImageKeyEnum.Project.ToString();
        node.SelectedImageKey = node.ImageKey;
        GLstNode.Nodes.Add(node);
      }

      GLstNode.ExpandAll();
    }

    /// <summary>
    /// The Tag comes from the G-code list node itself, so its TreeNode field is that list node and
    /// can be reloaded directly after the block is added.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void AddGcode_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      nodeInfo.thisPLC.GcodeList.AddOneGcodeBlock();
      LoadGcodeBlockLst(nodeInfo.TreeNode);
    }

    /// <summary>
    /// Closes the block's form, deletes the block by name, then finds the PLC's G-code list node by
    /// its key and reloads it; a null lookup makes the reload a no-op.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void DeleteGcode_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      nodeInfo.GBlock.CloseForm();
      nodeInfo.thisPLC.GcodeList.DelOneGcodeBlock(nodeInfo.GBlock.GcodeName);
      var gcodeListNode = FindPLCNode(nodeInfo.thisPLC, lang.GCode);
      LoadGcodeBlockLst(gcodeListNode);
    }

    /// <summary>
    /// Starts in-place editing of the selected node. Before/AfterLabelEdit decide whether the edit
    /// is allowed and what it changes.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void EditPLCName_Click(object sender, EventArgs e)
    {
      prjTreeView.SelectedNode.BeginEdit();
    }

    /// <summary>
    /// Delegates export to the block, in Export mode, under its current name.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void ExportFuncBlock_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      nodeInfo.thisFuncBlock.EditFuncBlockInfo(EditFuncBlockInfoForm.EditMode.Export, nodeInfo.thisFuncBlock.Info.FunName);
    }

    /// <summary>
    /// After confirmation, removes the block from every PLC and from the project-wide list, closes
    /// its editor, reloads all lists and marks the project as changed.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void RemoveFuncBlockFromProject_Click(object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      if (AppHelper.AskConfirm(lang.HintWhenRemoveFuncBlock) == DialogResult.OK)
      {
        // Header files and C files are held in separate lists, so IsHeadFile chooses which one to
        // remove from.
        foreach (PLC plc in PLCProject.MultiPLC)
        {
          if (nodeInfo.thisFuncBlock.IsHeadFile)
          {
            plc.FuncBlocks.HeadFileList.Remove(nodeInfo.thisFuncBlock);
          }
          else
          {
            plc.FuncBlocks.FuncBlocks.Remove(nodeInfo.thisFuncBlock);
          }
        }

        if (nodeInfo.thisFuncBlock.IsHeadFile)
        {
          PLCProject.FuncBlocks.HeadFileList.Remove(nodeInfo.thisFuncBlock);
        }
        else
        {
          PLCProject.FuncBlocks.FuncBlocks.Remove(nodeInfo.thisFuncBlock);
          // Function names are synced only when a C block is removed, and only for the node's PLC.
          PlcNativeMethods.SyncFuncNames(nodeInfo.thisPLC);
        }

        nodeInfo.thisFuncBlock.CloseForm();
        LoadAllPLCFuncBlockLst();
        PLCProject.SetNeedSave_Backup(PrjChangeEnum.Func, true);
      }
    }

    /// <summary>
    /// Lets the user pick blocks in a dialog. After OK, both lists are reloaded, the names synced
    /// and the project marked as changed.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void IncludeFuncBlockFromProject_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      if (FuncBlockLstForm.GetInstance(nodeInfo.thisPLC).ShowDialog() == DialogResult.OK)
      {
        LoadFuncBlockLst(nodeInfo.thisPLC);
        LoadFuncBlockLstHF(nodeInfo.thisPLC);
        PlcNativeMethods.SyncFuncNames(nodeInfo.thisPLC);
        PLCProject.SetNeedSave_Backup(PrjChangeEnum.Func, true);
      }
    }

    /// <summary>
    /// The dialog returns the chosen file paths, which are imported into the node's PLC. A
    /// successful import reloads both lists and syncs names; unlike the include-from-project path,
    /// this handler does not mark the project as changed.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void IncludeFuncBlockFromDisk_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      if (nodeInfo.thisPLC.FuncBlocks.ImportFuncBlockFromDisk(FuncBlockLstForm.GetInstance(nodeInfo.thisPLC).GetFuncBFilePathsFromDlg()))
      {
        LoadFuncBlockLst(nodeInfo.thisPLC);
        LoadFuncBlockLstHF(nodeInfo.thisPLC);
        PlcNativeMethods.SyncFuncNames(nodeInfo.thisPLC);
      }
    }

    /// <summary>
    /// Only the C-file list is reloaded after a new block is added.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void AddFuncBlock_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      if (nodeInfo.thisPLC.FuncBlocks.AddNewFuncBlock(nodeInfo.thisPLC, false))
      {

        LoadFuncBlockLst(nodeInfo.thisPLC);
      }
    }

    /// <summary>
    /// Only the header list is reloaded after a new header is added.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void AddHeadFile_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      if (nodeInfo.thisPLC.FuncBlocks.AddNewHeadFile(nodeInfo.thisPLC, true))
      {

        LoadFuncBlockLstHF(nodeInfo.thisPLC);
      }
    }

    /// <summary>
    /// Removes the block from this PLC only, closing its editor first. Names are synced for C
    /// blocks, and the project is marked as changed.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void RemoveFuncBlockFromPLC_Click(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
      nodeInfo.thisFuncBlock.CloseForm();
      if (nodeInfo.thisFuncBlock.IsHeadFile)
      {
        nodeInfo.thisPLC.FuncBlocks.HeadFileList.Remove(nodeInfo.thisFuncBlock);
      }
      else
      {
        nodeInfo.thisPLC.FuncBlocks.FuncBlocks.Remove(nodeInfo.thisFuncBlock);
        PlcNativeMethods.SyncFuncNames(nodeInfo.thisPLC);
      }

      // The node is taken out of its parent directly instead of reloading the list.
      nodeInfo.TreeNode.Parent.Nodes.Remove(nodeInfo.TreeNode);
      PLCProject.SetNeedSave_Backup(PrjChangeEnum.Func, true);
    }

    /// <summary>
    /// Adding, deleting and re-modelling a PLC are left to MainForm, which works from its own state
    /// rather than the menu item's Tag.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void AddPLC_Click(Object sender, EventArgs e)
    {
      MainForm.AddOnePLC();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void DeletePLC_Click(Object sender, EventArgs e)
    {
      MainForm.DelOnePLC();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void EditPLCModel_Click(Object sender, EventArgs e)
    {
      MainForm.EditPLCSerial();
    }

    /// <summary>
    /// Only PLC name nodes and TBOX/GBOX device nodes can be renamed; every other edit is cancelled
    /// before it starts.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void PrjTreeView_BeforeLabelEdit(Object sender, NodeLabelEditEventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)e.Node.Tag;
      if (nodeInfo.NodeType != TreeNodeEnum.PLCName && nodeInfo.NodeType != TreeNodeEnum.TBOX && nodeInfo.NodeType != TreeNodeEnum.GBOX) e.CancelEdit = true;
    }

    /// <summary>
    /// Applies a finished edit to the PLC or device it names. Empty input is rejected, and PLC
    /// names are checked for validity before they are applied.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void PrjTreeView_AfterLabelEdit(Object sender, NodeLabelEditEventArgs e)
    {
      string stationText;
      string newName;
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)e.Node.Tag;
      // WinForms passes a null label when the user cancels the edit without a change.
      if (e.Label == "" || e.Label == null)
      {
        e.CancelEdit = true;
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.PLCName)
      {
        // The station suffix is removed before the name is checked. With lang.Station "Station"
        // and StationNum 3, the label "Press1Station3" becomes "Press1".
        stationText = lang.Station + nodeInfo.thisPLC.CommMode.StationNum.ToString();
        newName = e.Label.Replace(stationText, "");
        if (newName == "") e.CancelEdit = true;
        if (PLCProject.CheckNewPLCNameValid(newName))
        {
          nodeInfo.thisPLC.Info.Name = newName;
          // For a networked TBox slave the node shows the name with the station suffix again.
          // Cancelling the edit keeps that text instead of the raw label.
          if ((nodeInfo.thisPLC.CommMode.Mode != CommModeEnum.Com) && (nodeInfo.thisPLC.CommMode.Device.DeviceType == IPDeviceBase.DeviceTypeEnum.TBox_Slave))
          {
            e.Node.Text = newName + stationText;
            e.CancelEdit = true;
          }

          // Renames the PLC's open forms to match the new name.
          nodeInfo.thisPLC.ChangeAllFormName();
        }
        else
        {
          MessageBox.Show(lang.EditPLCNameErr, lang.EditPLCName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          e.CancelEdit = true;
        }
      }
      else if (nodeInfo.NodeType == TreeNodeEnum.TBOX || nodeInfo.NodeType == TreeNodeEnum.GBOX)
      {
        // Device nodes rename their IP device directly with the label.
        nodeInfo.thisIPDevice.DeviceName = e.Label;
      }
    }

    /// <summary>
    /// A double-click on a ladder jump node focuses the ladder grid and scrolls to the saved
    /// location. The earlier click has already made that PLC active.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void PrjTreeView_DoubleClick(Object sender, EventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)prjTreeView.SelectedNode.Tag;
      if (nodeInfo.NodeType == TreeNodeEnum.LadExpand)
      {
        PLCProject.ActivePLC.thisLadFrm.IsFind = true;
        nodeInfo.thisPLC.thisLadFrm.DG.Focus();
        nodeInfo.thisPLC.thisLadFrm.GotoTag(nodeInfo.thisExpandNode);
      }
    }

    /// <summary>
    /// Lets other forms build nodes with the same images; needs an existing instance.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static ImageList GetImageList()
    {
      return instance.treeImageList;
    }

    /// <summary>
    /// Each call flips the tab between hidden (Parent cleared) and shown; showing also selects it.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void Tab2ShowsHide()
    {
      if (tabControl.TabPages.Contains(tabPage2))
      {
        tabPage2.Parent = null;
      }
      else
      {
        tabPage2.Parent = tabControl;
        tabControl.SelectedTab = tabPage2;
      }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void Tab3ShowsHide()
    {
      if (tabControl.TabPages.Contains(plcInfoTabPage))
      {
        plcInfoTabPage.Parent = null;
      }
      else
      {
        plcInfoTabPage.Parent = tabControl;
        tabControl.SelectedTab = plcInfoTabPage;
      }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void Tab4ShowsHide()
    {
      if (tabControl.TabPages.Contains(instHelpTabPage))
      {
        instHelpTabPage.Parent = null;
      }
      else
      {
        instHelpTabPage.Parent = tabControl;
        tabControl.SelectedTab = instHelpTabPage;
      }
    }

    /// <summary>
    /// Unlike the toggle, always ends with the instruction-help tab shown and selected.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void Tab4Shows()
    {
      if (tabControl.TabPages.Contains(instHelpTabPage))
      {
        tabControl.SelectedTab = instHelpTabPage;
      }
      else
      {
        instHelpTabPage.Parent = tabControl;
        tabControl.SelectedTab = instHelpTabPage;
      }
    }

    /// <summary>
    /// Clears the tooltip over empty space and category nodes, so an instruction's details do not
    /// linger once the pointer leaves the leaves.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void InstTreeView_MouseMove(object sender, MouseEventArgs e)
    {
      var node = instTreeView.GetNodeAt(e.X, e.Y);
      if (node == null || node.Nodes.Count != 0) instToolTip.SetToolTip(this.instTreeView, "");
    }

    /// <summary>
    /// Leaves carry an InstInfoStruct. Category nodes and clicks on empty space clear the tooltip.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void InstTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      TreeNode node = e.Node;
      if (node != null)
      {
        if (node.Nodes.Count == 0)
        {
          string operandInfo;
          operandInfo = "";
          InstructionHelp.InstInfoStruct instInfo = (InstructionHelp.InstInfoStruct)node.Tag;
          // Each operand's allowed-value text is followed by a comma. With two operands "A" and
          // "B" the body reads description + ",A,B,".
          for (int i = 0; i < instInfo.Operand.Length; i++)
            operandInfo += instInfo.GetOperandAllowInfo(i) + ",";
          instToolTip.ToolTipTitle = instInfo.GetInstName();
          instToolTip.SetToolTip(instTreeView, instInfo.Description + "," + operandInfo);
        }
        else
        {
          instToolTip.SetToolTip(instTreeView, "");
        }
      }
      else
      {
        instToolTip.SetToolTip(instTreeView, "");
      }
    }

    /// <summary>
    /// Walks the categories under the first root and selects the first leaf whose trimmed operator
    /// string equals the trimmed, uppercased input. With no match the selection is left unchanged.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void SelectInstNode(string str)
    {
      TreeNode node = instTreeView.Nodes[0];
      for (int i = 0; i < node.Nodes.Count; i++)
      {
        TreeNode classNode = node.Nodes[i];
        for (int j = 0; j < classNode.Nodes.Count; j++)
        {
          if (((InstructionHelp.InstInfoStruct)classNode.Nodes[j].Tag).UserOperatorStr.Trim() == str.Trim().ToUpper())
          {
            instTreeView.SelectedNode = classNode.Nodes[j];
            return;
          }
        }
      }
    }

    /// <summary>
    /// Enter inserts the selected instruction. Every other key-up searches again with the box's
    /// current text.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void SearchTextBox_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        InsertInst(instTreeView.SelectedNode);
      }
      else
        SelectInstNode(this.searchTextBox.Text);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void InstTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      InsertInst(e.Node);
    }

    /// <summary>
    /// Needs an active PLC and a leaf node. The instruction is sent to the PLC's ladder editor with
    /// its operator string and its index in InstInfoList.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void InsertInst(TreeNode node)
    {
      if (PLCProject.ActivePLC == null)
        return;
      if (node != null && node.Nodes.Count == 0)
      {
        instToolTip.SetToolTip(instTreeView, "");
        InstructionHelp.InstInfoStruct instInfo = (InstructionHelp.InstInfoStruct)node.Tag;
        PLCProject.ActivePLC.thisLadFrm.ShowListInst(instInfo.UserOperatorStr, InstructionHelp.InstInfoList.IndexOf(instInfo));
        // SendWait sends two underscore keystrokes to whichever control has focus and waits until
        // they are processed.
        SendKeys.SendWait("_");
        SendKeys.SendWait("_");
      }
    }

    /// <summary>
    /// Enter stores the text as the chosen category's filter, hides the box and rebuilds the tree.
    /// Empty text stores "", which every string contains, so all files show again.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void FilterTextBox_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        remoteFileFilters[filterSortIndex] = filterTextBox.Text;
        e.Handled = true;
        filterTextBox.Visible = false;
        LoadTreeVPrj();
      }
    }

    /// <summary>
    /// Leaving the box hides it without changing any filter.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void FilterTextBox_Leave(object sender, EventArgs e)
    {
      filterTextBox.Visible = false;
    }

    /// <summary>
    /// NodeMouseClick has already selected the clicked node, so SelectedNode is the node that was
    /// double-clicked.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void PrjTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      NodeInfoStruct nodeInfo;
      nodeInfo = (NodeInfoStruct)prjTreeView.SelectedNode.Tag;
      if (nodeInfo.NodeType == TreeNodeEnum.RemoteFileInfo)
      {
        OpenRemoteFile(nodeInfo);
      }
    }

    /// <summary>
    /// Same download-then-open flow as OpenFile_Click, started by a double-click; its messages are
    /// fixed literals rather than localized texts.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void OpenRemoteFile(NodeInfoStruct nodeInfo)
    {
      string downloadPath = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileDownloadPath;
      string localPath = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileLocalPath;
      if (!RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j].isLocalFile)
      {
        bool downloaded;
        downloaded = RemoteLogin.DownloadFile(downloadPath, localPath);
        if (downloaded)
        {
          FileStatusStruct status;
          status = default;
          status.isLocalFile = true;
          status.isRemoteFile = true;
          RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileStatus[nodeInfo.RemoteFile_j] = status;
          RemoteFileSync2.RemoteFiles.WriteToFile(false);
        }
        else
        {
          MessageBox.Show("下载失败");
        }
      }

      var fileType = RemoteFileSync2.RemoteFiles.FileSoetList[nodeInfo.RemoteFile_i].FileList[nodeInfo.RemoteFile_j].FileType;
      if (fileType == "项目文件")
      {
        if (!PLCProject.Open(localPath, false, false))
        {
          MainForm.GetInstance().ShowProcessBar(100);
        }
        else
        {
          PLCProject.PrjSavePath = "";
        }
      }
      else if (fileType == "功能块")
      {
        var files = new string[1] { localPath };
        if (PLCProject._ActivePLC.FuncBlocks.ImportFuncBlockFromDisk(files))
        {
          LoadFuncBlockLst(PLCProject._ActivePLC);
          LoadFuncBlockLstHF(PLCProject._ActivePLC);
          PlcNativeMethods.SyncFuncNames(PLCProject._ActivePLC);
        }
      }
      else if (fileType == "说明文档")
      {
        ProcessStartInfo startInfo;
        startInfo = new ProcessStartInfo();
        string path = localPath;
        string fullPath = Path.GetFullPath(path);
        string extension = Path.GetExtension(path);
        if (extension.ToLower() == ".htm" || extension.ToLower() == ".html")
        {
          startInfo.FileName = "iexplore.exe";
          startInfo.Arguments = fullPath;
        }
        else if (extension.ToLower() == ".txt" || extension.ToLower() == ActivationGuard.GetProtectedString(13058))
        {
          startInfo.FileName = "notepad.exe";
          startInfo.Arguments = fullPath;
        }
        else if (extension.ToLower() == ".pdf")
        {
          startInfo.FileName = fullPath;
        }

        try
        {
          Process.Start(startInfo);
        }
        catch
        {
          MessageBox.Show("你的电脑中没有安装可以阅读此文件的软件！");
        }
      }
    }
  }
}
