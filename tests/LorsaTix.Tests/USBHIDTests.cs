using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Communication.USB;
using ELSAREL.LorsaTix.PLCforms;
using Xunit;

namespace LorsaTix.Tests
{
    // The USB link against the stand-in PLC's HID device (plcsim --hid, found through LORSATIX_HID), set the way
    // SetUSBHIDForm does it: Modbus.LocalCommMode = USB, the first device of USBHID's list opened.
    public class USBHIDTests : IDisposable
    {
        readonly Process sim;
        readonly PLC plc;
        /// <summary>
        /// The process id in the file name keeps runs at the same time apart.
        /// </summary>
        readonly string hid = Path.Combine(Path.GetTempPath(), "lorsatix-test-hid-" + Process.GetCurrentProcess().Id);

        public USBHIDTests()
        {
            string dir = Path.GetDirectoryName(typeof(USBHIDTests).Assembly.Location);
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            sim = Process.Start(new ProcessStartInfo(Path.Combine(dir, "plcsim"), "--tcp " + port + " --hid " + hid
                + " --model HX3U-32MT --catalog \"" + Path.Combine(dir, "PLCToCpp", "usr", "PLCBlock.cpp") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // This waits until plcsim reports its HID device, so GetDeviceList can find it.
            while (!sim.StandardOutput.ReadLine().Contains("USB-HID")) { }
            sim.BeginErrorReadLine();
            // xUnit does not call Dispose when the constructor throws, so plcsim is killed here
            // instead.
            try
            {
                // The variable is set before GetDeviceList, which finds the device through it.
                Environment.SetEnvironmentVariable("LORSATIX_HID", hid);
                Modbus.CommMode = CommModeEnum.Com;
                Modbus.LocalCommMode = CommModeEnum.USB;
                var devices = USBHID._USBHID.GetDeviceList();
                Assert.Single(devices);
                Assert.True(USBHID._USBHID.OpenUSBHid(devices[0]));
                PLCProject.Config.InitConfigStruct();
                plc = Station.Alone("PLC1");
            }
            catch
            {
                sim.Kill();
                throw;
            }
        }

        public void Dispose()
        {
            // The device is closed before plcsim, which serves it, is killed.
            USBHID._USBHID.CloseDevice2();
            plc.ClosePLC();
            if (!sim.HasExited) sim.Kill();
            sim.WaitForExit();
            File.Delete(hid);
        }

        // The status poll (MainForm.PollPlcStatus) and the ladder monitor (RegMoni) read from their own threads at
        // the same time over the one device; each gets its own answer (X0 off, the PLC stopped: coil 0x6025 on).
        [Fact]
        public void StatusAndMonitorReadTogether()
        {
            int statusErrors = 0;
            // Errors are counted rather than asserted, since an assert thrown on this thread would
            // not be reported as this test's failure.
            var status = new Thread(() => { for (int i = 0; i < 30; i++) if (plc.Comms.GetPLCStatus() != ErrCodeEnum.OK) statusErrors++; });
            status.Start();
            for (int i = 0; i < 30; i++)
            {
                bool x0;
                // 0x4000 is read here as X0.
                Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCCoil(0x4000, out x0));
                Assert.False(x0);
            }
            // Join comes first, so all 30 status reads are counted.
            status.Join();
            Assert.Equal(0, statusErrors);
        }

        // A read that gets no report within ReadTimeout gives up; the requests after it still get their own answers.
        [Fact]
        public void ReadAfterTimeout()
        {
            // With no request sent, the read waits ReadTimeout and returns 0 bytes.
            Assert.Equal(0, USBHID._USBHID.Read(new byte[8], 8));
            for (int i = 0; i < 3; i++)
            {
                bool x0;
                Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCCoil(0x4000, out x0));
                Assert.False(x0);
            }
        }
    }
}
