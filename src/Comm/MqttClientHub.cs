using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using App.Logging;
using Newtonsoft.Json.Linq;

namespace ELSAREL.LorsaTix
{
    /// <summary>
    /// 云端 MQTT 链接：云端PLC的 Modbus 帧和远程协助都经过它
    /// </summary>
    public static class MqttClientHub
    {
        public static MqttLink Link = new MqttLink();
    }

    /// <summary>
    /// MQTT 3.1.1 客户端（TCP，QoS 0，不发心跳）。
    /// 发出的消息发往主题 PhoneNumber（云端PLC的SN或远程协助对方），订阅主题 CurrentToken（登录令牌、手机号）。
    /// 消息体为 JSON：{"type":MessageType,"token":令牌,"from":CurrentToken,"cmd":命令,"data":Base64数据}。
    /// 命令：0x0000 Modbus帧，0x0003/0x0004 请求短信/微信远程协助，0x4444 断开，SetMqttIP 的命令号按 0x%04X 写。
    /// 请求（myMqttR、SetMqttIP）以下一条收到的消息为应答；其余收到的消息：0x4444 为对方断开（ConnectState=2），其它为对方已连上（ConnectState=1）。
    /// 服务器主机取自 PLCSet.ini [Common] wifi_Station（AppHelper.GetMqttUser）。
    /// </summary>
    public class MqttLink
    {
        private const int Port = 8883;
        private const int ReplyTimeout = 3000;
        private const string FrameCmd = "0x0000";
        private const string DisconnectCmd = "0x4444";

        public bool IsConnected;
        public string PhoneNumber = "";
        public string CurrentToken = "";
        public string Token2 = "";
        public string LastStatus = "";
        public int ConnectState;
        public int MessageType;
        /// <summary>
        /// 是否允许扫描（轮询）云端PLC，MyScanPLC 设置
        /// </summary>
        public bool ScanPLC = true;

        private string serverHost = "";
        private TcpClient client;
        private Stream stream;
        private bool socketOpen;
        private ushort packetId;
        private readonly object writeLock = new object();
        private readonly object requestLock = new object();
        private readonly AutoResetEvent replyEvent = new AutoResetEvent(false);
        private bool waitReply;
        private byte[] reply;

        public bool IsSocketOpen
        {
            get { return socketOpen; }
        }

        /// <summary>
        /// 登录后连接：订阅 token，服务器为 server，null 时取设置中的服务器
        /// </summary>
        public bool Connect(string token, string server)
        {
            SetMqttServerInfo(token, server);
            if (socketOpen)
                return true;
            return Connect(serverHost, Port, Guid.NewGuid().ToString(), "", "", true);
        }

        /// <summary>
        /// 连接服务器并订阅 CurrentToken；连不上时返回 false，LastStatus 说明原因
        /// </summary>
        public bool Connect(string host, int port, string clientId, string user, string password, bool cleanSession)
        {
            Close();
            try
            {
                client = new TcpClient();
                IAsyncResult ar = client.BeginConnect(host, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(ReplyTimeout))
                    throw new IOException(host + ":" + port + " no answer");
                client.EndConnect(ar);
                stream = client.GetStream();

                MemoryStream body = new MemoryStream();
                WriteString(body, "MQTT");
                body.WriteByte(4);
                byte flags = (byte)(cleanSession ? 0x02 : 0);
                if (!string.IsNullOrEmpty(user)) flags |= 0x80;
                if (!string.IsNullOrEmpty(password)) flags |= 0x40;
                body.WriteByte(flags);
                body.WriteByte(0);
                body.WriteByte(0);
                WriteString(body, clientId);
                if (!string.IsNullOrEmpty(user)) WriteString(body, user);
                if (!string.IsNullOrEmpty(password)) WriteString(body, password);
                Send(0x10, body.ToArray());

                stream.ReadTimeout = ReplyTimeout;
                byte type;
                byte[] ack = ReadPacket(stream, out type);
                if ((type >> 4) != 2 || ack.Length < 2 || ack[1] != 0)
                    throw new IOException("CONNACK " + (ack.Length < 2 ? "-" : ack[1].ToString()));
                stream.ReadTimeout = Timeout.Infinite;
                socketOpen = true;
                Thread thread = new Thread(ReceiveLoop);
                thread.IsBackground = true;
                thread.Start(stream);
                if (!string.IsNullOrEmpty(CurrentToken))
                    Subscribe(CurrentToken);
                LastStatus = "已连接";
                return true;
            }
            catch (Exception ex)
            {
                Close();
                LastStatus = "连接失败: " + ex.Message;
                AppHelper.ErrorLog.AppendLine("MqttClientHub: " + LastStatus);
                return false;
            }
        }

