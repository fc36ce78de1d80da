/*
 * Hosts the PLC configuration dialog. A navigation tree on the left lists ten configuration pages,
 * and clicking one embeds that page's singleton editor form in its panel on the right and resizes
 * the dialog around it. Open stores the PLC and the starting page in static fields and returns the
 * one shared form; Load then builds the tree, selects the starting node and shows that page. Read
 * and Write forward to the current page's PLC transfer methods after an online check. The pageInit
 * flags record which pages copied PLC data into temporary data, OK commits only those pages and
 * keeps the dialog open if one refuses, and static helpers fill combo boxes with fixed value items
 * for the page forms.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using HoldMemConfig;

namespace Controls
{
    /// <summary>
    /// PLC配置窗口,配置页面有:密码、串口、北斗、CAN、保持型存储器、模块划分、IO; 单例模式
    /// </summary>
    internal partial class PlcConfigForm : Form 
    {
        /// <summary>
        /// Language strings used for tree node names, the window title and error messages; being
        /// static, the static helpers can use them too.
        /// </summary>
        private static MultiLanguage.LangPLCConfigBaseFormStruct thisFormLang = MultiLanguage.LangPLCConfigBaseForm;      // 窗体语言结构
        /// <summary>
        /// Shared instance handed out by Open; FormClosing clears it when a close goes ahead, so
        /// the next Open builds a new form.
        /// </summary>
        private static PlcConfigForm thisForm;                  // 窗体单例
        /// <summary>
        /// Set true by btnOK_Click when a page rejects its data; FormClosing copies it into
        /// e.Cancel, so every close attempt is refused until OK or Cancel resets it to false.
        /// </summary>
        private bool closeFormFlag;                                  // 窗口关闭标志
        //当前PLC的上位机变量
        private static PLC thisPLC;                                  // 当前PLC实体
        // 当前所选择的页面
        private static ConfigPageEnum thisPageType;                  // 最后一个配置页面类型
        // 每个页面是否已经进行初始化的标志
        private static bool[] pageInit = new bool[PlcConfigForm.pageInitDimeision];  // 页面加载完成标志
        /// <summary>
        /// Size of pageInit, one flag per page: index 0 Psw, 1 Serial, 2 CAN, 3 Module, 4 IO, 5 BD,
        /// 6 HoldMem. As a const it can be used by the pageInit initializer above even though it is
        /// declared later.
        /// </summary>
        private const int pageInitDimeision = 7;

        /// <summary>
        /// 配置窗口实例,无实例的情况下存在,直接返回实例化的对象
        /// </summary>
        /// <param name="plc">当前PLC实例</param>
        /// <param name="pt">要设置的配置页面</param>
        /// <returns>窗口实例</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PlcConfigForm Open(PLC plc, ConfigPageEnum pt)
        {
            // Reuses the existing form unless there is none or it has been disposed.
            if ((thisForm == null) || thisForm.IsDisposed)
            {
                thisForm = new PlcConfigForm();
                
            }
            // Both are replaced on every call, even when the instance is reused; Load reads them,
            // so Open must run before the form is shown.
            thisPLC = plc;
            thisPageType = pt;
            return thisForm;
        }

        /// <summary>
        /// 窗口构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PlcConfigForm()
        {
            InitializeComponent();  // 窗体初始化
            closeFormFlag = false;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPanelPosition()//设置所有panel的位置到预设位置
        {
            // Only direct children of the form are visited; the designer adds all ten page panels
            // straight to the form, so each of them is reached.
            foreach (Control c in this.Controls)
            {
                if (c is Panel)
                {
                    // Every panel is parked at the same spot; trvConf_TypeInit later moves the one
                    // it shows beside the tree.
                    c.Left = 137;
                    c.Top = 1;
                }
            }
        }

        /// <summary>
        /// 根据窗口设置的page类型参数，在tree中设置选择
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FocusConfigNode()
        {
            // The tree is rebuilt on each call, so node names follow the current thisPLC and
            // language strings.
            TreeNode tn = CreateNavTreeNodes(thisPLC); // 创建PLC配置节点树
            trvConf_Type.ImageList = PrjTreeForm.GetImageList();
            trvConf_Type.Nodes.Clear();
            trvConf_Type.Nodes.Add(tn);//添加到左边的树中
            // Must follow Nodes.Add, because SelectTreeNode reads Nodes[0].
            SelectTreeNode();
        }

        /// <summary>
        /// 选择树的节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectTreeNode()
        {
            // Searches only the root's direct children; if no child matches thisPageType, the
            // selection stays as it was.
            foreach (TreeNode tn in trvConf_Type.Nodes[0].Nodes)
            {
                NodeInfoStruct nis= (NodeInfoStruct)tn.Tag;
                // TreeNodeEnum and ConfigPageEnum are compared by integer value, so matching
                // members of the two enums must share numbers; trvConf_Type_NodeMouseClick relies
                // on the same correspondence when it casts one to the other.
                if ((int)nis.NodeType == (int)thisPageType)
                {
                    trvConf_Type.SelectedNode = tn;
                    break;
                }
            }
        }

        /// <summary>
        /// CreateNavTreeNodes        创建PLC配置导航树
        /// </summary>
        /// <returns>创建的树节点</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TreeNode CreateNavTreeNodes(PLC thisPLC)
        {
            // One nis is reused for all eleven nodes; each Tag is assigned only after that node's
            // Name, NodeType and TreeNode are set, and selection and click handling depend on each
            // Tag reporting its own NodeType.
            NodeInfoStruct nis = new NodeInfoStruct();
            nis.thisPLC = thisPLC;
            nis.thisIPDevice = null;
            nis.thisFuncBlock = null;
            nis.thisExpandNode = null;
            nis.UserSNInfo = null;
            nis.RemoteFile_i = -1;
            nis.RemoteFile_j = -1;
            nis.GBlock = null;

            // Ten children in display order: serial port, module, info reporting, WiFi, Ethernet,
            // password, BD, CAN, hold memory, IO.
            TreeNode[] cs = new TreeNode[10]; // 创建一个10个元素的数组

            nis.Name = thisFormLang.ComPort;              //通讯端口
            nis.NodeType = TreeNodeEnum.Serial;
            cs[0] = new TreeNode(nis.Name);
            nis.TreeNode = cs[0];
            cs[0].Tag = nis;
            cs[0].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tComPort);
            cs[0].SelectedImageKey = cs[0].ImageKey;

            nis.Name = thisFormLang.Module;             //模块
            nis.NodeType = TreeNodeEnum.Module;
            cs[1] = new TreeNode(nis.Name);
            nis.TreeNode = cs[1];
            cs[1].Tag = nis;
            cs[1].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tModule);
            cs[1].SelectedImageKey = cs[1].ImageKey;

            nis.Name = thisFormLang.InfoReporting;     //远程资料
            nis.NodeType = TreeNodeEnum.RemoteConfig;
            cs[2] = new TreeNode(nis.Name);
            nis.TreeNode = cs[2];
            cs[2].Tag = nis;
            cs[2].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tRemote);
            cs[2].SelectedImageKey = cs[2].ImageKey;

            nis.Name = thisFormLang.WifiModule;           //Wifi
            nis.NodeType = TreeNodeEnum.Wifi;
            cs[3] = new TreeNode(nis.Name);
            nis.TreeNode = cs[3];
            cs[3].Tag = nis;
            cs[3].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tWifi);
            cs[3].SelectedImageKey = cs[3].ImageKey;

            nis.Name = thisFormLang.Ethernet;                   //网口
            nis.NodeType = TreeNodeEnum.TCP;
            cs[4] = new TreeNode(nis.Name);
            nis.TreeNode = cs[4];
            cs[4].Tag = nis;
            cs[4].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tEthernet);
            cs[4].SelectedImageKey = cs[4].ImageKey;

            nis.Name = thisFormLang.Psw;
            nis.NodeType = TreeNodeEnum.Psw;
            cs[5] = new TreeNode(nis.Name);
            nis.TreeNode = cs[5];
            cs[5].Tag = nis;
            // From here on the pages share the tPLCSet icon with the root.
            cs[5].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tPLCSet);
            cs[5].SelectedImageKey = cs[5].ImageKey;

            nis.Name = thisFormLang.BD;
            nis.NodeType = TreeNodeEnum.BD;
            cs[6] = new TreeNode(nis.Name);
            nis.TreeNode = cs[6];
            cs[6].Tag = nis;
            cs[6].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tPLCSet);
            cs[6].SelectedImageKey = cs[6].ImageKey;

            nis.Name = thisFormLang.CAN;
            nis.NodeType = TreeNodeEnum.CAN;
            cs[7] = new TreeNode(nis.Name);
            nis.TreeNode = cs[7];
            cs[7].Tag = nis;
            cs[7].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tPLCSet);
            cs[7].SelectedImageKey = cs[7].ImageKey;

            nis.Name = thisFormLang.HoldMem;
            nis.NodeType = TreeNodeEnum.HoldMem;
            cs[8] = new TreeNode(nis.Name);
            nis.TreeNode = cs[8];
            cs[8].Tag = nis;
            cs[8].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tPLCSet);
            cs[8].SelectedImageKey = cs[8].ImageKey;

            nis.Name = thisFormLang.IO;
            nis.NodeType = TreeNodeEnum.IO;
            cs[9] = new TreeNode(nis.Name);
            nis.TreeNode = cs[9];
            cs[9].Tag = nis;
            cs[9].ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tPLCSet);
            cs[9].SelectedImageKey = cs[9].ImageKey;


            nis.Name = thisFormLang.PLCConfig;               //PLC配置
            // NoUse marks the root; trvConf_Type_NodeMouseClick skips it because it has no parent.
            nis.NodeType = TreeNodeEnum.NoUse;
            // The constructor attaches all ten children, so every cs slot must be filled before
            // this line.
            TreeNode newNode = new TreeNode(thisFormLang.PLCConfig, cs);
            nis.TreeNode = newNode;
            newNode.Tag = nis;
            newNode.ImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tPLCSet);
            newNode.SelectedImageKey = CommImageList.GetTreeImageStr(TreeIndexEnum.tPLCSet);

            // Expanded before it is returned, so every page node is visible when the tree is
            // shown.
            newNode.ExpandAll();

            return newNode;

        }

        /// <summary>
        /// trvConf_Type_NodeMouseClick 窗口左边树的节点响应事件,单击节点显示对应界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void trvConf_Type_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selecting explicitly keeps the highlight on the clicked node, including the root,
            // which loads no page.
            trvConf_Type.SelectedNode = e.Node;    // 设置选择的树节点
            
            // 最顶层节点不进行初始化
            if (e.Node.Tag == null || e.Node.Parent == null) return;

            // The tree's TreeNodeEnum is cast straight to ConfigPageEnum; see SelectTreeNode for
            // the numbering rule.
            trvConf_TypeInit((ConfigPageEnum)((NodeInfoStruct)e.Node.Tag).NodeType);   // 用Tag判断页面类型
            
        }

        /// <summary>
        /// 窗口左边树的节点响应事件,单击节点显示对应界面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void trvConf_TypeInit(ConfigPageEnum pageType)
        {
            // Kept when no case matches; the layout below then works from this unattached panel's
            // default size.
            Panel thisPanel = new Panel();              // 显示界面
            // 隐藏所有页面
            Panel_HideAll();

            // Shown by default on each switch; Psw, Module and RemoteConfig hide them again below.
            btnRead.Visible = true;
            btnWrite.Visible = true;

            // Set before ChangeWinText, which reads this static field to choose the title suffix.
            thisPageType = pageType;
            // Runs on every page switch, before the page's own one-time copy into temp data.
            thisPLC.Data.InitDataFromPLC(thisPLC, thisPageType);
            // 更改标题
            ChangeWinText("");

            switch (thisPageType)
            {
                case ConfigPageEnum.Psw:            // 软件密码设置
                    {
                        // First visit only: copies PLC data into the page's temp data, so edits
                        // survive switching away and back until OK commits them in btnOK_Click.
                        if (!pageInit[0])
                        {
                            pageInit[0] = true;
                            ConfigPswForm.GetInstance(thisPLC).PLCDataToTempData();
                        }
                        btnRead.Visible = false;
                        btnWrite.Visible = false;
                        AppHelper.EmbedFormInPanel(ConfigPswForm.GetInstance(thisPLC), pnlPsw, true);   // 软件密码设置
                        thisPanel = pnlPsw;
                    }
                    break;
                case ConfigPageEnum.Serial:            // 串口设置
                    {
                        if (!pageInit[1])
                        {
                            pageInit[1] = true;
                            ConfigSerialForm.GetInstance(thisPLC).PLCDataToTempData();
                        }
                        AppHelper.EmbedFormInPanel(ConfigSerialForm.GetInstance(thisPLC), pnlSerial, true); // 带自动调整尺寸功能
                        // The panel setup call runs on every visit after embedding, unlike the
                        // guarded temp-data copy.
                        ConfigSerialForm.GetInstance(thisPLC).InitSerialPanel();
                        thisPanel = pnlSerial;
                    }
                    break;
                case ConfigPageEnum.BD:            // 北斗设置
                    {
                        if (!pageInit[5])
                        {
                            pageInit[5] = true;
                            ConfigBDForm.GetInstance(thisPLC).PLCDataToTempData();
                        }
                        AppHelper.EmbedFormInPanel(ConfigBDForm.GetInstance(thisPLC), pnlBD, true); // 带自动调整尺寸功能
                        ConfigBDForm.GetInstance(thisPLC).InitBDPanel();
                        thisPanel = pnlBD;
                    }
                    break;
                case ConfigPageEnum.CAN:            // 服务器端CAN设置
                    {
                        if (!pageInit[2])
                        {
                            pageInit[2] = true;
                            ConfigCANForm.GetInstance(thisPLC).PLCDataToTempData();
                        }
                        AppHelper.EmbedFormInPanel(ConfigCANForm.GetInstance(thisPLC), pnlCAN, true); // 带自动调整尺寸功能
                        ConfigCANForm.GetInstance(thisPLC).InitCANPanel();
                        thisPanel = pnlCAN;
                    }
                    break;
                case ConfigPageEnum.HoldMem:            // 保持型存储器
                    {
                        if (!pageInit[6])
                        {
                            pageInit[6] = true;
                            HoldMemForm.GetInstance(thisPLC).LoadFromData();
                        }
                        // HoldMem is shown in pnlAbilityIO and uses LoadFromData and SaveToData in
                        // place of the temp-data pair.
                        AppHelper.EmbedFormInPanel(HoldMemForm.GetInstance(thisPLC), pnlAbilityIO, true);   // 带自动调整尺寸功能
                        HoldMemForm.GetInstance(thisPLC).RefreshEnabledState();
                        thisPanel = pnlAbilityIO;
                    }
                    break;
                case ConfigPageEnum.Module:            // 模块划分方式
                    {
                        // Only the flag is set here; btnOK_Click never checks index 3, so OK
                        // commits nothing for the module page.
                        if (!pageInit[3])
                        {
                            pageInit[3] = true;
                            
                        }
                        btnRead.Visible = false;
                        btnWrite.Visible = false;       // 模块页面有自己的读写按钮
                        AppHelper.EmbedFormInPanel(ConfigModuleForm.GetInstance(thisPLC), pnlModule, true);   // 带自动调整尺寸功能
                        thisPanel = pnlModule;
                    }
                    break;
                case ConfigPageEnum.RemoteConfig:            // 信息上报
                    {
                        // No flag or temp copy here; OK does not save this page, nor the WiFi or
                        // TCP pages.
                        btnRead.Visible = false;
                        btnWrite.Visible = false;       // 页面有自己的读写按钮
                        AppHelper.EmbedFormInPanel(ConfigRemote.GetInstance(thisPLC), pnlRemote, true);
                        thisPanel = pnlRemote;
                    }
                    break;
                case ConfigPageEnum.Wifi:            // WiFi模块
                    {
                        AppHelper.EmbedFormInPanel(ConfigWifiForm.GetInstance(thisPLC), pnlWifi, true);
                        thisPanel = pnlWifi;
                    }
                    break;
                case ConfigPageEnum.TCP:            // 以太网
                    {
                        AppHelper.EmbedFormInPanel(ConfigTCPForm.GetInstance(thisPLC), pnlTCP, true);
                        thisPanel = pnlTCP;
                    }
                    break;
                case ConfigPageEnum.IO:            // 计数器\脉冲输出口设置
                    {
                        if (!pageInit[4])
                        {
                            pageInit[4] = true;
                            ConfigIOForm.GetInstance(thisPLC).PLCDataToTempData();
                        }
                        AppHelper.EmbedFormInPanel(ConfigIOForm.GetInstance(thisPLC), pnlIO, true);   // 带自动调整尺寸功能
                        ConfigIOForm.GetInstance(thisPLC).InitIOPanelInfo();
                        thisPanel = pnlIO;
                    }
                    break;

                default:
                    break;
            }

            // The tree takes the panel's height, and the panel is placed 5 px right of the tree,
            // aligned to its top.
            trvConf_Type.Height = thisPanel.Height;
            thisPanel.Location =
                new Point(trvConf_Type.Left + trvConf_Type.Width + 5, trvConf_Type.Top);         // 窗口子界面定位
            thisPanel.BringToFront();
            thisPanel.Visible = true;

            // Buttons are laid out right to left from the panel's bottom-right corner. Example
            // with panel Right 600, Bottom 400 and every button 75 by 23: Cancel at (505, 410), OK
            // at x 420, Write at 325, Read at 240; the form becomes 610 wide and 433 + 23 + 10 =
            // 466 tall.
            btnCancel.Location = new Point(thisPanel.Right - btnOK.Width - 20, thisPanel.Bottom + 10);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 10, btnCancel.Top );
            btnWrite.Location = new Point(btnOK.Left - btnWrite.Width - 20, btnCancel.Top );
            btnRead.Location = new Point(btnWrite.Left - btnRead.Width - 10, btnCancel.Top );
            lblWarning.Top = btnCancel.Top;
            this.Width = thisPanel.Right + 10;
            this.Height = btnOK.Bottom + btnOK.Height + 10;
        }

        /// <summary>
        /// 隐藏所有页面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Panel_HideAll()
        {
            // Hides each direct child Panel, including the one about to be shown; trvConf_TypeInit
            // makes that one visible again afterwards.
            foreach (Control c in this.Controls)
            {
                if (c is Panel)
                {
                    ((Panel)c).Visible = false;
                }
            }
        }

        /// <summary>
        /// btnCancel的单击事件相应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears any rejection left by OK so FormClosing lets the close through; setting
            // DialogResult closes a modal dialog.
            closeFormFlag = false;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 窗口的Closing响应函数,数据校验失败时取消关闭,否则清除窗口单例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigPLCForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A pending rejection cancels the close; otherwise the singleton is dropped so Open
            // creates a new form next time.
            e.Cancel = closeFormFlag;
            if (!closeFormFlag)
            {
                thisForm = null;
            }

        }
        
        /// <summary>
        /// 窗口的 Load 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigPLCForm_Load(object sender, EventArgs e)
        {
            // Provisional title; trvConf_TypeInit replaces it through ChangeWinText.
            this.Text = thisPLC.Info.Name + thisFormLang.Set;

            // The flags are static, so without this reset they would carry over from the previous
            // dialog; clearing them makes each page copy fresh PLC data into temp data on its
            // first visit.
            Array.Clear(pageInit, 0, pageInit.Length);  // 窗口加载的时候清除缓存标志,重置完成标志
            // Order matters: the tree must exist before SelectTreeNode and the page are shown, and
            // panels are parked before trvConf_TypeInit moves the chosen one.
            FocusConfigNode();  // 节点聚焦
            SetPanelPosition(); // 重置panel的位置
            trvConf_TypeInit(thisPageType); // 界面窗体进行初始化
        }

        /// <summary>
        /// 改变窗口标题
        /// </summary>
        /// <param name="furtherTitle"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeWinText(string furtherTitle)
        {
            string addition = "";
            // RemoteConfig, Wifi and TCP fall to default and get no page name in the title.
            switch (thisPageType)
            {
                case ConfigPageEnum.NoUse:
                    break;
                case ConfigPageEnum.Psw:
                    addition = thisFormLang.Psw;
                    break;
                case ConfigPageEnum.Serial:
                    addition = thisFormLang.ComPort;
                    break;
                case ConfigPageEnum.BD:
                    addition = thisFormLang.BD;
                    break;

                case ConfigPageEnum.CAN:
                    addition = thisFormLang.CAN;
                    break;
                case ConfigPageEnum.HoldMem:
                    addition = thisFormLang.HoldMem;
                    break;
                case ConfigPageEnum.Module:
                    addition = thisFormLang.Module;
                    break;
                case ConfigPageEnum.IO:
                    addition = thisFormLang.IO;
                    break;
                default:
                    break;
            }
            if (addition != "")
            {
                // Title is the PLC name, dictionary word 9638, the page name, a blank,
                // furtherTitle, a blank, then the Set string; the else branch drops only the page
                // name.
                Text = thisPLC.Info.Name + PLCDicClass.CHS.GetWord(9638) + addition + ConstMgr.blankStr + furtherTitle + ConstMgr.blankStr + thisFormLang.Set;
            }
            else
            {
                Text = thisPLC.Info.Name + PLCDicClass.CHS.GetWord(9638) + furtherTitle + ConstMgr.blankStr + thisFormLang.Set;
            }
        }

        /// <summary>
        /// 往指定的ComboBox中增加值为1和0的两个选项
        /// </summary>
        /// <param name="comBOXReverse"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillEnabledDisabledItems(ComboBox comBOXReverse)
        {
            comBOXReverse.Items.Clear();

            // ItemStruct is a struct filled field by field, so each Add stores its own copy and
            // changing aItem afterwards does not alter the item already added.
            ItemStruct aItem;
            aItem.Name = PLCDicClass.CHS.GetWord(14306);
            // List order differs from value here: index 0 holds 1 and index 1 holds 0, so callers
            // must map selections by Value, not SelectedIndex.
            aItem.Value = 1;
            comBOXReverse.Items.Add(aItem);

            aItem.Name = PLCDicClass.CHS.GetWord(14318);
            aItem.Value = 0;
            comBOXReverse.Items.Add(aItem);
        }

        /// <summary>
        /// 往指定的ComboBox中增加值为0和1的两个选项
        /// </summary>
        /// <param name="comBOXTrigger"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillDisabledEnabledItems(ComboBox comBOXTrigger)
        {
            comBOXTrigger.Items.Clear();

            ItemStruct aItem;
            aItem.Name = PLCDicClass.CHS.GetWord(14332);
            // Here index and value match: index 0 holds 0 and index 1 holds 1.
            aItem.Value = 0;
            comBOXTrigger.Items.Add(aItem);

            aItem.Name = PLCDicClass.CHS.GetWord(14340);
            aItem.Value = 1;
            comBOXTrigger.Items.Add(aItem);
        }

        /// <summary>
        /// 往指定的ComboBox中增加值为0和1的两个选项
        /// </summary>
        /// <param name="comBOX"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillOnOffItems(ComboBox comBOX)
        {
            comBOX.Items.Clear();

            ItemStruct aItem;
            // Same 0-then-1 layout as FillDisabledEnabledItems, with different dictionary words.
            aItem.Name = PLCDicClass.CHS.GetWord(14350);
            aItem.Value = 0;
            comBOX.Items.Add(aItem);

            aItem.Name = PLCDicClass.CHS.GetWord(14366);
            aItem.Value = 1;
            comBOX.Items.Add(aItem);
        }

        /// <summary>
        /// 往指定的ComboBox中增加"电压"和"电流"的选项
        /// </summary>
        /// <param name="comBOX"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillVoltageElecItems(ComboBox comBOX)
        {
            comBOX.Items.Clear();

            ItemStruct aItem;
            // Voltage is stored as 0 and current as 1.
            aItem.Name = thisFormLang.Voltage;
            aItem.Value = 0;
            comBOX.Items.Add(aItem);

            aItem.Name = thisFormLang.Elec;
            aItem.Value = 1;
            comBOX.Items.Add(aItem);
        }

        /// <summary>
        /// 往指定的ComboBox中增加滤波方式的选项
        /// </summary>
        /// <param name="comBOX"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillFilterItems(ComboBox comBOX)
        {
            comBOX.Items.Clear();

            ItemStruct aItem;
            // Values run 1, 3, 2, 0 in list order, so index 1 means 3 while index 2 means 2; read
            // Value rather than the index.
            aItem.Name = thisFormLang.No + thisFormLang.Filter;
            aItem.Value = 1;
            comBOX.Items.Add(aItem);

            aItem.Name = PLCDicClass.CHS.GetWord(14382) + thisFormLang.Filter;
            aItem.Value = 3;
            comBOX.Items.Add(aItem);

            aItem.Name = PLCDicClass.CHS.GetWord(14392) + thisFormLang.Filter;
            aItem.Value = 2;
            comBOX.Items.Add(aItem);

            aItem.Name = PLCDicClass.CHS.GetWord(14402) + thisFormLang.Filter;
            aItem.Value = 0;
            comBOX.Items.Add(aItem);
        }
        
        /// <summary>
        /// 读取按钮单击事件 读出配置信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRead_Click(object sender, EventArgs e)
        {
            
            // Refuses to read unless the PLC status is OK, before any button is disabled.
            if (thisPLC.Comms.GetPLCStatus() != ErrCodeEnum.OK)
            {
                AppHelper.ShowError(thisFormLang.OfflineCantRead);
                return;
            }
            // The transfer runs synchronously on the UI thread; the buttons stay disabled until
            // the switch returns and are re-enabled below.
            Application.UseWaitCursor = true;  // 鼠标光标busy
            btnWrite.Enabled = false;
            btnRead.Enabled = false;         // 防止读写过程中再次操作
            switch (thisPageType)
            {
                case ConfigPageEnum.NoUse:
                    break;
                // Psw has no PLC transfer; its Read and Write buttons are hidden anyway.
                case ConfigPageEnum.Psw:
                    break;
                case ConfigPageEnum.Serial:
                    if (!ConfigSerialForm.GetInstance(thisPLC).ReadDataFromPLC()) AppHelper.ShowError(thisFormLang.ReadComPortErr);
                    break;
                case ConfigPageEnum.BD:
                    if (!ConfigBDForm.GetInstance(thisPLC).ReadDataFromPLC()) AppHelper.ShowError(thisFormLang.ReadBDErr);
                    break;
                case ConfigPageEnum.CAN:
                    if (!ConfigCANForm.GetInstance(thisPLC).ReadDataFromPLC()) AppHelper.ShowError(thisFormLang.ReadCANErr);
                    break;
                case ConfigPageEnum.HoldMem:
                    if (!HoldMemForm.GetInstance(thisPLC).ReadFromPlc()) AppHelper.ShowError(thisFormLang.ReadHoldMemErr);
                    break;
                case ConfigPageEnum.Module:
                    if (!ConfigModuleForm.GetInstance(thisPLC).ReadDataFromPLC()) AppHelper.ShowError(thisFormLang.ReadModuleErr);
                    break;
                case ConfigPageEnum.IO:
                    if (!ConfigIOForm.GetInstance(thisPLC).ReadDataFromPLC()) AppHelper.ShowError(thisFormLang.ReadIOErr);
                    break;
                case ConfigPageEnum.Wifi:
                    // Return value is not checked here; the WiFi and TCP pages show their own
                    // results.
                    ConfigWifiForm.GetInstance(thisPLC).ReadDataFromPLC();     // 页面显示结果
                    break;
                case ConfigPageEnum.TCP:
                    ConfigTCPForm.GetInstance(thisPLC).ReadDataFromPLC();
                    break;
                default:
                    break;
            }
            btnWrite.Enabled = true;
            btnRead.Enabled = true;
            Application.UseWaitCursor = false;
           
        }

        /// <summary>
        /// 写入按钮单击事件 写入配置信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Same online check as btnRead_Click, with the write message.
            if (thisPLC.Comms.GetPLCStatus() != ErrCodeEnum.OK)
            {
                AppHelper.ShowError(thisFormLang.OfflineCantWrite);
                return;
            }
            Application.UseWaitCursor = true;  // 鼠标光标busy
            btnWrite.Enabled = false;
            btnRead.Enabled = false;         // 防止读写过程中再次操作

            switch (thisPageType)
            {
                case ConfigPageEnum.NoUse:
                    break;
                case ConfigPageEnum.Psw:
                    break;
                case ConfigPageEnum.Serial:
                    if (!ConfigSerialForm.GetInstance(thisPLC).WriteDataToPLC()) AppHelper.ShowError(thisFormLang.WriteComPortErr);
                    break;
                case ConfigPageEnum.BD:
                    if (!ConfigBDForm.GetInstance(thisPLC).WriteDataToPLC()) AppHelper.ShowError(thisFormLang.WriteBDErr);
                    break;

                case ConfigPageEnum.CAN:
                    if (!ConfigCANForm.GetInstance(thisPLC).WriteDataToPLC()) AppHelper.ShowError(thisFormLang.WriteCANErr);
                    break;
                case ConfigPageEnum.HoldMem:
                    if (!HoldMemForm.GetInstance(thisPLC).WriteToPlc()) AppHelper.ShowError(thisFormLang.WriteHoldMemErr);
                    break;
                // No write here; the module page writes through its own buttons.
                case ConfigPageEnum.Module:
                    break;
                case ConfigPageEnum.IO:
                    if (!ConfigIOForm.GetInstance(thisPLC).WriteDataToPLC()) AppHelper.ShowError(thisFormLang.WriteIOErr);
                    break;
                case ConfigPageEnum.Wifi:
                    ConfigWifiForm.GetInstance(thisPLC).WriteDataToPLC();      // 页面显示结果
                    break;
                case ConfigPageEnum.TCP:
                    ConfigTCPForm.GetInstance(thisPLC).WriteDataToPLC();
                    break;
                default:
                    break;
            }
            btnWrite.Enabled = true;
            btnRead.Enabled = true;
            Application.UseWaitCursor = false;
        }

        /// <summary>
        /// 确定按钮点击事件,校验并保存已初始化页面的数据,校验失败时阻止窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Starts as allowing the close and becomes true at the first page that refuses its
            // data.
            closeFormFlag = false;

            // Pages are committed in order Psw, Serial, BD, CAN, HoldMem, IO, and only those whose
            // flag is set. The else-if chain stops at the first refusal: earlier pages are already
            // committed, later ones are not tried, and the dialog stays open. Example: Serial and
            // IO visited, Serial invalid, so IO is not saved and the flag is true.
            if (pageInit[0] && !ConfigPswForm.GetInstance(thisPLC).TempDataToPLCData())
            {
                closeFormFlag = true;
            }
            else if (pageInit[1] && !ConfigSerialForm.GetInstance(thisPLC).TempDataToPLCData())  // 校验数据合法性，非法则不保存修改
            {
                closeFormFlag = true;
            }
            else if (pageInit[5] && !ConfigBDForm.GetInstance(thisPLC).TempDataToPLCData()) // 校验数据合法性，非法则不保存修改
            {
                closeFormFlag = true;
            }
            else if (pageInit[2] && !ConfigCANForm.GetInstance(thisPLC).TempDataToPLCData())
            {
                closeFormFlag = true;
            }
            else if (pageInit[6] && !HoldMemForm.GetInstance(thisPLC).SaveToData())
            {
                closeFormFlag = true;
            }
            else if (pageInit[4] && !ConfigIOForm.GetInstance(thisPLC).TempDataToPLCData())
            {
                closeFormFlag = true;
            }
            else
            {
                // 配置已经修改
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.ConfModMessB, true);
                // Reached only when every visited page committed; the project is marked changed,
                // and DialogResult closes the dialog through FormClosing with closeFormFlag false.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
