/*
 * Edits the configuration of ten PLC expansion-module slots. Each slot is a PLCExpModStruct whose
 * ConfModMessB byte buffer holds the slot number, the module kind and the kind-specific
 * parameters. Load copies the PLC's stored slots into a working array shown as tree nodes.
 * Choosing a kind in combSelModule writes the slot and kind bytes and shows that kind's group box,
 * whose controls read and write fixed byte offsets. Test mode reads module types and buffers from
 * the connected PLC into onlineModules and makes it the working array; from there a MyThread
 * worker re-reads the selected slot and refreshes the page on the UI thread through Invoke. While
 * monitoring, parameter edits are written straight to the module, and updatingCount stops the
 * value-changed handlers from writing back while code fills controls.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using App.Logging;
    using ELSAREL.LorsaTix.Common;
    using ELSAREL.LorsaTix.PLCforms;
    using Resources2;

    /// <summary>
    /// 用来组态扩展模块的窗口类
    /// </summary>
    public class ConfigModuleForm : Form
    {
        #region 变量
        #region 语言
        /// <summary>
        /// 语言类
        /// </summary>
        private static MultiLanguage.LangConfigPLCModuleFormStruct langText = MultiLanguage.LangConfigPLCModuleForm;

        /// <summary>
        /// 存储数据类型，从配置文件中读取并保存在类中
        /// </summary>
        public static List<WeihtModulClass> _WeihtModulClass;

        #endregion

        /// <summary>
        /// 标识用户是否已经改动
        /// </summary>
        private bool[] modifiedFlags;

        #region 当前模块数据
        /// <summary>
        /// 当前编辑的扩展模块数据
        /// </summary>
        private PLCExpModStruct[] curModules;
        #endregion

        #region 备份模块数据
        /// <summary>
        /// 编辑前备份的当前PLC对象的扩展模块的模块数据
        /// </summary>
        private PLCExpModStruct[] backupModules;
        #endregion

        #region 在线模块数据
        /// <summary>
        /// 在线模式下，临时变量存储读取的模块数据
        /// </summary>
        private PLCExpModStruct[] onlineModules;
        #endregion

        #region 组态&监控

        /// <summary>
        /// 当前编辑界面
        /// </summary>
        public ConfigPageEnum CurPage;

        /// <summary>
        /// 界面正在加载数据的计数，大于0时不响应数值改变事件
        /// </summary>
        private int updatingCount;

        #endregion
        #endregion

        #region 单体
        /// <summary>
        /// 窗口静态实例
        /// </summary>
        private static ConfigModuleForm instance;

        /// <summary>
        /// 静态PLC类
        /// </summary>
        private static PLC curPLC;

        /// <summary>
        /// 获得配置扩展模块窗口的静态实例
        /// </summary>
        /// <param name="mPLC">当前连接的PLC</param>
        /// <returns>配置窗口的静态实例</returns>
        public static ConfigModuleForm GetInstance(PLC mPLC)
        {
            // A disposed form cannot be shown again, so a new instance is built when the old one
            // has been disposed; otherwise the same form, with its edit state, is reused.
            if (instance == null || instance.IsDisposed) {
                instance = new ConfigModuleForm();
            }
            // The static PLC is replaced on every call, even when the instance is reused, so the
            // next Load and every communication call work on the PLC passed last.
            curPLC = mPLC;
            return instance;
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 无参数的构造函数
        /// 初始化变量 加载默认选项
        /// </summary>
        private ConfigModuleForm()
        {
            // All four arrays are indexed by slot 0 to 9, and a tree node's Index is used directly
            // as that slot index; ReadDataFromPLC also requests ten registers, one module type per
            // slot.
            modifiedFlags = new bool[10];//PLC扩展模块
            curModules = new PLCExpModStruct[10];//PLC扩展模块
            backupModules = new PLCExpModStruct[10];//PLC扩展模块信息
            onlineModules = new PLCExpModStruct[10];//PLC扩展模块信息

            CurPage = ConfigPageEnum.Module;

            // Initial state: nothing is counted as loading, the form starts in configuration mode,
            // one-time setup in Load has not run, no slot is monitored and the PLC's modules have
            // not been read yet.
            updatingCount = 0; 
            isTestMode = false; 
            isinit = false; 
            // One name per ModuleKind value 0 to 16; Init_combSelModule fills it in combo order,
            // so moduleNames[kind] is the display value of that kind, which ReadDataFromPLC uses
            // to label online slots.
            moduleNames = new string[17]; 
            monitorThread = null; 
            monitorIndex = -1; 
            monitorErrorCount = 0; 
            isModuleRead = false; 
            // Holds a copy of a slot buffer for WriteModuleBuffer while monitoring; 82 bytes cover
            // offsets up to 81, the end of the UMS_Static range (2 plus 80 bytes), and
            // Array.CopyTo into it throws if a ConfModMessB is longer than this.
            tempModuleData = new byte[82]; 
            lastCellText = ""; 
            components = null; 

            // The designer controls must exist before the worker is built, because its callback
            // touches controls through RefreshMonitorPage.
            InitializeComponent();

            // The worker is created once per form instance but does nothing until btnMonitor_Click
            // starts it; every run of it goes through MonitorThreadProc.
            monitorThread = new MyThread(new MyThread.ThreadEventHandler(MonitorThreadProc), 20);
        }
        #endregion

        #region 搬迁自Designer
        /// <summary>
        /// 设置组态界面
        /// </summary>
        private void LayoutConfigGroups()
        {
            // Stacks every configuration group box at the same spot, directly under the
            // module-type label with a 10 pixel gap, so only the one brought to the front is seen.
            // The group whose name matches key 3316 is skipped; InitializeComponent gives grbMode
            // that same name, so the mode selector keeps its own place.
            foreach (Control control in this.Controls) {
                if (control is GroupBox) {
                    GroupBox groupBox = (GroupBox)control;
                    if (groupBox.Name == ActivationGuard.GetProtectedString(3316)) {
                        continue;
                    }
                    groupBox.Left = lblSelModule.Left;
                    groupBox.Top = lblSelModule.Bottom + 10;
                }
            }
        }

        /// <summary>
        /// 显示组态界面
        /// </summary>
        /// <param name="groupBox">当前活动组态界面</param>
        private void ShowConfigGroup(GroupBox groupBox)
        {
            // The group boxes share one location after LayoutConfigGroups, so BringToFront is
            // needed in addition to Visible to keep the chosen one on top.
            groupBox.Visible = true;
            groupBox.BringToFront();
        }

        /// <summary>
        /// 隐藏组态界面
        /// </summary>
        private void HideConfigGroups()
        {
            // Hides all group boxes except grbMode, recognised by the same name key 3316 used in
            // LayoutConfigGroups; controls that are not group boxes stay as they are.
            foreach (Control control in this.Controls) {
                if (control.Name == ActivationGuard.GetProtectedString(3316)) {
                } else if (control is GroupBox) {
                    control.Visible = false;
                }
            }
        }
        #endregion

        #region 监控
        /// <summary>
        /// 监控线程主体
        /// </summary>
        private void MonitorThreadProc()
        {
            // Nothing is read until a tree node has been clicked (monitorIndex is -1 before that)
            // or when that slot reported no module type. The monitor button is visible only in
            // test mode, which is reached only after ReadDataFromPLC succeeded, so moduleTypes is
            // filled by then.
            if (monitorIndex == -1 || moduleTypes[monitorIndex] < 1)
                return;

            ErrCodeEnum errCode = ErrCodeEnum.Common;
            PLCExpModStruct mPLCExpModStruct = new PLCExpModStruct();

            // The module number on the wire is one-based, so slot 0 is requested as module 1; the
            // read buffer comes back in the out parameter of a fresh local struct.
            errCode = curPLC.Comms.ReadModule((Byte)(monitorIndex + 1), moduleTypes[monitorIndex], out mPLCExpModStruct.ConfModMessB);

            // A communication error or a reply whose first byte (the slot number) is zero counts
            // as a failure; a good read resets the count. RefreshMonitorPage stops monitoring once
            // the count exceeds 2, so three failures in a row end it: 1, 2, 3, then 3 > 2.
            if (errCode != ErrCodeEnum.OK || mPLCExpModStruct.ConfModMessB[0] == 0) {
                monitorErrorCount++;
            } else {
                monitorErrorCount = 0;
                // Copies into the existing buffer of onlineModules instead of replacing it, so in
                // test mode, where curModules refers to the same array, the working data shown on
                // the page is updated too.
                mPLCExpModStruct.ConfModMessB.CopyTo(onlineModules[monitorIndex].ConfModMessB, 0);
            }

            // The worker runs off the UI thread and WinForms controls may only be touched on the
            // thread that made them, so the refresh is marshalled with Invoke, which waits until
            // RefreshMonitorPage has finished.
            if (InvokeRequired) {
                Action<int, PLCExpModStruct[]> action = new Action<int, PLCExpModStruct[]>(RefreshMonitorPage);
                Invoke(action, new object[] { monitorIndex, onlineModules });
            } else {
                RefreshMonitorPage(monitorIndex, onlineModules);
            }
        }
        #endregion

        #region 读取设置
        /// <summary>
        /// 读取模块设置，在线使用
        /// </summary>
        /// <returns>成功true 失败false</returns>
        public bool ReadDataFromPLC()
        {
            // Reads ten registers starting at 16584 into moduleTypes, one value per slot, where a
            // value above zero means a module is fitted; moduleTypes is replaced by the out array,
            // and later code (downloads, monitoring) depends on it.
            ErrCodeEnum Errcode = curPLC.Comms.ReadPLCReg(16584, 10, out moduleTypes);

            PLCExpModStruct mPLCExpModStruct = new PLCExpModStruct();

            if (Errcode == ErrCodeEnum.OK) {
                // The loop bound comes from the returned array, so it follows the count the PLC
                // answered with rather than the ten slots of onlineModules.
                int n = moduleTypes.Length;
                for (int i = 0; i < n; i++) {
                    if (moduleTypes[i] > 0) {
                        Errcode = curPLC.Comms.ReadModule((Byte)(i + 1), moduleTypes[i], out mPLCExpModStruct.ConfModMessB);
                        // The first slot that fails stops the whole read: that slot is reset,
                        // later slots keep whatever they held before, and the caller gets false.
                        if (Errcode != ErrCodeEnum.OK || mPLCExpModStruct.ConfModMessB[0] == 0) {
                            onlineModules[i].InitStruct();
                            return false;
                        }

                        mPLCExpModStruct.ConfModMessB.CopyTo(onlineModules[i].ConfModMessB, 0);
                        // Byte 1 holds the kind plus one, as written by
                        // combSelModule_SelectedIndexChanged, so subtracting one gives the
                        // moduleNames index; moduleNames must already be filled by
                        // Init_combSelModule, which Load runs before any read is possible.
                        onlineModules[i].SetInfoStr(moduleNames[mPLCExpModStruct.ConfModMessB[1] - 1]);
                    } else {
                        // Slots whose type is zero or negative are reset, which LoadModuleTree
                        // then shows as having no module.
                        onlineModules[i].InitStruct();
                    }
                }
            } else {
                return false;
            }
            return true;
        }
        #endregion

        #region 写入设置
        /// <summary>
        /// 把模块数据写入模块, 参数直接写入模块支持的最大长度
        /// </summary>
        /// <param name="index">单元下标 注意模块类型不是从0开始而是从1开始</param>
        /// <returns>PLC通信错误码</returns>
        private ErrCodeEnum WriteModuleData(Byte index)
        {
            // Sends only the part of the slot buffer a kind accepts: one byte at offset 2 for the
            // basic kinds, four bytes 14 to 17 for the two bus kinds, eight bytes 26 to 33 for
            // V12, and eighty bytes 2 to 81 for UMS_Static. The same offsets are what the edit
            // handlers and the Load methods use.
            if (curModules[index].ConfModMessB == null) {
                return ErrCodeEnum.Common;
            }

            ErrCodeEnum errCode = ErrCodeEnum.OK;
            Byte[] data = new Byte[1];
            // The kind is stored one higher than its ModuleKind value; for example a V12 slot has
            // 17 in byte 1, and 17 - 1 = 16 selects the V12 case.
            switch ((ModuleKind)(curModules[index].ConfModMessB[1] - 1)) {
            case ModuleKind.MB02_S2:
            case ModuleKind.MB01_C16:
            case ModuleKind.MB01_H16:
            case ModuleKind.MO_04_N:
            case ModuleKind.MO_04_4_20mA:
            case ModuleKind.MI_04:
            case ModuleKind.MI_04_RS:
            case ModuleKind.MI_04_TS:
                data = new Byte[1];
                data[0] = curModules[index].ConfModMessB[2];
                break;
            case ModuleKind.Bus_MB01_R485:
            case ModuleKind.Bus_MB01_CAN:
                data = new Byte[4];
                data[0] = curModules[index].ConfModMessB[14];
                data[1] = curModules[index].ConfModMessB[15];
                data[2] = curModules[index].ConfModMessB[16];
                data[3] = curModules[index].ConfModMessB[17];
                break;
            case ModuleKind.V12:
                data = new Byte[8];
                Array.Copy(curModules[index].ConfModMessB, 26, data, 0, 8);
                break;
            case ModuleKind.UMS_Static:
                data = new Byte[80];

                Array.Copy(curModules[index].ConfModMessB, 2, data, 0, 80);
                break;
            }
            // The module number is the slot index plus one, the same one-based numbering used by
            // ReadModule; the length sent is whatever length the chosen case gave data.
            errCode = curPLC.Comms.WriteModule((Byte)(index + 1), data.Length, data);
            return errCode;
        }

        /// <summary>
        /// 把模块数据写入模块, 参数直接写入模块支持的最大长度
        /// </summary>
        /// <param name="index">单元下标 注意模块类型不是从0开始而是从1开始</param>
        /// <param name="buffer">模块数据</param>
        /// <returns>PLC通信错误码</returns>
        private ErrCodeEnum WriteModuleBuffer(Byte index, Byte[] buffer)
        {
            // Works like WriteModuleData but takes the kind and parameters from the given buffer;
            // the edit handlers pass tempModuleData here while monitoring so the module gets the
            // new value at once.
            if (buffer == null) {
                return ErrCodeEnum.Common;
            }

            ErrCodeEnum errCode = ErrCodeEnum.OK;
            Byte[] data = new Byte[1];
            // As in WriteModuleData, byte 1 of the buffer is the kind plus one, so the buffer must
            // carry a configured slot header for a case to match.
            switch ((ModuleKind)(buffer[1] - 1)) {
            case ModuleKind.MB02_S2:
            case ModuleKind.MB01_C16:
            case ModuleKind.MB01_H16:
            case ModuleKind.MO_04_N:
            case ModuleKind.MO_04_4_20mA:
            case ModuleKind.MI_04:
            case ModuleKind.MI_04_RS:
            case ModuleKind.MI_04_TS:
                data = new Byte[1];
                data[0] = buffer[2];
                break;
            case ModuleKind.Bus_MB01_R485:
            case ModuleKind.Bus_MB01_CAN:
                data = new Byte[4];
                data[0] = buffer[14];
                data[1] = buffer[15];
                data[2] = buffer[16];
                data[3] = buffer[17];
                break;
            case ModuleKind.V12:
                data = new Byte[8];
                Array.Copy(buffer, 26, data, 0, 8);
                break;
            case ModuleKind.UMS_Static:
                data = new Byte[80];

                Array.Copy(buffer, 2, data, 0, 80);
                break;
            }
            errCode = curPLC.Comms.WriteModule((Byte)(index + 1), data.Length, data);
            return errCode;
        }
        #endregion

        #region 组态界面事件
        /// <summary>
        /// 选择不同模块相匹配的组态
        /// </summary>
        /// <param name="sender">触发事件的变量</param>
        /// <param name="e">触发事件参数</param>
        private void combSelModule_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised both by the user and by code (SelectModule, btnClear, the Load path); the
            // counter makes the numeric ValueChanged handlers ignore the control updates done
            // while the page is filled, and each path below decrements it again.
            updatingCount++;

            // The cast relies on the combo holding its 17 items in ModuleKind order, as
            // Init_combSelModule adds them, so SelectedIndex equals the enum value; -1 and
            // UMS_Dynamic reach the default branch.
            switch ((ModuleKind)combSelModule.SelectedIndex) {
            case ModuleKind.MB02_S2:
            case ModuleKind.MB01_C16:
            case ModuleKind.MB01_H16:
            case ModuleKind.MO_04_N:
            case ModuleKind.MO_04_4_20mA:
            case ModuleKind.MI_08_voltage:
            case ModuleKind.MI_08_T:
            case ModuleKind.MI_04:
            case ModuleKind.MI_04_RS:
            case ModuleKind.MI_04_TS:
            case ModuleKind.MI_08_current:
            case ModuleKind.MB01_P16:

                // The group caption joins a protected prefix, the one-based slot number, a
                // separator and the chosen module value; the third node, index 2, is shown as 3.
                grbBasicModule.Text = ActivationGuard.GetProtectedString(56586) + (treeModules.SelectedNode.Index + 1) + ActivationGuard.GetProtectedString(706) + AppHelper.GetComboValue(combSelModule).ToString();
                // Byte 0 becomes the one-based slot number, which marks the slot as configured
                // (LoadBasicModule and the download check test it for zero), and byte 1 the kind
                // plus one; choosing MI_04 (11) on the third node writes 3 and 12.
                curModules[treeModules.SelectedNode.Index].ConfModMessB[0] = (Byte)(treeModules.SelectedNode.Index + 1);
                curModules[treeModules.SelectedNode.Index].ConfModMessB[1] = (Byte)(combSelModule.SelectedIndex + 1);
                break;

            case ModuleKind.Bus_MB01_R485:
            case ModuleKind.Bus_MB01_CAN:
                grbBusModule.Text = ActivationGuard.GetProtectedString(56586) + (treeModules.SelectedNode.Index + 1) + ActivationGuard.GetProtectedString(706) + AppHelper.GetComboValue(combSelModule).ToString();
                curModules[treeModules.SelectedNode.Index].ConfModMessB[0] = (Byte)(treeModules.SelectedNode.Index + 1);
                curModules[treeModules.SelectedNode.Index].ConfModMessB[1] = (Byte)(combSelModule.SelectedIndex + 1);
                break;

            case ModuleKind.UMS_Static:
                grbUmsStatic.Text = ActivationGuard.GetProtectedString(56586) + (treeModules.SelectedNode.Index + 1) + ActivationGuard.GetProtectedString(706) + AppHelper.GetComboValue(combSelModule).ToString();
                curModules[treeModules.SelectedNode.Index].ConfModMessB[0] = (Byte)(treeModules.SelectedNode.Index + 1);
                curModules[treeModules.SelectedNode.Index].ConfModMessB[1] = (Byte)(combSelModule.SelectedIndex + 1);
                break;

            case ModuleKind.V12:
                grbComPort.Text = ActivationGuard.GetProtectedString(56586) + (treeModules.SelectedNode.Index + 1) + ActivationGuard.GetProtectedString(706) + AppHelper.GetComboValue(combSelModule).ToString();
                curModules[treeModules.SelectedNode.Index].ConfModMessB[0] = (Byte)(treeModules.SelectedNode.Index + 1);
                curModules[treeModules.SelectedNode.Index].ConfModMessB[1] = (Byte)(combSelModule.SelectedIndex + 1);
                break;

            // Clearing the selection or choosing a kind without a page empties the slot: its
            // struct is reset, all group boxes are hidden and the node reads as having no module.
            default:
                HideConfigGroups();
                curModules[treeModules.SelectedNode.Index].InitStruct();
                treeModules.Nodes[treeModules.SelectedNode.Index].Text = ActivationGuard.GetProtectedString(56586) + (treeModules.SelectedNode.Index + 1) + ActivationGuard.GetProtectedString(706) + langText.NoModule;
                // The early return skips LoadModulePage, so the counter is decremented here to
                // keep it balanced.
                updatingCount--;
                return;
            }

            // The page is loaded from the bytes just written; SetInfoStr then records the chosen
            // value, which LoadModuleTree and SelectModule later read back to rebuild the node
            // text and reselect this item.
            LoadModulePage(treeModules.SelectedNode.Index, curModules);
            curModules[treeModules.SelectedNode.Index].SetInfoStr(AppHelper.GetComboValue(combSelModule).ToString());
            treeModules.Nodes[treeModules.SelectedNode.Index].Text = ActivationGuard.GetProtectedString(56586) + (treeModules.SelectedNode.Index + 1) + ActivationGuard.GetProtectedString(706) + AppHelper.GetComboValue(combSelModule).ToString();
            updatingCount--;
        }

        /// <summary>
        /// 点击组态模块节点
        /// </summary>
        /// <param name="sender">触发事件变量</param>
        /// <param name="e">触发事件变量</param>
        private void treeModules_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The counter covers the page reload started by SelectModule, so controls filled for
            // the clicked slot do not write into it.
            updatingCount++;
            treeModules.SelectedNode = e.Node;

            SelectModule(e.Node.Index, curModules);
            // Set after the page has been loaded, so the next monitor read targets the slot now
            // shown; SetUmsValue and CellEndEdit rely on the tree selection and monitorIndex
            // naming the same slot.
            monitorIndex = e.Node.Index;

            updatingCount--;
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// 窗体离开事件
        /// </summary>
        /// <param name="sender">触发事件变量</param>
        /// <param name="e">触发事件变量</param>
        private void ConfigModuleForm_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 窗口加载 初始化配置
        /// </summary>
        /// <param name="sender">触发加载变量</param>
        /// <param name="e">触发加载变量</param>
        private void ConfigModuleForm_Load(object sender, EventArgs e)
        {
            // The item list is static, so the file is deserialised once per process and reused by
            // every later Load and instance; DeserializeFromFile takes a ref object, hence the
            // round trip through items and the cast back.
            if (_WeihtModulClass == null)
            {
                _WeihtModulClass = new List<WeihtModulClass>();
                object items = _WeihtModulClass;
                AppHelper.DeserializeFromFile(ref items, AppHelper.GetNationPath() + ActivationGuard.GetProtectedString(56620), false);
                _WeihtModulClass = (List<WeihtModulClass>)items;
            }
            // Runs on every Load, rebuilding the grid rows from the item list and resetting their
            // values to the list's defaults.
            LoadUmsItems();
            // One-time setup per instance: group boxes are hidden and stacked, the online buffers
            // are emptied, the combo is filled, and the PLC's slots are copied in; isinit then
            // stays true for as long as the reused instance lives.
            if (!isinit)
            {
                HideConfigGroups();
                LayoutConfigGroups();

                for (Int32 i = 0; i < onlineModules.Length; i++)
                    onlineModules[i].InitStruct();
                CopyModules(curPLC.Data.PLCExpMod, curModules);

                // From here backupModules and curModules refer to the same array, so configuration
                // edits land in it directly; radConfig_Click returns to it after test mode by
                // assigning backupModules back to curModules.
                backupModules = curModules;

                // Must run before LoadModuleTree, because selecting the first node makes
                // SelectModule pick a combo item by name and the handler index moduleNames.
                Init_combSelModule();

                // Filling the tree selects node 0 and loads its page, so the form opens with the
                // first slot shown.
                LoadModuleTree(curModules);
                isinit = true;
            }

            // A form closed while in test mode is switched back to configuration mode on the next
            // showing, with the radio buttons and configuration controls restored.
            if (isTestMode) {
                isTestMode = false; 
                radConfig.Checked = true;
                lblSelModule.Visible = true;
                combSelModule.Visible = true;
                btnClear.Visible = true;
                SwitchTestMode(false);
            }

            // Every Load recopies the PLC's stored slots into the backup array, so edits that were
            // neither saved nor applied before the form closed are dropped. CopyModules replaces
            // elements in place, so curModules, which refers to the same array, sees them too.
            CopyModules(curPLC.Data.PLCExpMod, backupModules);

            curModules = backupModules;
            LoadModuleTree(curModules);
        }

        /// <summary>
        /// 拷贝模块类
        /// </summary>
        /// <param name="sourceArray">源数据类</param>
        /// <param name="destinationArray">目标数据类</param>
        private void CopyModules(PLCExpModStruct[] sourceArray, PLCExpModStruct[] destinationArray)
        {
            // Each destination element is replaced by the source element's Copy(), so the
            // destination array object stays the same and every field referring to it sees the new
            // values; the destination must be at least as long as the source.
            for (Int32 i = 0; i < sourceArray.Length; i++)
                destinationArray[i] = sourceArray[i].Copy();
        }

        #region 初始化ComboBox 选择模块下拉框项
        /// <summary>
        /// 初始化ComboBox 选择模块下拉框项
        /// </summary>
        public void Init_combSelModule()
        {
            #region 模块列表
            // Fills combSelModule with the 17 module kinds in ModuleKind order, each value and
            // name carrying a prefix that depends on the PLC version, and records each value in
            // moduleNames at the kind's index.
            ItemStruct item;
            Byte index = 0;

            string prefix = ActivationGuard.GetProtectedString(51866);
            // PLC versions without a case keep the prefix from key 51866; LANTETOR and VAPE share
            // one prefix.
            switch (AppHelper.PlcVersion())
            {
                case PLCVersionEnum.NorreLor:
                    prefix = ActivationGuard.GetProtectedString(10820);
                    break;
                case PLCVersionEnum.LANTETOR:
                case PLCVersionEnum.VAPE:
                    prefix = ActivationGuard.GetProtectedString(20036);
                    break;
                case PLCVersionEnum.EVLADEX:
                    prefix = ActivationGuard.GetProtectedString(51986);
                    break;
                case PLCVersionEnum.ZENVIRIX:
                    prefix = ActivationGuard.GetProtectedString(51962);
                    break;
            }
            // The list is cleared first so that a repeated call does not append a second set of
            // items and shift the index-to-kind mapping.
            combSelModule.Items.Clear();
            // Position 0, read as ModuleKind.MB02_S2; ItemStruct is a value type, so the same
            // local can be refilled and added again for each following entry.
            item.Value = prefix + ActivationGuard.GetProtectedString(74094);
            item.Name = prefix + ActivationGuard.GetProtectedString(56226);
            combSelModule.Items.Add(item);

            // index is a Byte counter that tracks the combo position, so moduleNames[0] to
            // moduleNames[16] line up with the items added.
            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 1, read by the handlers as ModuleKind.MB01_C16.
            item.Value = prefix + ActivationGuard.GetProtectedString(74132);
            item.Name = prefix + ActivationGuard.GetProtectedString(56248);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 2, read as ModuleKind.MB01_H16.
            item.Value = prefix + ActivationGuard.GetProtectedString(74170);
            item.Name = prefix + ActivationGuard.GetProtectedString(56270);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 3, read as ModuleKind.Bus_MB01_R485.
            item.Value = prefix + ActivationGuard.GetProtectedString(74208);
            item.Name = prefix + ActivationGuard.GetProtectedString(56292);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 4, read as ModuleKind.MO_04_N.
            item.Value = prefix + ActivationGuard.GetProtectedString(74246);
            item.Name = prefix + ActivationGuard.GetProtectedString(56318);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 5, read as ModuleKind.MO_04_4_20mA.
            item.Value = prefix + ActivationGuard.GetProtectedString(74284);
            item.Name = prefix + ActivationGuard.GetProtectedString(56336);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 6, read as ModuleKind.MI_08_voltage.
            item.Value = prefix + ActivationGuard.GetProtectedString(74322);
            item.Name = prefix + ActivationGuard.GetProtectedString(56354);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 7, read as ModuleKind.MI_08_T.
            item.Value = prefix + ActivationGuard.GetProtectedString(74360);
            item.Name = prefix + ActivationGuard.GetProtectedString(56372);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 8, read as ModuleKind.UMS_Static, the kind edited in the gridUms table.
            item.Value = prefix + ActivationGuard.GetProtectedString(74398);
            item.Name = prefix + ActivationGuard.GetProtectedString(56390);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 9, read as ModuleKind.UMS_Dynamic, which has no page and so empties the
            // slot in combSelModule_SelectedIndexChanged.
            item.Value = prefix + ActivationGuard.GetProtectedString(74436);
            item.Name = prefix + ActivationGuard.GetProtectedString(56406);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 10, read as ModuleKind.Bus_MB01_CAN.
            item.Value = prefix + ActivationGuard.GetProtectedString(74474);
            item.Name = prefix + ActivationGuard.GetProtectedString(56432);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 11, read as ModuleKind.MI_04.
            item.Value = prefix + ActivationGuard.GetProtectedString(74512);
            item.Name = prefix + ActivationGuard.GetProtectedString(56458);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 12, read as ModuleKind.MI_04_RS.
            item.Value = prefix + ActivationGuard.GetProtectedString(74550);
            item.Name = prefix + ActivationGuard.GetProtectedString(56480);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 13, read as ModuleKind.MI_04_TS.
            item.Value = prefix + ActivationGuard.GetProtectedString(74588);
            item.Name = prefix + ActivationGuard.GetProtectedString(56502);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 14, read as ModuleKind.MI_08_current.
            item.Value = prefix + ActivationGuard.GetProtectedString(74626);
            item.Name = prefix + ActivationGuard.GetProtectedString(56524);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 15, read as ModuleKind.MB01_P16.
            item.Value = prefix + ActivationGuard.GetProtectedString(74664);
            item.Name = prefix + ActivationGuard.GetProtectedString(56542);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            index += 1;

            // Position 16, read as ModuleKind.V12; index is 16 here and is not advanced, so
            // moduleNames is exactly filled.
            item.Value = prefix + ActivationGuard.GetProtectedString(74702);
            item.Name = prefix + ActivationGuard.GetProtectedString(56560);
            combSelModule.Items.Add(item);

            moduleNames[index] = item.Value.ToString();
            #endregion
        }
        #endregion

        /// <summary>
        /// 加载组态树
        /// </summary>
        /// <param name="modules">数据源</param>
        private void LoadModuleTree(PLCExpModStruct[] modules)
        {
            // Rebuilds the tree with one node per slot and then loads the page of the first node.
            if (modules == null)
                return;

            // Nodes are added in slot order, so Nodes[i] is the node just added and node Index
            // equals slot index; the key is built from protected strings and the zero-based i,
            // while the text shows i + 1.
            treeModules.Nodes.Clear();
            String _ModeInfostr;
            for (int i = 0; i < modules.Length; i++)
            {
                // An empty info string means the slot holds no module, as set by InitStruct or the
                // empty branch of combSelModule_SelectedIndexChanged.
                _ModeInfostr = modules[i].GetInfoStr();
                if (_ModeInfostr != "")
                {
                    treeModules.Nodes.Add(ActivationGuard.GetProtectedString(56586) + i + ActivationGuard.GetProtectedString(74740) + i, langText.NoModule);
                    treeModules.Nodes[i].Text = ActivationGuard.GetProtectedString(56586) + (i + 1) + ActivationGuard.GetProtectedString(706) + _ModeInfostr;
                }
                else
                {
                    // In configuration mode every empty slot still gets a node so it can be
                    // configured. In test mode the tree ends at the first empty slot: with slots 0
                    // and 1 read and slot 2 empty, nodes 1 and 2 appear and the method returns,
                    // without selecting a node or loading a page. If slot 0 itself is empty, one
                    // "no module" node is shown.
                    if (isTestMode == false)
                    {
                        treeModules.Nodes.Add(ActivationGuard.GetProtectedString(56586) + i + ActivationGuard.GetProtectedString(74740) + i, langText.NoModule);
                        treeModules.Nodes[i].Text = ActivationGuard.GetProtectedString(56586) + (i + 1) + ActivationGuard.GetProtectedString(706) + langText.NoModule;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            treeModules.Nodes.Add(ActivationGuard.GetProtectedString(56586) + i + ActivationGuard.GetProtectedString(74740) + i, langText.NoModule);
                            treeModules.Nodes[i].Text = ActivationGuard.GetProtectedString(56586) + (i + 1) + ActivationGuard.GetProtectedString(706) + langText.NoModule;
                        }

                        return;
                    }
                }
            }

            // An empty tree (possible only through the test-mode return above) leaves nothing
            // selected; otherwise node 0 is selected and its page loaded.
            if (treeModules.Nodes.Count > 0) {
                treeModules.SelectedNode = treeModules.Nodes[0];
            }
            else {
                return;
            }

            SelectModule(treeModules.SelectedNode.Index, modules);
        }

        /// <summary>
        /// 根据当前选中模块单元编号和模块数据加载配置界面
        /// </summary>
        /// <param name="index">当前选中单元</param>
        /// <param name="modules">模块缓冲数据</param>
        private void SelectModule(int index, PLCExpModStruct[] modules)
        {
            // Hides the pages first, so a slot without a module, or one whose reselection changes
            // nothing, leaves no stale page visible.
            HideConfigGroups();

            String _PLCExpMod;
            // Out-of-range indexes and a null array are ignored, leaving all pages hidden.
            if (modules != null && index < modules.Length)
            {
                _PLCExpMod = modules[index].GetInfoStr();
                if (_PLCExpMod != "")
                {
                    // If the combo shows a different item, selecting the slot's item raises
                    // SelectedIndexChanged, which rewrites bytes 0 and 1 of curModules and loads
                    // the page. If it already shows that item, no event would fire, so the page is
                    // loaded directly.
                    if (combSelModule.SelectedItem != null)
                    {
                        if (((ItemStruct)combSelModule.SelectedItem).Name != _PLCExpMod)
                        {
                            AppHelper.SelectComboItem(combSelModule, _PLCExpMod);
                        }
                        else
                        {
                            LoadModulePage(index, modules);
                        }
                    }
                    else
                    {
                        AppHelper.SelectComboItem(combSelModule, _PLCExpMod);
                    }
                }
                else
                {
                    // For an empty slot the combo is cleared; when it had a selection, this raises
                    // the handler's default branch, which resets that slot in curModules and marks
                    // its node as empty.
                    combSelModule.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// 加载模块配置窗口
        /// </summary>
        /// <param name="index">当前选中节点</param>
        /// <param name="modules">PLC扩展模块数据</param>
        private void LoadModulePage(int index, PLCExpModStruct[] modules)
        {
            // Picks the page from the combo's current kind, not from the slot's byte 1, so the
            // combo must already show this slot's kind; V12 is filled by LoadBusModule's V12
            // branch but shown in grbComPort.
            updatingCount++;

            HideConfigGroups();

            // UMS_Dynamic and an empty selection match no case, so every page stays hidden.
            switch ((ModuleKind)combSelModule.SelectedIndex)
            {
                case ModuleKind.MB02_S2:
                case ModuleKind.MB01_C16:
                case ModuleKind.MB01_H16:
                case ModuleKind.MO_04_N:
                case ModuleKind.MO_04_4_20mA:
                case ModuleKind.MI_08_voltage:
                case ModuleKind.MI_08_T:
                case ModuleKind.MI_04:
                case ModuleKind.MI_04_RS:
                case ModuleKind.MI_04_TS:
                case ModuleKind.MI_08_current:
                case ModuleKind.MB01_P16:
                    LoadBasicModule(index, modules);
                    ShowConfigGroup(grbBasicModule);
                    break;
                case ModuleKind.Bus_MB01_R485:
                case ModuleKind.Bus_MB01_CAN:
                    LoadBusModule(index, modules);
                    ShowConfigGroup(grbBusModule);
                    break;
                case ModuleKind.UMS_Static:
                    LoadUmsStatic(index, modules);
                    ShowConfigGroup(grbUmsStatic);
                    break;
                case ModuleKind.V12:
                    LoadBusModule(index, modules);
                    ShowConfigGroup(grbComPort);
                    break;
            }

            updatingCount--;
        }

        /// <summary>
        /// 监控加载窗口数据
        /// </summary>
        /// <param name="index">当前监控单元</param>
        /// <param name="modules">模块数据</param>
        private void RefreshMonitorPage(int index, PLCExpModStruct[] modules)
        {
            // Runs on the UI thread via Invoke. After more than two failures in a row monitoring
            // is switched off, the button turns red and the worker is stopped; the page below is
            // still refreshed with the last good data.
            if (monitorErrorCount > 2) {
                monitorErrorCount = 0;
                IsMonitor = false;
                btnMonitor.BackColor = Color.Red;
                monitorThread.Stop();
            }
            updatingCount++;
            // Same dispatch as LoadModulePage but without hiding or showing pages, so only the
            // values on the visible page change; the counter keeps the refilled controls from
            // writing back or sending to the module.
            switch ((ModuleKind)combSelModule.SelectedIndex) {
                case ModuleKind.MB02_S2:
                case ModuleKind.MB01_C16:
                case ModuleKind.MB01_H16:
                case ModuleKind.MO_04_N:
                case ModuleKind.MO_04_4_20mA:
                case ModuleKind.MI_08_voltage:
                case ModuleKind.MI_08_T:
                case ModuleKind.MI_04:
                case ModuleKind.MI_04_RS:
                case ModuleKind.MI_04_TS:
                case ModuleKind.MI_08_current:
                case ModuleKind.MB01_P16:
                    LoadBasicModule(index, modules);
                    break;
                case ModuleKind.Bus_MB01_R485:
                case ModuleKind.Bus_MB01_CAN:
                    LoadBusModule(index, modules);
                    break;
                case ModuleKind.UMS_Static:
                    LoadUmsStatic(index, modules);
                    break;
                case ModuleKind.V12:
                    LoadBusModule(index, modules);
                    break;
            }
            updatingCount--;
        }

        /// <summary>
        /// 限制取值范围
        /// </summary>
        /// <param name="numeric">数值控件</param>
        /// <param name="value">数据的值</param>
        private void SetNumericValue(NumericUpDown numeric, Byte value)
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to Maximum,
            // so stored bytes are clamped; with a Maximum of 100, a byte of 200 shows as 100 while
            // the buffer keeps 200 until the user edits the control.
            if (value < numeric.Minimum)
                numeric.Value = numeric.Minimum;
            else if (value > numeric.Maximum)
                numeric.Value = numeric.Maximum;
            else
                numeric.Value = value;
        }

        /// <summary>
        /// 加载基础输出输入模块
        /// </summary>
        /// <param name="index">当前节点</param>
        /// <param name="modules">模块数据</param>
        private void LoadBasicModule(int index, PLCExpModStruct[] modules)
        {
            // Nothing is filled for a missing buffer or a slot whose byte 0 is zero, that is, one
            // never given a kind by combSelModule_SelectedIndexChanged.
            if (modules[index].ConfModMessB == null)
                return;

            if (modules[index].ConfModMessB[0] == 0)
                return;

            // All basic-page controls are made visible first because the cases below hide the
            // parts their kind lacks, and a previously shown kind may have hidden them.
            nudParam.Visible = true;
            lblParam.Visible = true;
            lblParamTail.Visible = true;
            lblOutputTitle.Visible = true;
            lblOutputBits.Visible = true;
            lblInputTitle.Visible = true;
            lblInputBits.Visible = true;
            switch ((ModuleKind)combSelModule.SelectedIndex) {
                case ModuleKind.MB02_S2:
                case ModuleKind.MI_04:
                    // Byte 2 is the single parameter sent by WriteModuleData; bytes 3 and 4 are
                    // shown as the low four output and input bits, each followed by its address
                    // range.
                    SetNumericValue(nudParam, modules[index].ConfModMessB[2]);
                    lblOutputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[3], 2), 4);
                    lblOutputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 0);
                    lblInputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[4], 2), 4);
                    lblInputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 1);
                    break;
                case ModuleKind.MB01_C16:
                case ModuleKind.MI_04_RS:
                    SetNumericValue(nudParam, modules[index].ConfModMessB[2]);
                    // Same layout as above, but all eight bits of bytes 3 and 4 are shown.
                    lblOutputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[3], 2), 8);
                    lblOutputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 0);
                    lblInputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[4], 2), 8);
                    lblInputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 1);
                    break;
                case ModuleKind.MB01_H16:
                case ModuleKind.MI_04_TS:
                    // Two bytes per direction: output from bytes 3 and 4 and input from bytes 5
                    // and 6, each pair joined by the separator from key 706.
                    SetNumericValue(nudParam, modules[index].ConfModMessB[2]);
                    lblOutputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[3], 2), 8);
                    lblOutputBits.Text += ActivationGuard.GetProtectedString(706) + FormatBinString(Convert.ToString(modules[index].ConfModMessB[4], 2), 8);
                    lblOutputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 0);
                    lblInputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[5], 2), 8);
                    lblInputBits.Text += ActivationGuard.GetProtectedString(706) + FormatBinString(Convert.ToString(modules[index].ConfModMessB[6], 2), 8);
                    lblInputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 1);
                    break;
                // An output-only kind: the input title and bits are hidden and only byte 3 is
                // shown.
                case ModuleKind.MO_04_N:
                    SetNumericValue(nudParam, modules[index].ConfModMessB[2]);
                    lblOutputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[3], 2), 8);
                    lblOutputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 0);
                    lblInputTitle.Visible = false;
                    lblInputBits.Visible = false;
                    break;
                // Output-only with two output bytes, 3 and 4, and no input line.
                case ModuleKind.MO_04_4_20mA:
                    SetNumericValue(nudParam, modules[index].ConfModMessB[2]);
                    lblOutputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[3], 2), 8);
                    lblOutputBits.Text += ActivationGuard.GetProtectedString(706) + FormatBinString(Convert.ToString(modules[index].ConfModMessB[4], 2), 8);
                    lblOutputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 0);
                    lblInputTitle.Visible = false;
                    lblInputBits.Visible = false;
                    break;
                // An input-only kind without a parameter: the parameter and output controls are
                // hidden, and the input bits come from byte 2.
                case ModuleKind.MI_08_voltage:
                case ModuleKind.MI_08_current:
                    btnReadModule.Visible = false;
                    nudParam.Visible = false;
                    lblParam.Visible = false;
                    lblParamTail.Visible = false;
                    lblOutputTitle.Visible = false;
                    lblOutputBits.Visible = false;
                    lblInputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[2], 2), 8);
                    lblInputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 1);
                    break;
                // Input-only with two input bytes, 2 and 3, and no parameter or output line.
                case ModuleKind.MI_08_T:
                case ModuleKind.MB01_P16:
                    btnReadModule.Visible = false;
                    nudParam.Visible = false;
                    lblParam.Visible = false;
                    lblParamTail.Visible = false;
                    lblOutputTitle.Visible = false;
                    lblOutputBits.Visible = false;
                    lblInputBits.Text = FormatBinString(Convert.ToString(modules[index].ConfModMessB[2], 2), 8);
                    lblInputBits.Text += ActivationGuard.GetProtectedString(706) + FormatBinString(Convert.ToString(modules[index].ConfModMessB[3], 2), 8);
                    lblInputBits.Text += ActivationGuard.GetProtectedString(8002) + GetAddressRange(index, 1);
                    break;
            }
        }

        /// <summary>
        /// 将二进制转换成8位字符显示format
        /// </summary>
        /// <param name="s">传入的字符串</param>
        /// <param name="plen">4代表只显示低4位 其他代表显示一个字节的数据</param>
        /// <returns>8位字节显示数据</returns>
        public static string FormatBinString(String s, Byte plen)
        {
            // Pads the binary text on the left to eight entries with the string from key 6402,
            // then reads the characters from the end, so bit 0 comes first. The index arithmetic
            // needs that string to be one character, making s exactly eight characters;
            // Convert.ToString(5, 2) gives "101", and the result starts 1, 0, 1, ordered bit 0
            // upward.
            Int32 len = s.Length;
            for (Int32 i = len; i < 8; i++)
            {
                s = ActivationGuard.GetProtectedString(6402) + s;
            }
            Char[] binary = s.ToCharArray();

            // Concatenating onto a null string in C# treats the null as empty, so s can be rebuilt
            // from nothing here.
            s = null;
            // With plen 4 only positions 7 to 4, bits 0 to 3, are kept; any other value keeps all
            // eight bits.
            if (plen == 4)
            {
                for (Int32 i = 7; i > 3; i -= 1)
                {
                    s = s + binary[i].ToString();
                }
            }
            else
            {
                for (Int32 i = 7; i >= 0; i -= 1)
                {
                    s = s + binary[i].ToString();
                }
            }
            return s;
        }

        /// <summary>
        /// 返回匹配的数字量地址字符串
        /// </summary>
        /// <param name="index">当前编号</param>
        /// <param name="kind">0代表数字量输出 1代表数字量输入</param>
        /// <returns>匹配的数字量地址字符串</returns>
        private string GetAddressRange(Int32 index, Byte kind)
        {
            // Works out the address text for slot index by walking slots 0 to index in curModules,
            // not in the page's array, and giving each its range in turn. Output addresses (_DB00)
            // and input addresses (_DB10) both start at 100 and advance by 10 or 20 per module.
            // The cases use byte 1, the kind plus one.
            String[] _DBInfo = new String[2];
            Int32 _DB00 = 100; Int32 _DB10 = 100;
            Int32 _DB20 = 100; Int32 _DB30 = 100;

            for (Int32 i = 0; i <= index; i++)
            {
                // Slot 0 MB01_H16 (byte 3) and slot 1 MB02_S2 (byte 1), for index 1: slot 0 gets
                // 100 to 117 and moves both counters to 120, then slot 1 gets 120 to 123, which is
                // returned. Every slot up to index must have a buffer.
                switch (curModules[i].ConfModMessB[1])
                {
                    // An empty slot clears both texts, so when the walk ends on an empty slot the
                    // result is empty.
                    case 0:
                        _DBInfo[0] = "";
                        _DBInfo[1] = "";
                        break;
                    // MB02_S2 and MI_04: four points per direction (start to start + 3), yet each
                    // counter moves on by 10.
                    case 1:
                    case 12:
                        _DB20 = _DB00 + 3;
                        _DB30 = _DB10 + 3;
                        _DBInfo[0] = ActivationGuard.GetProtectedString(15106) + _DB00.ToString() + ActivationGuard.GetProtectedString(56592) + _DB20.ToString();
                        _DBInfo[1] = ActivationGuard.GetProtectedString(19936) + _DB10.ToString() + ActivationGuard.GetProtectedString(56600) + _DB30.ToString();

                        _DB00 += 10; _DB10 += 10;                        
                        break;
                    // MB01_C16 and MI_04_RS: eight points per direction (start + 7), counters
                    // advance by 10.
                    case 2:
                    case 13:
                        _DB20 = _DB00 + 7;
                        _DB30 = _DB10 + 7;
                        _DBInfo[0] = ActivationGuard.GetProtectedString(15106) + _DB00.ToString() + ActivationGuard.GetProtectedString(56592) + _DB20.ToString();
                        _DBInfo[1] = ActivationGuard.GetProtectedString(19936) + _DB10.ToString() + ActivationGuard.GetProtectedString(56600) + _DB30.ToString();

                        _DB00 += 10; _DB10 += 10;                        
                        break;
                    // MB01_H16 and MI_04_TS: sixteen points shown as start to start + 17, counters
                    // advance by 20.
                    case 3:
                    case 14:
                        _DB20 = _DB00 + 17;
                        _DB30 = _DB10 + 17;
                        _DBInfo[0] = ActivationGuard.GetProtectedString(15106) + _DB00.ToString() + ActivationGuard.GetProtectedString(56592) + _DB20.ToString();
                        _DBInfo[1] = ActivationGuard.GetProtectedString(19936) + _DB10.ToString() + ActivationGuard.GetProtectedString(56600) + _DB30.ToString();

                        _DB00 += 20; _DB10 += 20;                        
                        break;
                    // MO_04_N: output only, start + 7, only the output counter advances.
                    case 5:
                        _DB20 = _DB00 + 7;
                        _DBInfo[0] = ActivationGuard.GetProtectedString(15106) + _DB00.ToString() + ActivationGuard.GetProtectedString(56592) + _DB20.ToString();

                        _DB00 += 10;
                        break;
                    // MO_04_4_20mA: output only, start + 17, output counter advances by 20.
                    case 6:
                        _DB20 = _DB00 + 17;
                        _DBInfo[0] = ActivationGuard.GetProtectedString(15106) + _DB00.ToString() + ActivationGuard.GetProtectedString(56592) + _DB20.ToString();

                        _DB00 += 20;
                        break;
                    // MI_08_voltage and MI_08_current: input only, start + 7, only the input
                    // counter advances.
                    case 7:
                    case 15:
                        _DB30 = _DB10 + 7;
                        _DBInfo[1] = ActivationGuard.GetProtectedString(19936) + _DB10.ToString() + ActivationGuard.GetProtectedString(56600) + _DB30.ToString();

                        _DB10 += 10;
                        break;
                    // MI_08_T and MB01_P16: input only, start + 17, input counter advances by 20.
                    // Bus, UMS and V12 slots match no case and move neither counter; their text
                    // stays that of an earlier slot, or null, which concatenates as empty.
                    case 8:
                    case 16:
                        _DB30 = _DB10 + 17;
                        _DBInfo[1] = ActivationGuard.GetProtectedString(19936) + _DB10.ToString() + ActivationGuard.GetProtectedString(56600) + _DB30.ToString();

                        _DB10 += 20;
                        break;
                }
            }
            return _DBInfo[kind];
        }

        /// <summary>
        /// 加载总线监控组态
        /// </summary>
        /// <param name="index">当前节点</param>
        /// <param name="modules">模块数据</param>
        private void LoadBusModule(int index, PLCExpModStruct[] modules)
        {
            // Fills the bus page for the two bus kinds and the grbComPort page for V12; its own
            // counter increment nests with the caller's, so the total drops back to the caller's
            // level on exit.
            if (modules[index].ConfModMessB == null)
                return;

            updatingCount++;
            switch ((ModuleKind)combSelModule.SelectedIndex) {
                case ModuleKind.Bus_MB01_R485:
                    // Label texts are switched to the RS485 wording by replacing the key 14366 and
                    // 74758 substrings with 14318 and 74766 (74774 with 74782 for the info
                    // labels); the CAN branch does the reverse, so the labels follow the kind
                    // whichever wording was shown before.
                    lblBus1.Text = lblBus1.Text.Replace(ActivationGuard.GetProtectedString(14366), ActivationGuard.GetProtectedString(14318)).Replace(ActivationGuard.GetProtectedString(74758), ActivationGuard.GetProtectedString(74766));
                    lblBus2.Text = lblBus2.Text.Replace(ActivationGuard.GetProtectedString(14366), ActivationGuard.GetProtectedString(14318)).Replace(ActivationGuard.GetProtectedString(74758), ActivationGuard.GetProtectedString(74766));
                    lblBus3.Text = lblBus3.Text.Replace(ActivationGuard.GetProtectedString(14366), ActivationGuard.GetProtectedString(14318)).Replace(ActivationGuard.GetProtectedString(74758), ActivationGuard.GetProtectedString(74766));
                    lblBus4.Text = lblBus4.Text.Replace(ActivationGuard.GetProtectedString(14366), ActivationGuard.GetProtectedString(14318)).Replace(ActivationGuard.GetProtectedString(74758), ActivationGuard.GetProtectedString(74766));
                    lblBusInfo1.Text = lblBusInfo1.Text.Replace(ActivationGuard.GetProtectedString(14366), ActivationGuard.GetProtectedString(14318)).Replace(ActivationGuard.GetProtectedString(74774), ActivationGuard.GetProtectedString(74782));
                    lblBusInfo2.Text = lblBusInfo2.Text.Replace(ActivationGuard.GetProtectedString(14366), ActivationGuard.GetProtectedString(14318)).Replace(ActivationGuard.GetProtectedString(74774), ActivationGuard.GetProtectedString(74782));
                    // Bytes 14 to 17 are the four bytes WriteModuleData sends for bus kinds and
                    // nudBus_ValueChanged writes back.
                    SetNumericValue(nudBus1, modules[index].ConfModMessB[14]);
                    SetNumericValue(nudBus2, modules[index].ConfModMessB[15]);
                    SetNumericValue(nudBus3, modules[index].ConfModMessB[16]);
                    SetNumericValue(nudBus4, modules[index].ConfModMessB[17]);
                    // Only two info labels are used by the bus kinds, so the third and fourth stay
                    // hidden.
                    lblBusInfo3.Visible = false;
                    lblBusInfo4.Visible = false;
                    break;
                case ModuleKind.Bus_MB01_CAN:
                    lblBus1.Text = lblBus1.Text.Replace(ActivationGuard.GetProtectedString(14318), ActivationGuard.GetProtectedString(14366)).Replace(ActivationGuard.GetProtectedString(74766), ActivationGuard.GetProtectedString(74758));
                    lblBus2.Text = lblBus2.Text.Replace(ActivationGuard.GetProtectedString(14318), ActivationGuard.GetProtectedString(14366)).Replace(ActivationGuard.GetProtectedString(74766), ActivationGuard.GetProtectedString(74758));
                    lblBus3.Text = lblBus3.Text.Replace(ActivationGuard.GetProtectedString(14318), ActivationGuard.GetProtectedString(14366)).Replace(ActivationGuard.GetProtectedString(74766), ActivationGuard.GetProtectedString(74758));
                    lblBus4.Text = lblBus4.Text.Replace(ActivationGuard.GetProtectedString(14318), ActivationGuard.GetProtectedString(14366)).Replace(ActivationGuard.GetProtectedString(74766), ActivationGuard.GetProtectedString(74758));
                    lblBusInfo1.Text = lblBusInfo1.Text.Replace(ActivationGuard.GetProtectedString(14318), ActivationGuard.GetProtectedString(14366)).Replace(ActivationGuard.GetProtectedString(74782), ActivationGuard.GetProtectedString(74774));
                    lblBusInfo2.Text = lblBusInfo2.Text.Replace(ActivationGuard.GetProtectedString(14318), ActivationGuard.GetProtectedString(14366)).Replace(ActivationGuard.GetProtectedString(74782), ActivationGuard.GetProtectedString(74774));
                    SetNumericValue(nudBus1, modules[index].ConfModMessB[14]);
                    SetNumericValue(nudBus2, modules[index].ConfModMessB[15]);
                    SetNumericValue(nudBus3, modules[index].ConfModMessB[16]);
                    SetNumericValue(nudBus4, modules[index].ConfModMessB[17]);
                    lblBusInfo3.Visible = false;
                    lblBusInfo4.Visible = false;
                    break;
                case ModuleKind.V12:
                    // Bytes 26 to 33 are the eight bytes WriteModuleData sends for V12 and
                    // nudAddr_ValueChanged writes back.
                    SetNumericValue(nudAddr1, modules[index].ConfModMessB[26]);
                    SetNumericValue(nudAddr2, modules[index].ConfModMessB[27]);
                    SetNumericValue(nudAddr3, modules[index].ConfModMessB[28]);
                    SetNumericValue(nudAddr4, modules[index].ConfModMessB[29]);
                    SetNumericValue(nudAddr5, modules[index].ConfModMessB[30]);
                    SetNumericValue(nudAddr6, modules[index].ConfModMessB[31]);
                    SetNumericValue(nudAddr7, modules[index].ConfModMessB[32]);
                    SetNumericValue(nudAddr8, modules[index].ConfModMessB[33]);
                    // Bytes 2 to 25 hold twelve 16-bit values, low byte first: bytes 2 = 0x10 and
                    // 3 = 0x27 give 0x2710, shown as 10000.
                    txtInfoStart.Text = ((UInt16)(modules[index].ConfModMessB[3] << 8 | modules[index].ConfModMessB[2])).ToString();
                    txtRecZcdLen.Text = ((UInt16)(modules[index].ConfModMessB[5] << 8 | modules[index].ConfModMessB[4])).ToString();
                    txtRecTimeOut.Text = ((UInt16)(modules[index].ConfModMessB[7] << 8 | modules[index].ConfModMessB[6])).ToString();
                    txtRecInit.Text = ((UInt16)(modules[index].ConfModMessB[9] << 8 | modules[index].ConfModMessB[8])).ToString();
                    txtConfigAddr.Text = ((UInt16)(modules[index].ConfModMessB[11] << 8 | modules[index].ConfModMessB[10])).ToString();
                    txtGSaveAddr.Text = ((UInt16)(modules[index].ConfModMessB[13] << 8 | modules[index].ConfModMessB[12])).ToString();
                    txtSSaveAddr.Text = ((UInt16)(modules[index].ConfModMessB[15] << 8 | modules[index].ConfModMessB[14])).ToString();
                    txtCSaveAddr.Text = ((UInt16)(modules[index].ConfModMessB[17] << 8 | modules[index].ConfModMessB[16])).ToString();
                    txtBaudrate.Text = ((UInt16)(modules[index].ConfModMessB[19] << 8 | modules[index].ConfModMessB[18])).ToString();
                    txtStopBits.Text = ((UInt16)(modules[index].ConfModMessB[21] << 8 | modules[index].ConfModMessB[20])).ToString();
                    txtParity.Text = ((UInt16)(modules[index].ConfModMessB[23] << 8 | modules[index].ConfModMessB[22])).ToString();
                    txtDataBits.Text = ((UInt16)(modules[index].ConfModMessB[25] << 8 | modules[index].ConfModMessB[24])).ToString();
                    break;
            }
            updatingCount--;
        }

        /// <summary>
        /// 加载静态通用组态
        /// </summary>
        /// <param name="index">当前节点</param>
        /// <param name="modules">模块数据</param>
        private void LoadUmsStatic(int index, PLCExpModStruct[] modules)
        {
            // Fills the value column of gridUms from the slot buffer, one grid row per item in
            // _WeihtModulClass; indexing item 0 below requires that list to be non-empty.
            if (modules[index].ConfModMessB == null)
                return;

            updatingCount++;

            WeihtModulClass _Proj = _WeihtModulClass[0];

            // Values start at byte 2, after the slot and kind bytes, the same start
            // WriteModuleData uses for its 80 UMS bytes. Each row uses 2 or 4 bytes by its
            // DataType; rows of other types take no bytes and their cell is left unchanged.
            // SetUmsValue computes offsets by the same rule.
            short _data = 2;
            switch ((ModuleKind)combSelModule.SelectedIndex) {
                case ModuleKind.UMS_Static:
                    for (int i = 0; i < _WeihtModulClass.Count; i++) {
                        _Proj = _WeihtModulClass[i];

                        if (_Proj.DataType == DataTypeEnum.Bit16Unsigned) {
                            // Two bytes, low first: bytes 0xE8 and 0x03 give 0x03E8, shown as
                            // 1000.
                            gridUms[1, i].Value = (UInt16)(modules[index].ConfModMessB[_data + 1] << 8 | modules[index].ConfModMessB[_data]);
                            _data += 2;
                        } else if (_Proj.DataType == DataTypeEnum.Bit32Signed) {
                            // Four bytes, lowest first, assembled as a signed 32-bit value, so a
                            // top byte of 0x80 or above gives a negative number.
                            gridUms[1, i].Value = (modules[index].ConfModMessB[_data + 3] << 24 | modules[index].ConfModMessB[_data + 2] << 16 | modules[index].ConfModMessB[_data + 1] << 8 | modules[index].ConfModMessB[_data]);
                            _data += 4;
                        } else if (_Proj.DataType == DataTypeEnum.Float32) {
                            // The four bytes are read as an integer and their bits reinterpreted
                            // as an IEEE 754 single; bytes 00 00 80 3F give 0x3F800000, which is
                            // 1.0.
                            Int32 _intval = modules[index].ConfModMessB[_data + 3] << 24 | modules[index].ConfModMessB[_data + 2] << 16 | modules[index].ConfModMessB[_data + 1] << 8 | modules[index].ConfModMessB[_data];
                            unsafe {
                                Single _floatval = *(Single*)&_intval;
                                gridUms[1, i].Value = _floatval;
                            }
                            _data += 4;
                        }
                    }
                    break;
                // This method is reached only with UMS_Static from the dispatch methods, so this
                // case does nothing.
                case ModuleKind.UMS_Dynamic:
                    break;
            }
            updatingCount--;
        }

        #region 次级组态界面调用
        /// <summary>
        /// 从手动切换到默认组态项需要取消以前的选择
        /// </summary>
        /// <param name="sender">触发事件源</param>
        /// <param name="e">触发事件源</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing the combo raises its SelectedIndexChanged default branch, which resets the
            // selected slot and marks its node as having no module.
            if (treeModules.SelectedNode != null && treeModules.SelectedNode.Index != -1) {
                combSelModule.SelectedIndex = -1;
            }
        }

        #endregion

        #region 上/下载
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="sender">触发事件源</param>
        /// <param name="e">触发事件源</param>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Sends the working data of the selected slot to its module; the index is shifted to
            // one-based and back, so WriteModuleData gets the zero-based slot.
            ErrCodeEnum _ReVal = ErrCodeEnum.OK;
            if (treeModules.SelectedNode == null)
                return;

            Byte _Index = (Byte)(treeModules.SelectedNode.Index + 1);

            _ReVal = WriteModuleData((Byte)(_Index - 1));

            if (_ReVal == ErrCodeEnum.OK)
            {
                MessageBox.Show(langText.WriteSuccess);
            }
            else
            {
                MessageBox.Show(langText.WriteFailed);
            }
        }

        /// <summary>
        /// 点击确定保存配置
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The button is visible in test mode only, where curModules is onlineModules, so this
            // stores the modules read from the PLC as both the PLC's configuration and the
            // configuration-mode data, which radConfig_Click then shows.
            CopyModules(curModules, curPLC.Data.PLCExpMod);
            CopyModules(curModules, backupModules);

            // Flags the project as changed for the module configuration, so the save logic
            // elsewhere knows there is data to keep.
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.ConfModMessB, true);
        }

        /// <summary>
        /// 点击取消按键
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing keeps no edits by itself: the next Load recopies the PLC's stored slots into
            // the working array.
            Close();
        }

        /// <summary>
        /// 保存到PLC的扩展模块数据并关闭窗口
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void btnApplyClose_Click(object sender, EventArgs e)
        {
            // Copies the working slots into the PLC's data before closing, so the next Load starts
            // from these values.
            CopyModules(curModules, curPLC.Data.PLCExpMod);
            Close();
        }

        /// <summary>
        /// 配置界面不读取模块下载
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void btnDownloadAll_Click(object sender, EventArgs e)
        {
            // Checks that the configuration fits the modules actually fitted before writing any of
            // them; the PLC is read only the first time, and isModuleRead makes later downloads
            // reuse the moduleTypes and onlineModules read then.
            ErrCodeEnum _ReVal = ErrCodeEnum.OK;
            Int32 _writeNum = 0;

            if (isModuleRead == false)
            {
                if (!ReadDataFromPLC())
                {
                    // 读取失败
                    MessageBox.Show(langText.ReadInfoFailed);
                    return;
                }
                else
                {
                    isModuleRead = true;
                }
            }
            // Rules per slot: a configured slot with a fitted module must have the same kind byte
            // as the online one; a slot without a buffer and without a module is skipped; a slot
            // with a buffer but no module passes only if its byte 0 is zero; any other mix is a
            // mismatch. Any mismatch stops before anything is written.
            for (int j = 0; j < onlineModules.Length; j++)
            {
                if ((curModules[j].ConfModMessB != null && moduleTypes[j] != 0))
                {
                    if (curModules[j].ConfModMessB[1] == onlineModules[j].ConfModMessB[1])
                    {
                        _writeNum++;
                    }
                    else
                    {
                        MessageBox.Show(langText.SchemesNotMatch);
                        return;
                    }
                }
                else if (curModules[j].ConfModMessB == null && moduleTypes[j] == 0)
                {
                    continue;
                }
                else if (curModules[j].ConfModMessB != null && moduleTypes[j] == 0)
                {
                    if (curModules[j].ConfModMessB[0] != 0)
                    {
                        MessageBox.Show(langText.SchemesNotMatch);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(langText.SchemesNotMatch);
                    return;
                }
            }

            Boolean _isWirteSuccess = true;
            // Writes go in slot order, skipping unconfigured or empty slots; the first failure
            // stops the loop and names the slot one-based, while slots written before it keep
            // their new data.
            for (UInt16 i = 0; i < onlineModules.Length; i++)
            {
                if (curModules[i].ConfModMessB == null || moduleTypes[i] == 0)
                    continue;
                _ReVal = WriteModuleData((Byte)i);

                if (_ReVal != ErrCodeEnum.OK)
                {
                    _isWirteSuccess = false;
                    MessageBox.Show(langText.Module + (i + 1).ToString() + langText.WriteFailed);
                    break;
                }
            }

            if (_isWirteSuccess)
            {
                MessageBox.Show(langText.WriteSuccess);
            }
        }

        /// <summary>
        /// 读取当前配置
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void btnReadModule_Click(object sender, EventArgs e)
        {
            ReadModulesFromPLC(sender, e);
        }

        /// <summary>
        /// 从PLC读取模块信息入口
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void ReadModulesFromPLC(object sender, EventArgs e)
        {
            // Checks the connection, reads all slots into onlineModules, then reloads the selected
            // slot's page from curModules, which in test mode is that same array, and marks the
            // slot as modified.
            if (curPLC.Comms.GetPLCStatus() != ErrCodeEnum.OK)
            {
                MessageBox.Show(langText.ConnectionFailed);
            }
            else
            {
                if (!ReadDataFromPLC())
                {
                    // 读取失败
                    MessageBox.Show(langText.ReadInfoFailed);
                }
                else
                {
                    isModuleRead = true;
                    if (treeModules.SelectedNode == null) {
                        return;
                    }
                    Byte _Index = (Byte)treeModules.SelectedNode.Index;
                    SelectModule(_Index, curModules);
                    modifiedFlags[_Index] = true;
                }
            }
        }
        #endregion

        #region 封装界面交互
        /// <summary>
        /// 切换到识别模块界面，读取PLC中的模块
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void radTest_Click(object sender, EventArgs e)
        {
            // On a failed connection or read the radio buttons are set back to configuration mode,
            // since the click has already checked radTest.
            if (curPLC.Comms.GetPLCStatus() != ErrCodeEnum.OK)
            {
                radTest.Checked = false;
                radConfig.Checked = true;
                MessageBox.Show(langText.ConnectionFailed);
            }
            else
            {
                if (!ReadDataFromPLC())
                {
                    radTest.Checked = false;
                    radConfig.Checked = true;
                    //读取失败
                    MessageBox.Show(langText.ReadInfoFailed);
                    return;
                }
                else
                {
                    isModuleRead = true;
                }

                // In test mode curModules refers to onlineModules, so page edits, btnWrite and
                // btnSave work on the data read from the PLC, and the tree ends at the first empty
                // slot.
                isTestMode = radTest.Checked;
                curModules = onlineModules;
                HideConfigGroups();
                SwitchTestMode(true);
                LoadModuleTree(curModules);
            }
        }

        /// <summary>
        /// 点击组态 隐藏读取模块界面
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void radConfig_Click(object sender, EventArgs e)
        {
            // Returns to the configuration array; backupModules has referred to the same array as
            // the configuration view since Load, so edits made there before switching are kept.
            isTestMode = radTest.Checked;
            curModules = backupModules;
            SwitchTestMode(false);
            LoadModuleTree(curModules);
        }

        /// <summary>
        /// 切换读取模块和下载组态
        /// </summary>
        /// <param name="bStatus">默认false为组态 true为识别模块</param>
        private void SwitchTestMode(Boolean bStatus)
        {
            // The two modes show complementary controls: configuration mode has the kind selector,
            // clear and download-all; test mode has save, single write, read and monitor.
            btnDownloadAll.Visible = !bStatus;
            lblSelModule.Visible = !bStatus;
            combSelModule.Visible = !bStatus;
            btnClear.Visible = !bStatus;

            btnSave.Visible = bStatus;
            btnWrite.Visible = bStatus;
            btnReadModule.Visible = bStatus;
            btnMonitor.Visible = bStatus;
        }
        #endregion

        #region 参数修改
        /// <summary>
        /// 基础模块参数修改
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void nudParam_ValueChanged(object sender, EventArgs e)
        {
            // Ignored while code is filling the page, so loading a slot does not mark it modified
            // or send it to the module; the tree must have a selected node.
            if (updatingCount > 0)
                return;

            Byte _Index = (Byte)treeModules.SelectedNode.Index;
            // Byte 2 is the parameter byte WriteModuleData sends for basic kinds; the decimal
            // value is cast to a byte, which the control's Minimum and Maximum keep in range.
            curModules[_Index].ConfModMessB[2] = (Byte)nudParam.Value;
            modifiedFlags[_Index] = true;

            // While monitoring, the change goes to the module at once: the slot buffer is copied
            // into tempModuleData and sent for the selected slot.
            if (IsMonitor) {
                curModules[_Index].ConfModMessB.CopyTo(tempModuleData, 0);
                WriteModuleBuffer(_Index, tempModuleData);
            }
        }

        /// <summary>
        /// 总线模块参数修改
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void nudBus_ValueChanged(object sender, EventArgs e)
        {
            if (updatingCount > 0)
                return;

            // All four bus controls share this handler, so any one change rewrites bytes 14 to 17
            // from the current values of all four.
            Byte _Index = (Byte)treeModules.SelectedNode.Index;
            curModules[_Index].ConfModMessB[14] = (Byte)nudBus1.Value;
            curModules[_Index].ConfModMessB[15] = (Byte)nudBus2.Value;
            curModules[_Index].ConfModMessB[16] = (Byte)nudBus3.Value;
            curModules[_Index].ConfModMessB[17] = (Byte)nudBus4.Value;
            modifiedFlags[_Index] = true;

            if (IsMonitor) {
                curModules[_Index].ConfModMessB.CopyTo(tempModuleData, 0);
                WriteModuleBuffer(_Index, tempModuleData);
            }
        }

        /// <summary>
        /// 通讯模块地址参数修改
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void nudAddr_ValueChanged(object sender, EventArgs e)
        {
            if (updatingCount > 0)
                return;

            // Shared by the eight address controls; any change rewrites bytes 26 to 33, the block
            // WriteModuleData sends for V12.
            Byte _Index = (Byte)treeModules.SelectedNode.Index;
            curModules[_Index].ConfModMessB[26] = (Byte)nudAddr1.Value;
            curModules[_Index].ConfModMessB[27] = (Byte)nudAddr2.Value;
            curModules[_Index].ConfModMessB[28] = (Byte)nudAddr3.Value;
            curModules[_Index].ConfModMessB[29] = (Byte)nudAddr4.Value;
            curModules[_Index].ConfModMessB[30] = (Byte)nudAddr5.Value;
            curModules[_Index].ConfModMessB[31] = (Byte)nudAddr6.Value;
            curModules[_Index].ConfModMessB[32] = (Byte)nudAddr7.Value;
            curModules[_Index].ConfModMessB[33] = (Byte)nudAddr8.Value;
            modifiedFlags[_Index] = true;

            if (IsMonitor) {
                curModules[_Index].ConfModMessB.CopyTo(tempModuleData, 0);
                WriteModuleBuffer(_Index, tempModuleData);
            }
        }
        #endregion
        #endregion

        #region 扩展模块枚举
        /// <summary>
        /// Maps a data type to its localised label for the grid's type column; a type without a
        /// case gives an empty string.
        /// </summary>
        public static string GetDataType(DataTypeEnum DataType)
        {
            string strReVal = "";
            switch (DataType) {
                case DataTypeEnum.Bit:
                    strReVal = langText.Bit;
                    break;
                case DataTypeEnum.Bit16Signed:
                    strReVal = langText.Bit16Signed;
                    break;
                case DataTypeEnum.Bit16Unsigned:
                    strReVal = langText.Bit16Unsigned;
                    break;
                case DataTypeEnum.Bit32Signed:
                    strReVal = langText.Bit32Signed;
                    break;
                case DataTypeEnum.Bit32Unsigned:
                    strReVal = langText.Bit32Unsigned;
                    break;
                case DataTypeEnum.Float32:
                    strReVal = langText.Float32;
                    break;
            }
            return strReVal;
        }
        #endregion

        #region 函数
        #region 从配置文件中加载项目信息
        /// <summary>
        /// 从配置文件中加载项目信息
        /// </summary>
        private void LoadUmsItems()
        {
            // Creates one grid row per item: column 0 shows the number, 1 the editable value, 2
            // the data type and 3 the description; setting the same columns read-only on each pass
            // has no further effect.
            int _ItemNum = _WeihtModulClass.Count;

            gridUms.RowCount = _ItemNum;

            #region new
            WeihtModulClass _Proj;

            for (int i = 0; i < _ItemNum; i++)
            {
                _Proj = _WeihtModulClass[i];
                gridUms[0, i].Value = _Proj.Number; //Number
                gridUms[3, i].Value = _Proj.Description; //Description

                gridUms.Columns[0].ReadOnly = true;
                gridUms.Columns[2].ReadOnly = true;
                gridUms.Columns[3].ReadOnly = true;

                gridUms[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridUms[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // IDType 0 is a plain row; 1 is a group header, prefixed with the key 56644
                // string, coloured green and marked collapsed with Tag false; 2 is a child row,
                // hidden until gridUms_CellClick expands its header.
                if (_Proj.IDType == 0) {
                    gridUms[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                } else if (_Proj.IDType == 1) {
                    gridUms[0, i].Value = ActivationGuard.GetProtectedString(56644) + _Proj.Number;
                    gridUms[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    gridUms[0, i].Style.ForeColor = Color.Green;
                    gridUms.Rows[i].Tag = false;
                } else if (_Proj.IDType == 2) {
                    gridUms[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    gridUms.Rows[i].Visible = false;
                }

                //Value属性
                if (_Proj.Value.ValueType == ValueTypeEnum.No) {
                    // Rows without a value show 0, read-only and grey; text-box rows start at
                    // DataInt[0] and can be edited; other value types show 0 read-only and are set
                    // through the drop-down opened by a double-click.
                    gridUms[1, i].Value = 0;
                    gridUms[1, i].ReadOnly = true;
                    gridUms[1, i].Style.BackColor = Color.Silver;
                } else if (_Proj.Value.ValueType == ValueTypeEnum.Txtbox) {
                    gridUms[1, i].Value = _Proj.Value.DataInt[0];
                } else {
                    gridUms[1, i].Value = 0;
                    gridUms[1, i].ReadOnly = true;
                }

                //DataType属性
                gridUms[2, i].Value = GetDataType(_Proj.DataType);
            }
            #endregion
        }
        #endregion
        #endregion

        #region 扩展模块UMS通用组态
        /// <summary>
        /// 鼠标单击列头显示一级节点的明细
        /// </summary>
        /// <param name="Sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void gridUms_CellClick(object Sender, DataGridViewCellEventArgs e)
        {
            // Clicks in column 0 on a header row toggle its group; the item list and grid rows
            // share indexes because LoadUmsItems built one row per item.
            if (_WeihtModulClass == null)
                return;

            if (e.ColumnIndex == 0) {
                WeihtModulClass _Item;
                for (int i = 0; i < _WeihtModulClass.Count; i++) {
                    _Item = _WeihtModulClass[i];

                    //如果是一级节点且单击到此行
                    if (_Item.IDType == 1 && e.RowIndex == i) {
                        // Tag holds the header's expanded state as set in LoadUmsItems; each
                        // header is taken to have exactly 16 rows after it, so rows i + 1 to i +
                        // 16 must exist. The key 74790 prefix marks an expanded header and 56644 a
                        // collapsed one.
                        if ((bool)gridUms.Rows[i].Tag == false) {
                            gridUms.Rows[i].Tag = true;
                            gridUms[0, i].Value = ActivationGuard.GetProtectedString(74790) + _Item.Number;

                            for (int j = 1; j <= 16; j++) {
                                gridUms.Rows[i + j].Visible = true;
                            }
                        } else {
                            gridUms.Rows[i].Tag = false;
                            gridUms[0, i].Value = ActivationGuard.GetProtectedString(56644) + _Item.Number;

                            for (int j = 1; j <= 16; j++) {
                                gridUms.Rows[i + j].Visible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 鼠标双击节点1弹出下拉框
        /// </summary>
        /// <param name="Sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void gridUms_CellDoubleClick(object Sender, DataGridViewCellEventArgs e)
        {
            // A double-click in the value column of a drop-down row fills comboCellValue with that
            // item's choices and shows it over the cell; other columns and row types do nothing.
            if (_WeihtModulClass == null)
                return;

            if (e.RowIndex < 0)
                return;

            WeihtModulClass _Item = _WeihtModulClass[e.RowIndex];
            if (e.ColumnIndex == 1) {
                if (_Item.Value.ValueType == ValueTypeEnum.Combobox) {
                    comboCellValue.Items.Clear();
                    for (int i = 0; i < _Item.Value.DataStr.Length; i++) {
                        comboCellValue.Items.Add(_Item.Value.DataStr[i]);
                    }
                } else {
                    return;
                }

                // comboCellValue belongs to the form while the cell lies inside gridUms inside
                // grbUmsStatic, so the form position is the group box offset plus the grid offset
                // plus the cell rectangle within the grid.
                int X = gridUms.Location.X + grbUmsStatic.Location.X;
                int Y = gridUms.Location.Y + grbUmsStatic.Location.Y;
                int X1 = gridUms.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                int Y1 = gridUms.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                int X2 = X + X1;
                int Y2 = Y + Y1;
                comboCellValue.Left = X2;
                comboCellValue.Top = Y2;
                comboCellValue.Width = gridUms.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width;
                comboCellValue.Height = gridUms.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                comboCellValue.Visible = true;
                comboCellValue.DroppedDown = true;
            }
        }

        /// <summary>
        /// 选择下拉列表项
        /// </summary>
        /// <param name="Sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void comboCellValue_SelectedIndexChanged(object Sender, EventArgs e)
        {
            // The chosen index becomes the cell value and is encoded into the slot buffer by
            // SetUmsValue, so choice n is stored as the number n.
            if (gridUms.CurrentCell.ColumnIndex == 1) {
                gridUms.CurrentCell.Value = comboCellValue.SelectedIndex;
                SetUmsValue(comboCellValue.SelectedIndex.ToString(), gridUms.CurrentCell.RowIndex);
            }
            comboCellValue.Visible = false;
        }

        /// <summary>
        /// 取消选择下拉列表项，下拉列表框需要隐藏
        /// </summary>
        /// <param name="Sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void comboCellValue_DropDownClosed(object Sender, EventArgs e)
        {
            // Closing the list without a choice still hides the overlay combo, so it does not stay
            // over the grid.
            comboCellValue.Visible = false;
        }
        #endregion

        #region 扩展模块UMS_Static通用组态界面
        /// <summary>
        /// 对设备进行设置
        /// </summary>
        private bool SetUmsValue(string strValue, int iXnum)
        {
            // Finds the byte offset of row iXnum by adding 2 or 4 bytes for each earlier row, as
            // LoadUmsStatic does, then parses and range-checks the text and stores it low byte
            // first in the selected slot. Rows typed U16, S32, F32 give row 2 the offset 2 + 2 + 4
            // = 8. It returns false on a parse error or out-of-range value.
            WeihtModulClass _WeihtModulClassInfo;
            int _iReval = 0;
            float _iRetfloat = 0;
            short _iData = 2;
            byte _Index = (byte)treeModules.SelectedNode.Index;
            byte[] _data;
            //定位当前的iData
            for (int i = 0; i < iXnum; i++) {
                _WeihtModulClassInfo = _WeihtModulClass[i];
                if (_WeihtModulClassInfo.DataType == DataTypeEnum.Bit16Unsigned) {
                    _iData += 2;
                } else if (_WeihtModulClassInfo.DataType == DataTypeEnum.Bit32Signed || _WeihtModulClassInfo.DataType == DataTypeEnum.Float32) {
                    _iData += 4;
                }
            }
            _WeihtModulClassInfo = _WeihtModulClass[iXnum];

            try {
                if (_WeihtModulClassInfo.DataType == DataTypeEnum.Bit16Unsigned) {
                    // UInt16.Parse throws for text that is not a number from 0 to 65535, which the
                    // catch turns into false; the value must also lie within DataInt[1] to
                    // DataInt[2].
                    _iReval = UInt16.Parse(strValue);
                    if (_iReval >= _WeihtModulClassInfo.Value.DataInt[1] && _iReval <= _WeihtModulClassInfo.Value.DataInt[2]) {
                        _data = new byte[2];
                        // _data keeps the high byte first, but the buffer gets the low byte first:
                        // 1000 is 0x03E8, so the offset gets 0xE8 and the next byte 0x03.
                        _data[0] = (byte)(_iReval >> 8);
                        _data[1] = (byte)(_iReval);

                        curModules[_Index].ConfModMessB[_iData] = _data[1];
                        curModules[_Index].ConfModMessB[_iData + 1] = _data[0];
                        if (IsMonitor) {
                            // While monitoring, tempModuleData receives the whole updated buffer
                            // for the caller to send; CopyTo needs ConfModMessB to fit its 82
                            // bytes.
                            curModules[_Index].ConfModMessB.CopyTo(tempModuleData, 0);
                            tempModuleData[_iData] = _data[1];
                            tempModuleData[_iData + 1] = _data[0];
                        }
                    } else {
                        return false;
                    }
                } else if (_WeihtModulClassInfo.DataType == DataTypeEnum.Bit32Signed) {
                    // Negative values are accepted here when DataInt[1] allows them; the four
                    // bytes go lowest first, matching LoadUmsStatic's Bit32Signed decoding.
                    _iReval = Int32.Parse(strValue);
                    if (_iReval >= _WeihtModulClassInfo.Value.DataInt[1] && _iReval <= _WeihtModulClassInfo.Value.DataInt[2]) {
                        _data = new byte[4];
                        _data[0] = (byte)(_iReval >> 24);
                        _data[1] = (byte)(_iReval >> 16);
                        _data[2] = (byte)(_iReval >> 8);
                        _data[3] = (byte)(_iReval);
                        curModules[_Index].ConfModMessB[_iData] = _data[3];
                        curModules[_Index].ConfModMessB[_iData + 1] = _data[2];
                        curModules[_Index].ConfModMessB[_iData + 2] = _data[1];
                        curModules[_Index].ConfModMessB[_iData + 3] = _data[0];

                        if (IsMonitor == true) {
                            curModules[_Index].ConfModMessB.CopyTo(tempModuleData, 0);
                            tempModuleData[_iData] = _data[3];
                            tempModuleData[_iData + 1] = _data[2];
                            tempModuleData[_iData + 2] = _data[1];
                            tempModuleData[_iData + 3] = _data[0];
                        }
                    } else {
                        return false;
                    }
                } else if (_WeihtModulClassInfo.DataType == DataTypeEnum.Float32) {
                    // The range check uses the value truncated toward zero, so with DataInt[2] =
                    // 12 the text "12.7" passes as 12 and 12.7 is stored.
                    _iReval = (int)float.Parse(strValue);
                    _iRetfloat = float.Parse(strValue);
                    if (_iReval >= _WeihtModulClassInfo.Value.DataInt[1] && _iReval <= _WeihtModulClassInfo.Value.DataInt[2]) {
                        unsafe {
                            // The float's bits are read as an integer, so the stored bytes are the
                            // IEEE 754 pattern that LoadUmsStatic reinterprets back; 1.0 is stored
                            // as 00 00 80 3F.
                            int* ptr = (int*)&_iRetfloat;
                            _iReval = *ptr;
                        }
                        _data = new byte[4];
                        _data[0] = (byte)(_iReval >> 24);
                        _data[1] = (byte)(_iReval >> 16);
                        _data[2] = (byte)(_iReval >> 8);
                        _data[3] = (byte)(_iReval);
                        curModules[_Index].ConfModMessB[_iData] = _data[3];
                        curModules[_Index].ConfModMessB[_iData + 1] = _data[2];
                        curModules[_Index].ConfModMessB[_iData + 2] = _data[1];
                        curModules[_Index].ConfModMessB[_iData + 3] = _data[0];

                        if (IsMonitor == true) {
                            curModules[_Index].ConfModMessB.CopyTo(tempModuleData, 0);
                            tempModuleData[_iData] = _data[3];
                            tempModuleData[_iData + 1] = _data[2];
                            tempModuleData[_iData + 2] = _data[1];
                            tempModuleData[_iData + 3] = _data[0];
                        }
                    } else {
                        return false;
                    }
                }
            } catch {
                // Any exception here, from parsing or from an index out of range, reports failure,
                // and gridUms_CellEndEdit then restores the earlier text.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 当进入编辑界面时先保存之前的文本用于检查输入
        /// </summary>
        /// <param name="Sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void gridUms_CellBeginEdit(object Sender, DataGridViewCellCancelEventArgs e)
        {
            // Keeps the cell's text before editing so gridUms_CellEndEdit can put it back when the
            // new value is rejected; an empty cell is recorded as the key 6402 string.
            lastCellText = gridUms[e.ColumnIndex, e.RowIndex].Value == null ? ActivationGuard.GetProtectedString(6402) : gridUms[e.ColumnIndex, e.RowIndex].Value.ToString();
            gridUms[e.ColumnIndex, e.RowIndex].Value = lastCellText;     // as text, as .NET takes the edit: Mono parses it by the type of the value in the cell and keeps one outside that type in edit mode
        }

        /// <summary>
        /// 退出编辑状态对单元格中的数据进行检查，不符合范围将恢复之前保存的数据，符合范围将通过通信更改PLC数据
        /// </summary>
        /// <param name="Sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void gridUms_CellEndEdit(object Sender, DataGridViewCellEventArgs e)
        {
            // Only text-box rows are checked. A valid value is already stored in the slot buffer
            // by SetUmsValue, and while monitoring a selected slot it is sent at once from
            // tempModuleData. An invalid value, or any exception, restores the saved text.
            WeihtModulClass _Item = _WeihtModulClass[e.RowIndex];
            bool _blVal = false; string _strVal = "";
            if (_Item.Value.ValueType == ValueTypeEnum.Txtbox) {
                try {
                    _strVal = gridUms[e.ColumnIndex, e.RowIndex].Value.ToString();
                    _blVal = SetUmsValue(_strVal, e.RowIndex);
                    if (_blVal == true) {
                        if (IsMonitor == true && monitorIndex > -1)
                            WriteModuleBuffer((byte)monitorIndex, tempModuleData);
                    } else {
                        gridUms[e.ColumnIndex, e.RowIndex].Value = lastCellText;
                    }
                } catch {
                    gridUms[e.ColumnIndex, e.RowIndex].Value = lastCellText;
                }
            }
        }

        /// <summary>
        /// 点击监控加载数据
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void btnMonitor_Click(object sender, EventArgs e)
        {
            // Monitoring starts only if the PLC reports itself online, turning the button green;
            // pressing again stops the worker and turns it white. IsMonitor flips only after a
            // successful start or a stop.
            if (IsMonitor == false) {
                Boolean mbConnected;
                ErrCodeEnum reVal = curPLC.CheckIsOnLine(out mbConnected);
                if (reVal != ErrCodeEnum.OK) {
                    return;
                } else {
                    btnMonitor.BackColor = Color.Green;
                    monitorThread.Start();
                }
            } else {
                btnMonitor.BackColor = Color.White;
                monitorThread.Stop();
            }
            IsMonitor = !IsMonitor;
        }

        /// <summary>
        /// 当窗口关闭的时候停止监控
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">触发事件</param>
        private void ConfigModuleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the form closes during monitoring, the flag and button are reset and the
            // worker's thread is aborted instead of stopped; Thread.Abort raises
            // ThreadAbortException inside that thread.
            if (IsMonitor)
            {
                IsMonitor = false;
                btnMonitor.BackColor = Color.White;
                monitorThread.WorkerThread.Abort();
            }
        }
        #endregion

        #region UI加载和读取相关操作
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">若应释放托管资源，为真；否则为假</param>
        protected override void Dispose(Boolean disposing)
        {
            // components stays null here, since the constructor sets it to null and
            // InitializeComponent never assigns it, so only the base class disposes the controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigModuleForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            splitBus = new SplitContainer();
            nudBus4 = new NumericUpDown();
            nudBus3 = new NumericUpDown();
            nudBus2 = new NumericUpDown();
            nudBus1 = new NumericUpDown();
            lblBus4 = new Label();
            lblBus3 = new Label();
            lblBus2 = new Label();
            lblBus1 = new Label();
            lblBusInfo4 = new Label();
            lblBusInfo3 = new Label();
            lblBusInfo2 = new Label();
            lblBusInfo1 = new Label();
            lblSelModule = new Label();
            combSelModule = new ComboBox();
            treeModules = new TreeView();
            btnClear = new Button();
            btnWrite = new Button();
            btnSave = new Button();
            btnClose = new Button();
            grbMode = new GroupBox();
            radConfig = new RadioButton();
            radTest = new RadioButton();
            grbBasicModule = new GroupBox();
            nudParam = new NumericUpDown();
            lblParamTail = new Label();
            lblInputBits = new Label();
            lblOutputBits = new Label();
            lblInputTitle = new Label();
            lblOutputTitle = new Label();
            lblParam = new Label();
            btnDownloadAll = new Button();
            grbBusModule = new GroupBox();
            btnApplyClose = new Button();
            btnReadModule = new Button();
            grbUmsStatic = new GroupBox();
            gridUms = new DataGridView();
            colName = new DataGridViewTextBoxColumn();
            colData = new DataGridViewTextBoxColumn();
            colDataType = new DataGridViewTextBoxColumn();
            colDescription = new DataGridViewTextBoxColumn();
            comboCellValue = new ComboBox();
            grbComPort = new GroupBox();
            txtDataBits = new TextBox();
            lblDataBits = new Label();
            txtParity = new TextBox();
            lblParity = new Label();
            txtStopBits = new TextBox();
            lblStopBits = new Label();
            txtBaudrate = new TextBox();
            lblBaudrate = new Label();
            txtCSaveAddr = new TextBox();
            lblCSaveAddr = new Label();
            txtSSaveAddr = new TextBox();
            lblSSaveAddr = new Label();
            txtGSaveAddr = new TextBox();
            lblGSaveAddr = new Label();
            txtConfigAddr = new TextBox();
            lblConfigAddr = new Label();
            txtRecInit = new TextBox();
            lblRecInit = new Label();
            txtRecTimeOut = new TextBox();
            lblRecTimeOut = new Label();
            txtRecZcdLen = new TextBox();
            lblRecZcdLen = new Label();
            txtInfoStart = new TextBox();
            lblInfoStart = new Label();
            lblCom1 = new Label();
            lblCom2 = new Label();
            lblCom3 = new Label();
            lblCom4 = new Label();
            nudAddr8 = new NumericUpDown();
            lblAddr8 = new Label();
            nudAddr7 = new NumericUpDown();
            lblAddr7 = new Label();
            nudAddr6 = new NumericUpDown();
            lblAddr6 = new Label();
            nudAddr5 = new NumericUpDown();
            lblAddr5 = new Label();
            nudAddr4 = new NumericUpDown();
            lblAddr4 = new Label();
            nudAddr3 = new NumericUpDown();
            lblAddr3 = new Label();
            nudAddr2 = new NumericUpDown();
            lblAddr2 = new Label();
            nudAddr1 = new NumericUpDown();
            lblAddr1 = new Label();
            btnMonitor = new Button();
            ((ISupportInitialize)(this.splitBus)).BeginInit();
            this.splitBus.Panel1.SuspendLayout();
            this.splitBus.Panel2.SuspendLayout();
            this.splitBus.SuspendLayout();
            ((ISupportInitialize)(this.nudBus4)).BeginInit();
            ((ISupportInitialize)(this.nudBus3)).BeginInit();
            ((ISupportInitialize)(this.nudBus2)).BeginInit();
            ((ISupportInitialize)(this.nudBus1)).BeginInit();
            this.grbMode.SuspendLayout();
            this.grbBasicModule.SuspendLayout();
            ((ISupportInitialize)(this.nudParam)).BeginInit();
            this.grbBusModule.SuspendLayout();
            this.grbUmsStatic.SuspendLayout();
            ((ISupportInitialize)(this.gridUms)).BeginInit();
            this.grbComPort.SuspendLayout();
            ((ISupportInitialize)(this.nudAddr8)).BeginInit();
            ((ISupportInitialize)(this.nudAddr7)).BeginInit();
            ((ISupportInitialize)(this.nudAddr6)).BeginInit();
            ((ISupportInitialize)(this.nudAddr5)).BeginInit();
            ((ISupportInitialize)(this.nudAddr4)).BeginInit();
            ((ISupportInitialize)(this.nudAddr3)).BeginInit();
            ((ISupportInitialize)(this.nudAddr2)).BeginInit();
            ((ISupportInitialize)(this.nudAddr1)).BeginInit();
            SuspendLayout();
            // 
            // splitBus
            // 
            resources.ApplyResources(this.splitBus, ActivationGuard.GetProtectedString(6408));
            this.splitBus.Name = ActivationGuard.GetProtectedString(6408);
            // 
            // splitBus.Panel1
            // 
            this.splitBus.Panel1.Controls.Add(this.nudBus4);
            this.splitBus.Panel1.Controls.Add(this.nudBus3);
            this.splitBus.Panel1.Controls.Add(this.nudBus2);
            this.splitBus.Panel1.Controls.Add(this.nudBus1);
            this.splitBus.Panel1.Controls.Add(this.lblBus4);
            this.splitBus.Panel1.Controls.Add(this.lblBus3);
            this.splitBus.Panel1.Controls.Add(this.lblBus2);
            this.splitBus.Panel1.Controls.Add(this.lblBus1);
            // 
            // splitBus.Panel2
            // 
            this.splitBus.Panel2.Controls.Add(this.lblBusInfo4);
            this.splitBus.Panel2.Controls.Add(this.lblBusInfo3);
            this.splitBus.Panel2.Controls.Add(this.lblBusInfo2);
            this.splitBus.Panel2.Controls.Add(this.lblBusInfo1);
            // 
            // nudBus4
            // 
            resources.ApplyResources(this.nudBus4, ActivationGuard.GetProtectedString(56656));
            this.nudBus4.Name = ActivationGuard.GetProtectedString(56656);
            this.nudBus4.ValueChanged += new EventHandler(this.nudBus_ValueChanged);
            // 
            // nudBus3
            // 
            resources.ApplyResources(this.nudBus3, ActivationGuard.GetProtectedString(56684));
            this.nudBus3.Name = ActivationGuard.GetProtectedString(56684);
            this.nudBus3.ValueChanged += new EventHandler(this.nudBus_ValueChanged);
            // 
            // nudBus2
            // 
            resources.ApplyResources(this.nudBus2, ActivationGuard.GetProtectedString(56712));
            this.nudBus2.Name = ActivationGuard.GetProtectedString(56712);
            this.nudBus2.ValueChanged += new EventHandler(this.nudBus_ValueChanged);
            // 
            // nudBus1
            // 
            resources.ApplyResources(this.nudBus1, ActivationGuard.GetProtectedString(56740));
            this.nudBus1.Name = ActivationGuard.GetProtectedString(56740);
            this.nudBus1.ValueChanged += new EventHandler(this.nudBus_ValueChanged);
            // 
            // lblBus4
            // 
            resources.ApplyResources(this.lblBus4, ActivationGuard.GetProtectedString(200));
            this.lblBus4.Name = ActivationGuard.GetProtectedString(200);
            // 
            // lblBus3
            // 
            resources.ApplyResources(this.lblBus3, ActivationGuard.GetProtectedString(2936));
            this.lblBus3.Name = ActivationGuard.GetProtectedString(2936);
            // 
            // lblBus2
            // 
            resources.ApplyResources(this.lblBus2, ActivationGuard.GetProtectedString(3128));
            this.lblBus2.Name = ActivationGuard.GetProtectedString(3128);
            // 
            // lblBus1
            // 
            resources.ApplyResources(this.lblBus1, ActivationGuard.GetProtectedString(3834));
            this.lblBus1.Name = ActivationGuard.GetProtectedString(3834);
            // 
            // lblBusInfo4
            // 
            resources.ApplyResources(this.lblBusInfo4, ActivationGuard.GetProtectedString(3544));
            this.lblBusInfo4.Name = ActivationGuard.GetProtectedString(3544);
            // 
            // lblBusInfo3
            // 
            resources.ApplyResources(this.lblBusInfo3, ActivationGuard.GetProtectedString(236));
            this.lblBusInfo3.Name = ActivationGuard.GetProtectedString(236);
            // 
            // lblBusInfo2
            // 
            resources.ApplyResources(this.lblBusInfo2, ActivationGuard.GetProtectedString(312));
            this.lblBusInfo2.Name = ActivationGuard.GetProtectedString(312);
            // 
            // lblBusInfo1
            // 
            resources.ApplyResources(this.lblBusInfo1, ActivationGuard.GetProtectedString(272));
            this.lblBusInfo1.Name = ActivationGuard.GetProtectedString(272);
            // 
            // lblSelModule
            // 
            resources.ApplyResources(this.lblSelModule, ActivationGuard.GetProtectedString(74802));
            this.lblSelModule.Name = ActivationGuard.GetProtectedString(74802);
            // 
            // combSelModule
            // 
            this.combSelModule.DropDownHeight = 120;
            this.combSelModule.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combSelModule.FormattingEnabled = true;
            resources.ApplyResources(this.combSelModule, ActivationGuard.GetProtectedString(74830));
            this.combSelModule.Name = ActivationGuard.GetProtectedString(74830);
            this.combSelModule.SelectedIndexChanged += new EventHandler(this.combSelModule_SelectedIndexChanged);
            // 
            // treeModules
            // 
            resources.ApplyResources(this.treeModules, ActivationGuard.GetProtectedString(56992));
            this.treeModules.Name = ActivationGuard.GetProtectedString(56992);
            this.treeModules.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeModules_NodeMouseClick);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, ActivationGuard.GetProtectedString(74860));
            this.btnClear.Name = ActivationGuard.GetProtectedString(74860);
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnWrite
            // 
            resources.ApplyResources(this.btnWrite, ActivationGuard.GetProtectedString(8562));
            this.btnWrite.Name = ActivationGuard.GetProtectedString(8562);
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, ActivationGuard.GetProtectedString(8038));
            this.btnSave.Name = ActivationGuard.GetProtectedString(8038);
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, ActivationGuard.GetProtectedString(8056));
            this.btnClose.Name = ActivationGuard.GetProtectedString(8056);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // grbMode
            // 
            this.grbMode.Controls.Add(this.radConfig);
            this.grbMode.Controls.Add(this.radTest);
            resources.ApplyResources(this.grbMode, ActivationGuard.GetProtectedString(3316));
            this.grbMode.Name = ActivationGuard.GetProtectedString(3316);
            this.grbMode.TabStop = false;
            // 
            // radConfig
            // 
            resources.ApplyResources(this.radConfig, ActivationGuard.GetProtectedString(19776));
            this.radConfig.Checked = true;
            this.radConfig.Name = ActivationGuard.GetProtectedString(19776);
            this.radConfig.TabStop = true;
            this.radConfig.UseVisualStyleBackColor = true;
            this.radConfig.Click += new EventHandler(this.radConfig_Click);
            // 
            // radTest
            // 
            resources.ApplyResources(this.radTest, ActivationGuard.GetProtectedString(19804));
            this.radTest.Name = ActivationGuard.GetProtectedString(19804);
            this.radTest.UseVisualStyleBackColor = true;
            this.radTest.Click += new EventHandler(this.radTest_Click);
            // 
            // grbBasicModule
            // 
            this.grbBasicModule.Controls.Add(this.nudParam);
            this.grbBasicModule.Controls.Add(this.lblParamTail);
            this.grbBasicModule.Controls.Add(this.lblInputBits);
            this.grbBasicModule.Controls.Add(this.lblOutputBits);
            this.grbBasicModule.Controls.Add(this.lblInputTitle);
            this.grbBasicModule.Controls.Add(this.lblOutputTitle);
            this.grbBasicModule.Controls.Add(this.lblParam);
            resources.ApplyResources(this.grbBasicModule, ActivationGuard.GetProtectedString(330));
            this.grbBasicModule.Name = ActivationGuard.GetProtectedString(330);
            this.grbBasicModule.TabStop = false;
            // 
            // nudParam
            // 
            resources.ApplyResources(this.nudParam, ActivationGuard.GetProtectedString(74888));
            this.nudParam.Name = ActivationGuard.GetProtectedString(74888);
            this.nudParam.ValueChanged += new EventHandler(this.nudParam_ValueChanged);
            // 
            // lblParamTail
            // 
            resources.ApplyResources(this.lblParamTail, ActivationGuard.GetProtectedString(3718));
            this.lblParamTail.Name = ActivationGuard.GetProtectedString(3718);
            // 
            // lblInputBits
            // 
            resources.ApplyResources(this.lblInputBits, ActivationGuard.GetProtectedString(4018));
            this.lblInputBits.Name = ActivationGuard.GetProtectedString(4018);
            // 
            // lblOutputBits
            // 
            resources.ApplyResources(this.lblOutputBits, ActivationGuard.GetProtectedString(3886));
            this.lblOutputBits.Name = ActivationGuard.GetProtectedString(3886);
            // 
            // lblInputTitle
            // 
            resources.ApplyResources(this.lblInputTitle, ActivationGuard.GetProtectedString(2466));
            this.lblInputTitle.Name = ActivationGuard.GetProtectedString(2466);
            // 
            // lblOutputTitle
            // 
            resources.ApplyResources(this.lblOutputTitle, ActivationGuard.GetProtectedString(2290));
            this.lblOutputTitle.Name = ActivationGuard.GetProtectedString(2290);
            // 
            // lblParam
            // 
            resources.ApplyResources(this.lblParam, ActivationGuard.GetProtectedString(2146));
            this.lblParam.Name = ActivationGuard.GetProtectedString(2146);
            // 
            // btnDownloadAll
            // 
            resources.ApplyResources(this.btnDownloadAll, ActivationGuard.GetProtectedString(54296));
            this.btnDownloadAll.Name = ActivationGuard.GetProtectedString(54296);
            this.btnDownloadAll.UseVisualStyleBackColor = true;
            this.btnDownloadAll.Click += new EventHandler(this.btnDownloadAll_Click);
            // 
            // grbBusModule
            // 
            this.grbBusModule.Controls.Add(this.splitBus);
            resources.ApplyResources(this.grbBusModule, ActivationGuard.GetProtectedString(57018));
            this.grbBusModule.Name = ActivationGuard.GetProtectedString(57018);
            this.grbBusModule.TabStop = false;
            // 
            // btnApplyClose
            // 
            resources.ApplyResources(this.btnApplyClose, ActivationGuard.GetProtectedString(13740));
            this.btnApplyClose.Name = ActivationGuard.GetProtectedString(13740);
            this.btnApplyClose.UseVisualStyleBackColor = true;
            this.btnApplyClose.Click += new EventHandler(this.btnApplyClose_Click);
            // 
            // btnReadModule
            // 
            resources.ApplyResources(this.btnReadModule, ActivationGuard.GetProtectedString(54314));
            this.btnReadModule.Name = ActivationGuard.GetProtectedString(54314);
            this.btnReadModule.UseVisualStyleBackColor = true;
            this.btnReadModule.Click += new EventHandler(this.btnReadModule_Click);
            // 
            // grbUmsStatic
            // 
            this.grbUmsStatic.Controls.Add(this.gridUms);
            resources.ApplyResources(this.grbUmsStatic, ActivationGuard.GetProtectedString(858));
            this.grbUmsStatic.Name = ActivationGuard.GetProtectedString(858);
            this.grbUmsStatic.TabStop = false;
            // 
            // gridUms
            // 
            this.gridUms.AllowUserToAddRows = false;
            this.gridUms.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font(ActivationGuard.GetProtectedString(6552), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gridUms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridUms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridUms.Columns.AddRange(new DataGridViewColumn[] {
            this.colName,
            this.colData,
            this.colDataType,
            this.colDescription});
            resources.ApplyResources(this.gridUms, ActivationGuard.GetProtectedString(53432));
            this.gridUms.Name = ActivationGuard.GetProtectedString(53432);
            this.gridUms.RowTemplate.Height = 23;
            this.gridUms.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.gridUms_CellBeginEdit);
            this.gridUms.CellClick += new DataGridViewCellEventHandler(this.gridUms_CellClick);
            this.gridUms.CellDoubleClick += new DataGridViewCellEventHandler(this.gridUms_CellDoubleClick);
            this.gridUms.CellEndEdit += new DataGridViewCellEventHandler(this.gridUms_CellEndEdit);
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colName, ActivationGuard.GetProtectedString(53462));
            this.colName.Name = ActivationGuard.GetProtectedString(53462);
            this.colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colData
            // 
            this.colData.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colData, ActivationGuard.GetProtectedString(53480));
            this.colData.Name = ActivationGuard.GetProtectedString(53480);
            this.colData.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDataType
            // 
            this.colDataType.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colDataType, ActivationGuard.GetProtectedString(53498));
            this.colDataType.Name = ActivationGuard.GetProtectedString(53498);
            this.colDataType.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colDescription, ActivationGuard.GetProtectedString(53516));
            this.colDescription.Name = ActivationGuard.GetProtectedString(53516);
            this.colDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // comboCellValue
            // 
            this.comboCellValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboCellValue.FormattingEnabled = true;
            this.comboCellValue.Items.AddRange(new object[] {
            resources.GetString(ActivationGuard.GetProtectedString(13774)),
            resources.GetString(ActivationGuard.GetProtectedString(13808))});
            resources.ApplyResources(this.comboCellValue, ActivationGuard.GetProtectedString(8016));
            this.comboCellValue.Name = ActivationGuard.GetProtectedString(8016);
            this.comboCellValue.SelectedIndexChanged += new EventHandler(this.comboCellValue_SelectedIndexChanged);
            this.comboCellValue.DropDownClosed += new EventHandler(this.comboCellValue_DropDownClosed);
            // 
            // grbComPort
            // 
            this.grbComPort.Controls.Add(this.txtDataBits);
            this.grbComPort.Controls.Add(this.lblDataBits);
            this.grbComPort.Controls.Add(this.txtParity);
            this.grbComPort.Controls.Add(this.lblParity);
            this.grbComPort.Controls.Add(this.txtStopBits);
            this.grbComPort.Controls.Add(this.lblStopBits);
            this.grbComPort.Controls.Add(this.txtBaudrate);
            this.grbComPort.Controls.Add(this.lblBaudrate);
            this.grbComPort.Controls.Add(this.txtCSaveAddr);
            this.grbComPort.Controls.Add(this.lblCSaveAddr);
            this.grbComPort.Controls.Add(this.txtSSaveAddr);
            this.grbComPort.Controls.Add(this.lblSSaveAddr);
            this.grbComPort.Controls.Add(this.txtGSaveAddr);
            this.grbComPort.Controls.Add(this.lblGSaveAddr);
            this.grbComPort.Controls.Add(this.txtConfigAddr);
            this.grbComPort.Controls.Add(this.lblConfigAddr);
            this.grbComPort.Controls.Add(this.txtRecInit);
            this.grbComPort.Controls.Add(this.lblRecInit);
            this.grbComPort.Controls.Add(this.txtRecTimeOut);
            this.grbComPort.Controls.Add(this.lblRecTimeOut);
            this.grbComPort.Controls.Add(this.txtRecZcdLen);
            this.grbComPort.Controls.Add(this.lblRecZcdLen);
            this.grbComPort.Controls.Add(this.txtInfoStart);
            this.grbComPort.Controls.Add(this.lblInfoStart);
            this.grbComPort.Controls.Add(this.lblCom1);
            this.grbComPort.Controls.Add(this.lblCom2);
            this.grbComPort.Controls.Add(this.lblCom3);
            this.grbComPort.Controls.Add(this.lblCom4);
            this.grbComPort.Controls.Add(this.nudAddr8);
            this.grbComPort.Controls.Add(this.lblAddr8);
            this.grbComPort.Controls.Add(this.nudAddr7);
            this.grbComPort.Controls.Add(this.lblAddr7);
            this.grbComPort.Controls.Add(this.nudAddr6);
            this.grbComPort.Controls.Add(this.lblAddr6);
            this.grbComPort.Controls.Add(this.nudAddr5);
            this.grbComPort.Controls.Add(this.lblAddr5);
            this.grbComPort.Controls.Add(this.nudAddr4);
            this.grbComPort.Controls.Add(this.lblAddr4);
            this.grbComPort.Controls.Add(this.nudAddr3);
            this.grbComPort.Controls.Add(this.lblAddr3);
            this.grbComPort.Controls.Add(this.nudAddr2);
            this.grbComPort.Controls.Add(this.lblAddr2);
            this.grbComPort.Controls.Add(this.nudAddr1);
            this.grbComPort.Controls.Add(this.lblAddr1);
            resources.ApplyResources(this.grbComPort, ActivationGuard.GetProtectedString(57040));
            this.grbComPort.Name = ActivationGuard.GetProtectedString(57040);
            this.grbComPort.TabStop = false;
            // 
            // txtDataBits
            // 
            resources.ApplyResources(this.txtDataBits, ActivationGuard.GetProtectedString(74914));
            this.txtDataBits.Name = ActivationGuard.GetProtectedString(74914);
            // 
            // lblDataBits
            // 
            resources.ApplyResources(this.lblDataBits, ActivationGuard.GetProtectedString(72404));
            this.lblDataBits.Name = ActivationGuard.GetProtectedString(72404);
            // 
            // txtParity
            // 
            resources.ApplyResources(this.txtParity, ActivationGuard.GetProtectedString(74936));
            this.txtParity.Name = ActivationGuard.GetProtectedString(74936);
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, ActivationGuard.GetProtectedString(72422));
            this.lblParity.Name = ActivationGuard.GetProtectedString(72422);
            // 
            // txtStopBits
            // 
            resources.ApplyResources(this.txtStopBits, ActivationGuard.GetProtectedString(74958));
            this.txtStopBits.Name = ActivationGuard.GetProtectedString(74958);
            // 
            // lblStopBits
            // 
            resources.ApplyResources(this.lblStopBits, ActivationGuard.GetProtectedString(72440));
            this.lblStopBits.Name = ActivationGuard.GetProtectedString(72440);
            // 
            // txtBaudrate
            // 
            resources.ApplyResources(this.txtBaudrate, ActivationGuard.GetProtectedString(74980));
            this.txtBaudrate.Name = ActivationGuard.GetProtectedString(74980);
            // 
            // lblBaudrate
            // 
            resources.ApplyResources(this.lblBaudrate, ActivationGuard.GetProtectedString(72458));
            this.lblBaudrate.Name = ActivationGuard.GetProtectedString(72458);
            // 
            // txtCSaveAddr
            // 
            resources.ApplyResources(this.txtCSaveAddr, ActivationGuard.GetProtectedString(75000));
            this.txtCSaveAddr.Name = ActivationGuard.GetProtectedString(75000);
            // 
            // lblCSaveAddr
            // 
            resources.ApplyResources(this.lblCSaveAddr, ActivationGuard.GetProtectedString(72476));
            this.lblCSaveAddr.Name = ActivationGuard.GetProtectedString(72476);
            // 
            // txtSSaveAddr
            // 
            resources.ApplyResources(this.txtSSaveAddr, ActivationGuard.GetProtectedString(75020));
            this.txtSSaveAddr.Name = ActivationGuard.GetProtectedString(75020);
            // 
            // lblSSaveAddr
            // 
            resources.ApplyResources(this.lblSSaveAddr, ActivationGuard.GetProtectedString(72534));
            this.lblSSaveAddr.Name = ActivationGuard.GetProtectedString(72534);
            // 
            // txtGSaveAddr
            // 
            resources.ApplyResources(this.txtGSaveAddr, ActivationGuard.GetProtectedString(54182));
            this.txtGSaveAddr.Name = ActivationGuard.GetProtectedString(54182);
            // 
            // lblGSaveAddr
            // 
            resources.ApplyResources(this.lblGSaveAddr, ActivationGuard.GetProtectedString(72494));
            this.lblGSaveAddr.Name = ActivationGuard.GetProtectedString(72494);
            // 
            // txtConfigAddr
            // 
            resources.ApplyResources(this.txtConfigAddr, ActivationGuard.GetProtectedString(22078));
            this.txtConfigAddr.Name = ActivationGuard.GetProtectedString(22078);
            // 
            // lblConfigAddr
            // 
            resources.ApplyResources(this.lblConfigAddr, ActivationGuard.GetProtectedString(72568));
            this.lblConfigAddr.Name = ActivationGuard.GetProtectedString(72568);
            // 
            // txtRecInit
            // 
            resources.ApplyResources(this.txtRecInit, ActivationGuard.GetProtectedString(19756));
            this.txtRecInit.Name = ActivationGuard.GetProtectedString(19756);
            // 
            // lblRecInit
            // 
            resources.ApplyResources(this.lblRecInit, ActivationGuard.GetProtectedString(72644));
            this.lblRecInit.Name = ActivationGuard.GetProtectedString(72644);
            // 
            // txtRecTimeOut
            // 
            resources.ApplyResources(this.txtRecTimeOut, ActivationGuard.GetProtectedString(15112));
            this.txtRecTimeOut.Name = ActivationGuard.GetProtectedString(15112);
            // 
            // lblRecTimeOut
            // 
            resources.ApplyResources(this.lblRecTimeOut, ActivationGuard.GetProtectedString(72602));
            this.lblRecTimeOut.Name = ActivationGuard.GetProtectedString(72602);
            // 
            // txtRecZcdLen
            // 
            resources.ApplyResources(this.txtRecZcdLen, ActivationGuard.GetProtectedString(12116));
            this.txtRecZcdLen.Name = ActivationGuard.GetProtectedString(12116);
            // 
            // lblRecZcdLen
            // 
            resources.ApplyResources(this.lblRecZcdLen, ActivationGuard.GetProtectedString(72686));
            this.lblRecZcdLen.Name = ActivationGuard.GetProtectedString(72686);
            // 
            // txtInfoStart
            // 
            resources.ApplyResources(this.txtInfoStart, ActivationGuard.GetProtectedString(5130));
            this.txtInfoStart.Name = ActivationGuard.GetProtectedString(5130);
            // 
            // lblInfoStart
            // 
            resources.ApplyResources(this.lblInfoStart, ActivationGuard.GetProtectedString(4502));
            this.lblInfoStart.Name = ActivationGuard.GetProtectedString(4502);
            // 
            // lblCom1
            // 
            resources.ApplyResources(this.lblCom1, ActivationGuard.GetProtectedString(5186));
            this.lblCom1.Name = ActivationGuard.GetProtectedString(5186);
            // 
            // lblCom2
            // 
            resources.ApplyResources(this.lblCom2, ActivationGuard.GetProtectedString(1882));
            this.lblCom2.Name = ActivationGuard.GetProtectedString(1882);
            // 
            // lblCom3
            // 
            resources.ApplyResources(this.lblCom3, ActivationGuard.GetProtectedString(4654));
            this.lblCom3.Name = ActivationGuard.GetProtectedString(4654);
            // 
            // lblCom4
            // 
            resources.ApplyResources(this.lblCom4, ActivationGuard.GetProtectedString(4798));
            this.lblCom4.Name = ActivationGuard.GetProtectedString(4798);
            // 
            // nudAddr8
            // 
            resources.ApplyResources(this.nudAddr8, ActivationGuard.GetProtectedString(57066));
            this.nudAddr8.Name = ActivationGuard.GetProtectedString(57066);
            this.nudAddr8.ValueChanged += new EventHandler(this.nudAddr_ValueChanged);
            // 
            // lblAddr8
            // 
            resources.ApplyResources(this.lblAddr8, ActivationGuard.GetProtectedString(1680));
            this.lblAddr8.Name = ActivationGuard.GetProtectedString(1680);
            // 
            // nudAddr7
            // 
            resources.ApplyResources(this.nudAddr7, ActivationGuard.GetProtectedString(5756));
            this.nudAddr7.Name = ActivationGuard.GetProtectedString(5756);
            this.nudAddr7.ValueChanged += new EventHandler(this.nudAddr_ValueChanged);
            // 
            // lblAddr7
            // 
            resources.ApplyResources(this.lblAddr7, ActivationGuard.GetProtectedString(752));
            this.lblAddr7.Name = ActivationGuard.GetProtectedString(752);
            // 
            // nudAddr6
            // 
            resources.ApplyResources(this.nudAddr6, ActivationGuard.GetProtectedString(5692));
            this.nudAddr6.Name = ActivationGuard.GetProtectedString(5692);
            this.nudAddr6.ValueChanged += new EventHandler(this.nudAddr_ValueChanged);
            // 
            // lblAddr6
            // 
            resources.ApplyResources(this.lblAddr6, ActivationGuard.GetProtectedString(3076));
            this.lblAddr6.Name = ActivationGuard.GetProtectedString(3076);
            // 
            // nudAddr5
            // 
            resources.ApplyResources(this.nudAddr5, ActivationGuard.GetProtectedString(5660));
            this.nudAddr5.Name = ActivationGuard.GetProtectedString(5660);
            this.nudAddr5.ValueChanged += new EventHandler(this.nudAddr_ValueChanged);
            // 
            // lblAddr5
            // 
            resources.ApplyResources(this.lblAddr5, ActivationGuard.GetProtectedString(2242));
            this.lblAddr5.Name = ActivationGuard.GetProtectedString(2242);
            // 
            // nudAddr4
            // 
            resources.ApplyResources(this.nudAddr4, ActivationGuard.GetProtectedString(5628));
            this.nudAddr4.Name = ActivationGuard.GetProtectedString(5628);
            this.nudAddr4.ValueChanged += new EventHandler(this.nudAddr_ValueChanged);
            // 
            // lblAddr4
            // 
            resources.ApplyResources(this.lblAddr4, ActivationGuard.GetProtectedString(2988));
            this.lblAddr4.Name = ActivationGuard.GetProtectedString(2988);
            // 
            // nudAddr3
            // 
            resources.ApplyResources(this.nudAddr3, ActivationGuard.GetProtectedString(5724));
            this.nudAddr3.Name = ActivationGuard.GetProtectedString(5724);
            this.nudAddr3.ValueChanged += new EventHandler(this.nudAddr_ValueChanged);
            // 
            // lblAddr3
            // 
            resources.ApplyResources(this.lblAddr3, ActivationGuard.GetProtectedString(2194));
            this.lblAddr3.Name = ActivationGuard.GetProtectedString(2194);
            // 
            // nudAddr2
            // 
            resources.ApplyResources(this.nudAddr2, ActivationGuard.GetProtectedString(400));
            this.nudAddr2.Name = ActivationGuard.GetProtectedString(400);
            this.nudAddr2.ValueChanged += new EventHandler(this.nudAddr_ValueChanged);
            // 
            // lblAddr2
            // 
            resources.ApplyResources(this.lblAddr2, ActivationGuard.GetProtectedString(432));
            this.lblAddr2.Name = ActivationGuard.GetProtectedString(432);
            // 
            // nudAddr1
            // 
            resources.ApplyResources(this.nudAddr1, ActivationGuard.GetProtectedString(448));
            this.nudAddr1.Name = ActivationGuard.GetProtectedString(448);
            this.nudAddr1.ValueChanged += new EventHandler(this.nudAddr_ValueChanged);
            // 
            // lblAddr1
            // 
            resources.ApplyResources(this.lblAddr1, ActivationGuard.GetProtectedString(480));
            this.lblAddr1.Name = ActivationGuard.GetProtectedString(480);
            // 
            // btnMonitor
            // 
            resources.ApplyResources(this.btnMonitor, ActivationGuard.GetProtectedString(8074));
            this.btnMonitor.Name = ActivationGuard.GetProtectedString(8074);
            this.btnMonitor.UseVisualStyleBackColor = true;
            this.btnMonitor.Click += new EventHandler(this.btnMonitor_Click);
            // 
            // ConfigModuleForm
            // 
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnMonitor);
            this.Controls.Add(this.grbComPort);
            this.Controls.Add(this.comboCellValue);
            this.Controls.Add(this.grbUmsStatic);
            this.Controls.Add(this.btnReadModule);
            this.Controls.Add(this.btnApplyClose);
            this.Controls.Add(this.grbBusModule);
            this.Controls.Add(this.btnDownloadAll);
            this.Controls.Add(this.grbBasicModule);
            this.Controls.Add(this.grbMode);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblSelModule);
            this.Controls.Add(this.combSelModule);
            this.Controls.Add(this.treeModules);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ActivationGuard.GetProtectedString(75040);
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.ConfigModuleForm_FormClosing);
            this.Load += new EventHandler(this.ConfigModuleForm_Load);
            this.Leave += new EventHandler(this.ConfigModuleForm_Leave);
            this.splitBus.Panel1.ResumeLayout(false);
            this.splitBus.Panel1.PerformLayout();
            this.splitBus.Panel2.ResumeLayout(false);
            this.splitBus.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitBus)).EndInit();
            this.splitBus.ResumeLayout(false);
            ((ISupportInitialize)(this.nudBus4)).EndInit();
            ((ISupportInitialize)(this.nudBus3)).EndInit();
            ((ISupportInitialize)(this.nudBus2)).EndInit();
            ((ISupportInitialize)(this.nudBus1)).EndInit();
            this.grbMode.ResumeLayout(false);
            this.grbMode.PerformLayout();
            this.grbBasicModule.ResumeLayout(false);
            this.grbBasicModule.PerformLayout();
            ((ISupportInitialize)(this.nudParam)).EndInit();
            this.grbBusModule.ResumeLayout(false);
            this.grbUmsStatic.ResumeLayout(false);
            ((ISupportInitialize)(this.gridUms)).EndInit();
            this.grbComPort.ResumeLayout(false);
            this.grbComPort.PerformLayout();
            ((ISupportInitialize)(this.nudAddr8)).EndInit();
            ((ISupportInitialize)(this.nudAddr7)).EndInit();
            ((ISupportInitialize)(this.nudAddr6)).EndInit();
            ((ISupportInitialize)(this.nudAddr5)).EndInit();
            ((ISupportInitialize)(this.nudAddr4)).EndInit();
            ((ISupportInitialize)(this.nudAddr3)).EndInit();
            ((ISupportInitialize)(this.nudAddr2)).EndInit();
            ((ISupportInitialize)(this.nudAddr1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region 变量声明
        #region 测试模式
        /// <summary>
        /// 控制下载界面显示强制显示组态界面选项
        /// </summary>
        Boolean isTestMode;
        #endregion

        #region 组态界面
        /// <summary>
        /// 当前是否是初始化状态
        /// </summary>
        public Boolean isinit;

        /// <summary>
        ///  PLC扩展模块
        /// </summary>
        private String[] moduleNames;
        #endregion

        /// <summary>
        /// PLC扩展模块组态和监控的模块类型枚举
        /// </summary>
        public enum ModuleKind : int
        {
            /// <summary>
            /// Values match the combSelModule positions set up in Init_combSelModule; slot buffers
            /// store value + 1 in byte 1, and GetAddressRange's cases use those stored numbers.
            /// </summary>
            MB02_S2 = 0,
            MB01_C16 = 1,
            MB01_H16 = 2,
            Bus_MB01_R485 = 3,
            MO_04_N = 4,
            MO_04_4_20mA = 5,
            MI_08_voltage = 6,
            MI_08_T = 7,
            /// <summary>
            /// UMS_Static slots are edited through gridUms, and WriteModuleData sends their bytes 2
            /// to 81.
            /// </summary>
            UMS_Static = 8,
            /// <summary>
            /// Has a combo entry but no page, so choosing it empties the slot.
            /// </summary>
            UMS_Dynamic = 9,
            Bus_MB01_CAN = 10,
            MI_04 = 11,
            MI_04_RS = 12,
            MI_04_TS = 13,
            MI_08_current = 14,
            MB01_P16 = 15,
            /// <summary>
            /// Edited on grbComPort; its eight writable bytes are 26 to 33.
            /// </summary>
            V12 = 16,
        }
        #endregion
        #region 扩展模块配置监控
        #region 变量

        #region 监控状态

        /// <summary>
        /// 界面监控当前选择的模块编号
        /// </summary>
        private int monitorIndex;

        /// <summary>
        /// 模块监控失败连续出错次数
        /// </summary>
        private int monitorErrorCount;
        #endregion

        #region 读取状态
        /// <summary>
        /// 当前是否读取模块数据
        /// </summary>
        private Boolean isModuleRead;

        /// <summary>
        /// 用来存储参数项修改时的临时数据
        /// </summary>
        private Byte[] tempModuleData;
        #endregion

        #region 表格编辑
        /// <summary>
        /// 表格上一次文本
        /// </summary>
        private String lastCellText;
        #endregion
        #endregion

        #region 监控线程
        /// <summary>
        /// 监控量线程
        /// </summary>
        private MyThread monitorThread;
        #endregion

        #region 静态通用组态

        /// <summary>
        /// 是否处于监控状态
        /// </summary>
        public static Boolean IsMonitor;

        /// <summary>
        /// 模块数据
        /// </summary>
        private short[] moduleTypes;
        #endregion
        #endregion

        #region 组态界面控件
        /// <summary>
        /// Never assigned a container in this class, so Dispose finds it null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblSelModule;
        private ComboBox combSelModule;
        private TreeView treeModules;
        private Button btnClear;
        private Button btnWrite;
        private Button btnSave;
        private Button btnClose;
        private GroupBox grbMode;
        private RadioButton radConfig;
        private RadioButton radTest;
        private GroupBox grbBasicModule;
        private Label lblInputBits;
        private Label lblOutputBits;
        private Label lblInputTitle;
        private Label lblOutputTitle;
        private Label lblParam;
        private Button btnDownloadAll;
        private Label lblParamTail;
        private GroupBox grbBusModule;
        private SplitContainer splitBus;
        private Label lblBus4;
        private Label lblBus3;
        private Label lblBus2;
        private Label lblBus1;
        private Label lblBusInfo4;
        private Label lblBusInfo3;
        private Label lblBusInfo2;
        private Label lblBusInfo1;
        private NumericUpDown nudParam;
        private NumericUpDown nudBus4;
        private NumericUpDown nudBus3;
        private NumericUpDown nudBus2;
        private NumericUpDown nudBus1;
        private Button btnApplyClose;
        private Button btnReadModule;
        private GroupBox grbUmsStatic;
        private DataGridView gridUms;
        private ComboBox comboCellValue;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colData;
        private DataGridViewTextBoxColumn colDataType;
        private DataGridViewTextBoxColumn colDescription;
        private GroupBox grbComPort;
        private NumericUpDown nudAddr1;
        private Label lblAddr1;
        private Label lblCom1;
        private Label lblCom2;
        private Label lblCom3;
        private Label lblCom4;
        private NumericUpDown nudAddr8;
        private Label lblAddr8;
        private NumericUpDown nudAddr7;
        private Label lblAddr7;
        private NumericUpDown nudAddr6;
        private Label lblAddr6;
        private NumericUpDown nudAddr5;
        private Label lblAddr5;
        private NumericUpDown nudAddr4;
        private Label lblAddr4;
        private NumericUpDown nudAddr3;
        private Label lblAddr3;
        private NumericUpDown nudAddr2;
        private Label lblAddr2;
        private TextBox txtRecZcdLen;
        private Label lblRecZcdLen;
        private TextBox txtInfoStart;
        private Label lblInfoStart;
        private TextBox txtDataBits;
        private Label lblDataBits;
        private TextBox txtParity;
        private Label lblParity;
        private TextBox txtStopBits;
        private Label lblStopBits;
        private TextBox txtBaudrate;
        private Label lblBaudrate;
        private TextBox txtCSaveAddr;
        private Label lblCSaveAddr;
        private TextBox txtSSaveAddr;
        private Label lblSSaveAddr;
        private TextBox txtGSaveAddr;
        private Label lblGSaveAddr;
        private TextBox txtConfigAddr;
        private Label lblConfigAddr;
        private TextBox txtRecInit;
        private Label lblRecInit;
        private TextBox txtRecTimeOut;
        private Label lblRecTimeOut;
        private Button btnMonitor;
        #endregion
    }

}
