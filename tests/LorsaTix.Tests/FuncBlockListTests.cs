using System.IO;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.PLCforms.FuncB;
using Xunit;

namespace LorsaTix.Tests
{
    // The project's function blocks and header files, saved as PLCProject.Save does (SaveCFunList.WriteToFile of
    // PLCProject.FuncBlocks under DriverBackupFolder) and reopened as PLCProject.Open does (SaveCFunList.ReadFromFile).
    public class FuncBlockListTests
    {
        [Fact]
        public void BlocksAndHeaderFilesSavedReopenWithTheirSource()
        {
            // FuncBlocks is static and is replaced, so blocks from other tests are not saved with
            // these.
            PLCProject.FuncBlocks = new FuncBlockLst();
            Directory.CreateDirectory(AppHelper.DriverBackupFolder);
            var block = new FuncBlock();
            block.Info.FunName = "Blink";
            block.Info.FunDscrp = "Blinks Y0";
            block.SourceCode = "function void BLINK()\r\n{\r\n}";
            var head = new FuncBlock(true);
            head.Info.FunName = "Defs";
            head.Info.FunDscrp = "";
            head.SourceCode = "#define N 4";
            PLCProject.FuncBlocks.FuncBlocks.Add(block);
            PLCProject.FuncBlocks.HeadFileList.Add(head);

            Assert.Equal(ErrCodeEnum.OK, new SaveCFunList().WriteToFile(PLCProject.FuncBlocks, false));
            FuncBlockArrayList blocks, heads;
            Assert.Equal(ErrCodeEnum.OK, new SaveCFunList().ReadFromFile(out blocks, out heads, false));

            // Blink comes back as BLINK, with the source unchanged.
            Assert.Equal(("BLINK", "function void BLINK()\r\n{\r\n}"), (blocks[0].Info.FunName, blocks[0].SourceCode));
            Assert.Single(blocks);
            var h = Assert.Single(heads);
            // The header's name also comes back in upper case, and it stays a header file.
            Assert.Equal(("DEFS", "#define N 4", true), (h.Info.FunName, h.SourceCode, h.IsHeadFile));
        }

        // The download hands each block's name and address to the compiler (PlcNativeMethods.SyncFuncAddrs) in a field
        // of 20 characters: a longer name (the name box has no limit) is cut to it, one of 20 stays whole and callable
        [Fact]
        public void BlockNamesLongerThanTheirFieldGoDownCut()
        {
            PLC plc = Station.New();
            // The first name is exactly 20 characters and fits its field whole; the second has 24
            // and is cut. The ids 20000 and 20001 only need to differ.
            string[] names = { "ABCDEFGHIJKLMNOPQRST", "ABCDEFGHIJKLMNOPQRSTUVWX" };
            for (int i = 0; i < names.Length; i++)
            {
                var block = new FuncBlock();
                block.Info.FunName = names[i];
                block.Info.SetFuncIDJustForOpen((ushort)(20000 + i));
                plc.FuncBlocks.FuncBlocks.Add(block);
            }
            Firmware.PlcNativeMethods.SyncFuncNames(plc);
            Firmware.PlcNativeMethods.SyncFuncAddrs(plc, new[] { 0x100, 0x200 });

            // The 20-character name with D0 D1 placed in the ladder's last column is taken only if
            // the name is known whole.
            Assert.Equal(ErrCodeEnum.OK, plc.XCLad.EditLadNode(0, plc.XCLad.ColCount - 1, names[0] + " D0 D1"));
        }
    }
}
