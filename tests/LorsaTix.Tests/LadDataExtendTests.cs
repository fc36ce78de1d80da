/*
 * Each xUnit test gets a new instance of this class, so each runs against its own station, which
 * the constructor builds and Dispose closes. The first test writes a zone for a PLSR instruction
 * placed in the ladder and another for one that is not, then saves, clears and reads back. The
 * second drives the FOLLOW dialog's private conversions through RegisterFormsTests' reflection
 * helpers and reads the result back through FOLLOWInstDataZone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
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
            // The PLSR instruction goes into the ladder, so its zone has an instruction to belong
            // to when read back.
            plc.XCLad.LadNodes[0, 0].EditLadNode("PLSR D0 D10 D20 Y0");
            var zone = new InstConfigData("PLSR D0 D10 D20 Y0");     // laid out by LadderInstructionHelper.ApplyDefaultOperands
            Assert.NotEmpty(zone.OperandExpandList);
            for (int i = 0; i < zone.OperandExpandList.Count; i++)
                zone.OperandExpandList[i].CnfRegVal[0] = (short)(1000 + i);
            plc.XCLad.DataExtend.SetInstDataZone(zone);
            // This zone's instruction is never placed in the ladder; it is the orphan expected to
            // be gone after the read.
            plc.XCLad.DataExtend.SetInstDataZone(new InstConfigData("PLSR D30 D40 D50 Y1"));
            Directory.CreateDirectory(AppHelper.UserDataFolder + plc.Info.Name);

            Assert.Equal(ErrCodeEnum.OK, new InstConfDataSave().WriteToFile(plc, false));
            // Clearing the list leaves the file as the only source of the zones checked below.
            plc.XCLad.DataExtend.InstDataZoneList.Clear();
            Assert.Equal(ErrCodeEnum.OK, new InstConfDataSave().ReadFromFile(plc, false));

            // The extra spaces still find the zone, so the lookup does not need the exact text
            // used when setting it.
            InstConfigData back = plc.XCLad.DataExtend.GetInstDataZone("PLSR  D0  D10 D20 Y0");
            Assert.Equal(zone.OperandExpandList.Count, back.OperandExpandList.Count);
            for (int i = 0; i < zone.OperandExpandList.Count; i++)
                Assert.Equal(zone.OperandExpandList[i].CnfRegVal, back.OperandExpandList[i].CnfRegVal);
            Assert.Null(plc.XCLad.DataExtend.GetInstDataZone("PLSR D30 D40 D50 Y1"));
        }

        // The FOLLOW dialog's OK: the two 32-bit values (registers 4-5 and 6-7 of its zone) are kept with the 16-bit ones.
        [Fact]
        public void FollowDialogKeepsItsThirtyTwoBitValues()
        {
            var form = FOLLOWForm.GetInstance("FOLLOW D0 D10 M0", plc.XCLad, 0, 0);
            var zone = new InstConfigData("FOLLOW D0 D10 M0");
            // The zone is loaded into the controls first, as the dialog does when it opens.
            RegisterFormsTests.Call(form, "InstDataZoneToControlVal", zone);
            RegisterFormsTests.Field<NumericUpDown>(form, "nudMaxCount").Value = 7;
            RegisterFormsTests.Field<NumericUpDown>(form, "nudCompletoSPeedConfig").Value = 100000;
            RegisterFormsTests.Field<NumericUpDown>(form, "nudComplePositionConical").Value = -200000;

            RegisterFormsTests.Call(form, "ControlValToInstDataZone", zone);

            var values = new FOLLOWForm.FOLLOWInstDataZone(zone);
            // A last argument of true reads the 16-bit register 2, and false reads a 32-bit pair
            // from registers 4 or 6. 100000 only fits as a 32-bit value.
            Assert.Equal(7, values.GetData(0, 2, true));
            Assert.Equal(100000, values.GetData(0, 4, false));
            Assert.Equal(-200000, values.GetData(0, 6, false));
        }
    }
}
