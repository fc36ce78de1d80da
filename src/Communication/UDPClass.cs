/*
 * Wraps one UdpClient for request/reply exchanges with a remote device, and uses a separate
 * short-lived socket for broadcast discovery. Each constructor binds a local port, either the
 * given one or one probed from the static TestPort counter that all instances share, and may
 * record the remote endpoint that Send targets. Send_Recv_Check combines Send and Receive under a
 * per-instance lock, compares each reply's header with the request through
 * IPDeviceBase.CheckHeader, and retries up to Modbus.Retrytimes. Every Receive overwrites
 * RemoteIP_Port with the sender of the datagram it read, so later sends go to whoever last
 * replied.
 */
using ELSAREL.LorsaTix.PLCforms;
using App.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace ELSAREL.LorsaTix.Communication
{
    using ELSAREL.LorsaTix.Common;
    [Serializable]
    public class UDPClass
    {
        private UdpClient UDPClient;
        /// <summary>
        /// Next port that NewBind tries. It is static, so each new instance continues probing from
        /// where the previous one stopped instead of starting again at 2500.
        /// </summary>
        public static int TestPort = 2500;
        public IPEndPoint RemoteIP_Port;
        /// <summary>
        /// Status of the last receive, written by both Receive and ReceiveCallback.
        /// </summary>
        private ErrCodeEnum m_ErrCode;
        /// <summary>
        /// Last datagram read. When several are queued, only the final one read is kept.
        /// </summary>
        private byte[] m_RecvBuf;
        /// <summary>
        /// Receive timeout in milliseconds for the main socket, so a blocking Receive gives up
        /// after 5 s.
        /// </summary>
        private int timeout = 5000;

        /// <summary>
        /// Held across the send and the receive in Send_Recv_Check, so two callers on the same
        /// instance cannot pair one request with another caller's reply.
        /// </summary>
        private object mylockobj = new object();

        /// <summary>
        /// Binds the given port. A SocketException from Bind, such as a port already in use,
        /// propagates out of the constructor.
        /// </summary>
        public UDPClass(int HostPort)
        {
            UDPClient = null;
            RemoteIP_Port = null;
            Bind(HostPort);
        }

        public UDPClass()
        {
            UDPClient = null;
            RemoteIP_Port = null;
            NewBind();
        }

        /// <summary>
        /// Closes the socket if the object is collected without Close having been called.
        /// </summary>
        ~UDPClass()
        {
            if (UDPClient != null)
                UDPClient.Close();
            UDPClient = null;
        }

        /// <summary>
        /// Binds a probed local port first, then records the remote endpoint. No packet is sent
        /// here.
        /// </summary>
        public UDPClass(string RemoteIP, int RemotePort)
        {
            UDPClient = null;
            RemoteIP_Port = null;
            NewBind();
            Connect(RemoteIP, RemotePort);
        }

        public UdpClient UDP
        {
            get
            {
                return UDPClient;
            }
        }
        
        public IPEndPoint LocalPoint
        {
            get
            {
                IPHostEntry IPHostEntey = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in IPHostEntey.AddressList)
                {
                    return new IPEndPoint(ip, ((IPEndPoint)UDPClient.Client.LocalEndPoint).Port);
                }

                return new IPEndPoint(0, 0);
            }
        }

        private void Bind(int a)
        {
            try
            {
                UDPClient = new UdpClient(a);
                UDPClient.EnableBroadcast = true;
                UDPClient.Client.ReceiveTimeout = timeout;

            }
            catch (SocketException)
            {
                throw;
            }
            
        }

        /// <summary>
        /// Tries up to ten ports. The argument is read before TestPort++ takes effect, and each
        /// failure adds another 500, so starting from 2500 the attempts are 2500, 3001, 3502 and so
        /// on up to 7009. After a success on 2500, the next instance starts at 2501. Throws when
        /// all ten attempts fail.
        /// </summary>
        private void NewBind()
        {
            bool isBond = false;
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    UDPClient = new UdpClient(TestPort++);
                    UDPClient.EnableBroadcast = true;
                    UDPClient.Client.ReceiveTimeout = timeout;
                    isBond = true;
                }
                catch (SocketException)
                {
                    isBond = false;
                }

                if (isBond)
                {
                    break;
                }
                TestPort = TestPort + 500;
            }

            if (!isBond)
                throw new Exception("new UDP bind error");
        }

        public void Close()
        {
            UDPClient.Close();
        }

        public void Connect(string RemoteIP, int RemotePort)
        {
            // Rebuilds the endpoint only when the address text or the port differs.
            // IPAddress.Parse throws FormatException for a string that is not an IP address.
            if(RemoteIP_Port == null || RemoteIP_Port.Port!= RemotePort || RemoteIP_Port.Address.ToString() != RemoteIP)
            {
                RemoteIP_Port = new IPEndPoint(System.Net.IPAddress.Parse(RemoteIP), RemotePort);
            }
            
        }

        public void Connect(IPEndPoint Point)
        {
            // Same test by address text and port. On a match the existing endpoint object is kept
            // and Point is not stored.
            if(RemoteIP_Port == null || RemoteIP_Port.Port != Point.Port || RemoteIP_Port.Address.ToString() != Point.Address.ToString())
            {
                RemoteIP_Port = Point;
            }
        }

        /// <summary>
        /// Swaps the UdpClient's underlying socket for a fresh IPv4 socket bound to any local
        /// address on mPort. It returns false instead of throwing when the bind fails.
        /// </summary>
        public bool NewBind(int mPort)
        {
            IPEndPoint md_ipp = new IPEndPoint(IPAddress.Any, mPort);  //绑定 端口
            try
            {
                // The old socket is closed first, so binding to the same port as before does not
                // fail as already in use.
                UDPClient.Client.Close();   //关闭连接

                //先关闭，然后在重新连接
                UDPClient.Client = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                UDPClient.Client.Bind(md_ipp);
                return true;
            }
            catch (SocketException)
            {
                Debug.Print("setport error");
                return false;
            }
        }

        public ErrCodeEnum Broadcast(byte[] Data, int RemotePort,out List<UDPDataStruct> rtnArr)
        {
            rtnArr = new List<UDPDataStruct>();
            UDPDataStruct recvData = default(UDPDataStruct);
            // A separate client on its own ephemeral port, so replies to the broadcast do not mix
            // with traffic on the main socket.
            UdpClient ss = new UdpClient();
            
            IPEndPoint ipp;
            try
            {
                // The short timeout ends collection once replies stop arriving for 100 ms.
                ss.Client.ReceiveTimeout = 100;
                ipp = new System.Net.IPEndPoint(IPAddress.Broadcast, RemotePort);

                ss.Send(Data, Data.Length, ipp);

                // The loop exits only when Receive throws, normally on that timeout. The catch
                // then closes the socket and returns OK with the replies gathered so far, which
                // may be none.
                while (true)
                {
                    recvData.Data = ss.Receive(ref ipp);
                    recvData.IPPoint = new IPEndPoint(ipp.Address, ipp.Port);
                    rtnArr.Add(recvData);
                }
            }
            catch (Exception e)
            {
                ss.Close();
                return ErrCodeEnum.OK;
            }
        }

        /// <summary>
        /// Sends to RemoteIP_Port. Any exception is reported as UDPTimeout.
        /// </summary>
        public ErrCodeEnum Send(byte[] Data)
        {
            try
            {
                UDPClient.Send(Data, Data.Length, RemoteIP_Port);
                return ErrCodeEnum.OK;
            }
            catch(Exception e)
            {
                return ErrCodeEnum.UDPTimeout;
            }
            
        }
        /// <summary>
        /// 有相应才返回
        /// </summary>
        /// <param name="ar"></param>
        public void ReceiveCallback(IAsyncResult ar)
        {
            // Completes a receive started with BeginReceive, then drains queued datagrams so that
            // m_RecvBuf holds the newest one. It logs the queue size and how long EndReceive took.
            try
            {
                Debug.Print("recv udp " + UDPClient.Available.ToString());
                Stopwatch swH = new Stopwatch();
                if(UDPClient.Available > 0)
                {
                    AppHelper.ErrorLog.AppendLine("recv udp " + UDPClient.Available.ToString());
                }

                swH.Start();
                // Blocks until the pending asynchronous receive finishes. It also replaces
                // RemoteIP_Port with the sender.
                m_RecvBuf = UDPClient.EndReceive(ar, ref RemoteIP_Port);
                swH.Stop();
                AppHelper.ErrorLog.AppendLine("status: " + UDPClient.Available.ToString() + "\t" + swH.ElapsedMilliseconds);

                while(UDPClient.Available > 0)  //读响应回来的报文
                    m_RecvBuf = UDPClient.Receive(ref RemoteIP_Port);

                Debug.Print("status: " + UDPClient.Available.ToString() + " " + m_RecvBuf.Length);
                m_ErrCode = ErrCodeEnum.OK;
            }
            catch(Exception e)
            {
                m_ErrCode = ErrCodeEnum.RemoteHostClose;
                AppHelper.ErrorLog.AppendLine("RecvReq Error: " + e.Message);
            }

        }

        /// <summary>
        /// Blocks up to the 5000 ms timeout for one datagram. If more are queued and CheckSendBuf
        /// is null, it keeps only the last. Otherwise it keeps reading until CheckHeader accepts
        /// the current datagram or the queue is empty, so an unmatched datagram can still be
        /// returned. On success Data is a copy of the buffer; otherwise Data is null.
        /// </summary>
        public ErrCodeEnum Receive(out byte[] Data,byte[] CheckSendBuf)
        {
            m_ErrCode = ErrCodeEnum.UDPTimeout;
            try
            {
                Debug.Print("recv udp " + UDPClient.Available.ToString());
                m_RecvBuf = UDPClient.Receive(ref RemoteIP_Port);
                if (UDPClient.Available > 0)
                {
                    if (CheckSendBuf == null)
                    {
                        while (UDPClient.Available > 0)
                            m_RecvBuf = UDPClient.Receive(ref RemoteIP_Port);
                    }
                    else
                    {
                        while (!IPDeviceBase.CheckHeader(m_RecvBuf, CheckSendBuf) && UDPClient.Available > 0) //响应包与请求包校验
                            m_RecvBuf = UDPClient.Receive(ref RemoteIP_Port);
                    }
                }

               
                Debug.Print("status: " + UDPClient.Available.ToString() + " " + m_RecvBuf.Length);
                m_ErrCode = ErrCodeEnum.OK;
            }
            catch (Exception e)
            {
                // A timeout arrives as a SocketException, so it is also reported as
                // RemoteHostClose. The UDPTimeout set at the top is overwritten on every path.
                m_ErrCode = ErrCodeEnum.RemoteHostClose;
                AppHelper.ErrorLog.AppendLine("RecvReq Error: " + e.Message);
            }

            if (m_ErrCode == ErrCodeEnum.OK)
            {
                Data = new byte[m_RecvBuf.Length];
                m_RecvBuf.CopyTo(Data, 0);
                return m_ErrCode;
            }
            else
            {
                Data = null;
                return m_ErrCode;
            }

        }
        /// <summary>
        /// Makes up to Modbus.Retrytimes attempts. It returns OK on the first reply whose header
        /// matches SendBuf, otherwise UDPTimeout. A failed Send still uses up an attempt. RecvBuf
        /// holds the last reply read, or null after a failed Receive.
        /// </summary>
        public ErrCodeEnum Send_Recv_Check(byte[] SendBuf, out byte[] RecvBuf)
        {
            string remoteinfostr = "";
            string locationinfostr, remotefullstr;

            int Retry = 0;
            bool bStatus = false;
            RecvBuf = new byte[0];
            bool isBadData = false; //缓冲垃圾数据标示
            string tempstr;
            while (Retry < Modbus.Retrytimes)
            {
                
                lock (mylockobj)
                {
                    // After a mismatched reply the request is not resent; the next attempt only
                    // reads, draining stale replies. isBadData is never cleared, so with three
                    // attempts and a mismatch on the first, attempts two and three only read.
                    if (isBadData || Send(SendBuf) == ErrCodeEnum.OK)
                    {
                        locationinfostr = UDPClient.Client.LocalEndPoint.ToString();
                        remoteinfostr = "Time:" + DateTime.Now.ToString();
                        
                        if (Receive(out RecvBuf, SendBuf) == ErrCodeEnum.OK)
                        {
                            if (IPDeviceBase.CheckHeader(SendBuf, RecvBuf))
                                bStatus = true;
                            else //缓冲垃圾数据
                            {
                                remoteinfostr += " Bad Data for Retry";
                                isBadData = true;
                                Debug.Print("BadData Retry:" + Retry + " " + SendBuf[0] + " " + SendBuf[1] + " " + RecvBuf[0] + " " + RecvBuf[1]);
                                bStatus = false;
                            }
                        }

                        // Shows the sender of the last datagram read, because Receive rewrote
                        // RemoteIP_Port.
                        remotefullstr = RemoteIP_Port.Address.ToString() + ":" + RemoteIP_Port.Port;

                        remoteinfostr = remoteinfostr + " End:" + DateTime.Now.ToString()
                                        + " Local:" + locationinfostr + " Remote:" + remotefullstr;
                    }
                    Retry++;
                }


                // Diagnostics run only while AppHelper.IsBusy. RetryCount grows on every attempt,
                // and every attempt, including a successful one, is written to ErrorLog. Failed
                // attempts also go to PendingLog and increment PendingCount.
                if (AppHelper.IsBusy)
                {
                    AppHelper.RetryCount++;
                    if (!bStatus)
                    {
                        AppHelper.PendingCount++;
                        tempstr = "Time Out Send:" + BitConverter.ToString(SendBuf, 0);
                        if (RecvBuf != null)
                            tempstr = tempstr + " Recv:" + BitConverter.ToString(RecvBuf, 0);
                        else
                            tempstr = tempstr + " Recv NULL";

                        AppHelper.PendingLog.AppendLine(" Err" + AppHelper.RetryCount + " CallCount:" + Retry
                                              + " " + tempstr + remoteinfostr);

                    }
                    tempstr = "Time Out Send:" + BitConverter.ToString(SendBuf, 0);
                    if (RecvBuf != null)
                        tempstr = tempstr + " Recv:" + BitConverter.ToString(RecvBuf, 0);
                    else
                        tempstr = tempstr + " Recv NULL";

                    AppHelper.ErrorLog.AppendLine(" Err" + AppHelper.RetryCount
                                          + " " + tempstr + remoteinfostr);

                }

                if (bStatus)
                    return ErrCodeEnum.OK;

            }

            return ErrCodeEnum.UDPTimeout;
            
        }
    }//end class
}//end namespace
