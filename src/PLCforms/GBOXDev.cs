/*
 * Converts between Modbus-style buffers and the TCP frame layout of a GBOX device, and reads or
 * writes the device's parameter table over the active PLC link. Outgoing buffers are routed by
 * their function byte into a 17-byte frame, which carries data for writes. Replies are routed back
 * by bytes 7 and 8 into either a three-byte reply or a full reply. Splitting into packets depends
 * on the static PackageLen, so Modbus_RecLen must run before any conversion. The parameter-table
 * methods switch the PLC to serial mode with single-package receive and move each field through
 * fixed register addresses. They stop at the first error and always switch back in a finally
 * block.
 */
using System;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Common;
using System.Windows.Forms;
using App.Logging;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// Holds the serial-port settings sent to register 170; InitParamTbl only forwards to
    /// ComPortTbl.
    /// </summary>
    [Serializable]
    public struct GBOXParamAddrTblStruct
    {
        public ComPortTblStruct ComPortTbl;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitParamTbl()
        {
            ComPortTbl.InitParamTbl();
        }
    }
    /// <summary>
    /// The login and server fields come from ParamTbl, and the serial-port bytes come from
    /// GBOXParamTbl.
    /// </summary>
    public class GBOXDev : IPDeviceBase
    {
        /// <summary>
        /// These statics are shared by every instance and every conversion call; Modbus_RecLen sets
        /// all three.
        /// </summary>
        public static int PackageLen;
        public static int PackageCount;
        public static int TotalRecLen;
        public GBOXParamAddrTblStruct GBOXParamTbl;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Modbus_RecLen(int PLCRecLen)
        {
            PackageLen = PLCRecLen - 12;	//这个是根据数据协议得到的最大数据长度
            PackageCount = 496 / PackageLen;
            TotalRecLen = PackageLen * PackageCount + 12;
            return TotalRecLen;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ModbusBufToTCPBuf(byte[] ModbusBuf, out byte[] TCPBuf)
        { if (ModbusBuf[1] == 0x15) ModbusFunc5and15ToTCPBuf(ModbusBuf, out TCPBuf); else if (ModbusBuf[1] == 0x14) ModbusFunc3and14ToTCPBuf(ModbusBuf, out TCPBuf); else TCPBuf = new byte[0]; }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool TCPBufToModbusBuf(byte[] TCPBuf, byte[] ModbusBuf)
        {
            if ((TCPBuf[7] == 0x44 || TCPBuf[7] == 0xC4) && TCPBuf[8] == 0x82)		//读
                TCPBufToModbusFunc3and14(TCPBuf, ModbusBuf);
            else if ((TCPBuf[7] == 0x44 || TCPBuf[7] == 0xC4) && TCPBuf[8] == 0x83)	//写操作
                TCPBufToModbusFunc5and15(TCPBuf, ModbusBuf);
            else
                return false;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ModbusFunc3and14ToTCPBuf(byte[] ModbusBuf, out byte[] TCPBuf)
        {
            TCPBuf = new byte[17];
            InitTCPHeader(TCPBuf, 10, ModbusBuf[0]);

            int BlockCount; //总共发送的包数
            int NowLen;
            int Len;
            Len = ((ModbusBuf[8] << 8) | ModbusBuf[9]) * 2;

            // While PackageLen is still 0, this division throws. A count of 0 gives BlockCount 0,
            // so NowLen falls to PackageLen.
            BlockCount = Len / PackageLen;
            if ((Len % PackageLen) != 0) BlockCount++;

            if (BlockCount == 1)
                NowLen = Len;
            else
                NowLen = PackageLen;

            TCPBuf[7] = 0x44;		//固定写数据
            TCPBuf[8] = 0x02;		//读
            // Both values are cast to byte, so a BlockCount or NowLen above 255 wraps.
            TCPBuf[9] = (byte)BlockCount;
            TCPBuf[10] = (byte)NowLen;
            TCPBuf[11] = ModbusBuf[4]; //地址为出去首尾两个字节
            TCPBuf[12] = ModbusBuf[5];
            TCPBuf[13] = ModbusBuf[6];
            TCPBuf[14] = ModbusBuf[7];
            TCPBuf[15] = ModbusBuf[8];
            TCPBuf[16] = ModbusBuf[9];
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ModbusFunc5and15ToTCPBuf(byte[] ModbusBuf, out byte[] TCPBuf)
        {
            int Len;
            int BlockCount; //总共发送的包数
            int NowLen; //每包长度
            Len = ((ModbusBuf[8] << 8) | ModbusBuf[9]) * 2;
            TCPBuf = new byte[17 + Len];

            InitTCPHeader(TCPBuf, (ushort)(10 + Len), ModbusBuf[0]);

            BlockCount = Len / PackageLen;
            if ((Len % PackageLen) != 0) BlockCount++;

            if (BlockCount == 1)
                NowLen = Len;
            else
                NowLen = PackageLen;

            TCPBuf[7] = 0x44;		//固定写数据
            TCPBuf[8] = 0x03;		//写
            TCPBuf[9] = (byte)BlockCount;
            TCPBuf[10] = (byte)NowLen;
            TCPBuf[11] = ModbusBuf[4]; //地址为除去首尾两个字节
            TCPBuf[12] = ModbusBuf[5];
            TCPBuf[13] = ModbusBuf[6];
            TCPBuf[14] = ModbusBuf[7];
            TCPBuf[15] = ModbusBuf[8];
            TCPBuf[16] = ModbusBuf[9];

            for (int i = 0; i < Len; i++)//将地址后面的数据内容添充,应该不要起始地址
                TCPBuf[17 + i] = ModbusBuf[10 + i];
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void TCPBufToModbusFunc5and15(byte[] TCPBuf, byte[] ModbusBuf)
        {
            if (TCPBuf[7] == 0xC4 && TCPBuf[8] == 0x83)
            {
                ModbusBuf[0] = Modbus.ComStationNum;
                ModbusBuf[1] = 0x95;
                ModbusBuf[2] = TCPBuf[9];
            }
            else
            {
                int len;
                ModbusBuf[0] = Modbus.ComStationNum;
                ModbusBuf[1] = 0x15;
                ModbusBuf[2] = 0xFF;
                ModbusBuf[3] = 0x06;
                ModbusBuf[4] = TCPBuf[11];
                ModbusBuf[5] = TCPBuf[12];
                ModbusBuf[6] = TCPBuf[13];
                ModbusBuf[7] = TCPBuf[14];
                ModbusBuf[8] = TCPBuf[15];
                ModbusBuf[9] = TCPBuf[16];
                len = ((TCPBuf[15] << 8) | TCPBuf[16]) * 2;
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void TCPBufToModbusFunc3and14(byte[] TCPBuf, byte[] ModbusBuf)
        {

            if (TCPBuf[7] == 0xC4 && TCPBuf[8] == 0x82)
            {
                ModbusBuf[0] = Modbus.ComStationNum;
                ModbusBuf[1] = 0x94;
                ModbusBuf[2] = TCPBuf[9];
            }
            else
            {
                int Len;
                ModbusBuf[0] = Modbus.ComStationNum;
                ModbusBuf[1] = 0x14;
                ModbusBuf[2] = 0xFF;
                ModbusBuf[3] = 0xFF;
                ModbusBuf[4] = 0x06;

                Len = ((TCPBuf[15] << 8) | TCPBuf[16]) * 2;
                // The copy is clipped to what both buffers hold. A count of 10 asks for 20 bytes,
                // but a 30-byte TCPBuf supplies only 13. A TCPBuf shorter than 17 gives a negative
                // Len, so nothing is copied.
                Len = Math.Min(Len, Math.Min(TCPBuf.Length - 17, ModbusBuf.Length - 5));

                for (int i = 0; i < Len; i++)
                    ModbusBuf[5 + i] = TCPBuf[17 + i];
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GBOXDev()
        {
            GBOXParamTbl.InitParamTbl();
            DeviceType = IPDeviceBase.DeviceTypeEnum.GBox_Slave;
            // XCPSoftDev receives this device after the UDP object exists.
            InitUDP_XCPSoftDev();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitUDP_XCPSoftDev()
        {
            _UDP = new UDPClass();
            SoftDev = new XCPSoftDev(this);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ErrCodeEnum WriteParamTblToDevice(GBOXDev mGBOX)
        {
            ErrCodeEnum err;
            // The old mode is kept so the finally block can restore it, even if a write throws.
            // Multi-package receive, however, is always switched back on regardless of its earlier
            // state.
            CommModeEnum oldmode = PLCProject.ActivePLC.CommMode.Mode;
            try
            {
                PLCProject.ActivePLC.CommMode.Mode = CommModeEnum.Com;//comm port read enable
                PLCProject.ActivePLC.Comms.SetOneRecLen(128, false);//single package

                err = PLCProject.ActivePLC.Comms.WritePLCReg(20, 2, mGBOX.ParamTbl.LoginServer1IP);
                if (err == ErrCodeEnum.OK)
                    err = PLCProject.ActivePLC.Comms.WritePLCReg(22, 1, mGBOX.ParamTbl.LoginServer1Port);
                if (err == ErrCodeEnum.OK)
                    err = PLCProject.ActivePLC.Comms.WritePLCReg(30, mGBOX.ParamTbl.LoginServer2Name.Length / 2, mGBOX.ParamTbl.LoginServer2Name);
                if (err == ErrCodeEnum.OK)
                    err = PLCProject.ActivePLC.Comms.WritePLCReg(100, mGBOX.ParamTbl.LoginName.Length / 2, mGBOX.ParamTbl.LoginName);
                if (err == ErrCodeEnum.OK)
                {
                    // Only the first byte of BaudRate, Parity, DataBits and StopBits is sent, plus
                    // two bytes of SendTimeDelay, in the same order ReadParamTblFromDevice unpacks
                    // them.
                    byte[] buf = new byte[6];
                    buf[0] = mGBOX.GBOXParamTbl.ComPortTbl.BaudRate[0];
                    buf[1] = mGBOX.GBOXParamTbl.ComPortTbl.Parity[0];
                    buf[2] = mGBOX.GBOXParamTbl.ComPortTbl.DataBits[0];
                    buf[3] = mGBOX.GBOXParamTbl.ComPortTbl.StopBits[0];
                    buf[4] = mGBOX.GBOXParamTbl.ComPortTbl.SendTimeDelay[0];
                    buf[5] = mGBOX.GBOXParamTbl.ComPortTbl.SendTimeDelay[1];
                    err = PLCProject.ActivePLC.Comms.WritePLCReg(170, buf.Length / 2, buf);
                }
            }
            finally
            {
                PLCProject.ActivePLC.Comms.SetOneRecLen(128, true);//multi-package
                PLCProject.ActivePLC.CommMode.Mode = oldmode;
            }

            return err;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ErrCodeEnum ReadParamTblFromDevice(out GBOXDev mGBOX)
        {
            ErrCodeEnum err = ErrCodeEnum.OK;
            mGBOX = new GBOXDev();
            CommModeEnum oldmode = PLCProject.ActivePLC.CommMode.Mode;
            try
            {
                PLCProject.ActivePLC.CommMode.Mode = CommModeEnum.Com;//comm port read enable
                PLCProject.ActivePLC.Comms.SetOneRecLen(128, false);//single package

                err = PLCProject.ActivePLC.Comms.ReadPLCReg(20, 2, out mGBOX.ParamTbl.LoginServer1IP);
                if (err == ErrCodeEnum.OK)
                    err = PLCProject.ActivePLC.Comms.ReadPLCReg(22, 1, out mGBOX.ParamTbl.LoginServer1Port);
                if (err == ErrCodeEnum.OK)
                    err = PLCProject.ActivePLC.Comms.ReadPLCReg(30, mGBOX.ParamTbl.LoginServer2Name.Length / 2, out mGBOX.ParamTbl.LoginServer2Name);
                if (err == ErrCodeEnum.OK)
                    err = PLCProject.ActivePLC.Comms.ReadPLCReg(100, mGBOX.ParamTbl.LoginName.Length / 2, out mGBOX.ParamTbl.LoginName);
                if (err == ErrCodeEnum.OK)
                    err = PLCProject.ActivePLC.Comms.ReadPLCReg(0xEA60, mGBOX.ParamTbl.DeviceID.Length / 2, out mGBOX.ParamTbl.DeviceID);
                if (err == ErrCodeEnum.OK)
                {
                    byte[] buf = new byte[6];
                    // The six-byte buf only supplies the count of 3 registers; the out argument
                    // replaces it with whatever the read returns.
                    err = PLCProject.ActivePLC.Comms.ReadPLCReg(170, buf.Length / 2, out buf);
                    if (err == ErrCodeEnum.OK)
                    {
                        mGBOX.GBOXParamTbl.ComPortTbl.BaudRate[0] = buf[0];
                        mGBOX.GBOXParamTbl.ComPortTbl.Parity[0] = buf[1];
                        mGBOX.GBOXParamTbl.ComPortTbl.DataBits[0] = buf[2];
                        mGBOX.GBOXParamTbl.ComPortTbl.StopBits[0] = buf[3];
                        mGBOX.GBOXParamTbl.ComPortTbl.SendTimeDelay[0] = buf[4];
                        mGBOX.GBOXParamTbl.ComPortTbl.SendTimeDelay[1] = buf[5];
                    }
                }
            }
            catch (Exception exc)
            { AppHelper.ShowError(exc.Message); throw; }
            finally
            {
                PLCProject.ActivePLC.Comms.SetOneRecLen(128, true);//multi-package
                PLCProject.ActivePLC.CommMode.Mode = oldmode;
            }
            return err;
        }
    }
}
