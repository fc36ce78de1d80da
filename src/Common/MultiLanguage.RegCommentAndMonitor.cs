/*
 * Supplies localized UI text for the project tree, register comment and register monitor windows.
 * Each public property reads its text from the shared MultiLanguage.iniReader the first time it is
 * asked for, passing the struct's section name and a key, then stores the result in a private
 * field so later reads skip the reader. The cached text lives inside each struct instance, so
 * copying a struct copies whatever has been cached so far. A copy fills its own fields afterwards
 * and does not update the one it was copied from.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {



        #region "工程管理窗体文本"
        public partial struct LangPrjTreeFormStruct
        {
            /// <summary>
            /// Backing cache for IndustryApplicationCase. It stays null until that property is
            /// first read, and null means the text has not been loaded yet.
            /// </summary>
            private string industryApplicationCase;
            /// <summary>
            /// Every getter in this struct follows the same lazy pattern. It checks its field for
            /// null, and if so calls ReadLangStrValue with the section "LangPrjTreeForm" and a key
            /// equal to the property name. It stores the result in the field and then returns the
            /// field. If the reader returns null, the field stays null, so the next read calls the
            /// reader again. An empty string is stored and returned from then on without another
            /// lookup.
            /// </summary>
            public string AddPLC { get { if (addPlc == null) addPlc = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "AddPLC"); return addPlc; } }
            public string EditPLCModel { get { if (editPlcModel == null) editPlcModel = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "EditPLCModel"); return editPlcModel; } }
            public string EditPLCCommsMode { get { if (editPlcCommsMode == null) editPlcCommsMode = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "EditPLCCommsMode"); return editPlcCommsMode; } }
            /// <summary>
            /// Same lookup as above. A new property needs a matching key in the "LangPrjTreeForm"
            /// section, or the value comes back as whatever the reader yields for a missing key.
            /// </summary>
            public string Record { get { if (record == null) record = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Record"); return record; } }
            public string SetRegInitValue { get { if (setRegInitValue == null) setRegInitValue = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "SetRegInitValue"); return setRegInitValue; } }
            public string DataMonitor { get { if (dataMonitor == null) dataMonitor = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "DataMonitor"); return dataMonitor; } }
            public string FreeMonitor { get { if (freeMonitor == null) freeMonitor = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "FreeMonitor"); return freeMonitor; } }
            public string UsedReg { get { if (usedReg == null) usedReg = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "UsedReg"); return usedReg; } }
            public string RegComment { get { if (regComment == null) regComment = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "RegComment"); return regComment; } }
            public string InstList { get { if (instList == null) instList = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "InstList"); return instList; } }
            public string Ladder { get { if (ladder == null) ladder = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Ladder"); return ladder; } }
            public string Code { get { if (code == null) code = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Code"); return code; } }
            public string Project { get { if (project == null) project = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Project"); return project; } }
            public string FuncBlock { get { if (funcBlock == null) funcBlock = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "FuncBlock"); return funcBlock; } }
            /// <summary>
            /// The key is written with uppercase "GBOX" while the backing field uses "Gbox". Only
            /// the key string has to match the language file, so the field's spelling has no effect
            /// on lookup.
            /// </summary>
            public string ConnectToGBOX { get { if (connectToGbox == null) connectToGbox = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "ConnectToGBOX"); return connectToGbox; } }
            public string DisconnectToGBOX { get { if (disconnectToGbox == null) disconnectToGbox = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "DisconnectToGBOX"); return disconnectToGbox; } }
            public string RemoteFile { get { if (remoteFile == null) remoteFile = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "RemoteFile"); return remoteFile; } }
            public string AddDataMon { get { if (addDataMon == null) addDataMon = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "AddDataMon"); return addDataMon; } }
            public string DltDataMon { get { if (dltDataMon == null) dltDataMon = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "DltDataMon"); return dltDataMon; } }
            /// <summary>
            /// The key "ConnecRemotePLC" is passed exactly as spelled, so the language file entry
            /// must use the same spelling to be found.
            /// </summary>
            public string ConnecRemotePLC { get { if (connecRemotePlc == null) connecRemotePlc = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "ConnecRemotePLC"); return connecRemotePlc; } }
            public string DataQuery { get { if (dataQuery == null) dataQuery = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "DataQuery"); return dataQuery; } }
            public string UserRights { get { if (userRights == null) userRights = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "UserRights"); return userRights; } }
            public string ModifyName { get { if (modifyName == null) modifyName = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "ModifyName"); return modifyName; } }
            public string Open { get { if (open == null) open = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Open"); return open; } }
            public string Download { get { if (download == null) download = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Download"); return download; } }
            public string Delete { get { if (delete == null) delete = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Delete"); return delete; } }
            public string Filter { get { if (filter == null) filter = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Filter"); return filter; } }
            public string Add { get { if (add == null) add = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Add"); return add; } }
            public string GCode { get { if (gCode == null) gCode = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "GCode"); return gCode; } }
            /// <summary>
            /// DataMonitor2 reads its own key, separate from DataMonitor. The two can therefore
            /// show different text even though both refer to data monitoring.
            /// </summary>
            public string DataMonitor2 { get { if (dataMonitor2 == null) dataMonitor2 = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "DataMonitor2"); return dataMonitor2; } }
            public string CFuncModule { get { if (cFuncModule == null) cFuncModule = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "CFuncModule"); return cFuncModule; } }
            /// <summary>
            /// The getter relies on the field declared at the top of this struct. No lock guards
            /// the check-then-store, so two threads reading it for the first time may both call the
            /// reader, and the later store wins.
            /// </summary>
            public string IndustryApplicationCase { get { if (industryApplicationCase == null) industryApplicationCase = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "IndustryApplicationCase"); return industryApplicationCase; } }
            public string InstructionSample { get { if (instructionSample == null) instructionSample = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "InstructionSample"); return instructionSample; } }
            public string NoteDocument { get { if (noteDocument == null) noteDocument = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "NoteDocument"); return noteDocument; } }
            public string DesignExamples { get { if (designExamples == null) designExamples = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "DesignExamples"); return designExamples; } }
            public string RemotePLC { get { if (remotePlc == null) remotePlc = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "RemotePLC"); return remotePlc; } }
            /// <summary>
            /// Online and Offline are separate keys with separate caches, so loading one does not
            /// load the other.
            /// </summary>
            public string Online { get { if (online == null) online = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Online"); return online; } }
            public string Offline { get { if (offline == null) offline = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Offline"); return offline; } }
            public string Group { get { if (group == null) group = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Group"); return group; } }
            public string Unnamed { get { if (unnamed == null) unnamed = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "Unnamed"); return unnamed; } }
            /// <summary>
            /// The connection success and failure texts are looked up independently. A caller that
            /// shows either one triggers only that key's read.
            /// </summary>
            public string SuccConnPLC { get { if (succConnPlc == null) succConnPlc = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "SuccConnPLC"); return succConnPlc; } }
            public string FailConnPLC { get { if (failConnPlc == null) failConnPlc = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "FailConnPLC"); return failConnPlc; } }
            public string ConnectionFail { get { if (connectionFail == null) connectionFail = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "ConnectionFail"); return connectionFail; } }
            public string DownloadCompleted { get { if (downloadCompleted == null) downloadCompleted = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "DownloadCompleted"); return downloadCompleted; } }
            public string DownloadFail { get { if (downloadFail == null) downloadFail = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "DownloadFail"); return downloadFail; } }
            public string OpenFail { get { if (openFail == null) openFail = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "OpenFail"); return openFail; } }
            public string NoOpenPDF { get { if (noOpenPdf == null) noOpenPdf = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "NoOpenPDF"); return noOpenPdf; } }
            /// <summary>
            /// Once StatementLine has been read on an instance, later changes to what the reader
            /// would return for this key are not seen by that instance, because the field is no
            /// longer null.
            /// </summary>
            public string StatementLine { get { if (statementLine == null) statementLine = MultiLanguage.iniReader.ReadLangStrValue("LangPrjTreeForm", "StatementLine"); return statementLine; } }

        }
        #endregion




        #region "寄存器注释窗体文本"
        /// <summary>
        /// Holds the register comment window's texts. Its getters use the section
        /// "LangRegCommentForm", so its RegComment can differ from the project tree's RegComment
        /// even though the key name is the same.
        /// </summary>
        public struct LangRegCommentFormStruct
        {
            /// <summary>
            /// Null until Comment is first read. After that it holds the looked-up text for the
            /// life of this struct instance.
            /// </summary>
            private string comment;
            private string regComment;
            /// <summary>
            /// Reads the key "Comment" from the "LangRegCommentForm" section on first use and
            /// caches it. A null result leaves the field null, so the read is retried each time.
            /// </summary>
            public string Comment { get { if (comment == null) comment = MultiLanguage.iniReader.ReadLangStrValue("LangRegCommentForm", "Comment"); return comment; } }
            /// <summary>
            /// Uses the same key name as the project tree's RegComment but a different section, so
            /// each struct caches its own copy.
            /// </summary>
            public string RegComment { get { if (regComment == null) regComment = MultiLanguage.iniReader.ReadLangStrValue("LangRegCommentForm", "RegComment"); return regComment; } }
        }
        #endregion


        #region "寄存器监控窗体文本"
        public partial struct LangRegMonitorFormStruct
        {
            /// <summary>
            /// Backing cache for CantRegMonitorWhenOffline. Null means not loaded yet.
            /// </summary>
            private string cantRegMonitorWhenOffline;
            private string cachedRegMonitorWhenStop;
            private string cachedInputValErr;
            private string cachedHint;
            private string cachedRegMonitor;
            private string cachedStartAddress;
            /// <summary>
            /// Uses the same lazy pattern with the section "LangRegMonitorForm" and the key
            /// "CantRegMonitorWhenOffline". The text is read once per struct instance and reused
            /// after that, unless the reader returned null.
            /// </summary>
            public string CantRegMonitorWhenOffline { get { if (cantRegMonitorWhenOffline == null) cantRegMonitorWhenOffline = MultiLanguage.iniReader.ReadLangStrValue("LangRegMonitorForm", "CantRegMonitorWhenOffline"); return cantRegMonitorWhenOffline; } }
        }
        #endregion




    }
}
