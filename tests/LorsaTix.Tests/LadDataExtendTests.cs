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
            plc = Station.Alone("ZonePLC");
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
            var zone = new InstConfigData("PLSR D0 D10 D20 Y0");     // laid out by LadderInstructionHelper.ApplyDefaultOperands
            Assert.NotEmpty(zone.OperandExpandList);
            for (int i = 0; i < zone.OperandExpandList.Count; i++)
                zone.OperandExpandList[i].CnfRegVal[0] = (short)(1000 + i);
            plc.XCLad.DataExtend.SetInstDataZone(zone);
            plc.XCLad.DataExtend.SetInstDataZone(new InstConfigData("PLSR D30 D40 D50 Y1"));
            Directory.CreateDirectory(AppHelper.UserDataFolder + plc.Info.Name);

            Assert.Equal(ErrCodeEnum.OK, new InstConfDataSave().WriteToFile(plc, false));
            plc.XCLad.DataExtend.InstDataZoneList.Clear();
            Assert.Equal(ErrCodeEnum.OK, new InstConfDataSave().ReadFromFile(plc, false));

            InstConfigData back = plc.XCLad.DataExtend.GetInstDataZone("PLSR  D0  D10 D20 Y0");
            Assert.Equal(zone.OperandExpandList.Count, back.OperandExpandList.Count);
            for (int i = 0; i < zone.OperandExpandList.Count; i++)
                Assert.Equal(zone.OperandExpandList[i].CnfRegVal, back.OperandExpandList[i].CnfRegVal);
            Assert.Null(plc.XCLad.DataExtend.GetInstDataZone("PLSR D30 D40 D50 Y1"));
        }
    }
}
