/*
 * Supplies the localized error texts used by the rest of the program, each as a read-only static
 * property of the partial MultiLanguage class. Every getter follows one pattern: on first access
 * it asks the shared iniReader for a string by section and key, stores the answer in its own
 * private static field, and returns that field on later calls. The first group of properties reads
 * from the common-tip section. The later group (copy, paste, clipboard, file, serial port and
 * ModBus) reads from the application/system error section. No getter depends on another, so they
 * may be read in any order.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        /// <summary>
        /// Backing caches, one per property below, each starting as null. Each getter reads and
        /// writes only the field that shares its name. Loading one text therefore never fills
        /// another, even for close pairs such as ErrStrAddrGreatNum and ErrStrExtAddrGreatNum.
        /// </summary>
        private static string _strErrBeforeINeedFEND, _strErrBeforePNeedFEND, _strErrClipBoard, _strErrComPort_HasOpened, _strErrComPort_NotExist, _strErrComPort_NotOpen, _strErrCommFast, _strErrFileReadWrite, _strErrModBus_CRC, _strErrModBus_DeviceAddr, _strErrModBus_FlashWrite, _strErrModBus_FuncCode, _strErrModBus_RegAddr_RegQuantity, _strErrModBus_RegQuantity, _strErrStrAddrFileOpenFail, _strErrStrAddrGreatNum, _strErrStrApp_Copy, _strErrStrApp_Paste, _strErrStrCantOpenConfigFile, _strErrStrCantOpenInterFile, _strErrStrCantOpenInteruptFile, _strErrStrCantOpenProjFile, _strErrStrCantOpenTerFile, _strErrStrCantSupportInterVer, _strErrStrCantUseSpec, _strErrStrExtAddrGreatNum, _strErrStrForNextOverFlow, _strErrStrFunAddrGreat100, _strErrStrFunAddrGreatArrNum, _strErrStrInstTempl, _strErrStrInteruptSign, _strErrStrModelNoReg, _strErrStrModelNoSupportFunc, _strErrStrNoDirectAddr, _strErrStrNoFuncAddr, _strErrStrNoIndirectFuncAddr, _strErrStrNoInstTempl, _strErrStrNoMatchForNext, _strErrStrNoMatchI_IRET, _strErrStrNoMatchP_SRET, _strErrStrNoMatchSTL_STLE, _strErrStrNotExistLabel, _strErrStrParamGreatTotal, _strErrStrReadIniFile, _strErrStrSTLFollowEnd, _strErrStrSTL_STLEOverFlow, _strErrStrSpecFunc, _strErrStrTTableNoInstCode, _strErrStrUserCodeOverFlow, _strErrStrXYNotOctLetter, _strErr_App_File_Folder, _strErr_ComPort_Timeout;

        #region 错误提示

        //没有文件/打开文件失败
        public static string ErrStrAddrFileOpenFail
        {
            // A first read calls iniReader.ReadLangStrValue with the common-tip section and this
            // property's key. For example, two successive reads of ErrStrAddrFileOpenFail cause
            // one lookup, and the second read simply returns the stored string.
            get
            {
                // Only null counts as not loaded. An empty string from the reader is stored and
                // returned from then on with no further lookup. A null result leaves the field
                // null, so the next access tries the reader again.
                if (_strErrStrAddrFileOpenFail == null)
                    _strErrStrAddrFileOpenFail = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrAddrFileOpenFail);
                // Returns exactly what the reader produced, with no trimming, formatting or
                // fallback text, so a caller can receive null when the lookup came back null.
                return _strErrStrAddrFileOpenFail;
            }
        }

        //地址太大
        public static string ErrStrAddrGreatNum
        {
            get
            {
                // The Strings constant named like this property selects the entry. Passing a
                // different constant changes the text shown, while renaming the property alone
                // does not.
                if (_strErrStrAddrGreatNum == null)
                    _strErrStrAddrGreatNum = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrAddrGreatNum);
                return _strErrStrAddrGreatNum;
            }
        }

        //#地址太大
        public static string ErrStrExtAddrGreatNum
        {
            get
            {
                // Uses a key separate from ErrStrAddrGreatNum, so each language can word the two
                // cases differently.
                if (_strErrStrExtAddrGreatNum == null)
                    _strErrStrExtAddrGreatNum = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrExtAddrGreatNum);
                return _strErrStrExtAddrGreatNum;
            }
        }

        //功能特殊元件地址太大
        public static string ErrStrFunAddrGreatArrNum
        {
            get
            {
                // The check and the store are not locked. Two threads reaching a fresh getter
                // together can each call the reader, and the field keeps whichever assignment runs
                // last. Each caller then returns the field as it stands, which is a text for the
                // same section and key.
                if (_strErrStrFunAddrGreatArrNum == null)
                    _strErrStrFunAddrGreatArrNum = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrFunAddrGreatArrNum);
                return _strErrStrFunAddrGreatArrNum;
            }
        }

        //功能地址大于100
        public static string ErrStrFunAddrGreat100
        {
            get
            {
                // The limit in the property name appears only there and in the language text.
                // Nothing in this getter checks a value or inserts a number into the message.
                if (_strErrStrFunAddrGreat100 == null)
                    _strErrStrFunAddrGreat100 = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrFunAddrGreat100);
                return _strErrStrFunAddrGreat100;
            }
        }

        //没有打表指令代码
        public static string ErrStrTTableNoInstCode
        {
            get
            {
                if (_strErrStrTTableNoInstCode == null)
                    _strErrStrTTableNoInstCode = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrTTableNoInstCode);
                return _strErrStrTTableNoInstCode;
            }
        }

        //参数太大,总数字不超过
        public static string ErrStrParamGreatTotal
        {
            get
            {
                // The text is returned as stored. If the language entry is meant to have a count
                // appended or inserted, that happens where the text is used, not here.
                if (_strErrStrParamGreatTotal == null)
                    _strErrStrParamGreatTotal = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrParamGreatTotal);
                return _strErrStrParamGreatTotal;
            }
        }

        //不存在的标号.
        public static string ErrStrNotExistLabel
        {
            get
            {
                // Reading this property warms no other cache, so the first display of each
                // distinct message costs its own reader call.
                if (_strErrStrNotExistLabel == null)
                    _strErrStrNotExistLabel = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNotExistLabel);
                return _strErrStrNotExistLabel;
            }
        }

        //不是8进制字母不能
        public static string ErrStrXYNotOctLetter
        {
            get
            {
                // Like every property in this file it has no setter. Code outside MultiLanguage
                // can read the text but cannot replace it, because the backing field is private.
                if (_strErrStrXYNotOctLetter == null)
                    _strErrStrXYNotOctLetter = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrXYNotOctLetter);
                return _strErrStrXYNotOctLetter;
            }
        }

        //标号过多
        public static string ErrStrUserCodeOverFlow
        {
            get
            {
                if (_strErrStrUserCodeOverFlow == null)
                    _strErrStrUserCodeOverFlow = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrUserCodeOverFlow);
                return _strErrStrUserCodeOverFlow;
            }
        }

        //没有指令模板
        public static string ErrStrNoInstTempl
        {
            get
            {
                if (_strErrStrNoInstTempl == null)
                    _strErrStrNoInstTempl = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNoInstTempl);
                return _strErrStrNoInstTempl;
            }
        }

        //功能间接地址没有找到
        public static string ErrStrNoIndirectFuncAddr
        {
            get
            {
                if (_strErrStrNoIndirectFuncAddr == null)
                    _strErrStrNoIndirectFuncAddr = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNoIndirectFuncAddr);
                return _strErrStrNoIndirectFuncAddr;
            }
        }

        //取文件信息出错，必须修正文件有问题
        public static string ErrStrReadIniFile
        {
            get
            {
                // This message is fetched through the same reader as the others. If that lookup
                // yields null, the getter returns null rather than a built-in wording.
                if (_strErrStrReadIniFile == null)
                    _strErrStrReadIniFile = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrReadIniFile);
                return _strErrStrReadIniFile;
            }
        }

        //指令模板解析错误
        public static string ErrStrInstTempl
        {
            get
            {
                if (_strErrStrInstTempl == null)
                    _strErrStrInstTempl = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrInstTempl);
                return _strErrStrInstTempl;
            }
        }

        //功能地址没有找到
        public static string ErrStrNoFuncAddr
        {
            get
            {
                // Nothing in these getters resets a stored text. Once this field is filled, later
                // changes to the language source are not picked up here unless other code in
                // MultiLanguage sets the field back to null.
                if (_strErrStrNoFuncAddr == null)
                    _strErrStrNoFuncAddr = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNoFuncAddr);
                return _strErrStrNoFuncAddr;
            }
        }

        //没有直接寻址方式
        public static string ErrStrNoDirectAddr
        {
            get
            {
                if (_strErrStrNoDirectAddr == null)
                    _strErrStrNoDirectAddr = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNoDirectAddr);
                return _strErrStrNoDirectAddr;
            }
        }

        //不能打开解释文件
        public static string ErrStrCantOpenInterFile
        {
            get
            {
                // The file-opening messages differ only in their key. Adding a new message takes a
                // new field in the shared declaration, a Strings key and a getter of this same
                // shape.
                if (_strErrStrCantOpenInterFile == null)
                    _strErrStrCantOpenInterFile = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrCantOpenInterFile);
                return _strErrStrCantOpenInterFile;
            }
        }

        //不能打开配置文件
        public static string ErrStrCantOpenConfigFile
        {
            get
            {
                if (_strErrStrCantOpenConfigFile == null)
                    _strErrStrCantOpenConfigFile = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrCantOpenConfigFile);
                return _strErrStrCantOpenConfigFile;
            }
        }

        /// <summary>
        /// Has no description of its own but works the same way: common-tip section, its own
        /// Strings key, cached in its own field.
        /// </summary>
        public static string ErrStrCantOpenTerFile
        {
            get
            {
                if (_strErrStrCantOpenTerFile == null)
                    _strErrStrCantOpenTerFile = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrCantOpenTerFile);
                return _strErrStrCantOpenTerFile;
            }
        }

        //不能打开项目文件
        public static string ErrStrCantOpenProjFile
        {
            get
            {
                if (_strErrStrCantOpenProjFile == null)
                    _strErrStrCantOpenProjFile = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrCantOpenProjFile);
                return _strErrStrCantOpenProjFile;
            }
        }

        /// <summary>
        /// Also undescribed. It draws from the common-tip section under its own key and caches like
        /// its neighbours.
        /// </summary>
        public static string ErrStrInteruptSign
        {
            get
            {
                if (_strErrStrInteruptSign == null)
                    _strErrStrInteruptSign = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrInteruptSign);
                return _strErrStrInteruptSign;
            }
        }

        //STL没有结束指令
        public static string ErrStrSTLFollowEnd
        {
            get
            {
                // Property order has no effect on results, because each getter is independent.
                // These getters can be reordered or moved to other files of the partial class.
                if (_strErrStrSTLFollowEnd == null)
                    _strErrStrSTLFollowEnd = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrSTLFollowEnd);
                return _strErrStrSTLFollowEnd;
            }
        }

        //不能打开中断文件
        public static string ErrStrCantOpenInteruptFile
        {
            get
            {
                if (_strErrStrCantOpenInteruptFile == null)
                    _strErrStrCantOpenInteruptFile = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrCantOpenInteruptFile);
                return _strErrStrCantOpenInteruptFile;
            }
        }

        //没有匹配next
        public static string ErrStrNoMatchForNext
        {
            get
            {
                if (_strErrStrNoMatchForNext == null)
                    _strErrStrNoMatchForNext = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNoMatchForNext);
                return _strErrStrNoMatchForNext;
            }
        }

        //不能使用
        public static string ErrStrCantUseSpec
        {
            get
            {
                if (_strErrStrCantUseSpec == null)
                    _strErrStrCantUseSpec = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrCantUseSpec);
                return _strErrStrCantUseSpec;
            }
        }

        //STL、STLE没有匹配的STLE、STL
        public static string ErrStrNoMatchSTL_STLE
        {
            get
            {
                if (_strErrStrNoMatchSTL_STLE == null)
                    _strErrStrNoMatchSTL_STLE = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNoMatchSTL_STLE);
                return _strErrStrNoMatchSTL_STLE;
            }
        }

        //For、Next层数过多
        public static string ErrStrForNextOverFlow
        {
            get
            {
                // Keyed separately from ErrStrNoMatchForNext, so the unmatched-pair case and the
                // too-deep case can carry different wording in each language.
                if (_strErrStrForNextOverFlow == null)
                    _strErrStrForNextOverFlow = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrForNextOverFlow);
                return _strErrStrForNextOverFlow;
            }
        }

        //STL、STLE层数过多
        public static string ErrStrSTL_STLEOverFlow
        {
            get
            {
                // Same pattern again. It is kept apart from ErrStrNoMatchSTL_STLE by its own key
                // and field.
                if (_strErrStrSTL_STLEOverFlow == null)
                    _strErrStrSTL_STLEOverFlow = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrSTL_STLEOverFlow);
                return _strErrStrSTL_STLEOverFlow;
            }
        }

        //不支持的解释版本
        public static string ErrStrCantSupportInterVer
        {
            get
            {
                if (_strErrStrCantSupportInterVer == null)
                    _strErrStrCantSupportInterVer = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrCantSupportInterVer);
                return _strErrStrCantSupportInterVer;
            }
        }

        //不支持特殊功能
        public static string ErrStrSpecFunc
        {
            get
            {
                if (_strErrStrSpecFunc == null)
                    _strErrStrSpecFunc = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrSpecFunc);
                return _strErrStrSpecFunc;
            }
        }

        //机型不支持该功能
        public static string ErrStrModelNoSupportFunc
        {
            get
            {
                if (_strErrStrModelNoSupportFunc == null)
                    _strErrStrModelNoSupportFunc = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrModelNoSupportFunc);
                return _strErrStrModelNoSupportFunc;
            }
        }

        //模块没有此子程序
        public static string ErrStrModelNoReg
        {
            get
            {
                if (_strErrStrModelNoReg == null)
                    _strErrStrModelNoReg = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrModelNoReg);
                return _strErrStrModelNoReg;
            }
        }

        //I不匹配IRET
        public static string ErrStrNoMatchI_IRET
        {
            get
            {
                if (_strErrStrNoMatchI_IRET == null)
                    _strErrStrNoMatchI_IRET = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNoMatchI_IRET);
                return _strErrStrNoMatchI_IRET;
            }
        }

        //P不匹配SRET
        public static string ErrStrNoMatchP_SRET
        {
            get
            {
                if (_strErrStrNoMatchP_SRET == null)
                    _strErrStrNoMatchP_SRET = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrStrNoMatchP_SRET);
                return _strErrStrNoMatchP_SRET;
            }
        }

        //I程序前需要一个FEND指令，并在I程序之前、之后各有一个SRET和IRET
        public static string ErrBeforeINeedFEND
        {
            get
            {
                // Its name lacks the Str infix used by most neighbours, yet it reads the
                // common-tip section with its own key in exactly the same way.
                if (_strErrBeforeINeedFEND == null)
                    _strErrBeforeINeedFEND = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrBeforeINeedFEND);
                return _strErrBeforeINeedFEND;
            }
        }

        //P程序前需要一个FEND指令，并在P程序之前、之后各有一个SRET和IRET
        public static string ErrBeforePNeedFEND
        {
            get
            {
                if (_strErrBeforePNeedFEND == null)
                    _strErrBeforePNeedFEND = iniReader.ReadLangStrValue(Strings.CommonTipSection, Strings.ErrBeforePNeedFEND);
                return _strErrBeforePNeedFEND;
            }
        }

        //拷贝失败
        public static string ErrStrApp_Copy
        {
            get
            {
                // From here on the section argument becomes AppSysErrorTipSection. Moving a
                // property between the two groups means changing its section too, because the same
                // key under the other section is a different lookup.
                if (_strErrStrApp_Copy == null)
                    _strErrStrApp_Copy = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrStrApp_Copy);
                return _strErrStrApp_Copy;
            }
        }

        //粘贴失败
        public static string ErrStrApp_Paste
        {
            get
            {
                // Paired with ErrStrApp_Copy only by topic: separate key, separate cache, and
                // reading one does not load the other.
                if (_strErrStrApp_Paste == null)
                    _strErrStrApp_Paste = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrStrApp_Paste);
                return _strErrStrApp_Paste;
            }
        }

        //文件和目录
        public static string Err_App_File_Folder
        {
            get
            {
                if (_strErr_App_File_Folder == null)
                    _strErr_App_File_Folder = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.Err_App_File_Folder);
                return _strErr_App_File_Folder;
            }
        }

        /// <summary>
        /// Undescribed, and it reads the application/system error section rather than the
        /// common-tip one, loading lazily like the rest.
        /// </summary>
        public static string ErrClipBoard
        {
            get
            {
                if (_strErrClipBoard == null)
                    _strErrClipBoard = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrClipBoard);
                return _strErrClipBoard;
            }
        }

        //写文件异常
        public static string ErrFileReadWrite
        {
            get
            {
                if (_strErrFileReadWrite == null)
                    _strErrFileReadWrite = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrFileReadWrite);
                return _strErrFileReadWrite;
            }
        }

        //串口接收超时
        public static string Err_ComPort_Timeout
        {
            get
            {
                // Loaded like the rest from the application/system error section. The getter
                // supplies only the wording and plays no part in any timing.
                if (_strErr_ComPort_Timeout == null)
                    _strErr_ComPort_Timeout = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.Err_ComPort_Timeout);
                return _strErr_ComPort_Timeout;
            }
        }

        //串口未打开
        public static string ErrComPort_NotOpen
        {
            get
            {
                if (_strErrComPort_NotOpen == null)
                    _strErrComPort_NotOpen = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrComPort_NotOpen);
                return _strErrComPort_NotOpen;
            }
        }

        //串口已打开
        public static string ErrComPort_HasOpened
        {
            get
            {
                if (_strErrComPort_HasOpened == null)
                    _strErrComPort_HasOpened = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrComPort_HasOpened);
                return _strErrComPort_HasOpened;
            }
        }

        //串口不存在
        public static string ErrComPort_NotExist
        {
            get
            {
                // The three serial-port texts use distinct keys, so each state gets its own
                // wording from the same section.
                if (_strErrComPort_NotExist == null)
                    _strErrComPort_NotExist = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrComPort_NotExist);
                return _strErrComPort_NotExist;
            }
        }

        //通讯太快, 可能是线路不稳，或者PLC工作不稳
        public static string ErrCommFast
        {
            get
            {
                if (_strErrCommFast == null)
                    _strErrCommFast = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrCommFast);
                return _strErrCommFast;
            }
        }

        //ModBus CRC校验出错
        public static string ErrModBus_CRC
        {
            get
            {
                if (_strErrModBus_CRC == null)
                    _strErrModBus_CRC = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrModBus_CRC);
                return _strErrModBus_CRC;
            }
        }

        //ModBus 设备地址出错
        public static string ErrModBus_DeviceAddr
        {
            get
            {
                if (_strErrModBus_DeviceAddr == null)
                    _strErrModBus_DeviceAddr = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrModBus_DeviceAddr);
                return _strErrModBus_DeviceAddr;
            }
        }

        //ModBus 功能码出错
        public static string ErrModBus_FuncCode
        {
            get
            {
                if (_strErrModBus_FuncCode == null)
                    _strErrModBus_FuncCode = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrModBus_FuncCode);
                return _strErrModBus_FuncCode;
            }
        }

        //ModBus 寄存器地址或数量出错
        public static string ErrModBus_RegAddr_RegQuantity
        {
            get
            {
                // ErrModBus_RegAddr_RegQuantity and ErrModBus_RegQuantity are separate entries
                // with separate caches. Code reporting a failure picks whichever property matches
                // the case it found.
                if (_strErrModBus_RegAddr_RegQuantity == null)
                    _strErrModBus_RegAddr_RegQuantity = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrModBus_RegAddr_RegQuantity);
                return _strErrModBus_RegAddr_RegQuantity;
            }
        }

        //ModBus 寄存器数量出错
        public static string ErrModBus_RegQuantity
        {
            get
            {
                if (_strErrModBus_RegQuantity == null)
                    _strErrModBus_RegQuantity = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrModBus_RegQuantity);
                return _strErrModBus_RegQuantity;
            }
        }

        //ModBus Flash写入出错
        public static string ErrModBus_FlashWrite
        {
            get
            {
                // Last entry of the application/system group. As with every property here, outside
                // code can only read it, and the first successful lookup fixes the value that
                // later reads return.
                if (_strErrModBus_FlashWrite == null)
                    _strErrModBus_FlashWrite = iniReader.ReadLangStrValue(Strings.AppSysErrorTipSection, Strings.ErrModBus_FlashWrite);
                return _strErrModBus_FlashWrite;
            }
        }
        #endregion 错误提示
    }
}