        /// <summary>
        /// 远程协助：连接后请求对方协助（短信或微信）
        /// </summary>
        public void MqttConnect(string host, int port, string clientId, string user, string password, bool bMobile)
        {
            if (Connect(host, port, clientId, user, password, true))
                SendMqttEMail(bMobile);
        }

        /// <summary>
        /// 设置订阅主题（令牌或手机号）和服务器；已连接时立即订阅
        /// </summary>
        public void SetMqttServerInfo(string token, string server)
        {
            Uri uri;
            if (server != null)
                serverHost = server;
            else if (Uri.TryCreate(AppHelper.GetMqttUser(), UriKind.Absolute, out uri))
                serverHost = uri.Host;
            CurrentToken = token;
            if (socketOpen && !string.IsNullOrEmpty(token))
                Subscribe(token);
        }

        public void SetPhoneNumber(string phoneNumber)
        {
            PhoneNumber = phoneNumber;
        }

        public void MyScanPLC(bool scan)
        {
            ScanPLC = scan;
        }

        /// <summary>
        /// 请求远程协助：bMobile 为 true 短信，否则微信
        /// </summary>
        public void SendMqttEMail(bool bMobile)
        {
            Publish(PhoneNumber, bMobile ? "0x0003" : "0x0004", new byte[0], Token2, MessageType);
        }

        /// <summary>
        /// 发一条命令给对方，不等应答
        /// </summary>
        public void ChangeMqttIP(string cmd, byte[] data)
        {
            Publish(PhoneNumber, cmd, data, Token2, MessageType);
        }

        /// <summary>
        /// 发一条命令给 phoneNumber 并等应答，应答数据放入 rec
        /// </summary>
        public bool SetMqttIP(int cmd, byte[] data, ref byte[] rec, string token, string phoneNumber, int messageType)
        {
            return Request(phoneNumber, "0x" + cmd.ToString("X4"), data, token, messageType, ref rec);
        }

        /// <summary>
        /// 发一个 Modbus 帧给云端PLC（PhoneNumber）并等应答帧
        /// </summary>
        public bool myMqttR(byte[] request, ref byte[] response)
        {
            return Request(PhoneNumber, FrameCmd, request, Token2, MessageType, ref response);
        }

        public void Unsubscribe(string topic)
        {
            if (!socketOpen || string.IsNullOrEmpty(topic))
                return;
            MemoryStream body = new MemoryStream();
            WritePacketId(body);
            WriteString(body, topic);
            Send(0xA2, body.ToArray());
        }

        public void Disconnect()
        {
            if (socketOpen)
                Send(0xE0, new byte[0]);
            Close();
        }

        private void Subscribe(string topic)
        {
            MemoryStream body = new MemoryStream();
            WritePacketId(body);
            WriteString(body, topic);
            body.WriteByte(0);
            Send(0x82, body.ToArray());
        }

