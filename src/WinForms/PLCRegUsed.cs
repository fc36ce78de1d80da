/*
 * Five instruction names, each read once from ActivationGuard.GetProtectedString by its numeric
 * key when the class is first initialized. The fields are read-only, so the values stay fixed
 * afterwards.
 */
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 按区间使用寄存器的指令（与LadNode.Operator比较）：ZRST用操作数1~2的区间，
    /// DECO/DECOP从n位译码到2^n位，ENCO/ENCOP反之
    /// </summary>
    public static class PLCRegUsed
    {
        public static readonly string ISP = ActivationGuard.GetProtectedString(54754);      //ZRST
        public static readonly string IABR = ActivationGuard.GetProtectedString(54766);     //DECO
        public static readonly string IMSR = ActivationGuard.GetProtectedString(54778);     //DECOP
        public static readonly string ISMR = ActivationGuard.GetProtectedString(54792);     //ENCO
        public static readonly string IMSMR = ActivationGuard.GetProtectedString(54804);    //ENCOP
    }
}
