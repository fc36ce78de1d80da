using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Communication.TCP;
using ELSAREL.LorsaTix.PLCforms;
using Xunit;

namespace LorsaTix.Tests
{
    // The link to the PLC through PLCComms, as the program calls it, against the stand-in PLC (stubs/PlcSim) on a free
    // TCP port of 127.0.0.1; the link set the way TCPForm does it (Modbus.LocalCommMode = TCP, TCPForm.ClientSocket).
    public class PLCCommsTests : IDisposable
    {
        readonly Process sim;
        readonly PLC plc;

        public PLCCommsTests()
        {
            string dir = Path.GetDirectoryName(typeof(PLCCommsTests).Assembly.Location);
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            sim = Process.Start(new ProcessStartInfo(Path.Combine(dir, "plcsim"),
                "--tcp " + port + " --model HX3U-32MT --catalog \"" + Path.Combine(dir, "PLCToCpp", "usr", "PLCBlock.cpp") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            while (!sim.StandardOutput.ReadLine().Contains("TCP 127.0.0.1:")) { }
            sim.BeginErrorReadLine();

            Modbus.CommMode = CommModeEnum.Com;
            Modbus.LocalCommMode = CommModeEnum.TCP;
            Assert.True(TCPForm.ClientSocket.Conn("127.0.0.1", port));
            PLCProject.Config.InitConfigStruct();                   // as the program starts (Bootstrap.Main, InitPLCProject)
            MultiLanguage.SetNationFromRegedit();
            RegInfo.InitRegInfo();
            plc = new PLC("TCP.PLC_T0");
        }

        public void Dispose()
        {
            TCPForm.ClientSocket.SocketClose();
            sim.Kill();
            sim.WaitForExit();
        }

        // TCPForm.ReadMessage: the connection check reads the identity block and the model from it.
        [Fact]
        public void CheckPLCReadsModelOfDevice()
        {
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.CheckPLC(false, false));
            Assert.Equal(2, plc.VerInfo.FWInfo.CurFWModelNo);
            Assert.Equal(1, plc.VerInfo.FWInfo.CurFWSerialNo);
            Assert.Equal(2, plc.VerInfo.FWInfo.CurSysFWVerNo);
            Assert.Contains("HX3U-32MT", plc.VerInfo.FWInfo.CurFWVerMes);
        }
    }
}
