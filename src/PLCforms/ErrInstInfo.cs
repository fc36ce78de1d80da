/*
 * Locates an instruction error by row and accumulated step count.
 */
using ELSAREL.LorsaTix.Common;

namespace ELSAREL.LorsaTix.PLCforms
{
    //指令错误结构体
    public struct ErrInstInfo
    {
        public int AccSteps;
        public int RowIndex;
        public ErrCodeEnum Err;
    }

}
