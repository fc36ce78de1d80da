/*
 * Holds the identity and addressing of one IP device and offers static helpers that turn a serial
 * Modbus frame into a Modbus TCP frame and back. The IsLan flag picks where the endpoint lives: in
 * ParamTbl for LAN, or in a private field for remote. Outgoing frames get a 7-byte header from
 * InitTCPHeader, whose transaction counter is static and so shared by every instance, and
 * CheckHeader matches a reply to its request by the first four header bytes.
 */
using System;
using System.Net;

using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.Common.MultiLanguage;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public class IPDeviceBase
    {
        public enum DeviceTypeEnum
        {
            GBox_Slave = 0xE0,

            TBox_Master = 0,

            TBox_Slave = 0x01,

            All_TBox = 0x0f,

            PLC = 0x10,

            Module = 0x11,

            Screen = 0x12,

            TBOX_PLC_Module_Screen = 0x1f,

            XCPSoftware = 0x20,

            HMI_SCADA = 0x21,

            AllIPDevice = 0xff,
        }

        #region Device Type Static Function

        /// <summary>
        /// Maps a device type to its localized display name; GBox_Slave and any value outside the
        /// enum fall to the default and yield an empty string.
        /// </summary>
        public static string GetDeviceTypeName(DeviceTypeEnum DevType)
        {
            switch (DevType)
            {
                case DeviceTypeEnum.TBox_Master:
                    return LangDeviceDef.TBox_Master;

                case DeviceTypeEnum.TBox_Slave:
                    return LangDeviceDef.TBox_Slave;

                case DeviceTypeEnum.PLC:
                    return LangDeviceDef.PLC;

                case DeviceTypeEnum.All_TBox:
                    return LangDeviceDef.AllTBox;

                case DeviceTypeEnum.Screen:
                    return LangDeviceDef.Screen;

                case DeviceTypeEnum.Module:
                    return LangDeviceDef.Module;

                case DeviceTypeEnum.TBOX_PLC_Module_Screen:
                    return LangDeviceDef.TBOX_PLC_Screen;

                case DeviceTypeEnum.XCPSoftware:
                    return LangDeviceDef.XCPSoftware;

                case DeviceTypeEnum.HMI_SCADA:
                    return LangDeviceDef.HMI_SCADA;

                case DeviceTypeEnum.AllIPDevice:
                    return LangDeviceDef.AllIPDevice;

                default:
                    break;
            }
            return "";
        }


        #endregion  //Device Type Static Function

        #region TCP Protocol

        /// <summary>
        /// Offset of the first payload byte, right after the 7-byte header built by InitTCPHeader.
        /// </summary>
        protected const int DataIndex = 7;

        /// <summary>
        /// Transaction counter written into header bytes 0–1; it wraps from 0xFFFF back to 0, and
        /// being static it is one sequence for all devices.
        /// </summary>
        [NonSerialized]
        protected static ushort CommuFlag = 0;


        public struct DeviceTypeStruct
        {
            public IPEndPoint IPPoint;
            public DeviceTypeEnum Type;

            public byte[] Data;
        }

        /// <summary>
        /// Drops the first byte and the last two bytes of Data and puts a header in front. For an
        /// 8-byte Data, Len is 5 and TCPBuf is 12 bytes. Data[1..5] land in TCPBuf[7..11], and the
        /// header length field becomes 6.
        /// </summary>
        public static void ModbusBufToTCPBuf(byte[] Data, out byte[] TCPBuf, byte StationNum)
        {
            UInt16 Len = (ushort)(Data.Length - 3);
            TCPBuf = new byte[Len + 7];
            for (int i = 1; i < Data.Length - 2; i++)
            {
                TCPBuf[6 + i] = Data[i];
            }
            IPDeviceBase.InitTCPHeader(TCPBuf, Len, StationNum);
        }

        /// <summary>
        /// Copies bytes from offset 7 of Data into NewBuf starting at index 1, at most
        /// NewBuf.Length - 3 of them. NewBuf[0] and its last two bytes are left untouched, and
        /// copying stops early if Data runs out.
        /// </summary>
        public static void TcpBufToModbusBuf(byte[] Data, byte[] NewBuf)
        {
            for (int i = 7; i < NewBuf.Length - 3 + 7 && i < Data.Length; i++)
            {
                NewBuf[1 + i - 7] = Data[i];
            }
        }

        protected static void InitTCPHeader(byte[] Data, UInt16 Len, byte StationNum)
        {
            // Byte layout: 0–1 counter big-endian, 2–3 zero protocol identifier, 4–5 count of the
            // bytes that follow (payload plus station byte), 6 station number.
            Data[0] = (byte)(CommuFlag >> 8);
            Data[1] = (byte)(CommuFlag & 0xff);
            Data[2] = 0;
            Data[3] = 0;

            Len++;  //加上后面站号位的长度
            Data[4] = (byte)(Len >> 8);
            Data[5] = (byte)(Len & 0xff);

            Data[6] = StationNum;

            if (CommuFlag == 0xffff)
                CommuFlag = 0;
            else
                CommuFlag++;
        }
        /// <summary>
        /// Compares only the counter and protocol bytes, so a reply matches the request with the
        /// same counter value; both arrays need at least four bytes.
        /// </summary>
        public static bool CheckHeader(byte[] SendData, byte[] RecvData)
        {
            for (int i = 0; i < 4; i++)
            {
                if (SendData[i] != RecvData[i])
                    return false;
            }
            return true;
        }

        #endregion TCP Protocol

        #region Constructor
        public IPDeviceBase()
        {
            LockObject = null;
            SoftDev = null;
            _UDP = null;

            this.LockObject = new Object();

            this.GUID = Guid.NewGuid().ToString();

            ParamTbl.InitParamTbl();
        }
        #endregion COnstructor

        #region Public Function
        /// <summary>
        /// In LAN mode the address is parsed from ParamTbl and the port is fixed at 502. Otherwise
        /// the stored remote endpoint is returned, which is null until SetIPPoint stores one with
        /// IsLan false.
        /// </summary>
        public IPEndPoint GetIPPoint(bool IsLan)
        {
            if (IsLan)
            {
                return new IPEndPoint(IPAddress.Parse(ParamTbl.GetIP()), 502);
            }

            return this.mRemotePoint;
        }

        public void SetIPPoint(IPEndPoint mPoint, bool IsLan)
        {
            if (IsLan)
            {
                ParamTbl.SetIP(mPoint.Address.ToString());
                ParamTbl.SetPort(mPoint.Port);
            }
            else
            {
                mRemotePoint = mPoint;
            }
        }
        #endregion Public Function


        #region Variable Define
        [NonSerialized]
        public Object LockObject;

        public UDPClass UDP
        {
            get { return _UDP; }
        }

        public string GUID;

        public string DeviceName;

        public DeviceTypeEnum DeviceType;

        public string Comment;

        public ParamAddrTblStruct ParamTbl;
        /// <summary>
        /// UDP连接 本地连接TBOX 远程连接切换 局域网状态下 查看
        /// </summary>
        [NonSerialized]
        public NetWorkTypeEnum CurNetWorkType;

        /// <summary>
        /// IP 端口号 远程连接切换到局域网连接时 记录远程IP 和端口号
        /// </summary>
        [NonSerialized]
        private IPEndPoint mRemotePoint;

        [NonSerialized]
        public XCPSoftDev SoftDev;

        [NonSerialized]
        protected UDPClass _UDP;
        #endregion Variable Define
    }
}
