/*
 * Prepares a buffer for a block of registers of one user type. It looks up the internal register
 * type and start address in RegInfo.UserRegInfo at the enum value minus one. M and SM registers
 * get one bit each, packed eight per byte and rounded up, so Count 10 gives 2 bytes. Every other
 * type gets one short per register.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    using ELSAREL.LorsaTix.PLCforms;
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public struct RegInit
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(int pStartInd, int pCount, UserRegTypeEnum URegType)
        {
            this.StartInd = pStartInd;
            this.Count = pCount;
            this.InteRegType = RegInfo.UserRegInfo[(int) URegType - 1].InternalRegNo;
            this.Addr = RegInfo.UserRegInfo[(int) URegType - 1].StartAddr;
            if ((URegType == UserRegTypeEnum.M) || (URegType == UserRegTypeEnum.SM))
            {
                this.DArr = null;
                this.BArr = new byte[(this.Count / 8) + ((this.Count % 8) == 0 ? 0 : 1)];
            }
            else
            {
                this.DArr = new short[this.Count];
                this.BArr = null;
            }
        }

        public int StartInd;
        public int Count;
        public InternalRegTypeEnum InteRegType;
        public int Addr;
        public short[] DArr;
        public byte[] BArr;
        public int[][] StartCountSub;
    }
}
