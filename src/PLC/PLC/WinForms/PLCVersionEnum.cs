namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 对象类型
    /// </summary>
    public enum PLCVersionEnum
    {
        None = 0,
        LORSATIX = 1,
        CZWorks = 2,
        CDPLC = 3,
        ZNPLC = 4,
        JLPLC = 5,
        VAPE = 6
    }
}
