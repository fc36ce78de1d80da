namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 从站站号
    /// </summary>
    public enum SlaveAddrGroup : byte
    {
        /// <summary>
        /// The enum is byte-backed, so station numbers must fit 0–255.
        /// </summary>
        Default = 1     //PLC出厂站号
    }
}
