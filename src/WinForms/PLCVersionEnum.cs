/*
 * None is 0 and six kinds take 1 to 6. The last four members alias earlier values, so converting
 * such a value to text may give either name.
 */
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
        VAPE = 6,
        // [parts-config] members
        //同一版本的另一个名字（模块名前缀的字符串与上面的相同）
        NorreLor = CZWorks,
        LANTETOR = CDPLC,
        EVLADEX = ZNPLC,
        ZENVIRIX = JLPLC
    }
}
