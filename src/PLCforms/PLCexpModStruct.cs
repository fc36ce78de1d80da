/*
 * Holds a PLC link's communication settings and the status and description bytes of one expansion
 * module. CommModeStruct clears the device's server and box connection flags whenever the mode
 * becomes Com or LAN is switched on. PLCExpModStruct keeps raw buffers whose fixed byte positions
 * are read back through small accessors.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI;
using System.Text;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.Communication;

namespace ELSAREL.LorsaTix.PLCforms
{
    public struct CommModeStruct
    {
        private CommModeEnum mode;
        /// <summary>
        /// mode!=tcp的时候其值无意义 
        /// </summary>
        private bool isLAN;

        /// <summary>
        /// Switching to Com drops both connection flags on the current device, so a serial link
        /// never stays marked as connected to a server or box.
        /// </summary>
        public CommModeEnum Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                if (mode == CommModeEnum.Com)
                {
                    if(Device!=null)
                    {
                        Device.SoftDev.IsConnectToServer = false;
                        Device.SoftDev.IsConnectToBOX = false;
                    }
                }
            }
        }
        public byte StationNum;
        public IPDeviceBase Device;
        public bool IsGBOX
        {
            get
            {
                // True only for a non-Com link whose device is a GBox slave.
                return Mode != CommModeEnum.Com && Device.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave;
            }
        }

        public string GetModeStr()
        {
            if (mode == CommModeEnum.Com) return mode.ToString();
            // Non-Com modes append the inner or outer network text, chosen by isLAN.
            return  mode.ToString()+ (isLAN?LangPLC.innerNet:LangPLC.outerNet);
        }
        public bool IsLAN
        {
            get { return isLAN; }
            set
            {
                isLAN = value;

                if (value)
                {
                    if(Device!=null)
                    {
                        Device.SoftDev.IsConnectToServer = false;
                        Device.SoftDev.IsConnectToBOX = false;
                    }
                }
            }            
        } 
        /// <summary>
        /// Mode and IsLAN are set before Device is nulled so that their setters still reach the old
        /// device and clear its connection flags; nulling Device first would skip that.
        /// </summary>
        public void InitComMode()
        {
            Mode = CommModeEnum.Com;
            IsLAN = true;
            StationNum = 1;
            Device = null;
        }
    }

    [Serializable]
    public struct PLCExpModStruct
    {
        public short[] ModStaS;
        public byte[] ModMessB;
        /// <summary>
        /// 系统配置的残留信息
        /// </summary>
        public byte[] ConfModMessB;

        /// <summary>
        /// Allocates fresh arrays of the same lengths, so the copy shares no buffer with the
        /// source; all three arrays must be non-null.
        /// </summary>
        public PLCExpModStruct Copy()
        {
            PLCExpModStruct p;
            p.ModStaS = new short[ModStaS.Length];
            p.ModMessB = new byte[ModMessB.Length];
            p.ConfModMessB = new byte[ConfModMessB.Length];

            ModStaS.CopyTo(p.ModStaS, 0);
            ModMessB.CopyTo(p.ModMessB, 0);
            ConfModMessB.CopyTo(p.ConfModMessB, 0);

            return p;
        }
        /// <summary>
        /// 清楚记录的数据
        /// 主要用于本体初始化
        /// </summary>
        public void InitStruct()
        {
            ModStaS = new short[8];
            ModMessB = new byte[40];
            ConfModMessB = new byte[82];
        }
        /// <summary>
        /// Bit 0 of the first status word marks the module as present.
        /// </summary>
        public bool IsExist { get { if ((ModStaS[0] & 0x0001) == 1)return true; else return false; } }
        /// <summary>
        /// Bytes 0 to 6 of ModMessB hold counts, address length and version numbers; the
        /// description text starts at byte 7.
        /// </summary>
        public int GetInBitNum() { return ModMessB[0]; }
        public int GetOutBitNum() { return ModMessB[1]; }
        public int GetInByteNum() { return ModMessB[2]; }
        public int GetOutByteNum() { return ModMessB[3]; }
        public int GetAddrLen() { return ModMessB[4]; }
        public int GetMainVersion() { return ModMessB[5]; }
        public int GetSubVersion() { return ModMessB[6]; }

        public string GetInfoStr()
        {
            // Decodes from byte 7 to the end, then trims trailing NULs before trailing spaces; a
            // 40-byte buffer yields at most 33 characters.
            if (ModMessB != null)
                return System.Text.Encoding.ASCII.GetString(ModMessB, 7, ModMessB.Length - 7).TrimEnd('\0').TrimEnd(' ');
            else
                return "";
        }
        public bool InitModuleInfo(PLC mPLC, SpecRegAddrEnum Addr)
        {
            // Reads 20 registers from Addr straight into ModMessB, replacing the array, and
            // returns true only when the read reports OK.
            if (mPLC.Comms.ReadPLCReg((int)Addr, 20, out ModMessB) == ErrCodeEnum.OK)
                return true;
            else
                return false;
        }
        public void SetInfoStr(string str)
        {
            byte[] StrByte = System.Text.Encoding.Default.GetBytes(str);

            if (ModMessB == null)
                ModMessB = new byte[40];

            // Writes at most Length minus 7 bytes, so with a 40-byte buffer a longer string is cut
            // to 33 bytes.
            Array.Copy(StrByte, 0, ModMessB, 7, Math.Min(StrByte.Length, ModMessB.Length - 7));
        }
    }
}
