using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using Newtonsoft.Json.Linq;
using PlcFirmwareUpdate;
using Xunit;

namespace LorsaTix.Tests
{
    // The cloud server's reply read as the program reads it: RemoteLogin.POST to the server named in PLCSet.ini
    // [Common] wifi_Station (here an HttpListener on 127.0.0.1), the reply into JsonObject, its data into the file list.
    public class CloudReplyTests : IDisposable
    {
        readonly HttpListener server = new HttpListener();
        readonly string oldStation, url;
        string body, reply;

        public CloudReplyTests()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            server.Prefixes.Add(url);
            server.Start();
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext c;
                    try { c = server.GetContext(); } catch { return; }
                    using (var r = new StreamReader(c.Request.InputStream)) body = c.Request.Url.AbsolutePath + "?" + r.ReadToEnd();
                    byte[] b = Encoding.UTF8.GetBytes(reply);
                    c.Response.ContentLength64 = b.Length;
                    c.Response.OutputStream.Write(b, 0, b.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
            oldStation = AppHelper.ServerIni.ReadLangStrValue("Common", "wifi_Station");
            AppHelper.ServerIni.WriteValue("Common", "wifi_Station", url);
            ForgetStation();
        }

        public void Dispose()
        {
            AppHelper.ServerIni.WriteValue("Common", "wifi_Station", oldStation);
            ForgetStation();
            server.Close();
        }

        // AppHelper.GetMqttUser reads wifi_Station once: forget it, so that the program reads the address set here
        static void ForgetStation()
        {
            typeof(AppHelper).GetField("mqttUser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "");
        }

        // A login posts its requests one after another (login, device list, a file search per category); each
        // gets its reply only when the one before has freed its connection.
        [Fact]
        public void RequestsOneAfterAnotherEachGetTheirReply()
        {
            reply = "{\"code\":1,\"msg\":\"ok\",\"data\":[]}";
            for (int i = 0; i < 3; i++)
                Assert.Equal(reply, RemoteLogin.POST(url + "api/file/search", new Dictionary<string, string> { { "token", "T0K" } }));
        }

        // The update check asks for the files of a name with the session's token and reads their list.
        [Fact]
        public void FileListReplyIsReadIntoFileInfos()
        {
            reply = "{\"code\":1,\"msg\":\"ok\",\"data\":[{\"id\":\"7\",\"name\":\"E506 1.2.3 2025 full\",\"type\":\"rar\","
                + "\"size\":\"1024\",\"path\":\"files/e506.rar\"},{\"id\":\"8\",\"name\":\"E402SE\",\"size\":\"9\"}]}";
            FirmwareUpdater.SessionToken = new datatoken { token = "T0K", mobile = "" };
            RemoteFileClass files = null;

            Assert.True(FirmwareUpdater.QueryRemoteFiles("E506", ref files));

            Assert.Contains("token=T0K", body);
            Assert.Contains("p2=E506", body);
            Assert.Equal(2, files.FileInfoClassList.Length);
            var f = files.FileInfoClassList[0];
            Assert.Equal(("7", "E506 1.2.3 2025 full", "rar", "1024", "files/e506.rar"), (f.id, f.name, f.type, f.size, f.path));
            Assert.Equal(("E402SE", null), (files.FileInfoClassList[1].name, files.FileInfoClassList[1].path));
        }

        // A login whose password holds the form's own marks (&, =, +): the server reads the password whole.
        [Fact]
        public void PasswordWithFormMarksArrivesWhole()
        {
            reply = "{\"code\":0,\"msg\":\"wrong user or password\",\"data\":null}";
            RemoteLogin.POST(url + "api/login", new Dictionary<string, string> { { "user", "ann" }, { "password", "a&b=c+d" } });
            var form = body.Substring(body.IndexOf('?') + 1).Split('&').Select(p => p.Split('='))
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
            Assert.Equal("a&b=c+d", form["password"]);
        }

        // A reply with an error code and no data (an expired token) gives no file list and drops the session's token,
        // so that the next check logs in again
        [Fact]
        public void ErrorReplyGivesNoFileListAndDropsTheToken()
        {
            reply = "{\"code\":0,\"msg\":\"token expired\",\"data\":null}";
            FirmwareUpdater.SessionToken = new datatoken { token = "OLD", mobile = "" };
            RemoteFileClass files = null;

            Assert.False(FirmwareUpdater.QueryRemoteFiles("E506", ref files));

            Assert.Contains("token=OLD", body);
            Assert.Null(files);
            Assert.Null(FirmwareUpdater.SessionToken);
        }

        // A register read from a cloud PLC (Modbus over MqttClientHub.Link, set as ConnectRemotePLC_Click sets it) while
        // other messages come on the link. The broker in the test answers each frame with a remote-assistance
        // acknowledgement from another number, then the PLC's reply: cut short the first time, whole the second.
        [Fact]
        public void CloudReadTakesNeitherForeignNorShortReply()
        {
            var broker = new TcpListener(IPAddress.Loopback, 0);
            broker.Start();
            new Thread(() =>
            {
                using (var c = broker.AcceptTcpClient())
                {
                    var s = c.GetStream();
                    for (int frames = 0; ; )
                    {
                        int type = s.ReadByte(), len = 0;
                        if (type < 0) return;
                        for (int shift = 0, b = 0x80; (b & 0x80) != 0; shift += 7) len |= ((b = s.ReadByte()) & 0x7F) << shift;
                        var p = new byte[len];
                        for (int n = 0; n < len; ) n += s.Read(p, n, len - n);
                        if (type == 0x10) s.Write(new byte[] { 0x20, 2, 0, 0 }, 0, 4);
                        if (type >> 4 != 3) continue;
                        int t = p[0] << 8 | p[1];
                        var m = JObject.Parse(Encoding.UTF8.GetString(p, 2 + t, len - 2 - t));
                        byte[] q = Convert.FromBase64String((string)m["data"]), r = { q[0], q[1], 2, 0x12, 0x34, 0, 0 };
                        Modbus.CRC16(r, 5, out r[6], out r[5]);
                        Publish(s, (string)m["from"], "13900000000", "0x0004", new byte[0]);
                        Publish(s, (string)m["from"], "SN1", "0x0000", frames++ == 0 ? r.Take(4).ToArray() : r);
                    }
                }
            }) { IsBackground = true }.Start();
            Modbus.CommMode = CommModeEnum.Mqtt;
            var plc = Station.Alone("CloudPLC");
            try
            {
                MqttClientHub.Link.CurrentToken = "T0K";
                Assert.True(MqttClientHub.Link.Connect("127.0.0.1", ((IPEndPoint)broker.LocalEndpoint).Port, "test", "", "", true));
                MqttClientHub.Link.PhoneNumber = "SN1";
                short v;
                Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCReg(0, out v));
                Assert.Equal(0x1234, v);
            }
            finally
            {
                MqttClientHub.Link.Disconnect();
                Modbus.CommMode = CommModeEnum.Com;
                plc.ClosePLC();
                broker.Stop();
            }
        }

