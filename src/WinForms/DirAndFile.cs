/*
 * Holds only three PLC model-name string constants and contains no logic.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 新建工程时默认选中的PLC型号（按顺序找，型号表里没有时取第一个）
    /// </summary>
    public static class DirAndFile
    {
        public const string CONT5000V1 = "CONT5000V1";
        public const string ZN02V1 = "ZN02V1";
        public const string CDP310 = "CDP310";
    }
}
