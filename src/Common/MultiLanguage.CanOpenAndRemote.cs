/*
 * Supplies display strings for several screens and message groups, each group a nested struct
 * inside the static MultiLanguage class. Every property uses the same lazy lookup: on first read
 * it asks MultiLanguage.iniReader for a value by a group name and a key, keeps the result in a
 * private field of its struct, and returns that field from then on. No getter depends on another,
 * so they can be read in any order, but iniReader must be usable before the first read. Because
 * the caches are struct fields, each copy of a struct keeps its own set of cached strings.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangMasterConfigFormStruct
        {
            /// <summary>
            /// Getter pattern for every property in this file: a null field means the text has not
            /// been read yet, so the first access calls ReadLangStrValue and later accesses return
            /// the stored string. If the reader yields null, the field stays null and the lookup
            /// repeats on every access.
            /// </summary>
            public string Master
            {
                get
                {
                    // This getter and Slave use the bare keys "Master" and "Slave", not keys
                    // prefixed with "MasterConfigForm.", so the entries in the language data must
                    // be named that way for these two texts to be found.
                    if (masterCache == null)
                        masterCache = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "Master");
                    // Once cached, the value does not follow later changes to iniReader, such as a
                    // language switch, until this struct instance is replaced by a fresh one whose
                    // fields are null again.
                    return masterCache;
                }
            }
            public string Slave
            {
                get
                {
                    if (masterConfigText2 == null)
                        masterConfigText2 = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "Slave");
                    return masterConfigText2;
                }
            }
            /// <summary>
            /// NodeIDValue and NodeID read two distinct keys, "MasterConfigForm.NodeID.Value" and
            /// "MasterConfigForm.NodeID", so they can hold different texts even though their names
            /// overlap.
            /// </summary>
            public string NodeIDValue
            {
                get
                {
                    // Each property owns exactly one cache field; if two getters shared a field,
                    // whichever ran first would fill it and the other would return the wrong text.
                    if (masterConfigText3 == null)
                        masterConfigText3 = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.NodeID.Value");
                    return masterConfigText3;
                }
            }
            public string NodeID
            {
                get
                {
                    if (masterConfigText4 == null)
                        masterConfigText4 = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.NodeID");
                    return masterConfigText4;
                }
            }
            public string Used
            {
                get
                {
                    if (masterConfigText5 == null)
                        masterConfigText5 = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.Used");
                    return masterConfigText5;
                }
            }
            public string NodeIDSetErr
            {
                get
                {
                    if (masterConfigText6 == null)
                        masterConfigText6 = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.NodeIDSetErr");
                    return masterConfigText6;
                }
            }
            /// <summary>
            /// The cache field here is named after the property rather than numbered, but the
            /// lookup and the null check work the same as in the neighbouring getters.
            /// </summary>
            public string COB_ID_SetErr
            {
                get
                {
                    if (cobIdSetErrCache == null)
                        cobIdSetErrCache = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.COB_ID_SetErr");
                    return cobIdSetErrCache;
                }
            }
            public string SynchCycleSetErr
            {
                get
                {
                    if (masterConfigText8 == null)
                        masterConfigText8 = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.SynchCycleSetErr");
                    return masterConfigText8;
                }
            }
            public string MasterTimeSetErr
            {
                get
                {
                    if (masterConfigText9 == null)
                        masterConfigText9 = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.MasterTimeSetErr");
                    return masterConfigText9;
                }
            }
            /// <summary>
            /// Reads "MasterConfigForm.AddFailDataLen8" from the same group as the other master
            /// configuration texts; the key itself is the only thing that tells this entry apart.
            /// </summary>
            public string AddFailDataLen8
            {
                get
                {
                    if (addFailDataLen8Cache == null)
                        addFailDataLen8Cache = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.AddFailDataLen8");
                    return addFailDataLen8Cache;
                }
            }
            public string SetErr
            {
                get
                {
                    if (masterConfigText11 == null)
                        masterConfigText11 = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.SetErr");
                    return masterConfigText11;
                }
            }
            /// <summary>
            /// LenSetErr and DataSetErr are separate entries with their own caches, so reading one
            /// never fills the other.
            /// </summary>
            public string LenSetErr
            {
                get
                {
                    if (lenSetErrCache == null)
                        lenSetErrCache = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.LenSetErr");
                    return lenSetErrCache;
                }
            }
            public string DataSetErr
            {
                get
                {
                    if (dataSetErrCache == null)
                        dataSetErrCache = MultiLanguage.iniReader.ReadLangStrValue("MasterConfigForm.Text", "MasterConfigForm.DataSetErr");
                    return dataSetErrCache;
                }
            }
        }
        /// <summary>
        /// Message strings from the "CanOpenMessage.Text" group. A default-initialised instance
        /// starts with all four cache fields null, which is what makes the first read of each
        /// property go to the reader.
        /// </summary>
        public struct LangCanOpenStruct
        {
            /// <summary>
            /// One private cache per property; each holds null until its property is first read on
            /// this instance.
            /// </summary>
            private string existedProductNameCache;
            private string addFailPdoCache;
            private string noFileEdsCache;
            private string pdoNotEnoughCache;
            public string ExistedProductName
            {
                get
                {
                    // On the first access this calls ReadLangStrValue("CanOpenMessage.Text",
                    // "CanOpenMessage.ExistedProductName"); a second access on the same stored
                    // instance returns the saved string without calling the reader.
                    if (existedProductNameCache == null)
                        existedProductNameCache = MultiLanguage.iniReader.ReadLangStrValue("CanOpenMessage.Text", "CanOpenMessage.ExistedProductName");
                    return existedProductNameCache;
                }
            }
            public string AddFail_PDO
            {
                get
                {
                    if (addFailPdoCache == null)
                        addFailPdoCache = MultiLanguage.iniReader.ReadLangStrValue("CanOpenMessage.Text", "CanOpenMessage.AddFail_PDO");
                    return addFailPdoCache;
                }
            }
            public string NoFile_EDS
            {
                get
                {
                    if (noFileEdsCache == null)
                        noFileEdsCache = MultiLanguage.iniReader.ReadLangStrValue("CanOpenMessage.Text", "CanOpenMessage.NoFile_EDS");
                    return noFileEdsCache;
                }
            }
            public string PDO_NotEnough
            {
                get
                {
                    if (pdoNotEnoughCache == null)
                        pdoNotEnoughCache = MultiLanguage.iniReader.ReadLangStrValue("CanOpenMessage.Text", "CanOpenMessage.PDO_NotEnough");
                    return pdoNotEnoughCache;
                }
            }
        }
        /// <summary>
        /// Strings from the "PDOAttributes.Text" group, with one cache field for each of the two
        /// properties.
        /// </summary>
        public struct LangPDOAttributesStruct
        {
            private string cobIdValueRangeCache;
            private string isUintCache;
            public string COB_ID_ValueRange
            {
                get
                {
                    // Keys in this struct carry the "PDOAttributes." prefix, matching the group
                    // name without its ".Text" suffix.
                    if (cobIdValueRangeCache == null)
                        cobIdValueRangeCache = MultiLanguage.iniReader.ReadLangStrValue("PDOAttributes.Text", "PDOAttributes.COB_ID_ValueRange");
                    return cobIdValueRangeCache;
                }
            }
            public string IsUint
            {
                get
                {
                    if (isUintCache == null)
                        isUintCache = MultiLanguage.iniReader.ReadLangStrValue("PDOAttributes.Text", "PDOAttributes.IsUint");
                    return isUintCache;
                }
            }
        }
        /// <summary>
        /// Status and error texts from the "RemoteLogin.Text" group; there are ten cache fields,
        /// one for each of the ten properties below.
        /// </summary>
        public struct LangRemoteLoginStruct
        {
            /// <summary>
            /// Caches follow the property order; a property added later needs its own new field
            /// here, or it would share state with an existing text.
            /// </summary>
            private string loginFailCache;
            private string loginSuccCache;
            private string getDeviceFailCache;
            private string loggedCache;
            private string dataQueryFailCache;
            private string modifyAliasFailCache;
            private string loadRemoteFilesFailCache;
            private string instReportFailCache;
            private string notLoggedinCache;
            private string signOutCache;
            /// <summary>
            /// If two threads make the first read at the same time, each may call the reader, and
            /// the field ends up holding whichever result was stored last.
            /// </summary>
            public string LoginFail
            {
                get
                {
                    // For example, the first read of LoginFail calls
                    // ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.LoginFail") and stores the
                    // result in loginFailCache; later reads on that instance skip the reader
                    // entirely.
                    if (loginFailCache == null)
                        loginFailCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.LoginFail");
                    return loginFailCache;
                }
            }
            public string LoginSucc
            {
                get
                {
                    if (loginSuccCache == null)
                        loginSuccCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.LoginSucc");
                    return loginSuccCache;
                }
            }
            public string GetDeviceFail
            {
                get
                {
                    if (getDeviceFailCache == null)
                        getDeviceFailCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.GetDeviceFail");
                    return getDeviceFailCache;
                }
            }
            public string Logged
            {
                get
                {
                    // The key "RemoteLogin.Logged" is separate from "RemoteLogin.NotLoggedin"
                    // further down, so the two states get independent texts.
                    if (loggedCache == null)
                        loggedCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.Logged");
                    return loggedCache;
                }
            }
            public string DataQueryFail
            {
                get
                {
                    if (dataQueryFailCache == null)
                        dataQueryFailCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.DataQueryFail");
                    return dataQueryFailCache;
                }
            }
            public string ModifyAliasFail
            {
                get
                {
                    if (modifyAliasFailCache == null)
                        modifyAliasFailCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.ModifyAliasFail");
                    return modifyAliasFailCache;
                }
            }
            public string LoadRemoteFilesFail
            {
                get
                {
                    // Like every getter here, this returns whatever the reader produced, including
                    // null, and does not substitute a default text.
                    if (loadRemoteFilesFailCache == null)
                        loadRemoteFilesFailCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.LoadRemoteFilesFail");
                    return loadRemoteFilesFailCache;
                }
            }
            public string InstReportFail
            {
                get
                {
                    if (instReportFailCache == null)
                        instReportFailCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.InstReportFail");
                    return instReportFailCache;
                }
            }
            /// <summary>
            /// Reads "RemoteLogin.NotLoggedin", whose spelling must match the entry in the language
            /// data exactly for the lookup to find it.
            /// </summary>
            public string NotLoggedin
            {
                get
                {
                    if (notLoggedinCache == null)
                        notLoggedinCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.NotLoggedin");
                    return notLoggedinCache;
                }
            }
            /// <summary>
            /// SignOut is the last of the ten login texts and keeps its value in signOutCache.
            /// </summary>
            public string SignOut
            {
                get
                {
                    if (signOutCache == null)
                        signOutCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteLogin.Text", "RemoteLogin.SignOut");
                    return signOutCache;
                }
            }
        }
        /// <summary>
        /// Texts from the "ModifyNickNameForm.Text" group, one cache field for each of the three
        /// properties.
        /// </summary>
        public struct LangModifyNickNameStruct
        {
            private string reviseFailCache;
            private string reviseSuccCache;
            private string unnamedCache;
            public string ReviseFail
            {
                get
                {
                    // ReviseFail and ReviseSucc use keys prefixed with "ModifyNickNameForm.";
                    // Unnamed below does not.
                    if (reviseFailCache == null)
                        reviseFailCache = MultiLanguage.iniReader.ReadLangStrValue("ModifyNickNameForm.Text", "ModifyNickNameForm.ReviseFail");
                    return reviseFailCache;
                }
            }
            public string ReviseSucc
            {
                get
                {
                    if (reviseSuccCache == null)
                        reviseSuccCache = MultiLanguage.iniReader.ReadLangStrValue("ModifyNickNameForm.Text", "ModifyNickNameForm.ReviseSucc");
                    return reviseSuccCache;
                }
            }
            public string Unnamed
            {
                get
                {
                    // Reads the bare key "Unnamed", so the language data must list it without the
                    // form prefix in this group.
                    if (unnamedCache == null)
                        unnamedCache = MultiLanguage.iniReader.ReadLangStrValue("ModifyNickNameForm.Text", "Unnamed");
                    return unnamedCache;
                }
            }
        }
        /// <summary>
        /// Texts from the "RemoteAssistanceForm.Text" group. All seven keys here are bare names
        /// such as "Connecting" with no prefix, unlike most other groups in this file.
        /// </summary>
        public struct LangRemoteAssistanceStruct
        {
            /// <summary>
            /// Seven caches, one for each property, all starting as null in a default instance.
            /// </summary>
            private string alreadyConnectedCache;
            private string noPhoneNumberCache;
            private string noConnectionMethodCache;
            private string connectingCache;
            private string connectionSuccCache;
            private string connectionFailCache;
            private string disconnectedCache;
            public string AlreadyConnected
            {
                get
                {
                    // Uses the key "AlreadyConnected" exactly as written; renaming either the key
                    // or the group breaks the lookup for this text alone.
                    if (alreadyConnectedCache == null)
                        alreadyConnectedCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteAssistanceForm.Text", "AlreadyConnected");
                    return alreadyConnectedCache;
                }
            }
            public string NoPhoneNumber
            {
                get
                {
                    if (noPhoneNumberCache == null)
                        noPhoneNumberCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteAssistanceForm.Text", "NoPhoneNumber");
                    return noPhoneNumberCache;
                }
            }
            public string NoConnectionMethod
            {
                get
                {
                    if (noConnectionMethodCache == null)
                        noConnectionMethodCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteAssistanceForm.Text", "NoConnectionMethod");
                    return noConnectionMethodCache;
                }
            }
            public string Connecting
            {
                get
                {
                    // Connecting, ConnectionSucc, ConnectionFail and Disconnected each cache
                    // separately, so displaying one of them never loads the others.
                    if (connectingCache == null)
                        connectingCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteAssistanceForm.Text", "Connecting");
                    return connectingCache;
                }
            }
            public string ConnectionSucc
            {
                get
                {
                    if (connectionSuccCache == null)
                        connectionSuccCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteAssistanceForm.Text", "ConnectionSucc");
                    return connectionSuccCache;
                }
            }
            public string ConnectionFail
            {
                get
                {
                    if (connectionFailCache == null)
                        connectionFailCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteAssistanceForm.Text", "ConnectionFail");
                    return connectionFailCache;
                }
            }
            public string Disconnected
            {
                get
                {
                    if (disconnectedCache == null)
                        disconnectedCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteAssistanceForm.Text", "Disconnected");
                    return disconnectedCache;
                }
            }
        }
        /// <summary>
        /// Holds a single text from the "DownUploadConfigForm.Text" group, cached the same way as
        /// the larger groups.
        /// </summary>
        public struct LangDownUploadConfigFormStruct
        {
            private string noSetRegInitCache;
            public string NoSetRegInit
            {
                get
                {
                    // The key repeats the group prefix, "DownUploadConfigForm.NoSetRegInit".
                    if (noSetRegInitCache == null)
                        noSetRegInitCache = MultiLanguage.iniReader.ReadLangStrValue("DownUploadConfigForm.Text", "DownUploadConfigForm.NoSetRegInit");
                    return noSetRegInitCache;
                }
            }
        }
        public partial struct LangAxisConfigFormStruct
        {
            /// <summary>
            /// Cache fields for the axis configuration texts read by the getters below, under the
            /// "AxisConfigForm.Text" group.
            /// </summary>
            private string axisCache;
            private string axisGroupCache;
            private string numCache;
            private string configCache;
            private string currentCache;
            private string allCache;
            private string writeSucessCache;
            private string writeFailedCache;
            private string readFailCache;
            private string cachedReadSucess;
            private string cachedFinish;
            public string Axis
            {
                get
                {
                    // Axis and AxisGroup read distinct keys, "AxisConfigForm.Axis" and
                    // "AxisConfigForm.AxisGroup", and store them in separate caches.
                    if (axisCache == null)
                        axisCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.Axis");
                    return axisCache;
                }
            }
            public string AxisGroup
            {
                get
                {
                    if (axisGroupCache == null)
                        axisGroupCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.AxisGroup");
                    return axisGroupCache;
                }
            }
            /// <summary>
            /// Num, Config, Current and All are short labels, each fetched once per instance under
            /// its own prefixed key.
            /// </summary>
            public string Num
            {
                get
                {
                    if (numCache == null)
                        numCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.Num");
                    return numCache;
                }
            }
            public string Config
            {
                get
                {
                    if (configCache == null)
                        configCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.Config");
                    return configCache;
                }
            }
            public string Current
            {
                get
                {
                    if (currentCache == null)
                        currentCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.Current");
                    return currentCache;
                }
            }
            public string All
            {
                get
                {
                    if (allCache == null)
                        allCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.All");
                    return allCache;
                }
            }
            public string WriteSucess
            {
                get
                {
                    // The key is spelled "AxisConfigForm.WriteSucess" and must match that spelling
                    // in the language data, not a corrected one.
                    if (writeSucessCache == null)
                        writeSucessCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.WriteSucess");
                    return writeSucessCache;
                }
            }
            public string WriteFailed
            {
                get
                {
                    // WriteFailed and ReadFail use different keys and caches, so the write and
                    // read failure texts can differ.
                    if (writeFailedCache == null)
                        writeFailedCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.WriteFailed");
                    return writeFailedCache;
                }
            }
            /// <summary>
            /// Like every getter in this file, ReadFail only touches its own cache field and
            /// iniReader, so it can be read first or last without affecting the others.
            /// </summary>
            public string ReadFail
            {
                get
                {
                    if (readFailCache == null)
                        readFailCache = MultiLanguage.iniReader.ReadLangStrValue("AxisConfigForm.Text", "AxisConfigForm.ReadFail");
                    return readFailCache;
                }
            }
        }
    }
}
