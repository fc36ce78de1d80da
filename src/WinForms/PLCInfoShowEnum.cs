/*
 * Message kinds take fixed values 50 to 55, with NoUse at -1 meaning no kind.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 对编程软件的PLC类消息的显示类型
    /// </summary>
    public enum PLCInfoShowEnum
    {
        NoUse = -1,
        PLCSelfInfo = 50,
        BDInfo = 51,
        ModuleInfo = 52,
        ScanCycInfo = 53,
        ErrInfo = 54,
        ClockInfo = 55
    }
}
