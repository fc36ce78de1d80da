/*
 * Start addresses of the PLC register areas, the register kinds that can be shown, and a record
 * linking a displayed range to its internal type and start. ShowRegEnum runs implicitly from X at
 * 0 to All at 16.
 */
namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// HXPLC寄存器：内部起始地址
    /// </summary>
    public enum InternalRegAddrEnum
    {
        M = 0,
        X = 0x4000,
        Y = 0x4800,
        S = 0x5000,
        T = 0x6400,
        C = 0x6C00,
        SM = 0x6000,
        SSM = 0x7400,
        TG = 0x7800,
        /// <summary>
        /// D restarts the numbering at 0, so D equals M, SD equals X, FD equals Y and SSFD equals
        /// C. A bare number cannot tell these areas apart.
        /// </summary>
        D = 0,
        TD = 0x3000,
        CD = 0x3800,
        SD = 0x4000,
        SSD = 0x4400,
        FD = 0x4800,
        SFD = 0x6800,
        SSFD = 0x6C00,
        ED = 0x7000,
    }


    /// <summary>
    /// HXPLC停止状态寄存器
    /// </summary>
    public enum ShowRegEnum
    {
        X,
        Y,
        M,
        S,
        T,
        C,
        D,
        FD,
        M8000,
        D8000,
        FD8000,
        ID,
        QD,
        ED,
        Z,
        V,
        All
    }

    /// <summary>
    /// 显示寄存器的信息
    /// </summary>
    public struct ShowRegStruct
    {
        public string RegName;
        public int startRegNum;
        public int count;
        public InternalRegTypeEnum InternalRegType;
        public int InternalRegStartNum;
    }
}
