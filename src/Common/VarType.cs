namespace ELSAREL.LorsaTix.Common
{
    // Variety.dll CheckOperand 返回的操作数类别
    public enum VarType : byte
    {
        /// <summary>
        /// The member order fixes the byte values, which must match the categories CheckOperand
        /// returns.
        /// </summary>
        K16, // 常数
        ADDR, // 寄存器
        AddrEx, // 带偏移的寄存器
        AddrK, // 字寄存器的位
        AddrIK, // 位寄存器组成的字
        AddrKEx, // 带偏移的字寄存器的位
        AddrIKEx, // 带偏移的位寄存器组成的字
        Fun, // 功能块
        Label // 标号
    }
}
