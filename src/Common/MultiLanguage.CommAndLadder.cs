/*
 * Provides text values by name. Each value is fetched through MultiLanguage's static
 * iniReader.ReadLangStrValue, using a section string and a key string, and is then kept in a
 * private field of the struct instance. Every struct declared here maps to one section, named like
 * the struct without its "Struct" suffix, and every property passes its own name as the key. A
 * property reads on its first get, stores the result and returns the stored string afterwards, so
 * nothing is read until a caller touches that property. Because the holders are structs, each copy
 * carries its own set of stored values.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage 
    {
        public partial struct LangStaticClassStruct
        {
            public LangFreeMonitorFormStruct LangFreeMonitorForm;
            /// <summary>
            /// Lazily reads key "Col" of section "LangStaticClass" into columnTextCache, following
            /// the same null-check, read and store steps as every other property here, so later
            /// gets on the same instance return the stored string.
            /// </summary>
            public string Col { get { if (columnTextCache == null) columnTextCache = iniReader.ReadLangStrValue("LangStaticClass", "Col"); return columnTextCache; } }
        }
        /// <summary>
        /// Eight Modbus texts from section "LangModbus", each paired with one private field that
        /// starts out null until its property is first read.
        /// </summary>
        public struct LangModbusStruct
        {
            /// <summary>
            /// Null is the only "not yet read" marker, so a fresh or default instance reads each
            /// key on first access. If ReadLangStrValue returns null for a key, nothing is
            /// effectively stored and every later get calls the reader again.
            /// </summary>
            private string transmitCache;
            private string directCache;
            private string p2pSuccessCache;
            private string noTboxInfoCache;
            private string p2pThroughNowCache;
            private string askTboxInfoCache;
            private string loginSuccessCache;
            private string loginNowCache;

            /// <summary>
            /// Trace: the first get finds transmitCache null, calls ReadLangStrValue("LangModbus",
            /// "Transmit"), stores the result and returns it, and a second get on the same instance
            /// skips the read. Storing from inside a getter only sticks when the struct is accessed
            /// as a writable variable. Through a readonly field or a copied value the store lands
            /// on a temporary, so the next get reads again.
            /// </summary>
            public string Transmit { get { if (transmitCache == null) transmitCache = iniReader.ReadLangStrValue("LangModbus", "Transmit"); return transmitCache; } }
            public string Direct { get { if (directCache == null) directCache = iniReader.ReadLangStrValue("LangModbus","Direct"); return directCache; } }
            public string P2PSuccess { get { if (p2pSuccessCache == null) p2pSuccessCache = iniReader.ReadLangStrValue("LangModbus", "P2PSuccess"); return p2pSuccessCache; } }
            public string NoTBOXInfo { get { if (noTboxInfoCache == null) noTboxInfoCache = iniReader.ReadLangStrValue("LangModbus", "NoTBOXInfo"); return noTboxInfoCache; } }
            public string P2PThroughNow { get { if (p2pThroughNowCache == null) p2pThroughNowCache = iniReader.ReadLangStrValue("LangModbus", "P2PThroughNow"); return p2pThroughNowCache; } }
            public string AskTBOXInfo { get { if (askTboxInfoCache == null) askTboxInfoCache = iniReader.ReadLangStrValue("LangModbus", "AskTBOXInfo"); return askTboxInfoCache; } }
            public string LoginSuccess { get { if (loginSuccessCache == null) loginSuccessCache = iniReader.ReadLangStrValue("LangModbus", "LoginSuccess"); return loginSuccessCache; } }
            public string LoginNow { get { if (loginNowCache == null) loginNowCache = iniReader.ReadLangStrValue("LangModbus", "LoginNow"); return loginNowCache; } }
        }

        /// <summary>
        /// Forty-one texts from section "LangPLCComms": eight declared first with their fields,
        /// then a second block of thirty-three fields followed by their properties.
        /// </summary>
        public struct LangPLCCommsStruct
        {
            /// <summary>
            /// These eight fields back the eight properties directly below. They follow the same
            /// null-means-unread rule as every other field here.
            /// </summary>
            private string startQueryingCache;
            private string downloadCache;
            private string downContinueAutoSelectPCache;
            private string downloadPLCBitFileCache;
            private string gFunCache;
            private string gSTRCache;
            private string cFunCache;
            private string cSTRCache;
            /// <summary>
            /// The qualified MultiLanguage.iniReader and the unqualified iniReader in the
            /// properties further down name the same static member, since this nested struct
            /// declares no member of that name. Both forms therefore read from one shared reader.
            /// </summary>
            public string StartQuerying { get { if (startQueryingCache == null) startQueryingCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCComms", "StartQuerying"); return startQueryingCache; } }
            public string Download { get { if (downloadCache == null) downloadCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCComms", "Download"); return downloadCache; } }
            public string DownContinueAutoSelectP { get { if (downContinueAutoSelectPCache == null) downContinueAutoSelectPCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCComms", "DownContinueAutoSelectP"); return downContinueAutoSelectPCache; } }
            public string DownloadPLCBitFile { get { if (downloadPLCBitFileCache == null) downloadPLCBitFileCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCComms", "DownloadPLCBitFile"); return downloadPLCBitFileCache; } }
            public string GFun { get { if (gFunCache == null) gFunCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCComms", "GFun"); return gFunCache; } }
            public string GSTR { get { if (gSTRCache == null) gSTRCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCComms", "GSTR"); return gSTRCache; } }
            public string CFun { get { if (cFunCache == null) cFunCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCComms", "CFun"); return cFunCache; } }
            public string CSTR { get { if (cSTRCache == null) cSTRCache = MultiLanguage.iniReader.ReadLangStrValue("LangPLCComms", "CSTR"); return cSTRCache; } }
            /// <summary>
            /// This block pairs one-to-one, in the same order, with the properties that follow.
            /// Adding a text means adding a field and a property that names that same field in both
            /// its null check and its assignment. Pointing either at another field would make the
            /// property return, or overwrite, another text's stored value.
            /// </summary>
            private string downloadDataNowCache;
            private string uploadDataNowCache;
            private string downloadNowCache;
            private string uploadNowCache;
            private string uploadSuccessCache;
            private string convertToInstListCache;
            private string convertToLadderCache;
            private string readModelInfoCache;
            private string prepareUploadCache;
            private string downloadSuccessCache;
            private string downloadCodeCache;
            private string askIsNeedSecretDownloadCache;
            private string prepareDownloadCache;
            private string compileNowCache;
            private string askIsContinueWhenLockCache;
            private string askIsContinueWhenRunCache;
            private string checkModelSerialVersionCache;
            private string autoSelectPlcVerCache;
            private string generateCfunCache;
            private string generateExeCache;
            private string notDownloadCache;
            private string notCanopenCache;
            private string downloadCancelCache;
            private string plcMemorySizeCache;
            private string currentProgramCache;
            private string projectFilesCache;
            private string promptCache;
            private string downloadCutoverCache;
            private string downCancelCache;
            private string programCache;
            private string regCache;
            private string noDownloadCache;
            private string noSetDownCache;

            /// <summary>
            /// Each key is fetched only when its own property is first read, so a dialog that
            /// touches a few of these texts triggers only those reads, not the whole section.
            /// </summary>
            public string DownloadDataNow { get { if (downloadDataNowCache == null) downloadDataNowCache = iniReader.ReadLangStrValue("LangPLCComms", "DownloadDataNow"); return downloadDataNowCache; } }
            public string UploadDataNow { get { if (uploadDataNowCache == null) uploadDataNowCache = iniReader.ReadLangStrValue("LangPLCComms", "UploadDataNow"); return uploadDataNowCache; } }
            public string DownloadNow { get { if (downloadNowCache == null) downloadNowCache = iniReader.ReadLangStrValue("LangPLCComms", "DownloadNow"); return downloadNowCache; } }
            public string UploadNow { get { if (uploadNowCache == null) uploadNowCache = iniReader.ReadLangStrValue("LangPLCComms", "UploadNow"); return uploadNowCache; } }
            public string UploadSuccess { get { if (uploadSuccessCache == null) uploadSuccessCache = iniReader.ReadLangStrValue("LangPLCComms", "UploadSuccess"); return uploadSuccessCache; } }
            public string ConvertToInstList { get { if (convertToInstListCache == null) convertToInstListCache = iniReader.ReadLangStrValue("LangPLCComms", "ConvertToInstList"); return convertToInstListCache; } }
            public string ConvertToLadder { get { if (convertToLadderCache == null) convertToLadderCache = iniReader.ReadLangStrValue("LangPLCComms", "ConvertToLadder"); return convertToLadderCache; } }
            public string ReadModelInfo { get { if (readModelInfoCache == null) readModelInfoCache = iniReader.ReadLangStrValue("LangPLCComms", "ReadModelInfo"); return readModelInfoCache; } }
            public string PrepareUpload { get { if (prepareUploadCache == null) prepareUploadCache = iniReader.ReadLangStrValue("LangPLCComms", "PrepareUpload"); return prepareUploadCache; } }
            public string DownloadSuccess { get { if (downloadSuccessCache == null) downloadSuccessCache = iniReader.ReadLangStrValue("LangPLCComms", "DownloadSuccess"); return downloadSuccessCache; } }
            public string DownloadCode { get { if (downloadCodeCache == null) downloadCodeCache = iniReader.ReadLangStrValue("LangPLCComms", "DownloadCode"); return downloadCodeCache; } }
            /// <summary>
            /// The key string is passed exactly as written, so renaming the property without
            /// changing the string, or the reverse, breaks the rule that key and property name
            /// match.
            /// </summary>
            public string AskIsNeedSecretDownload { get { if (askIsNeedSecretDownloadCache == null) askIsNeedSecretDownloadCache = iniReader.ReadLangStrValue("LangPLCComms", "AskIsNeedSecretDownload"); return askIsNeedSecretDownloadCache; } }
            public string PrepareDownload { get { if (prepareDownloadCache == null) prepareDownloadCache = iniReader.ReadLangStrValue("LangPLCComms", "PrepareDownload"); return prepareDownloadCache; } }
            public string CompileNow { get { if (compileNowCache == null) compileNowCache = iniReader.ReadLangStrValue("LangPLCComms", "CompileNow"); return compileNowCache; } }
            public string AskIsContinueWhenLock { get { if (askIsContinueWhenLockCache == null) askIsContinueWhenLockCache = iniReader.ReadLangStrValue("LangPLCComms", "AskIsContinueWhenLock"); return askIsContinueWhenLockCache; } }
            public string AskIsContinueWhenRun { get { if (askIsContinueWhenRunCache == null) askIsContinueWhenRunCache = iniReader.ReadLangStrValue("LangPLCComms", "AskIsContinueWhenRun"); return askIsContinueWhenRunCache; } }
            /// <summary>
            /// The key keeps the underscores of the property name verbatim. A section entry written
            /// without them is a different key as far as this call is concerned.
            /// </summary>
            public string CheckModel_Serial_Version { get { if (checkModelSerialVersionCache == null) checkModelSerialVersionCache = iniReader.ReadLangStrValue("LangPLCComms", "CheckModel_Serial_Version"); return checkModelSerialVersionCache; } }
            public string AutoSelectPLCVer { get { if (autoSelectPlcVerCache == null) autoSelectPlcVerCache = iniReader.ReadLangStrValue("LangPLCComms", "AutoSelectPLCVer"); return autoSelectPlcVerCache; } }
            public string GenerateCfun { get { if (generateCfunCache == null) generateCfunCache = iniReader.ReadLangStrValue("LangPLCComms", "GenerateCfun"); return generateCfunCache; } }
            public string GenerateExe { get { if (generateExeCache == null) generateExeCache = iniReader.ReadLangStrValue("LangPLCComms", "GenerateExe"); return generateExeCache; } }
            public string NotDownload { get { if (notDownloadCache == null) notDownloadCache = iniReader.ReadLangStrValue("LangPLCComms", "NotDownload"); return notDownloadCache; } }
            public string NotCanopen { get { if (notCanopenCache == null) notCanopenCache = iniReader.ReadLangStrValue("LangPLCComms", "NotCanopen"); return notCanopenCache; } }
            public string DownloadCancel { get { if (downloadCancelCache == null) downloadCancelCache = iniReader.ReadLangStrValue("LangPLCComms", "DownloadCancel"); return downloadCancelCache; } }
            /// <summary>
            /// Like CheckModel_Serial_Version, the key is the underscore form "PLC_MemorySize",
            /// passed unchanged to the reader.
            /// </summary>
            public string PLC_MemorySize { get { if (plcMemorySizeCache == null) plcMemorySizeCache = iniReader.ReadLangStrValue("LangPLCComms", "PLC_MemorySize"); return plcMemorySizeCache; } }
            public string CurrentProgram { get { if (currentProgramCache == null) currentProgramCache = iniReader.ReadLangStrValue("LangPLCComms", "CurrentProgram"); return currentProgramCache; } }
            public string ProjectFiles { get { if (projectFilesCache == null) projectFilesCache = iniReader.ReadLangStrValue("LangPLCComms", "ProjectFiles"); return projectFilesCache; } }
            public string Prompt { get { if (promptCache == null) promptCache = iniReader.ReadLangStrValue("LangPLCComms", "Prompt"); return promptCache; } }
            public string DownloadCutover { get { if (downloadCutoverCache == null) downloadCutoverCache = iniReader.ReadLangStrValue("LangPLCComms", "DownloadCutover"); return downloadCutoverCache; } }
            public string DownCancel { get { if (downCancelCache == null) downCancelCache = iniReader.ReadLangStrValue("LangPLCComms", "DownCancel"); return downCancelCache; } }
            /// <summary>
            /// The property is named Program, and the key string is the same word, read from
            /// section "LangPLCComms".
            /// </summary>
            public string Program { get { if (programCache == null) programCache = iniReader.ReadLangStrValue("LangPLCComms", "Program"); return programCache; } }
            public string Reg { get { if (regCache == null) regCache = iniReader.ReadLangStrValue("LangPLCComms", "Reg"); return regCache; } }
            public string NoDownload { get { if (noDownloadCache == null) noDownloadCache = iniReader.ReadLangStrValue("LangPLCComms", "NoDownload"); return noDownloadCache; } }
            /// <summary>
            /// Last of the forty-one properties, and like the others it returns whatever
            /// ReadLangStrValue produced on the first read that gave a non-null result.
            /// </summary>
            public string NoSetDown { get { if (noSetDownCache == null) noSetDownCache = iniReader.ReadLangStrValue("LangPLCComms", "NoSetDown"); return noSetDownCache; } }
         }

        /// <summary>
        /// Three texts from section "LangFuncBlockLst", each stored in its own field after the
        /// first read.
        /// </summary>
        public struct LangFuncBlockLstStruct
        {
            /// <summary>
            /// Three fields, one per property below, all null until their property is first read.
            /// </summary>
            private string hintWhenNameConflictCache;
            private string funNameCache;
            private string errCache;

            /// <summary>
            /// The property name and the key both start with a lowercase letter, unlike the other
            /// keys here. Changing the case of one without the other breaks the match between
            /// property name and key.
            /// </summary>
            public string hintWhenNameConflict { get { if (hintWhenNameConflictCache == null) hintWhenNameConflictCache = iniReader.ReadLangStrValue("LangFuncBlockLst", "hintWhenNameConflict"); return hintWhenNameConflictCache; } }
            public string FunName { get { if (funNameCache == null) funNameCache = iniReader.ReadLangStrValue("LangFuncBlockLst", "FunName"); return funNameCache; } }
            public string Err { get { if (errCache == null) errCache = iniReader.ReadLangStrValue("LangFuncBlockLst", "Err"); return errCache; } }
        }

        /// <summary>
        /// A single text from section "LangLad", kept in one field with the same lazy read as
        /// elsewhere.
        /// </summary>
        public struct LangLadStruct
        {
            private string pasteErrCache;

            /// <summary>
            /// The first get reads ("LangLad", "PasteErr") and stores it. Later gets on the same
            /// instance return the stored string without calling the reader.
            /// </summary>
            public string PasteErr { get { if (pasteErrCache == null) pasteErrCache = iniReader.ReadLangStrValue("LangLad", "PasteErr"); return pasteErrCache; } }
        }

        public partial struct LangLadNodeStruct
        {
            /// <summary>
            /// instNameCache and nodeErrInfoCache back the two properties below, under section
            /// "LangLadNode".
            /// </summary>
            private string instNameCache;
            private string nodeErrInfoCache;
            private string commentText;

            /// <summary>
            /// Reads ("LangLadNode", "InstName") on first use. A null result leaves the field null,
            /// so the read repeats on every later get until a non-null value comes back.
            /// </summary>
            public string InstName { get { if (instNameCache == null) instNameCache = iniReader.ReadLangStrValue("LangLadNode", "InstName"); return instNameCache; } }
            /// <summary>
            /// Same lazy pattern for key "NodeErrInfo". Each copy of the struct keeps its own
            /// stored value, so a copy made before the first read will do its own read.
            /// </summary>
            public string NodeErrInfo { get { if (nodeErrInfoCache == null) nodeErrInfoCache = iniReader.ReadLangStrValue("LangLadNode", "NodeErrInfo"); return nodeErrInfoCache; } }
        }

    }
}
