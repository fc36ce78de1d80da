/*
 * Supplies localized message texts for the common and CAM download areas, reading each one from a
 * language ini source through iniReader.ReadLangStrValue with a section name and a key. Every
 * property follows the same lazy pattern: the first get reads the text and stores it in its own
 * cache field, and later gets return that stored string without reading again. The section and key
 * constants below are the only link between a property and its ini entry. The CheckCoil and
 * ErrNoSupport_F getters stand out in how they choose the key or the section.
 */
namespace ELSAREL.LorsaTix.Common
{
    /// <summary>
    /// 多语言类
    /// </summary>
    public static partial class MultiLanguage
    {
        /// <summary>
        /// Section names passed as the first argument to ReadLangStrValue. The Common section
        /// serves the network, server and FuncB messages, and the CAMDown section serves the
        /// download, USB and coil messages.
        /// </summary>
        private const string SECTION_COMMON = "Common";
        private const string SECTION_CAMDOWN = "CAMDown";
        /// <summary>
        /// Only the string value of each key constant is looked up, not the constant's name.
        /// Renaming a constant leaves behaviour unchanged, but editing its text makes the matching
        /// property read a different ini entry.
        /// </summary>
        private const string KEY_ERROPENIPDEVICES = "ErrOpenIPDevices";
        private const string KEY_ERROPENOLDXCPFILE = "ErrOpenOldXCPFile";
        private const string KEY_ERRUDPTIMEOUT = "ErrUDPTimeout";
        private const string KEY_ERRUDPBROADCAST = "ErrUDPBroadcast";
        private const string KEY_ERRREMOTEHOSTCLOSE = "ErrRemoteHostClose";
        private const string KEY_ERRLOGINSERVER1 = "ErrLoginServer1";
        private const string KEY_ERRLOGINSERVER2 = "ErrLoginServer2";
        private const string KEY_ERRREGISTERNETWORKTYPE = "ErrRegisterNetworkType";
        private const string KEY_ERRGETDEVICEINFOFROMSERVER = "ErrGetDeviceInfoFromServer";
        private const string KEY_ERRTRANSMITCMD = "ErrTransmitCmd";
        private const string KEY_ERRHEARTCMDTOSERVER = "ErrHeartCmdToServer";
        private const string KEY_ERRPUNCHHOLE = "ErrPunchHole";
        private const string KEY_ERRNATTRAVERSING = "ErrNATTraversing";
        private const string KEY_ERRCONNECTGPRS = "ErrConnectGPRS";
        private const string KEY_ERRDISCONNECTGPRS = "ErrDisconnectGPRS";
        private const string KEY_ERRGETNEXTSERVERINFO = "ErrGetNextServerInfo";
        private const string KEY_ERRWAKEUP = "ErrWakeUp";
        private const string KEY_ERRNOTSUPPORTFUNCB = "ErrNotSupportFuncB";
        private const string KEY_ERRFUNCBCOMPILE = "ErrFuncBCompile";
        private const string KEY_ERRFUNCBLINK = "ErrFuncBLink";
        private const string KEY_ERREXPAND_COLLAPSE = "ErrExpand_Collapse";
        private const string KEY_NOCAMFUN = "NoCAMFUN";
        private const string KEY_ERRDOWNLOADFILEMISSING = "ErrDownloadFileMissing";
        private const string KEY_ERRFUNCFILEMISSING = "ErrFuncFileMissing";
        /// <summary>
        /// These two constants carry an Err prefix in their names, but their key values start with
        /// USB_ and have no Err prefix. The ini entries must be named USB_Timeout and USB_NotOpen.
        /// </summary>
        private const string KEY_ERRUSB_TIMEOUT = "USB_Timeout";
        private const string KEY_ERRUSB_NOTOPEN = "USB_NotOpen";
        /// <summary>
        /// The constant's name suggests a connection-OK message, but its value is the key
        /// CheckCoil. Only the CheckCoil property below uses it.
        /// </summary>
        private const string KEY_ERRCAMCONNECTOK = "CheckCoil";

