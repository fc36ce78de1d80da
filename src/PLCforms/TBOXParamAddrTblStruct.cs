/*
 * Keeps a typed copy of TBOX settings that sit at fixed offsets of a flat parameter buffer.
 * InitParamTbl allocates the arrays and must run before any other member, because a default struct
 * holds null arrays. ParamBufToParamTbl and ParamTblToParamBuf copy between buffer and arrays. The
 * get/set pairs turn the mask tables into lists of station numbers and the IP table into
 * station/IP records. Being a struct with array fields, copies of it share the same arrays.
 */
using System;
using System.Collections.Generic;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public struct TBOXParamAddrTblStruct
    {
        public ComPortTblStruct ComPortTbl;   //串口1的配置从地址

        public byte[] SendProtocalType;    //0/ Send_NoPhase   / 1 Send_HasPhase  / 2Send_Auto
        public byte[] ComProtocalType;    ////和XCP/AB通信的协议类型 0/modbus 1/ASCII 2/ Json  

        /// <summary>
        /// 主站的从站号 掩码表（256个byte对应从站号1~255 ） 若1号位置为1时，主站拥有读取 写1号从站的权限(实际型号1开始)
        /// </summary>
        public byte[] SlaveStationNum_MasterMaskTbl;

        /// <summary>
        /// 每个主站对应的IP表（1276个byte，第一个byte是数量，之后一个byte是站号，四个byte是IP 一共最多可以有255个主站（从站号））
        /// </summary>
        public byte[] MasterStationNum_IPTbl;

        /// <summary>
        /// 从站掩码表 若某位为1则当前从机允许被读取 0则禁止被读取
        /// </summary>
        public byte[] SlaveMaskTbl;

        /// <summary>
        /// Returns each index whose mask byte is nonzero, in ascending order; with bytes 1 and 5
        /// set it gives [1, 5].
        /// </summary>
        public List<int> GetSlaveStationNum_MasterMaskTbl()
        {
            var mList = new List<int>();
            for (int i = 0; i < SlaveStationNum_MasterMaskTbl.Length; i++)
            {
                if (SlaveStationNum_MasterMaskTbl[i] != 0) mList.Add(i);
            }
            return mList;
        }
        /// <summary>
        /// Clears the whole table, then marks each listed station with 0xFF. Numbers outside 0–255
        /// are skipped, duplicates are harmless, and only the first 256 list entries are looked at,
        /// so [1, 5, 300] marks bytes 1 and 5 only.
        /// </summary>
        public void SetSlaveStationNum_MasterMaskTbl(List<int> SNumArr)
        {
            for (int i = 0; i < SlaveStationNum_MasterMaskTbl.Length; i++)
            {
                SlaveStationNum_MasterMaskTbl[i] = 0;
            }
            for (int i = 0; i < SNumArr.Count && i < SlaveStationNum_MasterMaskTbl.Length; i++)
            {
                if (SNumArr[i] >= 0 && SNumArr[i] < SlaveStationNum_MasterMaskTbl.Length) SlaveStationNum_MasterMaskTbl[SNumArr[i]] = 0xff;
            }
        }

        public List<int> GetSlaveMaskTbl()
        {
            var mList = new List<int>();
            for (int i = 0; i < SlaveMaskTbl.Length; i++)
            {
                if (SlaveMaskTbl[i] != 0) mList.Add(i);
            }
            return mList;
        }
        /// <summary>
        /// Same clear-then-mark rule as the master mask setter, applied to the slave mask.
        /// </summary>
        public void SetSlaveMaskTbl(List<int> SNumArr)
        {
            for (int i = 0; i < SlaveMaskTbl.Length; i++)
            {
                SlaveMaskTbl[i] = 0;
            }
            for (int i = 0; i < SNumArr.Count && i < SlaveMaskTbl.Length; i++)
            {
                if (SNumArr[i] >= 0 && SNumArr[i] < SlaveMaskTbl.Length) SlaveMaskTbl[SNumArr[i]] = 0xff;
            }
        }

        /// <summary>
        /// Byte 0 holds the record count. Record i starts at 1 + 5*i: the station number, then four
        /// address octets that are joined with dots. Record 2, for instance, occupies bytes 11 to
        /// 15.
        /// </summary>
        public StationNum_IP[] GetMasterStationNum_IP()
        {
            int num = 1;
            StationNum_IP[] mList = new StationNum_IP[MasterStationNum_IPTbl[0]];
            for (int i = 0; i < mList.Length && num < MasterStationNum_IPTbl.Length; i++)
            {
                mList[i].StationNum = MasterStationNum_IPTbl[num];
                num++;
                mList[i].IP = MasterStationNum_IPTbl[num].ToString() + @"." + MasterStationNum_IPTbl[num + 1].ToString() + @"." + MasterStationNum_IPTbl[num + 2].ToString() + @"." + MasterStationNum_IPTbl[num + 3].ToString();
                num += 4;
            }

            return mList;
        }
        /// <summary>
        /// Writes the count byte, then five bytes per entry in the layout the getter reads. The
        /// count is cast to byte, so it only round-trips for up to 255 entries. Records past the
        /// new count stay in the array but are ignored on reading. byte.Parse throws on an octet
        /// that is not 0–255.
        /// </summary>
        public void SetMasterStationNum_IP(List<StationNum_IP> Arr)
        {
            int num = 1;
            MasterStationNum_IPTbl[0] = (byte)Arr.Count;

            for (int i = 0; i < Arr.Count && num < MasterStationNum_IPTbl.Length; i++)
            {
                var item = Arr[i];
                var IPs = item.IP.Split('.');
                MasterStationNum_IPTbl[num++] = item.StationNum;
                MasterStationNum_IPTbl[num++] = (byte)(byte.Parse(IPs[0]));
                MasterStationNum_IPTbl[num++] = (byte)(byte.Parse(IPs[1]));
                MasterStationNum_IPTbl[num++] = (byte)(byte.Parse(IPs[2]));
                MasterStationNum_IPTbl[num++] = (byte)(byte.Parse(IPs[3]));
            }
        }

        public int GetSendProtocalType()
        {
            return SendProtocalType[0];
        }
        public void SetSendProtocalType(int mSendProtocalType)
        {
            this.SendProtocalType[0] = (byte)mSendProtocalType;
        }

        public int GetComProtocalType()
        {
            return ComProtocalType[0];
        }
        public void SetComProtocalType(int mComProtocalType)
        {
            this.ComProtocalType[0] = (byte)mComProtocalType;
        }

        /// <summary>
        /// Sizes follow the buffer layout: 256 bytes per mask table and 1 + 5*255 = 1276 bytes for
        /// the IP table, enough for a count plus 255 records.
        /// </summary>
        public void InitParamTbl()
        {
            ComPortTbl.InitParamTbl();

            SendProtocalType = new byte[1];
            ComProtocalType = new byte[1]; // 和XCP/AB通信的协议类型 0/modbus 1/ASCII 2/ Json 

            SlaveStationNum_MasterMaskTbl = new byte[256];
            MasterStationNum_IPTbl = new byte[1+5*255];
            SlaveMaskTbl = new byte[256];
        }


        /// <summary>
        /// Shift is 0, so the offsets are absolute: master mask at 512–767, IP table at 768–2043,
        /// slave mask from 2044. The buffer must reach index 2043. The slave mask is read only as
        /// far as the buffer goes, so a 2100-byte buffer fills just its first 56 bytes.
        /// </summary>
        public void ParamBufToParamTbl(byte[] mParamBuf)
        {
            int Shift = 0;
            for (int i = 0; i < 1; i++)
            {

                ComPortTbl.Parity[i] = mParamBuf[341 - Shift + i];  //串口1的数据校验位
                ComPortTbl.DataBits[i] = mParamBuf[342 - Shift + i];  //串口1的数据长度（位数）
                ComPortTbl.StopBits[i] = mParamBuf[343 - Shift + i];  //串口1的停止位长度（1~3）
                ComPortTbl.SendTimeDelay[i] = mParamBuf[344 - Shift + i];  //发送端延时（次数）
                SendProtocalType[i] = mParamBuf[360 - Shift + i];  // 从站 发送端协议
                ComProtocalType[i] = mParamBuf[361 - Shift + i];  // 和XCP/AB通信的协议类型 0/modbus 1/ASCII 2/ Json  
            }
            for (int i = 0; i < 2; i++)
            {
                ComPortTbl.BaudRate[i] = mParamBuf[340 - Shift + i];  //串口1的波特率（Baud）
            }
            for (int i = 0; i < 1276; i++)
            {
                MasterStationNum_IPTbl[i] = mParamBuf[768 - Shift + i];  //主站 站号对应IP表  1276个字节
            }
            for (int i = 0; i < 256; i++)
            {

                SlaveStationNum_MasterMaskTbl[i] = mParamBuf[512 - Shift + i];    //主站 从站号掩码表（256个byte）
                if (2044 - Shift + i < mParamBuf.Length) SlaveMaskTbl[i] = mParamBuf[2044 - Shift + i];  //从站掩码表（256个byte）
            }

        }

        /// <summary>
        /// Mirror of ParamBufToParamTbl with the same offsets. The array is filled in place and
        /// never replaced through ref, bytes outside these ranges keep their values, and slave mask
        /// bytes past the end are not written.
        /// </summary>
        public void ParamTblToParamBuf(ref byte[] mParamBuf)
        {
            int Shift = 0;
            for (int i = 0; i < 1; i++)
            {
                mParamBuf[341 - Shift + i] = ComPortTbl.Parity[i];  //串口1的数据校验位
                mParamBuf[342 - Shift + i] = ComPortTbl.DataBits[i];  //串口1的数据长度（位数）
                mParamBuf[343 - Shift + i] = ComPortTbl.StopBits[i];  //串口1的停止位长度（1~3）
                mParamBuf[344 - Shift + i] = ComPortTbl.SendTimeDelay[i];  //发送端延时（次数）
                mParamBuf[360 - Shift + i] = SendProtocalType[i];  // 从站 发送端协议
                mParamBuf[361 - Shift + i] = ComProtocalType[i];  // 和XCP/AB通信的协议类型 0/modbus 1/ASCII 2/ Json 
            }
            for (int i = 0; i < 2; i++)
            {
                mParamBuf[340 - Shift + i] = ComPortTbl.BaudRate[i];  //串口1的波特率（Baud）
            }
            for (int i = 0; i < 1276; i++)
            {
                mParamBuf[768 - Shift + i] = MasterStationNum_IPTbl[i];  //主站 站号对应IP表  1276个字节
            }
            for (int i = 0; i < 256; i++)
            {

                mParamBuf[512 - Shift + i] = SlaveStationNum_MasterMaskTbl[i];    //主站 从站号掩码表（256个byte）
                if (2044 - Shift + i < mParamBuf.Length) mParamBuf[2044 - Shift + i] = SlaveMaskTbl[i];  //从站掩码表（256个byte）
            }
        }
    }
}