        static void Publish(Stream s, string topic, string from, string cmd, byte[] data)
        {
            var body = new List<byte> { (byte)(topic.Length >> 8), (byte)topic.Length };
            body.AddRange(Encoding.UTF8.GetBytes(topic));
            body.AddRange(Encoding.UTF8.GetBytes(new JObject { ["from"] = from, ["cmd"] = cmd, ["data"] = Convert.ToBase64String(data) }.ToString()));
            var packet = new List<byte> { 0x30 };
            for (int n = body.Count; n > 0 || packet.Count == 1; n >>= 7) packet.Add((byte)((n & 0x7F) | (n > 0x7F ? 0x80 : 0)));
            packet.AddRange(body);
            s.Write(packet.ToArray(), 0, packet.Count);
        }

        // The login settings (RemoteLogin.UserStruct, a binary file of the settings folder) read back; a file that holds
        // a type other than the program's own is not read
        [Fact]
        public void LoginSettingsReadBackButNoOtherType()
        {
            string path = AppHelper.SettingsFolder + Resources2.ActivationGuard.GetProtectedString(47900);
            try
            {
                Assert.Equal(ErrCodeEnum.OK, new RemoteLogin.UserStruct { Name = "ann", AutoLogin = true }.WriteToFile(path, true));
                var back = new RemoteLogin.UserStruct();
                Assert.Equal(ErrCodeEnum.OK, back.ReadFile(true));
                Assert.Equal(("ann", true), (back.Name, back.AutoLogin));

                Assert.True(AppHelper.SerializeBinaryFile(new System.Collections.ArrayList { "ann" }, path));
                Assert.Equal(ErrCodeEnum.SavePLCInfo, back.ReadFile(true));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
