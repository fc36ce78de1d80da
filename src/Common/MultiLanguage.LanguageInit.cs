/*
 * Turns error codes into display text, picks and stores the UI language, and reads message box
 * captions from a language ini file. ErrString is a large lookup from ErrCodeEnum to string fields
 * of this partial class, and a few codes append live version or file format data from PLCProject.
 * SetNationFromRegedit reads the saved language from an ini file in AppHelper.SettingsFolder, sets
 * the current thread's UI culture to en-US or zh-CN, and copies the result into Nation;
 * SetLanguage writes that same key. InitLangIni opens the file at IniFilePath into iniReader, and
 * the lazily cached properties of LangStaticClassStruct read from it, so InitLangIni has to run
 * before those getters are used.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using App.Logging;
using Resources2;

namespace ELSAREL.LorsaTix.Common
{
	public static partial class MultiLanguage
	{
		/// <summary>
		/// Returns the message text for an error code by handing back the matching string field. No
		/// tables or resources are read here, so the text is in whatever language those fields were
		/// loaded with. Codes with no case, such as an integer cast to the enum that matches no
		/// member, fall to the default and get ErrStrNotDefine.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ErrString(ErrCodeEnum ErrCode)
		{
			// Most cases return a field unchanged. Only the four version cases and FileFormatNew
			// build a new string, and only those read PLCProject, so they are the only ones that
			// depend on project state.
			switch (ErrCode)
			{
			// Success maps to ErrStrNull rather than to the default, so callers can pass any
			// result code through this method, OK included.
			case ErrCodeEnum.OK:
				return ErrStrNull;
			case ErrCodeEnum.NoInst:
				return ErrStrNoInst;
			case ErrCodeEnum.InstPosErr:
				return ErrStrInstPosErr;
			case ErrCodeEnum.ConstantKNotMatch:
				return ErrStrConstantKNotMatch;
			case ErrCodeEnum.InstErr:
				return ErrStrInstErr;
			case ErrCodeEnum.LackOp:
				return ErrStrLackOp;
			case ErrCodeEnum.OpWithoutVal:
				return ErrStrOpWithoutVal;
			case ErrCodeEnum.OpTypeErr:
				return ErrStrOpTypeErr;
			case ErrCodeEnum.UnwantedOp:
				return ErrStrUnwantedOp;
			case ErrCodeEnum.NumberLenErr:
				return ErrStrNumberLenErr;
			case ErrCodeEnum.InstStringLenErr:
				return ErrStrInstStringLenErr;
			case ErrCodeEnum.Over5Op:
				return ErrStrOver5Op;
			case ErrCodeEnum.OffTypeErr:
				return ErrStrOffTypeErr;
			case ErrCodeEnum.OffRangeOver:
				return ErrStrOffRangeOver;
			case ErrCodeEnum.Op1Op2TypeNotSame:
				return ErrStrOp1Op2TypeNotSame;
			case ErrCodeEnum.Op1BigThanOp2:
				return ErrStrOp1BigThanOp2;
			case ErrCodeEnum.BitOfRegRangeOver:
				return ErrStrBitOfRegRangeOver;
			case ErrCodeEnum.OpValErr:
				return ErrStrOpValErr;
			case ErrCodeEnum.BorHOpOver:
				return ErrStrBorHOpOver;
			case ErrCodeEnum.LRBrackMatchErr:
				return ErrStrLRBrackMatchErr;
			case ErrCodeEnum.LBrackOverOne:
				return ErrStrLBrackOverOne;
			case ErrCodeEnum.RBrackOverOne:
				return ErrStrRBrackOverOne;
			case ErrCodeEnum.DotOverOne:
				return ErrStrDotOverOne;
			case ErrCodeEnum.OpStringLenErr:
				return ErrStrOpStringLenErr;
			case ErrCodeEnum.OpNumErr:
				return ErrStrOpNumErr;
			case ErrCodeEnum.BitOpErr:
				return ErrStrBitOpErr;
			case ErrCodeEnum.OpBanConstant:
				return ErrStrOpBanConstant;
			case ErrCodeEnum.OpBan32Constant:
				return ErrStrOpBan32Constant;
			case ErrCodeEnum.OpBanLabel:
				return ErrStrOpBanLabel;
			case ErrCodeEnum.EleNotExist:
				return ErrStrEleNotExist;
			case ErrCodeEnum.OffNumTypeErr:
				return ErrStrOffNumTypeErr;
			case ErrCodeEnum.BitRangeErr:
				return ErrStrBitRangeErr;
			case ErrCodeEnum.FirstLetterErr:
				return ErrStrFirstLetterErr;
			case ErrCodeEnum.BeforeLBracketHasLBracket:
				return ErrStrBeforeLBracketHasLBracket;
			case ErrCodeEnum.BeforeLBracketHasRBracket:
				return ErrStrBeforeLBracketHasRBracket;
			case ErrCodeEnum.BeforeLBracketHasDot:
				return ErrStrBeforeLBracketHasDot;
			case ErrCodeEnum.BeforeLBracketWantRBracket:
				return ErrStrBeforeLBracketWantRBracket;
			case ErrCodeEnum.BeforeRBracketHasRBracket:
				return ErrStrBeforeRBracketHasRBracket;
			case ErrCodeEnum.BeforeRBracketHasDot:
				return ErrStrBeforeRBracketHasDot;
			case ErrCodeEnum.AfterRBracketHasOther:
				return ErrStrAfterRBracketHasOther;
			case ErrCodeEnum.WordbyBitHasDot:
				return ErrStrWordbyBitHasDot;
			case ErrCodeEnum.AfterRBracketDotOrNone:
				return ErrStrAfterRBracketDotOrNone;
			case ErrCodeEnum.OpTypeBanLabel:
				return ErrStrOpTypeBanLabel;
			case ErrCodeEnum.OpTypeBanILabel:
				return ErrStrOpTypeBanILabel;
			case ErrCodeEnum.OpTypeBanPLabel:
				return ErrStrOpTypeBanPLabel;
			case ErrCodeEnum.PLabelNumErr:
				return ErrStrPLabelNumErr;
			case ErrCodeEnum.PLabelRangeOver:
				return ErrStrPLabelRangeOver;
			case ErrCodeEnum.ILabelLenErr:
				return ErrStrILabelLenErr;
			case ErrCodeEnum.ILabelNumErr:
				return ErrStrILabelNumErr;
			case ErrCodeEnum.ILabelSecondRangeOver:
				return ErrStrILabelSecondRangeOver;
			case ErrCodeEnum.ILabelFirstRangeOver:
				return ErrStrILabelFirstRangeOver;
			case ErrCodeEnum.NoRangeNotMatchOpType:
				return ErrStrNoRangeNotMatchOpType;
			case ErrCodeEnum.EleOpSignErr:
				return ErrStrEleOpSignErr;
			case ErrCodeEnum.NotSupportBitEleType:
				return ErrStrNotSupportBitEleType;
			case ErrCodeEnum.NotSupportWordEleType:
				return ErrStrNotSupportWordEleType;
			case ErrCodeEnum.NotSupportOffBitEleType:
				return ErrStrNotSupportOffBitEleType;
			case ErrCodeEnum.NotSupportOffWordEleType:
				return ErrStrNotSupportOffWordEleType;
			case ErrCodeEnum.NotSupportBitOfWord:
				return ErrStrNotSupportBitOfWord;
			case ErrCodeEnum.NotSupportWordCombyBit:
				return ErrStrNotSupportWordCombyBit;
			case ErrCodeEnum.NotSupportBitOfOffWord:
				return ErrStrNotSupportBitOfOffWord;
			case ErrCodeEnum.NotSupportWordCombyOffBit:
				return ErrStrNotSupportWordCombyOffBit;
			case ErrCodeEnum.BitNumErr:
				return ErrStrBitNumErr;
			case ErrCodeEnum.DotMoreThanOne:
				return ErrStrDotMoreThanOne;
			case ErrCodeEnum.BracketNotMatch:
				return ErrStrBracketNotMatch;
			case ErrCodeEnum.NotSupportOpType:
				return ErrStrNotSupportOpType;
			case ErrCodeEnum.ConstantRangeOver:
				return ErrStrConstantRangeOver;
			case ErrCodeEnum.OffAfterRBracketHasOther:
				return ErrStrOffAfterRBracketHasOther;
			case ErrCodeEnum.OffAfterRBracketNotDot:
				return ErrStrOffAfterRBracketNotDot;
			case ErrCodeEnum.EleTypeNotMatch:
				return ErrStrEleTypeNotMatch;
			case ErrCodeEnum.EleSpecErr:
				return ErrStrEleSpecErr;
			case ErrCodeEnum.OffOverSpecRange:
				return ErrStrOffOverSpecRange;
			case ErrCodeEnum.EleNoNumber:
				return ErrStrEleNoNumber;
			case ErrCodeEnum.OffNoNumber:
				return ErrStrOffNoNumber;
			case ErrCodeEnum.NumOverSpecRange:
				return ErrStrNumOverSpecRange;
			case ErrCodeEnum.UnknowErr:
				return ErrStrUnknowErr;
			case ErrCodeEnum.ConstantNoNum:
				return ErrStrConstantNoNum;
			case ErrCodeEnum.InterFileDestroy:
				return ErrStrInterFileDestroy;
			case ErrCodeEnum.AddrFileOpenFail:
				return ErrStrAddrFileOpenFail;
			case ErrCodeEnum.AddrGreatNum:
				return ErrStrAddrGreatNum;
			case ErrCodeEnum.ExtAddrGreatNum:
				return ErrStrExtAddrGreatNum;
			case ErrCodeEnum.FunAddrGreatArrNum:
				return ErrStrFunAddrGreatArrNum;
			case ErrCodeEnum.FunAddrGreat100:
				return ErrStrFunAddrGreat100;
			case ErrCodeEnum.TTableNoInstCode:
				return ErrStrTTableNoInstCode;
			case ErrCodeEnum.ParamGreatTotal:
				return ErrStrParamGreatTotal;
			case ErrCodeEnum.NotExistLabel:
				return ErrStrNotExistLabel;
			case ErrCodeEnum.XYNotOctLetter:
				return ErrStrXYNotOctLetter;
			case ErrCodeEnum.UserCodeOverFlow:
				return ErrStrUserCodeOverFlow;
			case ErrCodeEnum.NoInstTempl:
				return ErrStrNoInstTempl;
			case ErrCodeEnum.NoIndirectFuncAddr:
				return ErrStrNoIndirectFuncAddr;
			case ErrCodeEnum.ReadIniFile:
				return ErrStrReadIniFile;
			case ErrCodeEnum.InstTempl:
				return ErrStrInstTempl;
			case ErrCodeEnum.NoFuncAddr:
				return ErrStrNoFuncAddr;
			case ErrCodeEnum.NoDirectAddr:
				return ErrStrNoDirectAddr;
			case ErrCodeEnum.CantOpenInterFile:
				return ErrStrCantOpenInterFile;
			case ErrCodeEnum.CantOpenConfigFile:
				return ErrStrCantOpenConfigFile;
			case ErrCodeEnum.CantOpenTerFile:
				return ErrStrCantOpenTerFile;
			case ErrCodeEnum.CantOpenProjFile:
				return ErrStrCantOpenProjFile;
			case ErrCodeEnum.InteruptSign:
				return ErrStrInteruptSign;
			case ErrCodeEnum.STLFollowEnd:
				return ErrStrSTLFollowEnd;
			case ErrCodeEnum.CantOpenInteruptFile:
				return ErrStrCantOpenInteruptFile;
			case ErrCodeEnum.NoMatchForNext:
				return ErrStrNoMatchForNext;
			case ErrCodeEnum.CantUseSpec:
				return ErrStrCantUseSpec;
			case ErrCodeEnum.NoMatchSTL_STLE:
				return ErrStrNoMatchSTL_STLE;
			case ErrCodeEnum.ForNextOverFlow:
				return ErrStrForNextOverFlow;
			case ErrCodeEnum.STL_STLEOverFlow:
				return ErrStrSTL_STLEOverFlow;
			case ErrCodeEnum.CantSupportInterVer:
				return ErrStrCantSupportInterVer;
			case ErrCodeEnum.SpecFunc:
				return ErrStrSpecFunc;
			case ErrCodeEnum.ModelNoSupportFunc:
				return ErrStrModelNoSupportFunc;
			case ErrCodeEnum.ModelNoReg:
				return ErrStrModelNoReg;
			case ErrCodeEnum.NoMatchI_IRET:
				return ErrStrNoMatchI_IRET;
			case ErrCodeEnum.NoMatchP_SRET:
				return ErrStrNoMatchP_SRET;
			// From here on several cases return fields without the ErrStr prefix, and NoCAMFUN,
			// USB_Timeout, USB_NotOpen and CheckCoil return fields named exactly like their codes.
			// The mapping is still one field per code.
			case ErrCodeEnum.BeforeINeedFEND:
				return ErrBeforeINeedFEND;
			case ErrCodeEnum.BeforePNeedFEND:
				return ErrBeforePNeedFEND;
			case ErrCodeEnum.App_Copy:
				return ErrStrApp_Copy;
			case ErrCodeEnum.App_Paste:
				return ErrStrApp_Paste;
			case ErrCodeEnum.App_File_Folder:
				return Err_App_File_Folder;
			case ErrCodeEnum.FileReadWrite:
				return ErrFileReadWrite;
			case ErrCodeEnum.ClipBoard:
				return ErrClipBoard;
			case ErrCodeEnum.ComPort_Timeout:
				return Err_ComPort_Timeout;
			case ErrCodeEnum.ComPort_NotOpen:
				return ErrComPort_NotOpen;
			case ErrCodeEnum.ComPort_HasOpened:
				return ErrComPort_HasOpened;
			case ErrCodeEnum.ComPort_NotExist:
				return ErrComPort_NotExist;
			case ErrCodeEnum.CommFast:
				return ErrCommFast;
			case ErrCodeEnum.ModBus_CRC:
				return ErrModBus_CRC;
			case ErrCodeEnum.ModBus_DeviceAddr:
				return ErrModBus_DeviceAddr;
			case ErrCodeEnum.ModBus_FuncCode:
				return ErrModBus_FuncCode;
			// ModBus_RegAddr returns the combined register address and quantity text, while
			// ModBus_RegQuantity has its own field below.
			case ErrCodeEnum.ModBus_RegAddr:
				return ErrModBus_RegAddr_RegQuantity;
			case ErrCodeEnum.ModBus_RegQuantity:
				return ErrModBus_RegQuantity;
			case ErrCodeEnum.ModBus_ReadReg:
				return ErrModBus_ReadReg;
			case ErrCodeEnum.ModBus_WriteReg:
				return ErrModBus_WriteReg;
			case ErrCodeEnum.ModBus_ReadFile:
				return ErrModBus_ReadFile;
			case ErrCodeEnum.ModBus_FlashWrite:
				return ErrModBus_FlashWrite;
			case ErrCodeEnum.ModBus_FileNum:
				return ErrModBus_FileNum;
			case ErrCodeEnum.ModBus_RecordNum:
				return ErrModBus_RecordNum;
			case ErrCodeEnum.ModBus_Undefined:
				return ErrModBus_Undefined;
			case ErrCodeEnum.RegInit:
				return ErrRegInit;
			case ErrCodeEnum.PLCRun:
				return ErrPLCRun;
			case ErrCodeEnum.PLCStop:
				return ErrPLCStop;
			case ErrCodeEnum.Model_Serial:
				return ErrModel_Serial;
			// The firmware cases append SelInfo.SuitSys of the active PLC, and the software cases
			// append FWInfo.CurSoftVerMes. The Sys and Serial variants share the same suffix
			// source and differ only in the leading text. These values are read from
			// PLCProject.ActivePLC at call time, so it must be set when one of these codes is
			// formatted.
			case ErrCodeEnum.FWSysVersion:
				return ErrFWSysVersion + PLCProject.ActivePLC.VerInfo.SelInfo.SuitSys;
			case ErrCodeEnum.SoftSysVersion:
				return ErrSoftSysVersion + PLCProject.ActivePLC.VerInfo.FWInfo.CurSoftVerMes;
			case ErrCodeEnum.FWSerialVersion:
				return ErrFWSerialVersion + PLCProject.ActivePLC.VerInfo.SelInfo.SuitSys;
			case ErrCodeEnum.SoftSerialVersion:
				return ErrSoftSerialVersion + PLCProject.ActivePLC.VerInfo.FWInfo.CurSoftVerMes;
			case ErrCodeEnum.WriteFlashValidate:
				return ErrWriteFlashValidate;
			case ErrCodeEnum.AllLadNodesCheck:
				return ErrAllLadNodesCheck;
			case ErrCodeEnum.AllInstListCheck:
				return ErrAllInstListCheck;
			case ErrCodeEnum.LadToInternal:
				return ErrLadToInternal;
			case ErrCodeEnum.LockPsw:
				return ErrLockPsw;
			case ErrCodeEnum.UnLockPsw:
				return ErrUnLockPsw;
			case ErrCodeEnum.GramCheck:
				return ErrGramCheck;
			case ErrCodeEnum.InternalCodeNull:
				return ErrInternalCodeNull;
			case ErrCodeEnum.SaveInternalCode:
				return ErrSaveInternalCode;
			case ErrCodeEnum.TGCountMax:
				return ErrTGCountMax;
			case ErrCodeEnum.InternalToFlowCode:
				return ErrInternalToFlowCode;
			case ErrCodeEnum.CreateExeCode:
				return ErrCreateExeCode;
			case ErrCodeEnum.CreateProjectHead:
				return ErrCreateProjectHead;
			case ErrCodeEnum.UserSpace:
				return ErrUserSpace;
			case ErrCodeEnum.Cancel:
				return ErrCancel;
			case ErrCodeEnum.RegMoni:
				return ErrRegMoni;
			case ErrCodeEnum.SavePLCInfo:
				return ErrSavePLCInfo;
			case ErrCodeEnum.SaveLadNodes:
				return ErrSaveLadNodes;
			case ErrCodeEnum.SaveConfigData:
				return ErrSaveConfigData;
			case ErrCodeEnum.SaveRegComment:
				return ErrSaveRegComment;
			case ErrCodeEnum.SaveFreeMoniList:
				return ErrSaveFreeMoniList;
			case ErrCodeEnum.SaveLadDataExtend:
				return ErrSaveLadDataExtend;
			case ErrCodeEnum.SaveOnlyDownload:
				return ErrSaveOnlyDownload;
			case ErrCodeEnum.SavePrjInfo:
				return ErrSavePrjInfo;
			case ErrCodeEnum.SaveBackup:
				return ErrSaveBackup;
			case ErrCodeEnum.OpenPLCInfo:
				return ErrOpenPLCInfo;
			case ErrCodeEnum.OpenLadNodes:
				return ErrOpenLadNodes;
			case ErrCodeEnum.OpenConfigData:
				return ErrOpenConfigData;
			case ErrCodeEnum.OpenRegComment:
				return ErrOpenRegComment;
			case ErrCodeEnum.OpenFreeMoniList:
				return ErrOpenFreeMoniList;
			case ErrCodeEnum.OpenLadDataExtend:
				return ErrOpenLadDataExtend;
			case ErrCodeEnum.OpenPrjInfo:
				return ErrOpenPrjInfo;
			case ErrCodeEnum.OpenOldXCPFile:
				return ErrOpenOldXCPFile;
			// Concatenates ErrFileFormatNew, a fixed Chinese phrase, the project file version in
			// PLCProject.HXFileVer and the literal 2.2. For example, a HXFileVer that prints as
			// 2.5 gives text ending in "V2.5" then "V2.2". The double is formatted with the
			// current culture, which prints "2.2" under both en-US and zh-CN.
			case ErrCodeEnum.FileFormatNew:
				return ErrFileFormatNew + "此工程文件或此工程备份文件格式为：V" + PLCProject.HXFileVer + "，而此版本只能打开V" + 2.2;
			case ErrCodeEnum.FileFormatOld:
				return ErrFileFormatOld;
			case ErrCodeEnum.CfgFileFormatNew:
				return ErrCfgFileFormatNew;
			case ErrCodeEnum.CfgFileFormatOld:
				return ErrCfgFileFormatOld;
			case ErrCodeEnum.OpenXCPConfigFile:
				return ErrOpenXCPConfigFile;
			case ErrCodeEnum.OpenIPDevices:
				return ErrOpenIPDevices;
			case ErrCodeEnum.UDPTimeout:
				return ErrUDPTimeout;
			case ErrCodeEnum.UDPBroadcast:
				return ErrUDPBroadcast;
			case ErrCodeEnum.RemoteHostClose:
				return ErrRemoteHostClose;
			case ErrCodeEnum.LoginServer1:
				return ErrLoginServer1;
			case ErrCodeEnum.LoginServer2:
				return ErrLoginServer2;
			case ErrCodeEnum.RegisterNetworkType:
				return ErrRegisterNetworkType;
			case ErrCodeEnum.GetDeviceInfoFromServer:
				return ErrGetDeviceInfoFromServer;
			case ErrCodeEnum.TransmitCmd:
				return ErrTransmitCmd;
			case ErrCodeEnum.HeartCmdToServer:
				return ErrHeartCmdToServer;
			case ErrCodeEnum.PunchHole:
				return ErrPunchHole;
			case ErrCodeEnum.NATTraversing:
				return ErrNATTraversing;
			case ErrCodeEnum.ConnectGPRS:
				return ErrConnectGPRS;
			case ErrCodeEnum.DisconnectGPRS:
				return ErrDisconnectGPRS;
			case ErrCodeEnum.GetNextServerInfo:
				return ErrGetNextServerInfo;
			case ErrCodeEnum.WakeUp:
				return ErrWakeUp;
			case ErrCodeEnum.NotSupportFuncB:
				return ErrNotSupportFuncB;
			case ErrCodeEnum.FuncBCompile:
				return ErrFuncBCompile;
			case ErrCodeEnum.FuncBLink:
				return ErrFuncBLink;
			case ErrCodeEnum.Expand_Collapse:
				return ErrExpand_Collapse;
			case ErrCodeEnum.NoCAMFUN:
				return NoCAMFUN;
			case ErrCodeEnum.DownloadFileMissing:
				return ErrDownloadFileMissing;
			case ErrCodeEnum.FuncFileMissing:
				return ErrFuncFileMissing;
			case ErrCodeEnum.USB_Timeout:
				return USB_Timeout;
			case ErrCodeEnum.USB_NotOpen:
				return USB_NotOpen;
			case ErrCodeEnum.CheckCoil:
				return CheckCoil;
			case ErrCodeEnum.NoSupport_F:
				return ErrNoSupport_F;
			// Reached by any code not listed above, so a new enum member without a case still
			// yields readable text instead of null.
			default:
				return ErrStrNotDefine;
			}
		}

		/// <summary>
		/// Sets the calling thread's UI culture from the saved language setting and records the
		/// resulting culture name in Nation. Only the calling thread's culture is changed here;
		/// other threads keep their own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetNationFromRegedit()
		{
			// Starts empty so that the ini default and the fallback below share a single
			// empty-string test.
			string text = "";
			// The settings file name comes from ActivationGuard.GetProtectedString with the same
			// argument that SetLanguage uses. Both methods therefore open the same file, and reads
			// here see what SetLanguage wrote.
			IniClass iniClass = new IniClass(AppHelper.SettingsFolder + ActivationGuard.GetProtectedString(22324), IniClass.Coding);
			try
			{
				// Reads key Type in section Language, and gets "" when the key is absent.
				text = iniClass.ReadValue("Language", "Type", "");
				if (text == "")
				{
					// With nothing saved, the current UI culture decides. Any culture name
					// beginning with zh, such as zh-TW, becomes zh-CN, and every other one, such
					// as de-DE, becomes en-US.
					text = Thread.CurrentThread.CurrentUICulture.Name.StartsWith("zh") ? "zh-CN" : "en-US";
				}
				if (text != "")
				{
					// Only the first two letters are compared, case-insensitively. So en, EN-GB
					// and en-US all select en-US, while any other value, including fr-FR or a
					// saved zh-TW, selects zh-CN. A saved value of one character makes Substring
					// throw, and the catch below then leaves the thread culture as it was.
					if (text.Substring(0, 2).ToLower() == "en")
					{
						Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
					}
					else
					{
						Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
					}
				}
			}
			catch (Exception)
			{
			}
			// This runs after the try/catch, so Nation is set even when reading the ini or
			// creating the culture failed. In that case it holds the unchanged culture's name, for
			// example "en-US".
			Nation = Thread.CurrentThread.CurrentUICulture.ToString();
		}

		/// <summary>
		/// Saves a language choice to the same settings file and key that SetNationFromRegedit
		/// reads. It changes neither the thread culture nor Nation, so the choice only takes effect
		/// the next time SetNationFromRegedit runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetLanguage(string str)
		{
			IniClass iniClass = new IniClass(AppHelper.SettingsFolder + ActivationGuard.GetProtectedString(22324), IniClass.Coding);
			try
			{
				// The value is stored exactly as given, but SetNationFromRegedit later uses only
				// its first two letters: "en" or "en-US" selects English, and anything else
				// selects Chinese. A failed write is swallowed and leaves the previous setting in
				// place.
				iniClass.WriteValue("Language", "Type", str);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates the shared reader for IniFilePath with the same IniClass.Coding used for the
		/// settings file, and returns true unconditionally. Any exception from the IniClass
		/// constructor propagates to the caller rather than producing false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool InitLangIni()
		{
			iniReader = new IniClass(IniFilePath, IniClass.Coding);
			return true;
		}

		public partial struct LangStaticClassStruct
		{
			/// <summary>
			/// Each cache field stays null until its property is first read, and then holds the
			/// text from iniReader. Null means "not loaded", so if ReadLangStrValue returned null,
			/// the file would be read again on the next access. Because this is a struct, a cache
			/// filled through a copy of the value stays with that copy.
			/// </summary>
			private string hintCache;

			private string askCache;

			private string errCache;

			private string inputErrCache;

			private string rowCache;

			private string columnTextCache;

			/// <summary>
			/// Returns the Hint entry of the MessageBox section, reading it on first use and
			/// reusing the cached string after that. It goes through iniReader, so InitLangIni must
			/// have run before the first access.
			/// </summary>
			public string hint
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (hintCache == null)
					{
						hintCache = iniReader.ReadLangStrValue("MessageBox", "Hint");
					}
					return hintCache;
				}
			}

			/// <summary>
			/// Same lazy pattern for the Ask entry. Once it is cached, a later language switch does
			/// not refresh it, because nothing shown here resets the cache fields.
			/// </summary>
			public string Ask
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (askCache == null)
					{
						askCache = iniReader.ReadLangStrValue("MessageBox", "Ask");
					}
					return askCache;
				}
			}

			/// <summary>
			/// Err entry of the MessageBox section, loaded on first access and cached the same way
			/// as hint and Ask.
			/// </summary>
			public string Err
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (errCache == null)
					{
						errCache = iniReader.ReadLangStrValue("MessageBox", "Err");
					}
					return errCache;
				}
			}

			/// <summary>
			/// InputErr entry of the MessageBox section, following the same null-means-unloaded
			/// caching rule.
			/// </summary>
			public string InputErr
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (inputErrCache == null)
					{
						inputErrCache = iniReader.ReadLangStrValue("MessageBox", "InputErr");
					}
					return inputErrCache;
				}
			}

			/// <summary>
			/// Row entry of the MessageBox section, read once through iniReader and then served
			/// from rowCache.
			/// </summary>
			public string Row
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (rowCache == null)
					{
						rowCache = iniReader.ReadLangStrValue("MessageBox", "Row");
					}
					return rowCache;
				}
			}
		}
	}
}
