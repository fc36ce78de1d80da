using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using Xunit;

namespace LorsaTix.Tests
{
    // The serial link as the user sets it in the COM-port dialog (Home > Link > Serial port), against the stand-in PLC's
    // pseudo-terminal under a /dev/ttyS name (the run needs LD_PRELOAD of stubs/PlcSim/libptyshim.so, as .ci/run sets).
    public class SerialLinkTests : IDisposable
    {
        readonly Process sim;
        readonly string link, portName;
        readonly int baudRate;
        readonly System.IO.Ports.Parity parity;

        public SerialLinkTests()
        {
            string dir = Path.GetDirectoryName(typeof(SerialLinkTests).Assembly.Location);
            // Binding port 0 and stopping again frees a port number for plcsim. The same number
            // names the tty, so separate runs get separate links.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            link = "/dev/ttyS" + port;
            PLCProject.Config.InitConfigStruct();                       // as the program starts (Bootstrap.Main)
            // The dialog writes the chosen port into Config, so the user's settings are kept here
            // and put back in Dispose.
            portName = PLCProject.Config.PortName;
            baudRate = PLCProject.Config.BaudRate;
            parity = PLCProject.Config.Parity;
            sim = Process.Start(new ProcessStartInfo(Path.Combine(dir, "plcsim"), "--tcp " + port + " --model HX3U-32MT --link " + link
                + " --catalog \"" + Path.Combine(dir, "PLCToCpp", "usr", "PLCBlock.cpp") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // This waits until plcsim reports its link. If plcsim exits first, ReadLine returns
            // null and the loop throws.
            while (!sim.StandardOutput.ReadLine().Contains("RTU ")) { }
            // Stderr is drained asynchronously so a full pipe cannot stall plcsim.
            sim.BeginErrorReadLine();
        }

        public void Dispose()
        {
            Modbus.LocalCommMode = CommModeEnum.TCP;
            PLCProject.Config.PortName = portName;                     // the user settings as they were
            PLCProject.Config.BaudRate = baudRate;
            PLCProject.Config.Parity = parity;
            if (!sim.HasExited) sim.Kill();
            sim.WaitForExit();
            File.Delete(link);
        }

        // The port chosen in the list connects; the button reading OK keeps it for the project, and the link then works.
        [Fact]
        public void PortChosenInDialogIsKept()
        {
            Modbus.CommMode = CommModeEnum.Com;
            PLC plc = Station.New();
            SetComPortForm form = SetComPortForm.GetInstance();
            // A WinForms timer ticks on the UI thread, inside the loop that ShowDialog runs.
            var timer = new Timer { Interval = 100 };
            int ticks = 0;
            form.Shown += (s, e) =>
            {
                ((ComboBox)form.Controls.Find("m_ComPortList", true)[0]).SelectedItem = link;
                timer.Tick += (t, a) =>
                {
                    // Up to 100 ticks of 100 ms, about 10 s, are spent waiting for the success
                    // text. After that OK is clicked anyway, so the dialog closes and the asserts
                    // report.
                    if (form.Controls.Find("label2", true)[0].Text != MultiLanguage.LangSetComPortForm.ConnectPLCSucc && ++ticks < 100)
                        return;
                    timer.Stop();
                    form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                };
                timer.Start();
            };
            form.ShowDialog();
            ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().SetGetPLCStatusTimerEnable(false);   // the status poll the dialog resumed

            Assert.Equal(link, PLCProject.Config.PortName);
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.CheckPLC(false, false));
            Assert.Equal(2, plc.VerInfo.FWInfo.CurFWModelNo);
        }
    }
}
