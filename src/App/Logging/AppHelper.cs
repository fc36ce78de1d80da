/*
 * Collects static helpers shared across the application: fixed paths under the startup folder,
 * settings read from INI files and cached, message routing to the output window and status bar,
 * conversions between raw register values and display text, WinForms control helpers, file
 * serialization, and device identifier formatting. Apart from the nested binder, every method and
 * field is static, so cached settings and path strings are process-wide. Most settings getters
 * keep their first read in a private field, so later edits to the file are not seen unless a
 * setter also updates the cache. The Format* and TryParse* methods pair up by ShowStyleEnum, and
 * the parse side strips the spaces that FormatBinaryGroups inserts. Parse and deserialize failures
 * go through ShowError or LogMessage, and LogMessage reaches the output window only once
 * MainForm.IsInitOK is true.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using ELSAREL.LorsaTix.Common;

using ELSAREL.LorsaTix.WinForms;
using System.Text;
using System.Collections;
using System.Diagnostics;

using Microsoft.Win32;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Drawing;
using System.Xml.Serialization;

namespace App.Logging
{


    /// <summary>
    /// Holds only static state and helpers. Static field initializers run in textual order, so each
    /// path built from DataFolder, RuntimeFolder, UserDataFolder or TempFolder must stay below the
    /// field it uses.
    /// </summary>
    class AppHelper
    {
        /// <summary>
        /// Condition that WaitUntil polls every 10 ms until it returns true or the timeout passes.
        /// </summary>
        public delegate bool WaitCondition();

        #region public static var
        public static int PendingCount;
        public static int RetryCount;
        public static bool IsBusy = false;

        /// <summary>
        /// Process-wide text buffers. StringBuilder is not thread-safe, so writers on different
        /// threads must coordinate.
        /// </summary>
        public static StringBuilder PendingLog = new StringBuilder();
        public static StringBuilder ErrorLog = new StringBuilder();

        /// <summary>
        /// Every path here starts from Application.StartupPath and uses backslash separators. No
        /// folder is created when these fields are set.
        /// </summary>
        public static string ConfigPath = Application.StartupPath + "\\PLCCommon.ini";
        public static string BackupPath = Application.StartupPath + "\\Backup\\";
        public static string SettingsFolder = Application.StartupPath + "\\";
        /// <summary>
        /// Recomputed on every read from the current MultiLanguage.Nation, so a language switch
        /// changes the file it names. GetNationDataPath builds the same string.
        /// </summary>
        public static string NationFolder => Application.StartupPath + "\\" + MultiLanguage.Nation + "\\Company.ini";
        /// <summary>
        /// Has no trailing backslash. Most fields built from it hold full file paths: for example,
        /// ProjectFolder is the startup folder plus \PLCRoot\PLCRoot.json.
        /// </summary>
        public static string DataFolder = Application.StartupPath + "\\PLCRoot";
        public static string ProjectFolder = DataFolder + "\\PLCRoot.json";
        public static string ReportFolder = DataFolder + "\\PC.json";
        public static string ExportFolder = DataFolder + "\\PLCSubprogram.xml";
        public static string TemplateFolder = DataFolder + "\\VarGList.xls";
        public static string BackupFolder = DataFolder + "\\VarWList.xml";
        public static string CacheFolder = DataFolder + "\\PLCMonitorList.xml";
        public static string ResourceFolder = DataFolder + "\\StructData.xml";
        public static string ImageFolder = DataFolder + "\\StructRootCtrl.xml";
        public static string HelpFolder = DataFolder + "\\PLCActiveBasic.ini";
        public static string ToolsFolder = DataFolder + "\\PLCWatchBasic.ini";
        public static string PluginFolder = DataFolder + "\\V8Ctrl.json";
        public static string LogFolder = DataFolder + "\\PLCSettings.ini";
        public static string UpdateFolder = DataFolder + "\\PLCCoPrjList.ini";
        /// <summary>
        /// Resolves to the same V8Ctrl.json path as PluginFolder.
        /// </summary>
        public static string ExtensionsFolder = DataFolder + "\\V8Ctrl.json";

        /// <summary>
        /// Ends with a backslash, so the file names appended below need no separator. ConfigFolder,
        /// on the next line, has none at its end.
        /// </summary>
        public static string RuntimeFolder = Application.StartupPath + "\\PLCToCpp\\";
        public static string ConfigFolder = Application.StartupPath + "\\PLCToCs";
        public static string RuntimeLibFolder = RuntimeFolder + "PLCAfx.h";
        public static string ProgramsFolder = RuntimeFolder + "usr\\PLCBlock.cpp";
        public static string ScriptsFolder = RuntimeFolder + "user.h";
        public static string SamplesFolder = RuntimeFolder + "user.cpp";
        public static string RuntimeRootFolder = RuntimeFolder;
        /// <summary>
        /// Ends with a backslash, so UserDataBackupFolder and DriverBackupFolder append their names
        /// directly.
        /// </summary>
        public static string UserDataFolder = DataFolder + "\\StartUp\\";
        public static string UserDataBackupFolder = UserDataFolder + "IPDevice.xml";
        public static string ServerFolder = Application.StartupPath + "\\DockLayout.xml";
        public static string ServerConfigFolder = Application.StartupPath + "\\shotonlineai.exe";
        /// <summary>
        /// Has no trailing backslash, which is why the subfolders below are joined with an explicit
        /// one.
        /// </summary>
        public static string TempFolder = Application.StartupPath + "\\Projects";
        public static string TempCacheFolder = TempFolder + "\\empty";
        public static string TempLogFolder = TempFolder + "\\CircleTest";
        public static string TempExportFolder = TempFolder + "\\FreeMotion";
        public static string TempDemoFolder = TempFolder + "\\Mpi2Dian";
        public static string TempBackupFolder = TempFolder + "\\MpiMotion";
        public static string DriverFolder = Application.StartupPath + "\\skin";

        public static string DriverDataFolder = DataFolder + "\\PLC.info";
        public static string DriverBackupFolder = UserDataFolder + "FuncLib\\";

        public static string DefaultLanguageName = "PLC.cs";
  
        public static string HelpDataFolder = DataFolder + "\\PLCCommon.cs";
        public static string HelpIndexFolder = DataFolder + "\\PLCUser.cs";
        public static string LastSelectedFile = "";
        public static string TemplateRootFolder = Application.StartupPath + "\\PLCPlugin.dll";
        public static string PluginDirectory = "";
        public static string PlcSourceFolder = Application.StartupPath + "\\Splash.png";
        public static string StartupFolder = Application.StartupPath + "\\";
        public static string StartupFilePath = "";
        /// <summary>
        /// Alias over StartupFilePath, so reading or writing either name sees the same value.
        /// </summary>
        public static string StartupProjectPath { get { return StartupFilePath; } set { StartupFilePath = value; } }
        #endregion
        #region Common
        /// <summary>
        /// Created stopped, so anyone timing with it must call Start first.
        /// </summary>
        public static System.Diagnostics.Stopwatch ElapsedTimer = new Stopwatch();


        /// <summary>
        /// Gates LogDebugMessage only; the other logging methods ignore it.
        /// </summary>
        public static bool IsLoggingEnabled = true;//有错误的话输出详细错误

        //write ini
        public static IniClass MainIni = new IniClass(SettingsFolder + "PLCSet.ini", System.Text.Encoding.GetEncoding(936));

        #endregion

        #region PLCSet.ini
        /// <summary>
        /// Null means not yet read, so the NoLimit key is read from the file once per process,
        /// provided the read returns text.
        /// </summary>
        static private string licensedFlagValue = null;
        /// <summary>
        /// True only when the cached text is exactly "1". A missing key, "0", " 1" or any other
        /// text gives false. CompanyName and ProductName call this on every read.
        /// </summary>
        static public bool IsLicensedFlagSet()
        {
            if (licensedFlagValue == null) licensedFlagValue = MainIni.ReadLangStrValue("Common", "NoLimit");
            if (licensedFlagValue == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        static private string featureOneValue = null;
        /// <summary>
        /// Same read-once pattern for the FreeCutDemo key: only "1" enables.
        /// </summary>
        static public bool IsFeatureOneEnabled()
        {
            if (featureOneValue == null) featureOneValue = MainIni.ReadLangStrValue("Common", "FreeCutDemo");
            if (featureOneValue == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        static private string featureTwoValue = null;
        /// <summary>
        /// Same read-once pattern for the QuickLoad key: only "1" enables.
        /// </summary>
        static public bool IsFeatureTwoEnabled()
        {
            if (featureTwoValue == null) featureTwoValue = MainIni.ReadLangStrValue("Common", "QuickLoad");
            if (featureTwoValue == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        static private string remoteAllowedValue = null;
        /// <summary>
        /// The default is the reverse of the checks above. Only an exact "0" gives false, so any
        /// other value of ShowTabTipAlways, including an empty one, counts as allowed.
        /// </summary>
        static public bool IsRemoteAllowed()
        {
            if (remoteAllowedValue == null) remoteAllowedValue = MainIni.ReadLangStrValue("Common", "ShowTabTipAlways");
            if (remoteAllowedValue == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        static private string noRemoteValue = null;
        /// <summary>
        /// Reads the NoRemote key once. Only "1" gives true, which is the opposite default to
        /// IsRemoteAllowed.
        /// </summary>
        static public bool NoRemote
        {
            get
            {
                if (noRemoteValue == null) noRemoteValue = MainIni.ReadLangStrValue("Common", "NoRemote");
                if (noRemoteValue == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// None doubles as the not-yet-read marker. If the stored number maps to None, the key is
        /// read again on every call.
        /// </summary>
        static private ELSAREL.LorsaTix.WinForms.PLCVersionEnum plcVersion = PLCVersionEnum.None;
        /// <summary>
        /// The integer is cast without a range check, so any stored number becomes a PLCVersionEnum
        /// value even if no member has it. FormatDeviceId calls this several times per id and
        /// relies on the cache after the first read.
        /// </summary>
        static public ELSAREL.LorsaTix.WinForms.PLCVersionEnum PlcVersion()
        {
            if (plcVersion == PLCVersionEnum.None)
            {

                plcVersion =( PLCVersionEnum)(MainIni.ReadIntValue("Common", "PLCVersion"));
            }
           
            return plcVersion;
        }
        static private string autoUpdateValue = null;
        /// <summary>
        /// Only "0" turns this off. Any other FastLoad value, including an empty one, means
        /// enabled.
        /// </summary>
        static public bool IsAutoUpdateEnabled()
        {
            if (autoUpdateValue == null) autoUpdateValue = MainIni.ReadLangStrValue("Common", "FastLoad");
            if (autoUpdateValue == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Updates the cache before writing, so IsAutoUpdateEnabled reflects the new value at once
        /// without rereading. True is stored as "1" and false as "0".
        /// </summary>
        static public void SetAutoUpdate(bool value)
        {
            autoUpdateValue = value ? "1" : "0";
            MainIni.WriteValue("Common", "FastLoad", autoUpdateValue);
        }
        #endregion

        #region Company.ini
        /// <summary>
        /// Opens the same PLCSet.ini path and code page as MainIni, through a separate IniClass
        /// instance. The MQTT getters below read from it.
        /// </summary>
        static public IniClass ServerIni = new IniClass(SettingsFolder + "PLCSet.ini", System.Text.Encoding.GetEncoding(936));

        static private string mqttUser = "";
        /// <summary>
        /// The empty string is the unread marker, so an empty wifi_Station value is read again on
        /// each call.
        /// </summary>
        static public string GetMqttUser()
        {
            if (mqttUser == "")
            {
                mqttUser = ServerIni.ReadLangStrValue("Common", "wifi_Station");
            }
            return mqttUser;
        }

        static private string mqttHostName = "";
        /// <summary>
        /// Uses the same empty-string marker as GetMqttUser, so an empty MQTT_HostName entry is
        /// reread on every access.
        /// </summary>
        static public string MQTT_HostName
        {
            get
            {
                if (mqttHostName == "")
                {
                    mqttHostName = ServerIni.ReadLangStrValue("Common", "MQTT_HostName");
                }
                return mqttHostName;
            }
        }
        /// <summary>
        /// Builds a new IniClass on every access from NationFolder, so each read or write follows
        /// the current language folder. Nothing is cached at this level.
        /// </summary>
        static public IniClass LicenseIni => new IniClass(NationFolder, System.Text.Encoding.GetEncoding(936));

        /// <summary>
        /// Reads CompanyName from the language folder's Company.ini once. While IsLicensedFlagSet
        /// is true, it then forces both the cache and the file to four spaces, writing only when
        /// the cached value differs. For example, a stored "X" is overwritten on the first read and
        /// left alone afterwards. Because four spaces is not empty, later reads never touch the
        /// file again.
        /// </summary>
        static public string CompanyName
        {
            get
            {
                //query company name
                if (companyName == "")
                {
                    companyName = LicenseIni.ReadLangStrValue("Common", "CompanyName");
                }
                if (IsLicensedFlagSet())
                {
                    if (companyName != "    ")
                    {
                        //write
                        companyName = "    ";
                        LicenseIni.WriteValue("Common", "CompanyName", "    ");
                    }
                }

                return companyName;
            }
        }
        static private string companyName = "";

        /// <summary>
        /// Applies the same read-once and override rule as CompanyName to the ProductName key,
        /// writing four spaces to the file only when the cached value differs.
        /// </summary>
        static public string ProductName
        {
            get
            {
                //query product name
                if (productName == "")
                {
                    productName = LicenseIni.ReadLangStrValue("Common", "ProductName");
                }
                if (IsLicensedFlagSet())
                {
                    if (productName != "    " && productName != "    ")
                    {
                        //write
                        productName = "    ";
                        LicenseIni.WriteValue("Common", "ProductName", "    ");
                    }
                }

                return productName;
            }
        }
        static private string productName = "";
        /// <summary>
        /// Read once from the language folder's Company.ini and never overridden by the licensed
        /// flag. An empty stored value keeps being reread, as the empty string is the unread
        /// marker.
        /// </summary>
        static public string Address
        {
            get
            {
                //query
                if (address == "")
                {
                    address = LicenseIni.ReadLangStrValue("Common", "Address");
                }
                return address;
            }
        }
        static private string address = "";
        /// <summary>
        /// Follows the same pattern as Address for the Phone key.
        /// </summary>
        static public string Phone
        {
            get
            {
                //query
                if (phone == "")
                {
                    phone = LicenseIni.ReadLangStrValue("Common", "Phone");
                }
                return phone;
            }
        }
        static private string phone = "";
        #endregion

        #region Paths
        /// <summary>
        /// Shortcut to the shared language text table that supplies the error, question and input
        /// captions used below.
        /// </summary>
        private static MultiLanguage.LangStaticClassStruct GetLangText()
        {
            return MultiLanguage.LangStaticClass;
        }

        /// <summary>
        /// Ends with a backslash so file names can be appended. GetNationDataPath adds Company.ini
        /// to it, giving the same path as NationFolder.
        /// </summary>
        public static string GetNationPath()
        {
            return Application.StartupPath + "\\" + MultiLanguage.Nation + "\\";
        }

        public static string GetNationDataPath()
        {
            return GetNationPath() + "Company.ini";
        }
        #endregion

        #region TextBox
        [DllImport("User32.DLL", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        public static Point GetCaretPosition(TextBox textBox)
        {
            Point position = new Point(0, 0);
            if (textBox != null)
            {
                string before = textBox.Text.Substring(0, textBox.SelectionStart);     // EM_LINEFROMCHAR/EM_LINEINDEX: Mono's SendMessage answers 0, its GetLineFromCharIndex counts from 1
                int line = before.Split('\n').Length - 1;
                int column = before.Length - before.LastIndexOf('\n') - 1;
                position.Y = line;
                position.X = column;
            }
            return position;
        }

        public static int GetLineHeight(TextBox textBox)
        {
            int height = textBox.Lines.Length > 2 ? textBox.GetPositionFromCharIndex(textBox.GetFirstCharIndexFromLine(1)).Y - textBox.GetPositionFromCharIndex(0).Y : 0;
            return height > 0 ? height : textBox.Font.Height + 1;    // before the box has laid out its lines
        }

        /// <summary>
        /// Divides the first line's vertical offset by the line height, giving how many lines lie
        /// scrolled out of view above. For example, an offset of 48 px with 16 px lines gives 3.
        /// </summary>
        public static int GetLineCount(TextBox textBox)
        {
            return Math.Abs(textBox.GetPositionFromCharIndex(0).Y) / GetLineHeight(textBox);    // the first line's offset: Mono adds the scrolled height that .NET subtracts
        }

        /// <summary>
        /// Selects the whole text of lineIndex and scrolls the box to it. An index outside 0 to
        /// Lines.Length - 1 does nothing.
        /// </summary>
        public static void ScrollToLine(TextBox textBox, int lineIndex)
        {
            int start = 0;
            int lineCount = textBox.Lines.Length;
            string[] lines = textBox.Lines;
            if (lineIndex < lineCount && lineIndex >= 0)
            {
                // Adds two characters per earlier line, which assumes \r\n breaks. For example,
                // lines "ab", "cde" and "f" with lineIndex 2 give start 2 + 2 + 3 + 2 = 9 and a
                // selection length of 1.
                for (int i = 0; i < lineIndex; i++)
                {
                    start += lines[i].Length + 2;
                }
                textBox.SelectionStart = start;
                textBox.SelectionLength = lines[lineIndex].Length;
                textBox.ScrollToCaret();
                // Within ten lines of either end of the text, the scroll is requested a second
                // time.
                if (lineIndex > lineCount - 10 || lineIndex < 10) textBox.ScrollToCaret();
                textBox.Focus();
            }
        }
        #endregion

        #region Output
        /// <summary>
        /// Drops empty messages, and anything sent before MainForm.IsInitOK is true, so early
        /// messages are lost rather than queued. A null message passes the empty test and is
        /// forwarded.
        /// </summary>
        public static void LogMessage(string message)
        {
            if (message != "")
            {
                if (MainForm.IsInitOK) OutPutForm.GetInstance().AddMsg(message);
            }
        }

        /// <summary>
        /// Applies the same filtering as LogMessage and passes the flag through to AddMsg
        /// unchanged.
        /// </summary>
        public static void LogMessageEx(string message, bool flag)
        {
            if (message != "")
            {
                if (MainForm.IsInitOK) OutPutForm.GetInstance().AddMsg(message, flag);
            }
        }

        /// <summary>
        /// Ignores OK and turns any other code into localized text. Unlike LogMessage, it does not
        /// wait for MainForm.IsInitOK.
        /// </summary>
        public static void LogError(ErrCodeEnum errCode)
        {
            if (errCode != ErrCodeEnum.OK)
            {
                OutPutForm output = OutPutForm.GetInstance();
                output.AddMsg(MultiLanguage.ErrString(errCode));
            }
        }

        /// <summary>
        /// Appends the localized row and column labels. For example, error text E with row 3 and
        /// column 7 becomes E, a space, the row label, "3, ", the column label and "7".
        /// </summary>
        public static void LogErrorAt(ErrCodeEnum errCode, int row, int col)
        {
            if (errCode != ErrCodeEnum.OK)
            {
                OutPutForm output = OutPutForm.GetInstance();
                output.AddMsg(string.Concat(new object[] { MultiLanguage.ErrString(errCode), " ", MultiLanguage.LangStaticClass.Row, row, ", ", MultiLanguage.LangStaticClass.Col, col }));
            }
        }

        /// <summary>
        /// Controlled only by IsLoggingEnabled. It skips the empty-message and initialization
        /// checks that LogMessage applies.
        /// </summary>
        public static void LogDebugMessage(string message)
        {
            if (IsLoggingEnabled) OutPutForm.GetInstance().AddMsg(message);
        }

        /// <summary>
        /// Sends the structured error to the output window's list, which is kept apart from the
        /// plain messages.
        /// </summary>
        public static void LogErrorStruct(ErrMsgStruct errMsg)
        {
            OutPutForm.GetInstance().AddListMsg(errMsg);
        }

        /// <summary>
        /// True clears only the list of structured errors and false only the plain message text;
        /// neither call clears both.
        /// </summary>
        public static void ClearLog(bool listOnly)
        {
            if (listOnly) OutPutForm.GetInstance().ClearListMsg(); else OutPutForm.GetInstance().ClearMsg();
        }

        /// <summary>
        /// Checks for a missing main form, so it can be called before the form exists. The other
        /// status methods below call through without that check.
        /// </summary>
        public static void ShowStatusRowCol(int row, int col)
        {
            if (MainForm.GetInstance() != null) MainForm.GetInstance().ShowSBarRowCol(row, col);
        }

        public static void ShowStatusInfo(string message)
        {
            MainForm.GetInstance().ShowSBarInfo(message);
        }

        public static void ShowStatusP2PInfo(string message)
        {
            MainForm.GetInstance().ShowSBarP2PInfo(message, Color.Black);
        }

        /// <summary>
        /// Shows the localized error text in the same black P2P status area as ShowStatusP2PInfo.
        /// </summary>
        public static void ShowStatusError(ErrCodeEnum errCode)
        {
            MainForm.GetInstance().ShowSBarP2PInfo(MultiLanguage.ErrString(errCode), Color.Black);
        }
        #endregion

        #region Recent files
        /// <summary>
        /// Keeps at most the first four entries, writing Count and File0 to File3 under
        /// HKCU\Software\PLC\RecentFiles. CreateSubKey opens the key, or creates it. File entries
        /// from an earlier, longer save stay in the registry, but LoadRecentFiles reads no further
        /// than Count.
        /// </summary>
        public static void SaveRecentFiles(string[] files)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\PLC\\RecentFiles"))
            {
                int count;
                if (files.Length > 4) count = 4; else count = files.Length;
                key.SetValue("Count", count);
                for (int i = 0; i < count; i++)
                {
                    key.SetValue("File" + i, files[i]);
                }
            }
        }

        /// <summary>
        /// Reads Count, caps it at four and fills the array from File0 upward. A missing Count
        /// makes the unboxing cast throw, which is caught and yields an empty array. A missing
        /// FileN entry leaves that slot null.
        /// </summary>
        public static void LoadRecentFiles(out string[] files)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\PLC\\RecentFiles"))
            {
                try
                {
                    int count = (int)key.GetValue("Count");
                    if (count > 4) count = 4;
                    files = new string[count];
                }
                catch (Exception)
                {
                    files = new string[0];
                }
                for (int i = 0; i < files.Length; i++)
                {
                    files[i] = (string)key.GetValue("File" + i);
                }
            }
        }
        #endregion

        #region Bits
        /// <summary>
        /// Packs 16 bits starting at start into a short, with bits[start] as the least significant
        /// bit. For example, only bits[start] and bits[start + 2] set gives 5. bits[start + 15]
        /// lands in the sign bit, so it alone gives -32768. The array must hold at least start + 16
        /// bits, or the indexer throws.
        /// </summary>
        public static short ReadBitsToInt16(BitArray bits, int start)
        {
            int bit = 0;
            int value = 0;
            for (int i = start; i < start + 16; i++, bit++)
            {
                if (bits[i])
                {
                    value |= 1 << bit;
                }
            }
            return (short)value;
        }

        /// <summary>
        /// Uses the same layout for 32 bits. bits[start + 31] sets bit 31, which makes the result
        /// negative.
        /// </summary>
        public static int ReadBitsToInt32(BitArray bits, int start)
        {
            int bit = 0;
            int value = 0;
            for (int i = start; i < start + 32; i++, bit++)
            {
                if (bits[i])
                {
                    value |= 1 << bit;
                }
            }
            return value;
        }

        /// <summary>
        /// Builds from the top bit down, shifting left before each OR, so bits[start + 63] ends up
        /// most significant and bits[start] least. The long accumulator and 1L are needed because
        /// shifting an int by 32 or more wraps the count modulo 32.
        /// </summary>
        public static long ReadBitsToInt64(BitArray bits, int start)
        {
            long value = 0L;
            for (int i = start + 63; i > start - 1; i--)
            {
                value <<= 1;
                if (bits[i])
                {
                    value |= 1L;
                }
            }
            return value;
        }

        /// <summary>
        /// Inserts a space every four characters, counted from the right. For example,
        /// "111100001010" has length 12 and (12 - 1) / 4 = 2 groups, so it becomes "11110000 1010"
        /// and then "1111 0000 1010". Positions come from the original length and fall as i grows,
        /// so earlier inserts never shift later ones. Text of four characters or fewer gets no
        /// space.
        /// </summary>
        public static string FormatBinaryGroups(string text)
        {
            int length = text.Length;
            int groups = (length - 1) / 4;
            for (int i = 1; i <= groups; i++) text = text.Insert(length - 4 * i, " ");
            return text;
        }

        /// <summary>
        /// The shift binds tighter than &amp;, so this is (value &gt;&gt; bit) &amp; 1 and always
        /// gives 0 or 1.
        /// </summary>
        public static int GetBit(int value, int bit)
        {
            return value >> bit & 1;
        }

        /// <summary>
        /// State 1 sets the bit; any other state clears it.
        /// </summary>
        public static int SetBit(int value, int state, int bit)
        {
            if (state == 1) return value | 1 << bit; else return value & ~(1 << bit);
        }

        /// <summary>
        /// Takes count bits starting at start. For example, value 180 (10110100) with start 2 and
        /// count 3 gives 180 &gt;&gt; 2 = 45, and 45 &amp; 7 = 5. The shift keeps the sign for
        /// negative values, and the mask trims it.
        /// </summary>
        public static int ExtractBits(int value, int start, int count)
        {
            return value >> start & (1 << count) - 1;
        }

        /// <summary>
        /// Copies the low count bits of source into value from bit start upward, clearing the bits
        /// where source has 0. For example, value 0, source 5, start 4 and count 3 set bits 4 and
        /// 6, giving 80. BitArray numbers bits from the first byte's lowest bit, so on
        /// little-endian machines bits[i] is bit i of source. Positions past 32 are cleared.
        /// </summary>
        public static int SetBitsFromInt(int value, int source, int start, int count)
        {
            BitArray bits = new BitArray(BitConverter.GetBytes(source));
            for (int i = 0; i < count; i++)
            {
                if (i < bits.Count && bits[i])
                {
                    value |= 1 << start;
                }
                else
                {
                    value &= ~(1 << start);
                }
                start++;
            }
            return value;
        }

        /// <summary>
        /// Assembles four 16-bit words, with values[start] lowest and values[start + 3] highest;
        /// for example, {0, 1, 0, 0} gives 65536. Masking with 65535 stops a negative short from
        /// sign-extending over the higher words. The first shift acts on 0 and changes nothing.
        /// </summary>
        public static long ReadInt64FromShorts(short[] values, int start)
        {
            long result = 0L;
            result <<= 16;
            result |= values[start + 3] & 65535;
            result <<= 16;
            result |= values[start + 2] & 65535;
            result <<= 16;
            result |= values[start + 1] & 65535;
            result <<= 16;
            result |= values[start] & 65535;
            return result;
        }
        #endregion

        #region Value formatting
        /// <summary>
        /// Renders a short in the chosen display style. Bin uses Convert's two's-complement digits,
        /// grouped by FormatBinaryGroups. Hex is padded to four digits. NoSign reinterprets the
        /// value as ushort, so -1 gives 65535. Char shows the high byte, then the low byte, as
        /// characters. Unknown styles give an empty string.
        /// </summary>
        public static unsafe string FormatInt16(ShowStyleEnum style, short value)
        {
            switch (style)
            {
                case ShowStyleEnum.Decimal:
                    return value.ToString();
                case ShowStyleEnum.Bin:
                    return FormatBinaryGroups(Convert.ToString(value, 2));
                case ShowStyleEnum.Hex:
                    return string.Format("{0:X}", value).PadLeft(4, '0');
                case ShowStyleEnum.NoSign:
                    return ((ushort)value).ToString();
                case ShowStyleEnum.Char:
                    return string.Concat((char)(value >> 8), ((char)(value & 255)).ToString());
                case ShowStyleEnum.FloatingPoint:
                    float* floatValue = (float*)(&value);
                    return (*floatValue).ToString("G");
                default:
                    return "";
            }
        }

        /// <summary>
        /// This is the 32-bit counterpart: Hex gives eight digits, NoSign uses uint, and Char gives
        /// four characters from the most significant byte down.
        /// </summary>
        public static unsafe string FormatInt32(ShowStyleEnum style, int value)
        {
            switch (style)
            {
                case ShowStyleEnum.Decimal:
                    return value.ToString();
                case ShowStyleEnum.Bin:
                    return FormatBinaryGroups(Convert.ToString(value, 2));
                case ShowStyleEnum.Hex:
                    return string.Format("{0:X}", value).PadLeft(8, '0');
                case ShowStyleEnum.NoSign:
                    return ((uint)value).ToString();
                case ShowStyleEnum.Char:
                    return string.Concat(new object[] { (char)(value >> 24), ((char)(value >> 16 & 255)).ToString(), (char)(value >> 8 & 255), (char)(value & 255) });
                case ShowStyleEnum.FloatingPoint:
                    float* floatValue = (float*)(&value);
                    return (*floatValue).ToString("G");
                default:
                    return "";
            }
        }

        /// <summary>
        /// This is the 64-bit counterpart. FloatingPoint reinterprets the same eight bytes as a
        /// double, matching what TryParseInt64 stores.
        /// </summary>
        public static unsafe string FormatInt64(ShowStyleEnum style, long value)
        {
            switch (style)
            {
                case ShowStyleEnum.Decimal:
                    return value.ToString();
                case ShowStyleEnum.Bin:
                    return FormatBinaryGroups(Convert.ToString(value, 2));
                case ShowStyleEnum.Hex:
                    return string.Format("{0:X}", value).PadLeft(16, '0');
                case ShowStyleEnum.NoSign:
                    return ((ulong)value).ToString();
                case ShowStyleEnum.Char:
                    return string.Concat(new object[] { ((char)(value >> 56)).ToString(), (char)(value >> 48 & 255L), (char)(value >> 40 & 255L), (char)(value >> 32 & 255L), (char)(value >> 24 & 255L), (char)(value >> 16 & 255L), (char)(value >> 8 & 255L), (char)(value & 255L) });
                case ShowStyleEnum.FloatingPoint:
                    double* doubleValue = (double*)(&value);
                    return (*doubleValue).ToString("G");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Parses text in a display style back to a short, removing spaces first so grouped binary
        /// from FormatInt16 round-trips; for example, "0000 0101" in Bin gives 5. Any failure shows
        /// an error box with the input and returns false with value 0. That includes overflow and
        /// the FloatingPoint style, which has no case here.
        /// </summary>
        public static bool TryParseInt16(ShowStyleEnum style, string text, out short value)
        {
            try
            {
                switch (style)
                {
                    case ShowStyleEnum.Decimal:
                        value = short.Parse(text.Replace(" ", ""));
                        return true;
                    case ShowStyleEnum.Bin:
                        value = Convert.ToInt16(text.Replace(" ", ""), 2);
                        return true;
                    case ShowStyleEnum.Hex:
                        value = Convert.ToInt16(text.Replace(" ", ""), 16);
                        return true;
                    case ShowStyleEnum.NoSign:
                        // Parses as ushort and reinterprets, so "65535" becomes -1 under the
                        // default unchecked conversion.
                        value = (short)ushort.Parse(text.Replace(" ", ""));
                        return true;
                    case ShowStyleEnum.Char:
                        // Pads on the left with NUL so that a single character fills the low byte;
                        // for example, "A" gives 65 and "AB" gives 0x4142. When the text is
                        // longer, only the first two characters are used.
                        string chars = text.PadLeft(2, '\0');
                        value = (short)(char.Parse(chars.Substring(0, 1)) << 8 | char.Parse(chars.Substring(1, 1)));
                        return true;
                    default:
                        ShowError(GetLangText().InputErr + text);
                        value = 0;
                        return false;
                }
            }
            catch (Exception)
            {
                ShowError(GetLangText().InputErr + text);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// This is the 32-bit counterpart of TryParseInt16, and it adds FloatingPoint: the text is
        /// parsed as a float and its bit pattern returned, so "1.5" gives 0x3FC00000.
        /// </summary>
        public static unsafe bool TryParseInt32(ShowStyleEnum style, string text, out int value)
        {
            try
            {
                switch (style)
                {
                    case ShowStyleEnum.Decimal:
                        value = int.Parse(text.Replace(" ", ""));
                        return true;
                    case ShowStyleEnum.Bin:
                        value = Convert.ToInt32(text.Replace(" ", ""), 2);
                        return true;
                    case ShowStyleEnum.Hex:
                        value = Convert.ToInt32(text.Replace(" ", ""), 16);
                        return true;
                    case ShowStyleEnum.NoSign:
                        value = (int)uint.Parse(text.Replace(" ", ""));
                        return true;
                    case ShowStyleEnum.Char:
                        // Up to four characters fill the bytes from the most significant down,
                        // padded with NUL on the left.
                        string chars = text.PadLeft(4, '\0');
                        value = char.Parse(chars.Substring(0, 1)) << 24 | char.Parse(chars.Substring(1, 1)) << 16 | char.Parse(chars.Substring(2, 1)) << 8 | char.Parse(chars.Substring(3, 1));
                        return true;
                    case ShowStyleEnum.FloatingPoint:
                        float floatValue = float.Parse(text.Replace(" ", ""));
                        int* intValue = (int*)(&floatValue);
                        value = *intValue;
                        return true;
                    default:
                        ShowError(GetLangText().InputErr + text);
                        value = 0;
                        return false;
                }
            }
            catch (Exception)
            {
                ShowError(GetLangText().InputErr + text);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// This is the 64-bit counterpart. FloatingPoint parses a double and returns its bits, so
        /// "1.5" gives 0x3FF8000000000000.
        /// </summary>
        public static unsafe bool TryParseInt64(ShowStyleEnum style, string text, out long value)
        {
            try
            {
                switch (style)
                {
                    case ShowStyleEnum.Decimal:
                        value = long.Parse(text.Replace(" ", ""));
                        return true;
                    case ShowStyleEnum.Bin:
                        value = Convert.ToInt64(text.Replace(" ", ""), 2);
                        return true;
                    case ShowStyleEnum.Hex:
                        value = Convert.ToInt64(text.Replace(" ", ""), 16);
                        return true;
                    case ShowStyleEnum.NoSign:
                        value = (long)ulong.Parse(text.Replace(" ", ""));
                        return true;
                    case ShowStyleEnum.Char:
                        string chars = text.PadLeft(8, '\0');
                        value = (long)char.Parse(chars.Substring(0, 1)) << 56 | (long)char.Parse(chars.Substring(1, 1)) << 48 | (long)char.Parse(chars.Substring(2, 1)) << 40 | (long)char.Parse(chars.Substring(3, 1)) << 32 | (long)char.Parse(chars.Substring(4, 1)) << 24 | (long)char.Parse(chars.Substring(5, 1)) << 16 | (long)char.Parse(chars.Substring(6, 1)) << 8 | char.Parse(chars.Substring(7, 1));
                        return true;
                    case ShowStyleEnum.FloatingPoint:
                        double doubleValue = double.Parse(text.Replace(" ", ""));
                        long* longValue = (long*)(&doubleValue);
                        value = *longValue;
                        return true;
                    default:
                        ShowError(GetLangText().InputErr + text);
                        value = 0L;
                        return false;
                }
            }
            catch (Exception)
            {
                ShowError(GetLangText().InputErr + text);
                value = 0L;
                return false;
            }
        }

        /// <summary>
        /// Reinterprets the int's bits as a float and fails only for NaN patterns. Infinities count
        /// as success: 0x7F800000, for example, returns true with positive infinity.
        /// </summary>
        public static unsafe bool TryIntToFloat(int value, out float result)
        {
            float* floatValue = (float*)(&value);
            result = *floatValue;
            if (float.IsNaN(result)) return false; else return true;
        }
        #endregion

        #region Controls
        /// <summary>
        /// Creates a grid docked to fill its parent. It has centered cells, single-cell selection,
        /// no user-added or deleted rows, columns filling the width, and clipboard copy that
        /// includes header text. Column headers, cells and row headers get the same font settings.
        /// The size and location are defaults that docking replaces once the grid is parented.
        /// </summary>
        public static void CreateDataGridView(out DataGridView grid)
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            grid = new DataGridView();
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.MultiSelect = false;
            alternatingStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid.AlternatingRowsDefaultCellStyle = alternatingStyle;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = Color.Black;
            headerStyle.WrapMode = DataGridViewTriState.True;
            grid.ColumnHeadersDefaultCellStyle = headerStyle;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = Color.LightBlue;
            cellStyle.SelectionForeColor = Color.Black;
            cellStyle.WrapMode = DataGridViewTriState.False;
            grid.DefaultCellStyle = cellStyle;
            grid.Dock = DockStyle.Fill;
            grid.Location = new Point(0, 0);
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = Color.LightBlue;
            rowHeaderStyle.SelectionForeColor = Color.Black;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            grid.RowHeadersDefaultCellStyle = rowHeaderStyle;
            grid.RowTemplate.Height = 23;
            grid.Size = new Size(486, 332);
            grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
        }

        /// <summary>
        /// Tries each item in order and selects the first match. A string value is first compared
        /// as trimmed text. Any value is then compared with Equals, and finally both sides are
        /// parsed as doubles, so "3" matches 3 or 3.0. With no match, the selection is left
        /// unchanged. Every item must be an ItemStruct or the cast throws, and a null value throws
        /// at GetType.
        /// </summary>
        public static void SelectComboItem(ComboBox comboBox, object value)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                ItemStruct item = (ItemStruct)comboBox.Items[i];
                if (value.GetType().ToString() == "System.String")
                {
                    if (item.Value.ToString().Trim() == value.ToString().Trim())
                    {
                        comboBox.SelectedIndex = i;
                        return;
                    }
                }
                if (item.Value.Equals(value))
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
                // A parse failure here only skips the numeric comparison for this item, and the
                // loop moves on.
                try
                {
                    double itemNumber = double.Parse(item.Value.ToString());
                    double valueNumber = double.Parse(value.ToString());
                    if (itemNumber == valueNumber)
                    {
                        comboBox.SelectedIndex = i;
                        return;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns the stored Value of the selected ItemStruct, or a boxed int 0 when nothing is
        /// selected. A caller therefore sees the same result as for an item whose value is 0.
        /// </summary>
        public static object GetComboValue(ComboBox comboBox)
        {
            if (comboBox.SelectedIndex != -1)
            {
                return ((ItemStruct)comboBox.Items[comboBox.SelectedIndex]).Value;
            }
            else return 0;
        }

        /// <summary>
        /// Swaps each adjacent byte pair in place; for example, {1, 2, 3, 4, 5} becomes {2, 1, 4,
        /// 3, 5}. An odd trailing byte is left as is.
        /// </summary>
        public static void SwapBytePairs(byte[] data)
        {
            for (int i = 0; i < data.Length - 1; i += 2)
            {
                byte temp = data[i];
                data[i] = data[i + 1];
                data[i + 1] = temp;
            }
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Dispatches to the binary or the XML writer, which differ in how they report failure.
        /// </summary>
        public static bool SerializeToFile(object obj, string path, bool binary)
        {
            if (binary)
            {
                return SerializeBinaryFile(obj, path);
            }
            else
            {
                return SerializeXmlFile(obj, path);
            }
        }

        /// <summary>
        /// Creates the target folder if needed, then writes XML for obj's runtime type. A
        /// serialization error is logged and rethrown, so callers get either true or an exception.
        /// The writer is closed in every case. The path must contain a folder part, because
        /// Directory calls reject an empty folder name.
        /// </summary>
        public static bool SerializeXmlFile(object obj, string path)
        {
            bool result = true;
            if (!Directory.Exists(Path.GetDirectoryName(path))) Directory.CreateDirectory(Path.GetDirectoryName(path));
            StreamWriter writer = new StreamWriter(path);
            try
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(obj.GetType());
                    serializer.Serialize(writer, obj);
                }
                catch (Exception ex)
                {
                    result = false;
                    LogMessage("Error: " + ex.Message);
                    throw;
                }
            }
            finally
            {
                writer.Close();
            }
            return result;
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. Only SerializationException is caught and
        /// turned into false; other exceptions propagate after the stream is closed.
        /// </summary>
        public static bool SerializeBinaryFile(object obj, string path)
        {
            bool result = true;
            if (!Directory.Exists(Path.GetDirectoryName(path))) Directory.CreateDirectory(Path.GetDirectoryName(path));
            FileStream stream = new FileStream(path, FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();
            try
            {
                formatter.Serialize(stream, obj);
            }
            catch (SerializationException ex)
            {
                Debug.Print("Error: " + ex.Message);
                LogMessage("Error: " + ex.Message);
                result = false;
            }
            finally
            {
                stream.Close();
            }
            return result;
        }

        /// <summary>
        /// For the XML path, obj must be non-null, because the type to read is taken from it. On
        /// success, obj is replaced by the new instance.
        /// </summary>
        public static bool DeserializeFromFile(ref object obj, string path, bool binary)
        {
            if (binary)
            {
                return DeserializeBinaryFile(ref obj, path);
            }
            else
            {
                return DeserializeXmlFile(ref obj, path);
            }
        }

        /// <summary>
        /// Returns false without touching obj when the file is missing. Any read or format error is
        /// logged and also returns false, leaving obj unchanged.
        /// </summary>
        public static bool DeserializeXmlFile(ref object obj, string path)
        {
            bool result = true;
            if (!File.Exists(path)) return false;
            StreamReader reader = new StreamReader(path);
            try
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                obj = serializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                Debug.Print("Error: " + ex.Message);
                LogMessage("Error: " + ex.Message);
                result = false;
            }
            finally
            {
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Keeps the same contract as DeserializeXmlFile, but OwnTypesBinder restricts the types,
        /// so a file naming any other type fails and returns false.
        /// </summary>
        public static bool DeserializeBinaryFile(ref object obj, string path)
        {
            bool result = true;
            if (!File.Exists(path)) return false;
            FileStream stream = new FileStream(path, FileMode.Open);
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new OwnTypesBinder();
                obj = formatter.Deserialize(stream);
            }
            catch (Exception ex)
            {
                result = false;
                LogMessage("Error: " + ex.Message);
            }
            finally
            {
                stream.Close();
            }
            return result;
        }

        /// <summary>
        /// 二进制文件只还原本程序的类型，及其字段所用的基本类型、数组和泛型集合；其他类型不予创建
        /// </summary>
        private class OwnTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the recorded type and refuses any type that cannot be found or fails
            /// IsOwnType. The thrown exception is caught in DeserializeBinaryFile.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsOwnType(type)) throw new SerializationException("Type not allowed: " + typeName);
                return type;
            }

            /// <summary>
            /// Arrays are checked by element type, and constructed generics by their definition and
            /// each argument. A List&lt;T&gt; of a type from this assembly passes.
            /// Nullable&lt;int&gt; fails, because its definition lives in System rather than
            /// System.Collections.Generic. Other types pass only if they come from this assembly or
            /// are primitive, enum, string, decimal or DateTime.
            /// </summary>
            private static bool IsOwnType(Type type)
            {
                if (type.IsArray) return IsOwnType(type.GetElementType());
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                    return IsOwnType(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), IsOwnType);
                return type.Assembly == typeof(AppHelper).Assembly || type.IsPrimitive || type.IsEnum || type == typeof(string)
                    || type == typeof(decimal) || type == typeof(DateTime) || type.Namespace == "System.Collections.Generic";
            }
        }
        #endregion

        #region Dialogs
        /// <summary>
        /// Turns the form into a borderless child of panel. TopLevel must be false before Parent is
        /// set, because WinForms will not add a top-level form to another control. fitPanelToForm
        /// resizes the panel to the form's client area; otherwise the form takes the panel's client
        /// size.
        /// </summary>
        public static void EmbedFormInPanel(Form form, Panel panel, bool fitPanelToForm)
        {
            form.Location = new Point(0, 0);
            form.TopLevel = false;
            form.TopMost = false;
            form.ControlBox = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.StartPosition = FormStartPosition.Manual;
            if (fitPanelToForm)
            {
                panel.Size = form.ClientSize;
            }
            else form.Size = panel.ClientSize;
            form.Parent = panel;
            form.Visible = true;
        }

        /// <summary>
        /// Skips empty messages. The finally block makes the message reach the log even if the box
        /// cannot be shown.
        /// </summary>
        public static void ShowErrorBox(string message, string caption)
        {
            if (message != "")
            {
                try
                {
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    LogMessage(message);
                }
            }
        }

        public static void ShowError(string message)
        {
            ShowErrorBox(message, GetLangText().Err);
        }

        /// <summary>
        /// With logOnly set, the text goes only to the output window, subject to LogMessage's
        /// checks, and no box is shown.
        /// </summary>
        public static void ShowErrorOrLog(string message, bool logOnly)
        {
            if (!logOnly) ShowErrorBox(message, GetLangText().Err); else LogMessage(message);
        }

        public static void ShowErrorCode(ErrCodeEnum errCode)
        {
            ShowErrorBox(MultiLanguage.ErrString(errCode), GetLangText().Err);
        }

        /// <summary>
        /// Lists every non-OK code, numbered by its position in the list, so skipped OK entries
        /// leave gaps; {OK, A, B}, for example, gives lines numbered 2 and 3. No box appears when
        /// the list is empty or holds only OK codes.
        /// </summary>
        public static void ShowErrorList(List<ErrCodeEnum> errCodes)
        {
            string message = "";
            for (int i = 0; i < errCodes.Count; i++)
            {
                if (errCodes[i] != ErrCodeEnum.OK) message += string.Concat(new object[] { i + 1, ". ", MultiLanguage.ErrString(errCodes[i]), "\r\n" });
            }
            if (message != "") ShowError(message);
        }

        /// <summary>
        /// Returns OK or Cancel from the two-button question box.
        /// </summary>
        public static DialogResult ShowConfirm(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public static DialogResult AskConfirm(string message)
        {
            return ShowConfirm(message, GetLangText().Ask);
        }

        /// <summary>
        /// Ignores empty messages and, unlike ShowErrorBox, writes nothing to the log.
        /// </summary>
        public static void ShowInfoBox(string message, string caption)
        {
            if (message != "")
            {
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        public static void ShowHint(string message)
        {
            ShowInfoBox(message, MultiLanguage.LangStaticClass.hint);
        }

        public static void ShowErrCodeHint(ErrCodeEnum errCode)
        {
            ShowInfoBox(MultiLanguage.ErrString(errCode), MultiLanguage.LangStaticClass.hint);
        }
        #endregion

        #region Waiting
        /// <summary>
        /// Waits in 10 ms sleeps until the stopwatch passes the delay, so the calling thread stays
        /// blocked and may overrun slightly. On the UI thread, no window messages are processed
        /// meanwhile.
        /// </summary>
        public static void Delay(int milliseconds)
        {
            Stopwatch watch = new Stopwatch();
            watch.Reset();
            watch.Start();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Plain blocking sleep with no polling.
        /// </summary>
        public static void SleepMs(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Checks the timeout before the condition, so a timeout of 0 or less never calls it. It
        /// returns when the condition is true or the time is up, without telling the caller which.
        /// </summary>
        public static void WaitUntil(int timeout, WaitCondition condition)
        {
            Stopwatch watch = new Stopwatch();
            watch.Reset();
            watch.Start();
            while (watch.ElapsedMilliseconds < timeout && !condition())
            {
                System.Threading.Thread.Sleep(10);
            }
        }
        #endregion

        #region Grid
        /// <summary>
        /// Setting ColumnCount creates plain text columns before the headers are assigned. Sorting
        /// is disabled on every column unless sortable is true, and the rowCount rows are created
        /// last.
        /// </summary>
        public static void SetupGridColumns(DataGridView grid, string[] headers, bool sortable, int rowCount)
        {
            grid.ColumnCount = headers.Length;
            for (int i = 0; i < headers.Length; i++)
            {
                grid.Columns[i].HeaderCell.Value = headers[i];
            }
            if (!sortable)
            {
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            grid.RowCount = rowCount;
        }

        /// <summary>
        /// Writes empty strings, not null, into every cell.
        /// </summary>
        public static void ClearGridCells(DataGridView grid)
        {
            for (int row = 0; row < grid.RowCount; row++)
            {
                for (int col = 0; col < grid.ColumnCount; col++) grid[col, row].Value = "";
            }
        }

        /// <summary>
        /// Left on the first column jumps to the last column of the previous visible row. Right on
        /// the last column jumps to the first column of the next visible row. Down moves to the
        /// next visible row in the same column. Any other key, including Up, leaves the current
        /// cell unchanged. CurrentCell must be set before calling.
        /// </summary>
        public static void MoveGridCell(DataGridView grid, Keys key)
        {
            switch (key)
            {
                case Keys.Left:
                    if (grid.CurrentCell.ColumnIndex == 0 && grid.CurrentCell.RowIndex > 0) grid.CurrentCell = grid[grid.Columns.Count - 1, grid.Rows.GetPreviousRow(grid.CurrentCell.RowIndex, DataGridViewElementStates.Visible)];
                    else if (grid.CurrentCell.ColumnIndex > 0) grid.CurrentCell = grid[grid.CurrentCell.ColumnIndex - 1, grid.CurrentCell.RowIndex];
                    break;
                case Keys.Right:
                    if (grid.CurrentCell.ColumnIndex == grid.Columns.Count - 1 && grid.CurrentCell.RowIndex < grid.RowCount - 1) grid.CurrentCell = grid[0, grid.Rows.GetNextRow(grid.CurrentCell.RowIndex, DataGridViewElementStates.Visible)];
                    else if (grid.CurrentCell.ColumnIndex < grid.Columns.Count - 1) grid.CurrentCell = grid[grid.CurrentCell.ColumnIndex + 1, grid.CurrentCell.RowIndex];
                    break;
                case Keys.Down:
                    if (grid.CurrentCell.RowIndex < grid.RowCount - 1) grid.CurrentCell = grid[grid.CurrentCell.ColumnIndex, grid.Rows.GetNextRow(grid.CurrentCell.RowIndex, DataGridViewElementStates.Visible)];
                    break;
            }
        }
        #endregion

        #region Misc
        /// <summary>
        /// Uppercases, then adds leading zeros up to length; ("ab", 4), for example, gives "00AB".
        /// Text already at or over the length is only uppercased.
        /// </summary>
        public static string PadLeftUpper(string text, int length)
        {
            text = text.ToUpper();
            length -= text.Length;
            for (int i = 0; i < length; i++)
            {
                text = "0" + text;
            }
            return text;
        }

        /// <summary>
        /// Skips null or empty entries. Any entry that is not an existing folder is treated as a
        /// file, without checking that it exists. Such an entry is kept if extension is "*", or if
        /// its extension, without the dot and ignoring case, matches. A folder contributes only the
        /// files directly inside it, since Directory.GetFiles lists no subfolders.
        /// </summary>
        public static void CollectFiles(string[] paths, List<string> files, string extension)
        {
            foreach (string path in paths)
            {
                if (path == null || path == "")
                {
                }
                else if (!Directory.Exists(path))
                {
                    if (extension == "*") files.Add(path);
                    else if (Path.GetExtension(path).TrimStart('.').ToLower() == extension.ToLower()) files.Add(path);
                }
                else
                {
                    CollectFiles(Directory.GetFiles(path), files, extension);
                }
            }
        }

        /// <summary>
        /// An empty array returns true, as does one holding only zeros.
        /// </summary>
        public static bool IsAllZeroInt16(short[] values)
        {
            foreach (short value in values)
            {
                if (value != 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the same rule for bytes: an empty array counts as all zero.
        /// </summary>
        public static bool IsAllZeroBytes(byte[] values)
        {
            foreach (byte value in values)
            {
                if (value != 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Counts the leading folder names both paths share. It then climbs with ..\ for each
        /// remaining folder of fromPath and descends into the rest of toPath. For example,
        /// C:\a\b\x.prj to C:\a\c\y.txt gives ..\c\y.txt. Names are compared case-sensitively, and
        /// only backslash separators are recognized.
        /// </summary>
        public static string GetRelativePath(string fromPath, string toPath)
        {
            int common = 0;
            string result = "";
            string[] separators = new string[] { "\\" };
            string[] fromParts = Path.GetDirectoryName(fromPath).Split(separators, StringSplitOptions.RemoveEmptyEntries);
            string[] toParts = Path.GetDirectoryName(toPath).Split(separators, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < fromParts.Length && i < toParts.Length; i++)
            {
                if (fromParts[i] == toParts[i]) common++;
                else break;
            }
            for (int i = 0; i < fromParts.Length - common; i++) result += "..\\";
            for (int i = common; i < toParts.Length; i++) result = result + toParts[i] + "\\";
            result += Path.GetFileName(toPath);
            return result;
        }

        /// <summary>
        /// Counts the processes whose main module path equals exePath exactly, and returns true
        /// once a second one is found. A single matching process gives false.
        /// </summary>
        public static bool IsProcessRunning(string exePath)
        {
            int count = 0;
            foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exePath)))
            {
                if (exePath == process.MainModule.FileName)
                {
                    count++;
                    if (count >= 2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Device id
        /// <summary>
        /// Builds a display string from a raw identifier block whose layout depends on
        /// PlcVersion(). Two little-endian 16-bit fields select the layout: bytes 12-13, compared
        /// with 279, and bytes 22-23, compared with 100. The bytes used are sanitized in place, so
        /// the caller's array changes. The structured layouts read up to index 23, so data needs at
        /// least 24 bytes.
        /// </summary>
        public static string FormatDeviceId(byte[] data, bool IsClearFF)
        {
            string result = "";
            if (PlcVersion() == ELSAREL.LorsaTix.WinForms.PLCVersionEnum.NorreLor)
            {
                if ((data[12] | (data[13] << 8)) >= 279)
                {
                    // IsClearFF turns 0xFF in bytes 5-8 into 0 before sanitizing, so those bytes
                    // drop out instead of becoming '?'.
                    if (IsClearFF)
                    {
                        for (int i = 5; i < 9; i++)
                        {
                            if (data[i] == 0xff)
                                data[i] = 00;
                        }
                    }
                    SanitizeByte(ref data[0]);
                    SanitizeByte(ref data[3]);
                    SanitizeByte(ref data[4]);
                    SanitizeByte(ref data[5]);
                    SanitizeByte(ref data[6]);
                    SanitizeByte(ref data[7]);
                    SanitizeByte(ref data[8]);
                    // For example, bytes '3', 2, 5, 'A', 'B' with zeros in bytes 5-8 give
                    // "V3.0205-A.B". The replacements turn this into "V3.0205_A.B", and the suffix
                    // added below makes it "V3.0205_A.B-Win".
                    if ((data[22] | (data[23] << 8)) < 100)
                    {
                        result = "V" + (char)(data[0]) + "." + data[1].ToString("D2") + data[2].ToString("D2") + "-" + (char)(data[3]) + "." + (char)(data[4]);
                        if (data[8] == 'X')
                            result += "-X";
                        // Replaces every hyphen with 'C', including the one added for 'X'.
                        if (data[5] == 'C')
                            result = result.Replace("-", "C");
                        if (data[6] == 'N')
                            result += "N";
                        if (data[7] == '2')
                            result += "2";
                        else if (data[7] == 'W')
                            result += "W";
                        result = result.Replace("-", "_");
                        result = result.Replace("__", "_");
                    }
                    else
                    {
                        result = "V" + (char)(data[0]) + "." + data[1].ToString("D2") + data[2].ToString("D2") + "-" + (char)(data[3]);
                        if (data[5] != 0x00)
                            result += (char)data[5];
                        result += "." + (char)(data[4]);
                        if (data[6] == 'X')
                            result += "-X";
                        result = result.Replace("--", "-");
                    }
                }
                else
                {
                    // This layout copies bytes from the start up to the first zero, at most
                    // data.Length - 12 of them, sanitizing each one first.
                    for (int i = 0; i < (data.Length - 12); i++)
                    {
                        SanitizeByte(ref data[i]);
                        if (data[i] != 0x00)
                        {
                            result += (char)data[i];
                        }
                        else
                        {
                            break;
                        }
                    }
                    result = result.Replace("-", "_");
                }
                // Added after the hyphen replacements, so this hyphen survives in the result.
                result += "-Win";
            }
            else if (PlcVersion() == ELSAREL.LorsaTix.WinForms.PLCVersionEnum.LANTETOR || PlcVersion() == ELSAREL.LorsaTix.WinForms.PLCVersionEnum.VAPE)
            {
                // Uses the same thresholds as the branch above but no 'V' prefix. In the first
                // layout, nonzero bytes 5-8 are appended after one extra dot.
                if ((data[12] | (data[13] << 8)) >= 279)
                {
                    if (IsClearFF)
                    {
                        for (int i = 5; i < 9; i++)
                        {
                            if (data[i] == 0xff)
                                data[i] = 00;
                        }
                    }
                    string tmpStr = "";
                    SanitizeByte(ref data[0]);
                    SanitizeByte(ref data[3]);
                    SanitizeByte(ref data[4]);
                    SanitizeByte(ref data[5]);
                    SanitizeByte(ref data[6]);
                    SanitizeByte(ref data[7]);
                    SanitizeByte(ref data[8]);
                    if ((data[22] | (data[23] << 8)) < 100)
                    {
                        result = tmpStr + (char)(data[0]) + "." + data[1].ToString("D2") + data[2].ToString("D2") + (char)(data[3]) + "." + (char)(data[4]);
                        // For example, bytes '3', 2, 5, 'A', 'B', 'X', 0, 0, 0 give "3.0205A.B"
                        // and then "3.0205A.B.X".
                        if (data[5] != 0x00 || data[6] != 0x00 || data[7] != 0x00 || data[8] != 0x00)
                            result += ".";
                        for (int i = 5; i < 9; i++)
                        {
                            if (data[i] != 0x00)
                                result += (char)data[i];
                        }

                    }
                    else
                    {
                        // This layout puts a fixed prefix first, then adds bytes 5 and 6, when
                        // nonzero, between byte 3 and the final dot.
                        tmpStr = "MPC";
                        result = tmpStr + (char)(data[0]) + "." + data[1].ToString("D2") + data[2].ToString("D2") + (char)(data[3]);
                        if (data[5] != 0x00)
                            result += (char)data[5];
                        if (data[6] != 0x00)
                            result += (char)data[6];
                        result += "." + (char)(data[4]);
                    }


                }
                else
                {
                    for (int i = 0; i < (data.Length - 12); i++)
                    {
                        SanitizeByte(ref data[i]);
                        if (data[i] != 0x00)
                        {
                            result += (char)data[i];
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            else if (PlcVersion() == ELSAREL.LorsaTix.WinForms.PLCVersionEnum.ZENVIRIX)
            {
                // Only the layout with bytes 22-23 at or above 100 produces text here; below that,
                // the result stays empty. Byte 0 contributes a hyphen when it is 'M' and nothing
                // otherwise.
                string tmpStr = "MPC";
                SanitizeByte(ref data[0]);
                SanitizeByte(ref data[3]);
                SanitizeByte(ref data[4]);
                SanitizeByte(ref data[5]);
                SanitizeByte(ref data[6]);
                SanitizeByte(ref data[7]);
                SanitizeByte(ref data[8]);
                if ((data[22] | (data[23] << 8)) >= 100)
                {
                    result = tmpStr;
                    if (data[0] == 'M')
                        result += "-";
                    result += "." + data[1].ToString("D2") + data[2].ToString("D2") + "-" + (char)(data[3]);
                    if (data[5] != 0x00)
                        result += (char)data[5];
                    if (data[6] != 0x00)
                        result += (char)data[6];
                    result += "." + (char)(data[4]);
                }
            }
            else
            {
                // Any other model uses the same two layouts as the branch above, with "V" in front
                // of the first.
                if ((data[12] | (data[13] << 8)) >= 279)
                {
                    if (IsClearFF)
                    {
                        for (int i = 5; i < 9; i++)
                        {
                            if (data[i] == 0xff)
                                data[i] = 00;
                        }
                    }
                    string tmpStr = "V";
                    SanitizeByte(ref data[0]);
                    SanitizeByte(ref data[3]);
                    SanitizeByte(ref data[4]);
                    SanitizeByte(ref data[5]);
                    SanitizeByte(ref data[6]);
                    SanitizeByte(ref data[7]);
                    SanitizeByte(ref data[8]);
                    if ((data[22] | (data[23] << 8)) < 100)
                    {
                        result = tmpStr + (char)(data[0]) + "." + data[1].ToString("D2") + data[2].ToString("D2") + (char)(data[3]) + "." + (char)(data[4]);
                        if (data[5] != 0x00 || data[6] != 0x00 || data[7] != 0x00 || data[8] != 0x00)
                            result += ".";
                        for (int i = 5; i < 9; i++)
                        {
                            if (data[i] != 0x00)
                                result += (char)data[i];
                        }
                    }
                    else
                    {
                        tmpStr = "MPC";
                        result = tmpStr + (char)(data[0]) + "." + data[1].ToString("D2") + data[2].ToString("D2") + (char)(data[3]);
                        if (data[5] != 0x00)
                            result += (char)data[5];
                        if (data[6] != 0x00)
                            result += (char)data[6];
                        result += "." + (char)(data[4]);
                    }
                }
                else
                {
                    for (int i = 0; i < (data.Length - 12); i++)
                    {
                        SanitizeByte(ref data[i]);
                        if (data[i] != 0x00)
                        {
                            result += (char)data[i];
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                // For this one model value, every 'V' becomes 'M' and then the fixed prefix is
                // replaced, whichever layout was built.
                if (PlcVersion() == ELSAREL.LorsaTix.WinForms.PLCVersionEnum.EVLADEX)
                {
                    result = result.Replace("V", "M");
                    result = result.Replace("MPC", "SOLBERIX");
                }

            }
            // Removes NUL characters that reached the string. A zero in byte 1 or 2 prints as
            // digits, but a zero in byte 0, 3 or 4 is cast to a NUL character.
            result = result.Replace("\0", "");
            return result;
        }

        /// <summary>
        /// Allows only ASCII digits, letters and '-' through unchanged. For example, '.' (0x2E) or
        /// 0xFF becomes 63.
        /// </summary>
        public static void SanitizeByte(ref byte a)
        {
            //把非法字符换成地址符“？”
            if (a != 0)//不需要转换0
            {
                if ((a >= 48 && a <= 57) == false && (a >= 65 && a <= 90) == false && (a >= 97 && a <= 122) == false && a != 45)
                    a = 63;
            }
        }
        #endregion

    }
}
