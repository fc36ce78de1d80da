/*
 * Supplies the interface text for several configuration and error forms by reading each string
 * from the language INI source through the shared MultiLanguage.iniReader. Each nested struct
 * groups the strings of one INI section, and each property pairs with a private cache field. On
 * first access the property calls ReadLangStrValue with a fixed section name and a key spelled
 * like the property, stores the result, and returns the stored string on later accesses. No call
 * order is needed, since each string is read only when first asked for. Because the caches are
 * struct fields, every copy of a struct keeps its own cache.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        // LangConfigPLCSerialForm
        public partial struct LangConfigPLCSerialFormStruct
        {
            /// <summary>
            /// Each cache field stays null until its property is first read, so null means "not
            /// fetched yet" rather than "no text".
            /// </summary>
            private string modusCHGSCache;
            private string timeouteCache;
            private string quitCMCache;
            /// <summary>
            /// The lookup is skipped once the field is non-null; if the reader itself returns null,
            /// nothing is stored and the next access reads the INI again.
            /// </summary>
            public string ModusCHGS { get { if (modusCHGSCache == null) modusCHGSCache = MultiLanguage.iniReader.ReadLangStrValue(("ConfigPLCSerialForm"), "ModusCHGS"); return modusCHGSCache; } }
            /// <summary>
            /// The key "Timeoute" is matched exactly against the INI entry, so renaming the
            /// property does not change which text is loaded; only editing this string does.
            /// </summary>
            public string Timeoute { get { if (timeouteCache == null) timeouteCache = MultiLanguage.iniReader.ReadLangStrValue(("ConfigPLCSerialForm"), "Timeoute"); return timeouteCache; } }
            public string QuitCM { get { if (quitCMCache == null) quitCMCache = MultiLanguage.iniReader.ReadLangStrValue(("ConfigPLCSerialForm"), "QuitCM"); return quitCMCache; } }
            /// <summary>
            /// Backs FX2NSlave below; it sits after the one-line properties but works the same way
            /// as the fields above.
            /// </summary>
            private string fx2nSlaveCache;
            public string Master
            {
                get
                {
                    // Unqualified iniReader resolves to the same static MultiLanguage.iniReader
                    // used above, because a nested struct can reach its enclosing class's static
                    // members directly.
                    if (masterCache == null) masterCache = iniReader.ReadLangStrValue(("ConfigPLCSerialForm"), ("Master"));
                    return masterCache;
                }
            }

            public string Slave
            {
                get
                {
                    // The value comes from the same "ConfigPLCSerialForm" section as Master, with
                    // the key "Slave".
                    if (slaveCache == null) slaveCache = iniReader.ReadLangStrValue(("ConfigPLCSerialForm"), ("Slave"));
                    return slaveCache;
                }
            }

            public string FX2NSlave
            {
                get
                {
                    // The lookup key is "FX2NSlave" with an uppercase N, while the field is named
                    // fx2nSlaveCache; only the key string decides which INI entry is read.
                    if (fx2nSlaveCache == null) fx2nSlaveCache = iniReader.ReadLangStrValue(("ConfigPLCSerialForm"), ("FX2NSlave"));
                    return fx2nSlaveCache;
                }
            }

            public string FailConnectPLC
            {
                get
                {
                    // The text is fetched on its first use, so a missing entry in the section only
                    // shows when this property is read.
                    if (failConnectPlcCache == null) failConnectPlcCache = iniReader.ReadLangStrValue(("ConfigPLCSerialForm"), ("FailConnectPLC"));
                    return failConnectPlcCache;
                }
            }

            public string ReadFail
            {
                get
                {
                    // Same cached-lookup pattern under key "ReadFail"; a second access returns the
                    // stored string without touching the reader.
                    if (readFailCache == null) readFailCache = iniReader.ReadLangStrValue(("ConfigPLCSerialForm"), ("ReadFail"));
                    return readFailCache;
                }
            }
        }

        // LangConfigPswForm
        public struct LangConfigPswFormStruct
        {
            /// <summary>
            /// These three caches belong to the "ConfigPswForm" section, which, like
            /// "ConfigPLCSerialForm", has no "Lang" prefix, unlike the section names used further
            /// down.
            /// </summary>
            private string errCache;
            private string input2PswErrCache;
            private string pswLengthCache;

            public string Err
            {
                get
                {
                    // The first read stores the text for key "Err"; later reads return that stored
                    // copy even if the INI source changes in the meantime.
                    if (errCache == null) errCache = iniReader.ReadLangStrValue(("ConfigPswForm"), ("Err"));
                    return errCache;
                }
            }

            public string Input2PswErr
            {
                get
                {
                    // The key "Input2PswErr" must match the INI entry exactly, including the digit
                    // and capitals.
                    if (input2PswErrCache == null) input2PswErrCache = iniReader.ReadLangStrValue(("ConfigPswForm"), ("Input2PswErr"));
                    return input2PswErrCache;
                }
            }

            public string PswLength
            {
                get
                {
                    // Same lazy pattern; the property returns whatever string the reader yields
                    // for "PswLength", with no formatting applied here.
                    if (pswLengthCache == null) pswLengthCache = iniReader.ReadLangStrValue(("ConfigPswForm"), ("PswLength"));
                    return pswLengthCache;
                }
            }
        }

        // LangPLCConfigBaseForm
        public struct LangPLCConfigBaseFormStruct
        {
            /// <summary>
            /// Every property of this struct reads from the "LangPLCConfigBaseForm" section, whose
            /// name carries the "Lang" prefix, so a maintainer adding keys must put them under that
            /// exact section name.
            /// </summary>
            private string bDCache;
            private string cANCache;
            private string iOCache;
            /// <summary>
            /// The one-line form behaves exactly like the expanded getters below: it checks the
            /// cache, reads once, then returns the cached value.
            /// </summary>
            public string BD { get { if (bDCache == null) bDCache = MultiLanguage.iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), "BD"); return bDCache; } }
            public string CAN { get { if (cANCache == null) cANCache = MultiLanguage.iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), "CAN"); return cANCache; } }
            public string IO { get { if (iOCache == null) iOCache = MultiLanguage.iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), "IO"); return iOCache; } }
            /// <summary>
            /// One cache field per property declared below, in roughly the same order; each is
            /// filled independently on that property's first read.
            /// </summary>
            private string readModuleErrCache;
            private string readIoErrCache;
            private string readHoldMemErrCache;
            private string readCanErrCache;
            private string readBdErrCache;
            private string readComPortErrCache;
            private string offlineCantReadCache;
            private string writeModuleErrCache;
            private string writeIoErrCache;
            private string writeHoldMemErrCache;
            private string writeCanErrCache;
            private string writeBdErrCache;
            private string writeComPortErrCache;
            private string offlineCantWriteCache;
            private string noCache;
            private string filterCache;
            private string elecCache;
            private string voltageCache;
            private string setCache;
            private string plcConfigCache;
            private string moduleCache;
            private string holdMemCache;
            private string comPortCache;
            private string pswCache;
            private string infoReportingCache;
            private string wifiModuleCache;
            private string ethernetCache;

            public string ReadModuleErr
            {
                get
                {
                    // Read-error texts (module, IO, hold memory, CAN, BD, COM port) each use their
                    // own key, so each can be translated separately.
                    if (readModuleErrCache == null) readModuleErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("ReadModuleErr"));
                    return readModuleErrCache;
                }
            }

            public string ReadIOErr
            {
                get
                {
                    if (readIoErrCache == null) readIoErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("ReadIOErr"));
                    return readIoErrCache;
                }
            }

            public string ReadHoldMemErr
            {
                get
                {
                    if (readHoldMemErrCache == null) readHoldMemErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("ReadHoldMemErr"));
                    return readHoldMemErrCache;
                }
            }

            public string ReadCANErr
            {
                get
                {
                    // The key is "ReadCANErr" in capitals while the field is readCanErrCache;
                    // lookup uses only the key string.
                    if (readCanErrCache == null) readCanErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("ReadCANErr"));
                    return readCanErrCache;
                }
            }

            public string ReadBDErr
            {
                get
                {
                    if (readBdErrCache == null) readBdErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("ReadBDErr"));
                    return readBdErrCache;
                }
            }

            public string ReadComPortErr
            {
                get
                {
                    // Like the other read-error strings, this one is fetched only when it is first
                    // shown, not when the struct is created.
                    if (readComPortErrCache == null) readComPortErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("ReadComPortErr"));
                    return readComPortErrCache;
                }
            }

            public string OfflineCantRead
            {
                get
                {
                    // The offline message has its own key and cache, separate from the per-area
                    // read errors above.
                    if (offlineCantReadCache == null) offlineCantReadCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("OfflineCantRead"));
                    return offlineCantReadCache;
                }
            }

            public string WriteModuleErr
            {
                get
                {
                    // The write-error texts mirror the read-error set one for one, each under its
                    // own "Write…Err" key in the same section.
                    if (writeModuleErrCache == null) writeModuleErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("WriteModuleErr"));
                    return writeModuleErrCache;
                }
            }

            public string WriteIOErr
            {
                get
                {
                    if (writeIoErrCache == null) writeIoErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("WriteIOErr"));
                    return writeIoErrCache;
                }
            }

            public string WriteHoldMemErr
            {
                get
                {
                    if (writeHoldMemErrCache == null) writeHoldMemErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("WriteHoldMemErr"));
                    return writeHoldMemErrCache;
                }
            }

            public string WriteCANErr
            {
                get
                {
                    // Same cached lookup under "WriteCANErr"; the field name's lowercase "Can" has
                    // no effect on the key.
                    if (writeCanErrCache == null) writeCanErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("WriteCANErr"));
                    return writeCanErrCache;
                }
            }

            public string WriteBDErr
            {
                get
                {
                    if (writeBdErrCache == null) writeBdErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("WriteBDErr"));
                    return writeBdErrCache;
                }
            }

            public string WriteComPortErr
            {
                get
                {
                    if (writeComPortErrCache == null) writeComPortErrCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("WriteComPortErr"));
                    return writeComPortErrCache;
                }
            }

            public string OfflineCantWrite
            {
                get
                {
                    // Pairs with OfflineCantRead but is cached separately, so reading one does not
                    // fill the other.
                    if (offlineCantWriteCache == null) offlineCantWriteCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("OfflineCantWrite"));
                    return offlineCantWriteCache;
                }
            }

            public string No
            {
                get
                {
                    // Even a short label like this goes through the INI reader once and is then
                    // held in noCache for later accesses.
                    if (noCache == null) noCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("No"));
                    return noCache;
                }
            }

            public string Filter
            {
                get
                {
                    if (filterCache == null) filterCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("Filter"));
                    return filterCache;
                }
            }

            public string Elec
            {
                get
                {
                    // Reads key "Elec" exactly as written; the property name is used verbatim as
                    // the key.
                    if (elecCache == null) elecCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("Elec"));
                    return elecCache;
                }
            }

            public string Voltage
            {
                get
                {
                    if (voltageCache == null) voltageCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("Voltage"));
                    return voltageCache;
                }
            }

            public string Set
            {
                get
                {
                    // Fetched once and then reused; a null result would make each later access
                    // query the reader again.
                    if (setCache == null) setCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("Set"));
                    return setCache;
                }
            }

            public string PLCConfig
            {
                get
                {
                    // The key "PLCConfig" is case-matched against the INI entry in the
                    // "LangPLCConfigBaseForm" section.
                    if (plcConfigCache == null) plcConfigCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("PLCConfig"));
                    return plcConfigCache;
                }
            }

            public string Module
            {
                get
                {
                    if (moduleCache == null) moduleCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("Module"));
                    return moduleCache;
                }
            }

            public string HoldMem
            {
                get
                {
                    // Same lazy pattern as the rest: check holdMemCache, read "HoldMem" if it is
                    // null, return the field.
                    if (holdMemCache == null) holdMemCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("HoldMem"));
                    return holdMemCache;
                }
            }

            public string ComPort
            {
                get
                {
                    if (comPortCache == null) comPortCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("ComPort"));
                    return comPortCache;
                }
            }

            public string Psw
            {
                get
                {
                    // Cached the same way under key "Psw" in this struct's section, which differs
                    // from the "ConfigPswForm" section used by the password struct above.
                    if (pswCache == null) pswCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("Psw"));
                    return pswCache;
                }
            }

            public string InfoReporting
            {
                get
                {
                    if (infoReportingCache == null) infoReportingCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("InfoReporting"));
                    return infoReportingCache;
                }
            }

            public string WifiModule
            {
                get
                {
                    // The key "WifiModule" is looked up only on the first access to this property.
                    if (wifiModuleCache == null) wifiModuleCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("WifiModule"));
                    return wifiModuleCache;
                }
            }

            public string Ethernet
            {
                get
                {
                    // Last string of this struct; it follows the same cache-then-return pattern as
                    // every property above.
                    if (ethernetCache == null) ethernetCache = iniReader.ReadLangStrValue(("LangPLCConfigBaseForm"), ("Ethernet"));
                    return ethernetCache;
                }
            }
        }

        // LangSetComPortForm
        public struct LangSetComPortFormStruct
        {
            /// <summary>
            /// The single cache for this struct; the text is read from the "LangSetComPortForm"
            /// section.
            /// </summary>
            private string connectPlcSuccCache;

            public string ConnectPLCSucc
            {
                get
                {
                    // Reads key "ConnectPLCSucc" once per struct instance and keeps it for later
                    // calls on that same instance.
                    if (connectPlcSuccCache == null) connectPlcSuccCache = iniReader.ReadLangStrValue(("LangSetComPortForm"), ("ConnectPLCSucc"));
                    return connectPlcSuccCache;
                }
            }
        }

        // LangErrInfoForm
        public partial struct LangErrInfoFormStruct
        {
            /// <summary>
            /// Cache fields for the error-text properties of the "LangErrInfoForm" section; each is
            /// filled only when its matching property is first read.
            /// </summary>
            private string cfgItemNumErrCache;
            private string dataOverflowCache;
            private string errAlarmCache;
            private string busErrCache;
            private string initErrCache;
            private string noErrCache;
            private string regOffsetOverflowCache;
            private string regOffsetOverRangeCache;
            private string writeReadFlashErrCache;
            private string execCodeCfgTblCheckErrCache;
            private string interCodeCheckErrCache;
            private string scanOverTimeCache;
            private string sqrtErrCache;
            private string bcdErrCache;
            private string enDeNumOverCache;
            private string mrstMsetErrCache;
            private string div0ErrCache;
            private string moduleNumCache;
            private string canCfgCheckErrCache;
            private string canCheckSelfErrCache;
            private string ssfdCheckErrCache;
            private string hwDogCache;
            private string forNextOverflowCache;
            private string offsetOverflowBitCache;
            private string offsetOverflowCache;
            private string ramErrCache;
            private string unmappedErr16Cache;
            private string noUserCodeCache;
            private string calcErrCache;
            private string moduleCommsErrCache;

            public string CfgItemNumErr
            {
                get
                {
                    // The first access reads "CfgItemNumErr" from the "LangErrInfoForm" section,
                    // and later accesses return the cached string.
                    if (cfgItemNumErrCache == null) cfgItemNumErrCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("CfgItemNumErr"));
                    return cfgItemNumErrCache;
                }
            }

            public string DataOverflow
            {
                get
                {
                    if (dataOverflowCache == null) dataOverflowCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("DataOverflow"));
                    return dataOverflowCache;
                }
            }

            public string ErrAlarm
            {
                get
                {
                    // Each error label has its own key, so translators can change one message
                    // without affecting the others.
                    if (errAlarmCache == null) errAlarmCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("ErrAlarm"));
                    return errAlarmCache;
                }
            }

            public string BusErr
            {
                get
                {
                    if (busErrCache == null) busErrCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("BusErr"));
                    return busErrCache;
                }
            }

            public string InitErr
            {
                get
                {
                    if (initErrCache == null) initErrCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("InitErr"));
                    return initErrCache;
                }
            }

            public string NoErr
            {
                get
                {
                    // Even the no-error text goes through the reader and cache, so it can be
                    // localized like the actual error messages.
                    if (noErrCache == null) noErrCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("NoErr"));
                    return noErrCache;
                }
            }

            public string RegOffsetOverflow
            {
                get
                {
                    if (regOffsetOverflowCache == null) regOffsetOverflowCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("RegOffsetOverflow"));
                    return regOffsetOverflowCache;
                }
            }

            public string RegOffsetOverRange
            {
                get
                {
                    // "RegOffsetOverRange" is a separate key from "RegOffsetOverflow" above, and
                    // each is cached independently.
                    if (regOffsetOverRangeCache == null) regOffsetOverRangeCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("RegOffsetOverRange"));
                    return regOffsetOverRangeCache;
                }
            }

            public string Write_ReadFlashErr
            {
                get
                {
                    // The key keeps its underscore, "Write_ReadFlashErr", while the field drops
                    // it; only the string literal has to match the INI file.
                    if (writeReadFlashErrCache == null) writeReadFlashErrCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("Write_ReadFlashErr"));
                    return writeReadFlashErrCache;
                }
            }

            public string ExecCode_CfgTblCheckErr
            {
                get
                {
                    // The underscored key "ExecCode_CfgTblCheckErr" must appear exactly this way
                    // in the INI section for the text to load.
                    if (execCodeCfgTblCheckErrCache == null) execCodeCfgTblCheckErrCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("ExecCode_CfgTblCheckErr"));
                    return execCodeCfgTblCheckErrCache;
                }
            }

            public string InterCodeCheckErr
            {
                get
                {
                    // Last string of this section; its value is read on first use and stored in
                    // interCodeCheckErrCache for all later reads on this instance.
                    if (interCodeCheckErrCache == null) interCodeCheckErrCache = iniReader.ReadLangStrValue(("LangErrInfoForm"), ("InterCodeCheckErr"));
                    return interCodeCheckErrCache;
                }
            }
        }
    }
}
