/*
 * Each test starts a loopback server with Serve on a background thread, connects a new
 * ClientSocketClass to the port it returns, and checks what the server received or what the link
 * reports. The server sends back whatever the test's answer function builds from each request. The
 * first test's lambda copies the request into the local seen, which the test reads after
 * SocketClose.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ELSAREL.LorsaTix.Communication.TCP;
using Xunit;

namespace LorsaTix.Tests
{
    // The TCP link to the PLC: a Modbus RTU frame (with its two CRC bytes) goes out behind an MBAP header
    // and the answer comes back when its length and transaction number match.
    public class ClientSocketTests
    {
        /// <summary>
        /// Port 0 lets the system choose a free port. The thread takes one client only and answers
        /// each Read as if it held one whole request. It stops the listener once the client closes
        /// and Read returns 0.
        /// </summary>
        static int Serve(Func<byte[], byte[]> answer)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var buf = new byte[260];
                    int n;
                    while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                    {
                        var request = new byte[n];
                        Array.Copy(buf, request, n);
                        var reply = answer(request);
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        // Reads two holding registers: the answer keeps the transaction number and says its own length.
        static byte[] ReadRegsAnswer(byte[] req, int transactionShift)
        {
            // The transaction number is big-endian in the first two request bytes. A request with
            // 0x0001 and a shift of 1 gets 0x0002 back.
            int tid = ((req[0] << 8) | req[1]) + transactionShift;
            // MBAP length 7 counts the unit byte echoed from req[6], function 3, byte count 4 and
            // the four data bytes.
            return new byte[] { (byte)(tid >> 8), (byte)tid, 0, 0, 0, 7, req[6], 3, 4, 0x12, 0x34, 0x56, 0x78 };
        }

        [Fact]
        public void ReadsRegistersThroughMbapFrame()
        {
            byte[] seen = null;
            int port = Serve(r => { seen = r; return ReadRegsAnswer(r, 0); });
            var link = new ClientSocketClass();
            Assert.True(link.Conn("127.0.0.1", port));

            byte[] rtu = { 1, 3, 0x10, 0x00, 0, 2, 0xC5, 0xCB };
            byte[] answer = new byte[9];  // RTU answer: 1 3 4 d d d d crc crc
            Assert.True(link.SendReceiveData(rtu, ref answer));
            link.SocketClose();

            // The server sees the MBAP header (transaction 1, protocol 0, length 6) and then the
            // RTU frame with its two CRC bytes left off.
            Assert.Equal(new byte[] { 0, 1, 0, 0, 0, 6, 1, 3, 0x10, 0x00, 0, 2 }, seen);
            // Indexes 9 to 12 lie past the 9-byte array the test passed in, so SendReceiveData has
            // given back a new array holding the whole TCP reply.
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, new[] { answer[9], answer[10], answer[11], answer[12] });
        }

        [Fact]
        public void RefusesAnswerOfAnotherTransaction()
        {
            int port = Serve(r => ReadRegsAnswer(r, 1));
            var link = new ClientSocketClass();
            Assert.True(link.Conn("127.0.0.1", port));
            byte[] answer = new byte[9];
            // With a shift of 1, a request numbered 1 gets an answer numbered 2, and the link must
            // return false.
            Assert.False(link.SendReceiveData(new byte[] { 1, 3, 0x10, 0x00, 0, 2, 0xC5, 0xCB }, ref answer));
            link.SocketClose();
        }

        [Fact]
        public void ConnectFailsWhenNothingListens()
        {
            // The listener is opened and then stopped only to find a port with nothing listening.
            // Conn must return false for it, not throw.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.False(new ClientSocketClass().Conn("127.0.0.1", port));
        }
    }
}
