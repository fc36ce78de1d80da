using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Communication;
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
        }

        public void Dispose()
        {
            AppHelper.ServerIni.WriteValue("Common", "wifi_Station", oldStation);
            server.Close();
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
    }
}
