namespace ELSAREL.LorsaTix.Common
{
    /// <summary>
    /// 工程配置文件名
    /// </summary>
    public static class ELCConfigSet
    {
        /// <summary>
        /// 功能块列表文件（在 AppHelper.DriverBackupFolder 下，SaveCFunList 读写）
        /// </summary>
        public static string FuncBlockPath = "FuncBlockList.xfl";
    }
}
