/*
 * Acts as the PC-side software peer that logs in to one or two relay servers over UDP, works out
 * what kind of NAT it sits behind, and then tries to open a direct UDP path to the box device it
 * was built from. If that fails, it relays frames through the first server. Every request starts
 * with seven bytes written by InitTCPHeader, followed by a command group in byte 7 and a
 * sub-command in byte 8. A reply counts only when CheckHeader passes and byte 8 holds the
 * sub-command with its high bit set, so 0x01 is answered by 0x81. The UDP channel belongs to the
 * box object, so most exchanges reconnect it and do their send-and-receive while holding the box's
 * LockObject. LoginToServerProcess has to run first, because it sets CurNetWorkType, which every
 * relayed frame carries, and it starts the heartbeat.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using App.Logging;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;

#endregion

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// Software-side peer of a box device. It shares the box's UDP channel and keeps its own
    /// parameter table, random login name and device ID. Runtime state is marked NonSerialized, so
    /// serialization carries only what the base class holds.
    /// </summary>
    [Serializable]
    public class XCPSoftDev : IPDeviceBase
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XCPSoftDev(IPDeviceBase mBOX)
        {
            // Clears the runtime fields first so a freshly built object never starts out marked as
            // traversing or holding a heartbeat thread.
            _BoxDevice = null;
            _HeartThread = null;
            IsTraversing = false;
            CurTransmitCount = 0;
            P2PInfo = "";
            _BoxDevice = mBOX;
            // Takes the box's UDP object, so every Connect here re-points the channel the box
            // itself uses; that is why the exchanges below hold the box's LockObject.
            _UDP = mBOX.UDP;
            DeviceType = DeviceTypeEnum.XCPSoftware;
            // A new GUID on every construction, so each instance logs in under a different name;
            // the same value becomes the login name just below.
            DeviceName = Guid.NewGuid().ToString();
            //初始化登录服务器IP
            ParamTbl.SetLoginServer1IP(_BoxDevice.ParamTbl.GetLoginServer1IP());
            // The server IPs come from the box's table, but both ports are forced to 502, the
            // registered Modbus TCP port, whatever the box has configured.
            ParamTbl.SetLoginServer1Port(502);
            ParamTbl.SetLoginServer2IP(_BoxDevice.ParamTbl.GetLoginServer2IP());
            ParamTbl.SetLoginServer2Port(502);
            //初始化登录名
            ParamTbl.SetLoginName(DeviceName);
            //初始化设备唯一ID
            ParamTbl.SetDeviceIDByRandom();
        }

        #endregion

        #region Procedures or Functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopHeartThd()
        {
            // Abort ends the worker outright; the property setter instead uses Stop, which leaves
            // the thread object in place to be started again.
            if (_HeartThread != null) _HeartThread.Abort();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting this is what controls the heartbeat. Setting it to true builds the heartbeat
        /// thread once, running HeartProc with 25000 as its period argument, and starts it if it
        /// isn't alive. Setting it to false stops the thread. SendHeartToServer sets it to false
        /// when a heartbeat gets no valid answer.
        /// </summary>
        public bool IsConnectToServer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _IsConnectToServer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _IsConnectToServer = value;
                if (value)
                {
                    // The thread is created lazily and reused on every later reconnect, so only
                    // one heartbeat worker exists per instance.
                    if (_HeartThread == null)
                        _HeartThread = new MyThread(HeartProc, 25000);
                    if (!_HeartThread.WorkerThread.IsAlive) _HeartThread.Start();
                }
                else
                {
                    if (_HeartThread != null) _HeartThread.Stop();
                }
            }
        }

        /// <summary>
        /// Plain flag that this class only stores; nothing here sets it to true.
        /// </summary>
        public bool IsConnectToBOX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _IsConnectToBOX; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _IsConnectToBOX = value; }
        }

        #endregion

        #region Other Procedures

        /// <summary>
        /// 获取局域网内，指定类型的设备
        /// </summary>
        /// <param name="DType">设备类型</param>
        /// <param name="DeviceTypeArr">返回设备集合</param>
        /// <returns>返回结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum GetAllDeviceType(DeviceTypeEnum DType, out List<DeviceTypeStruct> DeviceTypeArr)
        {
            // Broadcasts a query for one device type and collects each valid answer as a sender
            // endpoint plus the type byte the device reports. The result is always OK, and the
            // error code from the broadcast itself is not passed back.
            ErrCodeEnum mErrCode;
            var nDeviceType = new DeviceTypeStruct();
            DeviceTypeArr = new List<DeviceTypeStruct>();
            List<UDPDataStruct> BrdRxBufList;
            var CmdBuf = new byte[10];
            // A 10-byte frame: header length 3 covers bytes 7–9, which hold group 0x43,
            // sub-command 1 and the requested type.
            InitTCPHeader(CmdBuf, 3, 0);
            CmdBuf[7] = 0x43;
            CmdBuf[8] = 1;
            CmdBuf[9] = (byte)DType;
            mErrCode = _UDP.Broadcast(CmdBuf, 502, out BrdRxBufList);
            foreach (UDPDataStruct BrdRxBuf in BrdRxBufList)
            {
                // An answer must carry 0x43/0x81, and its type is read from byte 9, so a reply
                // shorter than 10 bytes cannot be accepted here.
                if (CheckHeader(CmdBuf, BrdRxBuf.Data) && BrdRxBuf.Data[7] == 0x43 && BrdRxBuf.Data[8] == 0x81)
                {
                    nDeviceType.IPPoint = BrdRxBuf.IPPoint;
                    nDeviceType.Type = (DeviceTypeEnum)BrdRxBuf.Data[9];
                    nDeviceType.Data = new byte[0];
                    DeviceTypeArr.Add(nDeviceType);
                }
            }
            return ErrCodeEnum.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckDeviceExist(int StationNum, out IPEndPoint IPAddr)
        {
            // Asks the LAN who owns a given station number. The number travels big-endian in bytes
            // 9–12, so 0x01020304 is sent as 01 02 03 04.
            var mData = new byte[13];
            IPAddr = null;
            InitTCPHeader(mData, 6, 0);
            mData[7] = 0x42;
            mData[8] = 1;
            mData[9] = (byte)(StationNum>>24);
            mData[10] = (byte)((StationNum>>16)&255);
            mData[11] = (byte)((StationNum>>8)&255);
            mData[12] = (byte)(StationNum&255);
            List<UDPDataStruct> BrdRxBufList;
            _UDP.Broadcast(mData, 502, out BrdRxBufList);
            // With no broadcast answers at all, the result is false and IPAddr stays null.
            if (BrdRxBufList == null || BrdRxBufList.Count == 0) return false;
            foreach (UDPDataStruct BrdRxBuf in BrdRxBufList)
            {
                if (CheckHeader(mData, BrdRxBuf.Data) && BrdRxBuf.Data[7] == 0x42 && BrdRxBuf.Data[8] == 0x81)
                {
                    // Any well-formed answer whose four station bytes differ from the request ends
                    // the search with false at once, even if an earlier answer matched.
                    for (int i = 0; i < 4; i++)
                    {
                        if (mData[9 + i] != BrdRxBuf.Data[9 + i])
                            return false;
                    }
                    // When several devices answer with the right number, the last one wins.
                    IPAddr = BrdRxBuf.IPPoint;
                }
            }
            return IPAddr != null;
        }

        /// <summary>
        /// 登录服务器逻辑
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum LoginToServerProcess(out ErrCodeEnum LoginInfo)
        {
            // Login sequence. First ask server 1 for server 2's address. Then log in to one or
            // both servers, classify the NAT from the addresses they report, and register that
            // type. A successful registration sets IsConnectToServer and so starts the heartbeat.
            IPEndPoint[] RetPointArr;
            IPEndPoint IPPoint2;
            ErrCodeEnum mErrCode;
            ErrCodeEnum mNextServerErrCode;
            mNextServerErrCode = GetUnstableServerIP(out IPPoint2);
            ParamTbl.SetLoginServer2Point(IPPoint2);
            // Server 2 is contacted only if server 1 told us where it is; otherwise login,
            // network-type detection and registration all use server 1 alone.
            int ConnCount = mNextServerErrCode == ErrCodeEnum.OK ? 2 : 1;
            LoginInfo = LoginToServers(ConnCount, out RetPointArr);
            // LoginServer2 means server 1 answered but server 2 did not. That still counts as
            // logged in, and the missing second address pushes GetNetworkType to UNSYMMETRIC.
            if (LoginInfo == ErrCodeEnum.OK
                || LoginInfo == ErrCodeEnum.LoginServer2)
            {
                CurNetWorkType = GetNetworkType(RetPointArr);
                mErrCode = RegisterNetworkType(ConnCount, CurNetWorkType);
                if (mErrCode == ErrCodeEnum.OK) IsConnectToServer = true;
            }
            else
            {
                mErrCode = LoginInfo;
            }
            // LoginInfo reports the server-2 lookup failure in preference to the login outcome,
            // while the return value still reflects login and registration.
            if (mNextServerErrCode != ErrCodeEnum.OK) LoginInfo = mNextServerErrCode;
            return mErrCode;
        }

        /// <summary>
        /// Sends the login frame (0x41/0x01, login name, then device ID) to each server in turn and
        /// records the public endpoint each one saw. Only OK, LoginServer1 or LoginServer2 can come
        /// back. Any failure at server 1 is LoginServer1, any failure at server 2 is LoginServer2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ErrCodeEnum LoginToServers(int ConnCount, out IPEndPoint[] RetPointArr)
        {
            // Both slots are pre-filled from the box's table. When ConnCount is 1, slot 1 keeps
            // that configured server-2 endpoint, and GetNetworkType compares against it.
            RetPointArr = new IPEndPoint[2];
            RetPointArr[0] = new IPEndPoint(IPAddress.Parse(_BoxDevice.ParamTbl.GetLoginServer1IP()), _BoxDevice.ParamTbl.GetLoginServer1Port());
            RetPointArr[1] = new IPEndPoint(IPAddress.Parse(_BoxDevice.ParamTbl.GetLoginServer2IP()), _BoxDevice.ParamTbl.GetLoginServer2Port());

            #region 组数据

            ErrCodeEnum mErrCode;
            int i;
            byte[] LoginName = ParamTbl.GetbytLoginName();
            byte[] DeviceID = ParamTbl.DeviceID;
            byte[] RecvBuf;
            var CmdBuf = new byte[9 + LoginName.Length + DeviceID.Length];
            // The length argument is always the frame size minus seven. For a 10-byte name and a
            // 16-byte ID the frame is 35 bytes and the length is 28.
            InitTCPHeader(CmdBuf, (ushort)(2 + LoginName.Length + DeviceID.Length), 0);
            CmdBuf[7] = 0x41;
            CmdBuf[8] = 0x01;
            for (i = 0; i < LoginName.Length; i++) CmdBuf[9 + i] = LoginName[i];
            for (i = 0; i < DeviceID.Length; i++) CmdBuf[9 + LoginName.Length + i] = DeviceID[i];
            string BufRecvIP;

            #endregion

            #region 执行登录流程

            for (i = 0; i < ConnCount; i++)
            {
                // Connect and Send_Recv_Check must stay together under the lock, or another user
                // of the shared UDP object could re-point it between the two calls.
                lock (_BoxDevice.LockObject)
                {
                    if (i == 0)
                        _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                    else
                        _UDP.Connect(ParamTbl.GetLoginServer2IP(), ParamTbl.GetLoginServer2Port());
                    mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
                }
                if (mErrCode == ErrCodeEnum.OK)
                {
                    if (CheckHeader(CmdBuf, RecvBuf) && RecvBuf[7] == 0x41 && RecvBuf[8] == 0x81)
                    {
                        // The reply holds the reflexive address in bytes 9–12 and its port
                        // big-endian in bytes 13–14, so 0x1F 0x90 gives port 8080.
                        BufRecvIP = RecvBuf[9] + "." + RecvBuf[10] + "." + RecvBuf[11] + "." + RecvBuf[12];
                        RetPointArr[i] = new IPEndPoint(IPAddress.Parse(BufRecvIP), (RecvBuf[13] << 8) | RecvBuf[14]);
                    }
                    else
                    {
                        if (i == 0)
                        {
                            return ErrCodeEnum.LoginServer1;
                        }

                        RetPointArr[i] = new IPEndPoint(IPAddress.Any, 0);
                        return ErrCodeEnum.LoginServer2;
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        return ErrCodeEnum.LoginServer1;
                    }

                    RetPointArr[i] = new IPEndPoint(IPAddress.Any, 0);
                    return ErrCodeEnum.LoginServer2;
                }
            }

            #endregion

            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// Classifies the NAT from the endpoints two servers saw for the same local socket. PUBLIC
        /// means both saw the local address itself. CONE means both saw the same address and port.
        /// SYMMETRIC means the port seen by server 2 is exactly one above server 1's, for example
        /// 40000 and 40001. Every other case is UNSYMMETRIC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private NetWorkTypeEnum GetNetworkType(IPEndPoint[] RetPointArr)
        {
            string ISP_IP = RetPointArr[0].Address.ToString();
            int ISP_Port = RetPointArr[0].Port;
            string NAT_IP = RetPointArr[1].Address.ToString();
            int NAT_Port = RetPointArr[1].Port;
            string IP = UDP.LocalPoint.Address.ToString();
            int Port = UDP.LocalPoint.Port;
            // Only addresses are compared for PUBLIC; ports are ignored here.
            if (ISP_IP == IP && NAT_IP == IP)
            {
                return NetWorkTypeEnum.PUBLIC;
            }
            if (ISP_IP == NAT_IP && ISP_Port == NAT_Port)
            {
                return NetWorkTypeEnum.CONE;
            }
            if (ISP_IP == NAT_IP && NAT_Port - ISP_Port == 1)
            {
                return NetWorkTypeEnum.SYMMETRIC;
            }
            // Same address with a gap of two or more ports; a lower port at server 2 or different
            // addresses reach the final default, which gives the same answer.
            if (ISP_IP == NAT_IP && NAT_Port - ISP_Port > 1)
            {
                return NetWorkTypeEnum.UNSYMMETRIC;
            }
            return NetWorkTypeEnum.UNSYMMETRIC;
        }

        /// <summary>
        /// Sends the login payload plus one byte of network type as 0x41/0x02, and expects 0x82
        /// from every contacted server. The first missing or bad reply ends the loop with
        /// RegisterNetworkType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ErrCodeEnum RegisterNetworkType(int ConnCount, NetWorkTypeEnum mNetworkType)
        {
            ErrCodeEnum mErrCode;
            int i;
            byte[] LoginName = ParamTbl.GetbytLoginName();
            byte[] DeviceID = ParamTbl.DeviceID;
            byte[] RecvBuf;
            var CmdBuf = new byte[9 + LoginName.Length + DeviceID.Length + 1];
            InitTCPHeader(CmdBuf, (ushort)(2 + LoginName.Length + DeviceID.Length + 1), 0);
            CmdBuf[7] = 0x41;
            CmdBuf[8] = 0x02;
            for (i = 0; i < LoginName.Length; i++) CmdBuf[9 + i] = LoginName[i];
            for (i = 0; i < DeviceID.Length; i++) CmdBuf[9 + LoginName.Length + i] = DeviceID[i];
            // The type byte sits right after the device ID, at the last position in the frame.
            CmdBuf[9 + LoginName.Length + DeviceID.Length] = (byte)mNetworkType;
            for (i = 0; i < ConnCount; i++)
            {
                lock (_BoxDevice.LockObject)
                {
                    if (i == 0)
                        _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                    else
                        _UDP.Connect(ParamTbl.GetLoginServer2IP(), ParamTbl.GetLoginServer2Port());
                    mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
                }
                if (mErrCode == ErrCodeEnum.OK)
                {
                    if (CheckHeader(CmdBuf, RecvBuf) && RecvBuf[7] == 0x41 && RecvBuf[8] == 0x82)
                    {
                        continue;
                    }
                    return ErrCodeEnum.RegisterNetworkType;
                }
                return ErrCodeEnum.RegisterNetworkType;
            }
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// One heartbeat round. The box is pinged first, and only while a direct path is open; then
        /// server 1 is pinged. MyThread calls this on each period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HeartProc()
        {
            SendHeartToBox();
            SendHeartToServer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendHeartToBox()
        {
            ErrCodeEnum mErrCode;
            byte[] RecvBuf;
            //心跳包
            var CmdBuf = new byte[9];
            Debug.WriteLine("#XCPSoftware.SendHeartToBox() 发送心跳包");
            // Without an open direct path the box is not pinged at all. When it is, the reply is
            // fetched but not examined, so a silent box does not change any state.
            if (IsTraversing)
            {
                InitTCPHeader(CmdBuf, 2, 0);
                CmdBuf[7] = 0x41;
                CmdBuf[8] = 0x03;
                lock (_BoxDevice.LockObject)
                {
                    _UDP.Connect(_BoxDevice.GetIPPoint(false));
                    mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
                }
            }
        }

        /// <summary>
        /// Pings server 1 with 0x41/0x03 and expects 0x83. Any failure clears IsConnectToServer,
        /// which stops this same heartbeat thread through the property setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendHeartToServer()
        {
            ErrCodeEnum mErrCode;
            int i;
            byte[] RecvBuf;
            //心跳包
            var CmdBuf = new byte[9];
            Debug.WriteLine("#XCPSoftware.SendHeartToServer() 发送心跳包");
            InitTCPHeader(CmdBuf, 2, 0);
            CmdBuf[7] = 0x41;
            CmdBuf[8] = 0x03;
            // The loop bound of 1 means only server 1 is pinged; the server-2 branch is never
            // reached.
            for (i = 0; i < 1; i++)
            {
                lock (_BoxDevice.LockObject)
                {
                    if (i == 0)
                        _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                    else
                        _UDP.Connect(ParamTbl.GetLoginServer2IP(), ParamTbl.GetLoginServer2Port());
                    mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
                }
                if (mErrCode == ErrCodeEnum.OK)
                {
                    if (CheckHeader(CmdBuf, RecvBuf) && RecvBuf[7] == 0x41 && RecvBuf[8] == 0x83)
                    {
                        continue;
                    }
                    IsConnectToServer = false;
                }
                else
                {
                    IsConnectToServer = false;
                }
            }
        }

        /// <summary>
        /// Asks server 1 where the box is and what NAT it reported. The request is sent as
        /// 0x41/0x04 with the box's own login name and ID, not this object's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum GetDeviceInfoFromServer(out IPEndPoint mPoint, out NetWorkTypeEnum mNetworkType)
        {
            mPoint = new IPEndPoint(0, 0);
            mNetworkType = NetWorkTypeEnum.PUBLIC;
            ErrCodeEnum mErrCode;
            int i;
            byte[] LoginName = _BoxDevice.ParamTbl.GetbytLoginName();
            byte[] DeviceID = _BoxDevice.ParamTbl.DeviceID;
            byte[] RecvBuf;
            var CmdBuf = new byte[9 + LoginName.Length + DeviceID.Length];
            InitTCPHeader(CmdBuf, (ushort)(2 + LoginName.Length + DeviceID.Length), 0);
            CmdBuf[7] = 0x41;
            CmdBuf[8] = 0x04;
            for (i = 0; i < LoginName.Length; i++) CmdBuf[9 + i] = LoginName[i];
            for (i = 0; i < DeviceID.Length; i++) CmdBuf[9 + LoginName.Length + i] = DeviceID[i];
            string IP;
            lock (_BoxDevice.LockObject)
            {
                _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
            }
            if (mErrCode == ErrCodeEnum.OK)
            {
                if (CheckHeader(CmdBuf, RecvBuf) && RecvBuf[7] == 0x41 && RecvBuf[8] == 0x84)
                {
                    // Reply layout: byte 9 is the box's network type, bytes 10–13 its address and
                    // bytes 14–15 its big-endian port.
                    mNetworkType = (NetWorkTypeEnum)RecvBuf[9];
                    IP = RecvBuf[10] + "." + RecvBuf[11] + "." + RecvBuf[12] + "." + RecvBuf[13];
                    mPoint = new IPEndPoint(IPAddress.Parse(IP), (RecvBuf[14] << 8) | RecvBuf[15]);
                    mErrCode = ErrCodeEnum.OK;
                }
                else
                {
                    mErrCode = ErrCodeEnum.GetDeviceInfoFromServer;
                }
            }
            else mErrCode = ErrCodeEnum.GetDeviceInfoFromServer;

            return mErrCode;
        }

        /// <summary>
        /// 将IPPoint数据转换成Server可用的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TCPBufToTransmitBuf(IPEndPoint IPPoint, byte[] SendBuf, out byte[] NewSendBuf)
        {
            // Turns a Modbus-TCP-style frame into a relay frame for the given endpoint. The seven
            // header bytes are dropped, byte 6 is kept as the station number, and the rest becomes
            // the payload. A 12-byte input gives a 5-byte payload and a 21-byte relay frame.
            var Num_IP = new StationNum_IP();
            var Buf = new byte[SendBuf.Length - 7];
            Num_IP.IP = IPPoint.Address.ToString();
            Num_IP.Port = IPPoint.Port;
            Num_IP.StationNum = SendBuf[6];
            for (int i = 7; i < SendBuf.Length; i++) Buf[i - 7] = SendBuf[i];
            NewSendBuf = GetTransmitCmdFormat(Num_IP, Buf);
        }

        /// <summary>
        /// 将收到的透传数据转换成PC能识别的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TransmitBufToTCPBuf(byte[] RecvBuf, out byte[] NewRecvBuf)
        {
            // Reverses the relay wrapping. It keeps the seven header bytes, drops bytes 7–15
            // (command, address, port, network type) and keeps everything from byte 16 on. Frames
            // shorter than 16 bytes are rejected with an empty output.
            int DataCount = RecvBuf.Length - 7 - 8;
            if (DataCount < 1)
            {
                NewRecvBuf = new byte[0];
                return false;
            }

            NewRecvBuf = new byte[RecvBuf.Length - 9];
            int i;
            for (i = 0; i < 7; i++) NewRecvBuf[i] = RecvBuf[i];
            for (i = 16; i < RecvBuf.Length; i++) NewRecvBuf[i - 9] = RecvBuf[i];
            // The length field is rewritten for the shorter frame. A 21-byte relay frame becomes
            // 12 bytes with length 5, keeping the incoming station byte.
            InitTCPHeader(NewRecvBuf, (ushort)(NewRecvBuf.Length - 7), RecvBuf[6]);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] GetTransmitCmdFormat(StationNum_IP Num_IP, byte[] mData)
        {
            // Relay frame layout: header, 0x41/0x05, target IPv4 in bytes 9–12, big-endian port in
            // bytes 13–14, this side's network type in byte 15, then the payload. The header
            // length is 9 plus the payload size.
            var CmdBuf = new byte[16 + mData.Length];
            InitTCPHeader(CmdBuf, (ushort)(9 + mData.Length), Num_IP.StationNum);
            CmdBuf[7] = 0x41;
            CmdBuf[8] = 0x05;
            // The address is split on dots and each part parsed as a byte, so only dotted IPv4
            // text fits here.
            string[] SplitIp = Num_IP.IP.Split(new char[] { '.' });
            CmdBuf[9] = byte.Parse(SplitIp[0]);
            CmdBuf[10] = byte.Parse(SplitIp[1]);
            CmdBuf[11] = byte.Parse(SplitIp[2]);
            CmdBuf[12] = byte.Parse(SplitIp[3]);
            CmdBuf[13] = (byte)(Num_IP.Port >> 8);
            CmdBuf[14] = (byte)(Num_IP.Port & 0xFF);
            // Carries the type set during login, so the server sees whatever GetNetworkType
            // decided.
            CmdBuf[15] = (byte)CurNetWorkType;
            for (int i = 0; i < mData.Length; i++) CmdBuf[16 + i] = mData[i];
            return CmdBuf;
        }

        /// <summary>
        /// Sends one relay frame through server 1 and returns the payload of its 0x85 answer, which
        /// is everything from byte 16 on. Any failure returns TransmitCmd with an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum TransmitCmdToServer(StationNum_IP Num_IP, byte[] mData, out byte[] mRecvData)
        {
            ErrCodeEnum mErrCode;
            byte[] RecvBuf;
            byte[] CmdBuf = GetTransmitCmdFormat(Num_IP, mData);
            mRecvData = new byte[0];
            int i;
            lock (_BoxDevice.LockObject)
            {
                _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
            }
            if (mErrCode == ErrCodeEnum.OK)
            {
                if (CheckHeader(CmdBuf, RecvBuf) && RecvBuf[7] == 0x41 && RecvBuf[8] == 0x85)
                {
                    // Math.Max keeps the array length non-negative if the answer is shorter than
                    // 16 bytes; the copy loop then does nothing.
                    mRecvData = new byte[Math.Max(0, RecvBuf.Length - 16)];
                    for (i = 16; i < RecvBuf.Length; i++) mRecvData[i - 7 - 9] = RecvBuf[i];
                    mErrCode = ErrCodeEnum.OK;
                }
                else
                {
                    mErrCode = ErrCodeEnum.TransmitCmd;
                }
            }
            else mErrCode = ErrCodeEnum.TransmitCmd;

            return mErrCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] GetPunchHoleData()
        {
            // The same two bytes serve both as the command bytes of a direct punch frame and as
            // the payload of a relayed one.
            return new byte[2] { 0x41, 0x06 };
        }

        /// <summary>
        /// Sends one hole-punching packet without waiting for an answer. If IsToServer is false, it
        /// sends a 9-byte 0x41/0x06 frame straight to the box endpoint. If true, it wraps those two
        /// bytes in a relay frame for server 1, addressed to that same endpoint with station 0. The
        /// lock is left to the callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum SendPunchHole(bool IsToServer)
        {
            ErrCodeEnum mErrCode;
            StationNum_IP Num_IP;
            byte[] CmdBuf;
            //发送打洞包
            byte[] mData = GetPunchHoleData();
            if (!IsToServer)
            {
                CmdBuf = new byte[9];
                InitTCPHeader(CmdBuf, 2, 0);
                CmdBuf[7] = mData[0];
                CmdBuf[8] = mData[1];
                _UDP.Connect(_BoxDevice.GetIPPoint(false));
                mErrCode = _UDP.Send(CmdBuf);
            }
            else
            {
                Num_IP.IP = _BoxDevice.GetIPPoint(false).Address.ToString();
                Num_IP.Port = _BoxDevice.GetIPPoint(false).Port;
                Num_IP.StationNum = 0;
                CmdBuf = GetTransmitCmdFormat(Num_IP, mData);
                _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                mErrCode = _UDP.Send(CmdBuf);
            }
            // Every punch attempt is logged with its target and raw bytes, whichever way it went
            // out.
            if (!IsToServer)
            {
                AppHelper.ErrorLog.AppendLine("#XCPSoftDev.SendPunchHole 向XCPHardware发送打洞包:" + _BoxDevice.GetIPPoint(false).Address + "," + _BoxDevice.GetIPPoint(false).Port + "," + BitConverter.ToString(CmdBuf, 0));
            }
            else
            {
                AppHelper.ErrorLog.AppendLine("#XCPSoftDev.SendPunchHole 向LoginServer1发送打洞包:" + ParamTbl.GetLoginServer1IP() + "," + ParamTbl.GetLoginServer1Port() + "," + BitConverter.ToString(CmdBuf, 0));
            }
            return mErrCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum RecvPunchHole(out IPEndPoint IPPoint)
        {
            ErrCodeEnum mErrCode;
            byte[] RecvBuf;
            IPPoint = new IPEndPoint(0, 0);
            mErrCode = _UDP.Receive(out RecvBuf, null);
            // Logging happens before the error check, so timeouts show up as "null" entries.
            if (RecvBuf != null) AppHelper.ErrorLog.AppendLine("#XCPSoftDev.RecvPunchHole 收到:" + _UDP.RemoteIP_Port.Address + "," + _UDP.RemoteIP_Port.Port + "," + BitConverter.ToString(RecvBuf, 0));
            else AppHelper.ErrorLog.AppendLine("#XCPSoftDev.RecvPunchHole 收到:null");
            if (mErrCode != ErrCodeEnum.OK) return ErrCodeEnum.PunchHole;

            if (RecvBuf[7] == 0x41 && RecvBuf[8] == 0x85)
            {
                // Length above 17 is needed before bytes 16 and 17 can be read as the embedded
                // punch reply.
                if (RecvBuf.Length > 17 && RecvBuf[16] == 0x41 && RecvBuf[17] == 0x86)
                {
                    IPPoint.Address = IPAddress.Parse(RecvBuf[9] + "." + RecvBuf[10] + "." + RecvBuf[11] + "." + RecvBuf[12]);
                    // Port arithmetic matches the big-endian form used elsewhere: 0x9C 0x40 gives
                    // 156×256+64 = 40000.
                    IPPoint.Port = (RecvBuf[13] * 256) + RecvBuf[14];
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.PunchHole;
            }
            else
            {
                if (RecvBuf[7] == 0x41 && RecvBuf[8] == 0x86)
                {
                    IPPoint = _UDP.RemoteIP_Port;
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.PunchHole;
            }
        }

        /// <summary>
        /// Chooses a hole-punching strategy for the pair of NAT types. UNSYMMETRIC is grouped with
        /// SYMMETRIC throughout. Any combination not listed returns NATTraversing without sending
        /// anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum NATTraversing(P2PNetworkTypeEnum P2PNetworkType)
        {
            switch (P2PNetworkType)
            {
                case P2PNetworkTypeEnum.PUBLIC_PUBLIC:
                case P2PNetworkTypeEnum.CONE_PUBLIC:
                case P2PNetworkTypeEnum.SYMMETRIC_PUBLIC:
                case P2PNetworkTypeEnum.UNSYMMETRIC_PUBLIC:
                    return Any_PUBLIC_Traversing();

                case P2PNetworkTypeEnum.PUBLIC_CONE:
                    return PUBLIC_CONE_Traversing();

                case P2PNetworkTypeEnum.CONE_CONE:
                    return CONE_CONE_Traversing();

                case P2PNetworkTypeEnum.CONE_SYMMETRIC:
                case P2PNetworkTypeEnum.CONE_UNSYMMETRIC:
                    return CONE_SYMMETRIC_Traversing();

                case P2PNetworkTypeEnum.SYMMETRIC_CONE:
                case P2PNetworkTypeEnum.UNSYMMETRIC_CONE:
                    return SYMMETRIC_CONE_Traversing();

                case P2PNetworkTypeEnum.PUBLIC_SYMMETRIC:
                case P2PNetworkTypeEnum.PUBLIC_UNSYMMETRIC:
                    return PUBLIC_SYMMETRIC_Traversing();

                case P2PNetworkTypeEnum.SYMMETRIC_SYMMETRIC:
                case P2PNetworkTypeEnum.SYMMETRIC_UNSYMMETRIC:
                case P2PNetworkTypeEnum.UNSYMMETRIC_SYMMETRIC:
                case P2PNetworkTypeEnum.UNSYMMETRIC_UNSYMMETRIC:
                    return SYMMETRIC_SYMMETRIC_Traversing();
            }
            return ErrCodeEnum.NATTraversing;
        }

        /// <summary>
        /// Any->PUBLIC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum Any_PUBLIC_Traversing()
        {
            // No punching is done here: the channel is pointed at the box endpoint as it is and
            // marked as traversing.
            UDP.Connect(_BoxDevice.GetIPPoint(false));
            IsTraversing = true;
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// PUBLIC->CONE
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum PUBLIC_CONE_Traversing()
        {
            // Up to three rounds of punching through server 1 and waiting for any accepted punch
            // reply. There is no pause between rounds.
            ErrCodeEnum mErrCode;
            bool Successed = false;
            int _iLoopCount = 0;
            IPEndPoint IPPoint;
            NetWorkTypeEnum mNetworkType;
            IPEndPoint IPPoint2;
            while (!Successed && _iLoopCount < 3)
            {
                lock (LockObject)
                {
                    // The send result is overwritten at once; only the receive decides success.
                    mErrCode = SendPunchHole(true);
                    mErrCode = RecvPunchHole(out IPPoint);
                }
                if (mErrCode == ErrCodeEnum.OK)
                {
                    _BoxDevice.SetIPPoint(IPPoint, false);
                    Successed = true;
                }
                _iLoopCount++;
            }
            if (Successed)
            {
                IsTraversing = true;
                return ErrCodeEnum.OK;
            }
            // After three failed rounds, the box endpoint is reset to what server 1 reports and
            // relay mode is kept. The result is NATTraversing even if that lookup succeeded.
            mErrCode = GetDeviceInfoFromServer(out IPPoint2, out mNetworkType);
            _BoxDevice.SetIPPoint(IPPoint2, false);
            IsTraversing = false;
            return ErrCodeEnum.NATTraversing;
        }

        /// <summary>
        /// CONE->CONE
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum CONE_CONE_Traversing()
        {
            ErrCodeEnum mErrCode;
            bool Successed = false;
            int _iLoopCount = 0;
            IPEndPoint IPPoint1, IPPoint2;
            NetWorkTypeEnum mNetworkType;
            while (!Successed && _iLoopCount < 3)
            {
                lock (LockObject)
                {
                    // Punches both through the server and directly before listening, so the box's
                    // NAT and ours each see outbound traffic; a failed round waits 500 before
                    // retrying.
                    mErrCode = SendPunchHole(true);
                    mErrCode = SendPunchHole(false);
                    mErrCode = RecvPunchHole(out IPPoint1);
                }
                if (mErrCode == ErrCodeEnum.OK)
                {
                    _BoxDevice.SetIPPoint(IPPoint1, false);
                    Successed = true;
                }
                else
                {
                    AppHelper.SleepMs(500);
                }
                _iLoopCount++;
            }
            if (Successed)
            {
                IsTraversing = true;
                return ErrCodeEnum.OK;
            }
            mErrCode = GetDeviceInfoFromServer(out IPPoint2, out mNetworkType);
            _BoxDevice.SetIPPoint(IPPoint2, false);
            IsTraversing = false;
            return ErrCodeEnum.NATTraversing;
        }

        /// <summary>
        /// CONE->SYMMETRIC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum CONE_SYMMETRIC_Traversing()
        {
            ErrCodeEnum mErrCode;
            bool Successed = false;
            int _iLoopCount = 0, i;
            // Port offset for probing around the endpoint the server path returned, tried in the
            // order 0, +1, −1, +2, −2. From a base of 40000 that gives 40000, 40001, 39999, 40002,
            // 39998.
            short Offset = 0;
            IPEndPoint IPPoint1 = new IPEndPoint(IPAddress.Any, 0);
            IPEndPoint IPPoint2;
            NetWorkTypeEnum mNetworkType;
            while (!Successed && _iLoopCount < 3)
            {
                lock (LockObject)
                {
                    mErrCode = SendPunchHole(true);
                    mErrCode = RecvPunchHole(out IPPoint2);
                }
                if (mErrCode == ErrCodeEnum.OK)
                {
                    for (i = 0; !Successed && i < 5; i++)
                    {
                        IPPoint1.Address = IPPoint2.Address;
                        IPPoint1.Port = IPPoint2.Port + Offset;
                        // The box endpoint is changed before each direct punch because
                        // SendPunchHole(false) always targets the box's current endpoint.
                        _BoxDevice.SetIPPoint(IPPoint1, false);
                        // Offset is not reset between outer rounds, and once it reaches −2 no
                        // branch changes it, so later rounds repeat base−2.
                        if (Offset == 0) Offset = 1;
                        else if (Offset == 1) Offset = -1;
                        else if (Offset == -1) Offset = 2;
                        else if (Offset == 2) Offset = -2;
                        lock (LockObject)
                        {
                            mErrCode = SendPunchHole(false);
                            mErrCode = RecvPunchHole(out IPPoint1);
                        }
                        if (mErrCode == ErrCodeEnum.OK)
                        {
                            // A packet that came from server 1's address is treated as a relayed
                            // answer, and one more receive is made to get the box's own reply.
                            if (_UDP.RemoteIP_Port.Address.ToString() == ParamTbl.GetLoginServer1IP())
                            {
                                mErrCode = RecvPunchHole(out IPPoint1);
                            }
                            if (mErrCode == ErrCodeEnum.OK)
                            {
                                _BoxDevice.SetIPPoint(IPPoint1, false);
                                Successed = true;
                            }
                        }
                    }
                }
                _iLoopCount++;
            }
            if (Successed)
            {
                IsTraversing = true;
                return ErrCodeEnum.OK;
            }
            mErrCode = GetDeviceInfoFromServer(out IPPoint1, out mNetworkType);
            _BoxDevice.SetIPPoint(IPPoint1, false);
            IsTraversing = false;
            return ErrCodeEnum.NATTraversing;
        }

        /// <summary>
        /// SYMMETRIC->CONE
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum SYMMETRIC_CONE_Traversing()
        {
            ErrCodeEnum mErrCode;
            bool Successed = false;
            int _iLoopCount = 0, i;
            IPEndPoint IPPoint;
            NetWorkTypeEnum mNetworkType;
            IPEndPoint IPPoint2;
            while (!Successed && _iLoopCount < 3)
            {
                // UDPClass.TestPort is a shared counter, so each rebind takes a new local port.
                // The server punch goes out from one port, and the direct punches from the next
                // one.
                UDP.NewBind(UDPClass.TestPort++);
                mErrCode = SendPunchHole(true);
                UDP.NewBind(UDPClass.TestPort++);
                // Up to three direct attempts per round with a pause after each failure, giving at
                // most nine direct punches over three rounds.
                for (i = 0; !Successed && i < 3; i++)
                {
                    lock (LockObject)
                    {
                        mErrCode = SendPunchHole(false);
                        mErrCode = RecvPunchHole(out IPPoint);
                    }
                    if (mErrCode == ErrCodeEnum.OK)
                    {
                        _BoxDevice.SetIPPoint(IPPoint, false);
                        Successed = true;
                        break;
                    }
                    else
                    {
                        AppHelper.SleepMs(500);
                    }
                }

                _iLoopCount++;
            }
            if (Successed)
            {
                IsTraversing = true;
                return ErrCodeEnum.OK;
            }
            mErrCode = GetDeviceInfoFromServer(out IPPoint2, out mNetworkType);
            _BoxDevice.SetIPPoint(IPPoint2, false);
            IsTraversing = false;
            return ErrCodeEnum.NATTraversing;
        }

        /// <summary>
        /// PUBLIC->SYMMETRIC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum PUBLIC_SYMMETRIC_Traversing()
        {
            // Same flow as PUBLIC_CONE_Traversing, except that a failed round waits 500 before the
            // next one.
            ErrCodeEnum mErrCode;
            bool Successed = false;
            int _iLoopCount = 0;
            IPEndPoint IPPoint1;
            NetWorkTypeEnum mNetworkType;
            IPEndPoint IPPoint2;
            while (!Successed && _iLoopCount < 3)
            {
                lock (LockObject)
                {
                    mErrCode = SendPunchHole(true);
                    mErrCode = RecvPunchHole(out IPPoint1);
                }
                if (mErrCode == ErrCodeEnum.OK)
                {
                    _BoxDevice.SetIPPoint(IPPoint1, false);
                    Successed = true;
                }
                else
                {
                    AppHelper.SleepMs(500);
                }
                _iLoopCount++;
            }
            if (Successed)
            {
                IsTraversing = true;
                return ErrCodeEnum.OK;
            }
            mErrCode = GetDeviceInfoFromServer(out IPPoint2, out mNetworkType);
            _BoxDevice.SetIPPoint(IPPoint2, false);
            IsTraversing = false;
            return ErrCodeEnum.NATTraversing;
        }

        /// <summary>
        /// SYMMETRIC->SYMMETRIC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum SYMMETRIC_SYMMETRIC_Traversing()
        {
            ErrCodeEnum mErrCode;
            bool Successed = false;
            int _iLoopCount = 0, i;
            short Offset = 0;
            NetWorkTypeEnum mNetworkType;
            IPEndPoint IPPoint = new IPEndPoint(IPAddress.Any, 0);
            IPEndPoint IPPoint2;
            while (!Successed && _iLoopCount < 3)
            {
                lock (LockObject)
                {
                    mErrCode = SendPunchHole(true);
                    mErrCode = RecvPunchHole(out IPPoint2);
                }
                if (mErrCode == ErrCodeEnum.OK)
                {
                    // All five probes go out back to back under one lock, followed by a single
                    // receive, unlike CONE_SYMMETRIC_Traversing, which waits after every probe.
                    lock (LockObject)
                    {
                        for (i = 0; !Successed && i < 5; i++)
                        {
                            IPPoint.Address = IPPoint2.Address;
                            IPPoint.Port = IPPoint2.Port + Offset;
                            _BoxDevice.SetIPPoint(IPPoint, false);
                            // Uses the same offset sequence and the same carry-over between rounds
                            // as CONE_SYMMETRIC_Traversing.
                            if (Offset == 0) Offset = 1;
                            else if (Offset == 1) Offset = -1;
                            else if (Offset == -1) Offset = 2;
                            else if (Offset == 2) Offset = -2;
                            mErrCode = SendPunchHole(false);
                        }
                        mErrCode = RecvPunchHole(out IPPoint);
                        if (mErrCode == ErrCodeEnum.OK)
                        {
                            // A reply from server 1's address triggers one more receive, as in
                            // CONE_SYMMETRIC_Traversing.
                            if (_UDP.RemoteIP_Port.Address.ToString() == ParamTbl.GetLoginServer1IP())
                            {
                                mErrCode = RecvPunchHole(out IPPoint);
                            }
                            if (mErrCode == ErrCodeEnum.OK)
                            {
                                _BoxDevice.SetIPPoint(IPPoint, false);
                                Successed = true;
                            }
                        }
                    }
                }
                _iLoopCount++;
            }
            if (Successed)
            {
                IsTraversing = true;
                return ErrCodeEnum.OK;
            }

            mErrCode = GetDeviceInfoFromServer(out IPPoint, out mNetworkType);
            _BoxDevice.SetIPPoint(IPPoint, false);
            IsTraversing = false;
            return ErrCodeEnum.NATTraversing;
        }

        /// <summary>
        /// Sends server 1 a 0x41/0x12 request naming the eleven bytes "MODBUS_BOX_" and expects
        /// 0x92. The 20-byte frame carries header length 13.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum WakeUp()
        {
            ErrCodeEnum mErrCode;
            byte[] RecvBuf;
            var CmdBuf = new byte[20];
            // Encoding.Default is used for these ASCII characters, giving exactly eleven bytes for
            // the copy loop.
            byte[] RemoteName = Encoding.Default.GetBytes("MODBUS_BOX_");
            InitTCPHeader(CmdBuf, 13, 0);
            CmdBuf[7] = 0x41;
            CmdBuf[8] = 0x12;
            for (int i = 0; i < 11; i++) CmdBuf[9 + i] = RemoteName[i];
            lock (_BoxDevice.LockObject)
            {
                _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
            }
            if (mErrCode == ErrCodeEnum.OK)
            {
                if (!(CheckHeader(CmdBuf, RecvBuf) && RecvBuf[7] == 0x41 && RecvBuf[8] == 0x92))
                {
                    return ErrCodeEnum.WakeUp;
                }
            }
            else return ErrCodeEnum.WakeUp;
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// Asks the box directly (0x41/0x10) and expects 0x90. If the box has no endpoint, the
        /// request goes to whatever the shared UDP object was last connected to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum DisconnectGBOXToGPRS()
        {
            ErrCodeEnum mErrCode;
            byte[] RecvBuf;
            var CmdBuf = new byte[9];
            InitTCPHeader(CmdBuf, 2, 0);
            CmdBuf[7] = 0x41;
            CmdBuf[8] = 0x10;
            lock (_BoxDevice.LockObject)
            {
                var BoxIPPoint = _BoxDevice.GetIPPoint(false);
                if (BoxIPPoint != null) _UDP.Connect(BoxIPPoint);
                mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
            }
            if (mErrCode == ErrCodeEnum.OK)
            {
                if (!(CheckHeader(CmdBuf, RecvBuf) && RecvBuf[7] == 0x41 && RecvBuf[8] == 0x90))
                {
                    return ErrCodeEnum.DisconnectGPRS;
                }
            }
            else return ErrCodeEnum.DisconnectGPRS;
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// Asks server 1 for server 2's address by sending the box's server-2 name as 0x41/0x08,
        /// and expects 0x88. The four address bytes and two port bytes of the reply go straight
        /// into this object's parameter table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum GetUnstableServerIP(out IPEndPoint IPPoint)
        {
            ErrCodeEnum mErrCode;
            byte[] RecvBuf;
            byte[] LoginName = _BoxDevice.ParamTbl.GetbytLoginServer2Name();
            var CmdBuf = new byte[9 + LoginName.Length];
            InitTCPHeader(CmdBuf, 2, 0);
            CmdBuf[7] = 0x41;
            CmdBuf[8] = 0x08;
            for (int i = 0; i < LoginName.Length; i++) CmdBuf[9 + i] = LoginName[i];
            IPPoint = new IPEndPoint(IPAddress.Any, 0);
            lock (_BoxDevice.LockObject)
            {
                _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                mErrCode = _UDP.Send_Recv_Check(CmdBuf, out RecvBuf);
            }
            if (mErrCode == ErrCodeEnum.OK)
            {
                if (CheckHeader(CmdBuf, RecvBuf) && RecvBuf[7] == 0x41 && RecvBuf[8] == 0x88)
                {
                    ParamTbl.LoginServer2IP[0] = RecvBuf[9];
                    ParamTbl.LoginServer2IP[1] = RecvBuf[10];
                    ParamTbl.LoginServer2IP[2] = RecvBuf[11];
                    ParamTbl.LoginServer2IP[3] = RecvBuf[12];

                    ParamTbl.LoginServer2Port[0] = RecvBuf[13];
                    ParamTbl.LoginServer2Port[1] = RecvBuf[14];
                    // The endpoint is read back through the table, so it reflects the bytes just
                    // stored.
                    IPPoint = ParamTbl.GetLoginServer2Point();
                }
                else
                {
                    return ErrCodeEnum.GetNextServerInfo;
                }
            }
            else return ErrCodeEnum.GetNextServerInfo;
            return ErrCodeEnum.OK;
        }

        #endregion

        #region Variables / Constants

        /// <summary>
        /// The box this peer talks to. It supplies the shared UDP object, the lock and the endpoint
        /// that punching keeps updating.
        /// </summary>
        [NonSerialized] private IPDeviceBase _BoxDevice;
        [NonSerialized] private bool _IsConnectToServer; //是否已连上服务器
        [NonSerialized] private bool _IsConnectToBOX; //是否已连上盒子
        /// <summary>
        /// Heartbeat worker, created on the first successful login and reused after that.
        /// </summary>
        [NonSerialized] private MyThread _HeartThread;
        public const int DefaultTransmitCount = 5000;
        /// <summary>
        /// Set true only by a successful traversal and false when a traversal falls back to the
        /// server; it decides whether the heartbeat also pings the box.
        /// </summary>
        [NonSerialized]
        public bool IsTraversing;
        [NonSerialized]
        public int CurTransmitCount;
        [NonSerialized]
        public string P2PInfo;

        #endregion
    }
}
