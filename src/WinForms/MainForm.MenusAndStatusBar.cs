/*
 * Handles the main window's menu, ribbon and toolbar clicks for the active PLC, and writes its
 * status-bar labels. Most handlers first check PLCProject.ActivePLC, or call IsActivePLCOnline
 * with a Lang label naming the action. They then either hide a child form that is already visible
 * or ask the active PLC to open one by a TreeNodeEnum value, so a single click works as a
 * show/hide toggle. The monitor handlers read the sender's checked state and set the IsMonitor
 * flag on the ladder or register form. SetLadMonitorBtnCheckState and SetRegMonitorBtnCheckState
 * keep the matching buttons in step with PLCProject.IsMonitor. The status-bar methods write fixed
 * labels, and ShowSBarP2PInfo moves itself onto the UI thread so other threads may call it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;
using System.Resources;

using WeifenLuo.WinFormsUI;

using ELSAREL;
using ELSAREL.LorsaTix.WinForms;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Common;
using Controls;
using Firmware;
using App.Logging;
using App.About;
using System.Runtime.CompilerServices;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 打开回路编辑
        /// </summary>
        private void OpenLddEditClk(object sender , EventArgs e){
            if (PLCProject.ActivePLC == null)
                return;

            // thisLadFrm serves both this handler and the instruction-list handler. This one hides
            // the form only when CurDGVisible is true and the form is visible; in every other case
            // it asks for the ladder-edit view.
            if (PLCProject.ActivePLC.thisLadFrm.CurDGVisible&&PLCProject.ActivePLC.thisLadFrm.Visible)
            {
                PLCProject.ActivePLC.thisLadFrm.Hide();
            }
            else
            {
                PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.LadEdit);
            }
        }
        /// <summary>
        /// 打开指令语句表格
        /// </summary>
        private void OpenIstLstdEditClk(object sender, EventArgs e){
            if (PLCProject.ActivePLC == null)
                return;

            // This is the mirror of the ladder handler: the instruction-list view is opened when
            // CurDGVisible is true or the form is hidden, and the form is hidden only when it is
            // visible with CurDGVisible false.
            if(PLCProject.ActivePLC.thisLadFrm.CurDGVisible||!PLCProject.ActivePLC.thisLadFrm.Visible){
                PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.InstEdit);
            }else if(PLCProject.ActivePLC.thisLadFrm.Visible){
                PLCProject.ActivePLC.thisLadFrm.Hide();
            }
        }

        /// <summary>
        /// 监控寄存器数值点击
        /// </summary>
        private void OnRegisterMonitor(object sender, EventArgs e){
            // The register monitor needs the active PLC to pass IsActivePLCOnline, not merely to
            // exist. The Lang label names the action for that check.
            if (!IsActivePLCOnline(Lang.RegMonitor))
                return;
            if(PLCProject.ActivePLC.MoniFrm.Visible){
                PLCProject.ActivePLC.MoniFrm.Hide();
            }else{
                PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.RegMoni);
            }
        }

        /// <summary>
        /// 监控自由指令
        /// </summary>
        private void OnFuncMonitor(object sender, EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.FreeMonitor))
                return;
            if (PLCProject.ActivePLC.FreeMoniFrm.Visible)
            {
                PLCProject.ActivePLC.FreeMoniFrm.Hide();
            }
            else
            {
                PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.FreeMoni);
            }
        }
        /// <summary>
        /// PLC信息点击
        /// </summary>
        private void toolStripMenuItemPLCInfo_Click(object sender, EventArgs e)
        {
            if(!IsActivePLCOnline(Lang.ShowPLCInfo))
                return;
            // One handler serves several menu items. Each item's Tag must hold an integer string,
            // which is cast to PLCInfoShowEnum, so a Tag of "2" selects enum value 2; a
            // non-numeric Tag makes int.Parse throw.
            PLCInfoBaseForm.GetInstance(PLCProject.ActivePLC, (PLCInfoShowEnum)int.Parse(((ToolStripMenuItem)sender).Tag.ToString())).Show();
        }

        /// <summary>
        /// 运行
        /// </summary>
        private void buttonRun_Click(object sender, EventArgs e){
            if(!IsActivePLCOnline(Lang.Run))
                return;
            // Whatever RunPLC returns is handed to LogError, and the status display is refreshed
            // afterwards whether or not the command succeeded.
            AppHelper.LogError(PLCProject.ActivePLC.Comms.RunPLC());
            RefreshPlcStatus();
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e){
            if(!IsActivePLCOnline(Lang.Stop))
                return;
            // Same flow as run: the stop result goes to LogError, then the status is refreshed
            // unconditionally.
            AppHelper.LogError(PLCProject.ActivePLC.Comms.StopPLC());
            RefreshPlcStatus();
        }

        /// <summary>
        /// 上下载配置点击
        /// </summary>
        private void toolStripButtonDownUploadConfig_Click(object sender, EventArgs e)
        {
            // Needs no active PLC; the dialog is modal, so the main window waits until it closes.
            DownUploadConfigForm frm = new DownUploadConfigForm();
            frm.ShowDialog();
        }

        /// <summary>
        /// 下载密码程序
        /// </summary>
        private void downEncryptCodeMenuItem_Click(object sender, EventArgs e)
        {
            if(!IsActivePLCOnline(Lang.SecretDownloadCode))
                return;
            // ProgressForm is fetched through GetInstance with the mode and a flag; this handler
            // passes true, while the upload handler below passes false.
            ProgressForm.GetInstance(DownUploadModeEnum.SerectDownloadCode,true).ShowDialog();
        }

        /// <summary>
        /// 上传设备程序
        /// </summary>
        private void uploadDeviceCodeMenuItem_Click(object sender, EventArgs e)
        {
            if(!IsActivePLCOnline(Lang.UploadDCode))
                return;
            // Same online check as the download, then the shared progress dialog opens in
            // UploadCode mode with the flag false.
            ProgressForm.GetInstance(DownUploadModeEnum.UploadCode, false).ShowDialog();
        }

        /// <summary>
        /// Checking is always applied. Unchecking is applied only when PLCProject.IsMonitor reports
        /// no ladder monitoring, so the button stays checked while that monitoring is still on.
        /// </summary>
        public void SetLadMonitorBtnCheckState(bool value)
        {
            if (value)
            {
                this.trialButton.Checked = value;
            }
            else
            {
                if (!PLCProject.IsMonitor(ELSAREL.LorsaTix.PLCforms.PLC.MoniEnum.Lad))
                {
                    this.trialButton.Checked = value;
                }
            }
        }

        /// <summary>
        /// Same rule as the ladder button, but it tests the Reg monitor kind and drives
        /// registerButton.
        /// </summary>
        public void SetRegMonitorBtnCheckState(bool value)
        {
            if (value)
            {
                this.registerButton.Checked = value;
            }
            else
            {
                if (!PLCProject.IsMonitor(ELSAREL.LorsaTix.PLCforms.PLC.MoniEnum.Reg))
                {
                    this.registerButton.Checked = value;
                }
            }
        }

        /// <summary>
        /// 监视回路
        /// </summary>
        private void ribbonButtonLadDialogShow_Click(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null)
                return;
            // ribBtnClk is the sender's checked state as read by IsItemChecked. Only the unchecked
            // case requires the PLC to be online first.
            bool ribBtnClk = IsItemChecked(sender);

            if (!ribBtnClk && !IsActivePLCOnline(Lang.ProcessLadMonitor)) return;

            // The ladder form is opened before its flag changes, so the flag is set on a form that
            // is already shown.
            PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.LadEdit);

            // Net effect, traced: checked and not monitoring gives true; checked and monitoring
            // gives false; unchecked gives true. A checked click therefore flips the flag, while
            // an unchecked click switches monitoring on.
            if (ribBtnClk && !PLCProject.ActivePLC.XCLad.IsMonitor)
                PLCProject.ActivePLC.XCLad.IsMonitor = ribBtnClk;
            else if (ribBtnClk && PLCProject.ActivePLC.XCLad.IsMonitor)
            {
                PLCProject.ActivePLC.XCLad.IsMonitor = !ribBtnClk;
            }
            else if (!ribBtnClk)
            {
                PLCProject.ActivePLC.XCLad.IsMonitor = !ribBtnClk;
            }
        }

        /// <summary>
        /// 监视寄存器
        /// </summary>
        private void ribbonButtonRegDialogShow_Click(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null)
                return;

            // Same rules as the ladder monitor, applied to the register monitor form MoniFrm and
            // the RegMoni view.
            bool ribBtnClk = IsItemChecked(sender);
            if (!ribBtnClk && !IsActivePLCOnline(Lang.ProcessRegMonitor)) return;
            PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.RegMoni);

            // Traced: checked with monitoring off turns it on, checked with monitoring on turns it
            // off, and unchecked turns it on.
            if (ribBtnClk && !PLCProject.ActivePLC.MoniFrm.IsMonitor)
                PLCProject.ActivePLC.MoniFrm.IsMonitor = ribBtnClk;
            else if (ribBtnClk && PLCProject.ActivePLC.MoniFrm.IsMonitor)
            {
                PLCProject.ActivePLC.MoniFrm.IsMonitor = !ribBtnClk;
            }
            else if (!ribBtnClk)
            {
                PLCProject.ActivePLC.MoniFrm.IsMonitor = !ribBtnClk;
            }
        }

        /// <summary>
        /// 转换以及编译回路与指令
        /// </summary>
        private void convertLadInstToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null)
                return;

            // CurDGVisible picks the conversion direction. When true, the ladder is validated and
            // compiled, then converted to an instruction list and back. Otherwise the instruction
            // list goes to ladder and back.
            if (PLCProject.ActivePLC.thisLadFrm.CurDGVisible)
            {
                // CheckCoil must return OK before any code generation; a failure ends the handler
                // with no message from here.
                ErrCodeEnum err = PLCProject.ActivePLC.thisLadFrm.CheckCoil();
                if (err != ErrCodeEnum.OK)
                    return;

                bool isSucc = false;
                int hasCompilerError;
                int lineNum;

                List<ErrLadNodeInfo> errLst2 = new List<ErrLadNodeInfo>();
                // errLst2 collects per-node error details from code generation, but only the
                // returned code is shown to the user.
                err = PLCProject.ActivePLC.XCLad.CreateInternalCode(errLst2);
                if (err != ErrCodeEnum.OK)
                {
                    MessageBox.Show(MultiLanguage.ErrString(err), Lang.Info, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The native check reads the image folder and the temporary ladder file under the
                // data folder, passing 0 as its fourth argument. It returns success plus a
                // compiler error code through the out parameters.
                isSucc = PlcNativeMethods.CheckInte(AppHelper.ImageFolder, out lineNum, out hasCompilerError, 0, AppHelper.DataFolder + Lang.TempLad);
                // The native code buffer is released straight after the check, before any result
                // is examined, so it is freed on every path that follows.
                PlcNativeMethods.FreeSpaceInteCode();
                if (isSucc)
                {
                    // A nonzero compiler code is shown as an ErrCodeEnum after a 16-bit cast; for
                    // example 65541 becomes 5, because only the low 16 bits survive.
                    if (hasCompilerError != 0)
                    {
                        MessageBox.Show(MultiLanguage.ErrString((ErrCodeEnum)(UInt16)hasCompilerError), Lang.Info, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // A false return from the native check is reported as the generic
                    // grammar-check error.
                    MessageBox.Show(MultiLanguage.ErrString(ErrCodeEnum.GramCheck), Lang.Info, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // ConvComplete is logged only when both directions of the round trip return true.
                if (PLCProject.ActivePLC.thisLadFrm.LadToInstList())//生成指令不通过回跳
                {
                    if (PLCProject.ActivePLC.thisLadFrm.InstListToLad(true))
                        AppHelper.LogMessage(Lang.ConvComplete);
                }
            }
            else
            {
                // The instruction list is the source here: it is parsed into ladder first, and
                // only then regenerated to confirm the round trip.
                if (PLCProject.ActivePLC.thisLadFrm.InstListToLad(true))
                {
                    if (PLCProject.ActivePLC.thisLadFrm.LadToInstList())
                        AppHelper.LogMessage(Lang.ConvComplete);
                }
            }
        }

        /// <summary>
        /// 串口配置菜单
        /// </summary>
        private void menuConfigSerialPort_Click(object sender, EventArgs e)
        {
            // Each configuration menu opens PlcConfigForm modally on one ConfigPageEnum page,
            // passing ActivePLC without checking it here.
            PlcConfigForm.Open(PLCProject.ActivePLC, ConfigPageEnum.Serial).ShowDialog();
        }

        /// <summary>
        /// 密码区菜单
        /// </summary>
        private void passwordMenu_Click(object sender, EventArgs e)
        {
            PlcConfigForm.Open(PLCProject.ActivePLC, ConfigPageEnum.Psw).ShowDialog();
        }

        /// <summary>
        /// 掉电配置菜单
        /// </summary>
        private void cutoffConfigMenu_Click(object sender, EventArgs e)
        {
            PlcConfigForm.Open(PLCProject.ActivePLC, ConfigPageEnum.BD).ShowDialog();
        }

        /// <summary>
        /// CAN通讯菜单
        /// </summary>
        private void canConfigMenu_Click(object sender, EventArgs e)
        {
            PlcConfigForm.Open(PLCProject.ActivePLC, ConfigPageEnum.CAN).ShowDialog();
        }

        /// <summary>
        /// 设置寄存器初值
        /// </summary>
        private void setRegInitValueMenu_Click(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null)
                return;
            // Register initial values open as a project child form through OpenOneForm, unlike the
            // modal PlcConfigForm pages.
            PLCProject.ActivePLC.OpenOneForm(TreeNodeEnum.SetRegInitVal);
        }

        /// <summary>
        /// 保持配置菜单
        /// </summary>
        private void holdMemConfigMenu_Click(object sender, EventArgs e)
        {
            PlcConfigForm.Open(PLCProject.ActivePLC, ConfigPageEnum.HoldMem).ShowDialog();
        }

        /// <summary>
        /// 模块配置菜单
        /// </summary>
        private void moudleConfigMenu_Click(object sender, EventArgs e)
        {
            PlcConfigForm.Open(PLCProject.ActivePLC, ConfigPageEnum.Module).ShowDialog();
        }
        /// <summary>
        /// PLC初始化
        /// </summary>
        private void MenuInitializePLC_Click(object sender, EventArgs e)
        {
            if(!IsActivePLCOnline(Lang.PLCInit))
                return;
            // Only ErrCodeEnum.OK counts as success; every other code shows the failure box.
            if (PLCProject.ActivePLC.Comms.InitializePLC() == ErrCodeEnum.OK)
            {
                MessageBox.Show(Lang.PLCInitSuccess, Lang.PLCInit, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else//错误显示在ResultForm中
            {
                MessageBox.Show(Lang.PLCInitFailure, Lang.PLCInit, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PLC出厂参数
        /// </summary>
        private void requestParam_Click(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null)
                return;
        }
        private void TestLadClk(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 自由指令编辑
        /// </summary>
        private void funcBlockListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The project tree reloads its function-block list only when the dialog closes with
            // OK.
            if (FuncBlockLstForm.GetInstance(PLCProject.ActivePLC).ShowDialog() == DialogResult.OK)
                PrjTreeForm.LoadFuncBlockLst(PLCProject.ActivePLC);
        }

        private void setComToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Serial port selection opens modally as a single shared instance and is independent
            // of the active PLC.
            SetComPortForm.GetInstance().ShowDialog();
        }
        /// <summary>
        /// 打开网页帮助
        /// </summary>
        private void btnOpenWebHelp(object sender, EventArgs e)
        {
            // The button check and the static HelpEnable flag are both inverted, so they stay
            // mirrored as long as they start in step.
            downloadButton.Checked = !downloadButton.Checked;
            ELSAREL.LorsaTix.PLCforms.InstructionInput.HelpEnable = !ELSAREL.LorsaTix.PLCforms.InstructionInput.HelpEnable;
        }
        /// <summary>
        /// 层叠
        /// </summary>
        private void MenuFormCascade_Click(object sender, EventArgs e)
        {
            // LayoutMdi arranges this form's MDI children; the two handlers below do the same for
            // the tile layouts.
            this.LayoutMdi(MdiLayout.Cascade);
        }
        /// <summary>
        /// 水平平铺
        /// </summary>
        private void MenuFormTileHorizontal_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// 垂直平铺
        /// </summary>
        private void MenuFormVertical_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// 跳转相应窗口
        /// </summary>
        private void MenuWindowNext_Click(object sender, EventArgs e)
        {
            // A Tag of 0 means step to the previous child; any other integer means step to the
            // next one.
            bool isUp = false;
            if (int.Parse(((ToolStripMenuItem)sender).Tag.ToString()) == 0)
                isUp = true;
            else
                isUp = false;

            // Example with children A, B, C and B active: Tag 0 activates A and Tag 1 activates C.
            // From A with Tag 0, or from C with Tag 1, nothing happens, because there is no
            // wrap-around.
            for (int i = 0; i < this.MdiChildren.Length; ++i)
            {
                if (this.MdiChildren[i] == this.ActiveMdiChild)
                {
                    if (i > 0 && isUp)
                    {
                        this.MdiChildren[i - 1].Activate();
                        break;
                    }
                    else if (i < this.MdiChildren.Length - 1 && !isUp)
                    {
                        this.MdiChildren[i + 1].Activate();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 窗口形式下拉菜单
        /// </summary>
        private void WindowMenuItem_Click(object sender, EventArgs e)
        {
            // A Tag of 0 selects docking MDI and any other value selects system MDI. The style
            // changes only when it differs, so repeating the same choice does nothing.
            int val = int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            if (val == 0)
            {
                if (dockPanel1.DocumentStyle != DocumentStyles.DockingMdi)
                {
                    // Switching to docking first hides every project form, whereas switching to
                    // system MDI closes them instead.
                    PLCProject.HidePLCProjectAllForm();
                    dockPanel1.DocumentStyle = DocumentStyles.DockingMdi;
                }
            }
            else
            {
                if (dockPanel1.DocumentStyle != DocumentStyles.SystemMdi)
                {
                    PLCProject.ClosePLCProjectAllForm();
                    dockPanel1.DocumentStyle = DocumentStyles.SystemMdi;
                }
            }

        }

        /// <summary>
        /// 帮助
        /// </summary>
        private void HelpContentMenuItem_Click(object sender, EventArgs e)
        {
            // Help opens only for the four listed PLCVersionEnum values. The file is
            // Help\<Nation>.chm under the start-up folder, chosen by the current language.
            if (AppHelper.PlcVersion() == PLCVersionEnum.LORSATIX || AppHelper.PlcVersion() == PLCVersionEnum.CDPLC ||
                AppHelper.PlcVersion() == PLCVersionEnum.JLPLC || AppHelper.PlcVersion() == PLCVersionEnum.VAPE)
                Help.ShowHelp(this, Application.StartupPath + @"\Help\" + MultiLanguage.Nation + ".chm");
        }

        /// <summary>
        /// 关于菜单项被点击
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the about form once its modal dialog returns.
            using (AboutForm frm = new AboutForm())
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// 设置相关按钮菜单的Enable属性
        /// </summary>
        /// <param name="val">工程项是否选中</param>
        /// <param name="SaveMode">保存属性</param>
        public void SetMenu_ToolBarEnable(bool val, SaveModeEnum SaveMode)
        {
            // NotEditable overrides val, so val true with NotEditable still disables everything;
            // otherwise every panel, button and item below simply follows val.
            bool flag = val;
            if (SaveMode == SaveModeEnum.NotEditable)
                flag = false;

            logPanel.Enabled = flag;
            filePanel.Enabled = flag;
            editPanel.Enabled = flag;
            searchPanel.Enabled = flag;
            viewPanel.Enabled = flag;
            layoutPanel.Enabled = flag;
            toolsPanel.Enabled = flag;
            plcPanel.Enabled = flag;
            ioPanel.Enabled = flag;
            reportPanel.Enabled = flag;
            devPanel.Enabled = flag;

            supportButton.Enabled = flag;
            websiteButton.Enabled = flag;
            trialButton.Enabled = flag;
            sendLogButton.Enabled = flag;
            saveAsMenuItem.Enabled = flag;
            printMenuItem.Enabled = flag;
            aboutMenuItem.Enabled = flag;
            documentationMenuItem.Enabled = flag;
            recentFilesMenuItem.Enabled = flag;
            closeMenuItem.Enabled = flag;
            supportMenuItem.Enabled = flag;
            languageMenuItem.Enabled = flag;
        }


        /// <summary>
        /// 设置菜单项中的“显示”“编辑”的可用性
        /// </summary>
        /// <param name="toolStripMenuDisplay">要设置的菜单项</param>
        /// <param name="val">设置属性</param>
        private void EnableToolStripMenuItem(ToolStripMenuItem toolStripMenuDisplay, bool val)
        {
            // The runtime type name is compared exactly, so separators, other item kinds and
            // subclasses of ToolStripMenuItem are left unchanged.
            foreach (object item in toolStripMenuDisplay.DropDownItems)
            {
                if (item.GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
                {
                    ((ToolStripMenuItem)item).Enabled = val;
                }
            }
        }

        /// <summary>
        /// 设置工具条中“剪切”“复制”“粘贴”的可用性
        /// </summary>
        /// <param name="toolStripClipboard">要设置的工具条</param>
        /// <param name="val">设置可用性</param>
        private void EnableToolStrip(ToolStrip toolStripClipboard, bool val)
        {
            foreach (object item in toolStripClipboard.Items)
            {
                // Same exact type-name match as above: only items whose type is exactly
                // ToolStripButton are enabled or disabled.
                if (item.GetType().ToString() == "System.Windows.Forms.ToolStripButton")
                {
                    ((ToolStripButton)item).Enabled = val;
                }
            }
        }

        /// <summary>
        /// 在状态栏显示通讯串口
        /// </summary>
        public void ShowSBarSerialInfo()
        {
            if (PLCProject.ActivePLC != null)
            {
                // Shows the active PLC's name and its module display name, or the no-PLC text when
                // nothing is selected.
                statusLabelTime.Text = PLCProject.ActivePLC.Info.Name + ": " + PLCProject.ActivePLC.VerInfo.SelInfo.HXShowModName;//串口名称
            }
            else
                statusLabelTime.Text = Lang.NoSelPLC;
        }

        /// <summary>
        /// 在状态栏显示通讯保存状态
        /// </summary>
        public void ShowSBarSave(string strInfo)
        {
            // strInfo is shown only when a PLC is active; otherwise it is ignored and the no-PLC
            // text is written.
            if (PLCProject.ActivePLC != null) {
                statusLabelVersion.Text = strInfo;
            }
            else
                statusLabelVersion.Text = Lang.NoSelPLC;
        }

        /// <summary>
        /// 在状态栏显示通讯方式
        /// </summary>
        public void ShowSBarCommMode()
        {
            if (PLCProject.ActivePLC != null)
            {
                // The text depends first on Modbus.CommMode, then on Modbus.LocalCommMode. Local
                // Com shows the PLC's mode string and station number, TCP or USB shows the enum
                // name, and any other local mode shows a fixed error text.
                if (ELSAREL.LorsaTix.Communication.Modbus.CommMode == CommModeEnum.Com)
                {
                    if (Modbus.LocalCommMode == CommModeEnum.Com)
                    {
                        statusLabelProgress.Text = Lang.CommMode + PLCProject.ActivePLC.CommMode.GetModeStr()
                            + Lang.Station + PLCProject.ActivePLC.CommMode.StationNum;
                    }
                    else if (Modbus.LocalCommMode == CommModeEnum.TCP || Modbus.LocalCommMode == CommModeEnum.USB)
                    {
                        statusLabelProgress.Text = Lang.CommMode + Modbus.LocalCommMode;
                    }
                    else
                    {
                        statusLabelProgress.Text = Lang.CommMode + "连接方式有误";
                    }

                }
                else if (ELSAREL.LorsaTix.Communication.Modbus.CommMode == CommModeEnum.Mqtt)
                {
                    // For remote mode, the ConnectPLC value is appended after the
                    // remote-connection label.
                    statusLabelProgress.Text = Lang.CommMode + Lang.RemoteConn + ConnectPLC;
                }
                else if (ELSAREL.LorsaTix.Communication.Modbus.CommMode == CommModeEnum.MqttM)
                {
                    statusLabelProgress.Text = Lang.CommMode + Lang.RemoteConnM;
                }
                else if (ELSAREL.LorsaTix.Communication.Modbus.CommMode == CommModeEnum.MqttS)
                {
                    // MqttS repeats the local Com, TCP/USB and error choices, appending the
                    // slave-side remote label on the Com and error branches.
                    if (Modbus.LocalCommMode == CommModeEnum.Com)
                    {
                        statusLabelProgress.Text = Lang.CommMode + PLCProject.ActivePLC.CommMode.GetModeStr()
                            + Lang.Station + PLCProject.ActivePLC.CommMode.StationNum + "：" + Lang.RemoteConnS;
                    }
                    else if (Modbus.LocalCommMode == CommModeEnum.TCP || Modbus.LocalCommMode == CommModeEnum.USB)
                    {
                        statusLabelProgress.Text = Lang.CommMode + Modbus.LocalCommMode;
                    }
                    else
                    {
                        statusLabelProgress.Text = Lang.CommMode + "连接方式有误" + Lang.RemoteConnS;
                    }
                }
                else
                {
                    // Any CommMode outside the listed values clears the label.
                    statusLabelProgress.Text = "";
                }

            }
            else
                statusLabelProgress.Text = "";

            // Every call ends by clearing the direction label in black.
            ShowSBarP2PInfo("", Color.Black);
        }
        /// <summary>
        /// Its signature matches ShowSBarP2PInfo so the method can pass itself to Invoke.
        /// </summary>
        private delegate void StatusTextDelegate(string p, Color c);
        /// <summary>
        /// 在状态栏显示接收数据方向和发送数据方向
        /// </summary>
        public void ShowSBarP2PInfo(string strInfo, Color c){
            try
            {
                // On the UI thread the label is set directly. From another thread, Invoke
                // re-enters this method on the UI thread, where InvokeRequired is false.
                if (!this.InvokeRequired)
                {
                    // Text and colour change only when the text differs, so resending the same
                    // text in a new colour keeps the old colour.
                    if (statusLabelMessage.Text != strInfo)
                    {
                        statusLabelMessage.ForeColor = c;
                        statusLabelMessage.Text = strInfo;
                    }
                }
                else
                {
                    StatusTextDelegate d = new StatusTextDelegate(ShowSBarP2PInfo);
                    this.Invoke(d, new object[] { strInfo, c });
                }
            }
            catch (Exception)
            {
                // Any exception, including a failed cross-thread Invoke, is swallowed and only a
                // debug line is printed.
                Debug.Print("SPLClass.ShowSBarP2PInfoSBarP2PInfo failed");
            }
        }

        /// <summary>
        /// 在状态栏显示步数
        /// </summary>
        public void ShowSBarSteps(int Steps)
        {
            // For example, Steps 120 yields the Steps label, a full-width colon, then 120.
            statusLabelPlc.Text = Lang.Steps + "：" + Steps;
        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 在状态栏显示当前行列
        /// </summary>
        public void ShowSBarRowCol(int RowIndex, int ColIndex)
        {
            // For example, row 3 and column 5 yield the Row label with 3, two spaces, then the Col
            // label with 5.
            statusLabelMain.Text = MultiLanguage.LangStaticClass.Row + "：" + RowIndex.ToString()
                + "  " + MultiLanguage.LangStaticClass.Col + "：" + ColIndex.ToString();
        }

        /// <summary>
        /// 在状态栏显示提示信息
        /// </summary>
        public void ShowSBarInfo(string strInfo)
        {
            // Debug.Print runs only in debug builds; the label is set in every build.
            Debug.Print(@"SPLClass.ShowSBarInfo " + strInfo);
            statusLabelInfo.Text = strInfo;
        }

        private void dAQToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
