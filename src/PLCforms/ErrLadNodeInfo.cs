/*
 * Locates a ladder-node error code by its row and column.
 */
using ELSAREL.LorsaTix.Common;

namespace ELSAREL.LorsaTix.PLCforms
{
    //梯形图节点错误结构体
    public struct ErrLadNodeInfo
    {
        public int RowIndex;
        public int ColIndex;
        public ErrCodeEnum Err;
    }
}
