using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.Communication.TCP;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using System.Windows.Forms;
using Xunit;

namespace LorsaTix.Tests
{
    // The monitor's poll (RegMoni.Communication): the requests gathered from the ladder and the monitor forms are
    // merged into as few reads as the addresses allow, read over the link (Modbus TCP, set as TCPForm sets it, to a
    // responder in the test that notes each read) and stored in the PLC's memory image.
    public class RegMoniTests : IDisposable
    {
        readonly PLC plc;
        readonly TcpListener listener;
        readonly List<(int Fc, int Addr, int Count)> reads = new List<(int, int, int)>();

        public RegMoniTests()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            Modbus.CommMode = CommModeEnum.Com;
            Modbus.LocalCommMode = CommModeEnum.TCP;
            Assert.True(TCPForm.ClientSocket.Conn("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
            PLCProject.Config.InitConfigStruct();
            plc = Station.Alone("MoniPLC");
            lock (reads) reads.Clear();     // the model asked at creation
        }

        public void Dispose()
        {
            TCPForm.ClientSocket.SocketClose();
            listener.Stop();
            plc.ClosePLC();
        }

        // Register n holds 3n+1; coil n is on when n is odd.
        void Serve()
        {
            using (var client = listener.AcceptTcpClient())
            {
                var stream = client.GetStream();
                var q = new byte[260];
                while (stream.Read(q, 0, q.Length) > 0)
                {
                    int fc = q[7], addr = (q[8] << 8) | q[9], count = (q[10] << 8) | q[11];
                    lock (reads) reads.Add((fc, addr, count));
                    var data = new byte[fc == 3 ? count * 2 : (count + 7) / 8];
                    for (int i = 0; i < count; i++)
                        if (fc == 3) { data[2 * i] = (byte)((3 * (addr + i) + 1) >> 8); data[2 * i + 1] = (byte)(3 * (addr + i) + 1); }
                        else if ((addr + i) % 2 == 1) data[i / 8] |= (byte)(1 << (i % 8));
                    var a = new byte[9 + data.Length];
                    Array.Copy(q, a, 4);
                    a[5] = (byte)(3 + data.Length); a[6] = q[6]; a[7] = (byte)fc; a[8] = (byte)data.Length;
                    data.CopyTo(a, 9);
                    stream.Write(a, 0, a.Length);
                }
            }
        }

        static MonitorCommStruct Request(InternalRegTypeEnum type, int no, int count)
        {
            var m = new MonitorCommStruct();
            m.RegType = type;
            m.Bit_Word = RegInfo.InterRegInfo[(byte)type - 1].Bit_Word;
            m.OffSet = -1;
            m.FirstAddr = RegInfo.InterRegInfo[(byte)type - 1].StartAddr + no;
            m.EndAddr = m.FirstAddr + count - 1;
            m.Count = count;
            m.OperandString = type.ToString() + no;
            return m;
        }

        // Reads no more than 3 apart join (M5 and M7; D100, D102~D103 and D101 inside them), D108 stays apart;
        // coils are read before registers; what was read lands in the image, the gap D104~D107 is not read.
        [Fact]
        public void NearRequestsMergeIntoOneReadAndValuesAreStored()
        {
            int d = RegInfo.InterRegInfo[(byte)InternalRegTypeEnum.D - 1].StartAddr;
            int m = RegInfo.InterRegInfo[(byte)InternalRegTypeEnum.M - 1].StartAddr;
            var moni = plc.XCRegMoni;
            moni.RegMoniComm.Add(Request(InternalRegTypeEnum.D, 108, 1));
            moni.RegMoniComm.Add(Request(InternalRegTypeEnum.D, 102, 2));
            moni.RegMoniComm.Add(Request(InternalRegTypeEnum.M, 7, 1));
            moni.RegMoniComm.Add(Request(InternalRegTypeEnum.D, 100, 1));
            moni.RegMoniComm.Add(Request(InternalRegTypeEnum.M, 5, 1));
            moni.RegMoniComm.Add(Request(InternalRegTypeEnum.D, 101, 1));

            Assert.Equal(ErrCodeEnum.OK, moni.Communication());

            Assert.Equal(new[] { (1, m + 5, 3), (3, d + 100, 4), (3, d + 108, 1) }, reads);
            Assert.Equal(new short[] { (short)(3 * (d + 100) + 1), (short)(3 * (d + 101) + 1), (short)(3 * (d + 102) + 1),
                (short)(3 * (d + 103) + 1), 0, 0, 0, 0, (short)(3 * (d + 108) + 1) }, moni.D.Skip(100).Take(9));
            Assert.Equal((m + 5) % 2 == 1, moni.M[5]);
            Assert.Equal((m + 7) % 2 == 1, moni.M[7]);
            Assert.Empty(moni.RegMoniComm);
        }

        // The register monitor not started: a double-click on a bit cell writes nothing to the PLC, as a typed value is
        // refused then
        [Fact]
        public void BitCellDoubleClickedWhileStoppedWritesNothing()
        {
            var form = plc.MoniFrm;
            form.Show();
            form.ShowGrid(ShowRegEnum.M);
            plc.XCRegMoni.GatherDataMoni();
            Assert.Equal(ErrCodeEnum.OK, plc.XCRegMoni.Communication());
            RegisterFormsTests.Call(form, "RefreshGrid", Color.Black);
            lock (reads) reads.Clear();

            RegisterFormsTests.Call(form, "DG_CellDoubleClick", form.GridShow[(int)ShowRegEnum.M].DataGrid, new DataGridViewCellEventArgs(1, 0));

            Assert.Empty(reads);
        }

        // The ladder's monitor gathers the operands of the cells on show; zoomed in (fixed column widths) and scrolled to
        // the right, those of the columns then on show
        [Fact]
        public void LadderScrolledRightIsMonitoredInItsShownColumns()
        {
            LadForm frm = plc.thisLadFrm;
            plc.DllIniFile();     // the compiler set to the station's model, as opening the station does
            Assert.Equal(ErrCodeEnum.OK, plc.XCLad.EditLadNode(0, 8, "LD M9"));
            frm.Show();
            frm.ClientSize = new Size(400, 300);
            frm.AutoSizeRowColumns(false);
            frm.ZoomIn_Out(2);
            frm.DG.FirstDisplayedScrollingColumnIndex = 6;

            plc.XCRegMoni.GatherLadMoni(frm.DG);

            Assert.Contains(plc.XCRegMoni.RegMoniComm, m => m.OperandString == "M9");
        }

        // The register monitor's M8000 and D8000 grids (the SM/SD ranges): the rows are named from M8000/D8000 and
        // their second cells show SM1 (coil 0x6001, on) and SD1 (register 0x4001: 3 * 0x4001 + 1 as a signed word)
        // as the monitor's poll read them.
        [Fact]
        public void SpecialRegisterGridsShowSM1AndSD1InTheirFirstRow()
        {
            var form = plc.MoniFrm;
            form.Show();
            foreach (var reg in new[] { ShowRegEnum.M8000, ShowRegEnum.D8000 })
            {
                form.ShowGrid(reg);
                plc.XCRegMoni.GatherDataMoni();
                Assert.Equal(ErrCodeEnum.OK, plc.XCRegMoni.Communication());
                RegisterFormsTests.Call(form, "RefreshGrid", Color.Black);
                var grid = form.GridShow[(int)reg].DataGrid;
                Assert.Equal(reg.ToString(), grid.Rows[0].HeaderCell.Value);
                Assert.Equal(reg == ShowRegEnum.M8000 ? "ON" : "-16380", grid[1, 0].Value);
            }
        }
    }
}
