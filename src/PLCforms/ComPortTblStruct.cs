/*
 * Holds serial port settings, each in a small byte array. The get and set methods read and write
 * the first byte of their array. InitParamTbl must run first, because the arrays start out null.
 */
using System;
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public struct ComPortTblStruct
    {
        public byte[] BaudRate;
        public byte[] Parity;
        public byte[] DataBits;
        public byte[] StopBits;
        public byte[] SendTimeDelay;
        static int[] baudRateTable;

        static ComPortTblStruct()
        {
            baudRateTable = new int[] { 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        }

    	/// <summary>
    	/// BaudRate[0] holds an index into the table, not a rate. For example, index 9 gives
    	/// 115200, and any index past the end gives 19200.
    	/// </summary>
    	public int GetBaudRate()
        {
            if(BaudRate[0] >= 0 && BaudRate[0] < baudRateTable.Length)
                return baudRateTable[BaudRate[0]];
            return 19200;
        }

        public void SetBaudRate(int mBaudRate)
        {
            // Stores the index of the first table rate at or above the request, so 10000 becomes
            // index 6 (19200). A rate above 115200 leaves the stored byte unchanged.
            for (int i = 0; i < baudRateTable.Length; i++)
            {
                if (mBaudRate <= baudRateTable[i]) { BaudRate[0] = (byte)i; return; }
            }
        }

        public int GetParity()
        {
            return Parity[0];
        }

        public void SetParity(int mParity)
        {
            Parity[0] = (byte)mParity;
        }

        public int GetDataBits()
        {
            return DataBits[0];
        }

        public void SetDataBits(int mDataBits)
        {
            DataBits[0] = (byte)mDataBits;
        }

        public int GetStopBits()
        {
            return StopBits[0];
        }

        public void SetStopBits(int mStopBits)
        {
            StopBits[0] = (byte)mStopBits;
        }

        public int GetSendTimeDelay()
        {
            return SendTimeDelay[0];
        }

        public void SetSendTimeDelay(int mSendTimeDelay)
        {
            SendTimeDelay[0] = (byte)mSendTimeDelay;
        }

        public void InitParamTbl()
        {
            BaudRate = new byte[1];
            Parity = new byte[1];
            DataBits = new byte[1];
            StopBits = new byte[1];
            SendTimeDelay = new byte[2];
        }
    }
}
