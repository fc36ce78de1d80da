using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 监控时数据结构体
    /// </summary>
    [Serializable]
    public struct MonitorCommStruct
    {
        /// <summary>
        /// 操作数字符串
        /// </summary>
        public String OperandString;
        /// <summary>
        /// 寄存器类型
        /// </summary>
        public InternalRegTypeEnum RegType;
        /// <summary>
        /// 值类型（32位）
        /// </summary>
        public Boolean IsFloat;
        /// <summary>
        /// 是否显示为位地址、还是字地址
        /// </summary>
        public Boolean ShowBit_Word;
        /// <summary>
        /// 按位寻址、还是按字寻址
        /// </summary>
        public Boolean Bit_Word;
        /// <summary>
        /// 公式中寄存器地址前面偏移值
        /// </summary>
        public Int32 OffSet;
        /// <summary>
        /// 公式中寄存器地址后面偏移值
        /// </summary>
        public Int32 BitOffSet;
        /// <summary>
        /// 读取的起始地址
        /// </summary>
        public Int32 FirstAddr;
        /// <summary>
        /// 读取的结束地址
        /// </summary>
        public Int32 EndAddr;
        /// <summary>
        /// 读取数量
        /// </summary>
        public Int32 Count;
    }
}
