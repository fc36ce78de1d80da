/*
 * NAT type codes 1–4 and every ordered pair of them. Each pair code puts the first side's code in
 * the high byte and the second side's in the low byte, so CONE_SYMMETRIC is (0x02 << 8) | 0x03 =
 * 0x0203. The largest, 0x0404, fits the short base.
 */
namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// NAT类型枚举值
    /// </summary>
    public enum NetWorkTypeEnum : byte
    {
        PUBLIC = 0x01,
        CONE = 0x02,
        SYMMETRIC = 0x03,
        UNSYMMETRIC = 0x04
    }

    /// <summary>
    /// P2P中NAT类型枚举值
    /// </summary>
    public enum P2PNetworkTypeEnum : short
    {
        PUBLIC_PUBLIC = 0x0101,
        PUBLIC_CONE = 0x0102,
        PUBLIC_SYMMETRIC = 0x0103,
        PUBLIC_UNSYMMETRIC = 0x0104,

        CONE_PUBLIC = 0x0201,
        CONE_CONE = 0x0202,
        CONE_SYMMETRIC = 0x0203,
        CONE_UNSYMMETRIC = 0x0204,

        SYMMETRIC_PUBLIC = 0x0301,
        SYMMETRIC_CONE = 0x0302,
        SYMMETRIC_SYMMETRIC = 0x0303,
        SYMMETRIC_UNSYMMETRIC = 0x0304,

        UNSYMMETRIC_PUBLIC = 0x0401,
        UNSYMMETRIC_CONE = 0x0402,
        UNSYMMETRIC_SYMMETRIC = 0x0403,
        UNSYMMETRIC_UNSYMMETRIC = 0x0404
    }

}
