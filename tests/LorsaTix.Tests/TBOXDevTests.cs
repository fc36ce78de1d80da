using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using Xunit;

namespace LorsaTix.Tests
{
    // A TBOX's parameter table written as TBOXDev.WriteParamTblToDevice writes it: the table read first, then the
    // device's status, then the table written back in parts; over UDP to a device in the test that notes each request.
    public class TBOXDevTests
    {
        // The device answers the table reads but not the status read: nothing is written, and the status read's
        // error is what the write returns
        [Fact]
        public void FailedStatusReadWritesNothing()
        {
            var requests = new List<byte>();
            using (var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            IPEndPoint from = null;
                            byte[] q = device.Receive(ref from);
                            lock (requests) requests.Add(q[8]);
                            if (q[8] != 0x02) continue;
                            var a = new byte[11 + q[11]];
                            Array.Copy(q, a, 7);
                            a[7] = 0x43; a[8] = 0x82; a[9] = (byte)IPDeviceBase.DeviceTypeEnum.TBox_Slave;
                            device.Send(a, a.Length, from);
                        }
                    }
                    catch (SocketException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
                var tbox = new TBOXDev();
                tbox.UDP.UDP.Client.ReceiveTimeout = 200;     // the link waits 5 s for each of its 3 tries

                Assert.Equal(ErrCodeEnum.UDPTimeout, tbox.WriteParamTblToDevice((IPEndPoint)device.Client.LocalEndPoint, IPDeviceBase.DeviceTypeEnum.TBox_Slave));
                lock (requests)
                {
                    Assert.Contains((byte)0x04, requests);
                    Assert.DoesNotContain((byte)0x03, requests);
                }
            }
        }
    }
}
