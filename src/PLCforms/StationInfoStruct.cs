namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// PLC：工程保存模式
    /// </summary>
    public enum SaveModeEnum
    {
        /// <summary>
        /// Editable is 0, so an unset SaveModeEnum means Editable.
        /// </summary>
        SourceCode = 2,  //源码模式
        OnlyDownload = 3, //只下载代码不能编辑
        Editable = 0,      //源码+目标码模式
        NotEditable = 1    //仅目标码模式
    }
}
