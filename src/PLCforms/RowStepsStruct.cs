/*
 * Per-row record of a running step total and a visibility flag.
 */
using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    public struct RowSteps
    {
        public Int32 AccSteps;      //累计步骤数
        public Boolean Visible;     // 隐藏标志
    }
}
