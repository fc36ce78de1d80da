// Stand-in for an MQTT client library (such as MQTTnet, whose served versions do not load on net48), for the cloud
// link of LorsaTix (src/MqttClientHub.cs). Only what it calls: MQTT 3.1.1 over TCP, QoS 0, no keep-alive:
// CONNECT (and its CONNACK), SUBSCRIBE, UNSUBSCRIBE, PUBLISH, DISCONNECT, and a receive loop that hands each
// received PUBLISH (topic, payload) to Received and reports a link closed by the other side through Closed.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MqttLite
{
    public class MqttClient
    {
        private const int ConnectTimeout = 3000;

        /// <summary>
        /// A received PUBLISH: topic, payload (called on the receive thread)
        /// </summary>
        public event Action<string, byte[]> Received;

        /// <summary>
        /// The link was closed by the other side or broke (not after Disconnect); raised before the client closes
        /// </summary>
        public event Action Closed;

        /// <summary>
        /// Why the last Connect failed
        /// </summary>
        public string Status = "";

        private TcpClient client;
        private Stream stream;
        private bool socketOpen;
        private ushort packetId;
        private readonly object writeLock = new object();

        public bool IsConnected
        {
            get { return socketOpen; }
        }

        /// <summary>
        /// Connects to the broker; false when it does not answer or refuses, Status says why
        /// </summary>
        public bool Connect(string host, int port, string clientId, string user, string password, bool cleanSession)
        {
            Close();
            try
            {
                client = new TcpClient();
                IAsyncResult ar = client.BeginConnect(host, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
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
                // These two bytes set the keep-alive to 0, which turns MQTT keep-alive off. This
                // stub never sends PINGREQ, so a dead link shows only when a read or write fails.
                // Clients such as MQTTnet use a nonzero keep-alive by default and send pings.
                body.WriteByte(0);
                body.WriteByte(0);
                WriteString(body, clientId);
                if (!string.IsNullOrEmpty(user)) WriteString(body, user);
                if (!string.IsNullOrEmpty(password)) WriteString(body, password);
                Send(0x10, body.ToArray());

                stream.ReadTimeout = ConnectTimeout;
                byte type;
                byte[] ack = ReadPacket(stream, out type);
                if ((type >> 4) != 2 || ack.Length < 2 || ack[1] != 0)
                    throw new IOException("CONNACK " + (ack.Length < 2 ? "-" : ack[1].ToString()));
                stream.ReadTimeout = Timeout.Infinite;
                socketOpen = true;
                Thread thread = new Thread(ReceiveLoop);
                thread.IsBackground = true;
                thread.Start(stream);
                Status = "";
                return true;
            }
            catch (Exception ex)
            {
                Close();
                Status = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Subscribe and Unsubscribe return without waiting for SUBACK or UNSUBACK and report no
        /// result, unlike MQTTnet, whose calls wait for the broker's answer. Subscribe always asks
        /// for QoS 0. The broker's answer later reaches ReceiveLoop, which drops every packet that
        /// is not a PUBLISH.
        /// </summary>
        public void Subscribe(string topic)
        {
            MemoryStream body = new MemoryStream();
            WritePacketId(body);
            WriteString(body, topic);
            body.WriteByte(0);
            Send(0x82, body.ToArray());
        }

        public void Unsubscribe(string topic)
        {
            MemoryStream body = new MemoryStream();
            WritePacketId(body);
            WriteString(body, topic);
            Send(0xA2, body.ToArray());
        }

        /// <summary>
        /// PUBLISH at QoS 0; false when not connected, the topic is empty (a broker drops the link for it) or the write fails
        /// </summary>
        public bool Publish(string topic, byte[] payload)
        {
            if (!socketOpen || topic.Length == 0)
                return false;
            MemoryStream body = new MemoryStream();
            WriteString(body, topic);
            body.Write(payload, 0, payload.Length);
            return Send(0x30, body.ToArray());
        }

        public void Disconnect()
        {
            if (socketOpen)
                Send(0xE0, new byte[0]);
            Close();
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
                        if (Closed != null)
                            Closed();
                        Close();
                    }
                    return;
                }
                if ((type >> 4) == 3 && Received != null)
                {
                    int length = (packet[0] << 8) | packet[1];
                    string topic = Encoding.UTF8.GetString(packet, 2, length);
                    int index = 2 + length;
                    if (((type >> 1) & 3) != 0)
                        index += 2;
                    byte[] payload = new byte[packet.Length - index];
                    Array.Copy(packet, index, payload, 0, payload.Length);
                    Received(topic, payload);
                }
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
