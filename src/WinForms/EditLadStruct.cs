namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 编辑操作枚举
    /// </summary>
    public enum EditOptEnum
    {
        SelAll,
        Copy,
        Paste,
        Cut,
        Del,
        Redo,
        Undo,
        InsertOneRow,
        DelOneRow
    }

    /// <summary>
    /// 梯形图显示工具条时：  编辑线类型枚举
    /// </summary>
    public enum EditLadEnum
    {
        /// <summary>
        /// None is 0, so a default EditLadEnum means view only.
        /// </summary>
        None,        //仅查看
        EditLine,    //编辑线
        DeleteLine   //删除线
    }
}
