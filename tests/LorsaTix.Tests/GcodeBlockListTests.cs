using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using Xunit;

namespace LorsaTix.Tests
{
    // A station's G-code blocks, added as the project tree adds them (GcodeBlockList.AddOneGcodeBlock), saved with the
    // station as PLC.Save does (GcodeList.WriteToFile) and reopened as PLC.Open does (GcodeList.ReadFromFile).
    public class GcodeBlockListTests : IDisposable
    {
        readonly PLC plc;

        public GcodeBlockListTests()
        {
            plc = Station.Alone("GcodePLC");
            Directory.CreateDirectory(AppHelper.UserDataFolder + plc.Info.Name);
        }

        public void Dispose()
        {
            plc.ClosePLC();
        }

        [Fact]
        public void BlocksSavedReopenWithNamesAndSource()
        {
            plc.GcodeList.AddOneGcodeBlock();
            plc.GcodeList.AddOneGcodeBlock();
            plc.GcodeList.DelOneGcodeBlock(plc.GcodeList.GList[0].GcodeName);
            plc.GcodeList.AddOneGcodeBlock();      // takes the freed name again
            plc.GcodeList.GList[0].SourceCode = "G01 X10 Y20 F100";
            plc.GcodeList.GList[1].SourceCode = "G00 X0 Y0\nM02";
            string[] names = { plc.GcodeList.GList[0].GcodeName, plc.GcodeList.GList[1].GcodeName };

            Assert.Equal(ErrCodeEnum.OK, plc.GcodeList.WriteToFile(plc, false));
            plc.GcodeList = new GcodeBlockList();
            PLCProject.HXVerPro.HXpVer = PLCProject.HXVersion.HXVer;     // a project of this version
            Assert.Equal(ErrCodeEnum.OK, plc.GcodeList.ReadFromFile(plc, false));

            Assert.Equal(new[] { (names[0], "G01 X10 Y20 F100"), (names[1], "G00 X0 Y0\nM02") },
                plc.GcodeList.GList.ConvertAll(g => (g.GcodeName, g.SourceCode)));
            Assert.NotEqual(names[0], names[1]);
        }

        // The download's G-code file (Compile_Link_GCode, as PLCComms calls it before a download) holds each block's
        // moves: block count, then per block its move count and moves (G, X, Y, Z, F).
        [Fact]
        public void DownloadFileHoldsEachBlocksMoves()
        {
            plc.GcodeList.AddOneGcodeBlock();
            plc.GcodeList.AddOneGcodeBlock();
            plc.GcodeList.GList[0].SourceCode = "G01 X10 Y20 F100";
            plc.GcodeList.GList[1].SourceCode = "G00 X-5 Y7.5\nM02";

            plc.GcodeList.Compile_Link_GCode(0);

            byte[] f = File.ReadAllBytes(AppHelper.PluginFolder);
            Assert.Equal(new[] { 2, 1, 1 }, new[] { BitConverter.ToInt32(f, 0), BitConverter.ToInt32(f, 4), BitConverter.ToInt32(f, 8) });
            Assert.Equal(new[] { 10f, 20f, 0f, 100f }, new[] { 12, 16, 20, 24 }.Select(i => BitConverter.ToSingle(f, i)));
            Assert.Equal(new[] { 1, 0 }, new[] { BitConverter.ToInt32(f, 28), BitConverter.ToInt32(f, 32) });
            Assert.Equal(new[] { -5f, 7.5f }, new[] { 36, 40 }.Select(i => BitConverter.ToSingle(f, i)));
        }

        // A station holds at most 20 G-code blocks (the name table handed to the compiler has 20 rows): a 21st add
        // leaves the list as it was
        [Fact]
        public void TwentyFirstBlockIsNotAdded()
        {
            for (int i = 0; i < 21; i++) plc.GcodeList.AddOneGcodeBlock();

            Assert.Equal(20, plc.GcodeList.GList.Count);
        }

        // A project older than 2.0 has no G-code file: nothing is read; from 2.0 on, a missing file is an error.
        [Fact]
        public void OlderProjectSkipsTheFileNewerOneNeedsIt()
        {
            File.Delete(AppHelper.UserDataFolder + plc.Info.Name + Resources2.ActivationGuard.GetProtectedString(75458));
            PLCProject.HXVerPro.HXpVer = 1.5;
            Assert.Equal(ErrCodeEnum.OK, plc.GcodeList.ReadFromFile(plc, false));
            Assert.Empty(plc.GcodeList.GList);
            PLCProject.HXVerPro.HXpVer = 2.0;
            Assert.Equal(ErrCodeEnum.Common, plc.GcodeList.ReadFromFile(plc, false));
        }
    }
}
