using System;


namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 设置寄存器注释
    /// </summary>
    [Serializable]
    public struct RegCommentStruct
    {
        /// <summary>
        /// 内部寄存器编号
        /// </summary>
        public InternalRegTypeEnum InternalRegType;
        /// <summary>
        /// 寄存器的起始编号
        /// </summary>
        public int StartAddr;
        /// <summary>
        /// 显示的寄存器名
        /// </summary>
        public string ShowRegName;
        /// <summary>
        /// 该寄存器的注释
        /// </summary>
        public string Comment; 
        /// <summary>
        /// 显示类型
        /// </summary>
        public int ShowDataType;
    }
}
