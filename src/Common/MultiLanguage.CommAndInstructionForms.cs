/*
 * Supplies localized text for several forms and dialogs as read-only string properties, grouped
 * into structs nested in MultiLanguage. Each getter fetches its text on first use by calling
 * MultiLanguage.iniReader.ReadLangStrValue with two strings. Those strings come from
 * ActivationGuard.GetProtectedString, which is given integer identifiers. The result is stored in
 * a private field of the same struct, and later reads return that field without calling the reader
 * again. Within each struct, the getters here share one first identifier and differ only in the
 * second, so each struct reads one group of related texts.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Resources2;

namespace ELSAREL.LorsaTix.Common
{
public static partial class MultiLanguage
{
public partial struct LangMainFormStruct
{
/// <summary>
/// Uses the same lazy pattern as the other getters, with mainFormText52 as its cache. The text is
/// read under identifiers 41950 and 43262 on first access and returned from the field afterwards.
/// </summary>
public string SwitchEnglish
{
get
{
// A null field means the text has not been loaded yet. If the reader returns null, the field stays
// null and every later access calls the reader again. An empty string, by contrast, is stored and
// returned from then on.
if (mainFormText52 == null)
{
mainFormText52 = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(41950), ActivationGuard.GetProtectedString(43262));
}
return mainFormText52;
}
}

}
/// <summary>
/// Holds the texts for the upload, download and update progress display. All its getters use first
/// identifier 43292. The caches live inside a struct, so each getter assigns to the instance it is
/// called on. If that instance is a copy, such as a value returned from a property or a struct in a
/// readonly field, the loaded text is lost with the copy and the next access reads again.
/// </summary>
public struct LangProgressFormStruct
{
/// <summary>
/// Each cache field belongs to one property below. All of them are null in a default instance, so
/// each property loads its text on its first read.
/// </summary>
private string uploadCodeNowCache;
private string uploadDataNowCache;
private string uploadCodeDataNowCache;
private string secretDownloadCodeDataNowCache;
private string secretDownloadCodeCache;
private string downloadCodeDataNowCache;
private string downloadDataNowCache;
private string downloadCodeNowCache;
private string errorCache;
private string plcSelfUpdateCache;
private string uploadNowCache;
private string downloadNowCache;
public string UploadCodeNow
{
get
{
// Example: the first read of UploadCodeNow on a fresh instance finds uploadCodeNowCache null. It
// calls the reader with the strings for 43292 and 43320 and stores the result. A second read on
// the same instance returns that stored string directly.
if (uploadCodeNowCache == null){uploadCodeNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(43320));}
return uploadCodeNowCache;
}
}
public string UploadDataNow
{
get
{
if (uploadDataNowCache == null){uploadDataNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(31666));}
return uploadDataNowCache;
}
}
/// <summary>
/// The combined code-and-data text has its own second identifier, 43350. It is a separate entry,
/// not built by joining UploadCodeNow and UploadDataNow.
/// </summary>
public string UploadCode_DataNow
{
get
{
if (uploadCodeDataNowCache == null){uploadCodeDataNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(43350));}
return uploadCodeDataNowCache;
}
}
/// <summary>
/// SecretDownloadCode_DataNow and SecretDownloadCode use different second identifiers (43390 and
/// 42602). Each one caches its text separately from the ordinary download texts.
/// </summary>
public string SecretDownloadCode_DataNow
{
get
{
if (secretDownloadCodeDataNowCache == null){secretDownloadCodeDataNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(43390));}
return secretDownloadCodeDataNowCache;
}
}
public string SecretDownloadCode
{
get
{
if (secretDownloadCodeCache == null){secretDownloadCodeCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(42602));}
return secretDownloadCodeCache;
}
}
public string DownloadCode_DataNow
{
get
{
if (downloadCodeDataNowCache == null){downloadCodeDataNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(43446));}
return downloadCodeDataNowCache;
}
}
public string DownloadDataNow
{
get
{
if (downloadDataNowCache == null){downloadDataNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(31632));}
return downloadDataNowCache;
}
}
public string DownloadCodeNow
{
get
{
if (downloadCodeNowCache == null){downloadCodeNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(43490));}
return downloadCodeNowCache;
}
}
/// <summary>
/// The getter writes errorCache before returning it, so the caller receives the same string that
/// later reads on this instance will return.
/// </summary>
public string Error
{
get
{
if (errorCache == null){errorCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(22498));}
return errorCache;
}
}
public string PLC_SelfUpdate
{
get
{
if (plcSelfUpdateCache == null){plcSelfUpdateCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(43524));}
return plcSelfUpdateCache;
}
}
public string UploadNow
{
get
{
if (uploadNowCache == null){uploadNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(31722));}
return uploadNowCache;
}
}
public string DownloadNow
{
get
{
if (downloadNowCache == null){downloadNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43292), ActivationGuard.GetProtectedString(31696));}
return downloadNowCache;
}
}

}
/// <summary>
/// Holds the texts for the search and replace form, all read with first identifier 43556. InstList
/// and Ladder use second identifiers 38784 and 38804, while InistListSearch and LadderSearch use
/// 43650 and 43684. The plain labels and the search labels are therefore separate entries that can
/// hold different wording.
/// </summary>
public struct LangSearchReplaceFromStruct
{
/// <summary>
/// Each of these six cache fields starts null and is filled by its matching getter the first time
/// that getter runs on this instance.
/// </summary>
private string searchCompleteCache;
private string instListCache;
private string ladderCache;
private string andReplaceCache;
private string instListSearchCache;
private string ladderSearchCache;
public string SearchComplete
{
get
{
if (searchCompleteCache == null){searchCompleteCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43556), ActivationGuard.GetProtectedString(43594));}
return searchCompleteCache;
}
}
public string InstList
{
get
{
if (instListCache == null){instListCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43556), ActivationGuard.GetProtectedString(38784));}
return instListCache;
}
}
public string Ladder
{
get
{
if (ladderCache == null){ladderCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43556), ActivationGuard.GetProtectedString(38804));}
return ladderCache;
}
}
public string AndReplace
{
get
{
if (andReplaceCache == null){andReplaceCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43556), ActivationGuard.GetProtectedString(43626));}
return andReplaceCache;
}
}
public string InistListSearch
{
get
{
if (instListSearchCache == null){instListSearchCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43556), ActivationGuard.GetProtectedString(43650));}
return instListSearchCache;
}
}
public string LadderSearch
{
get
{
if (ladderSearchCache == null){ladderSearchCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43556), ActivationGuard.GetProtectedString(43684));}
return ladderSearchCache;
}
}

}
/// <summary>
/// Holds the texts for the communication-mode selection form, including the messages for the IP and
/// port inputs of two servers. All are read with first identifier 43712.
/// </summary>
public struct LangSelCommModeFormStruct
{
/// <summary>
/// These nine cache fields match the nine getters below, one to one.
/// </summary>
private string needTypeCache;
private string deviceTypeCantBeCache;
private string selStationFromIpDevTblCache;
private string server2PortInputErrCache;
private string server1PortInputErrCache;
private string server2IpInputErrCache;
private string server1IpInputErrCache;
private string stationNumCache;
private string ipDevTblNeedEditCache;
public string NeedType
{
get
{
if (needTypeCache == null){needTypeCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(43746));}
return needTypeCache;
}
}
public string DeviceTypeCantBe
{
get
{
if (deviceTypeCantBeCache == null){deviceTypeCantBeCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(43766));}
return deviceTypeCantBeCache;
}
}
public string SelStationFromIPDevTbl
{
get
{
if (selStationFromIpDevTblCache == null){selStationFromIpDevTblCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(43802));}
return selStationFromIpDevTblCache;
}
}
/// <summary>
/// The server messages come in pairs with distinct second identifiers: 41212 and 41254 for the
/// ports, 41412 and 41450 for the IPs. Each server's message is looked up and cached on its own.
/// </summary>
public string Server2PortInputErr
{
get
{
if (server2PortInputErrCache == null){server2PortInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(41212));}
return server2PortInputErrCache;
}
}
public string Server1PortInputErr
{
get
{
if (server1PortInputErrCache == null){server1PortInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(41254));}
return server1PortInputErrCache;
}
}
public string Server2IPInputErr
{
get
{
if (server2IpInputErrCache == null){server2IpInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(41412));}
return server2IpInputErrCache;
}
}
public string Server1IPInputErr
{
get
{
if (server1IpInputErrCache == null){server1IpInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(41450));}
return server1IpInputErrCache;
}
}
/// <summary>
/// StationNum reads second identifier 41664 and is cached in stationNumCache, like the error texts
/// beside it.
/// </summary>
public string StationNum
{
get
{
if (stationNumCache == null){stationNumCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(41664));}
return stationNumCache;
}
}
public string IPDevTblNeedEdit
{
get
{
if (ipDevTblNeedEditCache == null){ipDevTblNeedEditCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(43712), ActivationGuard.GetProtectedString(43850));}
return ipDevTblNeedEditCache;
}
}

}
/// <summary>
/// Holds the texts for the serial selection form, read with first identifier 10264. The second
/// identifiers run from 43886 through 44000 across its five getters.
/// </summary>
public struct LangSerialSelFormStruct
{
private string plcModelNowCache;
private string noConnectPlcNowCache;
private string selPlcModelNowCache;
private string corrModelCache;
private string modelInfoCache;
/// <summary>
/// Example: PLCModelNow on a fresh instance reads the strings for 10264 and 43886 once. It then
/// returns plcModelNowCache until the instance is replaced.
/// </summary>
public string PLCModelNow
{
get
{
if (plcModelNowCache == null){plcModelNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(10264), ActivationGuard.GetProtectedString(43886));}
return plcModelNowCache;
}
}
public string NoConnectPLCNow
{
get
{
if (noConnectPlcNowCache == null){noConnectPlcNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(10264), ActivationGuard.GetProtectedString(43912));}
return noConnectPlcNowCache;
}
}
public string SelPLCModelNow
{
get
{
if (selPlcModelNowCache == null){selPlcModelNowCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(10264), ActivationGuard.GetProtectedString(43946));}
return selPlcModelNowCache;
}
}
public string CorrModel
{
get
{
if (corrModelCache == null){corrModelCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(10264), ActivationGuard.GetProtectedString(43978));}
return corrModelCache;
}
}
public string ModelInfo
{
get
{
if (modelInfoCache == null){modelInfoCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(10264), ActivationGuard.GetProtectedString(44000));}
return modelInfoCache;
}
}

}
/// <summary>
/// Holds the labels for the TCP/IP form, all read with first identifier 44022.
/// </summary>
public struct LangTCP_IPFormStruct
{
private string hintDevIpDevCache;
private string commentCache;
private string portCache;
private string maskCache;
private string nameCache;
public string HintDevIPDev
{
get
{
if (hintDevIpDevCache == null){hintDevIpDevCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44022), ActivationGuard.GetProtectedString(44046));}
return hintDevIpDevCache;
}
}
public string Comment
{
get
{
// Comment and Port reuse second identifiers 32816 and 21214. Paired here with 44022, they are
// still cached only in this struct's own fields.
if (commentCache == null){commentCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44022), ActivationGuard.GetProtectedString(32816));}
return commentCache;
}
}
public string Port
{
get
{
if (portCache == null){portCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44022), ActivationGuard.GetProtectedString(21214));}
return portCache;
}
}
public string Mask
{
get
{
if (maskCache == null){maskCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44022), ActivationGuard.GetProtectedString(44074));}
return maskCache;
}
}
public string Name
{
get
{
if (nameCache == null){nameCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44022), ActivationGuard.GetProtectedString(10392));}
return nameCache;
}
}

}
/// <summary>
/// Has a single entry: InstParamsConfig is its only text, loaded lazily from identifiers 44086 and
/// 44124.
/// </summary>
public struct LangInstructionConfigStruct
{
private string instParamsConfigCache;
public string InstParamsConfig
{
get
{
if (instParamsConfigCache == null){instParamsConfigCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44086), ActivationGuard.GetProtectedString(44124));}
return instParamsConfigCache;
}
}

}
/// <summary>
/// Holds texts for the pulse output form, read with first identifier 1178.
/// </summary>
public struct LangPLSRFormStruct
{
private string segmentCache;
private string freqCache;
private string plsNumCache;
/// <summary>
/// Segment here uses second identifier 44160, the same as Segment in LangHCNT24FormStruct, but its
/// first identifier is 1178 rather than 44206. The two labels are read and cached independently and
/// can differ.
/// </summary>
public string Segment
{
get
{
if (segmentCache == null){segmentCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(1178), ActivationGuard.GetProtectedString(44160));}
return segmentCache;
}
}
public string Freq
{
get
{
if (freqCache == null){freqCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(1178), ActivationGuard.GetProtectedString(44178));}
return freqCache;
}
}
public string PlsNum
{
get
{
if (plsNumCache == null){plsNumCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(1178), ActivationGuard.GetProtectedString(44190));}
return plsNumCache;
}
}

}
/// <summary>
/// Holds texts for the high-speed counter form, read with first identifier 44206.
/// </summary>
public struct LangHCNT24FormStruct
{
private string segmentCache;
private string countCache;
/// <summary>
/// This struct keeps its own segmentCache. Reading Segment here does not fill the pulse form's
/// cache, even though the second identifier matches.
/// </summary>
public string Segment
{
get
{
if (segmentCache == null){segmentCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44206), ActivationGuard.GetProtectedString(44160));}
return segmentCache;
}
}
public string Count
{
get
{
// Count is read with second identifier 44230 and cached in countCache on its first access.
if (countCache == null){countCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44206), ActivationGuard.GetProtectedString(44230));}
return countCache;
}
}

}
public partial struct LangPLSRConfigFormStruct
{
/// <summary>
/// Cache fields for the instruction names and options of the pulse configuration form. Each getter
/// fills one of them using first identifier 44244.
/// </summary>
private string plsfCache;
private string plsyCache;
private string plsrCache;
private string pwmCache;
private string plsrsCache;
private string plsrcCache;
private string dplsrcCache;
private string zrnCache;
private string drviCache;
private string drvaCache;
private string followCache;
private string lineCache;
private string directionCache;
private string outputPulseCache;
private string withAccelDecelCache;
private string withoutAccelDecelCache;
private string continuousCache;
private string singleCache;
private string relativePositionCache;
private string extraCache;
public string PLSF
{
get
{
// PLSF, PLSY and PLSR read second identifiers 5298, 5324 and 554, so each instruction name is a
// separate entry in the language data.
if (plsfCache == null){plsfCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44244), ActivationGuard.GetProtectedString(5298));}
return plsfCache;
}
}
public string PLSY
{
get
{
if (plsyCache == null){plsyCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44244), ActivationGuard.GetProtectedString(5324));}
return plsyCache;
}
}
/// <summary>
/// As with the other getters, a null result from the reader leaves plsrCache null, so the reader is
/// called again on the next read.
/// </summary>
public string PLSR
{
get
{
if (plsrCache == null){plsrCache = MultiLanguage.iniReader.ReadLangStrValue(ActivationGuard.GetProtectedString(44244), ActivationGuard.GetProtectedString(554));}
return plsrCache;
}
}

}
}
}
