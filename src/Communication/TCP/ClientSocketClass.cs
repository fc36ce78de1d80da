/*
 * Connects a TCP client socket and sends Modbus TCP requests over it, matching each reply by
 * transaction number. Conn opens the socket and starts a background thread that stores every
 * received packet in bufferReceived and raises ReceiveOK. SendReceiveData clears that flag, sends
 * a framed request and polls the flag until a reply arrives or ReadTimeout runs out. The two
 * threads share only those two fields.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Diagnostics;

namespace ELSAREL.LorsaTix.Communication.TCP
{
    /// <summary>
    /// Socket通讯类，支持modbus TCP
    /// </summary>
    public class ClientSocketClass
    {
        /// <summary>
        /// Reply wait in milliseconds for every instance, 1000 by default.
        /// </summary>
        public static int ReadTimeout;
        private Socket mClientSocket;
        /// <summary>
        /// Transaction number; as a ushort it wraps from 65535 back to 0.
        /// </summary>
        private ushort modbusCounter;
        private bool ReceiveOK;
        public static Stopwatch DebugWatch;
        private byte[] bufferReceived;

        /// <summary>
        /// 连接远程设备。
        /// </summary>
        /// <param name="pIp"></param>
        /// <param name="pPort"></param>
        /// <returns></returns>
        public bool Conn(string pIp, int pPort)
        {   
            try
            {
                // Each call replaces the earlier socket, so an instance uses only one connection
                // at a time.
                if (mClientSocket != null)
                    mClientSocket.Close(); 
                
                mClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress ip = IPAddress.Parse(pIp);
                IPEndPoint iPEnd = new IPEndPoint(ip, pPort);

                IAsyncResult asyncResult = mClientSocket.BeginConnect(ip, pPort, null, null);
                // The connect attempt is abandoned and the socket closed if it has not completed
                // within 2 seconds.
                asyncResult.AsyncWaitHandle.WaitOne(2000, true);
                if (!asyncResult.IsCompleted)
                {
                    mClientSocket.Close();
                    return false;
                }
                // EndConnect throws if the connection was refused, and the catch then returns
                // false.
                mClientSocket.EndConnect(asyncResult);

                // The receive thread gets this socket object as its argument, so it keeps reading
                // it even after a later Conn creates a new one.
                Thread recT = new Thread(SocketReceiveThread);
                recT.IsBackground = true;
                recT.Start(mClientSocket);
                
            }
            catch (System.Exception ex)
            {
                string[] str = System.Text.RegularExpressions.Regex.Split(ex.Message, "\r\n");
                string error = "";

                return false;
            }
            return true;
        }

        /// <summary>
        /// 检测socket是否已经打开
        /// </summary>
        /// <returns></returns>
        public bool IsOpening()
        {
            if ( mClientSocket == null)
                return false;
            else
                return mClientSocket.Connected; 
        }

        public void SocketClose()
        {
            if ( mClientSocket != null )
                mClientSocket.Close(); 
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="pSocket"></param>
        /// <param name="buf"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public bool SendData(Socket pSocket, byte[] buf, int len)
        {
            // Sends on the given socket, or on the connected socket when pSocket is null; any
            // exception gives false.
            try
            {
                (pSocket ?? mClientSocket).Send(buf, len, SocketFlags.None);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void SocketReceiveThread(object pSocket)
        {
            Socket clientSocket = pSocket as Socket;
            try
            {
                while (true)
                {

                    byte[] packet = new byte[1024];//接收的数据包
                    int len = clientSocket.Receive(packet);//接收数据
                    // Receive returns 0 once the peer has closed the connection, which ends the
                    // thread.
                    if (len == 0)//当套接字通信啊结束时
                    {//退出死循环
                        break;
                    }
                    //处理事件
                    bufferReceived = new byte[len]; //正式数据包 byte[1024]空间太大。根据实际长度建数据包。
                    // Every packet replaces the previous one, so SendReceiveData only ever sees
                    // the latest packet.
                    Array.Copy(packet, bufferReceived, len);

                    ReceiveOK = true;
                }
            }
            catch (SocketException e) {
                string error = e.Message;
            }
        }

        /// <summary>
        /// 发送并接收数据
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="bufReceive"></param>
        /// <returns></returns>
        public bool SendReceiveData(byte[] buf, ref byte[] bufReceive)
        {
            // The counter advances before framing. The reply must echo this exact number in its
            // first two bytes.
            modbusCounter++;
            try
            {
                // Builds the Modbus TCP header in front of buf minus its last two bytes. Bytes 0-1
                // hold the transaction number, bytes 2-3 stay zero and bytes 4-5 hold the copied
                // length. For a 10-byte buf, 8 bytes are copied to offset 6, giving a 14-byte
                // frame with length field 0x0008. A buf shorter than 2 bytes makes Array.Copy
                // throw, and the method returns false.
                byte[] pktSend = new byte[buf.Length + 4];
                int len = buf.Length - 2;  //可变长度。
                Array.Copy(buf, 0, pktSend, 6, len);
                pktSend[0] = (byte)(modbusCounter >> 8);
                pktSend[1] = (byte)modbusCounter;
                pktSend[4] = (byte)(len >> 8);
                pktSend[5] = (byte)len;

                // The flag is cleared before sending so that only a packet received after this
                // point ends the wait.
                ReceiveOK = false;
                mClientSocket.Send(pktSend);

                Stopwatch watch = Stopwatch.StartNew();
                // Polls every millisecond until the receive thread sets the flag or ReadTimeout
                // elapses.
                while (!ReceiveOK && watch.ElapsedMilliseconds < ReadTimeout)
                {
                    Thread.Sleep(1);
                } 

                if (ReceiveOK)
                {
                    int hm = (bufferReceived[4] << 8) + bufferReceived[5];
                    // The caller must pre-size bufReceive: its length minus 2 has to equal the
                    // reply's length field, or the reply is rejected.
                    if (hm != (bufReceive.Length - 2))
                        return false;
                    if (modbusCounter != ((bufferReceived[0] << 8) + bufferReceived[1]))
                        return false;
                    // The caller receives the whole received frame, header included, not a copy
                    // placed into its own array.
                    bufReceive = bufferReceived;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ClientSocketClass()
        {
            modbusCounter = 0;
            ReceiveOK = false;
            bufferReceived = null;
        }
        static ClientSocketClass()
        {
            ReadTimeout = 1000;
            DebugWatch = new Stopwatch();
        }
    }
}
