/*
 * Supplies the display text for several information and monitoring forms. Each string is read from
 * the language INI data through MultiLanguage.iniReader the first time it is asked for, then kept
 * in a cache field. Each nested struct maps to one INI section name, and each property passes that
 * section plus a key equal to its own name to ReadLangStrValue. A getter reads only while its
 * cache field is null, so a non-null result is kept for the life of that struct instance.
 * iniReader must be assigned before any property here is first read, because each getter
 * dereferences it on that first read.
 */
using System.Runtime.CompilerServices;
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangErrInfoFormStruct
        {
            /// <summary>
            /// Text for key ScanOverTime in section LangErrInfoForm, fetched on first access. The
            /// section name is written as a literal in every getter of this struct, so renaming the
            /// INI section means editing each getter.
            /// </summary>
            public string ScanOverTime
            {
                // NoInlining stops the JIT from inlining this getter into its callers, so each
                // access is a real call that can see the cache field; nearly every getter in this
                // file carries the same attribute.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    // The test is against null only, so only a null result from ReadLangStrValue
                    // causes another read on the next access. Any other string, whatever its
                    // content, is returned from then on without touching the reader.
                    if(scanOverTimeCache == null)
                    {
                        // The assignment writes a field of this struct instance. Because the
                        // struct is a value type, a copy taken before this line keeps its own null
                        // field and will do its own read later.
                        scanOverTimeCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "ScanOverTime");
                    }
                    return scanOverTimeCache;
                }
            }
            /// <summary>
            /// Uses the same read-once pattern with key SqrtErr; changing the key string here
            /// changes which INI entry the form shows, while the property name stays the public
            /// handle.
            /// </summary>
            public string SqrtErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    // No lock guards this check, so two threads that both see null will each call
                    // ReadLangStrValue, and the later assignment is the one kept.
                    if(sqrtErrCache == null)
                    {
                        sqrtErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "SqrtErr");
                    }
                    return sqrtErrCache;
                }
            }
            /// <summary>
            /// Key BCDErr under LangErrInfoForm; the key is matched to the INI entry exactly as
            /// written, including its capital letters.
            /// </summary>
            public string BCDErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    // When the INI lookup yields null, the field stays null and this branch runs
                    // again on every access, calling the reader each time.
                    if(bcdErrCache == null)
                    {
                        bcdErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "BCDErr");
                    }
                    return bcdErrCache;
                }
            }
            /// <summary>
            /// The key EN_DENumOver keeps its underscore, so the INI entry must carry the same
            /// underscore for the lookup to match.
            /// </summary>
            public string EN_DENumOver
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(enDeNumOverCache == null)
                    {
                        // The field name uses different casing from the key, but only the string
                        // literal decides which entry is read.
                        enDeNumOverCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "EN_DENumOver");
                    }
                    return enDeNumOverCache;
                }
            }
            /// <summary>
            /// Key MRST_MSETErr; like the other getters, this property has no setter, so callers
            /// cannot override the text from code and must change the INI data instead.
            /// </summary>
            public string MRST_MSETErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    // The first read per instance does the lookup; later reads on the same
                    // instance return the stored reference directly.
                    if(mrstMsetErrCache == null)
                    {
                        mrstMsetErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "MRST_MSETErr");
                    }
                    return mrstMsetErrCache;
                }
            }
            /// <summary>
            /// Key Div0Err in section LangErrInfoForm, read once and then served from div0ErrCache.
            /// </summary>
            public string Div0Err
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    // Each cache field starts null, the default for a string field in a struct,
                    // which is what makes the first access perform the lookup.
                    if(div0ErrCache == null)
                    {
                        div0ErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "Div0Err");
                    }
                    return div0ErrCache;
                }
            }
            /// <summary>
            /// Key ModuleNum, kept in moduleNumCache. It is fetched from the same section as the
            /// error texts even though its key does not end in Err.
            /// </summary>
            public string ModuleNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(moduleNumCache == null)
                    {
                        // Only section and key are passed to the reader; which language file
                        // supplies the value is decided inside iniReader, not here.
                        moduleNumCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "ModuleNum");
                    }
                    return moduleNumCache;
                }
            }
            /// <summary>
            /// Key CANCfgCheckErr; the lookup runs only when this property is first read, not when
            /// the struct is created.
            /// </summary>
            public string CANCfgCheckErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    // Once filled, canCfgCheckErrCache is never cleared by any code in this
                    // struct, so a later change to the INI data is not seen by this instance.
                    if(canCfgCheckErrCache == null)
                    {
                        canCfgCheckErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "CANCfgCheckErr");
                    }
                    return canCfgCheckErrCache;
                }
            }
            /// <summary>
            /// Key CANCheckSelfErr, resolved lazily into canCheckSelfErrCache by the same null test
            /// as its neighbours.
            /// </summary>
            public string CANCheckSelfErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(canCheckSelfErrCache == null)
                    {
                        canCheckSelfErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "CANCheckSelfErr");
                    }
                    return canCheckSelfErrCache;
                }
            }
            /// <summary>
            /// Key SSFDCheckErr under LangErrInfoForm; the reader is given the literal key, not the
            /// property name through reflection, so renaming the property alone does not change the
            /// lookup.
            /// </summary>
            public string SSFDCheckErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(ssfdCheckErrCache == null)
                    {
                        ssfdCheckErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "SSFDCheckErr");
                    }
                    return ssfdCheckErrCache;
                }
            }
            /// <summary>
            /// Key HWDog, read on demand and then returned from hwDogCache.
            /// </summary>
            public string HWDog
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(hwDogCache == null)
                    {
                        // A thrown exception from ReadLangStrValue propagates out of the getter
                        // and leaves hwDogCache null, so the next access tries again.
                        hwDogCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "HWDog");
                    }
                    return hwDogCache;
                }
            }
            /// <summary>
            /// The key For_NextOverflow contains an underscore that must match the INI entry
            /// exactly.
            /// </summary>
            public string For_NextOverflow
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(forNextOverflowCache == null)
                    {
                        forNextOverflowCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "For_NextOverflow");
                    }
                    return forNextOverflowCache;
                }
            }
            /// <summary>
            /// OffsetOverflowBit and the next property, OffsetOverflow, use separate keys and
            /// separate cache fields, so each is fetched and stored on its own.
            /// </summary>
            public string OffsetOverflowBit
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(offsetOverflowBitCache == null)
                    {
                        offsetOverflowBitCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "OffsetOverflowBit");
                    }
                    return offsetOverflowBitCache;
                }
            }
            /// <summary>
            /// Key OffsetOverflow; it shares the key prefix with OffsetOverflowBit, but each lookup
            /// is made with its own full key.
            /// </summary>
            public string OffsetOverflow
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(offsetOverflowCache == null)
                    {
                        offsetOverflowCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "OffsetOverflow");
                    }
                    return offsetOverflowCache;
                }
            }
            /// <summary>
            /// Key RamErr, cached in ramErrCache after the first non-null read.
            /// </summary>
            public string RamErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(ramErrCache == null)
                    {
                        ramErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "RamErr");
                    }
                    return ramErrCache;
                }
            }
            /// <summary>
            /// Reads key UserCodeErr, but stores the result in unmappedErr16Cache; any other code
            /// that uses that field shares this cached value.
            /// </summary>
            public string UserCodeErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    // The cache field checked here is unmappedErr16Cache, not a field named after
                    // this property, so the null test and the return below must keep naming the
                    // same field.
                    if(unmappedErr16Cache == null)
                    {
                        unmappedErr16Cache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "UserCodeErr");
                    }
                    return unmappedErr16Cache;
                }
            }
            /// <summary>
            /// Key NoUserCode, read lazily from section LangErrInfoForm.
            /// </summary>
            public string NoUserCode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(noUserCodeCache == null)
                    {
                        noUserCodeCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "NoUserCode");
                    }
                    return noUserCodeCache;
                }
            }
            /// <summary>
            /// Key CalcErr; like every getter in this struct, a first read on a fresh copy of the
            /// struct triggers a new lookup.
            /// </summary>
            public string CalcErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(calcErrCache == null)
                    {
                        calcErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "CalcErr");
                    }
                    return calcErrCache;
                }
            }
            /// <summary>
            /// Key ModuleCommsErr, the last entry of the LangErrInfoForm section handled in this
            /// struct.
            /// </summary>
            public string ModuleCommsErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(moduleCommsErrCache == null)
                    {
                        moduleCommsErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangErrInfoForm", "ModuleCommsErr");
                    }
                    return moduleCommsErrCache;
                }
            }
        }
        /// <summary>
        /// Groups the texts of section LangPLCInfoBaseForm. Its seven private fields each hold one
        /// lazily read string and start null until the matching property is first read.
        /// </summary>
        public struct LangPLCInfoBaseFormStruct
        {
            /// <summary>
            /// Stores ErrInfo. The other cache fields in this struct likewise belong each to
            /// exactly one property below.
            /// </summary>
            private string errInfoCache;
            private string scanCycleCache;
            private string clockInfoCache;
            private string moduleInfoCache;
            private string bdInfoCache;
            private string plcSelfInfoCache;
            private string plcInfoCache;
            /// <summary>
            /// Key ErrInfo in section LangPLCInfoBaseForm. This section name differs from the
            /// LangErrInfoForm section above, so two properties with similar names can show
            /// different text.
            /// </summary>
            public string ErrInfo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(errInfoCache == null)
                    {
                        // The section literal must match the INI header exactly; a mismatch means
                        // whatever ReadLangStrValue returns for an unknown section is what gets
                        // cached.
                        errInfoCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCInfoBaseForm", "ErrInfo");
                    }
                    return errInfoCache;
                }
            }
            /// <summary>
            /// Key ScanCycle, read once per struct instance into scanCycleCache.
            /// </summary>
            public string ScanCycle
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(scanCycleCache == null)
                    {
                        scanCycleCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCInfoBaseForm", "ScanCycle");
                    }
                    return scanCycleCache;
                }
            }
            /// <summary>
            /// Key ClockInfo, fetched on first use and then returned from clockInfoCache.
            /// </summary>
            public string ClockInfo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(clockInfoCache == null)
                    {
                        clockInfoCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCInfoBaseForm", "ClockInfo");
                    }
                    return clockInfoCache;
                }
            }
            /// <summary>
            /// Key ModuleInfo under LangPLCInfoBaseForm; it is separate from the
            /// LangPLCModuleInfoForm section used by the next struct.
            /// </summary>
            public string ModuleInfo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(moduleInfoCache == null)
                    {
                        moduleInfoCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCInfoBaseForm", "ModuleInfo");
                    }
                    return moduleInfoCache;
                }
            }
            /// <summary>
            /// Key BDInfo, written with that capitalisation in both the property and the lookup.
            /// </summary>
            public string BDInfo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(bdInfoCache == null)
                    {
                        bdInfoCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCInfoBaseForm", "BDInfo");
                    }
                    return bdInfoCache;
                }
            }
            /// <summary>
            /// Key PLCSelfInfo, stored in plcSelfInfoCache.
            /// </summary>
            public string PLCSelfInfo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(plcSelfInfoCache == null)
                    {
                        plcSelfInfoCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCInfoBaseForm", "PLCSelfInfo");
                    }
                    return plcSelfInfoCache;
                }
            }
            /// <summary>
            /// Key PLCInfo; it is distinct from PLCSelfInfo, and each has its own cache field and
            /// lookup.
            /// </summary>
            public string PLCInfo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(plcInfoCache == null)
                    {
                        plcInfoCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCInfoBaseForm", "PLCInfo");
                    }
                    return plcInfoCache;
                }
            }
        }
        /// <summary>
        /// Holds the single text used from section LangPLCModuleInfoForm, with one cache field and
        /// one lazily read property.
        /// </summary>
        public struct LangPLCModuleInfoFormStruct
        {
            private string noModuleCache;
            /// <summary>
            /// Key NoModule, read from LangPLCModuleInfoForm the first time it is accessed.
            /// </summary>
            public string NoModule
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(noModuleCache == null)
                    {
                        noModuleCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCModuleInfoForm", "NoModule");
                    }
                    return noModuleCache;
                }
            }
        }
        /// <summary>
        /// Caches the texts of section LangFreeMonitorForm: labels, number-format names and
        /// download messages. Each property has its own private field that starts null.
        /// </summary>
        public struct LangFreeMonitorFormStruct
        {
            /// <summary>
            /// Backs NoDefine, the only property here written as a one-line getter.
            /// </summary>
            private string noDefineCache;
            /// <summary>
            /// Uses the same null test and lookup as the other getters, but carries no NoInlining
            /// attribute, so the JIT may inline this getter into callers.
            /// </summary>
            public string NoDefine { get { if (noDefineCache == null) noDefineCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "NoDefine"); return noDefineCache; } }
            private string freeMonitorCache;
            private string offlineCantFreeMonitorCache;
            private string noSelRowCache;
            private string freeMoniStopCache;
            private string noSignCache;
            private string numFormatCache;
            private string binCache;
            private string decCache;
            private string hexCache;
            private string floatCache;
            private string dWordCache;
            private string sWordCache;
            private string bitCache;
            private string commentCache;
            private string wordLenCache;
            private string moniValueCache;
            private string regCache;
            private string initValCache;
            private string downloadSuccCache;
            private string downloadFailCache;
            private string setBErrCache;
            /// <summary>
            /// Key FreeMonitor in section LangFreeMonitorForm, kept in freeMonitorCache after the
            /// first non-null read.
            /// </summary>
            public string FreeMonitor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(freeMonitorCache == null)
                    {
                        freeMonitorCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "FreeMonitor");
                    }
                    return freeMonitorCache;
                }
            }
            /// <summary>
            /// Key OfflineCantFreeMonitor; the getter only returns the text and makes no check of
            /// online state itself.
            /// </summary>
            public string OfflineCantFreeMonitor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(offlineCantFreeMonitorCache == null)
                    {
                        offlineCantFreeMonitorCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "OfflineCantFreeMonitor");
                    }
                    return offlineCantFreeMonitorCache;
                }
            }
            /// <summary>
            /// Key NoSelRow, read lazily like the rest of this struct.
            /// </summary>
            public string NoSelRow
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(noSelRowCache == null)
                    {
                        noSelRowCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "NoSelRow");
                    }
                    return noSelRowCache;
                }
            }
            /// <summary>
            /// Key FreeMoniStop, cached in freeMoniStopCache.
            /// </summary>
            public string FreeMoniStop
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(freeMoniStopCache == null)
                    {
                        freeMoniStopCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "FreeMoniStop");
                    }
                    return freeMoniStopCache;
                }
            }
            public string NoSign
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(noSignCache == null)
                    {
                        noSignCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "NoSign");
                    }
                    return noSignCache;
                }
            }
            /// <summary>
            /// Key NumFormat; the text only labels a format choice, and the property takes no part
            /// in formatting any number.
            /// </summary>
            public string NumFormat
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(numFormatCache == null)
                    {
                        numFormatCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "NumFormat");
                    }
                    return numFormatCache;
                }
            }
            /// <summary>
            /// Bin, Dec, Hex and Float are four separate keys with four separate cache fields, so
            /// each is read on its own first access.
            /// </summary>
            public string Bin
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(binCache == null)
                    {
                        binCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "Bin");
                    }
                    return binCache;
                }
            }
            public string Dec
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(decCache == null)
                    {
                        decCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "Dec");
                    }
                    return decCache;
                }
            }
            public string Hex
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(hexCache == null)
                    {
                        hexCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "Hex");
                    }
                    return hexCache;
                }
            }
            /// <summary>
            /// Key Float, returned from floatCache once it has been filled.
            /// </summary>
            public string Float
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(floatCache == null)
                    {
                        floatCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "Float");
                    }
                    return floatCache;
                }
            }
            /// <summary>
            /// Key DWord; the INI entry must use this exact capitalisation.
            /// </summary>
            public string DWord
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(dWordCache == null)
                    {
                        dWordCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "DWord");
                    }
                    return dWordCache;
                }
            }
            /// <summary>
            /// Key SWord, read once into sWordCache.
            /// </summary>
            public string SWord
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(sWordCache == null)
                    {
                        sWordCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "SWord");
                    }
                    return sWordCache;
                }
            }
            /// <summary>
            /// Key Bit, read lazily from LangFreeMonitorForm.
            /// </summary>
            public string Bit
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(bitCache == null)
                    {
                        bitCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "Bit");
                    }
                    return bitCache;
                }
            }
            public string Comment
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(commentCache == null)
                    {
                        commentCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "Comment");
                    }
                    return commentCache;
                }
            }
            /// <summary>
            /// Key WordLen, stored in wordLenCache after the first non-null lookup.
            /// </summary>
            public string WordLen
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(wordLenCache == null)
                    {
                        wordLenCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "WordLen");
                    }
                    return wordLenCache;
                }
            }
            /// <summary>
            /// Key MoniValue, kept in moniValueCache.
            /// </summary>
            public string MoniValue
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(moniValueCache == null)
                    {
                        moniValueCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "MoniValue");
                    }
                    return moniValueCache;
                }
            }
            public string Reg
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(regCache == null)
                    {
                        regCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "Reg");
                    }
                    return regCache;
                }
            }
            /// <summary>
            /// Key InitVal; it is fetched independently of MoniValue even though both may appear on
            /// the same form.
            /// </summary>
            public string InitVal
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(initValCache == null)
                    {
                        initValCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "InitVal");
                    }
                    return initValCache;
                }
            }
            /// <summary>
            /// Key DownloadSucc, read once and then reused; this getter only returns text and does
            /// not report whether any download happened.
            /// </summary>
            public string DownloadSucc
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(downloadSuccCache == null)
                    {
                        downloadSuccCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "DownloadSucc");
                    }
                    return downloadSuccCache;
                }
            }
            /// <summary>
            /// Key DownloadFail, paired by name with DownloadSucc but stored in its own field.
            /// </summary>
            public string DownloadFail
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(downloadFailCache == null)
                    {
                        downloadFailCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "DownloadFail");
                    }
                    return downloadFailCache;
                }
            }
            /// <summary>
            /// Key SetBErr, the last LangFreeMonitorForm entry cached by this struct.
            /// </summary>
            public string SetBErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(setBErrCache == null)
                    {
                        setBErrCache = MultiLanguage.iniReader.ReadLangStrValue("LangFreeMonitorForm", "SetBErr");
                    }
                    return setBErrCache;
                }
            }
        }
        public partial struct LangFuncBlockFormStruct
        {
            /// <summary>
            /// Holds the FuncBlock text after its first read, starting null like every cache field
            /// in this file.
            /// </summary>
            private string funcBlockCache;
            private string cFileCache;
            /// <summary>
            /// Key FuncBlock in section LangFuncBlockForm, fetched through the same null-checked
            /// pattern as the other structs.
            /// </summary>
            public string FuncBlock
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                {
                    if(funcBlockCache == null)
                    {
                        // The section name LangFuncBlockForm ties this lookup to that INI section
                        // only, so a key of the same name in another section is never read here.
                        funcBlockCache = MultiLanguage.iniReader.ReadLangStrValue("LangFuncBlockForm", "FuncBlock");
                    }
                    return funcBlockCache;
                }
            }
        }
    }
}
