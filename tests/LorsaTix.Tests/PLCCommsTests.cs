using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Communication.TCP;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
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
            try
            {
                Modbus.CommMode = CommModeEnum.Com;
                Modbus.LocalCommMode = CommModeEnum.TCP;
                Assert.True(TCPForm.ClientSocket.Conn("127.0.0.1", port));
                PLCProject.Config.InitConfigStruct();               // as the program starts (Bootstrap.Main)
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
            TCPForm.ClientSocket.SocketClose();
            plc.ClosePLC();
            if (!sim.HasExited) sim.Kill();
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

        // The identity block as GetPLCVerInfo hands it on (FormatDeviceId): under the NorreLor settings, the unset 0xFF
        // bytes of an old system version are cleared before the text is made, so that none shows as '?'
        [Fact]
        public void UnsetBytesOfTheIdentityBlockLeaveNoMarkInTheVersionText()
        {
            var version = typeof(AppHelper).GetField("plcVersion", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            version.SetValue(null, PLCVersionEnum.NorreLor);
            try
            {
                byte[] buf = { (byte)'1', 2, 3, (byte)'A', (byte)'B', 0xff, 0xff, 0xff, 0xff, 0, 0, 0, 0x17, 0x01, 0, 0, 0, 0, 0, 0, 0, 0, 100, 0 };
                Assert.Equal("V1.0203-A.B-Win", AppHelper.FormatDeviceId(buf, true));
            }
            finally
            {
                version.SetValue(null, PLCVersionEnum.None);
            }
        }

        // The monitor and the config pages: registers and coils written and read back; a block longer than one frame
        // (120 registers) goes in several frames, the 32-bit value low word first.
        [Fact]
        public void RegistersAndCoilsWrittenComeBack()
        {
            short[] d = new short[200];
            for (int i = 0; i < d.Length; i++) d[i] = (short)(i * 300 - 7);
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.WritePLCReg(100, d.Length, d));
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.WritePLCReg(400, 0x12345678));
            bool[] m = new bool[20];
            m[0] = m[9] = m[19] = true;
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.WritePLCCoil(10, m.Length, m));
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.WritePLCCoil(40, true));

            short[] back;
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCReg(100, d.Length, out back));
            Assert.Equal(d, back);
            int dw;
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCReg(400, out dw));
            Assert.Equal(0x12345678, dw);
            short low;
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCReg(400, out low));
            Assert.Equal(0x5678, low);
            bool[] mb;
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCCoil(10, m.Length, out mb));
            Assert.Equal(m, mb);
            bool one;
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCCoil(40, out one));
            Assert.True(one);
        }

        // MainForm buttonStop_Click / buttonRun_Click: the run coil is written and the state read back.
        [Fact]
        public void StopAndRunReachTheirState()
        {
            bool running;
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.RunPLC());
            Assert.Equal(PLCStatusEnum.Run, plc.Comms.SpecReg.PLCStatus);
            Assert.Equal(ErrCodeEnum.OK, plc.CheckIsOnLine(out running));
            Assert.True(running);

            Assert.Equal(ErrCodeEnum.OK, plc.Comms.StopPLC());
            Assert.Equal(PLCStatusEnum.Stop, plc.Comms.SpecReg.PLCStatus);
            Assert.Equal(ErrCodeEnum.OK, plc.CheckIsOnLine(out running));
            Assert.False(running);
        }

        // MainForm's download and upload buttons (ProgressForm modes DownloadCode, UploadCode) with the project file
        // ticked: the rung typed in the ladder goes down with the program and comes back in the uploaded project.
        [Fact]
        public void DownloadedRungComesBackInUploadedProject()
        {
            ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().InitBeforeLoad();   // as the program starts: one PLC
            PLC prj = PLCProject.ActivePLC;
            prj.XCList.txtInstList.Text = "LD X0\r\nOUT Y0";    // the rung typed in the list, shown as ladder
            prj.XCList.ArrInst.Clear();
            Assert.Equal(ErrCodeEnum.OK, prj.XCList.EditInstList(1));
            Assert.True(prj.thisLadFrm.InstListToLad(true));
            prj.DownUpConf.DownloadProFile = true;
            AppHelper.SetAutoUpdate(false);                         // no report box after the download
            try { Assert.Equal(ErrCodeEnum.OK, prj.Comms.DownLoad()); }
            finally { AppHelper.SetAutoUpdate(true); }
            Assert.Equal(PLCStatusEnum.Run, prj.Comms.SpecReg.PLCStatus);

            ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().InitBeforeLoad();   // a new empty project to upload into
            Assert.Equal(ErrCodeEnum.OK, PLCProject.ActivePLC.Comms.UpLoadFile());
            Ladder lad = PLCProject.ActivePLC.XCLad;
            Assert.Equal("LD,X0", lad.LadNodes[0, 0].GetStrInstList());
            Assert.Equal("OUT,Y0", lad.LadNodes[0, lad.ColCount - 1].GetStrInstList());
        }

        // The Write button of an instruction dialog (InstCfgBaseForm.btnWrite_Click → DataExtend.WriteToPLC): the data
        // zone laid out for the node reaches its registers; ZRN's parameters go to SD342.., PLSY's output Y (a zone
        // entry without coil values) is passed over; the PLSRC segment table (DPLSRA) from its table start D200 on.
        [Fact]
        public void DialogDataZoneWriteReachesItsRegisters()
        {
            plc.DllIniFile();
            var zrn = new InstConfigData("ZRN D100 D101 X2 Y3");
            zrn.OperandExpandList[0].CnfRegVal[0] = 700;
            zrn.OperandExpandList[2].CnfRegVal[1] = 9000;
            var plsy = new InstConfigData("PLSY K1000 D10 Y0");
            plsy.OperandExpandList[1].CnfRegVal[0] = 500;
            Assert.Equal(ErrCodeEnum.OK, plc.XCLad.DataExtend.WriteToPLC(zrn));
            Assert.Equal(ErrCodeEnum.OK, plc.XCLad.DataExtend.WriteToPLC(plsy));
            var plsrc = new InstConfigData("DPLSRA D200 Y1 M10");
            new PLSRCForm.PLSRCInstDataZone(plsrc).ResizeFreq_PlsNumArray(2);
            new PLSRCForm.PLSRCInstDataZone(plsrc).SetPlsNum(1, 100000);
            Assert.Equal(ErrCodeEnum.OK, plc.XCLad.DataExtend.WriteToPLC(plsrc));

            short[] d;
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCReg(100, 1, out d));
            Assert.Equal(700, d[0]);
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCReg(16384 + 342, 2, out d));
            Assert.Equal(9000, d[1]);
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCReg(10, 1, out d));
            Assert.Equal(500, d[0]);
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.ReadPLCReg(206, 2, out d));
            Assert.Equal(100000, (ushort)d[0] | d[1] << 16);
        }

        // The PLSRC dialog opened on a stored one-segment table (1000 Hz, 500 pulses) and closed with OK, the dialog's
        // data calls as Load and BtnOK_Click make them: the segment is shown and kept, not written back as zeros.
        [Fact]
        public void PlsrcDialogKeepsOneSegmentTable()
        {
            plc.DllIniFile();
            var data = new InstConfigData("DPLSRA D200 Y1 M10");
            var zone = new PLSRCForm.PLSRCInstDataZone(data);
            zone.ResizeFreq_PlsNumArray(1);
            zone.SetFreq(0, 1000);
            zone.SetPlsNum(0, 500);
            plc.XCLad.DataExtend.SetInstDataZone(data);
            var form = PLSRCForm.GetInstance("DPLSRA D200 Y1 M10", plc.XCLad, 0, 0);
            try
            {
                RegisterFormsTests.Call(form, "InstDataZoneToControlVal", data);
                RegisterFormsTests.Call(form, "ControlValToInstDataZone", data);
                Assert.Equal((1000, 500), (zone.GetFreq(0), zone.GetPlsNum(0)));
            }
            finally
            {
                form.Dispose();
            }
        }

        // MainForm's encrypted download (ProgressForm mode SerectDownloadCode, secret) with the project file ticked in the
        // download options: the program goes down and runs, its source does not: an upload after it brings none back.
        [Fact]
        public void EncryptedDownloadKeepsSourceFromUpload()
        {
            ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().InitBeforeLoad();
            Assert.True(Station.Type(PLCProject.ActivePLC, "LD X0", "OUT Y0"));
            PLCProject.ActivePLC.DownUpConf.DownloadProFile = true;
            bool running;
            Assert.Equal(ErrCodeEnum.OK, PLCProject.ActivePLC.CheckIsOnLine(out running));   // the button's online check
            AppHelper.SetAutoUpdate(false);                         // no report box after the download
            try { ProgressForm.GetInstance(DownUploadModeEnum.SerectDownloadCode, true).ShowDialog(); }
            finally { AppHelper.SetAutoUpdate(true); }
            ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().SetGetPLCStatusTimerEnable(false);   // the status poll the transfer's end resumed
            Assert.Equal(ErrCodeEnum.OK, PLCProject.ActivePLC.CheckIsOnLine(out running));
            Assert.True(running);

            ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().InitBeforeLoad();   // a new empty project to upload into
            Assert.Equal(ErrCodeEnum.InternalCodeNull, PLCProject.ActivePLC.Comms.UpLoadFile());
        }

        // CheckPLC with the type check (download): a project made for another model is refused.
        [Fact]
        public void CheckPLCRefusesOtherModel()
        {
            plc.VerInfo.SelInfo.HXModNo = 1;
            Assert.Equal(ErrCodeEnum.Model_Serial, plc.Comms.CheckPLC(true, false));
        }

        // CreateDownloadFiles: a CANopen configuration (the master file CanOpen.GenerateCANopenFile writes) goes only
        // to a CANopen series, here the catalog's 3SA model (Check_CANopen); an HX3U with one is refused.
        [Fact]
        public void CanopenConfigurationNeedsCanopenSeries()
        {
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.CheckPLC(false, false));
            File.WriteAllBytes(AppHelper.LogFolder, new byte[] { 1, 0 });
            try
            {
                plc.VerInfo.SelInfo = SerialSelForm.GetSerialModelInfo(3, 512);
                Assert.True(plc.Comms.Check_CANopen());
                plc.VerInfo.SelInfo = SerialSelForm.GetSerialModelInfo(1, 2);
                Assert.False(plc.Comms.Check_CANopen());
            }
            finally { File.WriteAllBytes(AppHelper.LogFolder, new byte[0]); }
        }

        // The firmware update dialog (Tools > Device > Firmware update) stops the status poll while it is open; once it is
        // closed the status bar shows the PLC's state again without Run/Stop being pressed.
        [Fact]
        public void StatusShownAgainAfterFirmwareDialog()
        {
            var main = ELSAREL.LorsaTix.WinForms.MainForm.GetInstance();
            main.InitBeforeLoad();
            PLCSelfUpdate form = PLCSelfUpdate.GetInstance();
            form.Shown += (s, e) => form.Close();
            form.ShowDialog();
            var status = RegisterFormsTests.Field<System.Windows.Forms.ToolStripStatusLabel>(main, "plcStatusLabel");
            for (int i = 0; i < 50 && status.Text == ""; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            string shown = status.Text;
            main.SetGetPLCStatusTimerEnable(false);
            Assert.Equal(MultiLanguage.LangMainForm.Stop, shown);
        }

        // The firmware dialog's Update (ProgressForm mode DownloadSelfUpdate) on a PLC of system firmware below 5 first
        // sends the head of the last download; with no download yet that head is empty: the update ends refused at its
        // first step, which the dialog reports, and the progress box ends.
        [Fact]
        public void FirmwareUpdateBeforeAnyDownloadIsRefused()
        {
            var main = ELSAREL.LorsaTix.WinForms.MainForm.GetInstance();
            main.InitBeforeLoad();
            main.SetGetPLCStatusTimerEnable(false);
            byte[] head = File.ReadAllBytes(AppHelper.BackupFolder);
            File.WriteAllBytes(AppHelper.BackupFolder, new byte[0]);
            PLCSelfUpdate.SelfUpdateVersion = 2;                    // plcsim's system firmware, as Connect reads it
            PLCSelfUpdate.errlist = new ErrCodeEnum[3] { ErrCodeEnum.OK, ErrCodeEnum.OK, ErrCodeEnum.OK };
            ProgressForm._ProgressForm = null;                      // a new box, as the end of each shown one leaves
            try { ProgressForm.GetInstance(DownUploadModeEnum.DownloadSelfUpdate, false).ShowDialog(); }
            finally { File.WriteAllBytes(AppHelper.BackupFolder, head); }
            Assert.Equal(ErrCodeEnum.Common, PLCSelfUpdate.errlist[0]);
            Assert.False(ProgressForm.IsDonwload_Upload);
        }

        // The status poll with the device gone: an error and the state OffLine.
        [Fact]
        public void StatusIsOffLineWhenDeviceIsGone()
        {
            Assert.Equal(ErrCodeEnum.OK, plc.Comms.GetPLCStatus());
            sim.Kill();
            sim.WaitForExit();
            Assert.NotEqual(ErrCodeEnum.OK, plc.Comms.GetPLCStatus());
            Assert.Equal(PLCStatusEnum.OffLine, plc.Comms.SpecReg.PLCStatus);
        }
    }
}
