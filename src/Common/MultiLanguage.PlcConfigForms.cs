/*
 * Supplies localized interface text for several PLC configuration forms as string properties
 * grouped into nested structs of MultiLanguage. Each getter fills a cache field on its own
 * instance the first time it is read. That first read calls iniReader.ReadLangStrValue with two
 * strings, each produced by Resources2.ActivationGuard.GetProtectedString from a fixed integer,
 * and later reads return the stored string. Within one struct every getter passes the same first
 * argument and a distinct second one, and a few second arguments recur across structs for text
 * with the same meaning. No call order is required: any property may be read first, and each read
 * is independent of the others.
 */
using System.Windows;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ELSAREL.LorsaTix.Common
{
    /// <summary>
    /// 多语言处理次结构体,工程
    /// </summary>
    public static partial class MultiLanguage
    {

        /// <summary>
        /// PLC工程配置窗体
        /// 09011600
        /// </summary>
        public partial struct LangPLCProjectStruct
        {
            /// <summary>
            /// 保存失败
            /// 0902
            /// </summary>
            public string SaveFailed
            {
                // NoInlining makes the JIT keep this getter as a separate call instead of folding
                // it into the caller. Every getter in these structs carries the same attribute.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // saveFailedCache is an instance field of this partial struct. While it is
                    // null the lookup runs, and once a non-null string comes back it is kept, so
                    // later reads skip iniReader. If the lookup yields null, the field stays null
                    // and the next read repeats the lookup rather than caching the miss.
                    if (saveFailedCache == null) saveFailedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(33496),Resources2.ActivationGuard.GetProtectedString(34162));
                    // The returned reference is the cached one, so repeated reads on the same
                    // instance hand back the same string object without another lookup.
                    return saveFailedCache;
                }
            }
        }

        /// <summary>
        /// PLC元件编辑区配置窗体
        /// 09011604
        /// </summary>
        public struct LangConfigCANFormStruct
        {
            /// <summary>
            /// This is the backing cache for CANConfigErr. It is an instance field of a struct, so
            /// a default instance starts with it null, and any copy of the struct carries its own
            /// cache, separate from the original's.
            /// </summary>
            string canConfigErrCache;
            /// <summary>
            /// CAN设备的配置信息有错误
            /// 0902
            /// </summary>
            public string CANConfigErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Trace: on a fresh instance canConfigErrCache is null, so ReadLangStrValue is
                    // called with the strings for 18450 and 34188 and its result is stored. A
                    // second read on the same instance finds the field non-null and returns at
                    // once. An empty string also counts as non-null and is cached like any other
                    // value.
                    if (canConfigErrCache == null) canConfigErrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34188));
                    return canConfigErrCache;
                }
            }

            /// <summary>
            /// Each property in this struct follows the same shape: a private cache string sits
            /// directly above a getter that reads through to iniReader at most once per instance,
            /// as long as the result is not null.
            /// </summary>
            string canInputErrCache;
            /// <summary>
            /// CAN输入信息有错误
            /// 0902
            /// </summary>
            public string CANInputErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The first argument, built from 18450, is the same for every getter in
                    // LangConfigCANFormStruct. Only the second argument changes per property, here
                    // 34216.
                    if (canInputErrCache == null) canInputErrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34216));
                    return canInputErrCache;
                }
            }

            /// <summary>
            /// This is the cache for NodeIDNum. As with the other fields, the getter mutates the
            /// struct it runs on, so the cached value only persists if the caller reads through the
            /// same storage location each time.
            /// </summary>
            string nodeIdNumCache;
            /// <summary>
            /// 节点编号有错误
            /// 0902
            /// </summary>
            public string NodeIDNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // No lock is taken around the check and the assignment. If two threads read
                    // the property for the first time at once, both may call the reader, and the
                    // later assignment is the one kept.
                    if (nodeIdNumCache == null) nodeIdNumCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34242));
                    return nodeIdNumCache;
                }
            }

            /// <summary>
            /// This is the cache for NeedNum in this struct. LangConfigHoldMemFormStruct has a
            /// field with the same name, but each struct keeps its own, so filling one leaves the
            /// other null.
            /// </summary>
            string needNumCache;
            /// <summary>
            /// 个数不能为0
            /// 0902
            /// </summary>
            public string NeedNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // NeedNum here and NeedNum in LangConfigHoldMemFormStruct pass the same second
                    // argument, 34264. The two lookups differ only in the first argument, 18450
                    // here and 34590 there.
                    if (needNumCache == null) needNumCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34264));
                    return needNumCache;
                }
            }

            /// <summary>
            /// This is the cache for Configed, filled on the first read that returns a non-null
            /// string.
            /// </summary>
            string configedCache;
            /// <summary>
            /// 配置成功
            /// 0902
            /// </summary>
            public string Configed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Like every getter here, this one needs no earlier call; reading Configed
                    // before or after any other property gives the same result.
                    if (configedCache == null) configedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34282));
                    return configedCache;
                }
            }

            /// <summary>
            /// This is the cache for NotConfig. It is independent of configedCache, so each of the
            /// two texts is looked up separately on its own first read.
            /// </summary>
            string notConfigCache;
            /// <summary>
            /// 尚未配置
            /// 0902
            /// </summary>
            public string NotConfig
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34302; the first is the struct-wide value from 18450.
                    if (notConfigCache == null) notConfigCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34302));
                    return notConfigCache;
                }
            }

            /// <summary>
            /// This is the cache for SelTreeNode, which starts null until the getter below fills
            /// it.
            /// </summary>
            string selTreeNodeCache;
            /// <summary>
            /// 请先选择要配置的条目
            /// 0902
            /// </summary>
            public string SelTreeNode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The lookup happens lazily. An instance on which SelTreeNode is never read
                    // never calls the reader with 34324.
                    if (selTreeNodeCache == null) selTreeNodeCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34324));
                    return selTreeNodeCache;
                }
            }

            /// <summary>
            /// This is the cache for TotolNum. The field and property keep the spelling used
            /// throughout, so searches for this text should use that spelling.
            /// </summary>
            string totolNumCache;
            /// <summary>
            /// 总数
            /// 0902
            /// </summary>
            public string TotolNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The lookup uses 18450 and 34350, and the result is kept in totolNumCache
                    // once it is non-null.
                    if (totolNumCache == null) totolNumCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34350));
                    return totolNumCache;
                }
            }

            /// <summary>
            /// This is the cache for Num, which holds one string reference like the fifteen other
            /// cache fields of this struct.
            /// </summary>
            string numCache;
            /// <summary>
            /// 序号
            /// 0902
            /// </summary>
            public string Num
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34370. A null result leaves numCache null, so the
                    // next read calls the reader again.
                    if (numCache == null) numCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34370));
                    return numCache;
                }
            }

            /// <summary>
            /// This is the cache for LocalAddr.
            /// </summary>
            string localAddrCache;
            /// <summary>
            /// 本机地址
            /// 0902
            /// </summary>
            public string LocalAddr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The lookup pairs 18450 with 34380; later reads on this instance return
                    // localAddrCache directly.
                    if (localAddrCache == null) localAddrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34380));
                    return localAddrCache;
                }
            }

            /// <summary>
            /// This is the cache for RemoteAddr, kept apart from localAddrCache so the two texts
            /// are fetched and stored separately.
            /// </summary>
            string remoteAddrCache;
            /// <summary>
            /// 远程物理地址
            /// 0902
            /// </summary>
            public string RemoteAddr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34402, distinct from LocalAddr's 34380 within the
                    // same first argument.
                    if (remoteAddrCache == null) remoteAddrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34402));
                    return remoteAddrCache;
                }
            }

            /// <summary>
            /// This is the cache for RemoteNodeID. It is distinct from nodeIdNumCache even though
            /// both names refer to node IDs.
            /// </summary>
            string remoteNodeIdCache;
            /// <summary>
            /// 远程节点编号
            /// 0902
            /// </summary>
            public string RemoteNodeID
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The lookup uses 18450 and 34426. RemoteNodeID and NodeIDNum never share a
                    // cached value.
                    if (remoteNodeIdCache == null) remoteNodeIdCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34426));
                    return remoteNodeIdCache;
                }
            }

            /// <summary>
            /// This is the cache for WriteWordItemNum. It is the first of four caches for the
            /// read/write word/bit count labels, each filled on its own.
            /// </summary>
            string writeWordItemNumCache;
            /// <summary>
            /// 写字块数量
            /// 0902
            /// </summary>
            public string WriteWordItemNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34454, and the result is stored once it is non-null.
                    if (writeWordItemNumCache == null) writeWordItemNumCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34454));
                    return writeWordItemNumCache;
                }
            }

            string writeBitItemNumCache;
            /// <summary>
            /// 写位数量
            /// 0902
            /// </summary>
            public string WriteBitItemNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34490; the first is again the struct-wide value from
                    // 18450.
                    if (writeBitItemNumCache == null) writeBitItemNumCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34490));
                    return writeBitItemNumCache;
                }
            }

            string readWordItemNumCache;
            /// <summary>
            /// 读字块数量
            /// 0902
            /// </summary>
            public string ReadWordItemNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34524, which follows the same lazy fill as the
                    // write-count getters above.
                    if (readWordItemNumCache == null) readWordItemNumCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34524));
                    return readWordItemNumCache;
                }
            }

            string readBitItemNumCache;
            /// <summary>
            /// 读位数量
            /// 0902
            /// </summary>
            public string ReadBitItemNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // This is the last getter in the struct, with second argument 34558. With it,
                    // this struct holds sixteen cache fields, all copied whenever the struct value
                    // is copied.
                    if (readBitItemNumCache == null) readBitItemNumCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18450),Resources2.ActivationGuard.GetProtectedString(34558));
                    return readBitItemNumCache;
                }
            }
        }


        /// <summary>
        /// PLC元件编辑区配置窗体
        /// 09011605
        /// </summary>
        public struct LangConfigHoldMemFormStruct
        {
            /// <summary>
            /// This is the cache for HoldMemErr. LangConfigHoldMemFormStruct has four cache fields
            /// in total, each paired with one getter.
            /// </summary>
            string holdMemErrCache;
            /// <summary>
            /// 保持型内存设备的配置信息有错误
            /// 0902
            /// </summary>
            public string HoldMemErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Every getter in this struct passes the string from 34590 as its first
                    // argument. The second argument here is 34628.
                    if (holdMemErrCache == null) holdMemErrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34590),Resources2.ActivationGuard.GetProtectedString(34628));
                    return holdMemErrCache;
                }
            }

            /// <summary>
            /// This is the cache for Warning, which is filled independently of holdMemErrCache.
            /// </summary>
            string warningCache;
            /// <summary>
            /// 警告
            /// 0902
            /// </summary>
            public string Warning
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The lookup uses 34590 and 34652, and later reads on the same instance skip
                    // the reader.
                    if (warningCache == null) warningCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34590),Resources2.ActivationGuard.GetProtectedString(34652));
                    return warningCache;
                }
            }

            /// <summary>
            /// This is the cache for InputNumOver.
            /// </summary>
            string inputNumOverCache;
            /// <summary>
            /// 输入数量超出1024
            /// 0902
            /// </summary>
            public string InputNumOver
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34670. The returned text is only read here; this
                    // getter does not compare any count against a limit.
                    if (inputNumOverCache == null) inputNumOverCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34590),Resources2.ActivationGuard.GetProtectedString(34670));
                    return inputNumOverCache;
                }
            }

            /// <summary>
            /// This is a separate cache from LangConfigCANFormStruct's field of the same name, so
            /// the two NeedNum texts are cached per struct instance.
            /// </summary>
            string needNumCache;
            /// <summary>
            /// 个数不能为0
            /// 0902
            /// </summary>
            public string NeedNum
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // This getter reuses second argument 34264 from the CAN form but pairs it with
                    // this struct's first argument from 34590.
                    if (needNumCache == null) needNumCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34590),Resources2.ActivationGuard.GetProtectedString(34264));
                    return needNumCache;
                }
            }
        }


        /// <summary>
        /// PLC元件编辑区配置窗体
        /// 09011603
        /// </summary>
        public struct LangConfigPLCModuleFormStruct
        {
            /// <summary>
            /// This is the cache for ReadModuleErr. LangConfigPLCModuleFormStruct has fifteen cache
            /// fields, each filled by the getter that follows it.
            /// </summary>
            string readModuleErrCache;
            /// <summary>
            /// 读取模块失败
            /// 0902
            /// </summary>
            public string ReadModuleErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Every getter in this struct passes the string from 34698 first. Here the
                    // second argument is 34740.
                    if (readModuleErrCache == null) readModuleErrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34740));
                    return readModuleErrCache;
                }
            }

            /// <summary>
            /// This is the cache for NoModule.
            /// </summary>
            string noModuleCache;
            /// <summary>
            /// 没有模块接口
            /// 0902
            /// </summary>
            public string NoModule
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The lookup uses 34698 and 34770, and the result is stored once it is
                    // non-null.
                    if (noModuleCache == null) noModuleCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34770));
                    return noModuleCache;
                }
            }

            string configModuleErrCache;
            /// <summary>
            /// 模块的配置信息有错误
            /// 0902
            /// </summary>
            public string ConfigModuleErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34790. This text is cached separately from
                    // readModuleErrCache.
                    if (configModuleErrCache == null) configModuleErrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34790));
                    return configModuleErrCache;
                }
            }

            string writeSuccessCache;
            /// <summary>
            /// 写模块成功
            /// 0902
            /// </summary>
            public string WriteSuccess
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34824, and the text is looked up on the first read
                    // only.
                    if (writeSuccessCache == null) writeSuccessCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34824));
                    return writeSuccessCache;
                }
            }

            string writeFailedCache;
            /// <summary>
            /// 写模块失败
            /// 0902
            /// </summary>
            public string WriteFailed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34852, which LangConfigPLCSerialFormStruct's
                    // WriteFailed also uses, with that struct's own first argument.
                    if (writeFailedCache == null) writeFailedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34852));
                    return writeFailedCache;
                }
            }

            string readInfoFailedCache;
            /// <summary>
            /// 读模块信息失败
            /// 0902
            /// </summary>
            public string ReadInfoFailed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34878; a null result is not cached and causes a
                    // re-read next time.
                    if (readInfoFailedCache == null) readInfoFailedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34878));
                    return readInfoFailedCache;
                }
            }

            string schemesNotMatchCache;
            /// <summary>
            /// 输入参数与模块容量不匹配
            /// 0902
            /// </summary>
            public string SchemesNotMatch
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The lookup uses 34698 and 34910. This getter only returns text and performs
                    // no capacity comparison itself.
                    if (schemesNotMatchCache == null) schemesNotMatchCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34910));
                    return schemesNotMatchCache;
                }
            }

            string moduleCache;
            /// <summary>
            /// 模块
            /// 0902
            /// </summary>
            public string Module
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34944, and moduleCache holds the result for later
                    // reads.
                    if (moduleCache == null) moduleCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34944));
                    return moduleCache;
                }
            }

            string connectionFailedCache;
            /// <summary>
            /// 连接失败
            /// 0902
            /// </summary>
            public string ConnectionFailed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34960.
                    if (connectionFailedCache == null) connectionFailedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34960));
                    return connectionFailedCache;
                }
            }

            /// <summary>
            /// This is the cache for Bit in this struct. LangConfigPLCSerialFormStruct has its own
            /// bitCache, which is filled separately.
            /// </summary>
            string bitCache;
            /// <summary>
            /// 位
            /// 0902
            /// </summary>
            public string Bit
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 34996, which the serial form's Bit getter also
                    // passes, with a different first argument.
                    if (bitCache == null) bitCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(34996));
                    return bitCache;
                }
            }

            string bit16SignedCache;
            /// <summary>
            /// 16位有符号
            /// 0902
            /// </summary>
            public string Bit16Signed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // This begins the data-type label getters: 35006, 35032, 35062, 35088 and
                    // 35118 each fill their own cache on first read.
                    if (bit16SignedCache == null) bit16SignedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(35006));
                    return bit16SignedCache;
                }
            }

            string bit16UnsignedCache;
            /// <summary>
            /// 16位无符号
            /// 0902
            /// </summary>
            public string Bit16Unsigned
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35032, so it is cached apart from the signed 16-bit
                    // label even though the two are read together in practice only if the caller
                    // does so.
                    if (bit16UnsignedCache == null) bit16UnsignedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(35032));
                    return bit16UnsignedCache;
                }
            }

            string bit32SignedCache;
            /// <summary>
            /// 32位有符号
            /// 0902
            /// </summary>
            public string Bit32Signed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35062.
                    if (bit32SignedCache == null) bit32SignedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(35062));
                    return bit32SignedCache;
                }
            }

            string bit32UnsignedCache;
            /// <summary>
            /// 32位无符号
            /// 0902
            /// </summary>
            public string Bit32Unsigned
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35088.
                    if (bit32UnsignedCache == null) bit32UnsignedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(35088));
                    return bit32UnsignedCache;
                }
            }

            string float32Cache;
            /// <summary>
            /// 32位浮点
            /// 0902
            /// </summary>
            public string Float32
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // This is the last getter in the struct, with second argument 35118. As with
                    // the others, a copy of the struct made before this read will not see the
                    // cached value.
                    if (float32Cache == null) float32Cache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(34698),Resources2.ActivationGuard.GetProtectedString(35118));
                    return float32Cache;
                }
            }

        }


        /// <summary>
        /// PLC元件编辑区配置窗体
        /// 09011601
        /// </summary>
        public partial struct LangConfigPLCSerialFormStruct
        {
            /// <summary>
            /// This is the cache for EndCharErr in this partial struct.
            /// </summary>
            string endCharErrCache;
            /// <summary>
            /// 结束字符填写错误
            /// 0902
            /// </summary>
            public string EndCharErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Every getter shown for this struct passes the string from 35136 first. Here
                    // the second argument is 35178.
                    if (endCharErrCache == null) endCharErrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35178));
                    return endCharErrCache;
                }
            }

            string beginCharErrCache;
            /// <summary>
            /// 起始字符填写错误
            /// 0902
            /// </summary>
            public string BeginCharErr
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35202, and beginCharErrCache and endCharErrCache fill
                    // independently.
                    if (beginCharErrCache == null) beginCharErrCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35202));
                    return beginCharErrCache;
                }
            }

            string replyOverTimeCache;
            /// <summary>
            /// 应答超时设置有误
            /// 0902
            /// </summary>
            public string ReplyOverTime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35230.
                    if (replyOverTimeCache == null) replyOverTimeCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35230));
                    return replyOverTimeCache;
                }
            }

            string charOverTimeCache;
            /// <summary>
            /// 字符超时设置有误
            /// 0902
            /// </summary>
            public string CharOverTime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35260, which differs from ReplyOverTime's 35230.
                    if (charOverTimeCache == null) charOverTimeCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35260));
                    return charOverTimeCache;
                }
            }

            string evenCache;
            /// <summary>
            /// 偶校验
            /// 0902
            /// </summary>
            public string Even
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The parity labels Even, Odd and None use 35288, 35300 and 35310, each cached
                    // in its own field.
                    if (evenCache == null) evenCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35288));
                    return evenCache;
                }
            }

            string oddCache;
            /// <summary>
            /// 奇校验
            /// 0902
            /// </summary>
            public string Odd
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (oddCache == null) oddCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35300));
                    return oddCache;
                }
            }

            string noneCache;
            /// <summary>
            /// 无
            /// 0902
            /// </summary>
            public string None
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The property name None is an ordinary string property here. Reading it
                    // returns the looked-up text, not a null or empty sentinel.
                    if (noneCache == null) noneCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35310));
                    return noneCache;
                }
            }

            /// <summary>
            /// This is a separate cache from the PLC module form's bitCache.
            /// </summary>
            string bitCache;
            /// <summary>
            /// 位
            /// 0902
            /// </summary>
            public string Bit
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // This getter reuses second argument 34996 from the module form's Bit, paired
                    // with this struct's first argument from 35136.
                    if (bitCache == null) bitCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(34996));
                    return bitCache;
                }
            }

            string commModeCache;
            /// <summary>
            /// 通信方式	
            /// 0902
            /// </summary>
            public string CommMode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35322.
                    if (commModeCache == null) commModeCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35322));
                    return commModeCache;
                }
            }

            string packetDtsiCache;
            /// <summary>
            /// 包间时间间隔填写连接
            /// 0902
            /// </summary>
            public string PacketDTSI
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35342, and the result is stored in packetDtsiCache
                    // once it is non-null.
                    if (packetDtsiCache == null) packetDtsiCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35342));
                    return packetDtsiCache;
                }
            }

            string writeSucessCache;
            /// <summary>
            /// 写字成功
            /// 0902
            /// </summary>
            public string WriteSucess
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The second argument is 35366, which is distinct from the WriteFailed lookup
                    // below.
                    if (writeSucessCache == null) writeSucessCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(35366));
                    return writeSucessCache;
                }
            }

            /// <summary>
            /// This is the cache for WriteFailed in this struct. It is kept apart from the module
            /// form's writeFailedCache.
            /// </summary>
            string writeFailedCache;
            /// <summary>
            /// 写模块失败
            /// 0902
            /// </summary>
            public string WriteFailed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // This getter shares second argument 34852 with the module form's WriteFailed,
                    // but the first argument comes from 35136, so the lookups differ.
                    if (writeFailedCache == null) writeFailedCache = iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(35136),Resources2.ActivationGuard.GetProtectedString(34852));
                    return writeFailedCache;
                }
            }

            /// <summary>
            /// These fields are named like the other caches. As instance fields of a struct, each
            /// starts null in a default value and adds one reference to every copy.
            /// </summary>
            string masterCache;
            string slaveCache;
            string readSuccessCache;
            string failConnectPlcCache;
            string readFailCache;

        }
    }
}
