/*
 * Holds the program's localized text. Public static struct fields group strings by form or module,
 * and private static string fields cache messages read through one shared iniReader. The language
 * code, Nation, is read once from a settings ini and kept in nationCache; assigning it calls
 * InitLangIni. IniFilePath picks the language file: it prefers a Nation.ini under the nation path
 * and otherwise falls back to a per-language PLC.ini, with the BR folder as the last resort. Each
 * ErrStr property loads its text from the ErrStr section on first use and then returns the cached
 * copy, so iniReader must be set before any of them is read.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;
using System.Net.Sockets;
using App.Logging;

namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        /// <summary>
        /// Each entry is a mutable struct held in a static field. When a struct property writes a
        /// cache into its own instance and is reached as MultiLanguage.LangX.Prop, the write lands
        /// in this field's storage and lasts. A copy taken into a local variable caches only into
        /// that copy, so the next read through the static field loads the text again.
        /// </summary>
        public static LangStaticClassStruct LangStaticClass;
        public static LangModbusStruct LangModbus;
        public static LangPLCCommsStruct LangPLCComms;
        public static LangFuncBlockLstStruct LangFuncBlockLst;
        public static LangLadStruct LangLad;
        public static LangLadNodeStruct LangLadNode;
        public static LangPLCStruct LangPLC;
        public static LangRegMoniStruct LangRegMoni;
        public static LangTBOXDevStruct LangTBOXDev;
        public static LangPLCProjectStruct LangPLCProject;
        public static LangConfigCANFormStruct LangConfigCANForm;
        public static LangConfigHoldMemFormStruct LangConfigHoldMemForm;
        public static LangConfigPLCModuleFormStruct LangConfigPLCModuleForm;
        public static LangConfigPLCSerialFormStruct LangConfigPLCSerialForm;
        public static LangConfigPswFormStruct LangConfigPswForm;
        public static LangPLCConfigBaseFormStruct LangPLCConfigBaseForm;
        public static LangSetComPortFormStruct LangSetComPortForm;
        public static LangErrInfoFormStruct LangErrInfoForm;
        public static LangPLCInfoBaseFormStruct LangPLCInfoBaseForm;
        public static LangPLCModuleInfoFormStruct LangPLCModuleInfoForm;
        public static LangFreeMonitorFormStruct LangFreeMonitorForm;
        public static LangFuncBlockFormStruct LangFuncBlockForm;
        public static LangInitRegValFormStruct LangInitRegValForm;
        public static LangLadFormStruct LangLadForm;
        public static LangPrjTreeFormStruct LangPrjTreeForm;
        public static LangRegCommentFormStruct LangRegCommentForm;
        public static LangRegMonitorFormStruct LangRegMonitorForm;
        public static LangSetPLCCommentFormStruct LangSetPLCCommentForm;
        public static LangUsedRegFormStruct LangUsedRegForm;
        public static LangAboutFormStruct LangAboutForm;
        public static LangEditFreeMoniFormStruct LangEditFreeMoniForm;
        public static LangEditFuncBlockInfoFormStruct LangEditFuncBlockInfoForm;
        public static LangEditInitRegRangeFormStruct LangEditInitRegRangeForm;
        public static LangEditIPDeviceFormStruct LangEditIPDeviceForm;
        public static LangEditOperandValFormStruct LangEditOperandValForm;
        public static LangForceStopPLCFormStruct LangForceStopPLCForm;
        public static LangMainFormStruct LangMainForm;
        public static LangProgressFormStruct LangProgressForm;
        public static LangSearchReplaceFromStruct LangSearchReplaceFrom;
        public static LangSelCommModeFormStruct LangSelCommModeForm;
        public static LangSerialSelFormStruct LangSerialSelForm;
        public static LangTCP_IPFormStruct LangTCP_IPForm;
        public static LangInstructionConfigStruct LangInstructionConfig;
        public static LangPLSRFormStruct LangPLSRForm;
        public static LangHCNT24FormStruct LangHCNT24Form;
        public static LangPLSRConfigFormStruct LangPLSRConfigForm;
        public static LangPIDConfigFormStruct LangPIDConfigForm;
        public static LangBDInfoFormStruct LangBDInfoForm;
        public static LangInstHelpStruct LangInstHelp;
        public static AddRegCommFormStruct AddRegComm;
        public static ConfigRemoteFormStruct ConfigRemote;
        public static DataDrawFormStruct DataDraw;
        public static PLCSelfUpdataFormStruct PLCSelfUpdata;
        public static LangConfigTCPFormStruct LangConfigTCPForm;
        public static LangConfigWifiFormStruct LangConfigWifiForm;

        /// <summary>
        /// Shared reader behind every ErrStr property here and the struct properties, which call
        /// MultiLanguage.iniReader. It must be assigned before the first of those reads, since
        /// every getter calls ReadLangStrValue on it without a null check.
        /// </summary>
        private static IniClass iniReader;
        /// <summary>
        /// Null until the Nation getter first reads the settings ini or the setter assigns a value.
        /// Once it holds any string, including an empty one, the getter never rereads the settings
        /// file.
        /// </summary>
        private static string nationCache;
        /// <summary>
        /// Lazy caches for the ErrStr properties below. Each stays null until its property is first
        /// read. Once filled, it is returned as is on later reads, so a language switch only shows
        /// new text for an entry after that entry has been set back to null.
        /// </summary>
        private static string errStrNotDefineCache;
        private static string errStrNullCache;
        private static string errStrNoInstCache;
        private static string errStrInstPosErrCache;
        private static string errStrConstantKNotMatchCache;
        private static string errStrInstErrCache;
        private static string errStrLackOpCache;
        private static string errStrOpWithoutValCache;
        private static string errStrOpTypeErrCache;
        private static string errStrUnwantedOpCache;
        private static string errStrNumberLenErrCache;
        private static string errStrInstStringLenErrCache;
        private static string errStrOver5OpCache;
        private static string errStrOffTypeErrCache;
        private static string errStrOffRangeOverCache;
        private static string errStrOp1Op2TypeNotSameCache;
        private static string errStrOp1BigThanOp2Cache;
        private static string errStrBitOfRegRangeOverCache;
        private static string errStrOpValErrCache;
        private static string errStrBorHOpOverCache;
        private static string errStrLRBrackMatchErrCache;
        private static string errStrLBrackOverOneCache;
        private static string errStrRBrackOverOneCache;
        private static string errStrDotOverOneCache;
        private static string errStrOpStringLenErrCache;
        private static string errStrOpNumErrCache;
        private static string errStrBitOpErrCache;
        /// <summary>
        /// These private static strings also start as null, the default for a static string field,
        /// until something assigns them.
        /// </summary>
        private static string errOpBanConstant;
        private static string errOpBan32Constant;
        private static string errOpBanLabel;
        private static string errEleNotExist;
        private static string errEleRangeErr;
        private static string errBitRangeErr;
        private static string errFirstLetterErr;
        private static string errBeforeLBracketHasLBracket;
        private static string errBeforeLBracketHasRBracket;
        private static string errBeforeLBracketHasDot;
        private static string errBeforeLBracketWantRBracket;
        private static string errBeforeRBracketHasRBracket;
        private static string errBeforeRBracketHasDot;
        private static string errAfterRBracketHasOther;
        private static string errWordbyBitHasDot;
        private static string errAfterRBracketDotOrNone;
        private static string errOpTypeBanLabel;
        private static string errOpTypeBanILabel;
        private static string errOpTypeBanPLabel;
        private static string errPLabelNumErr;
        private static string errPLabelRangeOver;
        private static string errILabelLenErr;
        private static string errILabelNumErr;
        private static string errILabelRangeOver;
        private static string errILabelFirstRangeOver;
        private static string errNoRangeNotMatchOpType;
        private static string errEleOpSignErr;
        private static string errNotSupportBitEleType;
        private static string errNotSupportWordEleType;
        private static string errNotSupportOffBitEleType;
        private static string errNotSupportOffWordEleType;
        private static string errNotSupportBitOfWord;
        private static string errNotSupportWordCombyBit;
        private static string errNotSupportBitOfOffWord;
        private static string errNotSupportWordCombyOffBit;
        private static string errBitNumErr;
        private static string errDotMoreThanOne;
        private static string errBracketNotMatch;
        private static string errNotSupportOpType;
        private static string errConstantRangeOver;
        private static string errOffAfterRBracketHasOther;
        private static string errOffAfterRBracketNotDot;
        private static string errEleTypeNotMatch;
        private static string errEleSpecErr;
        private static string errOffOverSpecRange;
        private static string errEleNoNumber;
        private static string errOffNoNumber;
        private static string errNumOverSpecRange;
        private static string errUnknowErr;
        private static string errConstantNoNum;
        private static string errInterFileDestroy;
        /// <summary>
        /// The numbered caches differ only by their two-digit suffix. Keep the suffix when renaming
        /// or adding one so neighbouring entries do not collide.
        /// </summary>
        private static string errStringCache01;
        private static string errStringCache02;
        private static string errStringCache03;
        private static string errStringCache04;
        private static string errStringCache05;
        private static string errStringCache06;
        private static string errStringCache07;
        private static string errStringCache08;
        private static string errStringCache09;
        private static string errStringCache10;
        private static string errStringCache11;
        private static string errStringCache12;
        private static string errStringCache13;
        private static string errStringCache14;
        private static string errStringCache15;
        private static string errStringCache16;
        private static string errStringCache17;
        private static string errStringCache18;
        private static string errStringCache19;
        private static string errStringCache20;
        private static string errStringCache21;
        private static string errStringCache22;
        private static string errStringCache23;
        private static string errStringCache24;
        private static string errStringCache25;
        private static string errStringCache26;
        private static string errStringCache27;
        private static string errStringCache28;
        private static string errStringCache29;
        private static string errStringCache30;
        private static string errStringCache31;
        private static string errStringCache32;
        private static string errStringCache33;
        private static string errStringCache34;
        private static string errStringCache35;
        private static string errStringCache36;
        private static string errStringCache37;
        private static string errStringCache38;
        private static string errStringCache39;
        private static string errStringCache40;
        private static string errStringCache41;
        private static string errStringCache42;
        private static string errStringCache43;
        private static string errStringCache44;
        private static string errStringCache45;
        private static string errStringCache46;
        private static string errStringCache47;
        private static string errStringCache48;
        private static string errStringCache49;
        private static string errStringCache50;
        private static string errStringCache51;
        private static string errStringCache52;
        /// <summary>
        /// The cached-prefixed strings also start as null. A null test can therefore tell an entry
        /// that was never loaded from one that holds text.
        /// </summary>
        private static string cachedModBusReadRegError;
        private static string cachedModBusWriteRegError;
        private static string cachedModBusReadFileError;
        private static string cachedModBusWriteFileError;
        private static string cachedModBusUndefinedError;
        private static string cachedModBusFileNumError;
        private static string cachedModBusRecordNumError;
        private static string cachedRegInitError;
        private static string cachedPlcRunError;
        private static string cachedPlcStopError;
        private static string cachedModelSerialError;
        private static string cachedFirmwareSysVersionError;
        private static string cachedSoftwareSysVersionError;
        private static string cachedFirmwareSerialVersionError;
        private static string cachedSoftwareSerialVersionError;
        private static string cachedWriteFlashValidateError;
        private static string cachedAllLadNodesCheckError;
        private static string cachedAllInstListCheckError;
        private static string cachedLadToInternalError;
        private static string cachedLockPswError;
        private static string cachedUnLockPswError;
        private static string cachedPswError;
        private static string cachedInternalCodeNullError;
        private static string cachedSaveInternalCodeError;
        private static string cachedTGCountMaxError;
        private static string cachedInternalToFlowCodeError;
        private static string cachedCreateProjectHeadError;
        private static string cachedCreateExeCodeError;
        private static string cachedUserSpaceError;
        private static string cachedCancelError;
        private static string cachedRegMoniError;
        private static string cachedSavePlcInfoError;
        private static string cachedSaveLadNodesError;
        private static string cachedSaveConfigDataError;
        private static string cachedSaveRegCommentError;
        private static string cachedSaveFreeMoniListError;
        private static string cachedSaveLadDataExtendError;
        private static string cachedSaveOnlyDownloadError;
        private static string cachedOpenPlcInfoError;
        private static string cachedOpenLadNodesError;
        private static string cachedOpenConfigDataError;
        private static string cachedOpenRegCommentError;
        private static string cachedOpenFreeMoniListError;
        private static string cachedOpenLadDataExtendError;
        private static string cachedOpenOnlyDownloadError;
        private static string cachedFileFormatNewError;
        private static string cachedCfgFileFormatOldError;
        private static string cachedCfgFileFormatNewError;
        private static string cachedSavePrjInfoError;
        private static string cachedSaveBackupError;
        private static string cachedOpenPrjInfoError;
        private static string cachedOpenXcpConfigFileError;
        private static string cachedErrOpenIPDevices;
        private static string cachedErrOpenOldXCPFile;
        private static string cachedErrUDPTimeout;
        private static string cachedErrUDPBroadcast;
        private static string cachedErrRemoteHostClose;
        private static string cachedErrLoginServer1;
        private static string cachedErrLoginServer2;
        private static string cachedErrRegisterNetworkType;
        private static string cachedErrGetDeviceInfoFromServer;
        private static string cachedErrTransmitCmd;
        private static string cachedErrHeartCmdToServer;
        private static string cachedErrPunchHole;
        private static string cachedErrNATTraversing;
        private static string cachedErrConnectGPRS;
        private static string cachedErrDisconnectGPRS;
        private static string cachedErrGetNextServerInfo;
        private static string cachedErrWakeUp;
        private static string cachedErrNotSupportFuncB;
        private static string cachedErrFuncBCompile;
        private static string cachedErrFuncBLink;
        private static string cachedErrExpandCollapse;
        private static string cachedNoCamFun;
        private static string cachedErrDownloadFileMissing;
        private static string cachedErrFuncFileMissing;
        private static string cachedUsbTimeout;
        private static string cachedUsbNotOpen;
        private static string cachedCheckCoil;
        private static string cachedErrNoSupportF;

        /// <summary>
        /// Language code that chooses the folder under Nation, as IniFilePath shows. Reading it can
        /// trigger one settings-file read. Writing it always runs InitLangIni.
        /// </summary>
        public static string Nation
        {
            set
            {
                // The comparison only skips a redundant assignment. It does not gate the reload
                // that follows.
                if(nationCache != value)
                {
                    nationCache = value;
                }
                // Runs on every assignment, even when the new value equals the cached one.
                // Assigning "BR" twice therefore calls InitLangIni twice. IniFilePath relies on
                // this setter when it remaps HK codes.
                InitLangIni();
            }
            get
            {
                // Only a null cache triggers the read. An earlier set, or an earlier read that
                // returned any string, means the settings file is not opened again.
                if (nationCache == null)
                {
                    // The settings path is AppHelper.SettingsFolder joined with a name from
                    // GetProtectedString. IniClass.Coding is passed as the file encoding.
                    var ini = new IniClass(AppHelper.SettingsFolder + Resources2.ActivationGuard.GetProtectedString(22324), IniClass.Coding);
                    // Reads key Type from section Language with an empty default. If the key is
                    // absent and the reader returns that default, Nation becomes "" and is cached.
                    // IniFilePath then finds no folder for it and falls back to BR.
                    nationCache = ini.ReadValue("Language", "Type", "");
                }
                return nationCache;
            }
        }
        
       
        /// <summary>
        /// Builds a path on each read and may change Nation as a side effect. A Nation.ini under
        /// the nation path wins outright. Otherwise the path is the StartupPath Nation folder for
        /// the current language, and BR when that file is missing.
        /// </summary>
        public static string IniFilePath
        {
            get
            {
                // Example: if GetNationPath returns C:\App, the candidate is
                // C:\App\Nation\Nation.ini. When that file exists it is returned at once and
                // Nation is never consulted.
                string filePath = AppHelper.GetNationPath() + @"\Nation\Nation.ini";
                if (!File.Exists(filePath))
                {
                    // The length test keeps Substring from throwing on codes shorter than two
                    // characters. The match is case-sensitive, so "HKx" is remapped but "hkx" is
                    // not. Remapping goes through the Nation setter, so it also runs InitLangIni,
                    // and later reads no longer start with HK.
                    if (Nation.Length >= 2 && Nation.Substring(0,2) == "HK")
                        Nation = "BR";
                    // Uses the possibly remapped Nation. With Nation "BR" this is
                    // StartupPath\Nation\BR\PLC.ini. With an empty Nation the folder part is
                    // empty, giving StartupPath\Nation\\PLC.ini.
                    filePath = Application.StartupPath + @"\Nation\" + Nation + @"\PLC.ini";
                    // Falls back to the BR file whatever Nation holds. Nation itself is left
                    // unchanged here. If even the BR file is missing, that path is still returned
                    // without a further check.
                    if (!File.Exists(filePath))
                        filePath = Application.StartupPath + @"\Nation\BR\PLC.ini";
                }
                return filePath;
            }
            
        }
        
        
        
        /// <summary>
        /// Reads section ErrStr with a key equal to the property name, stores the result and
        /// returns it. Later reads skip the ini entirely. If ReadLangStrValue yields null, nothing
        /// is cached and each read retries the lookup.
        /// </summary>
        public static string ErrStrNotDefine
        {
            get
            {
                // With no locking, two threads reading first at the same time may both call
                // ReadLangStrValue, and the later assignment is the one kept.
                if (errStrNotDefineCache == null)
                    errStrNotDefineCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrNotDefine");
                return errStrNotDefineCache;
            }
        }
        /// <summary>
        /// Same lazy pattern, using key ErrStrNull and cache errStrNullCache. The key string and
        /// the cache field must be changed together when renaming.
        /// </summary>
        public static string ErrStrNull
        {
            get
            {
                if (errStrNullCache == null)
                    errStrNullCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrNull");
                return errStrNullCache;
            }
        }
        /// <summary>
        /// Loads ErrStrNoInst once from section ErrStr and returns the cached text afterwards.
        /// </summary>
        public static string ErrStrNoInst
        {
            get
            {
                if (errStrNoInstCache == null)
                    errStrNoInstCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrNoInst");
                return errStrNoInstCache;
            }
        }
        public static string ErrStrInstPosErr
        {
            get
            {
                if (errStrInstPosErrCache == null)
                    errStrInstPosErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrInstPosErr");
                return errStrInstPosErrCache;
            }
        }
        /// <summary>
        /// Lazily loads key ErrStrConstantKNotMatch. The key spelling must match the ini entry
        /// exactly, because the lookup goes by this literal.
        /// </summary>
        public static string ErrStrConstantKNotMatch
        {
            get
            {
                if (errStrConstantKNotMatchCache == null)
                    errStrConstantKNotMatchCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrConstantKNotMatch");
                return errStrConstantKNotMatchCache;
            }
        }
        public static string ErrStrInstErr
        {
            get
            {
                if (errStrInstErrCache == null)
                    errStrInstErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrInstErr");
                return errStrInstErrCache;
            }
        }
        /// <summary>
        /// Lazy read of ErrStrLackOp from section ErrStr. The cache is filled on first use only.
        /// </summary>
        public static string ErrStrLackOp
        {
            get
            {
                if (errStrLackOpCache == null)
                    errStrLackOpCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrLackOp");
                return errStrLackOpCache;
            }
        }
        public static string ErrStrOpWithoutVal
        {
            get
            {
                if (errStrOpWithoutValCache == null)
                    errStrOpWithoutValCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOpWithoutVal");
                return errStrOpWithoutValCache;
            }
        }
        public static string ErrStrOpTypeErr
        {
            get
            {
                if (errStrOpTypeErrCache == null)
                    errStrOpTypeErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOpTypeErr");
                return errStrOpTypeErrCache;
            }
        }
        /// <summary>
        /// Same first-use read, for key ErrStrUnwantedOp. Its cache field is separate, so loading
        /// one message never fills another.
        /// </summary>
        public static string ErrStrUnwantedOp
        {
            get
            {
                if (errStrUnwantedOpCache == null)
                    errStrUnwantedOpCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrUnwantedOp");
                return errStrUnwantedOpCache;
            }
        }
        public static string ErrStrNumberLenErr
        {
            get
            {
                if (errStrNumberLenErrCache == null)
                    errStrNumberLenErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrNumberLenErr");
                return errStrNumberLenErrCache;
            }
        }
        public static string ErrStrInstStringLenErr
        {
            get
            {
                if (errStrInstStringLenErrCache == null)
                    errStrInstStringLenErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrInstStringLenErr");
                return errStrInstStringLenErrCache;
            }
        }
        /// <summary>
        /// Loads key ErrStrOver5Op on first read. The value comes entirely from the ini text and is
        /// cached without further processing.
        /// </summary>
        public static string ErrStrOver5Op
        {
            get
            {
                if (errStrOver5OpCache == null)
                    errStrOver5OpCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOver5Op");
                return errStrOver5OpCache;
            }
        }
        public static string ErrStrOffTypeErr
        {
            get
            {
                if (errStrOffTypeErrCache == null)
                    errStrOffTypeErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOffTypeErr");
                return errStrOffTypeErrCache;
            }
        }
        public static string ErrStrOffRangeOver
        {
            get
            {
                if (errStrOffRangeOverCache == null)
                    errStrOffRangeOverCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOffRangeOver");
                return errStrOffRangeOverCache;
            }
        }
        /// <summary>
        /// First read loads ErrStrOp1Op2TypeNotSame into its cache, and later reads return that
        /// stored string.
        /// </summary>
        public static string ErrStrOp1Op2TypeNotSame
        {
            get
            {
                if (errStrOp1Op2TypeNotSameCache == null)
                    errStrOp1Op2TypeNotSameCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOp1Op2TypeNotSame");
                return errStrOp1Op2TypeNotSameCache;
            }
        }
        public static string ErrStrOp1BigThanOp2
        {
            get
            {
                if (errStrOp1BigThanOp2Cache == null)
                    errStrOp1BigThanOp2Cache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOp1BigThanOp2");
                return errStrOp1BigThanOp2Cache;
            }
        }
        /// <summary>
        /// Lazy lookup of ErrStrBitOfRegRangeOver in section ErrStr, held in
        /// errStrBitOfRegRangeOverCache.
        /// </summary>
        public static string ErrStrBitOfRegRangeOver
        {
            get
            {
                if (errStrBitOfRegRangeOverCache == null)
                    errStrBitOfRegRangeOverCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrBitOfRegRangeOver");
                return errStrBitOfRegRangeOverCache;
            }
        }
        public static string ErrStrOpValErr
        {
            get
            {
                if (errStrOpValErrCache == null)
                    errStrOpValErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOpValErr");
                return errStrOpValErrCache;
            }
        }
        public static string ErrStrBorHOpOver
        {
            get
            {
                if (errStrBorHOpOverCache == null)
                    errStrBorHOpOverCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrBorHOpOver");
                return errStrBorHOpOverCache;
            }
        }
        /// <summary>
        /// Caches the text for key ErrStrLRBrackMatchErr after its first successful read.
        /// </summary>
        public static string ErrStrLRBrackMatchErr
        {
            get
            {
                if (errStrLRBrackMatchErrCache == null)
                    errStrLRBrackMatchErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrLRBrackMatchErr");
                return errStrLRBrackMatchErrCache;
            }
        }
        public static string ErrStrLBrackOverOne
        {
            get
            {
                if (errStrLBrackOverOneCache == null)
                    errStrLBrackOverOneCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrLBrackOverOne");
                return errStrLBrackOverOneCache;
            }
        }
        public static string ErrStrRBrackOverOne
        {
            get
            {
                if (errStrRBrackOverOneCache == null)
                    errStrRBrackOverOneCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrRBrackOverOne");
                return errStrRBrackOverOneCache;
            }
        }
        /// <summary>
        /// Reads ErrStrDotOverOne once. Each property here keeps its own cache field, so clearing
        /// one cache reloads only that message.
        /// </summary>
        public static string ErrStrDotOverOne
        {
            get
            {
                if (errStrDotOverOneCache == null)
                    errStrDotOverOneCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrDotOverOne");
                return errStrDotOverOneCache;
            }
        }
        public static string ErrStrOpStringLenErr
        {
            get
            {
                if (errStrOpStringLenErrCache == null)
                    errStrOpStringLenErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOpStringLenErr");
                return errStrOpStringLenErrCache;
            }
        }
        public static string ErrStrOpNumErr
        {
            get
            {
                if (errStrOpNumErrCache == null)
                    errStrOpNumErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrOpNumErr");
                return errStrOpNumErrCache;
            }
        }
        /// <summary>
        /// Last of the ErrStr properties. It loads ErrStrBitOpErr on first use into
        /// errStrBitOpErrCache, the final cache field in the group that begins at
        /// errStrNotDefineCache.
        /// </summary>
        public static string ErrStrBitOpErr
        {
            get
            {
                if (errStrBitOpErrCache == null)
                    errStrBitOpErrCache = iniReader.ReadLangStrValue("ErrStr", "ErrStrBitOpErr");
                return errStrBitOpErrCache;
            }
        }
    }
}
