/*
 * Defines the shared status vocabulary: a fixed-size status record for marshalling, the
 * ushort-backed ErrCodeEnum, and ErrRankEnum for grading how severe a message is. ErrCodeEnum
 * groups its numbers in bands. 0 is OK. 100–214 cover parsing and compiling of instructions and
 * ladder data. 1000–1090 cover application, serial, Modbus, PLC, file-format, UDP and
 * function-block messages. 2000–2005 cover download and USB failures.
 */
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using System;
using System.Runtime.InteropServices;



namespace ELSAREL.LorsaTix.Common


{
    /// <summary>
    /// As a struct without a StructLayout attribute it uses sequential layout: Info is marshalled
    /// as an inline 33-character buffer, followed by the two 16-bit indices. ByValTStr keeps room
    /// for a terminator inside that buffer, so at most 32 characters of Info survive marshalling.
    /// </summary>
    public struct InfoStruct
    {
        //批量下载或上传 状态查询专用
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public String Info;
        /// <summary>
        /// Int16, so a row above 32767 cannot be held here; ColIndex has the same limit.
        /// </summary>
        public Int16 RowIndex;
        public Int16 ColIndex;
    }

    /// <summary>
    /// The ushort base keeps every member within 16 bits. The highest value used is 2005, so codes
    /// can be added without changing the base type.
    /// </summary>
    public enum ErrCodeEnum : ushort
    {
        //-- 2015.07.02 编译函数“foo(byte, char *, int32, int16)” ErrCodeEnum Err，必须转成ushort  ---
        OK = 0,
        /// <summary>
        /// NoInst begins the parse and compile band that ends at 214. Values in the band are
        /// unique, but not every number between them is used.
        /// </summary>
        NoInst = 100,//无程序
        InstPosErr = 101,//指令位置错误
        ConstantKNotMatch = 102,//常数与K不想配
        InstErr = 103,//不是指令 可能是寄存器也可能是错误的指令
        LackOp = 104,//缺少操作数
        OpWithoutVal = 105,//少一个操作元
        OpTypeErr = 106,//操作数类型指定错误
        UnwantedOp = 107,//多余了操作数
        NumberLenErr = 108,//数字位数可能超过了指定类型
        InstStringLenErr = 109,//指令名称长度错误
        Over5Op = 110,
        OffTypeErr = 111,//偏移量类型指定错误
        OffRangeOver = 112,//元件不支持偏移量
        Op1Op2TypeNotSame = 113,//操作数的类型不一样
        Op1BigThanOp2 = 114,//操作数1大于操作数2
        BitOfRegRangeOver = 115,//位操作 W
        OpValErr = 116,//操作数值错误
        BorHOpOver = 117,//BIN HEX 操作数过大
        LRBrackMatchErr = 118,//左右括号不匹配
        LBrackOverOne = 119,//左括号超过1个
        RBrackOverOne = 120,//右括号超过1个
        DotOverOne = 121,//点操作符超过1个
        OpStringLenErr = 122,//操作数字符串长度错误
        OpNumErr = 123,//操作数数量错误 ---跟其他不一样
        BitOpErr = 124,//不是对W的位操作
        OpBanConstant = 125,//禁止常数
        OpBan32Constant = 126,//禁止32位常数
        OpBanLabel = 127,//禁止标号
        EleNotExist = 128,//此型号PLC不存在该类元件
        OffNumTypeErr = 129,//偏移量格式错误
        BitRangeErr = 130,//位操作对应的范围错误
        FirstLetterErr = 131,//第一个字母错误
        BeforeLBracketHasLBracket = 132,
        BeforeLBracketHasRBracket = 133,
        BeforeLBracketHasDot = 134,
        BeforeLBracketWantRBracket = 135,
        BeforeRBracketHasRBracket = 136,
        BeforeRBracketHasDot = 137,
        AfterRBracketHasOther = 138,
        WordbyBitHasDot = 139,
        AfterRBracketDotOrNone = 140,
        OpTypeBanLabel = 141,
        OpTypeBanILabel = 142,
        OpTypeBanPLabel = 143,
        PLabelNumErr = 144,
        PLabelRangeOver = 145,
        ILabelLenErr = 146,
        ILabelNumErr = 147,
        ILabelSecondRangeOver = 148,
        ILabelFirstRangeOver = 149,
        NoRangeNotMatchOpType = 150,
        EleOpSignErr = 151,
        NotSupportBitEleType = 152,
        NotSupportWordEleType = 153,
        NotSupportOffBitEleType = 154,
        NotSupportOffWordEleType = 155,
        NotSupportBitOfWord = 156,
        NotSupportWordCombyBit = 157,
        NotSupportBitOfOffWord = 158,
        NotSupportWordCombyOffBit = 159,
        BitNumErr = 160,
        DotMoreThanOne = 161,
        BracketNotMatch = 162,
        NotSupportOpType = 163,
        ConstantRangeOver = 164,
        OffAfterRBracketHasOther = 165,
        /// <summary>
        /// 166 is not assigned: OffAfterRBracketHasOther is 165 and this member jumps to 167, so
        /// casting 166 to ErrCodeEnum gives an unnamed value.
        /// </summary>
        OffAfterRBracketNotDot = 167,
        EleTypeNotMatch = 168,
        EleSpecErr = 169,
        OffOverSpecRange = 170,
        EleNoNumber = 171,
        OffNoNumber = 172,
        NumOverSpecRange = 173,
        UnknowErr = 174,
        ConstantNoNum = 175,
        InterFileDestroy = 176,
        AddrFileOpenFail = 177,
        AddrGreatNum = 178,
        ExtAddrGreatNum = 179,
        /// <summary>
        /// 180 is not assigned either; the band goes from ExtAddrGreatNum at 179 straight to 181.
        /// </summary>
        FunAddrGreatArrNum = 181,//子程序数过多
        FunAddrGreat100 = 182,
        TTableNoInstCode = 183,
        ParamGreatTotal = 184,//参数个数过多
        NotExistLabel = 185,
        XYNotOctLetter = 186,
        UserCodeOverFlow = 187,//用户代码容量超过容量
        NoInstTempl = 188,
        NoIndirectFuncAddr = 189,//功能指令类型错误
        ReadIniFile = 190,
        InstTempl = 191,
        NoFuncAddr = 192,//超过最大可兼容功能指令条数
        NoDirectAddr = 193,
        CantOpenInterFile = 194,
        CantOpenConfigFile = 195,
        CantOpenTerFile = 196,
        CantOpenProjFile = 197,
        InteruptSign = 198,
        STLFollowEnd = 199,
        CantOpenInteruptFile = 200,
        NoMatchForNext = 201,
        CantUseSpec = 202,
        NoMatchSTL_STLE = 203,
        ForNextOverFlow = 204,
        STL_STLEOverFlow = 205,
        CantSupportInterVer = 206,
        SpecFunc = 207,
        ModelNoSupportFunc = 208,
        ModelNoReg = 209,
        NoMatchI_IRET = 210,
        NoMatchP_SRET = 211,
        BeforeINeedFEND = 212,
        BeforePNeedFEND = 213,
        NoSupport_F = 214,

