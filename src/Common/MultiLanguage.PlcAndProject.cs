/*
 * Supplies user-interface text for the PLC, project, register-monitor, device and ladder-node
 * screens. Each string is looked up once from a language ini file through iniReader and then kept
 * in a private backing field. Every property shown has the same shape: if its backing field is
 * null, it calls ReadLangStrValue with a section from GlobSup.FormName and a key, stores the
 * result and returns it. Because the types are structs, the cached text lives only in the copy the
 * getter ran on, so reading through a fresh copy repeats the ini lookup. A null result is not
 * remembered, so the lookup runs again on the next read.
 */
using System;
using LorsaTix.MainForm;

namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangLadNodeStruct
        {
            /// <summary>
            /// Reads the "Comment" key from the ladder-node property section.
            /// LangPLCStruct.PrjComment uses the same key name, but it reads a different section,
            /// so the two texts can differ.
            /// </summary>
            public string Comment => commentText ?? (commentText = iniReader.ReadLangStrValue(GlobSup.FormName.SLadNodeProperty, "Comment"));
        }
        /// <summary>
        /// Groups the PLC-screen texts, all read from the GlobSup.FormName.SPLC section. Each
        /// private string below caches one property and stays null until that property is first
        /// read.
        /// </summary>
        public struct LangPLCStruct
        {
            private string abPhaseText;
            private string doublePhaseText;
            private string singlePhaseText;
            private string phase32Text;
            private string phase16Text;
            private string exactTimeText;
            private string oneMsHoldText;
            private string oneMsNoHoldText;
            private string tenMsHoldText;
            private string tenMsNoHoldText;
            private string hundredMsHoldText;
            private string hundredMsNoHoldText;
            private string clearHoldMemNowText;
            private string dataMonitorText;
            private string freeMonitorText;
            private string plcInfoText;
            private string createDateText;
            private string createPersonText;
            private string prjCommentText;
            private string noticeText;
            private string outerNetText;
            private string innerNetText;
            /// <summary>
            /// The key is whatever ToString returns for the GlobSup.BasePLCType member. Renaming
            /// that member changes which ini entry is read unless the language files are changed to
            /// match.
            /// </summary>
            public string C_AB_Phase => abPhaseText ?? (abPhaseText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.AB.ToString()));
            public string C_Double_Phase => doublePhaseText ?? (doublePhaseText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.Double.ToString()));
            public string C_Single_Phase => singlePhaseText ?? (singlePhaseText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.Single.ToString()));
            public string C_32_Phase => phase32Text ?? (phase32Text = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.Phase32.ToString()));
            public string C_16_Phase => phase16Text ?? (phase16Text = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.Phase16.ToString()));

            /// <summary>
            /// These timer-mode labels take their keys from the BasePLCType member written in each
            /// getter, not from the property name. So T_10ms_Hold reads the entry keyed by
            /// MsHold100ms, and T_100ms_Hold reads the one keyed by SsHold.
            /// </summary>
            public string T_ExactTime => exactTimeText ?? (exactTimeText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.ExactTime.ToString()));
            public string T_1ms_Hold => oneMsHoldText ?? (oneMsHoldText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.MsHold.ToString()));
            public string T_1ms_NoHold => oneMsNoHoldText ?? (oneMsNoHoldText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.MsNoHold.ToString()));
            public string T_10ms_Hold => tenMsHoldText ?? (tenMsHoldText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.MsHold100ms.ToString()));
            public string T_10ms_NoHold => tenMsNoHoldText ?? (tenMsNoHoldText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.MsNoHold100ms.ToString()));
            public string T_100ms_Hold => hundredMsHoldText ?? (hundredMsHoldText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.SsHold.ToString()));
            public string T_100ms_NoHold => hundredMsNoHoldText ?? (hundredMsNoHoldText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.SsNoHold.ToString()));
            public string ClearHoldMemNow => clearHoldMemNowText ?? (clearHoldMemNowText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.ClearHoldMem.ToString()));
            public string DataMonitor => dataMonitorText ?? (dataMonitorText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.DataMonitor.ToString()));
            public string FreeMonitor => freeMonitorText ?? (freeMonitorText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, GlobSup.BasePLCType.FreeMonitor.ToString()));

            /// <summary>
            /// From here on the keys are literal strings rather than member names, so the SPLC
            /// section must contain these exact spellings for the texts to be found.
            /// </summary>
            public string PLCInfo => plcInfoText ?? (plcInfoText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, "PLCInfo"));
            public string CreateDate => createDateText ?? (createDateText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, "CreateDate"));
            public string CreatePerson => createPersonText ?? (createPersonText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, "CreatePerson"));
            /// <summary>
            /// PrjComment is exposed under a different name from its key: it reads "Comment" from
            /// the SPLC section.
            /// </summary>
            public string PrjComment => prjCommentText ?? (prjCommentText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, "Comment"));

            /// <summary>
            /// Notice, outerNet and innerNet use keys that match their property names, including
            /// the lower-case first letter of the last two.
            /// </summary>
            public string Notice => noticeText ?? (noticeText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, "Notice"));
            public string outerNet => outerNetText ?? (outerNetText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, "outerNet"));
            public string innerNet => innerNetText ?? (innerNetText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLC, "innerNet"));
        }
        /// <summary>
        /// Holds the single register-monitor text, read from the SRegisterMonitor section.
        /// </summary>
        public struct LangRegMoniStruct
        {
            private string regAddrOverflowText;
            /// <summary>
            /// The first access fills regAddrOverflowText, and later accesses on the same instance
            /// return it without calling the reader again.
            /// </summary>
            public string RegAddrOverflow => regAddrOverflowText ?? (regAddrOverflowText = iniReader.ReadLangStrValue(GlobSup.FormName.SRegisterMonitor, "RegAddrOverflow"));
        }
        /// <summary>
        /// Holds the single device-screen text, read from the STBOX_DEV section.
        /// </summary>
        public struct LangTBOXDevStruct
        {
            private string switchOnDefaultIpText;
            /// <summary>
            /// The property name and the key are both "SwitchOnDefaultIPPoi", so either spelling
            /// can be searched to trace where the text is used.
            /// </summary>
            public string SwitchOnDefaultIPPoi => switchOnDefaultIpText ?? (switchOnDefaultIpText = iniReader.ReadLangStrValue(GlobSup.FormName.STBOX_DEV, "SwitchOnDefaultIPPoi"));
        }
        public partial struct LangPLCProjectStruct
        {
            /// <summary>
            /// Backing caches for the project-level messages below, one per property, all read from
            /// the SPLCProject section. Each stays null until its property is first read.
            /// </summary>
            private string cantOpenText;
            private string hintOldVersionText;
            private string fileNotExistText;
            private string hintText;
            private string askText;
            private string curAppSaveFileVerText;
            private string openSaveFileVerText;
            private string askNeedSaveText;
            private string saveErrorText;
            private string savePrjFailureText;
            private string commModeChangedText;
            private string ipDevLstChangedText;
            private string prjChangedText;
            private string plcModelChangedText;
            private string plcConfigChangedText;
            private string freeMonitorChangedText;
            private string plcRecordChangedText;
            private string regInitValueChangedText;
            private string regCommentChangedText;
            private string codeChangedText;
            private string needRestoreText;
            private string saveText;
            private string savingText;
            private string saveFailedCache;
            /// <summary>
            /// On first read, CantOpen calls ReadLangStrValue(SPLCProject, "CantOpen"), assigns the
            /// result to cantOpenText and returns it. An empty string from the reader is cached
            /// like any other value, while a null leaves the field null so the next read tries
            /// again.
            /// </summary>
            public string CantOpen => cantOpenText ?? (cantOpenText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "CantOpen"));
            public string HintOldVersion => hintOldVersionText ?? (hintOldVersionText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "HintOldVersion"));
            public string FileNotExist => fileNotExistText ?? (fileNotExistText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "FileNotExist"));
            public string Hint => hintText ?? (hintText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "Hint"));
            public string Ask => askText ?? (askText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "Ask"));
            /// <summary>
            /// CurAppSaveFileVer and OpenSaveFileVer are separate entries. If one is absent, that
            /// property returns whatever the reader gives for a missing key.
            /// </summary>
            public string CurAppSaveFileVer => curAppSaveFileVerText ?? (curAppSaveFileVerText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "CurAppSaveFileVer"));
            public string OpenSaveFileVer => openSaveFileVerText ?? (openSaveFileVerText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "OpenSaveFileVer"));
            /// <summary>
            /// AskNeedSave, SaveError and SavePrjFailure each read a key identical to the property
            /// name, so adding a language means adding each of these keys to its SPLCProject
            /// section.
            /// </summary>
            public string AskNeedSave => askNeedSaveText ?? (askNeedSaveText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "AskNeedSave"));
            public string SaveError => saveErrorText ?? (saveErrorText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "SaveError"));
            public string SavePrjFailure => savePrjFailureText ?? (savePrjFailureText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "SavePrjFailure"));
            /// <summary>
            /// The "Changed" texts from here to CodeChanged also use keys equal to their property
            /// names. Each is read and cached on its own, so using one does not load the others.
            /// </summary>
            public string CommModeChanged => commModeChangedText ?? (commModeChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "CommModeChanged"));
            public string IPDevLstChanged => ipDevLstChangedText ?? (ipDevLstChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "IPDevLstChanged"));
            public string PrjChanged => prjChangedText ?? (prjChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "PrjChanged"));
            public string PLCModelChanged => plcModelChangedText ?? (plcModelChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "PLCModelChanged"));
            public string PLCConfigChanged => plcConfigChangedText ?? (plcConfigChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "PLCConfigChanged"));
            public string FreeMonitorChanged => freeMonitorChangedText ?? (freeMonitorChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "FreeMonitorChanged"));
            public string PLCRecordChanged => plcRecordChangedText ?? (plcRecordChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "PLCRecordChanged"));
            public string RegInitValueChanged => regInitValueChangedText ?? (regInitValueChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "RegInitValueChanged"));
            public string RegCommentChanged => regCommentChangedText ?? (regCommentChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "RegCommentChanged"));
            public string CodeChanged => codeChangedText ?? (codeChangedText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "CodeChanged"));
            /// <summary>
            /// NeedRestore follows the same lazy read: its value is fetched from SPLCProject on
            /// first access and reused afterwards on the same instance.
            /// </summary>
            public string NeedRestore => needRestoreText ?? (needRestoreText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "NeedRestore"));
            /// <summary>
            /// Save and Saving are separate keys, so each language file can word the two labels
            /// differently.
            /// </summary>
            public string Save => saveText ?? (saveText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "Save"));
            /// <summary>
            /// Saving is the last cached property in this struct. Its field savingText, like the
            /// others, is written only inside its own getter.
            /// </summary>
            public string Saving => savingText ?? (savingText = iniReader.ReadLangStrValue(GlobSup.FormName.SPLCProject, "Saving"));
        }
    }
}
