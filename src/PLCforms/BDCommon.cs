/*
 * Lists expansion-board configurations, with None first at 0. Also defines a serializable block of
 * 16-bit data with its start address and a flag.
 */
using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    public enum BDConfigEnum
    {
        None,
        SerialPort,
        BD_2AD2PT_P,
        BD_2AD2PT1DA_P,
        BD_2TC_P,
        BD_4AD_P
    }

    [Serializable]
    public struct BDDataStruct
    {
        public bool Visible; //读写标志
        public int Addr; //读写起始地址
        public short[] Data;//数据
    }
}
