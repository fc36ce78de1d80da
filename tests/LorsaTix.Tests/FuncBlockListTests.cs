using System.IO;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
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

            Assert.Equal(("BLINK", "function void BLINK()\r\n{\r\n}"), (blocks[0].Info.FunName, blocks[0].SourceCode));
            Assert.Single(blocks);
            var h = Assert.Single(heads);
            Assert.Equal(("DEFS", "#define N 4", true), (h.Info.FunName, h.SourceCode, h.IsHeadFile));
        }
    }
}