        private bool Request(string topic, string cmd, byte[] data, string token, int messageType, ref byte[] rec)
        {
            if (!socketOpen)
                return false;
            lock (requestLock)
            {
                replyEvent.Reset();
                waitReply = true;
                if (!Publish(topic, cmd, data, token, messageType) || !replyEvent.WaitOne(ReplyTimeout))
                {
                    waitReply = false;
                    return false;
                }
                rec = reply;
                return true;
            }
        }

        private bool Publish(string topic, string cmd, byte[] data, string token, int messageType)
        {
            if (!socketOpen)
                return false;
            JObject message = new JObject();
            message["type"] = messageType;
            message["token"] = token;
            message["from"] = CurrentToken;
            message["cmd"] = cmd;
            message["data"] = Convert.ToBase64String(data);
            MemoryStream body = new MemoryStream();
            WriteString(body, topic);
            byte[] payload = Encoding.UTF8.GetBytes(message.ToString(Newtonsoft.Json.Formatting.None));
            body.Write(payload, 0, payload.Length);
            return Send(0x30, body.ToArray());
        }

        private void ReceiveLoop(object link)
        {
            Stream s = (Stream)link;
            while (stream == s)
            {
                byte type;
                byte[] packet;
                try
                {
                    packet = ReadPacket(s, out type);
                }
                catch (Exception)
                {
                    if (stream == s)
                    {
                        if (IsConnected)
                            ConnectState = 2;
                        Close();
                    }
                    return;
                }
                try
                {
                    if ((type >> 4) == 3)
                        OnPublish(type, packet);
                }
                catch (Exception ex)
                {
                    AppHelper.ErrorLog.AppendLine("MqttClientHub: message ignored: " + ex.Message);
                }
            }
        }

        private void OnPublish(byte type, byte[] packet)
        {
            int index = 2 + ((packet[0] << 8) | packet[1]);
            if (((type >> 1) & 3) != 0)
                index += 2;
            JObject message = JObject.Parse(Encoding.UTF8.GetString(packet, index, packet.Length - index));
            string cmd = (string)message["cmd"];
            byte[] data = Convert.FromBase64String((string)message["data"] ?? "");
            if (waitReply)
            {
                reply = data;
                waitReply = false;
                replyEvent.Set();
            }
            else if (cmd == DisconnectCmd)
            {
                ConnectState = 2;
                LastStatus = "已断开";
            }
            else
            {
                ConnectState = 1;
                LastStatus = "已连接";
            }
        }

        private bool Send(byte type, byte[] body)
        {
            MemoryStream packet = new MemoryStream();
            packet.WriteByte(type);
            int length = body.Length;
            do
            {
                byte b = (byte)(length % 128);
                length /= 128;
                packet.WriteByte(length > 0 ? (byte)(b | 0x80) : b);
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            try
            {
                lock (writeLock)
                    stream.Write(packet.ToArray(), 0, (int)packet.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static byte[] ReadPacket(Stream stream, out byte type)
        {
            int b = stream.ReadByte();
            if (b < 0)
                throw new IOException("closed");
            type = (byte)b;
            int length = 0;
            int shift = 0;
            do
            {
                b = stream.ReadByte();
                if (b < 0)
                    throw new IOException("closed");
                length |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            byte[] packet = new byte[length];
            for (int read = 0; read < length; )
            {
                int n = stream.Read(packet, read, length - read);
                if (n <= 0)
                    throw new IOException("closed");
                read += n;
            }
            return packet;
        }

        private void WritePacketId(MemoryStream body)
        {
            packetId = (ushort)(packetId % 0xFFFF + 1);
            body.WriteByte((byte)(packetId >> 8));
            body.WriteByte((byte)packetId);
        }

        private static void WriteString(MemoryStream body, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            body.WriteByte((byte)(bytes.Length >> 8));
            body.WriteByte((byte)bytes.Length);
            body.Write(bytes, 0, bytes.Length);
        }

        private void Close()
        {
            socketOpen = false;
            if (stream != null)
                stream.Close();
            if (client != null)
                client.Close();
            stream = null;
            client = null;
        }
    }
}
