/*
 * Fixed addresses of the PLC special registers, with SpecRegStruct holding a snapshot of several
 * of them once read. Read against InternalRegAddrEnum, 0x60xx addresses fall in the SM area (base
 * 0x6000) and 0x40xx addresses in the SD area (base 0x4000), so 0x603D is SM61 and 0x403D is SD61.
 */
using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// HXPLC寄存器：通信配置寄存器
    /// </summary>
    public enum SpecRegAddrEnum
    {
        PLCInit = 0x601E,
        ForbidAllOutput = 0x6022,
        IOSMErr = 0x603C,
        IOSDErr = 0x403C,
        CANCheckSMErr = 0x60F0,
        CANCheckSDErr = 0x40F0,
        CurScanCyc = 0x401B,
        ClockInfo = 0x400D,
        PLCInfo = 0x4001,
        LockSign = 0x7402,
        LockPsw = 0x7429,
        PLCStatus = 0x4400,
        UserSpaceBaseAddr = 0x4402,
        FuncBaseTblLen = 0x4404,
        ObjectBaseTblLen = 0x4405,
        UserSpaceSize = 0x4406,
        FileRecLen = 0x4407,
        ParamBaseAddr = 0x4408,
        TGCountMax = 0x4409,
        PLCStatusOpt = 0x4428,
        CurLockPsw = 0x440A,
        LockBuf = 0x4429,
        UnLockBuf = 0x442C,
        WriteFlashValidate = 0x442F,
        CiperCode = 0x4450,
        /// <summary>
        /// Each port has seven consecutive settings and the ports sit ten apart: Com1 uses
        /// 0x68D2–0x68D8, Com2 starts at 0x68DC and Com3 at 0x68E6. So Com3EndChar is 0x68D7 + 20 =
        /// 0x68EB.
        /// </summary>
        Com1CommMode = 0x68D2,
        Com2CommMode = 0x68DC,
        Com3CommMode = 0x68E6,
        Com1Modbus = 0x68D3,
        Com2Modbus = 0x68DD,
        Com3Modbus = 0x68E7,
        Com1OverTimeChar = 0x68D4,
        Com2OverTimeChar = 0x68DE,
        Com3OverTimeChar = 0x68E8,
        Com1OverTimeResponse = 0x68D5,
        Com2OverTimeResponse = 0x68DF,
        Com3OverTimeResponse = 0x68E9,
        Com1BeginChar = 0x68D6,
        Com2BeginChar = 0x68E0,
        Com3BeginChar = 0x68EA,
        Com1EndChar = 0x68D7,
        Com2EndChar = 0x68E1,
        Com3EndChar = 0x68EB,
        Com1FreeMode = 0x68D8,
        Com2FreeMode = 0x68E2,
        Com3FreeMode = 0x68EC,
        /// <summary>
        /// 2017.09.14扩展端口参数区起始地址修改
        /// </summary>
        BD_2AD2PT1DA_P = 0x6932,
        BD_2AD2PT_P = 0x6932,
        BD_2TC_P = 0x6932,
        BD_4AD_P = 0x6932,


        HoldMem_D = 0x68CA,
        HoldMem_Detail_T_C = 0x6943,
        CANBaudRate = 0x695F,
        CANNodeInfo = 0x6972,
        Mdoule1Status = 0x40FA,
        Module1Info = 0x4140,
        BDInfo = 0x41CC,

        Module1ConfigInfo = 0x68FA,
        IOFilterTime = 0x6800,
        IO_I_Map = 0x680A,

        IO_O_Map = 0x684A,
        IO_I_Prop = 0x688A,
        // [parts-config] members
        //错误信息：SM为错误标志（线圈），SD为错误代码（寄存器），编号相同
        ModuleCommsErr = 0x603D,            //SM61
        ModuleCommsErrCode = 0x403D,        //SD61
        CalcErr = 0x603E,
        CalcErrCode = 0x403E,
        ScanOverTime = 0x603F,
        CurrScanTime = 0x403F,              //超时的扫描时间，ms
        InterCodeCheckErr = 0x6040,
        InterCodeCheckErrCode = 0x4040,
        ExecCode_CfgTblCheckErr = 0x6041,
        ExecCode_CfgTblCheckErrCode = 0x4041,
        Write_ReadFlashErr = 0x6042,
        Write_ReadFlashErrCode = 0x4042,
        RegOffsetOverRange = 0x6043,
        RegOffsetOverRangeErrCode = 0x4043,
        RegOffsetOverflow = 0x6044,
        RegOffsetOverflowErrCode = 0x4044,
        ForNextLoop = 0x6045,
        ForNextLoopErrCode = 0x4045,
        WatchDogErr = 0x6046,
        WatchDogErrCode = 0x4046,
        SSFDCheckErr = 0x6047,
        SSFDCheckErrCode = 0x4047,
        CheckCfgItemErr = 0x60F1,           //SM241，紧接CAN自检错误SM240
        CheckCfgItemErrCode = 0x40F1,
    }

    /// <summary>
    /// UserSpaceBaseAddr is 32-bit, and the enum leaves 0x4402 and 0x4403 free before
    /// FuncBaseTblLen at 0x4404.
    /// </summary>
    public struct SpecRegStruct
    {
        public Boolean LockSign;
        /// <summary>
        /// PLCStatusEnum gives Run the value 0, so a zeroed struct reads as Run, not Stop.
        /// </summary>
        public PLCStatusEnum PLCStatus;
        public UInt16 FuncBaseTblLen;
        public UInt16 ObjectBaseTblLen;
        public UInt16 FileRecLen;
        public UInt16 TGCountMax;
        public UInt32 UserSpaceBaseAddr;
        public UInt16 UserSpaceSize; 
        public UInt16 ParamBaseAddr;
        
        public Byte[] CiperCode;
        public String CurLockPsw;

    }
}
