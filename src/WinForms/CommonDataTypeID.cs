namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 数据区中按类型排定的操作数序号
    /// </summary>
    public static class CommonDataTypeID
    {
        /// <summary>
        /// 16 位单字的操作数（PLSR 单段的加减速时间，第 3 个操作数）
        /// </summary>
        public const int INT16_ = 2;
    }
}