        //--- 通用 ---
        App_Copy = 1000,
        App_Paste = 1001,
        App_File_Folder = 1002,
        FileReadWrite = 1003,
        ClipBoard = 1004,

        //--- COM ---
        ComPort_Timeout = 1005,
        ComPort_NotOpen = 1006,
        ComPort_HasOpened = 1007,
        ComPort_NotExist = 1008,
        CommFast = 1009,

        //--- 串口MODBUS报错 ---********************************需要返回错误码，错误原因，改变报错信息时 需要同时改变虚拟机的两个错误描述数组
        ModBus_CRC = 1010,
        /// <summary>
        /// The Modbus band is contiguous from ModBus_CRC at 1010 to ModBus_Undefined at 1022, so a
        /// range check on 1010..1022 covers exactly these thirteen members.
        /// </summary>
        ModBus_DeviceAddr = 1011,
        ModBus_FuncCode = 1012,
        ModBus_RegAddr = 1013,
        ModBus_RegQuantity = 1014,
        ModBus_ReadReg = 1015,
        ModBus_WriteReg = 1016,
        ModBus_ReadFile = 1017,
        ModBus_WirteFile = 1018,
        ModBus_FlashWrite = 1019,
        ModBus_FileNum = 1020,
        ModBus_RecordNum = 1021,
        ModBus_Undefined = 1022,

