using System.IO;
using System.Windows.Forms;

namespace BlockExport
{
    class FuncBlockExporter
    {
        /// <summary>
        /// One shared instance: each call overwrites its SourceCode and Info before writing.
        /// </summary>
        static ELSAREL.LorsaTix.PLCforms.FuncB.FuncBlock exportBlock = new ELSAREL.LorsaTix.PLCforms.FuncB.FuncBlock();
        public static int ExportCount = 0;


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ExportBlock(ELSAREL.LorsaTix.PLCforms.FuncB.FuncBlock block)
        {
            exportBlock.SourceCode = block.SourceCode;
            exportBlock.Info = block.Info;
            // Always returns true; a failed write throws out of this method rather than returning
            // false.
            WriteSourceFile();
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteSourceFile()
        {
            System.IO.File.WriteAllText(App.Logging.AppHelper.DriverFolder + Resources2.ActivationGuard.GetProtectedString(68696) + exportBlock.Info.FunName + Resources2.ActivationGuard.GetProtectedString(75420), exportBlock.SourceCode);
        }
    }
}
