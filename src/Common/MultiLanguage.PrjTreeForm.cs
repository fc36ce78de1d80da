/*
 * Provides the project tree form's captions and messages. Each one is loaded on first access from
 * the NameSpace.PrjTreeForm section through MultiLanguage.iniReader and then held in a private
 * field of the struct. A getter tests its field for null, fills it from the reader when empty, and
 * returns it. As a result, each key is read once per struct instance unless the reader returns
 * null for it. The struct is partial, so its fields and getters can be spread over several files
 * of the same MultiLanguage class.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangPrjTreeFormStruct
        {
            /// <summary>
            /// A null cache field means either that the key has not been read yet or that the
            /// reader returned null for it.
            /// </summary>
            private string editPlcNameCache;
            private string editPlcNameErrCache;
            /// <summary>
            /// Unlike the other caches, this field's own name is the lookup key. Station passes
            /// nameof(_Station), which is the string "_Station", so renaming the field also renames
            /// the key that is read.
            /// </summary>
            private string _Station;
            private string hintWhenRemoveFuncBlockCache;
            private string exportFuncBCache;
            private string removeFuncBFromPrjCache;
            private string removeFuncBFromPlcCache;
            private string incFuncBFromPrjCache;
            private string incFuncBFromDiskCache;
            private string addNewFuncBCache;
            private string delTboxDevCache;
            private string editTboxDevCache;
            private string delPlcCache;
            private string addPlc;
            private string editPlcModel;
            private string editPlcCommsMode;
            private string record;
            private string setRegInitValue;
            private string dataMonitor;
            private string freeMonitor;
            private string usedReg;
            private string regComment;
            private string instList;
            private string ladder;
            private string code;
            private string project;
            private string funcBlock;
            private string connectToGbox;
            private string disconnectToGbox;
            private string remoteFile;
            private string addDataMon;
            private string dltDataMon;
            private string connecRemotePlc;
            private string dataQuery;
            private string userRights;
            private string modifyName;
            private string open;
            private string download;
            private string delete;
            private string filter;
            private string add;
            private string gCode;
            private string dataMonitor2;
            private string cFuncModule;
            private string prjTreeSpare32;
            private string instructionSample;
            private string noteDocument;
            private string designExamples;
            private string remotePlc;
            private string online;
            private string offline;
            private string group;
            private string unnamed;
            private string succConnPlc;
            private string failConnPlc;
            private string connectionFail;
            private string downloadCompleted;
            private string downloadFail;
            private string openFail;
            private string noOpenPdf;
            private string statementLine;
            /// <summary>
            /// The key is "_EditPLCName", with uppercase PLC, while the field is spelled with Plc.
            /// Only the literal matters for the lookup.
            /// </summary>
            public string EditPLCName { get { if (editPlcNameCache == null) editPlcNameCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_EditPLCName");return editPlcNameCache; } }
            public string EditPLCNameErr { get { if (editPlcNameErrCache == null) editPlcNameErrCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_EditPLCNameErr");return editPlcNameErrCache; } }
            /// <summary>
            /// Example: the first get of Station finds _Station null, calls
            /// ReadLangStrValue(NameSpace.PrjTreeForm, "_Station") and stores the result in
            /// _Station. Later gets return that stored value.
            /// </summary>
            public string Station { get { if (_Station == null) _Station = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, nameof(_Station));return _Station; } }
            public string HintWhenRemoveFuncBlock { get { if (hintWhenRemoveFuncBlockCache == null) hintWhenRemoveFuncBlockCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_HintWhenRemoveFuncBlock");return hintWhenRemoveFuncBlockCache; } }
            public string ExportFuncB { get { if (exportFuncBCache == null) exportFuncBCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_ExportFuncB");return exportFuncBCache; } }
            public string RemoveFuncBFromPrj { get { if (removeFuncBFromPrjCache == null) removeFuncBFromPrjCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_RemoveFuncBFromPrj");return removeFuncBFromPrjCache; } }
            public string RemoveFuncBFromPLC { get { if (removeFuncBFromPlcCache == null) removeFuncBFromPlcCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_RemoveFuncBFromPLC");return removeFuncBFromPlcCache; } }
            public string IncFuncBFromPrj { get { if (incFuncBFromPrjCache == null) incFuncBFromPrjCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_IncFuncBFromPrj");return incFuncBFromPrjCache; } }
            public string IncFuncBFromDisk { get { if (incFuncBFromDiskCache == null) incFuncBFromDiskCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_IncFuncBFromDisk");return incFuncBFromDiskCache; } }
            public string AddNewFuncB { get { if (addNewFuncBCache == null) addNewFuncBCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_AddNewFuncB");return addNewFuncBCache; } }
            /// <summary>
            /// DelTBOXDev and EditTBOXDev read "_DelTBOXDev" and "_EditTBOXDev". The lowercase
            /// spelling of their field names does not affect the keys.
            /// </summary>
            public string DelTBOXDev { get { if (delTboxDevCache == null) delTboxDevCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_DelTBOXDev");return delTboxDevCache; } }
            public string EditTBOXDev { get { if (editTboxDevCache == null) editTboxDevCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_EditTBOXDev");return editTboxDevCache; } }
            /// <summary>
            /// Each getter writes into the struct itself, so the cached text stays only in the
            /// instance the property was read on. Reading through a copy loads the string again.
            /// </summary>
            public string DelPLC { get { if (delPlcCache == null) delPlcCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.PrjTreeForm, "_DelPLC");return delPlcCache; } }
        }
    }
}
