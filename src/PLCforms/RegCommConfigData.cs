namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 寄存器通讯配置数据
    /// </summary>
    public struct RegCommConfigData
    {
        /// <summary>
        /// 起始地址
        /// </summary>
        public int Addr;
        /// <summary>
        /// 是否为位地址
        /// </summary>
        public bool IsBitAddr;
        /// <summary>
        /// 位数据
        /// </summary>
        public bool[] BitBuf;
        /// <summary>
        /// 字数据
        /// </summary>
        public short[] WordBuf;
    }
}
