/*
 * Supplies localized text for several editing, monitoring, about and IP-device forms, with one
 * nested struct per form whose read-only properties pull strings from the language INI data
 * through iniReader.ReadLangStrValue. Each getter gets both its section and its key by passing
 * numeric ids to ActivationGuard.GetProtectedString, then stores the result in a private field so
 * later reads skip the lookup. Within one struct every property passes the same section id and
 * differs only in the key id. The getters write to fields of a struct, so the cache lives in
 * whichever copy is being read. An instance reached through a readonly field, a property or a
 * by-value parameter is a copy, so it drops its cache after each access and repeats the lookup.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Resources2;

namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public  partial struct LangRegMonitorFormStruct
        {
            /// <summary>
            /// The getter tests its cache field for null, not for empty, so if ReadLangStrValue
            /// returns null the lookup is retried on every access instead of being stored.
            /// </summary>
            public string RegMonitorWhenStop { get { if (cachedRegMonitorWhenStop == null) cachedRegMonitorWhenStop = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(20984), ActivationGuard.GetProtectedString(39662)); return cachedRegMonitorWhenStop; } }
			
			/// <summary>
			/// Passes the same section id as RegMonitorWhenStop, and only the key id changes;
			/// moving this string to another section means changing the first argument.
			/// </summary>
			public string InputValErr { get { if (cachedInputValErr == null) cachedInputValErr = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(20984), ActivationGuard.GetProtectedString(39702)); return cachedInputValErr; } }
			
			/// <summary>
			/// The name is lowercase, unlike its neighbours, but it is public, so renaming it
			/// changes what other code must reference.
			/// </summary>
			public string hint { get { if (cachedHint == null) cachedHint = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(20984), ActivationGuard.GetProtectedString(31336)); return cachedHint; } }
			
			public string RegMonitor { get { if (cachedRegMonitor == null) cachedRegMonitor = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(20984), ActivationGuard.GetProtectedString(39728)); return cachedRegMonitor; } }
			
			/// <summary>
			/// The first read costs two protected-string lookups and one INI read; later reads on
			/// the same struct copy return the stored field with no lookup.
			/// </summary>
			public string StartAddress { get { if (cachedStartAddress == null) cachedStartAddress = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(20984), ActivationGuard.GetProtectedString(39752)); return cachedStartAddress; } }
			
        }
		
        /// <summary>
        /// Holds the one localized string for this form, read from a section id of its own that
        /// differs from the register-monitor struct's.
        /// </summary>
        public  struct LangSetPLCCommentFormStruct
        {
            /// <summary>
            /// Stays null until Record is first read on this copy of the struct.
            /// </summary>
            string cachedRecord;
            
public string Record { get { if (cachedRecord == null) cachedRecord = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(8806), ActivationGuard.GetProtectedString(38692)); return cachedRecord; } }
			
        }
		
        /// <summary>
        /// Holds three strings for the register-usage form, all read from one section and cached
        /// per instance.
        /// </summary>
        public  struct LangUsedRegFormStruct
        {
            string cachedUsedReg;
			/// <summary>
			/// The leading-underscore name differs from its neighbours, but the field is used the
			/// same way, as the lazy cache behind Comment.
			/// </summary>
			string _Comment;
			string cachedUsageCount;
            public string UsedReg { get { if (cachedUsedReg == null) cachedUsedReg = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39780), ActivationGuard.GetProtectedString(38742)); return cachedUsedReg; } }
			
			public string Comment { get { if (_Comment == null) _Comment = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39780), ActivationGuard.GetProtectedString(32816)); return _Comment; } }
			
			public string UsageCount { get { if (cachedUsageCount == null) cachedUsageCount = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39780), ActivationGuard.GetProtectedString(39806)); return cachedUsageCount; } }
			
        }
		
        /// <summary>
        /// Holds the about-form text: six cached strings, one per property, all read from a single
        /// section id.
        /// </summary>
        public  struct LangAboutFormStruct
        {
            /// <summary>
            /// Each field backs the property with the matching name and stays null until that
            /// property's first read.
            /// </summary>
            string cachedVersion;
			string cachedAbout;
			string cachedProductName;
			string cachedCopyright;
			string cachedCompanyName;
			string cachedDescription;
            public string Version { get { if (cachedVersion == null) cachedVersion = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39830), ActivationGuard.GetProtectedString(39852)); return cachedVersion; } }
			
			public string About { get { if (cachedAbout == null) cachedAbout = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39830), ActivationGuard.GetProtectedString(39870)); return cachedAbout; } }
			
			public string ProductName { get { if (cachedProductName == null) cachedProductName = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39830), ActivationGuard.GetProtectedString(39884)); return cachedProductName; } }
			
			public string Copyright { get { if (cachedCopyright == null) cachedCopyright = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39830), ActivationGuard.GetProtectedString(39910)); return cachedCopyright; } }
			
			public string CompanyName { get { if (cachedCompanyName == null) cachedCompanyName = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39830), ActivationGuard.GetProtectedString(39932)); return cachedCompanyName; } }
			
			public string Description { get { if (cachedDescription == null) cachedDescription = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(39830), ActivationGuard.GetProtectedString(39958)); return cachedDescription; } }
			
        }
		
        /// <summary>
        /// Holds the strings for the free-monitor editing form; every property passes the same
        /// section id as its first argument.
        /// </summary>
        public  struct LangEditFreeMoniFormStruct
        {
            /// <summary>
            /// Backs _50032 with the same null-until-read caching as the other fields in this
            /// struct.
            /// </summary>
            private string cache50032;
            /// <summary>
            /// Every other getter in this file passes its key through GetProtectedString, but this
            /// one passes the plain literal "_50032" and names iniReader through MultiLanguage; the
            /// section id still matches the rest of the struct.
            /// </summary>
            public string _50032 { get { if (cache50032 == null) cache50032 = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), "_50032"); return cache50032; } }
            string cachedNum;
			string cachedMonitorBit;
			string cachedMonitorNumNeedNum;
			string cachedInputErr;
			string cachedNoSign;
			string cachedBin;
			string cachedDec;
			string cachedHex;
            /// <summary>
            /// Follows the struct's pattern: the section id stays fixed and the key id selects the
            /// entry, and a value read once is kept in cachedNum.
            /// </summary>
            public string Num { get { if (cachedNum == null) cachedNum = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), ActivationGuard.GetProtectedString(34370)); return cachedNum; } }
			
			public string MonitorBit { get { if (cachedMonitorBit == null) cachedMonitorBit = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), ActivationGuard.GetProtectedString(39984)); return cachedMonitorBit; } }
			
			public string MonitorNumNeedNum { get { if (cachedMonitorNumNeedNum == null) cachedMonitorNumNeedNum = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), ActivationGuard.GetProtectedString(40008)); return cachedMonitorNumNeedNum; } }
			
			public string InputErr { get { if (cachedInputErr == null) cachedInputErr = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), ActivationGuard.GetProtectedString(31368)); return cachedInputErr; } }
			
			public string NoSign { get { if (cachedNoSign == null) cachedNoSign = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), ActivationGuard.GetProtectedString(37300)); return cachedNoSign; } }
			
			public string Bin { get { if (cachedBin == null) cachedBin = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), ActivationGuard.GetProtectedString(37338)); return cachedBin; } }
			
			public string Dec { get { if (cachedDec == null) cachedDec = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), ActivationGuard.GetProtectedString(37348)); return cachedDec; } }
			
			public string Hex { get { if (cachedHex == null) cachedHex = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7674), ActivationGuard.GetProtectedString(37358)); return cachedHex; } }
			
        }
		
        /// <summary>
        /// Holds the strings for the function-block info form; all six properties read from one
        /// section id and cache into the fields that follow.
        /// </summary>
        public  struct LangEditFuncBlockInfoFormStruct
        {
            string cachedErr;
			string cachedAsk;
			string cachedIsReplaceFile;
			string cachedHintWhenSameName;
			string cachedHintFuncBName;
			string cachedFuncNameCantBlank;
            
/// <summary>
/// If ReadLangStrValue yields null, the field stays null and the same two protected-string lookups
/// and INI read run again on the next access.
/// </summary>
public string Err { get { if (cachedErr == null) cachedErr = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(9480), ActivationGuard.GetProtectedString(31358)); return cachedErr; } }
			
			public string Ask { get { if (cachedAsk == null) cachedAsk = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(9480), ActivationGuard.GetProtectedString(31348)); return cachedAsk; } }
			
			public string IsReplaceFile { get { if (cachedIsReplaceFile == null) cachedIsReplaceFile = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(9480), ActivationGuard.GetProtectedString(40046)); return cachedIsReplaceFile; } }
			
			public string HintWhenSameName { get { if (cachedHintWhenSameName == null) cachedHintWhenSameName = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(9480), ActivationGuard.GetProtectedString(40076)); return cachedHintWhenSameName; } }
			
			public string HintFuncBName { get { if (cachedHintFuncBName == null) cachedHintFuncBName = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(9480), ActivationGuard.GetProtectedString(40112)); return cachedHintFuncBName; } }
			
			public string FuncNameCantBlank { get { if (cachedFuncNameCantBlank == null) cachedFuncNameCantBlank = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(9480), ActivationGuard.GetProtectedString(40142)); return cachedFuncNameCantBlank; } }
			
        }
		
        /// <summary>
        /// Holds the range-related texts for the register initial-value form, all read from one
        /// section id.
        /// </summary>
        public  struct LangEditInitRegRangeFormStruct
        {
            /// <summary>
            /// Backs Range. Its underscore name differs from the other fields, but the caching rule
            /// is the same.
            /// </summary>
            string _Range;
			string cachedOverflowRange;
			string cachedEditRegInitValRange;
			string cachedAddRegInitValRange;
            public string Range { get { if (_Range == null) _Range = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7348), ActivationGuard.GetProtectedString(40180)); return _Range; } }
			
			public string OverflowRange { get { if (cachedOverflowRange == null) cachedOverflowRange = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7348), ActivationGuard.GetProtectedString(40194)); return cachedOverflowRange; } }
			
			public string EditRegInitValRange { get { if (cachedEditRegInitValRange == null) cachedEditRegInitValRange = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7348), ActivationGuard.GetProtectedString(40224)); return cachedEditRegInitValRange; } }
			
			public string AddRegInitValRange { get { if (cachedAddRegInitValRange == null) cachedAddRegInitValRange = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(7348), ActivationGuard.GetProtectedString(40266)); return cachedAddRegInitValRange; } }
			
        }
		
        public  partial struct LangEditIPDeviceFormStruct
        {
            /// <summary>
            /// Each field here caches one localized string for this form and stays null until the
            /// getter that uses it first runs.
            /// </summary>
            string cachedDeviceType;
			string cachedTBOXDefaultNeedEdit;
			string cachedTBOXDefault;
			string cachedIPDevCantFindInNetwork;
			string cachedWriteIPDevSuccess;
			string cachedWriteIPDevFailure;
			string cachedUseAddrWhenIPDevExist;
			string cachedNoExistIPDev;
			string cachedAddr;
			string _RecNum;
			string cachedStationIPRecNum;
			string cachedStationNeedNum;
			string cachedStationRange;
			string existStationCache;
			string inputModeShieldTblErrCache;
			string mainShieldTblInputErrCache;
			string station_IPTblInputErrCache;
			string sendDelayTimeErrCache;
			string mainModeProtocalSelErrCache;
			string comportProtocalSelErrCache;
			string checkSelErrCache;
			string stopBitSelErrCache;
			string dataBitSelErrCache;
			string baudrateSelErrCache;
			string pswLenCache;
			string userNameLenCache;
			string server2PortInputErrCache;
			string server1PortInputErrCache;
			string portInputErrCache;
			string dnsInputErrCache;
			string gateWayInputErrCache;
			string maskInputErrCache;
			string server2IPInputErrCache;
			string server1IPInputErrCache;
			string ipInputErrCache;
			string readDevInfoSuccessCache;
			string useThisAddrReadCache;
			string cantReadInfoFromDefaultAddrCache;
			string fromAddrCache;
			string stationNumCache;
			string otherProtocalCache;
			string modbusProtocalCache;
			string evenCache;
			string oddCache;
			string noneCache;
			string bitCache;
            /// <summary>
            /// Every IP-device getter passes this same section id first; reading any one of them
            /// fills only its own field and leaves the others null.
            /// </summary>
            public string DeviceType { get { if (cachedDeviceType == null) cachedDeviceType = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40342)); return cachedDeviceType; } }
			
			public string TBOXDefaultNeedEdit { get { if (cachedTBOXDefaultNeedEdit == null) cachedTBOXDefaultNeedEdit = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40366)); return cachedTBOXDefaultNeedEdit; } }
			
			public string TBOXDefault { get { if (cachedTBOXDefault == null) cachedTBOXDefault = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40408)); return cachedTBOXDefault; } }
			
			public string IPDevCantFindInNetwork { get { if (cachedIPDevCantFindInNetwork == null) cachedIPDevCantFindInNetwork = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40434)); return cachedIPDevCantFindInNetwork; } }
			
			public string WriteIPDevSuccess { get { if (cachedWriteIPDevSuccess == null) cachedWriteIPDevSuccess = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40482)); return cachedWriteIPDevSuccess; } }
			
			public string WriteIPDevFailure { get { if (cachedWriteIPDevFailure == null) cachedWriteIPDevFailure = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40520)); return cachedWriteIPDevFailure; } }
			
			public string UseAddrWhenIPDevExist { get { if (cachedUseAddrWhenIPDevExist == null) cachedUseAddrWhenIPDevExist = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40558)); return cachedUseAddrWhenIPDevExist; } }
			
			public string NoExistIPDev { get { if (cachedNoExistIPDev == null) cachedNoExistIPDev = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40604)); return cachedNoExistIPDev; } }
			
			public string Addr { get { if (cachedAddr == null) cachedAddr = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40632)); return cachedAddr; } }
			
			/// <summary>
			/// Its cache field has an underscore name, while Station_IPRecNum below uses
			/// cachedStationIPRecNum; keep each property paired with its own field, or the two
			/// would return each other's text.
			/// </summary>
			public string RecNum { get { if (_RecNum == null) _RecNum = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40644)); return _RecNum; } }
			
			public string Station_IPRecNum { get { if (cachedStationIPRecNum == null) cachedStationIPRecNum = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40660)); return cachedStationIPRecNum; } }
			
			public string StationNeedNum { get { if (cachedStationNeedNum == null) cachedStationNeedNum = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40696)); return cachedStationNeedNum; } }
			
			/// <summary>
			/// Once read, the value is kept for the life of this struct copy. A later change to the
			/// language data is not picked up here unless the field is cleared or the struct is
			/// replaced.
			/// </summary>
			public string StationRange { get { if (cachedStationRange == null) cachedStationRange = iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(40306), ActivationGuard.GetProtectedString(40728)); return cachedStationRange; } }
			
        }
    }

}
