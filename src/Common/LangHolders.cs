/*
 * Supplies user-interface text from the language ini files. It holds constant section and key
 * names, and small structs whose properties read one key through iniReader on first use and keep
 * the result in a private cache field. The MultiLanguage static fields hold those structs, so a
 * caller reaching a property through a field fills that field's own cache and later reads skip the
 * file. GlobSup gathers more section names and an enum. Ly builds the clock window's sixteen
 * strings into a dictionary once, on first access.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        /// <summary>
        /// Struct-typed static fields start as default values with every cache null. Reaching a
        /// property through the field itself stores the read text in the field. Copying the struct
        /// into a local first would cache only in the copy, and the field would read the file
        /// again.
        /// </summary>
        public static LangSACPanoStruct SACPano;
        public static LangRegInitializationFormStruct LangRegInitializationForm;
        public static LangStruct Lang;
        public static LangDeviceDefStruct LangDeviceDef;
        public static PlcLangStruct PlcLang;

        /// <summary>
        /// 语言文件的节名与键名
        /// </summary>
        public static class Strings
        {
            /// <summary>
            /// Section names in the language file that hold tip and error texts.
            /// </summary>
            public const string CommonTipSection = "CommonTip";
            public const string AppSysErrorTipSection = "AppSysErrorTip";

            /// <summary>
            /// Each constant's value equals its name, so the key written in the language file is
            /// the identifier itself. Changing a value breaks the lookup, while renaming only the
            /// identifier does not.
            /// </summary>
            public const string ErrStrAddrFileOpenFail = "ErrStrAddrFileOpenFail";
            public const string ErrStrAddrGreatNum = "ErrStrAddrGreatNum";
            public const string ErrStrExtAddrGreatNum = "ErrStrExtAddrGreatNum";
            public const string ErrStrFunAddrGreatArrNum = "ErrStrFunAddrGreatArrNum";
            public const string ErrStrFunAddrGreat100 = "ErrStrFunAddrGreat100";
            public const string ErrStrTTableNoInstCode = "ErrStrTTableNoInstCode";
            public const string ErrStrParamGreatTotal = "ErrStrParamGreatTotal";
            public const string ErrStrNotExistLabel = "ErrStrNotExistLabel";
            public const string ErrStrXYNotOctLetter = "ErrStrXYNotOctLetter";
            public const string ErrStrUserCodeOverFlow = "ErrStrUserCodeOverFlow";
            public const string ErrStrNoInstTempl = "ErrStrNoInstTempl";
            public const string ErrStrNoIndirectFuncAddr = "ErrStrNoIndirectFuncAddr";
            public const string ErrStrReadIniFile = "ErrStrReadIniFile";
            public const string ErrStrInstTempl = "ErrStrInstTempl";
            public const string ErrStrNoFuncAddr = "ErrStrNoFuncAddr";
            public const string ErrStrNoDirectAddr = "ErrStrNoDirectAddr";
            public const string ErrStrCantOpenInterFile = "ErrStrCantOpenInterFile";
            public const string ErrStrCantOpenConfigFile = "ErrStrCantOpenConfigFile";
            public const string ErrStrCantOpenTerFile = "ErrStrCantOpenTerFile";
            public const string ErrStrCantOpenProjFile = "ErrStrCantOpenProjFile";
            public const string ErrStrInteruptSign = "ErrStrInteruptSign";
            public const string ErrStrSTLFollowEnd = "ErrStrSTLFollowEnd";
            public const string ErrStrCantOpenInteruptFile = "ErrStrCantOpenInteruptFile";
            public const string ErrStrNoMatchForNext = "ErrStrNoMatchForNext";
            public const string ErrStrCantUseSpec = "ErrStrCantUseSpec";
            public const string ErrStrNoMatchSTL_STLE = "ErrStrNoMatchSTL_STLE";
            public const string ErrStrForNextOverFlow = "ErrStrForNextOverFlow";
            public const string ErrStrSTL_STLEOverFlow = "ErrStrSTL_STLEOverFlow";
            public const string ErrStrCantSupportInterVer = "ErrStrCantSupportInterVer";
            public const string ErrStrSpecFunc = "ErrStrSpecFunc";
            public const string ErrStrModelNoSupportFunc = "ErrStrModelNoSupportFunc";
            public const string ErrStrModelNoReg = "ErrStrModelNoReg";
            public const string ErrStrNoMatchI_IRET = "ErrStrNoMatchI_IRET";
            public const string ErrStrNoMatchP_SRET = "ErrStrNoMatchP_SRET";
            public const string ErrBeforeINeedFEND = "ErrBeforeINeedFEND";
            public const string ErrBeforePNeedFEND = "ErrBeforePNeedFEND";

            /// <summary>
            /// Key names for application, clipboard, file, serial port and Modbus reply errors,
            /// following the same name-equals-value rule.
            /// </summary>
            public const string ErrStrApp_Copy = "ErrStrApp_Copy";
            public const string ErrStrApp_Paste = "ErrStrApp_Paste";
            public const string Err_App_File_Folder = "Err_App_File_Folder";
            public const string ErrClipBoard = "ErrClipBoard";
            public const string ErrFileReadWrite = "ErrFileReadWrite";
            public const string Err_ComPort_Timeout = "Err_ComPort_Timeout";
            public const string ErrComPort_NotOpen = "ErrComPort_NotOpen";
            public const string ErrComPort_HasOpened = "ErrComPort_HasOpened";
            public const string ErrComPort_NotExist = "ErrComPort_NotExist";
            public const string ErrCommFast = "ErrCommFast";
            public const string ErrModBus_CRC = "ErrModBus_CRC";
            public const string ErrModBus_DeviceAddr = "ErrModBus_DeviceAddr";
            public const string ErrModBus_FuncCode = "ErrModBus_FuncCode";
            public const string ErrModBus_RegAddr_RegQuantity = "ErrModBus_RegAddr_RegQuantity";
            public const string ErrModBus_RegQuantity = "ErrModBus_RegQuantity";
            public const string ErrModBus_FlashWrite = "ErrModBus_FlashWrite";
        }

        /// <summary>
        /// 窗体的节名
        /// </summary>
        public static class NameSpace
        {
            /// <summary>
            /// Section names for individual windows; the string value, not the constant's name, is
            /// what the language file must contain.
            /// </summary>
            public const string LadForm = "LadForm";
            public const string PrjTreeForm = "PrjTreeForm";
            public const string InivRegValForm = "InitRegValForm";
            public const string FuncBlockForm = "FuncBlockForm";
        }

        /// <summary>
        /// 按键名读语言文件的字符串
        /// </summary>
        public static class MultiLanguageString
        {
            /// <summary>
            /// Key under the MultiLanguageString section, read through
            /// MultiLanguageConvert.GetStringForm.
            /// </summary>
            public const string Line_s2s_ConvertFaile_Content = "Line_s2s_ConvertFaile_Content";
        }

        public static class MultiLanguageConvert
        {
            /// <summary>
            /// Reads the key from the MultiLanguageString section on every call with no cache, so
            /// repeated calls go back to the reader each time.
            /// </summary>
            public static string GetStringForm(string key)
            {
                return iniReader.ReadLangStrValue("MultiLanguageString", key);
            }
        }

        public struct LangSACPanoStruct
        {
            /// <summary>
            /// A null cache means the key has not been read yet; if the reader itself yields null,
            /// the property reads again on every access.
            /// </summary>
            private string titleCache, paraEditCache, waveCache, dummyStepCache;

            /// <summary>
            /// Each property uses ??: the first access of Title reads key Title in section SACPano
            /// and stores it, and a second access returns the stored string.
            /// </summary>
            public string Title => titleCache ?? (titleCache = iniReader.ReadLangStrValue("SACPano", "Title"));
            public string ParaEdit => paraEditCache ?? (paraEditCache = iniReader.ReadLangStrValue("SACPano", "ParaEdit"));
            public string Wave => waveCache ?? (waveCache = iniReader.ReadLangStrValue("SACPano", "Wave"));
            public string DummyStep => dummyStepCache ?? (dummyStepCache = iniReader.ReadLangStrValue("SACPano", "DummyStep"));
        }

        /// <summary>
        /// Same lazy pattern for section RegInitializationForm, with two keys.
        /// </summary>
        public struct LangRegInitializationFormStruct
        {
            private string boolLabelTextCache, regLabelTextCache;

            public string BoolLabelText => boolLabelTextCache ?? (boolLabelTextCache = iniReader.ReadLangStrValue("RegInitializationForm", "BoolLabelText"));
            public string RegLabelText => regLabelTextCache ?? (regLabelTextCache = iniReader.ReadLangStrValue("RegInitializationForm", "RegLabelText"));
        }

        /// <summary>
        /// Holds a single lazily read key, ProjectOutput, from section Lang.
        /// </summary>
        public struct LangStruct
        {
            private string projectOutputCache;

            public string ProjectOutput => projectOutputCache ?? (projectOutputCache = iniReader.ReadLangStrValue("Lang", "ProjectOutput"));
        }

        public struct LangDeviceDefStruct
        {
            /// <summary>
            /// One cache field per property below. Each property both tests and fills its own
            /// field, so adding a key means adding a field and a property together.
            /// </summary>
            private string allIPDeviceCache, allTBoxCache, hmiScadaCache, moduleCache, plcCache, screenCache,
                tboxPlcScreenCache, tboxMasterCache, tboxSlaveCache, xcpSoftwareCache;

            public string AllIPDevice => allIPDeviceCache ?? (allIPDeviceCache = iniReader.ReadLangStrValue("DeviceDef", "AllIPDevice"));
            public string AllTBox => allTBoxCache ?? (allTBoxCache = iniReader.ReadLangStrValue("DeviceDef", "AllTBox"));
            public string HMI_SCADA => hmiScadaCache ?? (hmiScadaCache = iniReader.ReadLangStrValue("DeviceDef", "HMI_SCADA"));
            public string Module => moduleCache ?? (moduleCache = iniReader.ReadLangStrValue("DeviceDef", "Module"));
            public string PLC => plcCache ?? (plcCache = iniReader.ReadLangStrValue("DeviceDef", "PLC"));
            public string Screen => screenCache ?? (screenCache = iniReader.ReadLangStrValue("DeviceDef", "Screen"));
            public string TBOX_PLC_Screen => tboxPlcScreenCache ?? (tboxPlcScreenCache = iniReader.ReadLangStrValue("DeviceDef", "TBOX_PLC_Screen"));
            public string TBox_Master => tboxMasterCache ?? (tboxMasterCache = iniReader.ReadLangStrValue("DeviceDef", "TBox_Master"));
            public string TBox_Slave => tboxSlaveCache ?? (tboxSlaveCache = iniReader.ReadLangStrValue("DeviceDef", "TBox_Slave"));
            public string XCPSoftware => xcpSoftwareCache ?? (xcpSoftwareCache = iniReader.ReadLangStrValue("DeviceDef", "XCPSoftware"));
        }

        /// <summary>
        /// Lazy texts for section PlcLang, read the same way as the structs above.
        /// </summary>
        public struct PlcLangStruct
        {
            private string ladIndexOfRangeErrCache, ladRowOrColCache;

            public string LadIndexOfRangeErr => ladIndexOfRangeErrCache ?? (ladIndexOfRangeErrCache = iniReader.ReadLangStrValue("PlcLang", "LadIndexOfRangeErr"));
            public string LadRowOrCol => ladRowOrColCache ?? (ladRowOrColCache = iniReader.ReadLangStrValue("PlcLang", "LadRowOrCol"));
        }
    }

    /// <summary>
    /// 功能块窗体的语言对象
    /// </summary>
    public static class LangRes
    {
        /// <summary>
        /// Held as a static field of a nested MultiLanguage struct type, in the same way as the
        /// fields at the top of that class.
        /// </summary>
        public static MultiLanguage.LangEditFuncBlockInfoFormStruct LangEditFuncBlockInfoForm;
    }

    public static class MultiLanguage_v2
    {
        public static MultiLanguage.ConfigRemoteFormStruct ConfigRemote;
    }
}

namespace LorsaTix.MainForm
{
    /// <summary>
    /// 语言文件的节名与键名
    /// </summary>
    public static class GlobSup
    {
        /// <summary>
        /// Section names for PLC-related windows; the values, not the identifiers, must match the
        /// language file.
        /// </summary>
        public static class FormName
        {
            public const string SPLCProject = "PLCProject";
            public const string SPLC = "PLC";
            public const string SLadNodeProperty = "LadNodeProperty";
            public const string SRegisterMonitor = "RegisterMonitor";
            public const string STBOX_DEV = "TBOX_DEV";
        }

        /// <summary>
        /// Members take the default ordinal values 0 to 14 in declared order, so inserting or
        /// reordering members changes any stored or compared numeric value.
        /// </summary>
        public enum BasePLCType
        {
            AB, Double, Single, Phase16, Phase32, ExactTime, MsHold, MsNoHold, MsHold100ms, MsNoHold100ms, SsHold, SsNoHold,
            ClearHoldMem, DataMonitor, FreeMonitor
        }
    }
}

namespace Language
{
    /// <summary>
    /// 时钟窗体的字体与星期名，从语言文件读出
    /// </summary>
    public static class Ly
    {
        /// <summary>
        /// Both the section read from the language file and the only key placed in the dictionary.
        /// </summary>
        public const string KEY_ClockInfoForm = "ClockInfoForm";

        /// <summary>
        /// Built on first access and returned as the same dictionary afterwards; callers look up
        /// the array under KEY_ClockInfoForm.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string[]> LanguageInfo
        {
            get
            {
                if (languageInfo == null)
                {
                    languageInfo = new System.Collections.Generic.Dictionary<string, string[]>();
                    // Opens its own reader on MultiLanguage.IniFilePath with IniClass.Coding
                    // rather than using the shared iniReader.
                    ELSAREL.LorsaTix.Common.IniClass ini = new ELSAREL.LorsaTix.Common.IniClass(ELSAREL.LorsaTix.Common.MultiLanguage.IniFilePath, ELSAREL.LorsaTix.Common.IniClass.Coding);
                    // Reads keys Text0 through Text15, so texts[i] holds key "Text" + i; for
                    // example, texts[3] comes from Text3.
                    string[] texts = new string[16];
                    for (int i = 0; i < texts.Length; i++)
                        texts[i] = ini.ReadLangStrValue(KEY_ClockInfoForm, "Text" + i);
                    // The null check above lets this block run only while the field is unset, so
                    // Add sees the key once; a second Add with the same key would throw.
                    languageInfo.Add(KEY_ClockInfoForm, texts);
                }
                return languageInfo;
            }
        }
        /// <summary>
        /// Backing field; null until the getter first runs.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string[]> languageInfo;
    }
}
