/*
 * Supplies the display texts for several forms (data plotting, firmware update, USB device
 * selection, TCP and Wi-Fi option setup, the cam chart) by reading them on demand from
 * MultiLanguage's shared iniReader. Every property follows one pattern: test its private string
 * field for null, call ReadLangStrValue with a fixed section and key on the first read, store that
 * result, and return the stored value afterwards. The structs share no state with each other apart
 * from that static reader. No call order is needed beyond the reader being assigned before any
 * property is first read, since every getter dereferences it.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct DataDrawFormStruct
        {
            /// <summary>
            /// Null is the only "not yet loaded" marker, so a null result from the reader leaves
            /// the field null and the next read calls the reader again, while any non-null result
            /// is kept for the life of this instance.
            /// </summary>
            public string MultipoinDisplay
            {
                get
                {
                    // The cache sits in this struct instance, so a copy of the struct taken before
                    // the first read carries its own null field and will call the reader again
                    // when read.
                    if (multipointDisplayText == null)
                        multipointDisplayText = iniReader.ReadLangStrValue("大数据绘图", "多点绘图");
                    return multipointDisplayText;
                }
            }
            /// <summary>
            /// Same section as MultipoinDisplay; only the key differs, so these properties stay
            /// independent and each fills its own field.
            /// </summary>
            public string BitShaping
            {
                get
                {
                    if (bitShapingText == null)
                        bitShapingText = iniReader.ReadLangStrValue("大数据绘图", "位数据(整型)");
                    return bitShapingText;
                }
            }
            /// <summary>
            /// Differs from BitShaping only in the key passed, so the two texts can be translated
            /// separately even though both share the section.
            /// </summary>
            public string BitFloat
            {
                get
                {
                    if (bitFloatText == null)
                        bitFloatText = iniReader.ReadLangStrValue("大数据绘图", "位数据(浮点型)");
                    return bitFloatText;
                }
            }
            /// <summary>
            /// Last of the plotting texts, read from the same section as the three above.
            /// </summary>
            public string OscilloscopeMonitor
            {
                get
                {
                    if (oscilloscopeMonitorText == null)
                        oscilloscopeMonitorText = iniReader.ReadLangStrValue("大数据绘图", "示波器监控");
                    return oscilloscopeMonitorText;
                }
            }
        }
        /// <summary>
        /// Holds the firmware update messages, all read from the "固件升级" section; the first seven
        /// use compact one-line getters and the rest use the expanded field-plus-property layout,
        /// with identical behaviour.
        /// </summary>
        public struct PLCSelfUpdataFormStruct
        {
            /// <summary>
            /// These seven fields back the one-line getters below; being reference fields without
            /// initializers, each starts null in a new or default instance, which is the state that
            /// triggers its first read.
            /// </summary>
            private string selfUpdateTcPcStrCache;
            private string getversiondigitCache;
            private string getversionfailCache;
            private string downloadfailCache;
            private string versionnomatchCache;
            private string modelMesCache;
            private string not218EVersionCache;
            /// <summary>
            /// Names the reader as MultiLanguage.iniReader, while the expanded getters further down
            /// write it unqualified; both reach the same static member because this struct declares
            /// nothing called iniReader.
            /// </summary>
            public string SelfUpdateTcPcStr { get { if (selfUpdateTcPcStrCache == null) selfUpdateTcPcStrCache = MultiLanguage.iniReader.ReadLangStrValue("固件升级", "SelfUpdateTcPcStr"); return selfUpdateTcPcStrCache; } }
            /// <summary>
            /// Reads only on first access; after that, edits to the language file are not seen
            /// through this instance.
            /// </summary>
            public string Getversiondigit { get { if (getversiondigitCache == null) getversiondigitCache = MultiLanguage.iniReader.ReadLangStrValue("固件升级", "Getversiondigit"); return getversiondigitCache; } }
            public string Getversionfail { get { if (getversionfailCache == null) getversionfailCache = MultiLanguage.iniReader.ReadLangStrValue("固件升级", "Getversionfail"); return getversionfailCache; } }
            public string Downloadfail { get { if (downloadfailCache == null) downloadfailCache = MultiLanguage.iniReader.ReadLangStrValue("固件升级", "Downloadfail"); return downloadfailCache; } }
            public string Versionnomatch { get { if (versionnomatchCache == null) versionnomatchCache = MultiLanguage.iniReader.ReadLangStrValue("固件升级", "Versionnomatch"); return versionnomatchCache; } }
            public string ModelMes { get { if (modelMesCache == null) modelMesCache = MultiLanguage.iniReader.ReadLangStrValue("固件升级", "ModelMes"); return modelMesCache; } }
            /// <summary>
            /// The key is passed exactly as written, so renaming the property needs no change to
            /// the file, but changing the literal means the file must hold an entry under the new
            /// key.
            /// </summary>
            public string Not218EVersion { get { if (not218EVersionCache == null) not218EVersionCache = MultiLanguage.iniReader.ReadLangStrValue("固件升级", "Not218EVersion"); return not218EVersionCache; } }
            /// <summary>
            /// From here each cache field sits directly above the property that fills it, unlike
            /// the grouped fields at the top of the struct.
            /// </summary>
            private string connSuccessText;
            /// <summary>
            /// The key is a full sentence, trailing full-width period included, so any edit to this
            /// literal, even to punctuation, changes which entry is requested.
            /// </summary>
            public string ConnSuccess
            {
                get
                {
                    if (connSuccessText == null)
                        connSuccessText = iniReader.ReadLangStrValue("固件升级", "连接成功。");
                    return connSuccessText;
                }
            }
            private string connFailedText;
            /// <summary>
            /// Its key embeds the cause text after a full-width comma; the whole string, comma
            /// included, is the key.
            /// </summary>
            public string ConnFailed
            {
                get
                {
                    if (connFailedText == null)
                        connFailedText = iniReader.ReadLangStrValue("固件升级", "连接失败，原因：套接字错误");
                    return connFailedText;
                }
            }
            private string connectionLostText;
            public string ConnectionLost
            {
                get
                {
                    if (connectionLostText == null)
                        connectionLostText = iniReader.ReadLangStrValue("固件升级", "闭环固件下载失败");
                    return connectionLostText;
                }
            }
            private string connectionLostDetailText;
            /// <summary>
            /// Has its own cache field apart from ConnectionLost, so reading one never fills the
            /// other; each makes its own first call to the reader.
            /// </summary>
            public string ConnectionLostDetail
            {
                get
                {
                    if (connectionLostDetailText == null)
                        connectionLostDetailText = iniReader.ReadLangStrValue("固件升级", "闭环固件下载失败");
                    return connectionLostDetailText;
                }
            }
            private string upgradeStartedText;
            /// <summary>
            /// The property name chooses where callers use it, while the key alone chooses the text
            /// shown.
            /// </summary>
            public string UpgradeStarted
            {
                get
                {
                    if (upgradeStartedText == null)
                        upgradeStartedText = iniReader.ReadLangStrValue("固件升级", "应用程序大小完成");
                    return upgradeStartedText;
                }
            }
            private string upgradeStartedDetailText;
            /// <summary>
            /// Paired with UpgradeStarted; the two read different keys and cache separately.
            /// </summary>
            public string UpgradeStartedDetail
            {
                get
                {
                    if (upgradeStartedDetailText == null)
                        upgradeStartedDetailText = iniReader.ReadLangStrValue("固件升级", "应用程序大小失败");
                    return upgradeStartedDetailText;
                }
            }
            private string upgradeSucceededText;
            public string UpgradeSucceeded
            {
                get
                {
                    if (upgradeSucceededText == null)
                        upgradeSucceededText = iniReader.ReadLangStrValue("固件升级", "系统程序大小完成");
                    return upgradeSucceededText;
                }
            }
            private string upgradeSucceededDetailText;
            public string UpgradeSucceededDetail
            {
                get
                {
                    if (upgradeSucceededDetailText == null)
                        upgradeSucceededDetailText = iniReader.ReadLangStrValue("固件升级", "系统程序大小失败");
                    return upgradeSucceededDetailText;
                }
            }
            private string upgradeFailedText;
            /// <summary>
            /// Like the rest, the value is read once per instance, so switching language files
            /// later is not reflected here until a fresh instance is used.
            /// </summary>
            public string UpgradeFailed
            {
                get
                {
                    if (upgradeFailedText == null)
                        upgradeFailedText = iniReader.ReadLangStrValue("固件升级", "系统程序下载完成");
                    return upgradeFailedText;
                }
            }
            private string upgradeFailedDetailText;
            public string UpgradeFailedDetail
            {
                get
                {
                    if (upgradeFailedDetailText == null)
                        upgradeFailedDetailText = iniReader.ReadLangStrValue("固件升级", "下载压缩失败");
                    return upgradeFailedDetailText;
                }
            }
            private string downloadStartedText;
            /// <summary>
            /// Keys in this group come in pairs, one per property and its Detail partner, and each
            /// pair caches independently.
            /// </summary>
            public string DownloadStarted
            {
                get
                {
                    if (downloadStartedText == null)
                        downloadStartedText = iniReader.ReadLangStrValue("固件升级", "脱机固件更新完成");
                    return downloadStartedText;
                }
            }
            private string downloadStartedDetailText;
            public string DownloadStartedDetail
            {
                get
                {
                    if (downloadStartedDetailText == null)
                        downloadStartedDetailText = iniReader.ReadLangStrValue("固件升级", "脱机固件更新失败");
                    return downloadStartedDetailText;
                }
            }
            private string connectingText;
            public string Connecting
            {
                get
                {
                    // The key ends in a full-width ellipsis, which is part of the string passed to
                    // the reader.
                    if (connectingText == null)
                        connectingText = iniReader.ReadLangStrValue("固件升级", "正在连接到主机……");
                    return connectingText;
                }
            }
            private string tcpNotSelfText;
            public string TCPnotSelf
            {
                get
                {
                    if (tcpNotSelfText == null)
                        tcpNotSelfText = iniReader.ReadLangStrValue("固件升级", " 当前目标非TCP自升级模式");
                    return tcpNotSelfText;
                }
            }
            private string downloadProgramText;
            public string DownloadProgram
            {
                get
                {
                    // Also ends in a full-width ellipsis that belongs to the key.
                    if (downloadProgramText == null)
                        downloadProgramText = iniReader.ReadLangStrValue("固件升级", "开始下载当前程序，请稍后……");
                    return downloadProgramText;
                }
            }
            private string pathNotNullText;
            public string PathNotNull
            {
                get
                {
                    // One of the last three texts in this struct, each read from the firmware
                    // section under its own key.
                    if (pathNotNullText == null)
                        pathNotNullText = iniReader.ReadLangStrValue("固件升级", "脱机固件路径不能为空");
                    return pathNotNullText;
                }
            }
            private string noFileText;
            public string NoFile
            {
                get
                {
                    if (noFileText == null)
                        noFileText = iniReader.ReadLangStrValue("固件升级", "固件文件不存在");
                    return noFileText;
                }
            }
            private string notDownloadText;
            public string NotDownload
            {
                get
                {
                    if (notDownloadText == null)
                        notDownloadText = iniReader.ReadLangStrValue("固件升级", "不能下载");
                    return notDownloadText;
                }
            }
        }
        /// <summary>
        /// Four messages for choosing a USB device, all read from the "选择USB设备" section with the
        /// same null-tested lazy read.
        /// </summary>
        public struct LangSetUSBHIDFormStruct
        {
            private string noDeviceText;
            public string NoDevice
            {
                get
                {
                    // Several keys in this struct end with full-width punctuation ("。" or "；"),
                    // which is part of the key and must match the file exactly.
                    if (noDeviceText == null)
                        noDeviceText = iniReader.ReadLangStrValue("选择USB设备", "USB设备不存在。");
                    return noDeviceText;
                }
            }
            private string disconnectText;
            public string Disconnect
            {
                get
                {
                    if (disconnectText == null)
                        disconnectText = iniReader.ReadLangStrValue("选择USB设备", "未连接到任何设备。");
                    return disconnectText;
                }
            }
            /// <summary>
            /// Like every field in this struct, it starts null and is set on the first read of
            /// SelectDevice.
            /// </summary>
            private string selectDeviceText;
            public string SelectDevice
            {
                get
                {
                    if (selectDeviceText == null)
                        selectDeviceText = iniReader.ReadLangStrValue("选择USB设备", "请选择USB设备；");
                    return selectDeviceText;
                }
            }
            private string openFailText;
            public string OpenFail
            {
                get
                {
                    if (openFailText == null)
                        openFailText = iniReader.ReadLangStrValue("选择USB设备", "打开设备失败");
                    return openFailText;
                }
            }
        }
        /// <summary>
        /// Five result messages for the TCP options form, read from the "TCP高级选项配置" section.
        /// </summary>
        public struct LangConfigTCPFormStruct
        {
            private string readFailText;
            public string ReadFail
            {
                get
                {
                    // The Wi-Fi struct below passes the same key text but a different section, so
                    // the two ReadFail properties request separate entries and keep separate
                    // caches.
                    if (readFailText == null)
                        readFailText = iniReader.ReadLangStrValue("TCP高级选项配置", "读取失败");
                    return readFailText;
                }
            }
            private string writeSuccText;
            public string WriteSucc
            {
                get
                {
                    // Success and failure of a write use two separate keys and fields, so each is
                    // looked up only when first shown.
                    if (writeSuccText == null)
                        writeSuccText = iniReader.ReadLangStrValue("TCP高级选项配置", "设置成功");
                    return writeSuccText;
                }
            }
            private string writeFailText;
            public string WriteFail
            {
                get
                {
                    if (writeFailText == null)
                        writeFailText = iniReader.ReadLangStrValue("TCP高级选项配置", "设置失败");
                    return writeFailText;
                }
            }
            /// <summary>
            /// A single field per message means a null result here is simply retried on the next
            /// read.
            /// </summary>
            private string ipSetErrText;
            public string IPSetErr
            {
                get
                {
                    if (ipSetErrText == null)
                        ipSetErrText = iniReader.ReadLangStrValue("TCP高级选项配置", "IP格式错误");
                    return ipSetErrText;
                }
            }
            private string readSuccText;
            public string ReadSucc
            {
                get
                {
                    if (readSuccText == null)
                        readSuccText = iniReader.ReadLangStrValue("TCP高级选项配置", "读取成功");
                    return readSuccText;
                }
            }
        }
        /// <summary>
        /// Wi-Fi options form texts, all from the "WIFI高级选项配置" section; it shares no fields with
        /// the TCP struct even where key texts match.
        /// </summary>
        public struct LangConfigWifiFormStruct
        {
            private string readFailText;
            public string ReadFail
            {
                get
                {
                    if (readFailText == null)
                        readFailText = iniReader.ReadLangStrValue("WIFI高级选项配置", "读取失败");
                    return readFailText;
                }
            }
            private string failText;
            /// <summary>
            /// This property is named Fail rather than WriteFail, but it reads the same key text as
            /// the TCP struct's WriteFail, from its own section.
            /// </summary>
            public string Fail
            {
                get
                {
                    if (failText == null)
                        failText = iniReader.ReadLangStrValue("WIFI高级选项配置", "设置失败");
                    return failText;
                }
            }
            /// <summary>
            /// The reboot failure and reboot success texts are separate keys, each with its own
            /// cache field.
            /// </summary>
            private string rebootFailText;
            public string RebootFail
            {
                get
                {
                    if (rebootFailText == null)
                        rebootFailText = iniReader.ReadLangStrValue("WIFI高级选项配置", "重启失败");
                    return rebootFailText;
                }
            }
            private string rebootSuccText;
            public string RebootSucc
            {
                get
                {
                    if (rebootSuccText == null)
                        rebootSuccText = iniReader.ReadLangStrValue("WIFI高级选项配置", "重启已发送");
                    return rebootSuccText;
                }
            }
            /// <summary>
            /// Read from the Wi-Fi section, so it can differ from the TCP struct's WriteSucc even
            /// though the key text is the same.
            /// </summary>
            private string writeSuccText;
            public string WriteSucc
            {
                get
                {
                    if (writeSuccText == null)
                        writeSuccText = iniReader.ReadLangStrValue("WIFI高级选项配置", "设置成功");
                    return writeSuccText;
                }
            }
        }
        /// <summary>
        /// Eleven labels for the cam chart, all from the "凸轮图" section: simulated position, speed
        /// and acceleration, actual speed and position, integer and float formats, segment, two
        /// offsets and a coordinate.
        /// </summary>
        public struct LangCAMFormStruct
        {
            private string simuLocationText;
            public string SimuLocation
            {
                get
                {
                    // Same lazy read as elsewhere; the section argument keeps these keys apart
                    // from matching key text in other sections.
                    if (simuLocationText == null)
                        simuLocationText = iniReader.ReadLangStrValue("凸轮图", "仿真位置");
                    return simuLocationText;
                }
            }
            private string simuSpeedText;
            public string SimuSpeed
            {
                get
                {
                    if (simuSpeedText == null)
                        simuSpeedText = iniReader.ReadLangStrValue("凸轮图", "仿真速度");
                    return simuSpeedText;
                }
            }
            /// <summary>
            /// Shares the section with the other simulation labels but uses its own key and field.
            /// </summary>
            private string simuAccelerationText;
            public string SimuAcceleration
            {
                get
                {
                    if (simuAccelerationText == null)
                        simuAccelerationText = iniReader.ReadLangStrValue("凸轮图", "仿真加速度");
                    return simuAccelerationText;
                }
            }
            private string actualSpeedText;
            public string ActualSpeed
            {
                get
                {
                    if (actualSpeedText == null)
                        actualSpeedText = iniReader.ReadLangStrValue("凸轮图", "实际速度");
                    return actualSpeedText;
                }
            }
            private string actualLocationText;
            public string ActualLocation
            {
                get
                {
                    if (actualLocationText == null)
                        actualLocationText = iniReader.ReadLangStrValue("凸轮图", "实际位置");
                    return actualLocationText;
                }
            }
            /// <summary>
            /// Integer and Float are separate keys, so each number format's label can be translated
            /// on its own.
            /// </summary>
            private string integerText;
            public string Integer
            {
                get
                {
                    if (integerText == null)
                        integerText = iniReader.ReadLangStrValue("凸轮图", "整数");
                    return integerText;
                }
            }
            private string floatText;
            public string Float
            {
                get
                {
                    if (floatText == null)
                        floatText = iniReader.ReadLangStrValue("凸轮图", "浮点");
                    return floatText;
                }
            }
            private string segmentText;
            public string Segment
            {
                get
                {
                    if (segmentText == null)
                        segmentText = iniReader.ReadLangStrValue("凸轮图", "分段");
                    return segmentText;
                }
            }
            /// <summary>
            /// XCoordinateOffset and YCoordinateOffset each use their own key and field; neither
            /// reading fills the other.
            /// </summary>
            private string xCoordinateOffsetText;
            public string XCoordinateOffset
            {
                get
                {
                    if (xCoordinateOffsetText == null)
                        xCoordinateOffsetText = iniReader.ReadLangStrValue("凸轮图", "位置偏移");
                    return xCoordinateOffsetText;
                }
            }
            private string yCoordinateOffsetText;
            public string YCoordinateOffset
            {
                get
                {
                    if (yCoordinateOffsetText == null)
                        yCoordinateOffsetText = iniReader.ReadLangStrValue("凸轮图", "动子偏移");
                    return yCoordinateOffsetText;
                }
            }
            /// <summary>
            /// Last cam label; like the rest it is read once per instance and then returned from
            /// the field.
            /// </summary>
            private string xCoordinateText;
            public string XCoordinate
            {
                get
                {
                    if (xCoordinateText == null)
                        xCoordinateText = iniReader.ReadLangStrValue("凸轮图", "位置坐标");
                    return xCoordinateText;
                }
            }
        }
        public partial struct LangMasterConfigFormStruct
        {
            /// <summary>
            /// Thirteen string fields with no initializers, so each is null in any new or default
            /// instance, the same "not yet read" state the getters in this file test for.
            /// </summary>
            private string masterCache;
            private string masterConfigText2;
            private string masterConfigText3;
            private string masterConfigText4;
            private string masterConfigText5;
            private string masterConfigText6;
            /// <summary>
            /// The fields mix two naming styles, Cache-suffixed names and numbered masterConfigText
            /// names, but all are plain nullable string slots.
            /// </summary>
            private string cobIdSetErrCache;
            private string masterConfigText8;
            private string masterConfigText9;
            private string addFailDataLen8Cache;
            private string masterConfigText11;
            private string lenSetErrCache;
            /// <summary>
            /// Last of the fields; the struct is partial, so these fields are shared by every part
            /// of the declaration.
            /// </summary>
            private string dataSetErrCache;
        }
    }
}
