/*
 * Supplies the localized captions and messages for the main form, reading each one from a language
 * INI file through MultiLanguage.iniReader. Every property uses the same lazy pattern. On first
 * access it calls ReadLangStrValue with one shared section name from GetProtectedString(41950) and
 * a key of its own, stores the result in a private field, and returns that field afterwards. Info
 * and TempLad pass plain literal keys, while the rest get their keys from GetProtectedString.
 * Because the type is a struct, the cached strings live inside each struct value: a copy keeps its
 * own cache, and a miss on a copy triggers a fresh read.
 */
namespace ELSAREL.LorsaTix.Common
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public static partial class MultiLanguage
    {
        public partial struct LangMainFormStruct
        {
            /// <summary>
            /// Backing cache for Info. Null means the INI value has not been read yet, or that the
            /// reader returned null, in which case the next access reads again.
            /// </summary>
            private string infoCache;
            private string tempLadCache;
            /// <summary>
            /// A compact form of the lazy lookup. The key is the literal "Info" rather than a
            /// GetProtectedString value, and the section is the same one every other property reads
            /// from.
            /// </summary>
            public string Info { get { if (infoCache == null) infoCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), "Info"); return infoCache; } }
            /// <summary>
            /// Same pattern as Info, with the literal key "TempLad". An empty string from the
            /// reader is cached, because only null triggers a reread.
            /// </summary>
            public string TempLad { get { if (tempLadCache == null) tempLadCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), "TempLad"); return tempLadCache; } }
            /// <summary>
            /// Caches for CANConfig, ProcessRegMonitor, UploadDCode and Steps, declared together.
            /// Each starts null and is filled by its property's first access.
            /// </summary>
            private string canConfigCache, processRegMonitorCache, uploadDCodeCache, stepsCache;
            /// <summary>
            /// The getter caches in mainFormText1. The key comes from GetProtectedString(38276) and
            /// the section from GetProtectedString(41950), and both are fetched only on a cache
            /// miss.
            /// </summary>
            public string Station
            {
                // NoInlining keeps this getter as a separate method call rather than letting the
                // JIT fold it into callers. Every getter below carries the same attribute.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The null test is the only cache check. A reader that returns null leaves the
                    // field null, so the INI file is read again on the next access.
                    if (this.mainFormText1 == null)
                    {
						// Assigning to this.mainFormText1 writes into this struct instance. When
						// the struct is reached through a copy, the stored string goes into that
						// copy and the original stays empty.
						this.mainFormText1 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(38276)); ;
                    }
                    // After the first read, calls return this stored string without touching the
                    // INI reader or GetProtectedString.
                    return this.mainFormText1;
                }
            }
            /// <summary>
            /// Caches in commModeCache, keyed by GetProtectedString(35322) under the shared
            /// section.
            /// </summary>
            public string CommMode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // No lock guards the check and the store. If two threads miss at once, both
                    // call the reader and the later assignment is the one that remains.
                    if (this.commModeCache == null)
                    {
						this.commModeCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(35322)); ;
                    }
                    return this.commModeCache;
                }
            }
            /// <summary>
            /// Keyed by GetProtectedString(42068). The result is held in mainFormText3.
            /// </summary>
            public string NoSelPLC
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText3 == null)
                    {
						this.mainFormText3 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42068)); ;
                    }
                    return this.mainFormText3;
                }
            }
            /// <summary>
            /// Keyed by GetProtectedString(42088) and cached in mainFormText4. PLCInitFailure and
            /// PLCInitSuccess below use the keys 42106 and 42138 with their own fields.
            /// </summary>
            public string PLCInit
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText4 == null)
                    {
						this.mainFormText4 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42088)); ;
                    }
                    return this.mainFormText4;
                }
            }
            /// <summary>
            /// Reads the entry for GetProtectedString(42106) once and keeps it in mainFormText5.
            /// </summary>
            public string PLCInitFailure
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText5 == null)
                    {
						this.mainFormText5 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42106)); ;
                    }
                    return this.mainFormText5;
                }
            }
            /// <summary>
            /// Same lookup with the key GetProtectedString(42138), stored in mainFormText6. The
            /// failure and success texts never share a cache.
            /// </summary>
            public string PLCInitSuccess
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText6 == null)
                    {
						this.mainFormText6 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42138)); ;
                    }
                    return this.mainFormText6;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42170). mainFormText7 holds the result after the first read.
            /// </summary>
            public string ModuleConfig
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText7 == null)
                    {
						this.mainFormText7 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42170)); ;
                    }
                    return this.mainFormText7;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42198), cached in holdMemConfigCache.
            /// </summary>
            public string HoldMemConfig
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.holdMemConfigCache == null)
                    {
						this.holdMemConfigCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42198)); ;
                    }
                    return this.holdMemConfigCache;
                }
            }
            /// <summary>
            /// Uses canConfigCache, one of the fields declared together near the top, with the key
            /// GetProtectedString(42228).
            /// </summary>
            public string CANConfig
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.canConfigCache == null)
                    {
						this.canConfigCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42228)); ;
                    }
                    return this.canConfigCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42250), cached in bdConfigCache.
            /// </summary>
            public string BDConfig
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.bdConfigCache == null)
                    {
						this.bdConfigCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42250)); ;
                    }
                    return this.bdConfigCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42270). The result is kept in mainFormText11.
            /// </summary>
            public string PswConfig
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText11 == null)
                    {
						this.mainFormText11 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42270)); ;
                    }
                    return this.mainFormText11;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42292), cached in comPortConfigCache.
            /// </summary>
            public string ComPortConfig
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.comPortConfigCache == null)
                    {
						this.comPortConfigCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42292)); ;
                    }
                    return this.comPortConfigCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42322), cached in cleanHoldMemCache.
            /// </summary>
            public string CleanHoldMem
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.cleanHoldMemCache == null)
                    {
						this.cleanHoldMemCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42322)); ;
                    }
                    return this.cleanHoldMemCache;
                }
            }
            /// <summary>
            /// ClosePSW and OpenPSW read separate keys (42350 and 42370) into separate fields, so
            /// each text comes from its own INI entry.
            /// </summary>
            public string ClosePSW
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.closePswCache == null)
                    {
						this.closePswCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42350)); ;
                    }
                    return this.closePswCache;
                }
            }
            /// <summary>
            /// Cached in mainFormText15 after the first read of key GetProtectedString(42370).
            /// </summary>
            public string OpenPSW
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText15 == null)
                    {
						this.mainFormText15 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42370)); ;
                    }
                    return this.mainFormText15;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42388), cached in forbidAllOutputCache.
            /// </summary>
            public string ForbidAllOutput
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.forbidAllOutputCache == null)
                    {
						this.forbidAllOutputCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42388)); ;
                    }
                    return this.forbidAllOutputCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42422), cached in mainFormText17. This field is separate from
            /// the one FreeMonitor uses.
            /// </summary>
            public string ProcessFreeMonitor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText17 == null)
                    {
						this.mainFormText17 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42422)); ;
                    }
                    return this.mainFormText17;
                }
            }
            /// <summary>
            /// Fills processRegMonitorCache from the combined declaration near the top, with the
            /// key GetProtectedString(42462).
            /// </summary>
            public string ProcessRegMonitor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.processRegMonitorCache == null)
                    {
						this.processRegMonitorCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42462)); ;
                    }
                    return this.processRegMonitorCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42500), cached in mainFormText19.
            /// </summary>
            public string ProcessLadMonitor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText19 == null)
                    {
						this.mainFormText19 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42500)); ;
                    }
                    return this.mainFormText19;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42538), kept in downloadCodeDataCache. That field is distinct
            /// from the one DownloadCode fills, so the two texts are read independently.
            /// </summary>
            public string DownloadCode_Data
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.downloadCodeDataCache == null)
                    {
						this.downloadCodeDataCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42538)); ;
                    }
                    return this.downloadCodeDataCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42576), stored in uploadDCodeCache.
            /// </summary>
            public string UploadDCode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.uploadDCodeCache == null)
                    {
						this.uploadDCodeCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42576)); ;
                    }
                    return this.uploadDCodeCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42602), held in mainFormText22.
            /// </summary>
            public string SecretDownloadCode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText22 == null)
                    {
						this.mainFormText22 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42602)); ;
                    }
                    return this.mainFormText22;
                }
            }
            /// <summary>
            /// Key GetProtectedString(31940), cached in downloadCodeCache. The key is resolved the
            /// same way as the 42xxx keys around it.
            /// </summary>
            public string DownloadCode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.downloadCodeCache == null)
                    {
						this.downloadCodeCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(31940)); ;
                    }
                    return this.downloadCodeCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42642), cached in mainFormText24.
            /// </summary>
            public string SecretDownloadCode_Data
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText24 == null)
                    {
						this.mainFormText24 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42642)); ;
                    }
                    return this.mainFormText24;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42692), cached in mainFormText25.
            /// </summary>
            public string UploadCode_Data
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText25 == null)
                    {
						this.mainFormText25 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42692)); ;
                    }
                    return this.mainFormText25;
                }
            }
            /// <summary>
            /// ReadUserData and WriteUserData each cache their own text, using keys 42726 and 42754
            /// respectively.
            /// </summary>
            public string ReadUserData
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText26 == null)
                    {
						this.mainFormText26 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42726)); ;
                    }
                    return this.mainFormText26;
                }
            }
            /// <summary>
            /// Stored in mainFormText27 after the first call.
            /// </summary>
            public string WriteUserData
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText27 == null)
                    {
						this.mainFormText27 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42754)); ;
                    }
                    return this.mainFormText27;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42784), cached in mainFormText28.
            /// </summary>
            public string ShowPLCInfo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText28 == null)
                    {
						this.mainFormText28 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42784)); ;
                    }
                    return this.mainFormText28;
                }
            }
            /// <summary>
            /// Key GetProtectedString(33224), cached in freeMonitorCache. This is separate from
            /// ProcessFreeMonitor's field.
            /// </summary>
            public string FreeMonitor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.freeMonitorCache == null)
                    {
						this.freeMonitorCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(33224)); ;
                    }
                    return this.freeMonitorCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(39728), cached in mainFormText30. This is independent of
            /// ProcessRegMonitor's cache.
            /// </summary>
            public string RegMonitor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText30 == null)
                    {
						this.mainFormText30 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(39728)); ;
                    }
                    return this.mainFormText30;
                }
            }
            /// <summary>
            /// Key GetProtectedString(33600), held in hintCache.
            /// </summary>
            public string Hint
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.hintCache == null)
                    {
						this.hintCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(33600)); ;
                    }
                    return this.hintCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42810), held in mainFormText32.
            /// </summary>
            public string NeedDel
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText32 == null)
                    {
						this.mainFormText32 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42810)); ;
                    }
                    return this.mainFormText32;
                }
            }
            /// <summary>
            /// Row and Col read the neighbouring keys 31388 and 31398 into separate caches
            /// (mainFormText33 and colCache).
            /// </summary>
            public string Row
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText33 == null)
                    {
						this.mainFormText33 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(31388)); ;
                    }
                    return this.mainFormText33;
                }
            }
            /// <summary>
            /// Cached in colCache once the first read returns non-null.
            /// </summary>
            public string Col
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.colCache == null)
                    {
						this.colCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(31398)); ;
                    }
                    return this.colCache;
                }
            }
            /// <summary>
            /// Fills stepsCache, declared on the shared line near the top, with the key
            /// GetProtectedString(42828).
            /// </summary>
            public string Steps
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.stepsCache == null)
                    {
						this.stepsCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42828)); ;
                    }
                    return this.stepsCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42842), cached in convCompleteCache.
            /// </summary>
            public string ConvComplete
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.convCompleteCache == null)
                    {
						this.convCompleteCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42842)); ;
                    }
                    return this.convCompleteCache;
                }
            }
            /// <summary>
            /// OVR and Ins read keys 42870 and 42880, into mainFormText37 and insCache
            /// respectively.
            /// </summary>
            public string OVR
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText37 == null)
                    {
						this.mainFormText37 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42870)); ;
                    }
                    return this.mainFormText37;
                }
            }
            /// <summary>
            /// Cached in insCache. As everywhere here, a null result is not remembered.
            /// </summary>
            public string Ins
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.insCache == null)
                    {
						this.insCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42880)); ;
                    }
                    return this.insCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42890), cached in mainFormText39.
            /// </summary>
            public string Ready
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText39 == null)
                    {
						this.mainFormText39 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42890)); ;
                    }
                    return this.mainFormText39;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42904), cached in loginPromptCache.
            /// </summary>
            public string LoginPrompt
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.loginPromptCache == null)
                    {
						this.loginPromptCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42904)); ;
                    }
                    return this.loginPromptCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42930), cached in checkFailedCache.
            /// </summary>
            public string CheckFailed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.checkFailedCache == null)
                    {
						this.checkFailedCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42930)); ;
                    }
                    return this.checkFailedCache;
                }
            }
            /// <summary>
            /// Key GetProtectedString(42956), cached in isNewestVerCache.
            /// </summary>
            public string IsNewestVer
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.isNewestVerCache == null)
                    {
						this.isNewestVerCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42956)); ;
                    }
                    return this.isNewestVerCache;
                }
            }
            /// <summary>
            /// RemoteConn, RemoteConnM and RemoteConnS each use their own key (42982, 43006 and
            /// 43032) and their own cache field.
            /// </summary>
            public string RemoteConn
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText43 == null)
                    {
						this.mainFormText43 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42982)); ;
                    }
                    return this.mainFormText43;
                }
            }
            /// <summary>
            /// Cached in mainFormText44.
            /// </summary>
            public string RemoteConnM
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText44 == null)
                    {
						this.mainFormText44 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(43006)); ;
                    }
                    return this.mainFormText44;
                }
            }
            /// <summary>
            /// Cached in mainFormText45.
            /// </summary>
            public string RemoteConnS
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText45 == null)
                    {
						this.mainFormText45 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(43032)); ;
                    }
                    return this.mainFormText45;
                }
            }
            /// <summary>
            /// Key GetProtectedString(32484), cached in mainFormText46.
            /// </summary>
            public string Prompt
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.mainFormText46 == null)
                    {
						this.mainFormText46 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(32484)); ;
                    }
                    return this.mainFormText46;
                }
            }
			/// <summary>
			/// Written without the this. prefix, but the field access and lazy logic match the
			/// getters above. The key is GetProtectedString(43058), separate from PLCInit's key, so
			/// the two texts may differ.
			/// </summary>
			public string Initialization_PLC
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (initializationPlcCache == null)
					{
						initializationPlcCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(43058));
					}
					return initializationPlcCache;
				}
			}
			/// <summary>
			/// Key GetProtectedString(43098), cached in initializationPlcSuccCache. This is
			/// separate from PLCInitSuccess's field.
			/// </summary>
			public string Initialization_PLC_Succ
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (initializationPlcSuccCache == null)
					{
						initializationPlcSuccCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(43098));
					}
					return initializationPlcSuccCache;
				}
			}
			/// <summary>
			/// Key GetProtectedString(43148), cached in initializationPlcFailCache. This is
			/// separate from PLCInitFailure's field.
			/// </summary>
			public string Initialization_PLC_Fail
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (initializationPlcFailCache == null)
					{
						initializationPlcFailCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(43148));
					}
					return initializationPlcFailCache;
				}
			}
			/// <summary>
			/// Key GetProtectedString(43198), cached in mainFormText50.
			/// </summary>
			public string Power_PLC_Again
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (mainFormText50 == null)
					{
						mainFormText50 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(43198));
					}
					return mainFormText50;
				}
			}
			/// <summary>
			/// Key GetProtectedString(43232), cached in mainFormText51. Like every property here,
			/// it reads the shared section from GetProtectedString(41950).
			/// </summary>
			public string SwitchChinese
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (mainFormText51 == null)
					{
						mainFormText51 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(43232));
					}
					return mainFormText51;
				}
			}
        }
    }
}
