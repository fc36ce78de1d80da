using System;
using ELSAREL.LorsaTix.Common;

namespace ELSAREL.LorsaTix.PLCforms
{
    public struct RegSectionDetailStruct
    {
        /// <summary>
        /// 寄存器分段显示的最小地址
        /// </summary>
        public Int32 NumMin;

        /// <summary>
        /// 寄存器分段显示的最大地址
        /// </summary>
        public Int32 NumMax;

        /// <summary>
        /// 寄存器分段显示的起始编号
        /// </summary>
        public Int32 UserNumStart;
    }

    public struct RegSectionStruct
    {
        /// <summary>
        /// 寄存器的内部编号
        /// </summary>
        public InternalRegTypeEnum InternalRegNo;

        /// <summary>
        /// Null in a default instance; each entry maps NumMin to NumMax onto user numbers starting
        /// at UserNumStart.
        /// </summary>
        public RegSectionDetailStruct[] SecDetail;
    }
}
