namespace ELSAREL.LorsaTix.Common
{
    /// <summary>
    /// 对话框的默认指令
    /// </summary>
    public static class OEMStrings
    {
        /// <summary>
        /// HighSpeedCount24Form 的默认指令（HSCS 高速计数比较：比较值、计数器、输出）
        /// </summary>
        public static string HCNT_24 = "DHSCS D0 C235 Y0";
    }
}
