/*
 * Shows information about one PLC in a dialog. A tree on the left lists six categories, and the
 * child form for the chosen category is embedded in one of six overlapping panels on the right.
 * GetInstance keeps one static form and, on every call, overwrites the static PLC and the panel
 * choice that the Load handler reads. Load builds the tree, lines the panels up beside it and
 * shows the requested panel. Tree clicks route through InitPanelInfo, which hides every panel,
 * embeds and starts the chosen child form, and then resizes the tree, the close button and the
 * form around that panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class PLCInfoBaseForm : Form
    {
        #region 常量定义

        /// <summary>
        /// Localized captions for the tree nodes, read once when the type is initialized.
        /// </summary>
        private static LangPLCInfoBaseFormStruct LFinfoAry = Common.MultiLanguage.LangPLCInfoBaseForm;
   
        #endregion

        #region 成员定义

        /// <summary>
        /// The single form handed out by GetInstance; it is rebuilt only when it is null or already
        /// disposed.
        /// </summary>
        private static PLCInfoBaseForm thisInstance = null;
        /// <summary>
        /// Static PLC that every handler and child-form lookup uses; the newest GetInstance call
        /// decides it for the shared form.
        /// </summary>
        private static PLC thisPLC = null;
        /// <summary>
        /// Category to show when the form loads and to select in the tree.
        /// </summary>
        private static PLCInfoShowEnum thisPLCInfoPanel;

        #endregion

        #region 构造函数

        /// <summary>
        /// Private, so forms are only obtained through GetInstance.
        /// </summary>
        private PLCInfoBaseForm(PLC mPLC, PLCInfoShowEnum mPLCInfoPanel)
        {
            InitializeComponent();
            thisPLC = mPLC;
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 创建PLC信息窗口获取。    
        /// </summary>
        /// <param name="mPLC">当前的plc对象。</param>
        /// <param name="mPLCInfoPanel">需要显示的页面。</param>
        /// <returns>获取创建的窗口</returns>
        public static PLCInfoBaseForm GetInstance(PLC mPLC, PLCInfoShowEnum mPLCInfoPanel)
        {
            // A form closed after a modeless Show is disposed, so the next call builds a fresh one
            // instead of returning the dead object.
            if (thisInstance == null || thisInstance.IsDisposed)
            {
                thisInstance = new PLCInfoBaseForm(mPLC, mPLCInfoPanel);
            }
            // Set on every call, so a reused form also picks up the latest PLC and category.
            thisPLC = mPLC;       
            thisPLCInfoPanel = mPLCInfoPanel;
            return thisInstance;
        }

        /// <summary>
        /// 初始化PLC信息树。
        /// </summary>
        /// <param name="mPLC">当前的plc对象。</param>
        /// <returns>返回创建的树节点</returns>
        public static TreeNode InitPLCInfoTreeV(PLC mPLC)
        {
            // NodeInfoStruct is a value type, so every field is assigned before the first copy;
            // each Tag assignment below boxes a separate copy, which lets one local be reused for
            // all six nodes.
            NodeInfoStruct nodeTag;
            nodeTag.thisPLC = mPLC;
            nodeTag.thisIPDevice = null;
            nodeTag.thisFuncBlock = null;
            nodeTag.thisExpandNode = null;
            nodeTag.UserSNInfo = null;
            nodeTag.RemoteFile_i = -1;
		    nodeTag.RemoteFile_j = -1;
		    nodeTag.GBlock = null;
                   
            int i = 0;
            // Size 6 matches the six children filled below, with i running from 0 to 5.
            TreeNode[] nodeChildArray = new TreeNode[6];           

            TreeNode node = new TreeNode(LFinfoAry.PLCInfo);
            //根节点，由程序分配，不需要Tag。
            nodeTag.Name = LFinfoAry.PLCInfo; //根节点
            nodeTag.NodeType = TreeNodeEnum.NoUse;

            //创建PLC项目节点            
            node = new TreeNode(mPLC.Info.Name);
            // The top node shows the PLC name and keeps NodeType NoUse in its tag, so clicking it
            // shows no panel.
            nodeTag.TreeNode = node;
            node.Tag = nodeTag;
            node.ImageKey = PrjTreeForm.GetImageKey(PrjTreeForm.Pic16Index.Pic16Index_PRJ);
            node.SelectedImageKey = node.ImageKey;

            //*****************************************
            i = 0;
            //***************PLC系统信息********************
            nodeTag.Name = LFinfoAry.PLCSelfInfo;
            nodeTag.NodeType = (TreeNodeEnum)TreeNodeEnum.PLCSelfInfo;
            nodeChildArray[i] = new TreeNode(nodeTag.Name);
            // Each tag stores its own node before being copied into Tag, so a tag points back to
            // the node that carries it.
            nodeTag.TreeNode = nodeChildArray[i];
            nodeChildArray[i].Tag = nodeTag;
            nodeChildArray[i].ImageKey = PrjTreeForm.GetImageKey(PrjTreeForm.Pic16Index.Pic16Index_PLCSelf);
            nodeChildArray[i].SelectedImageKey = nodeChildArray[i].ImageKey;
            i++;

            //***************BD板信息********************
            nodeTag.Name = LFinfoAry.BDInfo;
            nodeTag.NodeType = (TreeNodeEnum)TreeNodeEnum.BDInfo;
            nodeChildArray[i] = new TreeNode(nodeTag.Name);
            nodeTag.TreeNode = nodeChildArray[i];
            nodeChildArray[i].Tag = nodeTag;
            nodeChildArray[i].ImageKey = PrjTreeForm.GetImageKey(PrjTreeForm.Pic16Index.Pic16Index_BDInfo);
            nodeChildArray[i].SelectedImageKey = nodeChildArray[i].ImageKey;
            i++;

            //***************板卡信息********************
            nodeTag.Name = LFinfoAry.ModuleInfo;
            nodeTag.NodeType = (TreeNodeEnum)TreeNodeEnum.ModuleInfo;
            nodeChildArray[i] = new TreeNode(nodeTag.Name);
            nodeTag.TreeNode = nodeChildArray[i];
            nodeChildArray[i].Tag = nodeTag;
            nodeChildArray[i].ImageKey = PrjTreeForm.GetImageKey(PrjTreeForm.Pic16Index.Pic16Index_ModuleInfo);
            nodeChildArray[i].SelectedImageKey = nodeChildArray[i].ImageKey;
            i++;                      

            //****************扫描周期信息*******************
            nodeTag.Name = LFinfoAry.ScanCycle;
            nodeTag.NodeType = (TreeNodeEnum)TreeNodeEnum.ScanCycInfo;
            nodeChildArray[i] = new TreeNode(nodeTag.Name);
            nodeTag.TreeNode = nodeChildArray[i];
            nodeChildArray[i].Tag = nodeTag;
            nodeChildArray[i].ImageKey = PrjTreeForm.GetImageKey(PrjTreeForm.Pic16Index.Pic16Index_ScanCyc);
            nodeChildArray[i].SelectedImageKey = nodeChildArray[i].ImageKey;
            i++;

            //***************错误信息********************
            nodeTag.Name = LFinfoAry.ErrInfo;
            nodeTag.NodeType = (TreeNodeEnum)TreeNodeEnum.ErrInfo;
            nodeChildArray[i] = new TreeNode(nodeTag.Name);
            nodeTag.TreeNode = nodeChildArray[i];
            nodeChildArray[i].Tag = nodeTag;
            nodeChildArray[i].ImageKey = PrjTreeForm.GetImageKey(PrjTreeForm.Pic16Index.Pic16Index_ErrInfo);
            nodeChildArray[i].SelectedImageKey = nodeChildArray[i].ImageKey;
            i++;

            //***************PLC时钟信息********************
            nodeTag.Name =LFinfoAry.ClockInfo;
            nodeTag.NodeType = (TreeNodeEnum)TreeNodeEnum.ClockInfo;
            nodeChildArray[i] = new TreeNode(nodeTag.Name);
            nodeTag.TreeNode = nodeChildArray[i];
            nodeChildArray[i].Tag = nodeTag;
            nodeChildArray[i].ImageKey = PrjTreeForm.GetImageKey(PrjTreeForm.Pic16Index.Pic16Index_ClockInfo);
            nodeChildArray[i].SelectedImageKey = nodeChildArray[i].ImageKey;

            // All six array slots are filled at this point, so AddRange receives no null entries.
            node.Nodes.AddRange(nodeChildArray);
            node.ExpandAll();
            return node;

        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 关闭钮事件函数
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Each embedded child form is fetched for the current PLC through its static accessor
            // and closed before this form closes.
            PLCSelfInfoForm.GetInstance(thisPLC).Close();
            BDInfoForm.GetInstance(thisPLC).Close();
            PLCModuleInfoForm.GetInstance(thisPLC).Close();
            ScanCycForm.GetInstance(thisPLC).Close();
            ClockInfoForm.GetInstance(thisPLC).Close();
            ErrInfoForm.GetInstance(thisPLC).Close();
            this.Close();
        }
        
        /// <summary>
        /// 窗口加载事件
        /// </summary>
        private void PLCInfoForm_Load(object sender, EventArgs e)
        {
            //第一次加载时触发该事件.
            BuildPLCTreeInfo();
            // Runs after the tree is built and before a panel is shown, because panel placement
            // reads the tree's Left and Width and the later layout reads the panels' positions.
            SetChildPanelPosition();
            InitPanelInfo(thisPLCInfoPanel);
        }

        /// <summary>
        /// 容器内面板位置设置函数
        /// </summary>
        private void SetChildPanelPosition()
        {
            // Every panel is moved to the same spot, so they overlap and only the visible one is
            // seen; for example, a tree at Left 10 with Width 200 puts each panel at Left 212.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is Panel)
                {
                    ((Panel)ctrl).Left = tvPLCItemInfo.Left + tvPLCItemInfo.Width + 2;
                    ((Panel)ctrl).Top = tvPLCItemInfo.Top;
                }
            }
        }

        /// <summary>
        /// 刷新树
        /// </summary>
        private void BuildPLCTreeInfo()
        {        
            // Builds a new tree for thisPLC each time.
            TreeNode pNode = InitPLCInfoTreeV(thisPLC);
            // The image list is set so the ImageKey strings on the nodes resolve to icons.
            tvPLCItemInfo.ImageList = PrjTreeForm.GetImageList();
            // Cleared first so a rebuild replaces the PLC node instead of adding a second one.
            tvPLCItemInfo.Nodes.Clear();
            tvPLCItemInfo.Nodes.Add(pNode);
            ExpandPanelTreeNode();
        }

        /// <summary>
        /// 展开PLC信息树节点和显示对应的子窗口
        /// </summary>
        private void ExpandPanelTreeNode()
        {
            // Nodes[0] is the PLC node added by BuildPLCTreeInfo. The first child whose type
            // matches is selected; with no match, nothing is selected.
            foreach (TreeNode tn in tvPLCItemInfo.Nodes[0].Nodes)
            {
                NodeInfoStruct nodeTag = (NodeInfoStruct)tn.Tag;
                // Compares through an enum cast, so it depends on TreeNodeEnum and PLCInfoShowEnum
                // having the same numeric value for each category.
                if (nodeTag.NodeType == (TreeNodeEnum)thisPLCInfoPanel)
                {
                    tvPLCItemInfo.SelectedNode = tn;
                    return;
                }
            }
        }

        /// <summary>
        /// 初始化信息面板
        /// </summary>
        /// <param name="a"></param>
        private void InitPanelInfo(PLCInfoShowEnum a)
        {
            // Replaced by the matching designer panel in every case that reaches the layout code
            // below the switch.
            Panel ctrl = new Panel();
            //隐藏控件
            HideChildCtrl();
            // Panels are hidden before the switch, so a visible scan-cycle or clock panel fires
            // its VisibleChanged handler and stops its timer before another panel is shown.
            switch (a)
            {
                case PLCInfoShowEnum.NoUse:
                    // Root node clicks end here, leaving all panels hidden and the form at its
                    // previous size.
                    return;

                case PLCInfoShowEnum.PLCSelfInfo:
                    {
                        AppHelper.EmbedFormInPanel(PLCSelfInfoForm.GetInstance(thisPLC), 
                            panelSelfInfo, true);
                        PLCSelfInfoForm.GetInstance(thisPLC).InitSelfInfoPanel();
                        ctrl = panelSelfInfo;
                    }
                    break;

                case PLCInfoShowEnum.BDInfo:
                    {
                        AppHelper.EmbedFormInPanel(BDInfoForm.GetInstance(thisPLC), 
                            panelBDInfo, true);
                        BDInfoForm.GetInstance(thisPLC).InitBDInfoPanel();
                        ctrl = panelBDInfo;
                    }
                    break;

                case PLCInfoShowEnum.ModuleInfo:
                    {
                        AppHelper.EmbedFormInPanel(PLCModuleInfoForm.GetInstance(thisPLC),
                            panelModuleInfo, true);
                        PLCModuleInfoForm.GetInstance(thisPLC).InitModuleInfoPanel();
                        ctrl = panelModuleInfo;
                    }
                    break;
                
                case PLCInfoShowEnum.ScanCycInfo:
                    {
                        AppHelper.EmbedFormInPanel(ScanCycForm.GetInstance(thisPLC),
                            panelScanCycInfo, true);
                        // The timer is turned on here, and the VisibleChanged handler on this
                        // panel also turns it on when the panel is shown.
                        ScanCycForm.GetInstance(thisPLC).SetTimerEnable(true);
                        ctrl = panelScanCycInfo;
                    }
                    break;
                
                case PLCInfoShowEnum.ClockInfo:
                    {
                        AppHelper.EmbedFormInPanel(ClockInfoForm.GetInstance(thisPLC), 
                            panelClockInfo, true);
                        ClockInfoForm.GetInstance(thisPLC).SetTimerEnable(true);
                        ctrl = panelClockInfo;
                    }
                    break;

                case PLCInfoShowEnum.ErrInfo:
                    {
                        AppHelper.EmbedFormInPanel(ErrInfoForm.GetInstance(thisPLC), 
                            panelErrdebugInfo, true);
                        ErrInfoForm.GetInstance(thisPLC).InitErrInfoPanel();
                        ctrl = panelErrdebugInfo;
                    }
                    break;

                default:
                    return;
            }
            // Layout example: a panel at Left 212, Top 10 and size 400x300 has Right 612 and
            // Bottom 310; a 75x23 button goes to Left 517 and Top 320, and the form becomes 617
            // wide and 376 high.
            tvPLCItemInfo.Height = ctrl.Height;
            // BringToFront is needed because all panels share one location.
            ctrl.BringToFront();
            ctrl.Visible = true;
            btnClose.Left = ctrl.Right - btnClose.Width - 20;
            btnClose.Top = ctrl.Bottom + 10;
            this.Width = ctrl.Right + 5;
            this.Height = btnClose.Bottom + btnClose.Height + 10;
        }

        /// <summary>
        /// 隐藏容器内面板
        /// </summary>
        private void HideChildCtrl()
        {

            // Only direct children of the form are checked, which covers the six designer panels.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is Panel)
                {
                    ((Panel)ctrl).Visible = false;
                }
            }
        }

        /// <summary>
        /// 树容器左击响应函数
        /// </summary>
        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // NodeMouseClick fires for any mouse button, so the clicked node is selected here to
            // keep the highlight in step with the panel shown.
            tvPLCItemInfo.SelectedNode = e.Node;
            // The tag is unboxed as NodeInfoStruct and its NodeType is cast by value to the show
            // enum.
            InitPanelInfo((PLCInfoShowEnum)((NodeInfoStruct)e.Node.Tag).NodeType);
        }

        /// <summary>
        /// 控制扫描窗口显示模式
        /// </summary>
        private void panelScanCycInfo_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the scan-cycle timer running only while its panel is visible; the null check
            // skips the lookup before a PLC is set.
            if (thisPLC != null) ScanCycForm.GetInstance(thisPLC).SetTimerEnable(panelScanCycInfo.Visible );
        }

        private void panelDNP3SlaveInfo_VisibleChanged(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// 控制时钟窗口显示模式
        /// </summary>
        private void panelClockInfo_VisibleChanged(object sender, EventArgs e)
        {
            // Same rule for the clock timer: it follows panelClockInfo's visibility and is skipped
            // while thisPLC is null.
            if (thisPLC != null) ClockInfoForm.GetInstance(thisPLC).SetTimerEnable(panelClockInfo.Visible);
        }
        #endregion
    }
}
