/*
 * All is -1, below D at 0. The rest count up from D, so CAB is 16.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 置保持区类型枚举
    /// </summary>
    public enum HoldMemEnum
    {
        All = -1,
        D = 0,
        M,
        T,
        C,
        S,
        T100N,
        T100Y,
        T10N,
        T10Y,
        T1N,
        T1Y,
        TExact,
        C16,
        C32,
        CSingle,
        CDouble,
        CAB
    }
}
