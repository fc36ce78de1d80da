/*
 * Holds a device's network settings as fixed-size byte arrays and converts them to and from a flat
 * parameter buffer, readable strings, ports and endpoints. InitParamTbl must run first, because
 * every other member indexes arrays that are null in a default struct. ParamTblToTBOXParamBuf and
 * TBOXParamBufToParamTbl copy the same fields at the same offsets in opposite directions, so a
 * buffer written by one is read back by the other. The Get/Set pairs convert between the arrays
 * and dotted IPv4 text, 16-bit big-endian ports, zero-terminated text and dash-separated hex.
 * Because the fields are arrays, copies of this struct share the same storage.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public struct ParamAddrTblStruct
    {
        /// <summary>
        /// The byte counts in the trailing comments are the lengths InitParamTbl allocates, and the
        /// buffer methods and the IPv4 and port accessors index up to exactly those lengths.
        /// </summary>
        public byte[] IP;           //4
        public byte[] MaskCode;     //4
        public byte[] Gateway;      //4
        public byte[] DNS;          //4
        /// <summary>
        /// The two port bytes are stored high byte first.
        /// </summary>
        public byte[] Port;         //2
        
        public byte[] LoginServer1IP;                     //4
        public byte[] LoginServer1Port;          // 2
        /// <summary>
        /// Zero-terminated text decoded with Encoding.Default; SetLoginServer2Name stores at most
        /// 127 text bytes here so that a terminator always fits.
        /// </summary>
        public byte[] LoginServer2Name;          //128
        public byte[] LoginServer2IP;                     //4
        public byte[] LoginServer2Port;          // 2
        public byte[] LoginName;                 // 128
        /// <summary>
        /// Eight raw bytes, shown by GetDeviceID as dash-separated lowercase hex.
        /// </summary>
        public byte[] DeviceID;             //设备唯一标志ID。<8>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitParamTbl()
        {
            // Allocating fresh arrays discards earlier contents, so calling this again resets
            // every setting to zeros.
            IP = new byte[4];
            MaskCode = new byte[4];
            Gateway = new byte[4];
            DNS = new byte[4];
            Port = new byte[2];
            LoginServer1IP = new byte[4];
            LoginServer1Port = new byte[2];
            LoginServer2Name = new byte[128];
            LoginServer2IP = new byte[4];
            LoginServer2Port = new byte[2];
            LoginName = new byte[128];
            DeviceID = new byte[8];
        }

        /// <summary>
        /// 实际数据放到单片机中的参数表中
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ParamTblToTBOXParamBuf(ref byte[] mParamBuf)
        {
            // Subtracted from every offset below. At zero the layout is: IP 0-3, mask 4-7, gateway
            // 8-11, DNS 12-15, port 16-17, login server 1 IP 40-43, login server 1 port 44-45,
            // login server 2 name 60-187 and device ID 60000-60007. LoginServer2IP,
            // LoginServer2Port and LoginName have no place in this layout.
            int sparerom = 0;

            int i;
            // The buffer must be at least 188 bytes long, because the 128-byte name written at
            // offset 60 ends at index 187; a shorter buffer throws IndexOutOfRangeException.
            for (i = 0; i < 2; ++i)
            {
                mParamBuf[16 - sparerom + i] = Port[i];
                mParamBuf[44 - sparerom + i] = LoginServer1Port[i];
            }
            for (i = 0; i < 4; i++)
            {
                mParamBuf[0 - sparerom + i] = IP[i];
                mParamBuf[4 - sparerom + i] = MaskCode[i];
                mParamBuf[8 - sparerom + i] = Gateway[i];
                mParamBuf[12 - sparerom + i] = DNS[i];
                mParamBuf[40 - sparerom + i] = LoginServer1IP[i];
            }
            for (i = 0; i < DeviceID.Length; ++i)
            {
                // Only positions that exist are written, so a buffer shorter than 60008 bytes
                // keeps part of the ID or none of it; for example, a 60004-byte buffer receives ID
                // bytes 0-3.
                if (60000 - sparerom + i < mParamBuf.Length) mParamBuf[60000 - sparerom + i] = DeviceID[i];
            }
            for (i = 0; i < LoginServer2Name.Length; i++)
            {
                mParamBuf[60 - sparerom + i] = LoginServer2Name[i];
            }
            
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TBOXParamBufToParamTbl(byte[] mParamBuf)
        {
            // Uses the same offsets and length requirement as ParamTblToTBOXParamBuf, but fills
            // the existing arrays in place, so InitParamTbl must have run first.
            int sparerom = 0;
            int i;
            for (i = 0; i < 2; ++i)
            {
                Port[i] = mParamBuf[16 - sparerom + i];
                LoginServer1Port[i] = mParamBuf[44 - sparerom + i];
            }
            for (i = 0; i < 4; i++)
            {
                IP[i] = mParamBuf[0 - sparerom + i];
                MaskCode[i] = mParamBuf[4 - sparerom + i];
                Gateway[i] = mParamBuf[8 - sparerom + i];
                DNS[i] = mParamBuf[12 - sparerom + i];
                LoginServer1IP[i] = mParamBuf[40 - sparerom + i];
            }
            for (i = 0; i < DeviceID.Length; ++i)
            {
                // When the buffer is too short, the DeviceID bytes that are skipped keep their
                // previous values.
                if (60000 - sparerom + i < mParamBuf.Length) DeviceID[i] = mParamBuf[60000 - sparerom + i];
            }
            for (i = 0; i < LoginServer2Name.Length; i++)
            {
                LoginServer2Name[i] = mParamBuf[60 - sparerom + i];
            }
        }

        /*******************以下为调用的函数**********************/

        public string GetIP()
        {
            return IP[0].ToString() + "." + IP[1].ToString() + "." + IP[2].ToString() + "." + IP[3].ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetIP(string mIP)
        {
            // Returns false when the text cannot be stored as four IPv4 bytes; see SetBayteAry.
            return SetBayteAry(mIP, ref IP);
        }

        public string GetMaskCode()
        {
            return MaskCode[0].ToString() + "." + MaskCode[1].ToString() + "." + MaskCode[2].ToString() + "." + MaskCode[3].ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetMaskCode(string mMaskCode)
        {
            return SetBayteAry(mMaskCode, ref MaskCode);
        }

        public string GetGateway()
        {
            return Gateway[0].ToString() + "." + Gateway[1].ToString() + "." + Gateway[2].ToString() + "." + Gateway[3].ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetGateway(string mGateway)
        {
            return SetBayteAry(mGateway, ref Gateway);
        }
        public string GetDNS()
        {
            return DNS[0].ToString() + "." + DNS[1].ToString() + "." + DNS[2].ToString() + "." + DNS[3].ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetDNS(string mDNS)
        {
            return SetBayteAry(mDNS, ref DNS);
        }

        public int GetPort()
        {
            // Big-endian: {0x1F, 0x90} gives 0x1F90, which is 8080.
            return (Port[0] << 8) | Port[1];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetPort(int mPort)
        {
            // Only the low 16 bits are kept: 70000 (0x11170) is stored as 0x1170, which reads back
            // as 4464, and -1 reads back as 65535.
            Port[0] = (byte)((mPort & 0xFF00) >> 8);
            Port[1] = (byte)((mPort & 0x00FF));

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IPEndPoint GetLoginServer1Point()
        {
            // Four stored bytes always format as parseable IPv4 text, and two port bytes give a
            // value from 0 to 65535, which IPEndPoint accepts.
            return new IPEndPoint(IPAddress.Parse(GetLoginServer1IP()), GetLoginServer1Port());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IPEndPoint GetLoginServer2Point()
        {
            return new IPEndPoint(IPAddress.Parse(GetLoginServer2IP()), GetLoginServer2Port());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLoginServer1Point(IPEndPoint P)
        {
            // The setter's bool result is not checked, so the port is written even if the address
            // text was rejected.
            SetLoginServer1IP(P.Address.ToString());
            SetLoginServer1Port(P.Port);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLoginServer2Point(IPEndPoint P)
        {
            SetLoginServer2IP(P.Address.ToString());
            SetLoginServer2Port(P.Port);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetLoginServer1IP()
        {
            return LoginServer1IP[0].ToString() + "." + LoginServer1IP[1].ToString() + "." + LoginServer1IP[2].ToString() + "." + LoginServer1IP[3].ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetLoginServer1IP(string mLoginServer1IP)
        {
            return SetBayteAry(mLoginServer1IP, ref LoginServer1IP);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetLoginServer2IP()
        {
            return LoginServer2IP[0].ToString() + "." + LoginServer2IP[1].ToString() + "." + LoginServer2IP[2].ToString() + "." + LoginServer2IP[3].ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetLoginServer2IP(string mLoginServer2IP)
        {
            return SetBayteAry(mLoginServer2IP, ref LoginServer2IP);
        }

        public int GetLoginServer1Port()
        {
            return (LoginServer1Port[0] << 8) | LoginServer1Port[1];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLoginServer1Port(int mLoginServer1Port)
        {
            LoginServer1Port[0] = (byte)((mLoginServer1Port & 0xFF00) >> 8);
            LoginServer1Port[1] = (byte)((mLoginServer1Port & 0x00FF));
        }

        public int GetLoginServer2Port()
        {
            return (LoginServer2Port[0] << 8) | LoginServer2Port[1];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLoginServer2Port(int mLoginServer2Port)
        {
            LoginServer2Port[0] = (byte)((mLoginServer2Port & 0xFF00) >> 8);
            LoginServer2Port[1] = (byte)((mLoginServer2Port & 0x00FF));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetLoginServer2Name()
        {
            // IndexOf returns -1 when no zero byte is present, and then all 128 bytes are decoded.
            int len = Array.IndexOf(this.LoginServer2Name, (byte)0);
            return System.Text.Encoding.Default.GetString(this.LoginServer2Name, 0, len < 0 ? this.LoginServer2Name.Length : len);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLoginServer2Name(string mServer2Name)
        {
            byte[] bytAsc = System.Text.Encoding.Default.GetBytes(mServer2Name);
            for (int i = 0; i < this.LoginServer2Name.Length && i < bytAsc.Length; i++)
                this.LoginServer2Name[i] = bytAsc[i];
            // For example, "abc" writes bytes 0-2 and a zero at 3. Text of 128 bytes or more keeps
            // its first 127 bytes, with the zero at 127. Bytes after the terminator keep older
            // content, which the getter ignores.
            if (bytAsc.Length >= this.LoginServer2Name.Length)
                this.LoginServer2Name[this.LoginServer2Name.Length - 1] = 0;         //设置结尾
            else
                this.LoginServer2Name[bytAsc.Length] = 0;        //设置结尾

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] GetbytLoginServer2Name()
        {
            // Returns the text bytes followed by one zero byte; see GetAryTrimEnd.
            return GetAryTrimEnd(this.LoginServer2Name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetLoginName()
        {
            int len = Array.IndexOf(this.LoginName, (byte)0);
            return System.Text.Encoding.Default.GetString(this.LoginName, 0, len < 0 ? this.LoginName.Length : len);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLoginName(string mLoginName)
        {
            byte[] bytAsc = System.Text.Encoding.Default.GetBytes(mLoginName);
            for (int i = 0; i < this.LoginName.Length && i < bytAsc.Length; i++)
                this.LoginName[i] = bytAsc[i];

            if (bytAsc.Length >= this.LoginName.Length)
                this.LoginName[this.LoginName.Length - 1] = 0;         //设置结尾
            else
                this.LoginName[bytAsc.Length] = 0;        //设置结尾
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] GetbytLoginName()
        {
            return GetAryTrimEnd(this.LoginName);
        }

        /// <summary>
        /// Builds a new array holding the bytes before the first zero plus one trailing zero. For
        /// example, {a,b,c,0,...} gives len 4 and the result {a,b,c,0}. With no zero, len is the
        /// full length and the last source byte is replaced by the zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private byte[] GetAryTrimEnd(byte[] srcBytes)
        {
            int i = 0;
            int len = 0;
            byte[] desBytes;

            // len counts up to and including the first zero byte.
            for (i = 0; i < srcBytes.Length; i++)
            {
                len++;
                if (srcBytes[i] == 0)
                    break;

            }

            desBytes = new byte[len];
            // The copy stops one short of len, so the final element keeps the zero it got at
            // allocation.
            for (i = 0; i < desBytes.Length - 1; i++)
            {
                desBytes[i] = srcBytes[i];
                if (srcBytes[i] == 0)
                    break;
            }

            return desBytes;
        }


        public string GetDeviceID()
        {
            string AAA = "";
            for (int i = 0; i < DeviceID.Length; i++)
            {
                // Convert.ToString with base 16 gives lowercase hex without padding, so
                // {1,10,192,...} starts "1-a-c0-". The Substring below drops the final dash.
                AAA = AAA + Convert.ToString(DeviceID[i], 16) + "-";
            }
            return AAA.Substring(0, AAA.Length - 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDeviceIDByRandom()
        {
            // Byte 0 is fixed at 1. Bytes 1-4 come from the first address the host name resolves
            // to, or from the current day, hour, minute and second when resolution throws a
            // SocketException. Bytes 5-7 are random values from 0 to 254, because the bound passed
            // to Next is exclusive.
            Random rd = new Random();
            
            string hostName = Dns.GetHostName(); //得到主机名
            try
            {
                IPHostEntry ipEntry = Dns.Resolve(hostName);    //通过主机名，得到其IP
                IPAddress[] addr = ipEntry.AddressList;           //返回一个获取的IP 数组
                if (addr.Length > 0)
                {
                    string[] ips = addr[0].ToString().Split('.');
                    DeviceID[1] = byte.Parse(ips[0]);
                    DeviceID[2] = byte.Parse(ips[1]);
                    DeviceID[3] = byte.Parse(ips[2]);
                    DeviceID[4] = byte.Parse(ips[3]);
                }
            }
            catch (SocketException ex)
            {
                DeviceID[1] = (byte)(DateTime.Now.Day);
                DeviceID[2] = (byte)(DateTime.Now.Hour);
                DeviceID[3] = (byte)(DateTime.Now.Minute);
                DeviceID[4] = (byte)(DateTime.Now.Second);
            }
            finally
            {
                // The finally block runs on both paths, so these four bytes are set whether or not
                // resolution succeeded.
                DeviceID[0] = 0x01;
                DeviceID[5] = (byte)rd.Next(255);
                DeviceID[6] = (byte)rd.Next(255);
                DeviceID[7] = (byte)rd.Next(255);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDeviceID(string mDeviceID)
        {
            // Accepts the format GetDeviceID produces. Each part is parsed as hex into consecutive
            // bytes; extra parts are ignored and missing parts leave the trailing bytes unchanged.
            string[] txt = mDeviceID.Split('-');
            try
            {
                // A part that is not valid hex ends parsing there; bytes already written stay, and
                // later bytes keep their old values.
                for (int i = 0; i < DeviceID.Length && i < txt.Length; i++)
                    DeviceID[i] = Convert.ToByte(txt[i], 16);
            }
            catch (Exception exx)
            { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SetBayteAry(string ip, ref byte[] mbyt)
        {
            try
            {
                // Parsing and then reprinting gives canonical dotted text, so for IPv4 the split
                // yields four decimal parts. Unparsable text, or an address whose printed form
                // does not split into four byte values, throws and returns false.
                System.Net.IPAddress IPAdr = System.Net.IPAddress.Parse(ip);

                string[] splIPAdr = IPAdr.ToString().Split(new Char[] { '.' }); //分解IP地址
                for (int i = 0; i < 4; i++)
                    mbyt[i] = byte.Parse(splIPAdr[i]);

                return true;
            }
            catch (Exception x)
            {
                return false;
            }
        }
    }
}
