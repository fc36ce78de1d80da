/*
 * Keeps one process-wide MQTT link that sends JSON-wrapped commands and, for requests, blocks
 * until a matching reply arrives. Connect sets the server and subscribed topic and opens the
 * client. Publish builds each message, and Request adds a single shared wait slot (waitTopic,
 * waitCmd, reply, replyEvent) that OnMessage fills from the client's receive callback.
 * ConnectState and LastStatus are updated from incoming messages and from the Closed event.
 */
using System;
using System.Text;
using System.Threading;
using App.Logging;
using MqttLite;
using Newtonsoft.Json.Linq;

namespace ELSAREL.LorsaTix
{
    /// <summary>
    /// 云端 MQTT 链接：云端PLC的 Modbus 帧和远程协助都经过它
    /// </summary>
    public static class MqttClientHub
    {
        /// <summary>
        /// Single shared link used by all callers.
        /// </summary>
        public static MqttLink Link = new MqttLink();
    }

    /// <summary>
    /// 云端链接，MQTT 报文由 MqttLite.MqttClient（stubs/Mqtt）收发。
    /// 发出的消息发往主题 PhoneNumber（云端PLC的SN或远程协助对方），订阅主题 CurrentToken（登录令牌、手机号）。
    /// 消息体为 JSON：{"type":MessageType,"token":令牌,"from":CurrentToken,"cmd":命令,"data":Base64数据}。
    /// 命令：0x0000 Modbus帧，0x0003/0x0004 请求短信/微信远程协助，0x4444 断开，SetMqttIP 的命令号按 0x%04X 写。
    /// 请求（myMqttR、SetMqttIP）以下一条来自所发主题、命令相同的消息为应答；其余收到的消息：0x4444 为对方断开（ConnectState=2），其它为对方已连上（ConnectState=1）。
    /// 服务器主机取自 PLCSet.ini [Common] wifi_Station（AppHelper.GetMqttUser）。
    /// </summary>
    public class MqttLink
    {
        /// <summary>
        /// The standard port for MQTT over TLS.
        /// </summary>
        private const int Port = 8883;
        /// <summary>
        /// Milliseconds a request waits for its reply.
        /// </summary>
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
        private readonly MqttClient link = new MqttClient();
        private readonly object requestLock = new object();
        /// <summary>
        /// Signaled by OnMessage when a reply matching waitTopic and waitCmd arrives; Request
        /// blocks on it.
        /// </summary>
        private readonly AutoResetEvent replyEvent = new AutoResetEvent(false);
        private bool waitReply;
        private string waitTopic, waitCmd;
        private byte[] reply;

        public MqttLink()
        {
            link.Received += OnPublish;
            link.Closed += OnClosed;
        }

        public bool IsSocketOpen
        {
            get { return link.IsConnected; }
        }

        /// <summary>
        /// 登录后连接：订阅 token，服务器为 server，null 时取设置中的服务器
        /// </summary>
        public bool Connect(string token, string server)
        {
            // Server and topic are updated even when already connected, in which case no new
            // connection is made.
            SetMqttServerInfo(token, server);
            if (link.IsConnected)
                return true;
            // A fresh random client id each time, with an empty user name and password.
            return Connect(serverHost, Port, Guid.NewGuid().ToString(), "", "", true);
        }

        /// <summary>
        /// 连接服务器并订阅 CurrentToken；连不上时返回 false，LastStatus 说明原因
        /// </summary>
        public bool Connect(string host, int port, string clientId, string user, string password, bool cleanSession)
        {
            if (!link.Connect(host, port, clientId, user, password, cleanSession))
            {
                LastStatus = "连接失败: " + link.Status;
                AppHelper.ErrorLog.AppendLine("MqttClientHub: " + LastStatus);
                return false;
            }
            // Without a token nothing is subscribed, so no messages come in until
            // SetMqttServerInfo supplies one.
            if (!string.IsNullOrEmpty(CurrentToken))
                link.Subscribe(CurrentToken);
            LastStatus = "已连接";
            return true;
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
            // A null server takes the host from the configured URL; if that is not an absolute
            // URI, the previous host is kept.
            if (server != null)
                serverHost = server;
            else if (Uri.TryCreate(AppHelper.GetMqttUser(), UriKind.Absolute, out uri))
                serverHost = uri.Host;
            CurrentToken = token;
            if (link.IsConnected && !string.IsNullOrEmpty(token))
                link.Subscribe(token);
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
            // cmd is written as four hex digits, e.g. 5 becomes "0x0005".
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
            if (!link.IsConnected || string.IsNullOrEmpty(topic))
                return;
            link.Unsubscribe(topic);
        }

        public void Disconnect()
        {
            link.Disconnect();
        }

        private bool Request(string topic, string cmd, byte[] data, string token, int messageType, ref byte[] rec)
        {
            // Fails at once, leaving rec unchanged, when not connected.
            if (!link.IsConnected)
                return false;
            // Serializes requests, since there is only one wait slot for the reply.
            lock (requestLock)
            {
                // Clears any stale signal; the wait fields are set before publishing so that a
                // fast reply is already matched.
                replyEvent.Reset();
                waitTopic = topic;
                waitCmd = cmd;
                waitReply = true;
                if (!Publish(topic, cmd, data, token, messageType) || !replyEvent.WaitOne(ReplyTimeout))
                {
                    // After a timeout the slot is closed, so a late reply is handled as an
                    // ordinary message.
                    waitReply = false;
                    return false;
                }
                // rec gets the reply's decoded data, which is empty when the reply had no data
                // field.
                rec = reply;
                return true;
            }
        }

        private bool Publish(string topic, string cmd, byte[] data, string token, int messageType)
        {
            JObject message = new JObject();
            message["type"] = messageType;
            message["token"] = token;
            message["from"] = CurrentToken;
            message["cmd"] = cmd;
            message["data"] = Convert.ToBase64String(data);
            // Compact JSON encoded as UTF-8; data goes as Base64 so any bytes survive.
            byte[] payload = Encoding.UTF8.GetBytes(message.ToString(Newtonsoft.Json.Formatting.None));
            return link.Publish(topic, payload);
        }

        private void OnClosed()
        {
            // A dropped connection counts as a disconnect only when IsConnected is set.
            if (IsConnected)
                ConnectState = 2;
        }

        private void OnPublish(string topic, byte[] payload)
        {
            try
            {
                // Any parse or decode error is logged and the message dropped, so a bad payload
                // cannot escape into the client's receive path.
                OnMessage(payload);
            }
            catch (Exception ex)
            {
                AppHelper.ErrorLog.AppendLine("MqttClientHub: message ignored: " + ex.Message);
            }
        }

        private void OnMessage(byte[] payload)
        {
            JObject message = JObject.Parse(Encoding.UTF8.GetString(payload));
            string cmd = (string)message["cmd"];
            byte[] data = Convert.FromBase64String((string)message["data"] ?? "");
            // A reply must match both the command and the sender topic of the pending request.
            if (waitReply && cmd == waitCmd && (string)message["from"] == waitTopic)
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
    }
}
