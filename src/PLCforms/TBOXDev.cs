/*
 * Reads and writes a 1278-byte parameter image on a networked device over a UDP request/response
 * protocol, translating it to and from two parameter tables. Reads fetch the image in slices of up
 * to 255 bytes into a shared byte buffer, which is then unpacked into ParamTbl and TBOXParamTbl.
 * Writes first read the image and send a status query, pack the tables over the buffer, send it
 * back in the same slices, then run a final query that may show a hint. Every exchange connects
 * and sends inside a lock on LockObject.
 */
using System;
using System.Net;

using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using App.Logging;


namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 回路机器人类
    /// </summary>
    [Serializable]
    public class TBOXDev : IPDeviceBase
    {
        public const string DefaultIP = "192.168.0.111";
        public const int DefaultPort = 502;

        /// <summary>
        /// 主站参数表
        /// </summary>
        public TBOXParamAddrTblStruct TBOXParamTbl;

        /// <summary>
        /// Working image of the device parameters, shared by every read, write and table
        /// conversion; being NonSerialized, a deserialized instance only gets it back through
        /// InitUDP_XCPSoftDev.
        /// </summary>
        [NonSerialized]
        byte[] mTBOXParamBuf;


        /// <summary>
        /// 构造函数
        /// </summary>
        public TBOXDev()
            : base()
        {
            mTBOXParamBuf = null;

            // The table field is a struct, so this initializes it in place before any conversion
            // uses it.
            TBOXParamTbl.InitParamTbl();

            DeviceType = DeviceTypeEnum.TBox_Slave;

            InitUDP_XCPSoftDev();
        }

        public void InitUDP_XCPSoftDev()
        {
            // 2048 bytes leaves room for the 1278-byte image that the read and write loops index.
            mTBOXParamBuf = new byte[2048];

            _UDP = new UDPClass();

            SoftDev = new XCPSoftDev(this);
        }

        /// <summary>
        /// Sends two requests with start addresses 0 and 512 and stops at the first transport
        /// error; a reply that fails the header or command check still counts as success.
        /// </summary>
        private ErrCodeEnum ReadStatusFromDevice(IPEndPoint Point)
        {
            ErrCodeEnum mRetCode = ErrCodeEnum.OK;
            _UDP.Connect(Point);
            int mStartAddr = 0;
            byte[] mSendData = new byte[11];

            // The length argument equals the number of bytes written after offset 6, four here
            // (offsets 7 to 10).
            IPDeviceBase.InitTCPHeader(mSendData, 4, 0);//0X0004

            mSendData[7] = 0x43;
            mSendData[8] = 0x04;

            byte[] mRecvData;
            for (int j = 0; j < 2; j++)
            {
                mStartAddr = j * 512;
                // Start address goes big-endian into offsets 9 and 10, so 512 becomes 0x02, 0x00.
                mSendData[9] = (byte)(mStartAddr >> 8);
                mSendData[10] = (byte)(mStartAddr & 0xff);
                lock (this.LockObject)
                {
                    _UDP.Connect(Point);
                    mRetCode = _UDP.Send_Recv_Check(mSendData, out mRecvData);
                }
                if (mRetCode == ErrCodeEnum.OK)
                {
                    // A matching reply echoes the request command with its high bit set (0x04
                    // becomes 0x84).
                    if (IPDeviceBase.CheckHeader(mSendData, mRecvData) && mRecvData[7] == 0x43 && mRecvData[8] == 0x84)
                    {
                    }
                }
                else return mRetCode;
            }
            return ErrCodeEnum.OK;
        }
        private ErrCodeEnum ReadParamBufFromDevice(IPEndPoint Point)
        {
            ErrCodeEnum mRetCode = ErrCodeEnum.OK;
            byte[] mSendData = new byte[12];
            byte[] mRecvData;


            // With 255-byte slices the loop asks for offsets 0, 255, 510, 765, 1020 and 1275;
            // offset 1275 plus 255 passes 1278, so the last request is for 3 bytes, and at i = 6
            // the start 1530 exceeds the length and the method returns.
            int mPartCount = 9;
            int mStartAddr = 0;
            int mParamLen = 1278;
            int mSendLen = 0;

            IPDeviceBase.InitTCPHeader(mSendData, 5, 0);//0X0005

            mSendData[7] = 0x43;
            mSendData[8] = 0x02;

            // Slice size defaults to 255 and is only lowered for the final partial slice.
            mSendData[11] = 255;
            for (int i = 0; i < mPartCount; i++)
            {
                mStartAddr = i * 255;
                if (mStartAddr > mParamLen)
                {
                    return ErrCodeEnum.OK;
                }
                if (mStartAddr + 255 > mParamLen)
                {
                    mSendLen = (byte)(mParamLen - mStartAddr);
                    mSendData[11] = (byte)mSendLen;
                }

                mSendData[9] = (byte)(mStartAddr >> 8);
                mSendData[10] = (byte)(mStartAddr & 0xff);

                // Connecting and exchanging under the lock keeps the pair together when other
                // callers share the same UDP object.
                lock (this.LockObject)
                {
                    _UDP.Connect(Point);
                    mRetCode = _UDP.Send_Recv_Check(mSendData, out mRecvData);
                }
                if (mRetCode == ErrCodeEnum.OK)
                {
                    if (IPDeviceBase.CheckHeader(mSendData, mRecvData) && mRecvData[7] == 0x43 && mRecvData[8] == 0x82)
                    {
                        // The device type is taken from every accepted reply, so the last slice
                        // read decides it.
                        DeviceType = (DeviceTypeEnum)mRecvData[9];
                        // Reply data starts at offset 11 and is copied to the same offset in the
                        // buffer that the request asked for.
                        for (int k = mStartAddr; k < mStartAddr + mSendData[11]; k++)
                        {
                            this.mTBOXParamBuf[k] = mRecvData[11 + k - mStartAddr];
                        }
                    }
                }
                else return mRetCode;
            }
            return ErrCodeEnum.OK;
        }
        private ErrCodeEnum QueryDefaultIP(IPEndPoint Point, out bool IsDefaultIP)
        {
            ErrCodeEnum mRetCode = ErrCodeEnum.OK;
            byte[] mCmdSendData = new byte[9];
            // Starts true, so a transport error or a reply that does not match leaves it true.
            IsDefaultIP = true;//恢复出厂显示成功
            IPDeviceBase.InitTCPHeader(mCmdSendData, 2, 0);//0X0002

            mCmdSendData[7] = 0x43;
            mCmdSendData[8] = 5;

            byte[] mRecvData;
            lock (this.LockObject)
            {
                _UDP.Connect(Point);
                mRetCode = _UDP.Send_Recv_Check(mCmdSendData, out mRecvData);
            }
            if (mRetCode == ErrCodeEnum.OK)
            {
                // Only a reply with these three bytes sets the flag to false.
                if (IPDeviceBase.CheckHeader(mCmdSendData, mRecvData) && mRecvData[7] == 0xC3 &&
                    mRecvData[8] == 0x85 &&
                    mRecvData[9] == 0x01)
                {
                    IsDefaultIP = false;//恢复出厂 发送IP出去成功
                }
            }
            else return mRetCode;
            return ErrCodeEnum.OK;
        }

        private ErrCodeEnum WriteParamBufToDevice(IPEndPoint Point, DeviceTypeEnum mDeviceType)
        {
            ErrCodeEnum mRetCode = ErrCodeEnum.OK;
            byte[] mSendData;
            byte[] mRecvData;

            int mStartAddr = 0;
            int mParamLen = 1278;
            int mPartCount = 9;
            int posi = 0;
            int mSendLen = 0;

            // Uses the same slice layout as the read: six frames of 255, 255, 255, 255, 255 and 3
            // bytes.
            for (int i = 0; i < mPartCount; i++)
            {
                posi = i * 255;
                mStartAddr = posi;
                if (mStartAddr > mParamLen)
                {
                    return ErrCodeEnum.OK;
                }

                if (mStartAddr + 255 > mParamLen)
                {
                    mSendLen = (byte)(mParamLen - mStartAddr);
                }
                else
                    mSendLen = 255;

                // Thirteen header and command bytes precede the payload, so the length passed
                // below is 6 plus the slice size.
                mSendData = new byte[13 + mSendLen];



                IPDeviceBase.InitTCPHeader(mSendData, (ushort)(6 + mSendLen), 0);//0X0003

                mSendData[7] = 0x43;
                mSendData[8] = 0x03;

                mSendData[9] = (byte)(mStartAddr >> 8);
                mSendData[10] = (byte)(mStartAddr & 0xff);

                mSendData[11] = (byte)mSendLen;
                // The caller's device type is sent with every slice, not the type read back from
                // the device.
                mSendData[12] = (byte)mDeviceType;

                for (int j = posi; j < posi + mSendLen; j++)
                {
                    mSendData[13 + j - posi] = mTBOXParamBuf[j];
                }
                lock (this.LockObject)
                {
                    _UDP.Connect(Point);
                    mRetCode = _UDP.Send_Recv_Check(mSendData, out mRecvData);
                }
                if (mRetCode == ErrCodeEnum.OK)
                {
                    if (IPDeviceBase.CheckHeader(mSendData, mRecvData) && mRecvData[7] == 0x43 && mRecvData[8] == 0x83)
                    {
                    }
                }
                else return mRetCode;
            }
            bool mIsDefaultIP;
            // The query runs only after all slices were sent without a transport error; its result
            // becomes the method's result.
            mRetCode = QueryDefaultIP(Point, out mIsDefaultIP);
            if (!mIsDefaultIP) AppHelper.ShowHint(LangTBOXDev.SwitchOnDefaultIPPoi);
            return mRetCode;
        }
        private void ParamTblToParamBuf()
        {
            // ParamTbl packs its part into the buffer first, then TBOXParamTbl writes its part
            // into the same buffer.
            ParamTbl.ParamTblToTBOXParamBuf(ref mTBOXParamBuf);
            TBOXParamTbl.ParamTblToParamBuf(ref mTBOXParamBuf);
        }
        private void ParamBufToParamTbl()
        {
            ParamTbl.TBOXParamBufToParamTbl(mTBOXParamBuf);
            TBOXParamTbl.ParamBufToParamTbl(mTBOXParamBuf);
        }
        /// <summary>
        /// （与device通信）主动读取TBOX参数表
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum ReadParamTblFormDevice(IPEndPoint Point)
        {
            ErrCodeEnum mRetCode = ReadParamBufFromDevice(Point);
            if (mRetCode == ErrCodeEnum.OK)
                ParamBufToParamTbl();
            return mRetCode;
        }
        /// <summary>
        /// （与device通信）写入TBOX参数表到从站
        /// </summary>
        public ErrCodeEnum WriteParamTblToDevice(IPEndPoint Point, DeviceTypeEnum mDeviceType)
        {
            // Reading first fills the buffer with the device's current image, so the tables are
            // packed over live data rather than an empty buffer.
            ErrCodeEnum mRetCode = ReadParamBufFromDevice(Point);//先读再写
            if (mRetCode == ErrCodeEnum.OK)
            {
                mRetCode = ReadStatusFromDevice(Point);
                if (mRetCode == ErrCodeEnum.OK)
                {
                    ParamTblToParamBuf();
                    mRetCode = WriteParamBufToDevice(Point, mDeviceType);
                }

            }
            return mRetCode;
        }
    }
}