        //--- PLC单元 ---
        RegInit = 1023,

        /// <summary>
        /// PLCRun through Cancel continue without gaps from RegInit at 1023 up to 1046.
        /// </summary>
        PLCRun = 1024,
        PLCStop = 1025,
        Model_Serial = 1026,
        FWSysVersion = 1027,
        SoftSysVersion = 1028,
        FWSerialVersion = 1029,
        SoftSerialVersion = 1030,
        WriteFlashValidate = 1031,//执行Flash回写的输出提示
        AllLadNodesCheck = 1032,
        AllInstListCheck = 1033,
        LadToInternal = 1034,
        InstToInternal = 1035,
        LockPsw = 1036,
        UnLockPsw = 1037,
        GramCheck = 1038,
        InternalCodeNull = 1039,
        SaveInternalCode = 1040,
        TGCountMax = 1041,
        InternalToFlowCode = 1042,
        CreateExeCode = 1043,
        CreateProjectHead = 1044, //生成工程头
        UserSpace = 1045,
        Cancel = 1046,

        //--- 文件格式 ---
        RegMoni = 1047,

        SavePLCInfo = 1048,
        SaveLadNodes = 1049,
        SaveConfigData = 1050,
        SaveRegComment = 1051,
        SaveFreeMoniList = 1052,
        SaveLadDataExtend = 1053,
        SaveOnlyDownload = 1054,
        SavePrjInfo = 1055,
        SaveBackup = 1056,

        OpenPLCInfo = 1057,
        OpenLadNodes = 1058,
        OpenConfigData = 1059,
        OpenRegComment = 1060,
        OpenFreeMoniList = 1061,
        OpenLadDataExtend = 1062,
        OpenIPDevices = 1063,
        OpenPrjInfo = 1064,

        OpenOldXCPFile = 1065,
        FileFormatOld = 1066,
        FileFormatNew = 1067,
        CfgFileFormatOld = 1068,
        CfgFileFormatNew = 1069,
        OpenXCPConfigFile = 1070,

        //--- UDP ---
        UDPTimeout = 1071,

        UDPBroadcast = 1072,
        RemoteHostClose = 1073,
        LoginServer1 = 1074,
        LoginServer2 = 1075,
        RegisterNetworkType = 1076,
        GetDeviceInfoFromServer = 1077,
        TransmitCmd = 1078,
        HeartCmdToServer = 1079,
        PunchHole = 1080,
        NATTraversing = 1081,
        ConnectGPRS = 1082,
        DisconnectGPRS = 1083,
        GetNextServerInfo = 1084,
        WakeUp = 1085,


        //--- 功能块 ---
        NotSupportFuncB = 1086,
        FuncBCompile = 1087,
        FuncBLink = 1088,

        Expand_Collapse = 1089,

        //通用的提示
        Common = 1090,

        //////////////////////////下载错误////////////////////////
        NoCAMFUN = 2000,//缺少对应CAM功能块
        /// <summary>
        /// The download band starts at 2000 with NoCAMFUN. USB_Timeout and USB_NotOpen continue it
        /// at 2003 and 2004 rather than opening a band of their own.
        /// </summary>
        DownloadFileMissing = 2001,//缺文件
        FuncFileMissing = 2002,//缺少指令

        //USB错误
        USB_Timeout = 2003,//超时
        USB_NotOpen = 2004,//没打开USB设备

        /// <summary>
        /// CheckCoil, at 2005, is the highest value in the enum.
        /// </summary>
        CheckCoil = 2005
    }

    //每一条错误信息
    public enum ErrRankEnum
    {
        /// <summary>
        /// Warn takes the implicit value 0, CommonErr 1 and CompileErr 2. OK is declared below as
        /// an alias of Warn, so a rank greater than OK is an error and Warn itself is not. Because
        /// OK and Warn are both 0, converting 0 to text may give either name.
        /// </summary>
        Warn,
        CommonErr,
        CompileErr,
        // [parts-config] members
        OK = Warn        //比它高的是错误
    }
}
