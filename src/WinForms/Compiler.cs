/*
 * Strings used when showing function-block compiler output: a line-break pattern for splitting
 * messages, and a directory prefix to strip.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Only a container for the nested CompilerHelper settings.
    /// </summary>
    public static class Compiler
    {
        /// <summary>
        /// 功能块编译输出的处理
        /// </summary>
        public static class CompilerHelper
        {
            /// <summary>
            /// 编译器错误输出按行分成一条条消息
            /// </summary>
            public static string MsgSplitChar = "\r?\n";

            /// <summary>
            /// 消息中源文件所在的目录（PlcBlockExporter 写源文件的子目录），显示时去掉
            /// </summary>
            public static string CppCompilePath = Resources2.ActivationGuard.GetProtectedString(68696);
        }
    }
}
