/*
 * Maps the form's per-segment frequency, pulse count and time values onto the register arrays in
 * an instruction's operand expansion list. There are four layouts, chosen by single or multi
 * segment and by 16 or 32 bit width. In single mode the list holds three entries: frequency, pulse
 * count and time. In multi mode entry 0 interleaves each segment's frequency and pulse count, and
 * entry 1 holds the time. A 32-bit value takes two registers, low word first.
 * ResizeFreq_PlsNumArray must run for the current mode before the getters and setters, because
 * they index the arrays assuming that layout.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;

namespace ELSAREL.LorsaTix.WinForms
{
    partial class PLSRForm
    {
        /// <summary>
        /// 该结构用于辅助获取和设置属性
        /// </summary>
        public  class PLSRInstDataZone
        {
            /// <summary>
            /// Set only by the data constructor. When it is null, Data falls back to the form's
            /// InstExData, so one helper type serves both a caller-supplied record and the form's
            /// own.
            /// </summary>
            InstConfigData mData;
            PLSRForm mPLSRForm;

            private InstConfigData Data 
            { 
                get 
                {   if(mData == null) return mPLSRForm.InstExData;
                    else return mData;
                }
            }

            /// <summary>
            /// Binds to the form. Each access to Data reads whatever InstExData holds at that
            /// moment, not what it held at construction.
            /// </summary>
            public PLSRInstDataZone(PLSRForm f)
            {
                mPLSRForm = f;
            }

            /// <summary>
            /// The passed record must not be null. A null mData makes Data read through mPLSRForm,
            /// which this constructor leaves unset.
            /// </summary>
            public PLSRInstDataZone(InstConfigData Data)
            {
                mData = Data;
            }

            /// <summary>
            /// 获得频率值
            /// </summary>
            public int GetFreq(int index, bool IsSingle, bool Is16Bit)
            {
                // In single mode the entry holds only one value, so index is expected to be 0
                // here.
                if (IsSingle)
                {
                    if (Is16Bit)
                        return Data.OperandExpandList[0].CnfRegVal[index];
                    else {
                        // The low word sits at index and the high word at index + 1. Both are cast
                        // to UInt16 first so a negative low register does not sign-extend over the
                        // high half. Example: registers -31072 (0x86A0) and 1 combine to
                        // 0x000186A0 = 100000.
                        Int32 re = (UInt16)Data.OperandExpandList[0].CnfRegVal[index + 1] << 16 |
                            (UInt16)Data.OperandExpandList[0].CnfRegVal[index];
                        return re;
                    }
                }
                else
                {
                    // In multi mode each 16-bit segment takes two registers, frequency then pulse
                    // count, so segment 3's frequency (index 2) is at register 4.
                    if (Is16Bit)
                    {
                        return Data.OperandExpandList[0].CnfRegVal[index * 2];
                    }
                    else
                    {
                        // Each 32-bit segment takes four registers: frequency low and high at
                        // index*4 and index*4+1, then pulse count low and high at index*4+2 and
                        // index*4+3. Index 1 reads its frequency from registers 4 and 5.
                        Int32 re = (UInt16)Data.OperandExpandList[0].CnfRegVal[index * 4 + 1] << 16 |
                            (UInt16)Data.OperandExpandList[0].CnfRegVal[index * 4];
                        return re;
                    }
                }
            }

            /// <summary>
            /// 设置频率值
            /// </summary>
            public void SetFreq(int index, int value, bool IsSingle, bool Is16Bit)
            {
                // Uses the same register positions as GetFreq, so a value written here reads back
                // from the same registers.
                if (IsSingle)
                {
                    if (Is16Bit)
                    {
                        // The cast keeps only the low 16 bits. AdjustValRange limits the form's
                        // inputs to -32768..32767 in 16-bit mode.
                        Data.OperandExpandList[0].CnfRegVal[index] = (Int16)value;
                    }
                    else
                    {
                        // The int is split into its low and high halves. The (Int16) casts wrap in
                        // C#'s default unchecked context, so 100000 is stored as -31072 and 1,
                        // which GetFreq rebuilds to 100000.
                        Data.OperandExpandList[0].CnfRegVal[index] = (Int16)(value & 0xffff);
                        Data.OperandExpandList[0].CnfRegVal[index + 1] = (Int16)(value >> 16);
                    }
                }
                else
                {
                    if (Is16Bit)
                    {
                        Data.OperandExpandList[0].CnfRegVal[index * 2] = (Int16)value;
                    }
                    else
                    {
                        Data.OperandExpandList[0].CnfRegVal[index * 4] = (Int16)(value & 0xffff);
                        Data.OperandExpandList[0].CnfRegVal[index * 4 + 1] = (Int16)(value >> 16);
                    }
                }
            }

            /// <summary>
            /// 获得脉冲数
            /// </summary>
            public int GetPlsNum(int index, bool IsSingle, bool Is16Bit)
            {
                // Single mode keeps the pulse count in its own entry 1. Multi mode reads it from
                // entry 0, right after each segment's frequency.
                if (IsSingle)
                {
                    if (Is16Bit)
                        return Data.OperandExpandList[1].CnfRegVal[index];
                    else
                    {
                        Int32 re = (UInt16)Data.OperandExpandList[1].CnfRegVal[index + 1] << 16 |
                            (UInt16)Data.OperandExpandList[1].CnfRegVal[index];
                        return re;
                    }
                }
                else
                {
                    if (Is16Bit)
                    {
                        // The offset of 1 skips the segment's frequency register.
                        return Data.OperandExpandList[0].CnfRegVal[index * 2 + 1];
                    }
                    else
                    {
                        // The offset of 2 skips the segment's two frequency registers. The high
                        // word again sits at the next index.
                        Int32 re = (UInt16)Data.OperandExpandList[0].CnfRegVal[index * 4 + 2 + 1] << 16 |
                            (UInt16)Data.OperandExpandList[0].CnfRegVal[index * 4 + 2];
                        return re;
                    }
                }
            }

            /// <summary>
            /// 设置脉冲数
            /// </summary>
            public void SetPlsNum(int index, int value, bool IsSingle, bool Is16Bit)
            {
                // Writes to the same positions GetPlsNum reads, splitting 32-bit values the same
                // way SetFreq does.
                if (IsSingle)
                {
                    if (Is16Bit)
                    {
                        Data.OperandExpandList[1].CnfRegVal[index] = (Int16)value;
                    }
                    else
                    {
                        Data.OperandExpandList[1].CnfRegVal[index] = (Int16)(value & 0xffff);
                        Data.OperandExpandList[1].CnfRegVal[index + 1] = (Int16)(value >> 16);
                    }
                }
                else
                {
                    if (Is16Bit)
                    {
                        Data.OperandExpandList[0].CnfRegVal[index * 2 + 1] = (Int16)value;
                    }
                    else
                    {
                        Data.OperandExpandList[0].CnfRegVal[index * 4 + 2] = (Int16)(value & 0xffff);
                        Data.OperandExpandList[0].CnfRegVal[index * 4 + 2 + 1] = (Int16)(value >> 16);
                    }
                }
            }

            /// <summary>
            /// 获得时间
            /// </summary>
            public UInt16 GetTime(bool IsSingle)
            {
                // The time register is in entry 2 in single mode and in entry 1 in multi mode,
                // matching the entry order ResizeFreq_PlsNumArray builds. The UInt16 cast reads
                // the stored Int16 as 0..65535, so -1 comes back as 65535.
                if (IsSingle)
                {
                    return (UInt16)Data.OperandExpandList[2].CnfRegVal[0];
                }
                else
                {
                    return  (UInt16)Data.OperandExpandList[1].CnfRegVal[0];
                }
            }

            /// <summary>
            /// 设置时间
            /// </summary>
            public void SetTime(UInt16 value, bool IsSingle)
            {
                // Values above 32767 are stored as negative Int16 numbers and read back unchanged
                // through GetTime's UInt16 cast.
                if (IsSingle)
                {
                    Data.OperandExpandList[2].CnfRegVal[0] = (Int16)value;
                }
                else
                {
                    Data.OperandExpandList[1].CnfRegVal[0] = (Int16)value;
                }
            }

            /// <summary>
            /// 获取段数量
            /// </summary>
            public int GetSegmentCount(bool Is16Bit)
            {
                // Derives the count from the multi-mode length of entry 0, which
                // ResizeFreq_PlsNumArray sizes one segment larger than requested. Example: 8
                // registers in 16-bit mode give 8 / 2 - 1 = 3, and 16 registers in 32-bit mode
                // give 16 / 4 - 1 = 3.
                int re;
                if (Is16Bit)
                {
                    re = Data.OperandExpandList[0].CnfRegVal.Length / 2 - 1;
                }
                else
                {
                    re = Data.OperandExpandList[0].CnfRegVal.Length / 4 - 1;
                }

                // A single-mode or short array gives less than 1 here. For example, a 2-register
                // 32-bit entry gives 2 / 4 - 1 = -1, which is raised to 1.
                if (re < 1) re = 1;
                return re;
            }

            /// <summary>
            /// 调整内部所有指向频率和脉冲个数的数组的大小（应界面变换时必须调用的方法）
            /// </summary>
            public void ResizeFreq_PlsNumArray(int SecLen, bool IsSingle, bool Is16Bit)
            {
                // Rebuilds the operand list in place for the given segment count and mode. Entries
                // 0 and 1 are read before the list is cleared, so it must already hold at least
                // two entries.
                int I;
                LadNodeOpdExpandData PulseFreq;
                LadNodeOpdExpandData PulseNum;
                if (!IsSingle)
                {
                    // The old entries are kept in locals before Clear because the emptied list is
                    // refilled with NewSize results made from them.
                    PulseFreq = Data.OperandExpandList[0];
                    PulseNum = Data.OperandExpandList[1];
                    Data.OperandExpandList.Clear();
                    if (Is16Bit)
                    {
                        // Allocates one segment more than SecLen: SecLen 3 gives (3 + 1) * 2 = 8
                        // registers.
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(PulseFreq, (SecLen + 1) * 2)
                        );

                        // The extra final pair (registers 6 and 7 in that example) is zeroed on
                        // every resize, whatever NewSize placed there.
                        I = Data.OperandExpandList[0].CnfRegVal.Length - 1;
                        Data.OperandExpandList[0].CnfRegVal[I] = 0;
                        Data.OperandExpandList[0].CnfRegVal[I - 1] = 0;

                        // This second entry stays one register long; GetTime and SetTime use it in
                        // multi mode.
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(PulseNum, 1)
                        );
                    }
                    else
                    {
                        // In 32-bit mode SecLen 3 gives (3 + 1) * 4 = 16 registers, and the last
                        // four are zeroed below.
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(PulseFreq, (SecLen + 1) * 4)
                        );

                        I = Data.OperandExpandList[0].CnfRegVal.Length - 1;
                        Data.OperandExpandList[0].CnfRegVal[I] = 0;
                        Data.OperandExpandList[0].CnfRegVal[I - 1] = 0;
                        Data.OperandExpandList[0].CnfRegVal[I - 2] = 0;
                        Data.OperandExpandList[0].CnfRegVal[I - 3] = 0;

                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(PulseNum, 1)
                        );
                    }
                    
                    
                }
                else
                {
                    // The existing time entry is carried over only when a third entry exists.
                    // Otherwise a new one-register INT16 entry is made, so a list coming from the
                    // two-entry multi layout still gets a time slot.
                    PulseFreq = Data.OperandExpandList[0];
                    PulseNum = Data.OperandExpandList[1];
                    LadNodeOpdExpandData TimeInfo;
                    if (Data.OperandExpandList.Count == 3)
                        TimeInfo = Data.OperandExpandList[2];
                    else TimeInfo = new LadNodeOpdExpandData(CommonDataTypeID.INT16_, 1, 0);
                    Data.OperandExpandList.Clear();
                    // 16-bit single mode needs one register for each value. 32-bit mode needs two
                    // for frequency and for pulse count, but time stays one register in both
                    // cases.
                    if (Is16Bit)
                    {
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(PulseFreq, 1)
                        );
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(PulseNum, 1)
                        );
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(TimeInfo, 1)
                        );
                    }
                    else
                    {
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(PulseFreq, 2)
                        );
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(PulseNum, 2)
                        );
                        Data.OperandExpandList.Add(
                            LadNodeOpdExpandData.NewSize(TimeInfo, 1)
                        );
                    }
                }
            }

        }
    }
}
