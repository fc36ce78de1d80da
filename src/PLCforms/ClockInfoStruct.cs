/*
 * Reads seven consecutive PLC registers into the clock fields as decimal strings (week excepted)
 * and returns an error code.
 */
using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    public struct ClockInfoStruct
    {
        public String Second;
        public String Minute;
        public String Hour;
        public String Day;
        public String Month;
        public String Year;
        public String Week;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Common.ErrCodeEnum ReadFromPLC(PLC mPlc)
        {
            Common.ErrCodeEnum mErrCode;
            short[] nAddrValue;

            // Fields change only when this read reports OK; otherwise they keep their old values
            // and the read's code is returned.
            mErrCode = mPlc.Comms.ReadPLCReg(16397, 7, out nAddrValue);
            if (mErrCode == Common.ErrCodeEnum.OK)
            {
                try
                {
                    Second = Convert.ToString(nAddrValue[0], 10);
                    Minute = Convert.ToString(nAddrValue[1], 10);
                    Hour = Convert.ToString(nAddrValue[2], 10);
                    Day = Convert.ToString(nAddrValue[3], 10);
                    Month = Convert.ToString(nAddrValue[4], 10);
                    Year = Convert.ToString(nAddrValue[5], 10);
                    // Week is converted in base 16, so a register value of 10 becomes "a", not
                    // "10".
                    Week = Convert.ToString(nAddrValue[6], 16);
                }
                catch (Exception)
                {
                    // Reached if, for example, the array is null or shorter than seven; fields
                    // assigned before the failure keep their new values.
                    mErrCode = Common.ErrCodeEnum.Common;
                }
            }
            return mErrCode;
        }
    }
}
