using System;
using System.Collections.Generic;
using System.IO;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using Xunit;

namespace LorsaTix.Tests
{
    // An instruction's data zone (the values its config dialog keeps beside the ladder): set through LadDataExtend,
    // saved with the station (InstConfDataSave) and read back, where only the zones of instructions still in the ladder stay.
    public class LadDataExtendTests : IDisposable
    {
        readonly PLC plc;

        public LadDataExtendTests()
        {
            MultiLanguage.SetNationFromRegedit();
            RegInfo.InitRegInfo();     // as PLCProject.InitPLCProject does at start
            PLCProject.MultiPLC = new List<PLC>();
            plc = new PLC("ZonePLC");
            PLCProject.MultiPLC.Add(plc);
            plc.DllIniFile();
        }

        public void Dispose()
        {
            plc.ClosePLC();
        }

        [Fact]
        public void ZoneSavedWithTheStationReadsBackAndOrphanIsDropped()
        {
            plc.XCLad.LadNodes[0, 0].EditLadNode("PLSR D0 D10 D20 Y0");
            var zone = new InstConfigData("PLSR D0 D10 D20 Y0");
            zone.OperandExpandList.Add(new LadNodeOpdExpandData(0, 4, 0));     // as PLSRForm lays it out (single segment)
            zone.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
            zone.OperandExpandList[0].CnfRegVal[3] = 1000;
            zone.OperandExpandList[1].CnfRegVal[0] = 20;
            plc.XCLad.DataExtend.SetInstDataZone(zone);
            plc.XCLad.DataExtend.SetInstDataZone(new InstConfigData("PLSR D30 D40 D50 Y1"));
            Directory.CreateDirectory(AppHelper.UserDataFolder + plc.Info.Name);

            Assert.Equal(ErrCodeEnum.OK, new InstConfDataSave().WriteToFile(plc, false));
            plc.XCLad.DataExtend.InstDataZoneList.Clear();
            Assert.Equal(ErrCodeEnum.OK, new InstConfDataSave().ReadFromFile(plc, false));

            InstConfigData back = plc.XCLad.DataExtend.GetInstDataZone("PLSR  D0  D10 D20 Y0");
            Assert.Equal(new short[] { 0, 0, 0, 1000 }, back.OperandExpandList[0].CnfRegVal);
            Assert.Equal(new short[] { 20 }, back.OperandExpandList[1].CnfRegVal);
            Assert.Null(plc.XCLad.DataExtend.GetInstDataZone("PLSR D30 D40 D50 Y1"));
        }
    }
}
