/*
 * Models one PLC station: it creates and owns the ladder, instruction list, register info,
 * communications object, configuration data and the forms that show them, and routes project-tree
 * clicks to those forms. The constructor runs InitPLC, which also makes a per-station temp folder
 * and seeds both undo histories. Save and Open move the station to and from several serialized
 * files under UserDataFolder plus the station name. A station saved as NotEditable keeps only its
 * info, configuration and generated download files, so Open stops right after the configuration
 * step. The structs at the end hold the serialized ladder grid, in an older and a current layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ELSAREL.LorsaTix.WinForms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.PLCforms.FuncB;
using App.Logging;
using CanOpen;
using Firmware;
using WeifenLuo.WinFormsUI;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 一个PLC站：梯图、指令表、寄存器、通讯、配置数据以及显示它们的窗体
    /// </summary>
    public class PLC
    {
        /// <summary>
        /// Lad_Reg_Free selects all three monitors together in SetMonitor and IsMonitor.
        /// </summary>
        public enum MoniEnum
        {
            Lad,           //梯图监控
            Reg,           //数据监控
            Lad_Reg_Free   //梯图、数据监控和自由监控
        }

        public PLCInfoStruct Info;
        public PLCVerInfoStruct VerInfo;
        public CommModeStruct CommMode;
        public PLCProject.DownUploadConfig DownUpConf;
        public PLCDataClass Data;
        public PLCComms Comms;
        public RegInfo XCRegInfo;
        public RegMoni XCRegMoni;
        public Ladder XCLad;
        public InstList XCList;
        public FuncBlockLst FuncBlocks;
        public GcodeBlockList GcodeList;
        public RegCommentRedoUndo RegCommentReUndo;
        public UserConfListStruct UserConfList;
        public List<NodeList> CANopenList;
        public int CANListItem;

        public LadForm thisLadFrm;
        public RegMonitorForm MoniFrm;
        /// <summary>
        /// MoniFrm always points at the most recently added entry of this list; the first entry is
        /// created in InitPLC.
        /// </summary>
        public List<RegMonitorForm> MoniFrmList;
        public FreeMonitorForm FreeMoniFrm;
        public ShowRegCommentForm RegShowCommentFrm;
        public SetPLCCommentForm SetPLCCommentFrm;
        public InitRegValForm InitRegValFrm;
        public RegInitializationForm RegInitFrm;
        public ELSAREL.LorsaTix.DataDrawing.DataDraw DataDrawFrm;
        public List<ELSAREL.LorsaTix.DataDrawing.DataDraw> DataDrawFrmList;

        public List<RegMoniStruct> FreeMoniList;   //自由监控列表
        public List<string> RegValueList;          //自由监控的设定值
        public bool IsPauseMonitor;
        public bool IsDonwload_Upload;
        /// <summary>
        /// Created in InitPLC as a new GUID-named folder under the system temp path, and deleted
        /// recursively in ClosePLC.
        /// </summary>
        public string tmpPath;                     //撤消/恢复的临时文件夹

        /// <summary>
        /// Info is assigned field by field before InitPLC so that the forms created there can
        /// already read the station name.
        /// </summary>
        public PLC(string mName)
        {
            Info.Name = mName;
            Info.CreateDate = DateTime.Now;
            Info.Comment = "";
            Info.SaveMode = SaveModeEnum.Editable;
            Info.IsShowComment = false;
            InitPLC();
        }

        /// <summary>
        /// The name is built as "PLC" plus the number, e.g. station 3 becomes "PLC3"; StationNum is
        /// set after the chained constructor, so it comes after CommMode.InitComMode.
        /// </summary>
        public PLC(byte mStationNum)
            : this("PLC" + mStationNum.ToString())
        {
            CommMode.StationNum = mStationNum;
        }

        /// <summary>
        /// The data objects are built first and the forms afterwards, because every form takes this
        /// station; the ladder form comes last so that the undo starting points are recorded once
        /// everything exists.
        /// </summary>
        private void InitPLC()
        {
            CommMode.InitComMode();
            DownUpConf.Init();
            DownUpConf.InitRegInitArr();
            Data = new PLCDataClass();
            // The GUID name keeps the temp folders of several stations and program instances
            // apart.
            tmpPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tmpPath);

            Comms = new PLCComms(this);
            SerialSelForm.SelectPLCVerInfo(this);
            XCRegInfo = new RegInfo(this);
            XCRegMoni = new RegMoni(this);
            XCLad = new Ladder(1);
            XCList = new InstList(this);
            FuncBlocks = new FuncBlockLst();
            GcodeList = new GcodeBlockList();
            UserConfList.Init();
            UserConfList._NodeList = new List<NodeList>();
            // CANopenList and UserConfList._NodeList are the same List object, so a node added
            // through either one is seen through both.
            CANopenList = UserConfList._NodeList;
            FreeMoniList = new List<RegMoniStruct>();
            RegValueList = new List<string>();
            RegCommentReUndo = new RegCommentRedoUndo(this, 11);

            MoniFrmList = new List<RegMonitorForm>();
            // The first monitor form gets suffix _1, e.g. "PLC3_1"; later forms are numbered from
            // the list count in OpenOneForm.
            MoniFrm = new RegMonitorForm(this, Info.Name + "_1");
            MoniFrmList.Add(MoniFrm);
            FreeMoniFrm = new FreeMonitorForm(this);
            RegShowCommentFrm = new ShowRegCommentForm(this);
            SetPLCCommentFrm = new SetPLCCommentForm(this);
            InitRegValFrm = new InitRegValForm(this);
            RegInitFrm = new RegInitializationForm(this);
            DataDrawFrmList = new List<ELSAREL.LorsaTix.DataDrawing.DataDraw>();

            thisLadFrm = new LadForm(this);
            thisLadFrm.ReUndo.NewChange();      //撤消的起点
            // Records the current register comment list as the first undo state, matching the
            // ladder start point recorded just above.
            RegCommentReUndo.NewChange(XCRegInfo.RegComment);
        }

        #region 编译器初始化
        /// <summary>
        /// 按当前的型号初始化指令表和编译器（Variety.dll）
        /// </summary>
        public void DllIniFile()
        {
            // Rebuilds the instruction tables and passes their count and lists, together with the
            // selected series and model names, to the native compiler config; it must run again
            // whenever VerInfo.SelInfo changes, as it does after a series change and after
            // loading.
            InstructionHelp.Init();
            PlcNativeMethods.IniConfigFile(AppHelper.RuntimeLibFolder, VerInfo.SelInfo.HXSrlName, VerInfo.SelInfo.HXModName,
                InstructionHelp.InstInfoList.Count, InstructionHelp.Dll_InstInfoList, InstructionHelp.Dll_InstCodeStrList, true);
        }
        #endregion

        #region 窗体
        /// <summary>
        /// Opens the form as a document tab in the main window's dock panel and brings it to the
        /// front.
        /// </summary>
        private static void ShowDoc(DockContent frm)
        {
            frm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
            frm.Activate();
        }

        public void OpenOneForm(TreeNodeEnum NodeType)
        {
            // Marks this station as the project's active PLC before any form opens, so forms that
            // look up the active station find this one.
            PLCProject.ActivePLC = this;
            switch (NodeType)
            {
                case TreeNodeEnum.PLCName:
                case TreeNodeEnum.LadEdit:
                case TreeNodeEnum.LadExpand:
                    // Ladder editing and instruction-list editing share one form; when the form is
                    // in list view (CurDGVisible false) the ladder is rebuilt from the list before
                    // the form is shown.
                    if (!thisLadFrm.CurDGVisible) thisLadFrm.InstListToLad(false);
                    ShowDoc(thisLadFrm);
                    break;
                case TreeNodeEnum.InstEdit:
                    // The reverse switch: the ladder is converted into the instruction list when
                    // the grid is the current view.
                    if (thisLadFrm.CurDGVisible) thisLadFrm.LadToInstList();
                    ShowDoc(thisLadFrm);
                    break;
                case TreeNodeEnum.FuncBlockList:
                case TreeNodeEnum.FuncBlockListCF:
                case TreeNodeEnum.FuncBlockListHF:
                    FuncBlockLstForm.GetInstance(this).ShowDialog();
                    break;
                case TreeNodeEnum.ShowRegComment:
                    ShowDoc(RegShowCommentFrm);
                    break;
                case TreeNodeEnum.FreeMoni:
                    ShowDoc(FreeMoniFrm);
                    break;
                case TreeNodeEnum.AddRegMON:
                    // Each request adds a new monitor form numbered after the existing ones, e.g.
                    // with two forms the new one is named "<station>_3", and it becomes MoniFrm so
                    // the RegMoni node shows it.
                    MoniFrm = new RegMonitorForm(this, Info.Name + "_" + (MoniFrmList.Count + 1).ToString());
                    MoniFrmList.Add(MoniFrm);
                    ShowDoc(MoniFrm);
                    break;
                case TreeNodeEnum.RegMoni:
                    ShowDoc(MoniFrm);
                    break;
                case TreeNodeEnum.SetRegInitVal:
                    ShowDoc(InitRegValFrm);
                    break;
                case TreeNodeEnum.PLCInfo:
                    ShowDoc(SetPLCCommentFrm);
                    break;
                case TreeNodeEnum.SetPLCSerial:
                    // The compiler config is rebuilt only when the series dialog returns OK.
                    if (SerialSelForm.GetInstance(this).ShowDialog() == DialogResult.OK) DllIniFile();
                    break;
                case TreeNodeEnum.AxisConfig:
                case TreeNodeEnum.AxisGroupConfig:
                    // A new axis form is created on every click; the bool selects single-axis or
                    // axis-group mode.
                    ShowDoc(new ELSAREL.LorsaTix.CNC.AxisConfigForm(this, NodeType == TreeNodeEnum.AxisConfig));
                    break;
                case TreeNodeEnum.PLCSelfInfo:
                case TreeNodeEnum.BDInfo:
                case TreeNodeEnum.ModuleInfo:
                case TreeNodeEnum.ScanCycInfo:
                case TreeNodeEnum.ErrInfo:
                case TreeNodeEnum.ClockInfo:
                    // The cast keeps the numeric value, so these TreeNodeEnum members open the
                    // PLCInfoShowEnum pages that have the same numbers.
                    PLCInfoBaseForm.GetInstance(this, (PLCInfoShowEnum)(int)NodeType).Show();
                    break;
                case TreeNodeEnum.Psw:
                case TreeNodeEnum.Serial:
                case TreeNodeEnum.BD:
                case TreeNodeEnum.CAN:
                case TreeNodeEnum.HoldMem:
                case TreeNodeEnum.Module:
                case TreeNodeEnum.IO:
                case TreeNodeEnum.RemoteConfig:
                case TreeNodeEnum.Wifi:
                case TreeNodeEnum.TCP:
                    // As above, these tree nodes map to the ConfigPageEnum pages with equal
                    // numeric values.
                    global::Controls.PlcConfigForm.Open(this, (ConfigPageEnum)(int)NodeType).ShowDialog();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// PLC改名之后，更新所有窗体的标题
        /// </summary>
        public void ChangeAllFormName()
        {
            // Called after a rename so that each form title reflects the new Info.Name.
            thisLadFrm.ChangeFormText();
            foreach (RegMonitorForm f in MoniFrmList) f.ChangeFormText();
            FreeMoniFrm.ChangeFormText();
            RegShowCommentFrm.ChangeFormText();
            SetPLCCommentFrm.ChangeFormText();
            InitRegValFrm.ChangeFormText();
        }

        public void HideAllForm()
        {
            thisLadFrm.Hide();
            foreach (RegMonitorForm f in MoniFrmList) f.Hide();
            FreeMoniFrm.Hide();
            RegShowCommentFrm.Hide();
            SetPLCCommentFrm.Hide();
            InitRegValFrm.Hide();
            for (int i = 0; i < FuncBlocks.Count; i++) FuncBlocks[i].HideForm();
        }

        /// <summary>
        /// Monitoring is switched off on all three monitor kinds before the forms close.
        /// </summary>
        public void CloseAllForm()
        {
            SetMonitor(MoniEnum.Lad_Reg_Free, false);
            thisLadFrm.Close();
            foreach (RegMonitorForm f in MoniFrmList) f.Close();
            FreeMoniFrm.Close();
            RegShowCommentFrm.Close();
            SetPLCCommentFrm.Close();
            InitRegValFrm.Close();
            InitRegValFrm.Dispose();
            RegInitFrm.Close();
            foreach (ELSAREL.LorsaTix.DataDrawing.DataDraw f in DataDrawFrmList) f.Close();
            for (int i = 0; i < FuncBlocks.Count; i++) FuncBlocks[i].CloseForm();
            GcodeList.CloseForm();
        }

        /// <summary>
        /// 关闭PLC：停止监控，关闭窗体，删除临时文件
        /// </summary>
        public void ClosePLC()
        {
            // Forms are closed first, then the register monitor timer is stopped, and finally the
            // temp folder and its contents are deleted.
            CloseAllForm();
            XCRegMoni.TimerStop();
            if (Directory.Exists(tmpPath)) Directory.Delete(tmpPath, true);
        }
        #endregion

        #region 监控
        public void SetMonitor(MoniEnum m, bool val)
        {
            // Lad affects only the ladder, Reg affects every register monitor form, and
            // Lad_Reg_Free affects those plus the free monitor form.
            if (m == MoniEnum.Lad || m == MoniEnum.Lad_Reg_Free)
                XCLad.IsMonitor = val;
            if (m == MoniEnum.Reg || m == MoniEnum.Lad_Reg_Free)
                foreach (RegMonitorForm f in MoniFrmList) f.IsMonitor = val;
            if (m == MoniEnum.Lad_Reg_Free)
                FreeMoniFrm.IsMonitor = val;
        }

        public bool IsMonitor(MoniEnum m)
        {
            // The result is an OR over the selected monitors, e.g. Reg returns true when just one
            // of three monitor forms is monitoring.
            bool ret = false;
            if (m == MoniEnum.Lad || m == MoniEnum.Lad_Reg_Free)
                ret |= XCLad.IsMonitor;
            if (m == MoniEnum.Reg || m == MoniEnum.Lad_Reg_Free)
                foreach (RegMonitorForm f in MoniFrmList) ret |= f.IsMonitor;
            if (m == MoniEnum.Lad_Reg_Free)
                ret |= FreeMoniFrm.IsMonitor;
            return ret;
        }

        /// <summary>
        /// 检查PLC是否在线，IsRunning返回PLC是否在运行
        /// </summary>
        public ErrCodeEnum CheckIsOnLine(out bool IsRunning)
        {
            ErrCodeEnum err = Comms.GetPLCStatus();
            // IsRunning is true only when the status read succeeds and the special register
            // reports Run; on any communication error it is false.
            IsRunning = err == ErrCodeEnum.OK && Comms.SpecReg.PLCStatus == PLCStatusEnum.Run;
            return err;
        }

        /// <summary>
        /// PLC里的型号、系列与工程选择的是否一致
        /// </summary>
        public ErrCodeEnum CheckPLCType()
        {
            // Both the model number and the series number read from the firmware must equal the
            // project's selection; any mismatch returns Model_Serial.
            if (VerInfo.FWInfo.CurFWModelNo != VerInfo.SelInfo.HXModNo || VerInfo.FWInfo.CurFWSerialNo != VerInfo.SelInfo.HXSrlNo)
                return ErrCodeEnum.Model_Serial;
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// PLC固件的系统版本、系列版本是否在工程型号支持的范围内
        /// </summary>
        public ErrCodeEnum CheckPLCFWVersion()
        {
            // The checks run in this order and the first failure is returned: system version below
            // its minimum or above its maximum, then series version below its minimum or above its
            // maximum.
            if (VerInfo.FWInfo.CurSysFWVerNo < VerInfo.SelInfo.SystemMin) return ErrCodeEnum.FWSysVersion;
            if (VerInfo.FWInfo.CurSysFWVerNo > VerInfo.SelInfo.SystemMax) return ErrCodeEnum.SoftSysVersion;
            if (VerInfo.FWInfo.CurSerialFWVerNo < VerInfo.SelInfo.HXSrlMin) return ErrCodeEnum.FWSerialVersion;
            if (VerInfo.FWInfo.CurSerialFWVerNo > VerInfo.SelInfo.HXSrlMax) return ErrCodeEnum.SoftSerialVersion;
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 清除PLC里的断电保持区：从保持区起始地址到该寄存器（T、C为当前值）的末尾写0
        /// </summary>
        public ErrCodeEnum ClearHoldMem(HoldMemEnum m)
        {
            ErrCodeEnum err = ErrCodeEnum.OK;
            // All clears D through S one after another and stops at the first failing write.
            if (m == HoldMemEnum.All)
            {
                for (HoldMemEnum i = HoldMemEnum.D; i <= HoldMemEnum.S && err == ErrCodeEnum.OK; i++) err = ClearHoldMem(i);
                return err;
            }
            // Maps m to an index into HoldMem and types: values 0 to 4 map to themselves, 5 to 11
            // are detailed segments of the third area (index 2), and 12 and above are detailed
            // segments of the fourth area (index 3).
            int k = (int)m < 5 ? (int)m : ((int)m < 12 ? 2 : 3);
            InternalRegTypeEnum[] types = { InternalRegTypeEnum.D, InternalRegTypeEnum.M, InternalRegTypeEnum.TD, InternalRegTypeEnum.CD, InternalRegTypeEnum.S };
            // InterRegInfo is indexed by the register type value minus one.
            InternalRegInfoStruct reg = RegInfo.InterRegInfo[(int)types[k] - 1];
            // The ushort cast makes a stored -1 read as 65535; any start above NumMax gives first
            // > last, and nothing is written.
            int first = (ushort)Data.HoldMem[k];
            int last = reg.NumMax;
            if ((int)m >= 5)
            {
                // Detailed segment m starts at DetailHoldMem[m-5] and ends one before the next
                // segment's start, e.g. for m=7 with entries 100 and 200 it clears 100 to 199,
                // which is 100 registers.
                first = (ushort)Data.DetailHoldMem[(int)m - 5];
                // Segments 11 and 16 are the last of their group, so they run up to NumMax instead
                // of reading the first entry of the next group.
                last = (int)m == 11 || (int)m == 16 ? reg.NumMax : (ushort)Data.DetailHoldMem[(int)m - 4] - 1;
            }
            if (first > last) return ErrCodeEnum.OK;
            // The freshly allocated arrays are all false or all zero, so the write clears
            // last-first+1 bits or words starting at StartAddr+first.
            if (reg.Bit_Word)
                err = Comms.WritePLCCoil(reg.StartAddr + first, last - first + 1, new bool[last - first + 1]);
            else
                err = Comms.WritePLCReg(reg.StartAddr + first, last - first + 1, new short[last - first + 1]);
            return err;
        }
        #endregion

        #region 工程文件
        private string FilePath(string name)
        {
            // The parts are joined by plain concatenation, so UserDataFolder has to end with a
            // separator; e.g. "PLC1" and "Lad" give UserDataFolder + "PLC1\Lad".
            return AppHelper.UserDataFolder + Info.Name + "\\" + name;
        }

        /// <summary>
        /// 把本站保存到 UserDataFolder\站名\ 下
        /// </summary>
        public ErrCodeEnum Save(SaveModeEnum SaveMode, bool IsBinXML)
        {
            ErrCodeEnum err = ErrCodeEnum.OK;
            Directory.CreateDirectory(AppHelper.UserDataFolder + Info.Name);
            PLCSaveStruct ps = new PLCSaveStruct();
            // ps.Info is a copy of Info, so the SaveMode written here goes into the file without
            // changing the station's own Info.
            ps.Info = Info;
            ps.Info.SaveMode = SaveMode;
            ps.VerInfo = VerInfo;
            ps.IsLadShow = thisLadFrm.CurDGVisible;
            ps.FuncBlockNames = new List<string>();
            // Function block and header file names go into one list; Open uses it to pick both
            // kinds back out of the project lists.
            for (int i = 0; i < FuncBlocks.FuncBlocks.Count; i++) ps.FuncBlockNames.Add(FuncBlocks.FuncBlocks[i].Info.FunName);
            for (int i = 0; i < FuncBlocks.HeadFileList.Count; i++) ps.FuncBlockNames.Add(FuncBlocks.HeadFileList[i].Info.FunName);
            if (SaveMode == SaveModeEnum.NotEditable)
            {   //仅目标码：生成下载文件并保存在配置数据里
                // Generates the download files first; the four reads below then embed them in Data
                // so that they are serialized into the Config file.
                err = Comms.CreateInter_Process_Func_CfgFile(false);
                if (err != ErrCodeEnum.OK) return err;
                Data.ExeCodeFile = File.ReadAllBytes(AppHelper.HelpFolder);
                Data.FuncFile = File.ReadAllBytes(AppHelper.HelpIndexFolder);
                // The CAN master and slave files are optional and stored as empty arrays when
                // absent.
                Data.CANMasFile = File.Exists(AppHelper.LogFolder) ? File.ReadAllBytes(AppHelper.LogFolder) : new byte[0];
                Data.CANSlaFile = File.Exists(AppHelper.UpdateFolder) ? File.ReadAllBytes(AppHelper.UpdateFolder) : new byte[0];
            }
            if (!AppHelper.SerializeToFile(ps, FilePath("PLCInfo"), IsBinXML)) return ErrCodeEnum.SavePLCInfo;
            if (!AppHelper.SerializeToFile(Data, FilePath("Config"), IsBinXML)) return ErrCodeEnum.SaveConfigData;
            if (SaveMode == SaveModeEnum.NotEditable)
            {
                // After the Config file holds them, the embedded files are released from memory; a
                // NotEditable save writes no ladder, comments or monitor lists.
                Data.ExeCodeFile = Data.FuncFile = Data.CANMasFile = Data.CANSlaFile = null;
                return DownUpConf.WriteToFile(this, IsBinXML);
            }
            // When the form is in list view, the ladder is rebuilt from the instruction list first
            // so that the Lad file matches what the user sees; a failed conversion aborts with
            // SaveLadNodes.
            if (!thisLadFrm.CurDGVisible && !XCList.InstListToLad(XCLad, new List<ErrInstInfo>())) return ErrCodeEnum.SaveLadNodes;
            LadNStruct lad = new LadNStruct();
            lad.InitSaveLadNodes(this);
            if (!AppHelper.SerializeToFile(lad, FilePath("Lad"), IsBinXML)) return ErrCodeEnum.SaveLadNodes;
            if (!AppHelper.SerializeToFile(XCRegInfo.RegComment, FilePath("RegComment"), IsBinXML)) return ErrCodeEnum.SaveRegComment;
            FreeMoniSaveStruct fm;
            fm.FreeMoniList = FreeMoniList;
            fm.RegValueList = RegValueList;
            if (!AppHelper.SerializeToFile(fm, FilePath("FreeMoni"), IsBinXML)) return ErrCodeEnum.SaveFreeMoniList;
            // The remaining writers run in a chain: each one runs only if everything before it
            // succeeded, and the first error is returned.
            err = new InstConfDataSave().WriteToFile(this, IsBinXML);
            if (err == ErrCodeEnum.OK) err = GcodeList.WriteToFile(this, IsBinXML);
            if (err == ErrCodeEnum.OK) err = DownUpConf.WriteToFile(this, IsBinXML);
            if (err == ErrCodeEnum.OK) err = new UserConfListStruct().WriteToFile(this, IsBinXML);
            return err;
        }

        /// <summary>
        /// 从 UserDataFolder\站名\ 读取本站
        /// </summary>
        public ErrCodeEnum Open(bool IsBinXML)
        {
            ErrCodeEnum err;
            object o = new PLCSaveStruct();
            if (!AppHelper.DeserializeFromFile(ref o, FilePath("PLCInfo"), IsBinXML)) return ErrCodeEnum.OpenPLCInfo;
            PLCSaveStruct ps = (PLCSaveStruct)o;
            // Info and VerInfo must be restored before the steps below, because RegInfo,
            // DllIniFile and the SaveMode check read them.
            Info = ps.Info;
            VerInfo = ps.VerInfo;
            // The current Data is passed in as the target object for deserialization.
            o = Data;
            if (!AppHelper.DeserializeFromFile(ref o, FilePath("Config"), IsBinXML)) return ErrCodeEnum.OpenConfigData;
            Data = (PLCDataClass)o;
            XCRegInfo = new RegInfo(this);
            DllIniFile();
            // The result of reading the download/upload config is not checked here.
            DownUpConf.ReadFromFile(this, IsBinXML);
            // A NotEditable station ends here with OK; its ladder, comments and monitor lists are
            // never loaded.
            if (Info.SaveMode != SaveModeEnum.Editable) return ErrCodeEnum.OK;

            // The station's function blocks are picked again by name from the project-wide lists;
            // saved names missing from the project are dropped, and a file without a name list
            // leaves both lists empty.
            FuncBlocks.FuncBlocks.Clear();
            FuncBlocks.HeadFileList.Clear();
            if (ps.FuncBlockNames != null)
            {
                foreach (FuncBlock fb in PLCProject.FuncBlocks.FuncBlocks)
                    if (ps.FuncBlockNames.Contains(fb.Info.FunName)) FuncBlocks.FuncBlocks.Add(fb);
                foreach (FuncBlock fb in PLCProject.FuncBlocks.HeadFileList)
                    if (ps.FuncBlockNames.Contains(fb.Info.FunName)) FuncBlocks.HeadFileList.Add(fb);
            }
            PlcNativeMethods.SyncFuncNames(this);

            o = new List<RegCommentStruct>();
            if (!AppHelper.DeserializeFromFile(ref o, FilePath("RegComment"), IsBinXML)) return ErrCodeEnum.OpenRegComment;
            XCRegInfo.RegComment = (List<RegCommentStruct>)o;
            o = new FreeMoniSaveStruct();
            if (!AppHelper.DeserializeFromFile(ref o, FilePath("FreeMoni"), IsBinXML)) return ErrCodeEnum.OpenFreeMoniList;
            // Clear plus AddRange refills the existing List instances, so any object that already
            // holds a reference to them sees the loaded contents.
            FreeMoniList.Clear();
            FreeMoniList.AddRange(((FreeMoniSaveStruct)o).FreeMoniList);
            RegValueList.Clear();
            RegValueList.AddRange(((FreeMoniSaveStruct)o).RegValueList);

            LadNStruct lad = new LadNStruct();
            o = lad;
            if (!AppHelper.DeserializeFromFile(ref o, FilePath("Lad"), IsBinXML)) return ErrCodeEnum.OpenLadNodes;
            // FillLadNodes takes the deserialized object itself; the lad copy only serves as the
            // target type.
            lad.FillLadNodes(this, o);
            // Both undo histories restart at the loaded state, so undo cannot go back past the
            // load.
            thisLadFrm.ReUndo.NewChange();
            RegCommentReUndo.NewChange(XCRegInfo.RegComment);
            err = new InstConfDataSave().ReadFromFile(this, IsBinXML);
            if (err == ErrCodeEnum.OK) err = GcodeList.ReadFromFile(this, IsBinXML);
            // The CANopen config is read only if its XML file exists, and its result does not
            // affect the returned code.
            if (File.Exists(FilePath("CanOpenConf.xml"))) new UserConfListStruct().ReadFromFile(this, IsBinXML);
            // Restores the view that was active at save time by converting the ladder into the
            // instruction list.
            if (!ps.IsLadShow) thisLadFrm.LadToInstList();
            return err;
        }

        /// <summary>
        /// 读取旧格式的工程（梯图为 SaveLadNodesStruct，型号为 PLCVerInfoOldStruct）
        /// </summary>
        public ErrCodeEnum OpenOld(bool IsBinXML)
        {
            // Reads the older file layout; the model selection is copied field by field because
            // the old struct uses different field names.
            object o = new PLCSaveOldStruct();
            if (!AppHelper.DeserializeFromFile(ref o, FilePath("PLCInfo"), IsBinXML)) return ErrCodeEnum.OpenOldXCPFile;
            PLCSaveOldStruct ps = (PLCSaveOldStruct)o;
            Info = ps.Info;
            VerInfo.SelInfo.SystemMin = ps.VerInfo.SelInfo.SysFWVerNoMin;
            VerInfo.SelInfo.SystemMax = ps.VerInfo.SelInfo.SysFWVerNoMax;
            VerInfo.SelInfo.HXSrlName = ps.VerInfo.SelInfo.SerialName;
            VerInfo.SelInfo.HXShowSrlName = ps.VerInfo.SelInfo.UserSeeSeriesName;
            VerInfo.SelInfo.HXSrlNo = ps.VerInfo.SelInfo.SerialNo;
            VerInfo.SelInfo.HXModName = ps.VerInfo.SelInfo.ModelName;
            VerInfo.SelInfo.HXShowModName = ps.VerInfo.SelInfo.UserSeeModelName;
            VerInfo.SelInfo.HXModNo = ps.VerInfo.SelInfo.ModelNo;
            VerInfo.SelInfo.HXSrlMin = ps.VerInfo.SelInfo.SerialFWVerNoMin;
            VerInfo.SelInfo.HXSrlMax = ps.VerInfo.SelInfo.SerialFWVerNoMax;
            VerInfo.SelInfo.SuitSys = ps.VerInfo.SelInfo.FWVerMes;
            VerInfo.FWInfo = ps.VerInfo.FWInfo;
            o = Data;
            // Unlike Open, a missing or unreadable Config file is tolerated and the current Data
            // is kept.
            if (AppHelper.DeserializeFromFile(ref o, FilePath("Config"), IsBinXML)) Data = (PLCDataClass)o;
            XCRegInfo = new RegInfo(this);
            DllIniFile();
            if (Info.SaveMode != SaveModeEnum.Editable) return ErrCodeEnum.OK;
            // The old layout stored no per-station block list, so every project function block is
            // attached; header files are not.
            FuncBlocks.FuncBlocks.AddRange(PLCProject.FuncBlocks.FuncBlocks);
            PlcNativeMethods.SyncFuncNames(this);
            o = new List<RegCommentStruct>();
            // A missing comment file is tolerated; only the ladder file is required.
            if (AppHelper.DeserializeFromFile(ref o, FilePath("RegComment"), IsBinXML)) XCRegInfo.RegComment = (List<RegCommentStruct>)o;
            SaveLadNodesStruct lad = new SaveLadNodesStruct();
            o = lad;
            if (!AppHelper.DeserializeFromFile(ref o, FilePath("Lad"), IsBinXML)) return ErrCodeEnum.OpenLadNodes;
            lad.FillLadNodes(this, o);
            return new InstConfDataSave().ReadFromFile(this, IsBinXML);
        }
        #endregion
    }

    /// <summary>
    /// 站的信息文件（型号、保存模式、选用的功能块）
    /// </summary>
    [Serializable]
    public struct PLCSaveStruct
    {
        public PLCInfoStruct Info;
        public PLCVerInfoStruct VerInfo;
        /// <summary>
        /// Records whether the ladder grid or the instruction list was shown when the station was
        /// saved.
        /// </summary>
        public bool IsLadShow;
        public List<string> FuncBlockNames;
    }

    /// <summary>
    /// Layout of the older station info file, read only by OpenOld.
    /// </summary>
    [Serializable]
    public struct PLCSaveOldStruct
    {
        public PLCInfoStruct Info;
        public PLCVerInfoOldStruct VerInfo;
    }

    /// <summary>
    /// Bundles the two free-monitor lists so they share one file.
    /// </summary>
    [Serializable]
    public struct FreeMoniSaveStruct
    {
        public List<RegMoniStruct> FreeMoniList;
        public List<string> RegValueList;
    }

    /// <summary>
    /// PLC的配置数据（下载到PLC的参数区）
    /// </summary>
    [Serializable]
    public class PLCDataClass
    {
        /// <summary>
        /// Indexed by the values D, M, T, C and S; a T or C entry of 65535 as ushort makes the
        /// clear dialog offer that area's detailed segments instead.
        /// </summary>
        public short[] HoldMem = new short[5];             //断电保持区 D M T C S
        /// <summary>
        /// Entries 0 to 6 are the start addresses of the T segments and 7 to 11 those of the C
        /// segments; ClearHoldMem ends each segment one before the next start.
        /// </summary>
        public short[] DetailHoldMem = new short[12];      //T、C的详细保持区
        public short[] ConfSerialPort1 = new short[7];
        public short[] ConfSerialPort2 = new short[7];
        public short[] ConfSerialPort3 = new short[7];
        public short[] IO_I_Map = new short[32];
        public short[] IO_O_Map = new short[32];
        public short[] IO_I_Prop = new short[32];
        public short[] CANBuf = new short[19];
        public short[] CANNodeBuf = new short[0];
        public BDConfigEnum BDConfig;
        public BDDataStruct[] BDCfgData = new BDDataStruct[4];
        public string DownPassword = "";
        public List<InitRegValStruct> DowRegVal = new List<InitRegValStruct>();
        public PLCExpModStruct[] PLCExpMod = new PLCExpModStruct[10];
        public ushort IOFilterTime;
        /// <summary>
        /// These four arrays are filled only during a NotEditable Save.
        /// </summary>
        public byte[] ExeCodeFile;
        public byte[] FuncFile;
        public byte[] CANMasFile;
        public byte[] CANSlaFile;
        public AxisConfigDataClass AxisConfigData = new AxisConfigDataClass();
        public AxisConfigDataClass AxisGroupConfigData = new AxisConfigDataClass();

        public PLCDataClass()
        {
            // Writes each array element in place: all four board entries get the same default
            // address and a two-word data array.
            for (int i = 0; i < BDCfgData.Length; i++)
            {
                BDCfgData[i].Addr = 0x6932;
                BDCfgData[i].Data = new short[2];
            }
            for (int i = 0; i < PLCExpMod.Length; i++) PLCExpMod[i].InitStruct();
        }

        /// <summary>
        /// 配置页打开时，保证该页用到的数据存在
        /// </summary>
        public void InitDataFromPLC(PLC mPLC, ConfigPageEnum Page)
        {
            // A deserialized Config may hold shorter arrays; these are replaced with zero-filled
            // arrays of the expected length before the page uses them.
            if (Page == ConfigPageEnum.HoldMem && HoldMem.Length < 5) HoldMem = new short[5];
            if (Page == ConfigPageEnum.HoldMem && DetailHoldMem.Length < 12) DetailHoldMem = new short[12];
            if (Page == ConfigPageEnum.CAN && CANBuf.Length < 19) CANBuf = new short[19];
        }
    }

    #region /*----- 数据结构 -----*/
    /// <summary>
    /// Older ladder grid layout, read by OpenOld: plain line cells and horizontal line blocks go
    /// into LadNodesLineArr, and every other cell goes into LadNodesArr with its instruction text.
    /// </summary>
    [Serializable]
    public struct SaveLadNodesStruct //梯图组件保存结构
    {
        public int CurRowIndex;
        public int CurColIndex;
        public List<LadLineLocation> LadNodesLineArr;
        public List<LadNodeLocation> LadNodesArr;
        public void InitSaveLadNodes(PLC mPLC) {
            if (this.LadNodesArr == null) this.LadNodesArr = new List<LadNodeLocation>();
            if (this.LadNodesLineArr == null) this.LadNodesLineArr = new List<LadLineLocation>();
            this.LadNodesLineArr.Clear(); //清除所有排梯图数据
            this.LadNodesArr.Clear(); //清除所有梯图组件
            // Makes sure a current cell exists so that the cursor position can be saved.
            if (mPLC.XCLad.DG.CurrentCell == null) mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[0, 0];
            CurRowIndex = mPLC.XCLad.DG.CurrentCell.RowIndex; //保存当前光标位置
            CurColIndex = mPLC.XCLad.DG.CurrentCell.ColumnIndex;
            int i, j;
            LadLineLocation tmpSLL;
            LadNodeLocation tmpSLN;
            for (i = 0; i < mPLC.XCLad.RowCount; i++) {
                for (j = 0; j < mPLC.XCLad.ColCount; j++) {
                    if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_NONE) { //连线组件，0行，1列，2连接线类型，在xml文件里简化存储
                        if (mPLC.XCLad.LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.NONE) {//不为空节点
                            tmpSLL.Row = i;
                            tmpSLL.Column = j;
                            tmpSLL.LineType = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;//并记录连线类型
                            this.LadNodesLineArr.Add(tmpSLL); //保存连接线在从上往下的小梯形图的位置，然后保存到用户程序
                        }
                    } else if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_LIN) {
                        tmpSLL.Row = i;
                        tmpSLL.Column = j;
                        // Horizontal line blocks are stored with 10 added to the line type, e.g.
                        // type 2 becomes 12; on load, any value of 10 or more is read back as
                        // ND_LIN with 10 subtracted.
                        tmpSLL.LineType = (byte)(10 + (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType);
                        this.LadNodesLineArr.Add(tmpSLL);
                    } else { //梯图组件，0行，1列，2块类型，3节点类型，后接指令编码
                        tmpSLN.Row = i;
                        tmpSLN.Column = j;
                        tmpSLN.ConnectLineType = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;
                        tmpSLN.NodeType = (byte)mPLC.XCLad.LadNodes[i, j].NodeType;
                        tmpSLN.Inst = mPLC.XCLad.LadNodes[i, j].GetStrInstList();
                        this.LadNodesArr.Add(tmpSLN); //保存梯图组件指令，然后保存到用户程序
                    }
                }
            }
        }

        /*----从Xml文件中读取数据之后，用以恢复XCLad.LadNodes----*/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FillLadNodes(PLC mPLC, object o) {
            int lenLine = 0;
            int lenNodes = 0;

            // A null object leaves the ladder unchanged.
            if (o == null) return;
            //----读取数据----
            this = (SaveLadNodesStruct)o;
            // Cells are saved row by row, so the last record holds the highest row; e.g. a last
            // line at row 4 and a last node at row 7 give 5 and 8, and the grid gets 9 rows, one
            // spare.
            if (LadNodesLineArr.Count > 0) lenLine = LadNodesLineArr[LadNodesLineArr.Count - 1].Row + 1; //保存的连线的最大长度
            if (LadNodesArr.Count > 0) lenNodes = LadNodesArr[LadNodesArr.Count - 1].Row + 1; //保存的梯图组件的最大长度

            // With nothing saved, the ladder is reset to a single empty row.
            if (LadNodesLineArr.Count == 0 && LadNodesArr.Count == 0) { //没有保存任何组件
                mPLC.XCLad.RowCount = 1; //梯图编辑起始行数
                for (int c = 0; c < mPLC.XCLad.ColCount; c++) mPLC.XCLad.LadNodes[0, c].NodeType = NodeTypeEnum.ND_NONE;//为空
            } else {
                if (lenLine > lenNodes) mPLC.XCLad.RowCount = lenLine + 1;
                else mPLC.XCLad.RowCount = lenNodes + 1;
                //----填充组件----
                lenLine = LadNodesLineArr.Count; //数据里梯图连线的长度
                lenNodes = LadNodesArr.Count;//数据里梯图组件的长度
                //梯图编辑器的行数>数据里梯图组件的长度，初始化表格编辑器
                for (int i = 0; i < mPLC.XCLad.RowCount; i++) {
                    // Every cell in the new row range is cleared before the saved records are
                    // applied.
                    for (int j = 0; j < mPLC.XCLad.ColCount; j++) mPLC.XCLad.LadNodes[i, j].SetNodeNull(true); //所有组件清为空
                }
                //----明确连接块----
                for (int i = 0; i < lenLine; i++) {
                    LadLineLocation tmpSLL = LadNodesLineArr[i];
                    if (tmpSLL.LineType < 10) { //连线
                        mPLC.XCLad.LadNodes[tmpSLL.Row, tmpSLL.Column].NodeType = NodeTypeEnum.ND_NONE;
                        mPLC.XCLad.LadNodes[tmpSLL.Row, tmpSLL.Column].ConnectLineType = (ConnectLineTypeEnum)tmpSLL.LineType;
                    } else { //线块横
                        mPLC.XCLad.LadNodes[tmpSLL.Row, tmpSLL.Column].NodeType = NodeTypeEnum.ND_LIN;
                        mPLC.XCLad.LadNodes[tmpSLL.Row, tmpSLL.Column].ConnectLineType = (ConnectLineTypeEnum)(byte)(tmpSLL.LineType - 10); //两位
                    }
                }
                //----明确组件----
                LadNode tmpLN = new LadNode();
                tmpLN.InitLadNode();
                for (int i = 0; i < lenNodes; i++) {
                    LadNodeLocation tmpSLN = LadNodesArr[i];
                    // The instruction text is parsed first; the stored line and node types then
                    // override whatever the parse set, and the operand count is recalculated.
                    tmpLN.EditLadNode(LadNodesArr[i].Inst);
                    tmpLN.ConnectLineType = (ConnectLineTypeEnum)tmpSLN.ConnectLineType;
                    tmpLN.NodeType = (NodeTypeEnum)tmpSLN.NodeType;
                    tmpLN.UpdateLadNodeOptCount();
                    mPLC.XCLad.LadNodes[tmpSLN.Row, tmpSLN.Column] = tmpLN;
                }
                // The expanded view is set up only after the grid is filled.
                mPLC.thisLadFrm.InitLadExpand(); //填充结构之后
                //----目标选择之后
                if (CurRowIndex < mPLC.XCLad.RowCount) {
                    while (CurRowIndex >= 0 && mPLC.XCLad.DG.Rows[CurRowIndex].Visible == false) CurRowIndex--;
                    // The saved cursor is restored only if its row still exists, after stepping
                    // upward past hidden rows.
                    mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[CurColIndex, CurRowIndex];
                }
                //----读取梯图，更新梯图中的步进指令
                bool b;
                // Step numbers are recalculated from row 0; the grid's step column is refreshed
                // only when that reports a change.
                b = mPLC.XCLad.UpdateLadNodesAccSteps(0, false);
                if (b) mPLC.thisLadFrm.UpdateDGSteps(0);
            }
        }
    }

    [Serializable]
    public struct LadNStruct //从版本1.00.33开始采用的梯图表格数据储存格式
    {
        /// <summary>
        /// The saved cursor row, restored on load if it is still in range.
        /// </summary>
        public int SelRowNo; //选中行号，用来记录用户上次操作行号，方便操作有继续性
        public int SelColNo; //选中列号
        public List<LineStrut> LineStc; //连接线结构
        public List<NodeStruct> NodeStc; //梯图组件结构
        //保存梯图编辑器的组件到xml文件内
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitSaveLadNodes(PLC mPLC) {   //保存梯图节点到类型
            if (this.NodeStc == null) this.NodeStc = new List<NodeStruct>();
            if (this.LineStc == null) this.LineStc = new List<LineStrut>();
            this.LineStc.Clear(); //清除保存的数据数组
            this.NodeStc.Clear();
            if (mPLC.XCLad.DG.CurrentCell == null) mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[0, 0];
            SelRowNo = mPLC.XCLad.DG.CurrentCell.RowIndex; //保存表格当前选中位置，然后保存到用户程序文件中
            SelColNo = mPLC.XCLad.DG.CurrentCell.ColumnIndex;
            var S = new LineStrut();
            var M = new NodeStruct();
            for (int i = 0; i < mPLC.XCLad.RowCount; i++) {
                for (int j = 0; j < mPLC.XCLad.ColCount; j++) {
                    // Uses the same encoding as SaveLadNodesStruct: PosY is the row, PosX the
                    // column, and Length the line type, plus 10 for ND_LIN cells.
                    if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_NONE) {
                        if (mPLC.XCLad.LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.NONE) {
                            S.PosY = i;//行号
                            S.PosX = j;//列号
                            S.Length = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;//连线类型
                            LineStc.Add(S);
                        }
                    } else if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_LIN) {
                        S.PosY = i;//行号
                        S.PosX = j;//列号
                        S.Length = (byte)(10 + (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType);//线块横类型
                        LineStc.Add(S);
                    } else {
                        // Y is the row, X the column, L the line type, D the node type and T the
                        // instruction text.
                        M.Y = i;//行号
                        M.X = j;//列号
                        M.L = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;//连线类型
                        M.D = (byte)mPLC.XCLad.LadNodes[i, j].NodeType;//节点类型

                        M.T = mPLC.XCLad.LadNodes[i, j].GetStrInstList();//获取节点添加的指令

                        NodeStc.Add(M);
                    }
                }
            }
        }
        //从xml文件中读取数据之后，用以恢复XCLad.LadNodes
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FillLadNodes(PLC mPLC, object o) {
            int lenLine = 0, lenNodes = 0;
            if (o == null) return;
            //----读取数据----
            this = (LadNStruct)o;
            // Assumes row-major order as written by InitSaveLadNodes, so the last entry of each
            // list carries that list's highest row.
            if (LineStc.Count > 0) lenLine = LineStc[LineStc.Count - 1].PosY + 1;
            if (NodeStc.Count > 0) lenNodes = NodeStc[NodeStc.Count - 1].Y + 1;
            if (LineStc.Count == 0 && NodeStc.Count == 0) { //没有保存任何组件
                mPLC.XCLad.RowCount = 1;
                for (int c = 0; c < mPLC.XCLad.ColCount; c++) mPLC.XCLad.LadNodes[0, c].NodeType = NodeTypeEnum.ND_NONE;
            } else {
                if (lenLine > lenNodes) mPLC.XCLad.RowCount = lenLine + 1;  //选择最大的
                else mPLC.XCLad.RowCount = lenNodes + 1;
                //----填充组件----
                //----初始化xml程序表格数据----
                lenLine = LineStc.Count;
                lenNodes = NodeStc.Count;
                for (int i = 0; i < mPLC.XCLad.RowCount; i++) {
                    for (int j = 0; j < mPLC.XCLad.ColCount; j++) mPLC.XCLad.LadNodes[i, j].SetNodeNull(true);
                }
                //----明确连接块----
                LineStrut S;
                for (int i = 0; i < lenLine; i++) {
                    S = LineStc[i];
                    if (S.Length < 10) { //连线
                        mPLC.XCLad.LadNodes[S.PosY, S.PosX].NodeType = NodeTypeEnum.ND_NONE;
                        mPLC.XCLad.LadNodes[S.PosY, S.PosX].ConnectLineType = (ConnectLineTypeEnum)S.Length;
                    } else { //线块横
                        mPLC.XCLad.LadNodes[S.PosY, S.PosX].NodeType = NodeTypeEnum.ND_LIN;
                        mPLC.XCLad.LadNodes[S.PosY, S.PosX].ConnectLineType = (ConnectLineTypeEnum)(byte)(S.Length - 10);
                    }
                }
                //----明确组件----
                LadNode tmpLN = new LadNode();
                tmpLN.InitLadNode();
                NodeStruct tmpNodeStruct;
                for (int i = 0; i < lenNodes; i++) {
                    // A node whose text fails to parse or whose position is out of range is
                    // skipped, and loading goes on with the next one.
                    try {
                        tmpNodeStruct = NodeStc[i];
                        tmpLN.EditLadNode(NodeStc[i].T);
                        tmpLN.ConnectLineType = (ConnectLineTypeEnum)tmpNodeStruct.L;
                        tmpLN.NodeType = (NodeTypeEnum)tmpNodeStruct.D;
                        tmpLN.UpdateLadNodeOptCount();

                        mPLC.XCLad.LadNodes[tmpNodeStruct.Y, tmpNodeStruct.X] = tmpLN;
                    } catch {
                    }
                }
                //----初始化梯图展开窗口参数
                mPLC.thisLadFrm.InitLadExpand();
                //恢复上次文件保存前的关于表格的状态
                if (SelRowNo < mPLC.XCLad.RowCount) {
                    while (SelRowNo >= 0 && !mPLC.XCLad.DG.Rows[SelRowNo].Visible) SelRowNo--;//避免当前行被隐藏
                    // Steps up past hidden rows so the cursor never lands on a row that is not
                    // shown.
                    mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[SelColNo, SelRowNo];
                }
                //----读取梯图，更新梯图中的步进指令
                if (mPLC.XCLad.UpdateLadNodesAccSteps(0, false)) mPLC.thisLadFrm.UpdateDGSteps(0);
            }
        }
    }
    #endregion
}
