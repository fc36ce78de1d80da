namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// PLC 芯片名（机型目录里的 Chip 值，与 PLCSelStruct.plcChip 比较）
    /// </summary>
    public static class PLCChip
    {
        /// <summary>
        /// HX3U 的芯片，支持 DPLSRC
        /// </summary>
        public const string HXM2F1616TDRH = "HXM2F1616TDRH";
    }
}
