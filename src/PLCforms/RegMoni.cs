/*
 * Mirrors the PLC's register memory in local bit and word buffers and keeps those buffers
 * refreshed for the editor's monitoring views. On each tick of a background thread, OnMonitorTick
 * asks each view that is monitoring for the registers it currently shows: the ladder grid, the
 * register monitor forms, the free monitor form and the data draw forms. Each Gather method
 * appends read requests to RegMoniComm. Communication then turns indexed addresses into absolute
 * ones, sorts and merges the requests, reads them through plc.Comms, stores the results in the
 * buffers and clears the list. Views read cached values back with GetValFromPLCMem or
 * GetVal64FromPLCMem, and the Set methods write single values straight to the PLC.
 */
using App.Logging;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.WinForms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.PLCforms
{
	public class RegMoni
    {
        /// <summary>
        /// Created lazily by TimerStart and reused when polling is started again; TimerStop and the
        /// finalizer stop it.
        /// </summary>
        MyThread monitorThread;
        /// <summary>
        /// Local copies of PLC memory, one per register type. Element i holds the register at the
        /// type's StartAddr plus i, as StoreBitValues and StoreWordValues compute the index.
        /// </summary>
        public BitArray X;
        public BitArray Y;
        public BitArray M;
        public BitArray S;
        public BitArray T;
        public BitArray C;
        public BitArray SM;
        public Int16[] D;
        public Int16[] FD;
        public Int16[] TD;
        public Int16[] CD;
        /// <summary>
        /// Besides its own registers, entries 180 to 195 hold the 16 pointer registers that
        /// ApplyIndexOffsets reads. GetValFromPLCMem and GetVal64FromPLCMem add these values for
        /// indexed requests.
        /// </summary>
        public Int16[] SD;
        public Int16[] SFD;
        public Int16[] ED;
        public BitArray TG;
        public BitArray SSM;
        public Int16[] SSD;
        public Int16[] SSFD;

        /// <summary>
        /// Pending read requests for the current batch. The Gather methods and MoniReg_D append to
        /// it, and Communication sorts, merges, reads and then clears it, so it must be refilled
        /// before every Communication call.
        /// </summary>
        public List<MonitorCommStruct> RegMoniComm;
        PLC plc;

        /// <summary>
        /// Orders requests for MergeRequests: bit requests come before word requests, then
        /// ascending FirstAddr, then ascending EndAddr, so overlapping or nearby ranges end up next
        /// to each other. RegType is not compared, which is why MergeRequests checks it before
        /// joining two neighbours.
        /// </summary>
        class RegAddressComparer : IComparer<MonitorCommStruct>
        {
            int IComparer<MonitorCommStruct>.Compare(MonitorCommStruct a, MonitorCommStruct b)
            {
                if (a.Bit_Word != b.Bit_Word)
                {
                    if (a.Bit_Word) return -1;
                    else return 1;
                }
                if (a.FirstAddr == b.FirstAddr)
                {
                    if (a.EndAddr < b.EndAddr) return -1;
                    else if (a.EndAddr > b.EndAddr) return 1;
                    else return 0;
                }
                if (a.FirstAddr < b.FirstAddr) return -1;
                else return 1;
            }
        }
        RegAddressComparer L_Compare = new RegAddressComparer();

        /// <summary>
        /// Orders requests by ascending OffSet. Unindexed requests carry -1, so they sort ahead of
        /// indexed ones with non-negative OffSet, and ApplyIndexOffsets can find the first indexed
        /// entry with one forward scan.
        /// </summary>
        class OffsetComparer : IComparer<MonitorCommStruct>
        {
            int IComparer<MonitorCommStruct>.Compare(MonitorCommStruct a, MonitorCommStruct b)
            {
                if (a.OffSet < b.OffSet) return -1;
                if (a.OffSet > b.OffSet) return 1;
                return 0;
            }
        }
        OffsetComparer OffSet_Compare = new OffsetComparer();

        public static ErrCodeEnum CommMoniErr = ErrCodeEnum.OK;

        /// <summary>
        /// Builds the thread on the first call, with OnMonitorTick as callback and 10 as second
        /// argument, and then starts it. Later calls start the same instance again.
        /// </summary>
        public void TimerStart()
        {
            if (monitorThread == null)
            {
                monitorThread = new MyThread(OnMonitorTick, 10);
            }
            monitorThread.Start();
        }

        /// <summary>
        /// Requires TimerStart to have run first; until then monitorThread is null and this call
        /// throws a NullReferenceException, as does ThreadResume.
        /// </summary>
        public void ThreadPause()
        {
            monitorThread.Pause();
        }

        public void ThreadResume()
        {
            monitorThread.Resume();
        }

        /// <summary>
        /// Stops polling only when the ladder, the current register monitor form and the free
        /// monitor form have all stopped monitoring. If MoniFrm or FreeMoniFrm is null, the thread
        /// keeps running. Data draw forms are not consulted here.
        /// </summary>
        public void TimerStop()
        {
            if (!plc.XCLad.IsMonitor)
            {
                if (plc.MoniFrm != null && !plc.MoniFrm.IsMonitor)
                {
                    if (plc.FreeMoniFrm != null && !plc.FreeMoniFrm.IsMonitor)
                    {
                        if (monitorThread != null)
                        {
                            monitorThread.Stop();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops the polling thread during finalization, if one was ever created.
        /// </summary>
        ~RegMoni()
        {
            if (monitorThread != null) monitorThread.Stop();
        }

        /// <summary>
        /// One polling cycle. Requests from every monitoring view are queued first and then read by
        /// a single Communication call, so MergeRequests can combine overlapping ranges coming from
        /// different views into one read.
        /// </summary>
        private void OnMonitorTick()
        {
            Debug.WriteLine("¼à¿ØÊ±¼äµ½");
            if (plc.XCLad.IsMonitor) GatherLadMoni(plc.XCLad.DG);

            // GatherDataMoni reads only plc.MoniFrm, so each monitoring form in MoniFrmList is
            // made current in turn. The original form is restored afterwards.
            RegMonitorForm savedForm = plc.MoniFrm;

            for (int i = 0; i < plc.MoniFrmList.Count; i++)
            {
                if (plc.MoniFrmList[i].IsMonitor)
                {
                    plc.MoniFrm = plc.MoniFrmList[i];
                    GatherDataMoni();
                }
            }
            plc.MoniFrm = savedForm;

            if (plc.FreeMoniFrm.IsMonitor) GatherFreeMoni();

            // GatherDataDrawMoni likewise reads plc.DataDrawFrm; unlike MoniFrm, that field is
            // left pointing at the last monitoring form in the list.
            for (int i = 0; i <  plc.DataDrawFrmList.Count; i++)
            {
                if ( plc.DataDrawFrmList[i].IsMonitor)
                {
                     plc.DataDrawFrm =  plc.DataDrawFrmList[i];
                    GatherDataDrawMoni();
                }
            }

            Communication();
            Debug.WriteLine("¼à¿ØÊ±¼äµ½(½áÊø)");
        }

        /// <summary>
        /// Reads one scope channel's block of D registers at once rather than waiting for the next
        /// tick. DataType 0 reads Count words and any other type twice as many: RegNo 100, Count 10
        /// and DataType 1 give FirstAddr 100, Count 20 and EndAddr 120. Since it calls
        /// Communication, requests already queued are read in the same batch.
        /// </summary>
        public void MoniReg_D(int id)
        {
            Debug.WriteLine("¼à¿ØÊ±¼äµ½");
            MonitorCommStruct Moni = new MonitorCommStruct();
            Moni.OperandString = "D" + plc.DataDrawFrm.ScopeData[id].RegNo.ToString() + "~D" + (plc.DataDrawFrm.ScopeData[id].RegNo + plc.DataDrawFrm.ScopeData[id].Count).ToString();
            Moni.RegType = InternalRegTypeEnum.D;
            Moni.ShowBit_Word = false;
            Moni.OffSet = -1;
            Moni.FirstAddr = plc.DataDrawFrm.ScopeData[id].RegNo;
            if (plc.DataDrawFrm.ScopeData[id].DataType == 0)
            {
                Moni.EndAddr = plc.DataDrawFrm.ScopeData[id].RegNo + plc.DataDrawFrm.ScopeData[id].Count;
                Moni.Count = plc.DataDrawFrm.ScopeData[id].Count;
            }
            else
            {
                Moni.EndAddr = plc.DataDrawFrm.ScopeData[id].RegNo + plc.DataDrawFrm.ScopeData[id].Count * 2;
                Moni.Count = plc.DataDrawFrm.ScopeData[id].Count * 2;
            }
            RegMoniComm.Add(Moni);
            Communication();
            Debug.WriteLine("¼à¿ØÊ±¼äµ½(½áÊø)");
        }


        /// <summary>
        /// Sizes each buffer as NumMax + 1 from RegInfo.InterRegInfo entries 0 to 17, taken in the
        /// order the fields are declared, so that table's order must match this list of types.
        /// </summary>
        public RegMoni(PLC mPLC)
        {
            monitorThread = null;
            X = new BitArray(RegInfo.InterRegInfo[0].NumMax + 1);
            Y = new BitArray(RegInfo.InterRegInfo[1].NumMax + 1);
            M = new BitArray(RegInfo.InterRegInfo[2].NumMax + 1);
            S = new BitArray(RegInfo.InterRegInfo[3].NumMax + 1);
            T = new BitArray(RegInfo.InterRegInfo[4].NumMax + 1);
            C = new BitArray(RegInfo.InterRegInfo[5].NumMax + 1);
            SM = new BitArray(RegInfo.InterRegInfo[6].NumMax + 1);
            D = new Int16[RegInfo.InterRegInfo[7].NumMax + 1];
            FD = new Int16[RegInfo.InterRegInfo[8].NumMax + 1];
            TD = new Int16[RegInfo.InterRegInfo[9].NumMax + 1];
            CD = new Int16[RegInfo.InterRegInfo[10].NumMax + 1];
            SD = new Int16[RegInfo.InterRegInfo[11].NumMax + 1];
            SFD = new Int16[RegInfo.InterRegInfo[12].NumMax + 1];
            ED = new Int16[RegInfo.InterRegInfo[13].NumMax + 1];
            TG = new BitArray(RegInfo.InterRegInfo[14].NumMax + 1);
            SSM = new BitArray(RegInfo.InterRegInfo[15].NumMax + 1);
            SSD = new Int16[RegInfo.InterRegInfo[16].NumMax + 1];
            SSFD = new Int16[RegInfo.InterRegInfo[17].NumMax + 1];
            RegMoniComm = new List<MonitorCommStruct>();
            plc = null;
            plc = mPLC;
        }

        /// <summary>
        /// Returns the bit buffer for a bit register type; any other type, word types included,
        /// falls back to M.
        /// </summary>
        public BitArray GetPLCBitMemBuf(InternalRegTypeEnum RegType)
        {
            switch (RegType)
            {
                case InternalRegTypeEnum.X:
                    return X;
                case InternalRegTypeEnum.Y:
                    return Y;
                case InternalRegTypeEnum.M:
                    return M;
                case InternalRegTypeEnum.S:
                    return S;
                case InternalRegTypeEnum.T:
                    return T;
                case InternalRegTypeEnum.C:
                    return C;
                case InternalRegTypeEnum.SM:
                    return SM;
                case InternalRegTypeEnum.TG:
                    return TG;
                case InternalRegTypeEnum.SSM:
                    return SSM;
            }
            return M;
        }
        /// <summary>
        /// Returns the word buffer for a word register type; any other type, bit types included,
        /// falls back to D.
        /// </summary>
        public Int16[] GetPLCWordMemBuf(InternalRegTypeEnum RegType)
        {
            switch (RegType)
            {
                case InternalRegTypeEnum.D:
                    return D;
                case InternalRegTypeEnum.FD:
                    return FD;
                case InternalRegTypeEnum.TD:
                    return TD;
                case InternalRegTypeEnum.CD:
                    return CD;
                case InternalRegTypeEnum.SD:
                    return SD;
                case InternalRegTypeEnum.SFD:
                    return SFD;
                case InternalRegTypeEnum.ED:
                    return ED;
                case InternalRegTypeEnum.SSD:
                    return SSD;
                case InternalRegTypeEnum.SSFD:
                    return SSFD;
            }
            return D;
        }

        /// <summary>
        /// Returns the cached value a request describes, as an int. The index is FirstAddr minus
        /// the type's StartAddr, and InterRegInfo is indexed by the enum value minus one. An index
        /// outside the buffer is logged with the operand text and yields 0.
        /// </summary>
        public int GetValFromPLCMem(MonitorCommStruct Moni)
        {
            BitArray src;
            Int16[] dst;

            int StartIndex = Moni.FirstAddr - RegInfo.InterRegInfo[(byte)Moni.RegType - 1].StartAddr;
            // Indexed requests add a pointer value cached in SD. For example, OffSet 3 reads
            // SD[180 + 6] = SD[186], and OffSet 10003 reads SD[181 + 20006 - 20000] = SD[187].
            if (Moni.OffSet != -1)
            {
                if (Moni.OffSet < 10000)
                {
                    StartIndex += SD[180 + Moni.OffSet * 2];
                }
                else
                {
                    StartIndex += SD[181 + Moni.OffSet * 2 - 20000];
                }
            }
            // For bit types, Count 1 gives 0 or 1, Count 16 packs 16 bits from the start index
            // through ReadBitsToInt16, and any other count uses ReadBitsToInt32.
            if (Moni.Bit_Word)
            {
                src = GetPLCBitMemBuf(Moni.RegType);
                if (StartIndex < 0 || StartIndex > src.Length - 1)
                {
                    AppHelper.LogMessage(MultiLanguage.LangRegMoni.RegAddrOverflow + Moni.OperandString);
                    return 0;
                }
                if (Moni.Count == 1)
                {
                    if (src[StartIndex]) return 1;
                    else return 0;
                }
                else if (Moni.Count == 16)
                {
                    return AppHelper.ReadBitsToInt16(src, StartIndex);
                }
                else
                {
                    return AppHelper.ReadBitsToInt32(src, StartIndex);
                }
            }
            else
            {
                dst = GetPLCWordMemBuf(Moni.RegType);
                if (StartIndex < 0 || StartIndex > dst.Length - 1)
                {
                    AppHelper.LogMessage(MultiLanguage.LangRegMoni.RegAddrOverflow + Moni.OperandString);
                    return 0;
                }
                // A single word comes back sign-extended. Two words combine low word first, and
                // the UInt16 casts stop a negative low word from filling the high half: 0xFFFF at
                // StartIndex and 0x0001 after it give 0x0001FFFF.
                if (Moni.Count == 1)
                {
                    return dst[StartIndex];
                }
                else
                {
                    // CD indexes above 199 are moved down by 56, matching the shift
                    // StoreWordValues applies when it stores CD data. Index 256 therefore reads
                    // CD[200] and CD[201].
                    if (Moni.RegType == InternalRegTypeEnum.CD && StartIndex > 199)
                    {
                        StartIndex = StartIndex - 200 - 56 + 200;
                    }
                    return ((UInt16)dst[StartIndex + 1] << 16 | (UInt16)dst[StartIndex]);
                }
            }
        }

        /// <summary>
        /// Same lookup as GetValFromPLCMem, widened to Int64. Bit requests also accept Count 32 and
        /// otherwise read 64 bits; word requests longer than two words read four.
        /// </summary>
        public Int64 GetVal64FromPLCMem(MonitorCommStruct Moni)
        {
            BitArray src;
            Int16[] dst;

            int StartIndex = Moni.FirstAddr - RegInfo.InterRegInfo[(byte)Moni.RegType - 1].StartAddr;
            if (Moni.OffSet != -1)
            {
                if (Moni.OffSet < 10000)
                {
                    StartIndex += SD[180 + Moni.OffSet * 2];
                }
                else
                {
                    StartIndex += SD[181 + Moni.OffSet * 2 - 20000];
                }
            }
            if (Moni.Bit_Word)
            {
                src = GetPLCBitMemBuf(Moni.RegType);
                if (StartIndex < 0 || StartIndex > src.Length - 1)
                {
                    AppHelper.LogMessage(MultiLanguage.LangRegMoni.RegAddrOverflow + Moni.OperandString);
                    return 0;
                }
                if (Moni.Count == 1)
                {
                    if (src[StartIndex]) return 1;
                    else return 0;
                }
                else if (Moni.Count == 16)
                {
                    return AppHelper.ReadBitsToInt16(src, StartIndex);
                }
                else if (Moni.Count == 32)
                {
                    return AppHelper.ReadBitsToInt32(src, StartIndex);
                }
                else
                {
                    return AppHelper.ReadBitsToInt64(src, StartIndex);
                }
            }
            else
            {
                dst = GetPLCWordMemBuf(Moni.RegType);
                if (StartIndex < 0 || StartIndex > dst.Length - 1)
                {
                    AppHelper.LogMessage(MultiLanguage.LangRegMoni.RegAddrOverflow + Moni.OperandString);
                    return 0;
                }
                if (Moni.Count == 1)
                {
                    return dst[StartIndex];
                }
                else if (Moni.Count == 2)
                {
                    if (Moni.RegType == InternalRegTypeEnum.CD && StartIndex > 199)
                    {
                        StartIndex = StartIndex - 200 - 56 + 200;
                    }
                    // The two-word expression is computed as an int and only then widened, so a
                    // high word with its top bit set gives a negative Int64, the same as the
                    // 32-bit value.
                    return ((UInt16)dst[StartIndex + 1] << 16 | (UInt16)dst[StartIndex]);
                }
                else
                {
                    if (Moni.RegType == InternalRegTypeEnum.CD && StartIndex > 199)
                    {
                        StartIndex = StartIndex - 200 - 56 + 200;
                    }
                    // Builds the value from four words, highest word first, masking each with
                    // 0xffff so its sign does not spread. Words 1, 0, 0 and 0x8000 from StartIndex
                    // upward give 0x8000000000000001.
                    Int64 Value;
                    Value = 0;
                    Value <<= 16;
                    Value |= dst[StartIndex + 3] & 0xffff;
                    Value <<= 16;
                    Value |= dst[StartIndex + 2] & 0xffff;
                    Value <<= 16;
                    Value |= dst[StartIndex + 1] & 0xffff;
                    Value <<= 16;
                    Value |= dst[StartIndex] & 0xffff;
                    return Value;
                }
            }
        }

        /// <summary>
        /// Copies bits read from the PLC into the bit buffer, starting at FirstAddr minus the
        /// type's StartAddr. A block that would run past the buffer end is logged and dropped
        /// whole; a negative start index is dropped without a log entry.
        /// </summary>
        private void StoreBitValues(MonitorCommStruct Moni, BitArray val)
        {
            int StartIndex = Moni.FirstAddr - RegInfo.InterRegInfo[(byte)Moni.RegType - 1].StartAddr;
            BitArray dst = GetPLCBitMemBuf(Moni.RegType);
            if (StartIndex > dst.Length - 1 || StartIndex + val.Length > dst.Length)
            {
                AppHelper.LogMessage(MultiLanguage.LangRegMoni.RegAddrOverflow + Moni.OperandString);
            }
            else if (StartIndex >= 0 && StartIndex + val.Length - 1 < dst.Length)
            {
                for (int i = StartIndex, j = 0; j < val.Length; i++, j++)
                {
                    dst[i] = val[j];
                }
            }
        }
        /// <summary>
        /// Word counterpart of StoreBitValues. For CD, an index above 199 is shifted down by 56
        /// after the first range check, so data for index 256 lands in CD[200], and the second
        /// check guards the shifted range.
        /// </summary>
        private void StoreWordValues(MonitorCommStruct Moni, Int16[] val)
        {
            int StartIndex = Moni.FirstAddr - RegInfo.InterRegInfo[(byte)Moni.RegType - 1].StartAddr;
            Int16[] dst = GetPLCWordMemBuf(Moni.RegType);
            if (StartIndex > dst.Length - 1 || StartIndex + val.Length > dst.Length)
            {
                AppHelper.LogMessage(MultiLanguage.LangRegMoni.RegAddrOverflow + Moni.OperandString);
            }
            else
            {
                if (Moni.RegType == InternalRegTypeEnum.CD && StartIndex > 199)
                {
                    StartIndex -= 56;
                }
                if (StartIndex >= 0 && StartIndex + val.Length - 1 < dst.Length)
                {
                    for (int i = StartIndex, j = 0; j < val.Length; i++, j++)
                    {
                        dst[i] = val[j];
                    }
                }
            }
        }

        /// <summary>
        /// Shrinks the request list so that fewer reads are sent. After sorting, neighbours of the
        /// same RegType are compared using EndAddr recomputed from FirstAddr and Count, not the
        /// stored value. The i-- after each merge makes the merged entry face the following one
        /// again, so a chain of close requests collapses into one.
        /// </summary>
        private void MergeRequests()
        {
            RegMoniComm.Sort(L_Compare);
            MonitorCommStruct old, next;
            for (int i = 0; i < RegMoniComm.Count - 1; i++)
            {
                old = RegMoniComm[i];
                next = RegMoniComm[i + 1];
                if (old.RegType == next.RegType)
                {
                    old.EndAddr = old.FirstAddr + old.Count - 1;
                    next.EndAddr = next.FirstAddr + next.Count - 1;
                    // A request that starts at or after the earlier one's end is joined when the
                    // gap is at most 3 addresses, and the addresses in between are read too.
                    // Example: D100 with Count 2 ends at 101, and D104 with Count 1 starts 3
                    // later, so together they become 100 to 104 with Count 5.
                    if (next.FirstAddr >= old.EndAddr)
                    {
                        if (next.FirstAddr - old.EndAddr <= 3)
                        {
                            old.EndAddr = next.EndAddr;
                            old.Count = old.EndAddr - old.FirstAddr + 1;
                            RegMoniComm[i] = old;
                            RegMoniComm.RemoveAt(i + 1);
                            i--;
                        }
                    }
                    else
                    {
                        // Here the next request starts inside the earlier one. It either stretches
                        // the earlier range to its own end or is removed because it lies wholly
                        // within it.
                        if (old.EndAddr < next.EndAddr)
                        {
                            old.EndAddr = next.EndAddr;
                            old.Count = old.EndAddr - old.FirstAddr + 1;
                            RegMoniComm[i] = old;
                            RegMoniComm.RemoveAt(i + 1);
                            i--;
                        }
                        else
                        {
                            RegMoniComm.RemoveAt(i + 1);
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns indexed requests into absolute ones, and must run before merging. After sorting by
        /// OffSet it finds the first request whose OffSet is not -1; if there is none, nothing is
        /// read and the method returns at once. The method returns true on every path.
        /// </summary>
        private bool ApplyIndexOffsets()
        {
            int i;
            int firstOffsetIndex = 0;
            bool hasOffset = false;

            RegMoniComm.Sort(OffSet_Compare);
            for (i = 0; i < RegMoniComm.Count; i++)
            {
                if (RegMoniComm[i].OffSet != -1)
                {
                    firstOffsetIndex = i;
                    hasOffset = true;
                    break;
                }
            }
            if (!hasOffset)
            {
                return true;
            }
            ErrCodeEnum r;
            Int16[] pointerRegs;
            // Reads the 16 registers at 16564 and keeps them in SD[180] to SD[195], so cached
            // reads of indexed requests can add the same pointer values later.
            r = plc.Comms.ReadPLCReg(16564, 16, out pointerRegs);
            for (i = 0; i < 16; i++)
            {
                SD[180 + i] = pointerRegs[i];
            }
            for (i = firstOffsetIndex; i < RegMoniComm.Count; i++)
            {
                // Shifts FirstAddr and EndAddr by one pointer register. OffSet 2 uses
                // pointerRegs[4], and OffSet 10002 uses pointerRegs[20004 + 1 - 20000] =
                // pointerRegs[5]. Entries are copied out, changed and written back into the list.
                if (RegMoniComm[i].OffSet != -1)
                {
                    if (RegMoniComm[i].OffSet < 10000)
                    {
                        if (RegMoniComm[i].Count == 2)
                        {
                            MonitorCommStruct temp = RegMoniComm[i];
                            temp.FirstAddr += pointerRegs[temp.OffSet * 2];
                            temp.EndAddr += pointerRegs[temp.OffSet * 2];
                            RegMoniComm[i] = temp;
                        }
                        else
                        {
                            MonitorCommStruct temp = RegMoniComm[i];
                            temp.FirstAddr += pointerRegs[temp.OffSet * 2];
                            temp.EndAddr += pointerRegs[temp.OffSet * 2];
                            RegMoniComm[i] = temp;
                        }
                    }
                    else
                    {
                        MonitorCommStruct temp = RegMoniComm[i];
                        temp.FirstAddr += pointerRegs[temp.OffSet * 2 + 1 - 20000];
                        temp.EndAddr += pointerRegs[temp.OffSet * 2 + 1 - 20000];
                        RegMoniComm[i] = temp;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs one batch of reads. ApplyIndexOffsets must come before MergeRequests, since merging
        /// compares absolute addresses. Each request is read with ReadPLCCoil or ReadPLCReg
        /// depending on Bit_Word, and successful results go into the buffers. A failed read does
        /// not stop the loop; its text is added to one message that is logged after all reads. The
        /// list is cleared in every case, and OK is always returned, so callers see failures only
        /// in the log.
        /// </summary>
        public ErrCodeEnum Communication()
        {
            ErrCodeEnum err;
            Int16[] RegValW;
            BitArray BitArrayW;

            MonitorCommStruct MoniComm;

            int i;
            string ErrString = "";

            ApplyIndexOffsets();
            MergeRequests();
            for (i = 0; i < RegMoniComm.Count; i++)
            {
                MoniComm = RegMoniComm[i];
                if (MoniComm.Bit_Word)
                {
                    err = plc.Comms.ReadPLCCoil(MoniComm.FirstAddr, MoniComm.Count, out BitArrayW);
                    if (err == ErrCodeEnum.OK)
                    {
                        StoreBitValues(MoniComm, BitArrayW);
                    }
                    else
                    {
                        Debug.Print("Í¨Ñ¶µ½ÖÐ¶Ï£¬ÖØ¶Áµã£º" + MoniComm.OperandString);
                        ErrString = ErrString + MultiLanguage.ErrString(ErrCodeEnum.RegMoni) + "£º" + MoniComm.OperandString + "£¬" + MultiLanguage.ErrString(err) + "\r\n";
                    }
                }
                else
                {
                    err = plc.Comms.ReadPLCReg(MoniComm.FirstAddr, MoniComm.Count, out RegValW);
                    if (err == ErrCodeEnum.OK)
                    {
                        StoreWordValues(MoniComm, RegValW);
                    }
                    else
                    {
                        Debug.Print("Í¨Ñ¶µ½ÖÐ¶Ï£¬ÖØ¶Áµã£º" + MoniComm.OperandString);
                        ErrString = ErrString + MultiLanguage.ErrString(ErrCodeEnum.RegMoni) + "£º" + MoniComm.OperandString + "£¬" + MultiLanguage.ErrString(err) + "\r\n";
                    }
                }
            }
            RegMoniComm.Clear();
            if (ErrString != "") AppHelper.LogMessage(ErrString);

            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// Queues requests for the ladder cells visible in the grid. DisplayedRowCount(true) counts
        /// partly shown rows and (false) only fully shown ones. A visible row range that goes past
        /// the ladder node array ends the method with nothing queued, while the column range is
        /// clamped to the array width. Each operand for which GetRegAddrAndCount returns true adds
        /// one request.
        /// </summary>
        public void GatherLadMoni(DataGridView DG)
        {
            int i, j;
            int MoniCount;
            if (DG.DisplayedRowCount(true) == 0)
            {
                return;
            }
            int FirstDisplayedCell_ColumnIndex = DG.FirstDisplayedScrollingColumnIndex;
            int FirstDisplayedCell_RowIndex = DG.FirstDisplayedScrollingRowIndex;
            int ColumnIndexEnd = DG.DisplayedColumnCount(false) + FirstDisplayedCell_ColumnIndex;
            int RowIndexEnd = DG.DisplayedRowCount(false) + FirstDisplayedCell_RowIndex;
            if (RowIndexEnd == DG.RowCount) RowIndexEnd--;
            if (RowIndexEnd > plc.XCLad.LadNodes.GetLength(0) - 1)
            {
                return;
            }
            if (ColumnIndexEnd > plc.XCLad.LadNodes.GetLength(1))
            {
                ColumnIndexEnd = plc.XCLad.LadNodes.GetLength(1);
            }
            MonitorCommStruct MoniComm;
            for (i = FirstDisplayedCell_RowIndex; i <= RowIndexEnd; i++)
            {
                for (j = FirstDisplayedCell_ColumnIndex; j < ColumnIndexEnd; j++)
                {
                    if (plc.XCLad.LadNodes[i, j].IsExistLadNode())
                    {
                        MoniCount = plc.XCLad.LadNodes[i, j].GetOperandCount();
                        for (int k = 0; k < MoniCount; k++)
                        {
                            if (plc.XCLad.LadNodes[i, j].OperandCode[k].GetRegAddrAndCount(out MoniComm, plc.XCLad.LadNodes[i, j], plc.XCLad.LadNodes[i, j].GetStrOperand(k)))
                                RegMoniComm.Add(MoniComm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues requests for the rows visible in plc.MoniFrm's active register grid. Each inner
        /// step counts one row in WordRegCount, or two for T and C, which also queue a paired
        /// request of another type for the same numbers. Each entry of GridShow.RegSection yields
        /// at most one contiguous request covering its visible rows.
        /// </summary>
        public bool GatherDataMoni()
        {
            RegMonitorForm.GridShowStruct GridShow = plc.MoniFrm.GridShow[(int)plc.MoniFrm.ActiveReg];
            bool is16bitQuote = ((plc.MoniFrm.ActiveReg == ShowRegEnum.T) || (plc.MoniFrm.ActiveReg == ShowRegEnum.C)) ? true : false;

            if (GridShow.DataGrid.DisplayedRowCount(true) == 0)
            {
                return true;
            }
            if (GridShow.DataGrid.FirstDisplayedScrollingRowIndex < 0) return true;

            int FirstDisplayedCell_RowIndex = GridShow.DataGrid.FirstDisplayedScrollingRowIndex;
            // For D and D8000 the row index is shifted by a tenth of the first shown number:
            // ShowRegFirstNum[6] of 100 adds 10, and ShowRegFirstNum[9] of 8100 also adds 10.
            if (plc.MoniFrm.ActiveReg == ShowRegEnum.D) FirstDisplayedCell_RowIndex = FirstDisplayedCell_RowIndex + plc.MoniFrm.ShowRegFirstNum[6] / 10;
            else if (plc.MoniFrm.ActiveReg == ShowRegEnum.D8000) FirstDisplayedCell_RowIndex = FirstDisplayedCell_RowIndex + (plc.MoniFrm.ShowRegFirstNum[9] - 8000) / 10;
            // The start row is rounded down to an even value, so 7 becomes 6. The end row adds the
            // fully shown rows plus one.
            if (FirstDisplayedCell_RowIndex % 2 != 0) FirstDisplayedCell_RowIndex--;


            int RowIndexEnd = FirstDisplayedCell_RowIndex + GridShow.DataGrid.DisplayedRowCount(false) + 1;
            if (RowIndexEnd == GridShow.DataGrid.RowCount) RowIndexEnd--;
            MonitorCommStruct MoniComm = new MonitorCommStruct();
            MoniComm.IsFloat = false;
            MoniComm.OffSet = -1;
            MoniComm.BitOffSet = -1;
            MoniComm.RegType = GridShow.RegType;

            MoniComm.Bit_Word = RegInfo.InterRegInfo[(byte)MoniComm.RegType - 1].Bit_Word;
            MoniComm.ShowBit_Word = MoniComm.Bit_Word;

            string RegName = MoniComm.RegType.ToString();

            MonitorCommStruct MoniComm2 = new MonitorCommStruct();
            string RegName2 = "";
            if (is16bitQuote)
            {
                MoniComm2.OffSet = -1;
                // The paired type is the enum value five places after the grid's type, and it is
                // always read as words.
                MoniComm2.RegType = (InternalRegTypeEnum)(byte)((byte)GridShow.RegType + 5);
                MoniComm2.Bit_Word = false;
                RegName2 = MoniComm2.RegType.ToString();
            }
            // Z and V rows are served by one fixed request for the 16 SD words from 16564 to
            // 16579, the same block ApplyIndexOffsets reads, and no sections are walked.
            if (plc.MoniFrm.ActiveReg == ShowRegEnum.Z || plc.MoniFrm.ActiveReg == ShowRegEnum.V)
            {
                MoniComm.Count = 16;
                MoniComm.EndAddr = 16579;
                MoniComm.FirstAddr = 16564;
                MoniComm.OperandString = "K2M0Z0";
                MoniComm.RegType = InternalRegTypeEnum.SD;
                RegMoniComm.Add(MoniComm);
                return true;
            }

            int WordRegCount = 0;
            bool FindFirstAddrFlag;
            int currNum;
            int LastNum = 0;
            int RegStartAddr;
            for (int j = 0; j < GridShow.RegSection.Count; j++)
            {
                FindFirstAddrFlag = false;
                RegStartAddr = RegInfo.InterRegInfo[(byte)MoniComm.RegType - 1].StartAddr;
                MoniComm.FirstAddr = RegStartAddr;
                currNum = GridShow.RegSection[j].NumMin;
                // When a section starts inside the grid row that holds the previous section's last
                // number, the row counter steps back so the shared row is not counted twice. With
                // LastNum 5 and ColCount 8, that row ends at 5 - 5 + 8 - 1 = 7, so a section
                // starting at 6 shares it.
                if (currNum > 0 && LastNum > 0 && currNum < LastNum - LastNum % GridShow.ColCount + GridShow.ColCount - 1)
                {
                    if (is16bitQuote) WordRegCount -= 2; else WordRegCount--;
                }
                LastNum = GridShow.RegSection[j].NumMax;
                MoniComm.Count = 0;
                // Each step covers one row of ColCount numbers. The first visible row fixes
                // FirstAddr as StartAddr plus that row's first number. Full rows add ColCount and
                // the last row adds what is left: with NumMin 0, NumMax 13 and ColCount 8, the
                // rows add 8 and 6, giving Count 14. Passing RowIndexEnd leaves only this section.
                for (int i = currNum; i <= LastNum; i += GridShow.ColCount)
                {
                    if (WordRegCount >= FirstDisplayedCell_RowIndex && WordRegCount <= RowIndexEnd)
                    {
                        if (FindFirstAddrFlag == false)
                        {
                            MoniComm.FirstAddr += i;
                            FindFirstAddrFlag = true;
                        }
                        if (i + GridShow.ColCount < LastNum)
                        {
                            MoniComm.Count += GridShow.ColCount;
                        }
                        else
                        {
                            MoniComm.Count += (LastNum - i + 1);
                        }
                    }
                    else if (WordRegCount > RowIndexEnd)
                    {
                        break;
                    }
                    if (is16bitQuote) WordRegCount += 2; else WordRegCount++;
                }
                if (MoniComm.Count > 0)
                {
                    MoniComm.EndAddr = MoniComm.FirstAddr + MoniComm.Count - 1;
                    MoniComm.OperandString = RegName + (MoniComm.FirstAddr - RegStartAddr).ToString() + "~" + RegName + (MoniComm.EndAddr - RegStartAddr).ToString();
                    RegMoniComm.Add(MoniComm);
                    if (is16bitQuote)
                    {
                        MoniComm2.Count = MoniComm.Count;
                        // For the second C section the paired request is twice as long and its
                        // index is remapped: C index 200 becomes 200 * 2 - 200 + 56 = 256 in the
                        // paired type. Other sections use the same index there. The paired
                        // OperandString keeps the unmapped numbers.
                        if (plc.MoniFrm.ActiveReg == ShowRegEnum.C && j == 1)
                        {
                            MoniComm2.Count = MoniComm.Count * 2;
                            MoniComm2.FirstAddr = (MoniComm.FirstAddr - RegStartAddr) * 2 - 200 + 56 + RegInfo.InterRegInfo[(byte)MoniComm2.RegType - 1].StartAddr;
                            MoniComm2.EndAddr = MoniComm2.FirstAddr + MoniComm2.Count - 1;
                        }
                        else
                        {
                            MoniComm2.FirstAddr = MoniComm.FirstAddr - RegStartAddr + RegInfo.InterRegInfo[(byte)MoniComm2.RegType - 1].StartAddr;
                            MoniComm2.EndAddr = MoniComm2.FirstAddr + MoniComm2.Count - 1;
                        }
                        MoniComm2.OperandString = RegName2 + (MoniComm.FirstAddr - RegStartAddr).ToString() + "~" + RegName2 + (MoniComm.EndAddr - RegStartAddr).ToString();
                        RegMoniComm.Add(MoniComm2);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Queues the ready-made RegMoniInfo of each visible free-monitor row unchanged. The end
        /// index is limited so that the loop stops before FreeMoniList.Count.
        /// </summary>
        public bool GatherFreeMoni()
        {
            if (plc.FreeMoniFrm.MoniGrid.DisplayedRowCount(true) == 0)
            {
                return true;
            }
            if (plc.FreeMoniFrm.MoniGrid.FirstDisplayedScrollingRowIndex < 0) return true;

            int FirstDisplayedCell_RowIndex = plc.FreeMoniFrm.MoniGrid.FirstDisplayedScrollingRowIndex;
            int RowIndexEnd = FirstDisplayedCell_RowIndex + plc.FreeMoniFrm.MoniGrid.DisplayedRowCount(false) + 1;
            if(RowIndexEnd > plc.FreeMoniFrm.FreeMoniList.Count - 1) RowIndexEnd = plc.FreeMoniFrm.FreeMoniList.Count;
            for (int i = FirstDisplayedCell_RowIndex; i < RowIndexEnd; i++)
                RegMoniComm.Add(plc.FreeMoniFrm.FreeMoniList[i].RegMoniInfo);

            return true;
        }

        /// <summary>
        /// Queues one D request for each scope channel that is shown and has Mode 0. It reads one
        /// word when DataType is 0, otherwise two, so RegNo 50 gives D50~D51 with Count 2. Bit_Word
        /// is never set, so it keeps its default of false and these requests are read as words.
        /// </summary>
        public bool GatherDataDrawMoni()
        {
            MonitorCommStruct MoniComm = new MonitorCommStruct();

            for (int i = 0; i < plc.DataDrawFrm.ScopeData.Length; i++)
            {
                if ( plc.DataDrawFrm.ScopeData[i].IsShow
                    && plc.DataDrawFrm.ScopeData[i].Mode == 0)
                {
                    MoniComm.OperandString = "D" + plc.DataDrawFrm.ScopeData[i].RegNo.ToString();
                    MoniComm.RegType = InternalRegTypeEnum.D;
                    MoniComm.ShowBit_Word = false;
                    MoniComm.OffSet = -1;
                    MoniComm.FirstAddr = plc.DataDrawFrm.ScopeData[i].RegNo;
                    if (plc.DataDrawFrm.ScopeData[i].DataType == 0)
                    {
                        MoniComm.EndAddr = plc.DataDrawFrm.ScopeData[i].RegNo;
                        MoniComm.Count = 1;
                    }
                    else
                    {
                        MoniComm.EndAddr = plc.DataDrawFrm.ScopeData[i].RegNo + 1;
                        MoniComm.Count = 2;
                        MoniComm.OperandString = "D" + plc.DataDrawFrm.ScopeData[i].RegNo.ToString() + "~D" + (plc.DataDrawFrm.ScopeData[i].RegNo + 1).ToString();
                    }
                    RegMoniComm.Add(MoniComm);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes one bit. The address adds the same pointer register as the cached reads, taken
        /// from plc.XCRegMoni.SD. Requests not shown as bits return ErrCodeEnum.Common without
        /// writing. A bit inside a word register is a read-modify-write: the cached value from the
        /// last poll has bit BitOffSet set or cleared, and then one word, or the int when Count is
        /// not 1, is written back.
        /// </summary>
        public ErrCodeEnum SetBitOfReg_Coil(MonitorCommStruct MoniComm, bool val)
        {
            ErrCodeEnum err;
            int addr = 0;

            if (MoniComm.OffSet != -1)
            {
                if (MoniComm.OffSet < 10000)
                {
                    addr = MoniComm.FirstAddr + plc.XCRegMoni.SD[180 + MoniComm.OffSet * 2];
                }
                else
                {
                    addr = MoniComm.FirstAddr + plc.XCRegMoni.SD[181 + MoniComm.OffSet * 2 - 20000];
                }
            }
            else addr = MoniComm.FirstAddr;

            if (MoniComm.ShowBit_Word)
            {
                if (!MoniComm.Bit_Word)
                {
                    int val_bak = plc.XCRegMoni.GetValFromPLCMem(MoniComm);
                    val_bak = AppHelper.SetBit(val_bak, val ? 1 : 0, MoniComm.BitOffSet);

                    if (MoniComm.Count == 1)
                    {
                        err = plc.Comms.WritePLCReg(addr, (Int16)val_bak);
                    }
                    else
                    {
                        err = plc.Comms.WritePLCReg(addr, val_bak);
                    }
                }
                else
                {
                    err = plc.Comms.WritePLCCoil(addr, val);
                }
            }
            else err = ErrCodeEnum.Common;
            return err;
        }

        /// <summary>
        /// Writes a whole value and rejects requests shown as bits with ErrCodeEnum.Common. Word
        /// registers get an Int16 when Count is 1, otherwise the int; bit registers pass an Int16
        /// to WritePLCCoil when Count is 16, otherwise the int. The Int16 casts keep only the low
        /// 16 bits.
        /// </summary>
        public ErrCodeEnum SetWordOfReg_Coil(MonitorCommStruct MoniComm, int val)
        {
            ErrCodeEnum err;
            int addr = 0;

            if (MoniComm.OffSet != -1)
            {
                if (MoniComm.OffSet < 10000)
                {
                    addr = MoniComm.FirstAddr + plc.XCRegMoni.SD[180 + MoniComm.OffSet * 2];
                }
                else
                {
                    addr = MoniComm.FirstAddr + plc.XCRegMoni.SD[181 + MoniComm.OffSet * 2 - 20000];
                }
            }
            else addr = MoniComm.FirstAddr;

            if (!MoniComm.ShowBit_Word)
            {
                if (!MoniComm.Bit_Word)
                {
                    if (MoniComm.Count == 1)
                    {
                        err = plc.Comms.WritePLCReg(addr, (Int16)val);
                    }
                    else
                    {
                        err = plc.Comms.WritePLCReg(addr, val);
                    }
                }
                else
                {
                    if (MoniComm.Count == 16)
                    {
                        err = plc.Comms.WritePLCCoil(addr, (Int16)val);
                    }
                    else
                    {
                        err = plc.Comms.WritePLCCoil(addr, val);
                    }
                }
            }
            else err = ErrCodeEnum.Common;
            return err;
        }

        /// <summary>
        /// 64-bit variant of the word write. Word requests with Count 1 or 2 are cast to Int16 or
        /// Int32. Longer ones send four words, low word first, so 0x0004000300020001 goes out as 1,
        /// 2, 3, 4.
        /// </summary>
        public ErrCodeEnum SetWordOfReg_Coil(MonitorCommStruct MoniComm, Int64 val)
        {
            ErrCodeEnum err;
            int addr = 0;

            if (MoniComm.OffSet != -1)
            {
                if (MoniComm.OffSet < 10000)
                {
                    addr = MoniComm.FirstAddr + plc.XCRegMoni.SD[180 + MoniComm.OffSet * 2];
                }
                else
                {
                    addr = MoniComm.FirstAddr + plc.XCRegMoni.SD[181 + MoniComm.OffSet * 2 - 20000];
                }
            }
            else addr = MoniComm.FirstAddr;

            if (!MoniComm.ShowBit_Word)
            {
                if (!MoniComm.Bit_Word)
                {
                    if (MoniComm.Count == 1)
                    {
                        err = plc.Comms.WritePLCReg(addr, (Int16)val);
                    }
                    else if (MoniComm.Count == 2)
                    {
                        err = plc.Comms.WritePLCReg(addr, (Int32)val);
                    }
                    else
                    {
                        Int16[] data = new Int16[4];
                        data[0] = (Int16)(val);
                        data[1] = (Int16)(val >> 16);
                        data[2] = (Int16)(val >> 32);
                        data[3] = (Int16)(val >> 48);
                        err = plc.Comms.WritePLCReg(addr, 4, data);
                    }
                }
                else
                {
                    if (MoniComm.Count == 16)
                    {
                        err = plc.Comms.WritePLCCoil(addr, (Int16)(val));
                    }
                    else if (MoniComm.Count == 32)
                    {
                        err = plc.Comms.WritePLCCoil(addr, (Int32)(val));
                    }
                    else
                    {
                        // Bit requests other than 16 and 32 send 64 coils as eight bytes, lowest
                        // byte first: 0x0102 gives data[0] = 2 and data[1] = 1.
                        byte[] data = new byte[8];
                        data[0] = (byte)(val);
                        data[1] = (byte)(val >> 8);
                        data[2] = (byte)(val >> 16);
                        data[3] = (byte)(val >> 24);
                        data[4] = (byte)(val >> 32);
                        data[5] = (byte)(val >> 40);
                        data[6] = (byte)(val >> 48);
                        data[7] = (byte)(val >> 56);
                        err = plc.Comms.WritePLCCoil(addr, 64, data);
                    }
                }
            }
            else err = ErrCodeEnum.Common;
            return err;
        }

    }
}
