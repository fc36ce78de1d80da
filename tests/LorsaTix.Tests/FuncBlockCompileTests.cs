using System.IO;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.PLCforms.FuncB;
using PlcFunctionBlocks;
using Xunit;

namespace LorsaTix.Tests
{
    // A C function block compiled as the Compile button of its window does (PlcBlockExporter.CompileFunctionBlock):
    // the source written to skin\FuncB and handed to skin\FuncB\fbcc.exe (arm-none-eabi-gcc).
    public class FuncBlockCompileTests
    {
        [Fact]
        public void GoodBlockGivesObjectCodeBadBlockItsErrorLine()
        {
            PLCProject.FuncBlocks = new FuncBlockLst();
            var block = new FuncBlock();
            block.Info.FunName = "Add2";
            // The block is named "Add2", but the output file is ADD2.o. It is deleted first, so
            // the existence check proves this compile made it.
            string obj = AppHelper.DriverFolder + "\\FuncB\\ADD2.o", msg;
            File.Delete(obj);

            block.SourceCode = "function void ADD2()\r\n{\r\n    D[0] = D[1] + D[2];\r\n}";
            Assert.True(PlcBlockExporter.CompileFunctionBlock(block, out msg, true), msg);
            Assert.True(File.Exists(obj));

            block.SourceCode = "function void ADD2()\r\n{\r\n    D[0] = D[1] + ;\r\n}";
            Assert.False(PlcBlockExporter.CompileFunctionBlock(block, out msg, true));
            Assert.Contains("ADD2.c:3:", msg);
        }
    }
}
