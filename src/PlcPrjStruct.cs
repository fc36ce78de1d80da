/*
 * Manages the single open PLC project as static state: the list of PLCs, the active PLC, IP
 * devices, function blocks, and per-category "needs save" and "needs backup" flags. A project is
 * saved by serializing header and per-PLC data into a working folder and zipping it into one file.
 * It is opened by wiping that folder, unzipping into it and reading the same pieces back, choosing
 * between two header formats. InitPLCProject resets everything and runs before any new or opened
 * project is built. Automatic backups reuse Save in binary mode and keep the last five files. The
 * nested structs hold serializable headers and settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Ports;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.PLCforms.FuncB;
using ELSAREL.LorsaTix.Common;
using System.Windows.Forms;
using ELSAREL.LorsaTix.WinForms;
using System.Collections;
using App.Logging;
using App.About;
using Resources2;
using Ports;
using FileOps;
using Firmware;


namespace ELSAREL.LorsaTix
{
   

    /// <summary>
    /// Static holder for the open project; every member is static, so there is only ever one
    /// project loaded at a time.
    /// </summary>
    public class PLCProject
    {
        /// <summary>
        /// Format version of the project file last opened or saved. It is 0 for a new or reset
        /// project, which makes Save skip its version prompt.
        /// </summary>
        public static double HXFileVer = 0;
        /// <summary>
        /// All PLCs in the project in file order. InitPLCProject replaces it with an empty list;
        /// several members loop over it without a null check.
        /// </summary>
        public static List<PLC> MultiPLC = null;
        /// <summary>
        /// Backing field of ActivePLC; assign through the property so the UI refresh steps run.
        /// </summary>
        public static PLC _ActivePLC = null;
        public static List<IPDeviceBase> IPDevices = null;
        public static FuncBlockLst FuncBlocks = null;
        /// <summary>
        /// One flag pair per PrjChangeEnum value, indexed by the enum cast to int, so the enum
        /// values must stay within 0..10. Elements are structs and are written in place through the
        /// array index.
        /// </summary>
        private static PrjChangeFlag[] PrjChangedArr = new PrjChangeFlag[11];

        /// <summary>
        /// Path the project was last saved to or opened from; empty when the project has no file
        /// yet.
        /// </summary>
        public static string PrjSavePath = "";
        public static HXCfgFile Config;
        /// <summary>
        /// Created through the one-argument constructor so FileList is a ready, empty list rather
        /// than null.
        /// </summary>
        public static SeriableBackupInfo BackupInfo=new SeriableBackupInfo(null) ;
        public static HXVersion HXVerPro;

        /// <summary>
        /// Shortcut to the localized string set used for messages in this class.
        /// </summary>
        private static MultiLanguage.LangPLCProjectStruct LangPLCProject
        {
            get { return MultiLanguage.LangPLCProject; }
        }

   
        /// <summary>
        /// Currently selected PLC; the setter refreshes menus and status bar for the new selection.
        /// </summary>
        public static PLC ActivePLC
        {
           
                 get   { return _ActivePLC; }

            set
            {
                // Toolbar and menu enabling is checked only when a PLC is being selected, not when
                // clearing.
                if(value!=null)
                {
                    ((MainForm)MainForm.GetInstance()).Menu_ToolBarEnable_Check();
                }
                // Function names are synced only when the selection really changes to a different
                // non-null PLC, so reassigning the same PLC skips the work.
                if (_ActivePLC != value && value!=null)
                    PlcNativeMethods.SyncFuncNames(value);
                _ActivePLC = value;
                // Status bar serial info and comm mode are refreshed even for null, so clearing
                // the selection also updates them.
                MainForm.GetInstance().ShowSBarSerialInfo();
                MainForm.GetInstance().ShowSBarCommMode();
                // Step count shown is AccSteps of the second-to-last entry in LadNodesStep. For
                // example, with 5 entries it reads index 3; with 0 or 1 entries it shows 0.
                if (value != null) MainForm.GetInstance().ShowSBarSteps(value.XCLad.LadNodesStep.Count > 1 ? value.XCLad.LadNodesStep[value.XCLad.LadNodesStep.Count - 2].AccSteps : 0);
            }
        }

      
        /// <summary>
        /// Reports the save flag of one change category.
        /// </summary>
        public static bool IsNeedSave(PrjChangeEnum item)
        {
            return PrjChangedArr[(int)item].NeedSave;
        }

        /// <summary>
        /// True as soon as any category is flagged for saving; foreach reads copies of the structs,
        /// which is enough for reading.
        /// </summary>
        public static bool IsNeedSave()
        {
            foreach (PrjChangeFlag a in PrjChangedArr)
                if (a.NeedSave)
                    return true;

            return false;
            
        }

        /// <summary>
        /// Reports the backup flag of one change category.
        /// </summary>
        public static bool IsNeedBackup(PrjChangeEnum item)
        {
            return PrjChangedArr[(int)item].NeedBackup;
        }

        /// <summary>
        /// True if any category still needs a backup; Backup clears all of them after a successful
        /// backup save.
        /// </summary>
        public static bool IsNeedBackup()
        {
            foreach (PrjChangeFlag a in PrjChangedArr)
                if (a.NeedBackup)
                    return true;

            return false;
        }
        /// <summary>
        /// Marks a category changed for both saving and backup at once; used when the PLC list
        /// changes.
        /// </summary>
        public static void SetNeedSave_Backup(PrjChangeEnum item, bool val)
        {
            PrjChangedArr[(int)item].NeedSave = val;
            PrjChangedArr[(int)item].NeedBackup = val;
        }

        /// <summary>
        /// Changes only the backup flag, leaving the save flag as it is.
        /// </summary>
        public static void SetNeedBackup(PrjChangeEnum item, bool val)
        {
            PrjChangedArr[(int)item].NeedBackup = val;
        }

        /// <summary>
        /// Clears backup flags of all categories; called after a backup file was written.
        /// </summary>
        public static void ClearNeedBackup()
        {
            for (int i = 0; i < PrjChangedArr.Length; i++)
            {
                PrjChangedArr[i].NeedBackup = false;
            }
        }


        /// <summary>
        /// Clears save flags of all categories after a save, a reset, or when the user declines
        /// saving. Backup flags are left as they are.
        /// </summary>
        private static void ClearNeedSave()
        {
            for (int i = 0; i < PrjChangedArr.Length; i++)
            {
                PrjChangedArr[i].NeedSave = false;
            }
        }

        /// <summary>
        /// Builds a numbered list of localized "changed" messages for each flagged category and
        /// returns whether any was flagged. The number counts flagged items only: if just
        /// ProgramEdit and IPDevice are flagged the text is "1…\n2…\n".
        /// </summary>
        private static bool GetNeedSaveInfo(out string sInfo)
        {
            bool IsNeed = false;
            int ii=1;
            sInfo = "";

            for (int i = 0; i < PrjChangedArr.Length; i++)
            {
                if (PrjChangedArr[i].NeedSave)
                {
                    // A flagged index with no case here adds no text but still takes a number and
                    // still makes the result true.
                    switch ((PrjChangeEnum)i)
                    {
                        case PrjChangeEnum.ProgramEdit:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.CodeChanged + "\n";
                            break;
                        case PrjChangeEnum.RegComment:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.RegCommentChanged + "\n";
                            break;

                        case PrjChangeEnum.SetRegInitVal:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.RegInitValueChanged + "\n";
                            break;
                        case PrjChangeEnum.PLCInfo:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.PLCRecordChanged + "\n";
                            break;
                        case PrjChangeEnum.FreeMoni:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.FreeMonitorChanged + "\n";
                            break;
                        case PrjChangeEnum.ConfModMessB:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.PLCConfigChanged + "\n";
                            break;
                        case PrjChangeEnum.SerialInfo:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.PLCModelChanged + "\n";
                            break;
                        case PrjChangeEnum.PLCProject:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.PrjChanged + "\n";
                            break;
                        case PrjChangeEnum.IPDevice:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.IPDevLstChanged + "\n";
                            break;
                        case PrjChangeEnum.CommMode:
                            sInfo += ii.ToString() + MultiLanguage.LangPLCProject.CommModeChanged + "\n";
                            break;
                        case PrjChangeEnum.Func:
                            // This category uses a fixed literal rather than a string from
                            // MultiLanguage.
                            sInfo += ii.ToString() + "程序块信息改变 ！\n";
                            break;
                        default:
                            break;
                    }
                    ii++;
                    IsNeed = true;
                }
            }
            return IsNeed;
        }

        /// <summary>
        /// Resets the application to an empty project: stops monitoring and the status timer,
        /// applies the saved serial settings, ensures folders exist, clears flags, path and title,
        /// closes and discards the PLCs, IP devices and function blocks, and hides the project
        /// windows. The order matters: monitoring is switched off before the PLCs are closed.
        /// </summary>
        public static void InitPLCProject()
        {
            SetMonitor(PLC.MoniEnum.Lad_Reg_Free, false);
            ((MainForm)MainForm.GetInstance()).SetGetPLCStatusTimerEnable(false);
            SerialPortHelper.ConfigurePort(Config.PortName, Config.BaudRate, Config.Parity, Config.DataBits, Config.StopBits);
            MakeDir();

            // The result of initializing register info is passed straight to the error logger.
            AppHelper.LogError(RegInfo.InitRegInfo());
            // Goes through the ActivePLC setter, so the status bar is refreshed for no selection.
            ActivePLC = null;

            ClearNeedSave();

            PrjSavePath = "";
            MainForm.GetInstance().Text = AppHelper.ProductName;
            // Existing PLCs are closed before the list is replaced, since ClosePLC walks the
            // current MultiPLC.
            ClosePLC();
            MultiPLC = null;
            MultiPLC = new List<PLC>();

            IPDevices = null;
            IPDevices = new List<IPDeviceBase>();
            FuncBlocks = null;
            // A fresh function block list is required before Open, which reads into its fields
            // through out parameters.
            FuncBlocks = new FuncBlockLst();
            PrjTreeForm.GetInstance(true).Hide();
            InstClassForm.GetInstance().Hide();

            OutPutForm.GetInstance().Hide();
            OutPutForm.GetInstance().ClearListMsg();
            
            // Returns the version to 0 so the next Save does not ask about format conversion.
            HXFileVer = 0 ;
            GC.Collect();

        }

        /// <summary>
        /// Resets the project only if the user saved successfully, declined saving, or nothing
        /// needed saving; Cancel or a failed save keeps the project open.
        /// </summary>
        public static void ClosePLCProject()
        {
            
            if (CheckNeedSaveAndSave())
            {
                InitPLCProject();
            }
        }


        

        /// <summary>
        /// Starts a new project after the usual save check. AddPLC shows the model dialog; if the
        /// user cancels it the list stays empty and no editor opens.
        /// </summary>
        public static void CreateNewPLCProject()
        {
            if (CheckNeedSaveAndSave())
            {
                InitPLCProject();

                AddPLC();
                if (MultiPLC.Count > 0)
                {
                    MainForm.GetInstance().LoadDockPanelStyle();
                    HidePLCProjectAllForm();
                    // Opens the ladder editor of the first PLC. AddPLC has already made the new
                    // PLC active.
                    MultiPLC[0].OpenOneForm(TreeNodeEnum.LadEdit);
                    ((MainForm)MainForm.GetInstance()).OutPutFormShow();
                    // The output window is shown and then hidden at once.
                    OutPutForm.GetInstance().Hide();
                    ((MainForm)MainForm.GetInstance()).PrjTreeFormShow(true);
                    // AddPLC flagged the project as changed; the save flags are cleared here so a
                    // brand-new project is not reported as unsaved. Its backup flag stays set.
                    ClearNeedSave();
                    ((MainForm)MainForm.GetInstance()).SetMenu_ToolBarEnable(true, ActivePLC.Info.SaveMode);
                }

            }
        }

        /// <summary>
        /// Writes the project header files, function block list and each PLC into the working
        /// folder, then zips them into FilePath. IsBackup suppresses status bar messages and the
        /// version prompt and routes errors to the log. Any failing step returns false with no
        /// change to PrjSavePath or the save flags.
        /// </summary>
        public static bool Save(string FilePath, SaveModeEnum SaveMode, bool IsBinXML, bool IsBackup)
        {
            if (!IsBackup)
            {
                ((MainForm)MainForm.GetInstance()).ShowSBarSave(LangPLCProject.Saving);
                ((MainForm)MainForm.GetInstance()).ShowProcessBar(0);
            }

            ErrCodeEnum ErrCode;
            HXVersion HXV = new HXVersion();
            
            HXSraProject mHXSPro = new HXSraProject();
            SaveCFunList FList = new SaveCFunList();

            // Writes the version header to the working folder file "CDLL"; Open later uses the
            // success of reading it back to detect this format.
            ErrCode = HXV.WriteFileXML(IsBinXML);

            if (ErrCode == ErrCodeEnum.OK)
            {
                // Writes the PLC name list and format version to "FuncBlocks"; this also sets
                // mHXSPro.HXPNum to the current PLC count, which sizes the zip list below.
                ErrCode = mHXSPro.WriteToFile(IsBinXML);
            }
            if (ErrCode == ErrCodeEnum.OK)
            {
                // Only editable saves include the function blocks; other modes pass null to
                // FList.WriteToFile.
                if (SaveMode == SaveModeEnum.Editable)
                    ErrCode = FList.WriteToFile(FuncBlocks, IsBinXML);
                else
                    ErrCode = FList.WriteToFile(null, IsBinXML);
            }
            if (ErrCode != ErrCodeEnum.OK)
            {
                AppHelper.ShowErrorOrLog(LangPLCProject.SavePrjFailure + MultiLanguage.ErrString(ErrCode), IsBackup);
                if (!IsBackup)
                {
                    ((MainForm)MainForm.GetInstance()).ShowProcessBar(100);
                    ((MainForm)MainForm.GetInstance()).ShowSBarSave(LangPLCProject.SaveFailed);
                }
                return false;
            }

            ((MainForm)MainForm.GetInstance()).ShowProcessBar(10);
            // PLCs are saved in list order and the first failure stops the save, so later PLCs are
            // not written.
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                ErrCode = MultiPLC[i].Save(SaveMode, IsBinXML);
                if (ErrCode != ErrCodeEnum.OK)
                {
                    AppHelper.ShowErrorOrLog(LangPLCProject.SavePrjFailure + MultiLanguage.ErrString(ErrCode), IsBackup);
                    if (!IsBackup)
                    {
                        ((MainForm)MainForm.GetInstance()).ShowProcessBar(100);
                        ((MainForm)MainForm.GetInstance()).ShowSBarSave(LangPLCProject.SaveFailed);
                    }
                    return false;
                }
               
            }

            ((MainForm)MainForm.GetInstance()).ShowProcessBar(60);
            // A file opened with another format version (not 0 and not 2.2) asks before being
            // overwritten in the current format; OK first copies the existing file to FilePath +
            // ".backup", and any other answer aborts the save.
            if (HXFileVer != 0 && !IsBackup)
            {
                if (HXFileVer != 2.2)
                {
                    if (AppHelper.ShowConfirm(LangPLCProject.CurAppSaveFileVer + 2.2 + "\n" + LangPLCProject.OpenSaveFileVer + HXFileVer + "\n" + LangPLCProject.AskNeedSave,
                        LangPLCProject.Ask) == DialogResult.OK)
                    {
                        if(File.Exists(FilePath))
                            File.Copy(FilePath, FilePath + ".backup", true);
                    }
                    else
                    {
                        if (!IsBackup)
                        {
                            ((MainForm)MainForm.GetInstance()).ShowProcessBar(100);
                            ((MainForm)MainForm.GetInstance()).ShowSBarSave(LangPLCProject.SaveFailed);
                        }
                        return false;
                    }
                }
            }

            // With no PLCs nothing is zipped, yet the method still continues and reports success.
            if (MultiPLC.Count > 0)
            {
                // One entry per PLC name plus three fixed entries. For 2 PLCs the array has 5
                // slots: two PLC paths, "FuncBlocks", the driver backup folder and "CDLL".
                string[] FileNameList = new string[mHXSPro.HXPNum + 1 + 1 + 1];


                for (int i = 0; i < mHXSPro.HXPNum; i++) FileNameList[i] = AppHelper.UserDataFolder + mHXSPro.HXPName[i];
                FileNameList[mHXSPro.HXPNum] = AppHelper.UserDataFolder + "FuncBlocks";
                FileNameList[mHXSPro.HXPNum + 1] = AppHelper.DriverBackupFolder;
                FileNameList[mHXSPro.HXPNum + 2] = AppHelper.UserDataFolder + "CDLL";



                if (!ZipHelper.CompressFiles(FileNameList, FilePath))
                {
                    AppHelper.ShowErrorOrLog(LangPLCProject.SaveError + " : " + FilePath, IsBackup);
                    if (!IsBackup)
                    {
                        ((MainForm)MainForm.GetInstance()).ShowProcessBar(100);
                        ((MainForm)MainForm.GetInstance()).ShowSBarSave(LangPLCProject.SaveFailed);
                    }
                    return false;
                }
           }

            ((MainForm)MainForm.GetInstance()).SaveDockPanelStyle();
            if (!IsBackup)
            {
                ((MainForm)MainForm.GetInstance()).ShowProcessBar(100);

            }

            // Not-editable, binary or backup saves do not bind the project to FilePath and keep
            // the change flags, so the editable project still counts as unsaved.
            if (SaveMode== SaveModeEnum.NotEditable  || IsBinXML || IsBackup)
            {

                if (SaveMode == SaveModeEnum.NotEditable)
                    ((MainForm)MainForm.GetInstance()).ShowSBarSave(LangPLCProject.Save);
                return true;
            }
            else
            {
                // Only a normal editable save records the path, clears the save flags and takes on
                // the current format version, so the version prompt does not repeat.
                PrjSavePath = FilePath;
                ClearNeedSave();
                // Refers to the constant 2.2 of HXSraProject, not to the static field of the same
                // name in this class.
                HXFileVer = HXSraProject.HXFileVer;
                MainForm.GetInstance().Text = AppHelper.ProductName + " - " + FilePath;
                if (!IsBackup)
                    ((MainForm)MainForm.GetInstance()).ShowSBarSave(LangPLCProject.Save);
                return true;
            }
        }

        /// <summary>
        /// Asks whether to save pending changes and returns whether the caller may go on. It
        /// returns true when nothing changed, when the project has no PLCs, when the user answers
        /// No, or when the save succeeds; Cancel or a failed save returns false.
        /// </summary>
        public static bool CheckNeedSaveAndSave()
        {
            string needSave;
            bool ret = true;
            if (GetNeedSaveInfo(out needSave))
            {
                // Changes in a project without PLCs are dropped without asking. MultiPLC must not
                // be null here.
                if (MultiPLC.Count == 0)
                {
                    ClearNeedSave();
                }
                else
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show(needSave + LangPLCProject.AskNeedSave, LangPLCProject.Hint,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);


                    if (result == DialogResult.Yes)
                    {
                        // Saving goes through the main form, which handles path selection and
                        // calls Save.
                        if(!((MainForm)MainForm.GetInstance()).SavePLCProject(SaveModeEnum.Editable))
                           ret = false;
                    }
                    else if (result == DialogResult.Cancel)
                        ret = false;
                    else if (result == DialogResult.No)
                        ClearNeedSave();
                }
            }

            return ret;
        }

        
        /// <summary>
        /// Loads a project file, replacing the current project. IsDownloadFile skips the save
        /// prompt and the recent-files list; IsBinXML is passed to every deserializer and, when
        /// true, leaves the window title and PrjSavePath unchanged. Once InitPLCProject has run,
        /// the previous project is gone even if the later steps fail.
        /// </summary>
        public static bool Open(string FilePath, bool IsBinXML, bool IsDownloadFile)
        {

            List<ErrCodeEnum> ErrCodeArr = new List<ErrCodeEnum>();
            bool IsUnZip;


            PLC mPLC;
            int Percent;
            HXVersion mHXVer = new HXVersion();
            HXSraProject mHXSPro = new HXSraProject();
            SeriableXCPProject XCPPro = new SeriableXCPProject();
            SaveCFunList FList = new SaveCFunList();
            SeriableFuncBlockLst ListFunF = new SeriableFuncBlockLst();
            List<PLC> TempMultiPLC = new List<PLC>();

           

            

            // A missing file is also removed from the recent-files list so it is not offered
            // again.
            if (!File.Exists(FilePath))
            {
                
                Config.RemovePrjPath(FilePath);
                ((MainForm)MainForm.GetInstance()).InitRecRecentPrjPath();

                AppHelper.ShowErrorBox(LangPLCProject.FileNotExist + FilePath, LangPLCProject.CantOpen);
                return false;
            }

            System.Diagnostics.Debug.Print("TEXT 3 : " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());

            // Cancel in the save prompt aborts before anything is reset.
            if (!IsDownloadFile)
            {
                if (!CheckNeedSaveAndSave())
                    return false;
            }


            if (!IsDownloadFile)
            {
                // The path joins the recent list only once the main form is initialized or when
                // the app was started with this file.
                if (MainForm.IsInitOK || MainForm.IsStartFile)
                    Config.InsertRecentPrjPath(FilePath);
                ((MainForm)MainForm.GetInstance()).InitRecRecentPrjPath();
            }


            InitPLCProject();
            System.Diagnostics.Debug.Print(ActivationGuard.GetProtectedString(91386) + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());

            // The working folder is deleted recursively before extracting, so no files from the
            // previous project can be mixed into this one.
            MainForm.GetInstance().ShowProcessBar(0);

            // Delete and recreate directory
            if (Directory.Exists(AppHelper.UserDataFolder))
                Directory.Delete(AppHelper.UserDataFolder, true);

            IsUnZip = ZipHelper.ExtractZip(FilePath, AppHelper.UserDataFolder);
            MainForm.GetInstance().ShowProcessBar(10);

            

            System.Diagnostics.Debug.Print("TEXT 3 1: " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());
        


            // Error codes collect in order: index 0 is the project header read, then the function
            // block list, then one entry per PLC.
            ErrCodeArr.Clear();
            // If extraction fails the method returns false with the project already reset.
            if (IsUnZip)
            {

                ErrCodeEnum ErrCode;
                // A readable "CDLL" version header marks the current format; otherwise the older
                // SeriableXCPProject layout is read instead.
                ErrCode = mHXVer.ReadFileXML(IsBinXML);
                
                if (ErrCode == ErrCodeEnum.OK)
                {
                    ErrCodeArr.Add(mHXSPro.ReadFromFile(IsBinXML));

                    HXFileVer = mHXSPro.LORSATIXProFileVer;
                    System.Diagnostics.Debug.Print("TEXT 3 2: " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());

                    // Header problems other than OpenPrjInfo, such as a newer or older format, let
                    // the user choose to continue; OpenPrjInfo means the header could not be read
                    // and aborts.
                    if (ErrCodeArr[0] != ErrCodeEnum.OK)
                    {
                            if (ErrCodeArr[0] != ErrCodeEnum.OpenPrjInfo)
                            {
                                DialogResult result = AppHelper.AskConfirm(MultiLanguage.ErrString(ErrCodeArr[0]));
                                if (result != DialogResult.OK)
                                    return false;
                                // Continuing resets the first entry to the enum's zero value
                                // before the later check of ErrCodeArr[0].
                                ErrCodeArr[0] = 0;
                            }
                            else
                                return false;
                    }
                    

                    // Any file whose version differs from 2.2 is copied to FilePath + ".backup"
                    // before it is loaded.
                    if (HXFileVer!= 2.2 )
                    {
                        File.Copy(FilePath, FilePath + ".backup", true);
                    }

                    // Function blocks are read into the fields of the FuncBlocks list created by
                    // InitPLCProject.
                    if (ErrCodeArr[0] == ErrCodeEnum.OK)
                        ErrCodeArr.Add(FList.ReadFromFile(out FuncBlocks.FuncBlocks, out FuncBlocks.HeadFileList, IsBinXML));
                    System.Diagnostics.Debug.Print("TEXT 3 3: " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());


                    // Progress runs from 45 towards 85 in equal integer steps. With 3 PLCs each
                    // step is 40 / 3 = 13, giving 58, 71, 84 before the bar jumps to 85. The
                    // division is only reached when there is at least one PLC.
                    Percent = 45;
                    for (int i = 0; i < mHXSPro.HXPNum; i++)
                    {
                        mPLC = new PLC(mHXSPro.HXPName[i]);
                        System.Diagnostics.Debug.Print(mHXSPro.HXPName[i] + "TEXT 4 0: " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());
                        ErrCodeArr.Add(mPLC.Open(IsBinXML));
                        System.Diagnostics.Debug.Print("TEXT 3 4: " + mHXSPro.HXPName[i] + " time : " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());
                        // Each PLC is added even when its Open returned an error; the codes are
                        // shown together afterwards.
                        TempMultiPLC.Add(mPLC);
                        Percent += 40 / mHXSPro.HXPNum;
                        MainForm.GetInstance().ShowProcessBar(Percent);
                    }



                    AppHelper.ShowErrorList(ErrCodeArr);
                    MainForm.GetInstance().ShowProcessBar(85);
                }
                else
                {
                    // Older layout: its header fields are copied into mHXSPro so the shared code
                    // below can use HXPNum and HXPName.
                    ErrCodeArr.Add(XCPPro.ReadFromFile(IsBinXML));

                    mHXSPro.LORSATIXProFileVer = XCPPro.FileVersion;
                    mHXSPro.HXProVer = XCPPro.Version;
                    mHXSPro.HXPNum = XCPPro.PLCCount;
                    mHXSPro.HXPName = XCPPro.PLCNames;
                    HXFileVer = XCPPro.FileVersion;
                   
                    if (ErrCodeArr[0] != ErrCodeEnum.OK)
                    {
                            if (ErrCodeArr[0] != ErrCodeEnum.OpenPrjInfo)
                            {
                                DialogResult result = AppHelper.AskConfirm(MultiLanguage.ErrString(ErrCodeArr[0]));
                                if (result != DialogResult.OK)
                                    return false;
                                ErrCodeArr[0] = 0;
                            }
                            else
                                return false;
                    }
                    

                    if (HXFileVer != 2.2)
                    {
                        File.Copy(FilePath, FilePath + ".backup", true);
                    }

                    if (ErrCodeArr[0] == ErrCodeEnum.OK)
                        ErrCodeArr.Add(ListFunF.ReadFromFile(out FuncBlocks.FuncBlocks, IsBinXML));

                    Percent = 45;
                    for (int i = 0; i < mHXSPro .HXPNum; i++)
                    {
                        mPLC = new PLC(mHXSPro.HXPName[i]);
                        // Old-layout PLCs are read with OpenOld instead of Open.
                        ErrCodeArr.Add(mPLC.OpenOld(IsBinXML));
                        TempMultiPLC.Add(mPLC);
                        Percent += 40 / mHXSPro.HXPNum;
                        MainForm.GetInstance().ShowProcessBar(Percent);
                    }

                    AppHelper.ShowErrorList(ErrCodeArr);
                    MainForm.GetInstance().ShowProcessBar(85);
                }

            }
            else
            {
                return false;
            }

            // The loaded PLCs replace the project only when the header listed at least one;
            // otherwise the empty list from InitPLCProject stays and the method still returns
            // true.
            if (IsUnZip && mHXSPro.HXPNum > 0)
            {
                MultiPLC = TempMultiPLC;
                ActivePLC = TempMultiPLC[0];
                MainForm.GetInstance().LoadDockPanelStyle();
                HidePLCProjectAllForm();

                System.Diagnostics.Debug.Print("TEXT 3 5: " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());

                MainForm.GetInstance().ShowProcessBar(90);
                // Only editable projects open an editor: the ladder grid if it was visible,
                // otherwise the instruction list.
                if (MultiPLC[0].Info.SaveMode== SaveModeEnum.Editable)
                {
                    if (MultiPLC[0].thisLadFrm.CurDGVisible)
                        MultiPLC[0].OpenOneForm(TreeNodeEnum.LadEdit);
                    else
                        MultiPLC[0].OpenOneForm(TreeNodeEnum.InstEdit);

                    System.Diagnostics.Debug.Print("TEXT 3 5 1: " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());
                }

                ((MainForm)MainForm.GetInstance()).OutPutFormShow();
                OutPutForm.GetInstance().Hide();

                ((MainForm)MainForm.GetInstance()).PrjTreeFormShow(true);
                System.Diagnostics.Debug.Print("TEXT 3 6: " + AppHelper.ElapsedTimer.ElapsedMilliseconds.ToString());

                // Binary opens, as used by Restore, keep the title and save path empty, so the
                // next normal save asks for a location.
                if (!IsBinXML)
                {
                    ((MainForm)MainForm.GetInstance()).Text = AppHelper.ProductName + " - " + FilePath;
                    PrjSavePath = FilePath;
                }
            }


            MainForm.GetInstance().ShowProcessBar(100);
            if (ActivePLC != null)
                ((MainForm)MainForm.GetInstance()).SetMenu_ToolBarEnable(true, ActivePLC.Info.SaveMode);
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Hides every form of every PLC; does nothing before the first InitPLCProject.
        /// </summary>
        public static void HidePLCProjectAllForm()
        {
            if (MultiPLC == null)
                return;
            PLC p;
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                p = MultiPLC[i];
                p.HideAllForm();
            }
        }
        /// <summary>
        /// Closes every form of every PLC; a null list is skipped.
        /// </summary>
        public static void ClosePLCProjectAllForm()
        {
            if (MultiPLC == null)
                return;

            PLC p;
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                p = MultiPLC[i];
                p.CloseAllForm();
            }

        }

        /// <summary>
        /// Closes each PLC in the current list; used by InitPLCProject before the list is replaced.
        /// </summary>
        private static void ClosePLC()
        {
            if (MultiPLC == null)
                return;

            PLC p;
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                p = MultiPLC[i];
                p.ClosePLC();
            }
        }

        /// <summary>
        /// Proposes a PLC name "PLC" + number. Starting from the last PLC, it takes the number in
        /// its name plus one and returns it if no PLC has that name. For PLC1, PLC2 it returns
        /// PLC3. Names that do not parse throw and are skipped. An empty list gives "PLC1"; if no
        /// candidate works the result is "PLC666".
        /// </summary>
        private static string GetNewName()
        {
            int i;
            bool bIsExist;
            int maxIdx = -1;
            for (i = MultiPLC.Count - 1; i >= 0; i--)
            {
                try
                {
                    maxIdx = int.Parse(MultiPLC[i].Info.Name.Replace("PLC", ""));
                    maxIdx++;
                    bIsExist = false;
                    for (int j = 0; j < MultiPLC.Count; j++)
                    {
                        if ("PLC" + maxIdx.ToString() == MultiPLC[j].Info.Name)
                        {
                            bIsExist = true;
                            break;
                        }
                    }
                    if (!bIsExist)
                    {
                        return "PLC" + maxIdx.ToString();
                    }
                }
                catch (Exception)
                {
                }
            }
            return MultiPLC.Count == 0 ? "PLC1" : "PLC666";
        }


        /// <summary>
        /// Creates a PLC with a proposed name and lets the user choose its model in a dialog; only
        /// on OK is it added, flagged as changed, made active and given its DLL ini setup.
        /// </summary>
        public static void AddPLC()
        {
            PLC mPLC = new PLC(GetNewName());


            if (SerialSelForm.GetInstance(mPLC).ShowDialog() == DialogResult.OK)
            {
                
                MultiPLC.Add(mPLC);
                SetNeedSave_Backup(PrjChangeEnum.PLCProject, true);
                ActivePLC = mPLC;

                mPLC.DllIniFile();
                MainForm.GetInstance().ShowNewActivePLC();
            }
            GC.Collect();
        }

        /// <summary>
        /// Adds a PLC without the model dialog, choosing version info through SerialSelForm, and
        /// leaves the project free of save flags while its backup flag stays set.
        /// </summary>
        public static void AddDefaultPLC()
        {
            ((MainForm)MainForm.GetInstance()).ShowProcessBar(0);
            PLC mPLC = new PLC(GetNewName());
            

            MultiPLC.Add(mPLC);
            ((MainForm)MainForm.GetInstance()).ShowProcessBar(10);
            SetNeedSave_Backup(PrjChangeEnum.PLCProject, true);
            ActivePLC = mPLC;
            SerialSelForm.SelectPLCVerInfo(mPLC);

            ((MainForm)MainForm.GetInstance()).ShowProcessBar(90);


            MainForm.GetInstance().LoadDockPanelStyle();
            MainForm.GetInstance().ShowNewActivePLC();

            GC.Collect();
            ((MainForm)MainForm.GetInstance()).ShowProcessBar(100);
            ClearNeedSave();
        }

        /// <summary>
        /// Removes a PLC from the project. If it was active, the last remaining PLC becomes active,
        /// or null when none is left.
        /// </summary>
        public static void DeletePLC(PLC mPLC)
        {
            MultiPLC.Remove(mPLC);
            if (mPLC == ActivePLC)
            {
                if (MultiPLC.Count > 0)
                    ActivePLC = MultiPLC[MultiPLC.Count - 1];
                else
                    ActivePLC = null;
            }
            mPLC.HideAllForm();
            ((MainForm)MainForm.GetInstance()).PrjTreeFormShow(true);
            // Clearing the parameter affects only this local variable; callers keep their own
            // reference.
            mPLC = null;
           SetNeedSave_Backup(PrjChangeEnum.PLCProject, true) ;
            GC.Collect();
        }

        /// <summary>
        /// Ensures the backup and data folders exist.
        /// </summary>
        private static void MakeDir()
        {

            if (!Directory.Exists(AppHelper.BackupPath))
                Directory.CreateDirectory(AppHelper.BackupPath);

            if (!Directory.Exists(AppHelper.DataFolder))
                Directory.CreateDirectory(AppHelper.DataFolder);


            // Creates an empty file at ProjectFolder when no file exists there; the returned
            // stream is disposed at once so no handle stays open.
            if (!File.Exists(AppHelper.ProjectFolder))
                File.Create(AppHelper.ProjectFolder).Dispose();

        }





        /// <summary>
        /// Accepts a name only if it is not empty and differs from every existing PLC name in an
        /// exact, case-sensitive comparison.
        /// </summary>
        public static bool CheckNewPLCNameValid(string str)
        {
            if (str == "")
                return false;
            for (int i = 0; i < MultiPLC.Count; ++i)
            {
                if (str == MultiPLC[i].Info.Name)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Applies a monitor mode setting to all PLCs; nothing happens before the list exists.
        /// </summary>
        public static void SetMonitor(PLC.MoniEnum m, bool val)
        {
            if (MultiPLC == null)
                return;

            for (int i = 0; i < MultiPLC.Count; i++)
            {
                MultiPLC[i].SetMonitor(m, val);
            }
        }

        /// <summary>
        /// True if any PLC has the given monitor mode active.
        /// </summary>
        public static bool IsMonitor(PLC.MoniEnum Moni)
        {
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                if (MultiPLC[i].IsMonitor(Moni))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Pauses monitoring on every PLC without changing which monitor modes are on.
        /// </summary>
        public static void PauseMoni()
        {
            if (MultiPLC == null)
                return;
            for (int i = 0; i < MultiPLC.Count; i++)
                MultiPLC[i].IsPauseMonitor = true;
        }

        /// <summary>
        /// Clears the pause flag on every PLC.
        /// </summary>
        public static void ResumeMoni()
        {
            for (int i = 0; i < MultiPLC.Count; i++)
                MultiPLC[i].IsPauseMonitor = false;
        }

        public static void Print()
        {
            Common.Printer.Print();
        }

        public static void Priview()
        {
            Common.Printer.Priveiw();
        }


        /// <summary>
        /// Prepares the printer for whichever form of the active PLC is activated, checking forms
        /// in this order. It returns true with the window title as PrintName; it returns false when
        /// no PLC is active or no listed form is activated.
        /// </summary>
        public static bool PrintInit(out string PrintName)
        {
            PrintName = "";
            if (ActivePLC != null)
            {
                // An activated monitor form returns true with an empty PrintName and no printer
                // setup.
                if (ActivePLC.MoniFrm.IsActivated)
                {
                }

                else if (ActivePLC.FuncBlocks.ActiveFuncBlock != null && ActivePLC.FuncBlocks.ActiveFuncBlock.FuncBlockFrm.IsActivated)
                {
                    Common.Printer.Init(ActivePLC.FuncBlocks.ActiveFuncBlock.FuncBlockFrm.GetPrintControl(), true);
                    PrintName = ((Control)ActivePLC.FuncBlocks.ActiveFuncBlock.FuncBlockFrm).Text;
                }
                else if (ActivePLC.RegShowCommentFrm.IsActivated)
                {
                    Common.Printer.Init(ActivePLC.RegShowCommentFrm.GetPrintControl());
                    PrintName = ((Control)ActivePLC.RegShowCommentFrm).Text;
                }
                else if (ActivePLC.SetPLCCommentFrm.IsActivated)
                {
                    Common.Printer.Init(ActivePLC.SetPLCCommentFrm.GetPrintControl(), false);
                    PrintName = ((Control)ActivePLC.SetPLCCommentFrm).Text;
                }
                else if (ActivePLC.thisLadFrm.IsActivated)
                {
                    // The ladder form prints its grid when the grid is visible, otherwise the
                    // instruction text list.
                    if (ActivePLC.thisLadFrm.CurDGVisible)
                        Common.Printer.Init(new Common.Printer.PrintEventHandler(ActivePLC.thisLadFrm.PrintDG), ActivePLC.thisLadFrm.DG);
                    else
                        Common.Printer.Init(new Common.Printer.PrintEventHandler(ActivePLC.thisLadFrm.PrintTxt), ActivePLC.thisLadFrm.txtInstList);
                    PrintName = ((Control)ActivePLC.thisLadFrm).Text;
                }

                else
                    return false;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Writes an automatic backup of an editable project as a binary save under BackupPath,
        /// keeping at most five files by dropping and deleting the oldest entry first. It returns
        /// false only when there are no PLCs; a failed save is logged and leaves the backup flags
        /// set.
        /// </summary>
        public static bool Backup()
        {

            if (MultiPLC.Count == 0)
                return false;
            string FileName;
            if (BackupInfo.FileList.Count == 5)
            {
                FileName = BackupInfo.FileList[0];
                BackupInfo.FileList.RemoveAt(0);
                if (File.Exists(AppHelper.BackupPath + FileName))
                    File.Delete(AppHelper.BackupPath + FileName);
            }

            // The name is the first PLC name plus date and time parts joined without padding or
            // separators, so names vary in length.
            FileName = MultiPLC[0].Info.Name + "_" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second +  ".backup";
            BackupInfo.FileList.Add(FileName);
            if (Save(AppHelper.BackupPath + FileName, SaveModeEnum.Editable, true, true))
                ClearNeedBackup();
            else
                AppHelper.LogError(ErrCodeEnum.SaveBackup);
            return true;
        }

        /// <summary>
        /// Offers to reopen the newest backup (the last list entry) when the previous session did
        /// not end cleanly. The binary open leaves the save path empty, so the restored project is
        /// not tied to the backup file.
        /// </summary>
        public static bool Restore()
        {
            

            if (BackupInfo.IsSuccessClose == false && BackupInfo.FileList.Count > 0)
            {
                if (AppHelper.ShowConfirm(LangPLCProject.NeedRestore, LangPLCProject.Ask)== DialogResult.OK)
                {
                    if (Open(AppHelper.BackupPath + BackupInfo.FileList[BackupInfo.FileList.Count - 1], true, false))
                    {
                        return true;
                    }
                    else
                    {
                        MainForm.GetInstance().ShowProcessBar(100);
                        return false;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Persisted record of backup files and whether the last session closed normally.
        /// </summary>
        [Serializable]
        public struct SeriableBackupInfo
        {
            public const double HXVer = 1;
            public double Version;
            public bool IsSuccessClose;
            public List<string> FileList;

            /// <summary>
            /// Argument is ignored; it lets callers create an instance with a non-null FileList.
            /// </summary>
            public SeriableBackupInfo(object o)
            {
                Version = HXVer;
                IsSuccessClose = false;
                FileList = new List<string>();
            }

            /// <summary>
            /// Stamps the current version and serializes this record into the backup folder.
            /// </summary>
            public ErrCodeEnum WriteToFile(bool IsBinXML)
            {
                Version = HXVer;
                if (AppHelper.SerializeToFile(this, AppHelper.BackupPath + ActivationGuard.GetProtectedString(91568), IsBinXML))
                    return ErrCodeEnum.OK;
                else
                    return ErrCodeEnum.SaveBackup;
            }

            /// <summary>
            /// On success the whole struct is replaced by the deserialized copy; this works in
            /// place because it is called on a field such as BackupInfo.
            /// </summary>
            public ErrCodeEnum ReadFromFile(bool IsBinXML)
            {
                object obj = this;
                if (AppHelper.DeserializeFromFile(ref obj, AppHelper.BackupPath + ActivationGuard.GetProtectedString(91568), IsBinXML))
                {
                    this = (SeriableBackupInfo)obj;
                    return ErrCodeEnum.OK;
                }
                else
                    return ErrCodeEnum.OpenPrjInfo;
            }
        }

        /// <summary>
        /// Version header stored as "CDLL" in the working folder, recording the format and the
        /// application version.
        /// </summary>
        [Serializable]
        public struct HXVersion
        {
            public const double HXVer = 2;
            public double HXpVer;
            public string SoftwareVer;
            public int UpdateProVer;

            /// <summary>
            /// Fills in current version values just before serializing, so the file always reflects
            /// the running application.
            /// </summary>
            public ErrCodeEnum WriteFileXML(bool IsBin)
            {
                HXpVer = HXVer;
                SoftwareVer = AboutForm.Version;
                UpdateProVer = AboutForm.IniIntValue;
                if (AppHelper.SerializeToFile(this, AppHelper.UserDataFolder + "CDLL", IsBin))
                    return ErrCodeEnum.OK;
                else
                    return ErrCodeEnum.SavePrjInfo;
            }

            /// <summary>
            /// A successful read also publishes the header to PLCProject.HXVerPro; Open treats
            /// failure here as the older format.
            /// </summary>
            public ErrCodeEnum ReadFileXML(bool IsBin)
            {
                object obj = this;
                if (AppHelper.DeserializeFromFile(ref obj, AppHelper.UserDataFolder + "CDLL", IsBin))
                {
                    this = (HXVersion)obj;
                    PLCProject.HXVerPro = this;
                }
                else
                {
                    return ErrCodeEnum.OpenPrjInfo;
                }
                return ErrCodeEnum.OK;
            }
        }

        /// <summary>
        /// Project header of the older layout, read from "FuncBlocks"; Open uses it when no version
        /// header is present.
        /// </summary>
        [Serializable]
        public struct SeriableXCPProject
        {
            public const double CurFileVersion = 1.2;
            public const double CurVersion = 1;
            public double FileVersion;
            public double Version;
            public int PLCCount;
            public string[] PLCNames;

            /// <summary>
            /// Records the current PLC count and names before serializing to the same "FuncBlocks"
            /// file as HXSraProject.
            /// </summary>
            public ErrCodeEnum WriteToFile(bool IsBinXML)
            {
                FileVersion = CurFileVersion;
                Version = CurVersion;
                PLCCount = PLCProject.MultiPLC.Count;
                PLCNames = new string[PLCCount];
                for (int i = 0; i < PLCCount; i++)
                {
                    PLCNames[i] = PLCProject.MultiPLC[i].Info.Name;
                }
                if (AppHelper.SerializeToFile(this, AppHelper.UserDataFolder + "FuncBlocks", IsBinXML))
                    return ErrCodeEnum.OK;
                else
                    return ErrCodeEnum.SavePrjInfo;
            }

            /// <summary>
            /// Returns FileFormatNew when FileVersion is above 1.2, then checks Version against 1:
            /// below gives FileFormatOld, above gives FileFormatNew. For example 1.1 with Version 1
            /// gives OK.
            /// </summary>
            public ErrCodeEnum ReadFromFile(bool IsBinXML)
            {
                object obj = this;
                if (AppHelper.DeserializeFromFile(ref obj, AppHelper.UserDataFolder + "FuncBlocks", IsBinXML))
                {
                    this = (SeriableXCPProject)obj;
                }
                else
                {
                    return ErrCodeEnum.OpenPrjInfo;
                }
                if (FileVersion > CurFileVersion)
                    return ErrCodeEnum.FileFormatNew;
                if (Version < CurVersion)
                    return ErrCodeEnum.FileFormatOld;
                else if (Version > CurVersion)
                    return ErrCodeEnum.FileFormatNew;
                else
                    return ErrCodeEnum.OK;
            }
        }

        /// <summary>
        /// Current project header: PLC names and count plus format version, stored in "FuncBlocks".
        /// </summary>
        [Serializable]
        public struct HXSraProject
        {
            /// <summary>
            /// Current file format version; Save and Open compare against this 2.2 and Save copies
            /// it into PLCProject.HXFileVer.
            /// </summary>
            public const double HXFileVer = 2.2;
            public const double HXVer = 1;
            public double LORSATIXProFileVer;
            public int HXPNum;
            public string[] HXPName;
            public double HXProVer;

            /// <summary>
            /// Captures the PLC list at the moment of saving; Save relies on HXPNum set here to
            /// build the zip list.
            /// </summary>
            public ErrCodeEnum WriteToFile(bool IsBinXML)
            {
                LORSATIXProFileVer = HXFileVer;
                HXProVer = HXVer;
                HXPNum = PLCProject.MultiPLC.Count;
                HXPName = new string[HXPNum];
                for (int i = 0; i < HXPNum; i++)
                {
                    HXPName[i] = PLCProject.MultiPLC[i].Info.Name;
                }
                if (AppHelper.SerializeToFile(this, AppHelper.UserDataFolder + "FuncBlocks", IsBinXML))
                    return ErrCodeEnum.OK;
                else
                    return ErrCodeEnum.SavePrjInfo;
            }

            /// <summary>
            /// A file with format above 2.2 is reported as too new before HXProVer is checked;
            /// HXProVer below 1 is too old.
            /// </summary>
            public ErrCodeEnum ReadFromFile(bool IsBinXML)
            {
                object obj = this;
                if (AppHelper.DeserializeFromFile(ref obj, AppHelper.UserDataFolder + "FuncBlocks", IsBinXML))
                {
                    this = (HXSraProject)obj;
                }
                else
                {
                    return ErrCodeEnum.OpenPrjInfo;
                }
                if (LORSATIXProFileVer > HXFileVer)
                    return ErrCodeEnum.FileFormatNew;
                if (HXProVer < HXVer)
                    return ErrCodeEnum.FileFormatOld;
                else if (HXProVer > HXVer)
                    return ErrCodeEnum.FileFormatNew;
                else
                    return ErrCodeEnum.OK;
            }
        }

        /// <summary>
        /// Language and backup settings read from the ini file at ConfigPath.
        /// </summary>
        public struct IniConfigFile
        {
            public string App_Language;
            public bool Backup_Enable;
            public int Backup_LadTime;
            public int Backup_ConfigTime;

            public bool InitConfigFile()
            {
                IniClass ini = new IniClass(AppHelper.ConfigPath, Encoding.Default);
                try
                {
                    // Reads the language as a string and the backup settings as integers.
                    App_Language = ini.ReadValue(ActivationGuard.GetProtectedString(91606), ActivationGuard.GetProtectedString(22360), "");
                    // Backup is enabled only when the stored value is exactly 1.
                    Backup_Enable = ini.ReadIntValue(ActivationGuard.GetProtectedString(91616), ActivationGuard.GetProtectedString(91632)) == 1;
                    Backup_LadTime = ini.ReadIntValue(ActivationGuard.GetProtectedString(91616), ActivationGuard.GetProtectedString(91648));
                    Backup_ConfigTime = ini.ReadIntValue(ActivationGuard.GetProtectedString(91616), ActivationGuard.GetProtectedString(91666));
                }
                catch (Exception ex)
                {
                    AppHelper.ShowError(ex.Message);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Application settings wrapper: serial port parameters and recent project paths are kept
        /// in Properties.Settings, and every setter saves at once.
        /// </summary>
        public struct HXCfgFile
        {
            private Properties.Settings settings;
            public IniConfigFile Ini;

            /// <summary>
            /// Returns the settings list itself, so changes to it alter the settings; they persist
            /// only once Save is called.
            /// </summary>
            public ArrayList XCPPrjPath
            {
                get { return settings.FilePath; }
                set
                {
                    settings.FilePath = value;
                    settings.Save();
                }
            }

            public string PortName
            {
                get { return settings.PortName; }
                set
                {
                    settings.PortName = value;
                    settings.Save();
                }
            }

            public int BaudRate
            {
                get { return settings.BaudRate; }
                set
                {
                    settings.BaudRate = value;
                    settings.Save();
                }
            }

            public int DataBits
            {
                get { return settings.DataBits; }
                set
                {
                    settings.DataBits = value;
                    settings.Save();
                }
            }

            public StopBits StopBits
            {
                get { return settings.StopBits; }
                set
                {
                    settings.StopBits = value;
                    settings.Save();
                }
            }

            public Parity Parity
            {
                get { return settings.Parity; }
                set
                {
                    settings.Parity = value;
                    settings.Save();
                }
            }

            /// <summary>
            /// Moves a path to the end of the recent list: any existing copy is removed, the oldest
            /// entry is dropped when 20 or more remain, and the path is appended, then the settings
            /// are saved.
            /// </summary>
            public void InsertRecentPrjPath(string strPath)
            {
                XCPPrjPath.Remove(strPath);
                if (XCPPrjPath.Count >= 20)
                    XCPPrjPath.RemoveAt(0);
                if (XCPPrjPath.Count > 0)
                {
                    string last = XCPPrjPath[XCPPrjPath.Count - 1].ToString();
                    // If the path is still the last entry (it was listed more than once), the
                    // method returns before appending or saving.
                    if (last == strPath)
                        return;
                }
                XCPPrjPath.Add(strPath);
                settings.Save();
            }

            /// <summary>
            /// Drops the path from the recent list and saves the settings.
            /// </summary>
            public void RemovePrjPath(string strPath)
            {
                XCPPrjPath.Remove(strPath);
                settings.Save();
            }

            /// <summary>
            /// Must run before any property is used, since it binds settings to the default
            /// settings object. It ensures the recent list is not null and then loads the ini part,
            /// whose result it returns.
            /// </summary>
            public bool InitConfigStruct()
            {
                settings = Properties.Settings.Default;
                // Reads every setting property and writes the same value back.
                foreach (System.Configuration.SettingsProperty p in settings.Properties)
                    settings[p.Name] = settings[p.Name];
                if (settings.FilePath == null)
                    settings.FilePath = new ArrayList(20);
                return Ini.InitConfigFile();
            }
        }

        /// <summary>
        /// Per-PLC download and upload options plus register initialization ranges, stored under
        /// the PLC's name in the working folder.
        /// </summary>
        [Serializable]
        public struct DownUploadConfig
        {
            public const int HXConstVer = 2;
            public int HXVer;
            public bool DownloadExe;
            public bool DownloadProFile;
            public bool DownloadReg;
            public bool UploadProFile;
            public bool UploadReg;
            public RegInit[] RegInitArr;

            /// <summary>
            /// Defaults: download the program executable and upload the program file; other options
            /// off.
            /// </summary>
            public void Init()
            {
                DownloadExe = true;
                DownloadProFile = false;
                DownloadReg = false;
                UploadProFile = true;
                UploadReg = false;
            }

            /// <summary>
            /// Creates four register ranges with the given number pairs for D, SD, M and SM, then
            /// adds the SD sub-ranges.
            /// </summary>
            public void InitRegInitArr()
            {
                RegInitArr = new RegInit[4];
                RegInitArr[0].Init(0, 8000, UserRegTypeEnum.D);
                RegInitArr[1].Init(8000, 512, UserRegTypeEnum.SD);
                RegInitArr[2].Init(0, 1536, UserRegTypeEnum.M);
                RegInitArr[3].Init(8000, 512, UserRegTypeEnum.SM);
                InitRegInitArr_D8000();
            }

            /// <summary>
            /// Fills the sub-range list of entry 1 only when the array exists and the list is
            /// missing, so calling it again or on loaded data keeps existing values.
            /// </summary>
            public void InitRegInitArr_D8000()
            {
                if (RegInitArr != null && RegInitArr[1].StartCountSub == null)
                {
                    RegInitArr[1].StartCountSub = new int[3][];
                    RegInitArr[1].StartCountSub[0] = new int[] { 21, 6 };
                    RegInitArr[1].StartCountSub[1] = new int[] { 160, 20 };
                    RegInitArr[1].StartCountSub[2] = new int[] { 256, 256 };
                }
            }

            /// <summary>
            /// Returns the first entry whose InteRegType matches, or a default RegInit when none
            /// does.
            /// </summary>
            public RegInit GetRegInit(InternalRegTypeEnum pInteRegType)
            {
                RegInit ret = new RegInit();
                for (int i = 0; i < RegInitArr.Length; i++)
                {
                    if (RegInitArr[i].InteRegType == pInteRegType)
                    {
                        ret = RegInitArr[i];
                        break;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Stamps the current version 2 and serializes under a file name built from the PLC
            /// name.
            /// </summary>
            public ErrCodeEnum WriteToFile(PLC mPLC, bool IsBinXML)
            {
                HXVer = HXConstVer;
                if (AppHelper.SerializeToFile(this, AppHelper.UserDataFolder + mPLC.Info.Name + ActivationGuard.GetProtectedString(91690), IsBinXML))
                    return ErrCodeEnum.OK;
                else
                    return ErrCodeEnum.SavePrjInfo;
            }

            /// <summary>
            /// After loading, entry 1 gets its default sub-ranges if the file had none.
            /// </summary>
            public ErrCodeEnum ReadFromFile(PLC mPLC, bool IsBinXML)
            {
                object obj = this;
                if (AppHelper.DeserializeFromFile(ref obj, AppHelper.UserDataFolder + mPLC.Info.Name + ActivationGuard.GetProtectedString(91690), IsBinXML))
                {
                    this = (DownUploadConfig)obj;
                    InitRegInitArr_D8000();
                }
                else
                {
                    return ErrCodeEnum.OpenPrjInfo;
                }
                // Version 1 is accepted as OK; the check must come first, since 1 is also below 2
                // and would otherwise be reported as FileFormatOld.
                if (HXVer == 1)
                    return ErrCodeEnum.OK;
                else if (HXVer < HXConstVer)
                    return ErrCodeEnum.FileFormatOld;
                else if (HXVer > HXConstVer)
                    return ErrCodeEnum.FileFormatNew;
                else
                    return ErrCodeEnum.OK;
            }
        }

        /// <summary>
        /// Change flags of one category: NeedSave drives the save prompt, NeedBackup drives
        /// automatic backups.
        /// </summary>
        private struct PrjChangeFlag
        {
            public bool NeedSave;
            public bool NeedBackup;
        }
    }
}
