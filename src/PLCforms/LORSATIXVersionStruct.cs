/*
 * Version record: two Int16 version numbers plus the selected series name and selection record.
 */
using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public struct LORSATIXVersionStruct
    {
        public Int16 BtmVerNum;
        public Int16 HardwVerNum;
        public String PLCModelSeries; //只在选择型号的时候才有,芯片端无法读取
        public PLCSelStruct PLCMess; //只在选择型号的时候才有,芯片端无法读取
    }
}