        /// <summary>
        /// Null marks a text that has not been loaded yet. If ReadLangStrValue returns null, the
        /// field stays null and the next get reads again. Any non-null result, even an empty
        /// string, is cached and never read again.
        /// </summary>
        public static string ErrOpenIPDevices
        {
            get
            {
                // Example: the first ErrOpenIPDevices get reads key ErrOpenIPDevices from section
                // Common and stores the result. A second get skips the read and returns the same
                // string instance.
                if (cachedErrOpenIPDevices == null)
                    cachedErrOpenIPDevices = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERROPENIPDEVICES);
                return cachedErrOpenIPDevices;
            }
        }
        public static string ErrOpenOldXCPFile
        {
            get
            {
                if (cachedErrOpenOldXCPFile == null)
                    cachedErrOpenOldXCPFile = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERROPENOLDXCPFILE);
                return cachedErrOpenOldXCPFile;
            }
        }
        public static string ErrUDPTimeout
        {
            get
            {
                if (cachedErrUDPTimeout == null)
                    cachedErrUDPTimeout = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRUDPTIMEOUT);
                return cachedErrUDPTimeout;
            }
        }
        public static string ErrUDPBroadcast
        {
            get
            {
                if (cachedErrUDPBroadcast == null)
                    cachedErrUDPBroadcast = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRUDPBROADCAST);
                return cachedErrUDPBroadcast;
            }
        }
        public static string ErrRemoteHostClose
        {
            get
            {
                if (cachedErrRemoteHostClose == null)
                    cachedErrRemoteHostClose = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRREMOTEHOSTCLOSE);
                return cachedErrRemoteHostClose;
            }
        }
        /// <summary>
        /// ErrLoginServer1 and ErrLoginServer2 are separate ini entries with separate cache fields,
        /// so one can be loaded while the other is still null.
        /// </summary>
        public static string ErrLoginServer1
        {
            get
            {
                if (cachedErrLoginServer1 == null)
                    cachedErrLoginServer1 = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRLOGINSERVER1);
                return cachedErrLoginServer1;
            }
        }
        /// <summary>
        /// This getter follows the same rule as ErrLoginServer1, but for key ErrLoginServer2.
        /// </summary>
        public static string ErrLoginServer2
        {
            get
            {
                if (cachedErrLoginServer2 == null)
                    cachedErrLoginServer2 = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRLOGINSERVER2);
                return cachedErrLoginServer2;
            }
        }
        public static string ErrRegisterNetworkType
        {
            get
            {
                if (cachedErrRegisterNetworkType == null)
                    cachedErrRegisterNetworkType = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRREGISTERNETWORKTYPE);
                return cachedErrRegisterNetworkType;
            }
        }
        public static string ErrGetDeviceInfoFromServer
        {
            get
            {
                if (cachedErrGetDeviceInfoFromServer == null)
                    cachedErrGetDeviceInfoFromServer = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRGETDEVICEINFOFROMSERVER);
                return cachedErrGetDeviceInfoFromServer;
            }
        }
        /// <summary>
        /// No getter here resets a cache field. A text read once keeps being returned by these
        /// getters even if the ini data behind iniReader changes afterwards.
        /// </summary>
        public static string ErrTransmitCmd
        {
            get
            {
                if (cachedErrTransmitCmd == null)
                    cachedErrTransmitCmd = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRTRANSMITCMD);
                return cachedErrTransmitCmd;
            }
        }
        public static string ErrHeartCmdToServer
        {
            get
            {
                if (cachedErrHeartCmdToServer == null)
                    cachedErrHeartCmdToServer = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRHEARTCMDTOSERVER);
                return cachedErrHeartCmdToServer;
            }
        }
        public static string ErrPunchHole
        {
            get
            {
                if (cachedErrPunchHole == null)
                    cachedErrPunchHole = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRPUNCHHOLE);
                return cachedErrPunchHole;
            }
        }
        public static string ErrNATTraversing
        {
            get
            {
                if (cachedErrNATTraversing == null)
                    cachedErrNATTraversing = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRNATTRAVERSING);
                return cachedErrNATTraversing;
            }
        }
        public static string ErrConnectGPRS
        {
            get
            {
                if (cachedErrConnectGPRS == null)
                    cachedErrConnectGPRS = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRCONNECTGPRS);
                return cachedErrConnectGPRS;
            }
        }
        public static string ErrDisconnectGPRS
        {
            get
            {
                if (cachedErrDisconnectGPRS == null)
                    cachedErrDisconnectGPRS = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRDISCONNECTGPRS);
                return cachedErrDisconnectGPRS;
            }
        }
        public static string ErrGetNextServerInfo
        {
            get
            {
                if (cachedErrGetNextServerInfo == null)
                    cachedErrGetNextServerInfo = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRGETNEXTSERVERINFO);
                return cachedErrGetNextServerInfo;
            }
        }
        /// <summary>
        /// Like every property above it, this getter reads from section Common. The section
        /// switches to CAMDown at NoCAMFUN.
        /// </summary>
        public static string ErrWakeUp
        {
            get
            {
                if (cachedErrWakeUp == null)
                    cachedErrWakeUp = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRWAKEUP);
                return cachedErrWakeUp;
            }
        }
        public static string ErrNotSupportFuncB
        {
            get
            {
                if (cachedErrNotSupportFuncB == null)
                    cachedErrNotSupportFuncB = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRNOTSUPPORTFUNCB);
                return cachedErrNotSupportFuncB;
            }
        }
        public static string ErrFuncBCompile
        {
            get
            {
                if (cachedErrFuncBCompile == null)
                    cachedErrFuncBCompile = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRFUNCBCOMPILE);
                return cachedErrFuncBCompile;
            }
        }
        public static string ErrFuncBLink
        {
            get
            {
                if (cachedErrFuncBLink == null)
                    cachedErrFuncBLink = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERRFUNCBLINK);
                return cachedErrFuncBLink;
            }
        }
        /// <summary>
        /// The property name keeps the underscore, the backing field cachedErrExpandCollapse drops
        /// it, and the ini key is ErrExpand_Collapse. Renaming one of these does not rename the
        /// others.
        /// </summary>
        public static string ErrExpand_Collapse
        {
            get
            {
                if (cachedErrExpandCollapse == null)
                    cachedErrExpandCollapse = iniReader.ReadLangStrValue(SECTION_COMMON, KEY_ERREXPAND_COLLAPSE);
                return cachedErrExpandCollapse;
            }
        }
        /// <summary>
        /// From here on the getters read from section CAMDown. This one is backed by
        /// cachedNoCamFun, whose capitalization differs from the property name.
        /// </summary>
        public static string NoCAMFUN
        {
            get
            {
                if (cachedNoCamFun == null)
                    cachedNoCamFun = iniReader.ReadLangStrValue(SECTION_CAMDOWN, KEY_NOCAMFUN);
                return cachedNoCamFun;
            }
        }
        public static string ErrDownloadFileMissing
        {
            get
            {
                if (cachedErrDownloadFileMissing == null)
                    cachedErrDownloadFileMissing = iniReader.ReadLangStrValue(SECTION_CAMDOWN, KEY_ERRDOWNLOADFILEMISSING);
                return cachedErrDownloadFileMissing;
            }
        }
        /// <summary>
        /// ErrFuncFileMissing and ErrDownloadFileMissing share section CAMDown but use different
        /// keys and cache fields.
        /// </summary>
        public static string ErrFuncFileMissing
        {
            get
            {
                if (cachedErrFuncFileMissing == null)
                    cachedErrFuncFileMissing = iniReader.ReadLangStrValue(SECTION_CAMDOWN, KEY_ERRFUNCFILEMISSING);
                return cachedErrFuncFileMissing;
            }
        }
        /// <summary>
        /// This getter reads key USB_Timeout from section CAMDown and caches it in
        /// cachedUsbTimeout, following the usual null-check rule.
        /// </summary>
        public static string USB_Timeout
        {
            get
            {
                if (cachedUsbTimeout == null)
                    cachedUsbTimeout = iniReader.ReadLangStrValue(SECTION_CAMDOWN, KEY_ERRUSB_TIMEOUT);
                return cachedUsbTimeout;
            }
        }
        /// <summary>
        /// This getter reads key USB_NotOpen from section CAMDown and caches it in
        /// cachedUsbNotOpen.
        /// </summary>
        public static string USB_NotOpen
        {
            get
            {
                if (cachedUsbNotOpen == null)
                    cachedUsbNotOpen = iniReader.ReadLangStrValue(SECTION_CAMDOWN, KEY_ERRUSB_NOTOPEN);
                return cachedUsbNotOpen;
            }
        }
        /// <summary>
        /// The key comes from KEY_ERRCAMCONNECTOK, whose value is CheckCoil. The lookup is section
        /// CAMDown, key CheckCoil, even though the constant is named for a connection-OK message.
        /// </summary>
        public static string CheckCoil
        {
            get
            {
                if (cachedCheckCoil == null)
                    cachedCheckCoil = iniReader.ReadLangStrValue(SECTION_CAMDOWN, KEY_ERRCAMCONNECTOK);
                return cachedCheckCoil;
            }
        }
        /// <summary>
        /// Unlike the other getters, this one passes its section and key as inline literals rather
        /// than constants. Section Err is not among the section constants above, so changing this
        /// entry means editing these literals here.
        /// </summary>
        public static string ErrNoSupport_F
        {
            get
            {
                if (cachedErrNoSupportF == null)
                    cachedErrNoSupportF = iniReader.ReadLangStrValue("Err", "ErrNoSupport_F");
                return cachedErrNoSupportF;
            }
        }
    }
}
