/*
 * Talks to a PLC through a Modbus object: typed coil and register access, run and stop, compiling
 * the project into staged files, downloading and uploading them, register and configuration
 * blocks, lock passwords and firmware self-update. Typed helpers pack values into byte buffers for
 * mbus; higher operations chain them, mostly inside Modbus.LockObject with a SetTimeouts call
 * reset by ApplyBaudTimeouts. A download builds files on disk, erases the user area, sends each
 * file while PLCDownProgAndCheck adds it to a 16-bit word sum, then sends that sum as file 255.
 * Shared state: SpecReg, funcaddr, funclistaddr and PLCDownProgSum, which is zeroed before each
 * download's first file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using CanOpen;
using App.Logging;
using Firmware;
using FirmwareFiles;
using Ports;
using Resources2;

namespace ELSAREL.LorsaTix.Communication
{
    /// <summary>
    /// One instance serves one PLC object and sends all traffic through its own Modbus instance,
    /// while Modbus.LockObject and Modbus.Retrytimes are reached through the type, so they are
    /// shared with every other instance.
    /// </summary>
    public class PLCComms
    {
        #region 语言文件
        /// <summary>
        /// Texts for progress steps, dialogs and debug output are taken from LPC.
        /// </summary>
        private static MultiLanguage.LangPLCCommsStruct LPC = MultiLanguage.LangPLCComms;
        #endregion
        #region 变量
        /// <summary>
        /// Set back to true at the start of the download, upload and self-update routines;
        /// DownloadUserData and UploadUserData return Cancel when it has been set to false between
        /// their steps.
        /// </summary>
        public bool IsContinue = true;                                                          //功能是否继续
        /// <summary>
        /// Cache of values read from the PLC: run state, table lengths, record length, user-space
        /// base and size, parameter base, cipher bytes and lock state. Later steps use these fields
        /// instead of querying again, so they are only as current as the last read.
        /// </summary>
        public SpecRegStruct SpecReg = new SpecRegStruct();                                     //特征寄存器
        private PLC thisPLC = null;                                                             //所属的PLC
        private Modbus mbus = null;                                                             //modbus ascii 通讯协议
        /// <summary>
        /// Set only around CreateDownloadFiles inside DownLoadFile and cleared right after,
        /// whatever that call returns.
        /// </summary>
        private bool IsDownLoading = false;                                                     //正在下载中
        /// <summary>
        /// Timeout in milliseconds for both directions during GetPLCStatus, so a status poll of an
        /// absent PLC fails after 50 ms.
        /// </summary>
        private int tOut = 50;
        /// <summary>
        /// Four addresses parsed as hex by SetClassinfo, in the order GFun, GSTR, CFun, CSTR;
        /// CreateInputFunc and DownloadFuncFile take [1]-[0] as the function-code length and
        /// [3]-[2] as the public-area length.
        /// </summary>
        public int[] funcaddr = new int[4];
        /// <summary>
        /// One address per function block, index-aligned with thisPLC.FuncBlocks; SetClassinfo
        /// reallocates it on each compile.
        /// </summary>
        public int[] funclistaddr = null;
        /// <summary>
        /// Running 16-bit sum of every word sent by CreateFile, DownloadFuncb and DownloadFuncFile;
        /// it is zeroed once before the first file and never between files, so its final value
        /// covers the whole transfer.
        /// </summary>
        private int PLCDownProgSum = 0;                                                         //编译用
        /// <summary>
        /// Timeout in milliseconds used for both directions while EraseUserArea waits for the erase
        /// reply.
        /// </summary>
        private int mTimeOut = 3000;                                                            //上下载超时时间
        /// <summary>
        /// Checksum bytes sent with file number 255, high byte in [0] and low byte in [1].
        /// PLCDownProgAndCheck refreshes them after each file; EncryptedFile overwrites them with
        /// its own sum on the self-update path.
        /// </summary>
        byte[] PLCDownProgAndChecksum = new byte[2];                                           //编译用
        #endregion
        #region 构造函数
        /// <summary>
        /// PLC通讯
        /// </summary>
        /// <param name="mPLC">所属PLC</param>
        public PLCComms(PLC mPLC)
        {
            this.thisPLC = mPLC;                                                                //指针指向主PLC
            // Each PLCComms owns its own Modbus instance, so the record length set through
            // SetOneRecLen applies only to this PLC's link.
            mbus = new Communication.Modbus(mPLC);                                              //modbus通讯类新建
        }
        #endregion

        #region 1.运行和停止
        /// <summary>
        /// 1C21/.启动PLC运行
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum RunPLC()
        {
            // Writing false to coil 0x6025 requests run; GetPLCStatus reads the same coil, where
            // false means Run. The write is tried at most twice, with a 100 ms pause after a
            // failure, under 1000 ms timeouts that ApplyBaudTimeouts resets afterwards.
            int i = 0;
            SerialPortHelper.SetTimeouts(1000, 1000);                                           //1000ms收不到响应启动提示
            ErrCodeEnum err;
            do                                                                                  //失败发2次
            {
                err = WritePLCCoil(0x6025, false);                                              //运行
                if (err != ErrCodeEnum.OK) Thread.Sleep(100);
                i++;
            } while (i < 2 && err != ErrCodeEnum.OK);
            SerialPortHelper.ApplyBaudTimeouts();

            // After a good write the status is polled up to 10 times, 150 ms apart after each
            // failed read. A poll that succeeds but shows a state other than Run yields PLCRun; if
            // every poll fails, the last read error is returned instead.
            if (err == ErrCodeEnum.OK)                                                          //写入成功
            {
                i = 0;
                do                                                                              //失败发10次
                {
                    err = GetPLCStatus();                                                       //检测到运行状态
                    if (err != ErrCodeEnum.OK) Thread.Sleep(150);
                    Debug.WriteLine( LPC.StartQuerying + i);
                    i++;
                } while (i < 10 && err != ErrCodeEnum.OK);
                if (err == ErrCodeEnum.OK)
                {
                    if (SpecReg.PLCStatus != PLCStatusEnum.Run) err = ErrCodeEnum.PLCRun;       //PLC启动失败
                }
                return err;
            }
            else return ErrCodeEnum.PLCRun;
        }
        /// <summary>
        /// 1C21/.请求PLC停止运行
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum StopPLC()
        {
            // Writes true to coil 0x6025 once, with no retry, under 2000 ms timeouts. After a 1 ms
            // pause a single status read must report Stop or PLCStop is returned; a failed write
            // also maps to PLCStop, while a failed status read returns the read error.
            SerialPortHelper.SetTimeouts(2000, 2000);                                           //2000ms收不到响应启动提示
            ErrCodeEnum err = WritePLCCoil(0x6025, true);                                       //停止
            SerialPortHelper.ApplyBaudTimeouts();
            if (err == ErrCodeEnum.OK)
            {
                System.Threading.Thread.Sleep(1);
                err = GetPLCStatus();                                                           //检测到停止状态
                if (err == ErrCodeEnum.OK)
                {
                    if (SpecReg.PLCStatus != PLCStatusEnum.Stop) err = ErrCodeEnum.PLCStop;     //PLC停止失败
                }
                return err;
            }
            else return ErrCodeEnum.PLCStop;
        }
        /// <summary>
        /// 获取PLC状态
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum GetPLCStatus()
        {
            // Modbus.Retrytimes is static, so lowering it to 2 affects every Modbus user until it
            // is set back to 3 below; the read itself runs under the shared lock with the 50 ms
            // tOut timeouts.
            Modbus.Retrytimes = 2;
            ErrCodeEnum err;
            bool s;
            PLCStatusEnum p;

            lock (Modbus.LockObject)
            {
                SerialPortHelper.SetTimeouts(tOut, tOut);                                       //触发提示时间，很短时间内再次发送该命令不触发提示
                err = ReadPLCCoil(0x6025, out s);                                               //检测到运行状态
                SerialPortHelper.ApplyBaudTimeouts();
            }

            Modbus.Retrytimes = 3;

            // Coil false maps to Run and true to Stop. Any read error marks the PLC OffLine and
            // resets the record length to 64 with NeedReadRecLen set; SpecReg.PLCStatus is updated
            // in both cases.
            if (err == ErrCodeEnum.OK)
            {
                if (!s) p = PLCStatusEnum.Run;
                else p = PLCStatusEnum.Stop;
            }
            else
            {
                p = PLCStatusEnum.OffLine;
                SetOneRecLen(64, true);
            }

            if (p != SpecReg.PLCStatus)
            {
                SpecReg.PLCStatus = p;
            }
            return err;
        }
        /// <summary>
        /// 初始化PLC
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum InitializePLC()
        {
            ErrCodeEnum err;

            // Sends mbus.Write(0, 0) under the lock with a 3000 ms / 1000 ms timeout pair and
            // returns its raw result; nothing is read back in this method.
            lock (Modbus.LockObject)
            {
                SerialPortHelper.SetTimeouts(3000, 1000);                                       //1000ms收不到响应启动提示
                err = mbus.Write(0, 0);                                                         //初始化，后验证   
                SerialPortHelper.ApplyBaudTimeouts();
            }
            return err;
        }
        /// <summary>
        /// 禁止所有输出
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public ErrCodeEnum ForbidAllOutput(bool val)
        {
            // Writes val straight to coil 0x6022.
            return this.WritePLCCoil(0x6022, val);                                                  //禁止输出信号
        }
        #endregion

        #region 2.通讯函数
        #region 2.1	读PLC线圈
        #region 2.1.1单线圈 一行
        /// <summary>
        /// 2.1.1.1读1线圈
        /// </summary>
        /// <param name="FstCoilAddr">线圈地址</param>
        /// <param name="Val">线圈值</param>
        /// <returns></returns>
        public ErrCodeEnum ReadPLCCoil(int FstCoilAddr, out bool Val)
        {
            // Reads one coil; Val stays false on any error and is true when the first returned
            // byte is non-zero.
            ErrCodeEnum err;
            byte[] tempBuf;
            err = mbus.ModbusReadCoil(FstCoilAddr, 1, out tempBuf);
            Val = false;
            if (err == ErrCodeEnum.OK)
            {
                if (tempBuf[0] != 0) Val = true;
            }
            return err;
        }
        /// <summary>
        /// 单线圈 16为
        /// </summary>
        /// <param name="FstCoilAddr"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public ErrCodeEnum ReadPLCCoil(int FstCoilAddr, out short Val)
        {
            // Reads 16 coils from FstCoilAddr; byte 0 holds coils 0-7 and byte 1 coils 8-15, so
            // coil n lands in bit n of Val. E.g. bytes 0x05,0x00 give 5, meaning coils +0 and +2
            // are on.
            ErrCodeEnum err;
            byte[] tempBuf;
            err = mbus.ModbusReadCoil(FstCoilAddr, 16, out tempBuf);
            Val = (short)((tempBuf[1] << 8) | tempBuf[0]);
            return err;
        }
        #region bit32
        /// <summary>
        /// 读单个线圈
        /// </summary>
        /// <param name="FstCoilAddr"></param>
        /// <param name="Val"></param>
        public ErrCodeEnum ReadPLCCoil(int FstCoilAddr, out int Val)
        {
            // Reads 32 coils and joins the four bytes with BitConverter, which on the usual
            // little-endian host puts coil n in bit n, as the 16-bit overload does.
            ErrCodeEnum err;
            byte[] tempBuf;
            err = mbus.ModbusReadCoil(FstCoilAddr,32, out tempBuf);
            Val = BitConverter.ToInt32(tempBuf, 0);
            return err;
        }
        #endregion
        #endregion bit32

        #region 2.1.2多线圈 多行
        /// <summary>
        /// 读多个线圈
        /// </summary>
        /// <param name="FstCoilAddr">起始地址</param>
        /// <param name="CoilNum">线圈数</param>
        /// <param name="Val">返回值</param>
        /// <returns></returns>
        public ErrCodeEnum ReadPLCCoil(int FstCoilAddr, int CoilNum, out byte[] Val)
        {
            // Returns the packed coil bytes from mbus unchanged, eight coils per byte.
            return this.mbus.ModbusReadCoil(FstCoilAddr, CoilNum, out Val);
        }
        public ErrCodeEnum ReadPLCCoil(int FstCoilAddr, int CoilNum, out BitArray Val)
        {
            // BitArray takes bit 0 of byte 0 first, so index i is coil FstCoilAddr+i. Setting
            // Length to CoilNum drops the padding bits: 10 coils arrive as 2 bytes (16 bits) and
            // are trimmed to 10.
            ErrCodeEnum err;
            byte[] buf;
            err = this.mbus.ModbusReadCoil(FstCoilAddr, CoilNum, out buf);
            Val = new BitArray(buf);
            Val.Length = CoilNum;
            return err;
        }
        public ErrCodeEnum ReadPLCCoil(int FstCoilAddr, int CoilNum, out bool[] Val)
        {
            // Copies the first CoilNum bits of the packed reply into a new array, in the same bit
            // order as the BitArray overload.
            ErrCodeEnum err;
            byte[] buf;
            err = this.mbus.ModbusReadCoil(FstCoilAddr, CoilNum, out buf);
            Val = new bool[CoilNum];
            BitArray ba = new BitArray(buf);
            for (int i = 0; i < CoilNum; i++) Val[i] = ba[i];
            return err;
        }
        #endregion 2.1.2
        #endregion 2.1
        #region 2.2	读PLC寄存器
        /// <summary>
        /// 读PLC寄存器1
        /// </summary>
        /// <param name="FstRegAddr">起始地址</param>
        /// <param name="Val">返回值</param>
        /// <returns></returns>
        public ErrCodeEnum ReadPLCReg(int FstRegAddr, out short Val)
        {
            // Register bytes arrive high byte first: bytes 0x12,0x34 give 0x1234. Val is 0 when
            // the read fails.
            ErrCodeEnum err;
            byte[] tempBuf;
            err = mbus.ModbusReadReg(FstRegAddr, 1, out tempBuf);
            Val = 0;
            if (err == ErrCodeEnum.OK)
            {
                Val = (short)((tempBuf[0] << 8) | tempBuf[1]);
            }
            return err;
        }
        public ErrCodeEnum ReadPLCReg(int FstRegAddr, out ushort Val)
        {
            // Reuses the signed read and reinterprets the bits, so a register holding 0xFFFF gives
            // 65535 instead of -1.
            ErrCodeEnum err;
            short temp;
            err = ReadPLCReg(FstRegAddr,out temp);
            Val = (ushort)temp;
            return err;
        }
        public ErrCodeEnum ReadPLCReg(int FstRegAddr, out int Val)
        {
            // Reads two registers with the low word in the first and the high word in the second,
            // each high byte first. E.g. bytes 0x56,0x78,0x12,0x34 give 0x12345678;
            // WritePLCReg(int) lays the bytes out the same way.
            ErrCodeEnum err;
            byte[] tempBuf;
            err = mbus.ModbusReadReg(FstRegAddr, 2, out tempBuf);
            Val = 0;
            if (err == ErrCodeEnum.OK)
            {
                Val = (tempBuf[2] << 24) | (tempBuf[3] << 16) | (tempBuf[0] << 8) | tempBuf[1];
            }
            return err;
        }
        public ErrCodeEnum ReadPLCReg(int FstRegAddr, out uint Val)
        {
            // Bit-level reinterpretation of the 32-bit read: 0xFFFFFFFF becomes 4294967295.
            ErrCodeEnum err;
            int temp;
            err = ReadPLCReg(FstRegAddr,out temp);
            Val = (uint)temp;
            return err;
        }
        /// <summary>
        /// 读PLC寄存器N
        /// </summary>
        /// <param name="FstRegAddr">起始地址</param>
        /// <param name="RegNum">寄存器个数</param>
        /// <param name="Val">返回值,INT8型，单个INT16数据按大端传输</param>
        /// <returns></returns>
        public ErrCodeEnum ReadPLCReg(int FstRegAddr, int RegNum, out byte[] Val)
        {
            // Returns the register bytes after they pass through AppHelper.SwapBytePairs;
            // ReadCiperCode and ReadLockPsw call SwapBytePairs again on this output.
            ErrCodeEnum err = this.mbus.ModbusReadReg(FstRegAddr, RegNum, out Val);
            AppHelper.SwapBytePairs(Val);
            return err;
        }
        /// <summary>
        /// 读PLC寄存器N
        /// </summary>
        /// <param name="FstRegAddr">起始地址</param>
        /// <param name="RegNum">寄存器个数</param>
        /// <param name="Val">返回</param>
        /// <returns></returns>
        public ErrCodeEnum ReadPLCReg(int FstRegAddr, int RegNum, out short[] Val)
        {
            // Val is allocated before the read, so on failure the caller gets RegNum zeros rather
            // than null. Each pair of reply bytes becomes one element, high byte first.
            Val = new short[RegNum];
            ErrCodeEnum err;
            byte[] tempBuf;
            int j = 0;
            err = mbus.ModbusReadReg(FstRegAddr, RegNum, out tempBuf);
            if (err == ErrCodeEnum.OK)
            {
                for (int i = 0; i < tempBuf.Length; i = i + 2)
                {
                    Val[j++] = (short)((tempBuf[i] << 8) | tempBuf[i + 1]);
                }
            }
            return err;
        }
        #endregion

        #region 2.3	向PLC线圈写入
        public ErrCodeEnum WritePLCCoil(int FstCoilAddr, bool Val)
        {
            // A single coil is sent as one byte holding 0 or 1.
            Byte[] tempECI = new byte[1];                                               // 输入信号 0.0x
            if (Val) tempECI[0] = 1;
            else tempECI[0] = 0;
            return mbus.ModbusWriteCoil(FstCoilAddr, 1, tempECI);
        }
        public ErrCodeEnum WritePLCCoil(int FstCoilAddr, int CoilNum, bool[] Val)
        {
            // Packs the flags into a BitArray and defers to the BitArray overload, passing CoilNum
            // through as the coil count.
            BitArray bt = new BitArray(Val);
            return WritePLCCoil(FstCoilAddr, CoilNum, bt);
        }
        /// <summary>
        /// 向PLC线圈写入
        /// </summary>
        /// <param name="FstCoilAddr">线圈地址</param>
        /// <param name="CoilNum">线圈个数</param>
        /// <param name="Val">写入值，CoilNum必须小于Val字节数*8</param>
        /// <returns></returns>
        public ErrCodeEnum WritePLCCoil(int FstCoilAddr, int CoilNum, byte[] Val)
        {
            // Val must already be packed eight coils per byte, coil 0 in bit 0 of byte 0.
            return mbus.ModbusWriteCoil(FstCoilAddr, CoilNum, Val);
        }
        /// <summary>
        /// 写入16位
        /// </summary>
        /// <param name="FstCoilAddr"></param>
        /// <param name="Val"></param>
        public ErrCodeEnum WritePLCCoil(int FstCoilAddr, short Val)
        {
            // BitConverter gives the low byte first, so bit n of Val drives coil FstCoilAddr+n,
            // mirroring ReadPLCCoil(int, out short).
            Byte[] tempECI = BitConverter.GetBytes(Val);
            return this.mbus.ModbusWriteCoil(FstCoilAddr, 16, tempECI);
        }
        #region bit32
        /// <summary>
        /// 写入32位
        /// </summary>
        /// <param name="FstCoilAddr"></param>
        /// <param name="Val"></param>
        public ErrCodeEnum WritePLCCoil(int FstCoilAddr, int Val)
        {
            // Same packing for 32 coils, mirroring ReadPLCCoil(int, out int).
            Byte[] tempECI = BitConverter.GetBytes(Val);
            return this.mbus.ModbusWriteCoil(FstCoilAddr, 32, tempECI);
        }
        #endregion
        public ErrCodeEnum WritePLCCoil(int FstCoilAddr, int CoilNum, BitArray Val)
        {
            // The byte count is the bit count rounded up to whole bytes: 10 bits give 10/8 + 1 = 2
            // bytes, 16 bits give exactly 2. The buffer size follows Val.Count, while the number
            // of coils written is CoilNum.
            Byte[] tempECI = new byte[Val.Count / 8 + ((Val.Count % 8 == 0) ? 0 : 1)];
            Val.CopyTo(tempECI, 0);
            return this.mbus.ModbusWriteCoil(FstCoilAddr, CoilNum, tempECI);
        }
        #endregion

        #region 2.4	向PLC寄存器写入
        /// <summary>
        /// 向PLC寄存器写入1
        /// </summary>
        /// <param name="FstRegAddr">寄存器地址</param>
        /// <param name="Val">写入值</param>
        public ErrCodeEnum WritePLCReg(int FstRegAddr, short Val)
        {
            // One register is sent high byte first, mirroring ReadPLCReg(int, out short): 0x1234
            // goes as 0x12,0x34.
            Byte[] tempECI = new byte[2];
            tempECI[0] = (byte)(Val >> 8);
            tempECI[1] = (byte)(Val & 0xFF);
            return this.mbus.ModbusWriteReg(FstRegAddr, 1, tempECI);
        }
        /// <summary>
        /// 向PLC寄存器写入1
        /// </summary>
        /// <param name="FstRegAddr">寄存器地址</param>
        /// <param name="Val">写入值</param>
        public ErrCodeEnum WritePLCReg(int FstRegAddr, ushort Val)
        {
            // The cast keeps the bit pattern, so 65535 is sent as 0xFF,0xFF.
            return WritePLCReg(FstRegAddr, (short)Val);
        }
        /// <summary>
        /// 写PLC寄存器2
        /// </summary>
        /// <param name="FstRegAddr"></param>
        /// <param name="Val"></param>
        public ErrCodeEnum WritePLCReg(int FstRegAddr, int Val)
        {
            // The low word goes to the first register and the high word to the second, each high
            // byte first: 0x12345678 is sent as 0x56,0x78,0x12,0x34.
            Byte[] tempECI = new byte[4];
            tempECI[0] = (byte)((Val >> 8) & 0xFF);
            tempECI[1] = (byte)(Val & 0xFF);
            tempECI[2] = (byte)(Val >> 24);
            tempECI[3] = (byte)((Val >> 16) & 0xFF);
            return this.mbus.ModbusWriteReg(FstRegAddr, 2, tempECI);
        }
        /// <summary>
        /// 写PLC寄存器2
        /// </summary>
        /// <param name="FstRegAddr"></param>
        /// <param name="Val"></param>
        public ErrCodeEnum WritePLCReg(int FstRegAddr, uint Val)
        {
            // Reinterprets as int so the 32-bit layout above is reused.
            return WritePLCReg(FstRegAddr,(int)Val);
        }
        /// <summary>
        /// 写PLC寄存器N
        /// </summary>
        /// <param name="FstRegAddr">起始地址</param>
        /// <param name="RegNum">寄存器个数</param>
        /// <param name="Val">写入16位有效数组</param>
        public ErrCodeEnum WritePLCReg(int FstRegAddr, int RegNum, short[] Val)
        {
            // The loop advances i twice per pass and p once, so each element fills two bytes, high
            // byte first: {0x1234, 0x5678} become 0x12,0x34,0x56,0x78. Val must hold at least
            // RegNum elements.
            int p = 0;
            int tempLen = RegNum * 2;
            Byte[] tempECI = new byte[tempLen];
            for (int i = 0; i < tempLen; i++)
            {
                tempECI[i] = (byte)(Val[p] >> 8);
                i++;
                tempECI[i] = (byte)(Val[p] & 0xFF);
                p++;
            }
            return this.mbus.ModbusWriteReg(FstRegAddr, RegNum, tempECI);
        }
        /// <summary>
        /// 写PLC寄存器N
        /// </summary>
        /// <param name="FstRegAddr">起始地址</param>
        /// <param name="RegNum">寄存器个数</param>
        /// <param name="mVal">写入8位值，长度为2*某数</param>
        public ErrCodeEnum WritePLCReg(int FstRegAddr, int RegNum, byte[] mVal)
        {
            // Swaps each byte pair before sending, so mVal is given low byte first per register:
            // RegNum 2 with 0x34,0x12,0x78,0x56 sends 0x12,0x34,0x56,0x78. mVal needs at least
            // RegNum*2 bytes; bytes past that stay zero in the copy.
            byte[] tempECI = new byte[mVal.Length];

            for (int i = 0; i < RegNum * 2 - 1; i += 2)
            {
                tempECI[i] = mVal[i + 1];
                tempECI[i + 1] = mVal[i];
            }

            return this.mbus.ModbusWriteReg(FstRegAddr, RegNum, tempECI);
        }
        #endregion
        #endregion 通讯函数
        #region 3.功能函数
        /// <summary>
        /// 检查传送的文件大小是否可以实现
        /// </summary>
        /// <param name="a">所有的串口全部未设置功能或者不设置自由协议使为真</param>
        /// <returns></returns>
        private int[] CheckDownLeng(bool a)
        {
            // Builds the progress budget for DownLoadFile and DownLoad: [0] is the total, [1] the
            // BackupFolder file, [3] ReportFolder, [4] HelpFolder and [6] the two lengths from the
            // HelpIndexFolder trailer; [2] and [5] are always 0. CreateFile adds the matching
            // entry to the progress target as each file is sent.
            FileInfo TempFile = new FileInfo(AppHelper.BackupFolder);
            FileInfo TempFile1 = new FileInfo(AppHelper.ReportFolder);
            FileInfo TempFile2 = new FileInfo(AppHelper.HelpFolder);
            FileInfo TempFile3 = new FileInfo(AppHelper.ToolsFolder);
            FileInfo TempFile4 = new FileInfo(AppHelper.ImageFolder);

            int TempFilelenth = 0;
            // CreateInputFunc writes a 12-byte trailer with the public-area length 12 bytes from
            // the end and the function-code length 6 bytes from the end; their sum is the
            // function-block download size. The all-zero placeholder written when there are no
            // blocks reads as 0 for both.
            if (File.Exists(AppHelper.HelpIndexFolder))
            {
                byte[] aa = File.ReadAllBytes(AppHelper.HelpIndexFolder);
                TempFilelenth = BitConverter.ToInt32(aa, aa.Length - 12) + BitConverter.ToInt32(aa, aa.Length - 6);
            }
            int MaxFileLenth = (int)(TempFile.Length + TempFile1.Length + TempFile2.Length + TempFilelenth);
            // When a is true the ReportFolder file is left out of the download, so its length
            // comes off the total: files of 2000, 500 and 3000 bytes with no blocks give 5500, and
            // 5000 with a true.
            if (a == true) MaxFileLenth = (int)(MaxFileLenth - TempFile1.Length);

            int[] buf = { MaxFileLenth, (int)(TempFile.Length), 0, (int)TempFile1.Length, (int)TempFile2.Length, 0, TempFilelenth };
            return buf;
        }

        /// <summary>
        /// 获得标签前半部分所有文件总长
        /// </summary>
        /// <returns>标签前部分文件总长</returns>
        private int GetFrontLength(bool a)
        {
            // Adds the LogFolder file minus 8 bytes, the UpdateFolder file and, when a is false,
            // the ExportFolder file minus the 6-byte length-and-CRC trailer CreateDownloadFiles
            // appends to it. The caller passes !DownloadProFile, so the export file only counts
            // when it will be downloaded.
            int tempLenth = 0;

            FileInfo a4 = new FileInfo(AppHelper.LogFolder);
            tempLenth = tempLenth + (int)a4.Length - 8;

            a4 = new FileInfo(AppHelper.UpdateFolder);
            tempLenth = tempLenth + (int)a4.Length;
            if (a == false)
            {
                a4 = new FileInfo(AppHelper.ExportFolder);
                tempLenth = tempLenth + (int)a4.Length - 6;
            }

            return tempLenth;
        }
        /// <summary>
        /// 取系统固件文件 取系统区域内容
        /// </summary>
        /// <returns></returns>
        private void GetSYSFUN()
        {
            // Sets FirmwarePatcher.FirmwareOffset to 50 + (LogFolder length - 8) + UpdateFolder
            // length, from the files later sent as CANopenMas and CANopenSla; e.g. files of 108
            // and 200 bytes give 350. The 50 equals the header size CreateFile sends for model
            // numbers from 512 up.
            uint tsize = (uint)50;

            FileInfo a4 = new FileInfo(AppHelper.LogFolder);
            tsize = tsize + (uint)a4.Length - 8;

            a4 = new FileInfo(AppHelper.UpdateFolder);
            tsize = tsize + (uint)a4.Length;

            FirmwarePatcher.FirmwareOffset = tsize;
        }


        /// <summary>
        /// 总状态
        /// </summary>
        public enum FileNumEnum
        {
            /// <summary>
            /// These values are the file numbers given to ModbusWriteFile and ModbusReadFile:
            /// ProjectHead is 1 and the next seven count up to ObjBaseTbl = 8, then SysBottom is 19
            /// and Func through GCode are 20 to 24. ReadPLCCode reads file 3, ReadBaseTables files
            /// 7 and 8, DownloadPLCBottomLayer writes file 19.
            /// </summary>
            ProjectHead = 1,
            ConfigFile,
            InternalCode,
            ExeCode,
            Funcb,
            InterruptFile,
            FuncBaseTbl,
            ObjBaseTbl,
            SysBottom = 19,
            Func,
            FuncVariable,
            CANopenMas,
            CANopenSla,
            GCode,
        };
        public const short FuncB_SysFWVerNo = 13;    //当系统固件版本号大于该值，FuncB的固件号才有设置，小于等于该值，代表未设置，需要用户指定要下载的FuncB序号

        /// <summary>
        /// 编译并生成下载所需的文件
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum CreateInter_Process_Func_CfgFile(bool isDownlFile)
        {
            #region 生成子程序

            // Runs the compile chain in a fixed order: check of the ladder or instruction list,
            // native interrupt table, function-block compile and link, G-code, list and executable
            // generation, then the executable's trailer. Each failing step returns its error at
            // once and leaves the files written by earlier steps on disk.
            ErrCodeEnum err;
            int err2;
            List<ErrLadNodeInfo> errinfo = new List<ErrLadNodeInfo>();
            List<ErrInstInfo> errinstinfo = new List<ErrInstInfo>();
            ProgressForm.GetInstance().SetPBarMaxValue(1000);
            ProgressForm.GetInstance().SetProgressInfo(LPC.CompileNow, 150);

            //检查梯形图
            err = ErrCodeEnum.OK;
            // CurDGVisible chooses the source: the ladder is checked node by node and converted
            // through XCLad, otherwise the instruction list is checked and converted through
            // XCList. Conversion errors are shown in the editor before returning.
            if (thisPLC.thisLadFrm.CurDGVisible)
            {                
                err = thisPLC.thisLadFrm.CheckAllNodesErr();
                if (err != ErrCodeEnum.OK) return err;
                err = this.thisPLC.XCLad.CreateInternalCode(errinfo);
                if (err != ErrCodeEnum.OK)
                {
                    thisPLC.thisLadFrm.ShowAllLadErr(errinfo);
                    return err;
                }
                err = thisPLC.thisLadFrm.CheckCoil();
            }
            else
            {
                err = thisPLC.thisLadFrm.CheckAllInstListErr();
                if (err != ErrCodeEnum.OK) return err;
                err = this.thisPLC.XCList.CreateInternalCode(errinstinfo);
                if (err != ErrCodeEnum.OK)
                {
                    thisPLC.thisLadFrm.ShowAllInstListErr(errinstinfo);
                    return err;
                }   
                err = thisPLC.thisLadFrm.CheckCoilList();
            }
            //生成中断表格，从功能块中加入程序并编译
            int instaddr=0;
            int size = 0;
            
            bool flag = false;
            // CheckInte works on the file at ImageFolder and PLCinst.txt under DataFolder. A false
            // return maps to GramCheck; a true return with non-zero err2 is passed back as an
            // ErrCodeEnum through a ushort cast.
            flag = PlcNativeMethods.CheckInte(AppHelper.ImageFolder, out instaddr, out err2, size, AppHelper.DataFolder + "PLCinst.txt");
            if (flag)
            {
                if (err2 != 0)
                {                    
                    return (ErrCodeEnum)(ushort)err2;
                }
            }
            else return ErrCodeEnum.GramCheck;
            ProgressForm.GetInstance().SetProgressInfo(LPC.GenerateCfun, 350);
            //编译功能块
            if (thisPLC.FuncBlocks.Count > 0)
            {
                try
                {
                    // Files under DriverFolder\RES are deleted before compiling, and any error
                    // while deleting is swallowed so it never stops the compile.
                    if (System.IO.Directory.Exists(AppHelper.DriverFolder + @"\RES"))
                    {
                        string[] m_file = System.IO.Directory.GetFileSystemEntries(AppHelper.DriverFolder + @"\RES");
                        foreach (string file in m_file)
                        {
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                        }
                    }
                }
                catch { }

                // GetSYSFUN runs before CompileFuncBlocks so FirmwarePatcher.FirmwareOffset
                // reflects the current CAN file lengths when the blocks are built.
                GetSYSFUN();
                err = CompileFuncBlocks();
                if (err != ErrCodeEnum.OK) return err;
            }
            if (thisPLC.FuncBlocks.Count > 0)
            {
                // SetClassinfo fills funcaddr and funclistaddr from the link listing;
                // SyncFuncAddrs then receives the per-block addresses, and CreateInputFunc uses
                // funcaddr to cut the compiled image into the HelpIndexFolder layout with its
                // trailer.
                SetClassinfo();
                PlcNativeMethods.SyncFuncAddrs(thisPLC, funclistaddr);
                CreateInputFunc();
            }
            else    //只有主程序
            {
                // With no function blocks this 12-byte placeholder stands in for that trailer; its
                // length fields at offsets 0 and 6 are zero, so DownloadFuncb sends nothing and
                // CheckDownLeng counts 0.
                byte[] tp = { 0x00, 0x00, 0X00, 0X00, 0XFF, 0XFF, 0X00, 0X00, 0X00, 0X00, 0XFF, 0XFF };
                File.WriteAllBytes(AppHelper.HelpIndexFolder, tp);
            }
            if (thisPLC.GcodeList.GList.Count > 0)
            {
                // The offset given to Compile_Link_GCode is GetFrontLength's sum, which includes
                // the export file only when the project file is downloaded.
                int resulttest = GetFrontLength(!thisPLC.DownUpConf.DownloadProFile);   // 未下载工程文件时不计其长度
                this.thisPLC.GcodeList.Compile_Link_GCode(resulttest);
            }
            else
            {
                // A 6-byte zero file stands in when there is no G-code; DownLoadFile and DownLoad
                // skip the GCode file in that case.
                byte[] tp = { 0, 0, 0, 0, 0, 0 };
                File.WriteAllBytes(AppHelper.PluginFolder, tp);
            }

            ProgressForm.GetInstance().SetProgressInfo(LPC.GenerateExe, 450);
            int size1, funlen, int1len;
            // InteToList turns the intermediate code into the instruction list at ProjectFolder;
            // its return value is the status checked below.
            int ret = PlcNativeMethods.InteToList(AppHelper.ProjectFolder, out size1, out funlen, out int1len);
            err = (ErrCodeEnum)(ushort)ret;
            if (err != ErrCodeEnum.OK)
            {
                return err;
            }
            bool flag1 = false;
            // flag1, passed to ListToExe, is false only when isDownlFile is false and the model
            // number is below 296, from 512 to 551, or from 768 to 780. E.g. model 100 gives
            // false, model 600 or 300 gives true, and any model gives true when isDownlFile is
            // set.
            short modelNo = thisPLC.VerInfo.FWInfo.CurFWModelNo;
            bool limitedModel = !isDownlFile && modelNo < 781
                && (modelNo < 296 || modelNo >= 512)
                && (modelNo < 552 || modelNo >= 768);
            if (!limitedModel)
            {
                flag1 = true;
            }

            ret = PlcNativeMethods.ListToExe(AppHelper.ProjectFolder, out size1, out funlen, out int1len, flag1);
            // ListToExe reports its status through size1, which is the value checked here.
            err = (ErrCodeEnum)(ushort)size1;
            if (err != ErrCodeEnum.OK)
            {
                return err;
            }
            
            // The executable at HelpFolder gets the bytes 15,0 at its end unless already there,
            // then a 6-byte trailer: a 4-byte little-endian length of everything before it and a
            // CRC16 over that span. E.g. 10 bytes not ending in 15,0 grow to 18 with length 12; an
            // empty file becomes 8 bytes with length 2. CreateFile strips the 6 bytes again before
            // sending ExeCode.
            byte[] a = File.ReadAllBytes(AppHelper.HelpFolder);

            byte[] a1 = null;
            if (a.Length == 0)
            {
                a1 = new byte[8];
                a1[0] = 15;             //认公共块参数为15，下载时自动校正公共参数长度
                a1[1] = 0;
            }
            else if (a[a.Length - 2] != 15 | a[a.Length - 1] != 0)      //补全公共块
            {
                a1 = new byte[a.Length + 2 + 6];
                System.Array.Copy(a, a1, a.Length);
                a1[a.Length] = 15;             //认公共块参数为15，下载时自动校正公共参数长度
                a1[a.Length + 1] = 0;
            }
            else
            {
                a1 = new byte[a.Length + 6];
                System.Array.Copy(a, a1, a.Length);
            }
            a1[a1.Length - 6] = (byte)(a1.Length - 6);
            a1[a1.Length - 5] = (byte)((a1.Length - 6) >> 8);
            a1[a1.Length - 4] = (byte)((a1.Length - 6) >> 16);
            a1[a1.Length - 3] = (byte)((a1.Length - 6) >> 24);
            Modbus.CRC16(a1, a1.Length - 6, out a1[a1.Length - 1], out a1[a1.Length - 2]);
            File.WriteAllBytes(AppHelper.HelpFolder, a1);
            #endregion
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 读取功能块地址信息
        /// </summary>
        private ErrCodeEnum SetClassinfo()
        {
            // Parses DriverFolder\USE\Functiondesc.txt line by line; fields are split on two
            // spaces and the second field is a hex address. Lines containing the GFun, GSTR, CFun
            // or CSTR marker fill funcaddr[0..3]; any other line is matched against every function
            // block.
            if (File.Exists(AppHelper.DriverFolder + @"\USE\Functiondesc.txt") == false)
            {
                return ErrCodeEnum.FuncFileMissing;
            }

            StreamReader pr = new StreamReader(AppHelper.DriverFolder + @"\USE\Functiondesc.txt");
            string ss;

            string[] raw = new string[10];//临时存放数据的
            // funclistaddr is rebuilt at the current block count, so a block whose line never
            // appears keeps address 0.
            funclistaddr = new int[thisPLC.FuncBlocks.Count];
            while ((ss = pr.ReadLine()) != null)
            {
                //参数是：GFUN/.GSTR/.CFUN/.CSTR
                if (ss.IndexOf(LPC.GFun) != -1)
                {
                    raw = Regex.Split(ss, "  ");
                    funcaddr[0] = System.Convert.ToInt32(raw[1], 16);
                }
                else if (ss.IndexOf(LPC.GSTR) != -1)
                {
                    raw = Regex.Split(ss, "  ");
                    funcaddr[1] = System.Convert.ToInt32(raw[1], 16);
                }
                else if (ss.IndexOf(LPC.CFun) != -1)
                {
                    raw = Regex.Split(ss, "  ");
                    funcaddr[2] = System.Convert.ToInt32(raw[1], 16);
                }
                else if (ss.IndexOf(LPC.CSTR) != -1)
                {
                    raw = Regex.Split(ss, "  ");
                    funcaddr[3] = System.Convert.ToInt32(raw[1], 16);
                }
                else
                {
                    //下面是FUNi对应的地址/.
                    for (int i = 0; i < thisPLC.FuncBlocks.Count; i++)
                    {
                        // A line matches a block when it contains "Im_" plus the block name, and
                        // its address is kept only when the third field is exactly as long as the
                        // name; e.g. for a block named Move, a line whose third field is MoveAbs
                        // is skipped.
                        if (ss.IndexOf("Im_" + thisPLC.FuncBlocks[i].Info.FunName) != -1)
                        {
                            raw = Regex.Split(ss, "  ");
                            if (thisPLC.FuncBlocks[i].Info.FunName.Length == raw[2].Length)
                                funclistaddr[i] = System.Convert.ToInt32(raw[1], 16);
                        }
                    }
                }
            }
            pr.Close();
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 用户固件段 并生成用户固件段 并链接
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum CreateInputFunc()
        {
            //之间己经存好，所以直接读就可以了
            if (File.Exists(AppHelper.HelpDataFolder) == false)
            {
                return ErrCodeEnum.FuncFileMissing;
            }

            // Reads the compiled image at HelpDataFolder, where the public area starts at offset 0
            // and, when it is non-empty, the function code starts at offset 4096; with no public
            // area the code starts at 0. Lengths come from funcaddr: GFun 0x1000 and GSTR 0x1800
            // give 2048 bytes of code.
            int len;
            int flen;
            flen = funcaddr[1] - funcaddr[0];         //函数块
            len = funcaddr[3] - funcaddr[2];                                          //格式化参数块长

            // The 12-byte trailer holds the public length (bytes 0-3, little-endian), its CRC16
            // (4-5), the function length (6-9) and its CRC16 (10-11). DownloadFuncb and
            // CheckDownLeng read the two lengths back at 12 and 6 bytes from the end.
            byte[] tp = new byte[12];
            byte[] tp1, tp2;
            tp1 = new byte[len];
            tp2 = new byte[flen];
            byte[] a = File.ReadAllBytes(AppHelper.HelpDataFolder);
            byte[] c = new byte[a.Length + 12];
            System.Array.Copy(a, tp1, len);                                       //公开域全串
            if (len == 0)
            {
                System.Array.Copy(a, tp2, flen);                           //函数块全串
            }
            else
            {
                System.Array.Copy(a, 4096, tp2, 0, flen);                           //函数块全串
            }
            tp[0] = (byte)len;                                                    //公开域长
            tp[1] = (byte)(len >> 8);                                             //公开域长
            tp[2] = (byte)(len >> 16);                                            //公开域长
            tp[3] = (byte)(len >> 24);                                            //公开域长

            Modbus.CRC16(tp1, tp1.Length, out tp[5], out tp[4]);                        //公开域校验和

            tp[6] = (byte)flen;                                                    //函数块长
            tp[7] = (byte)(flen >> 8);                                             //函数块长
            tp[8] = (byte)(flen >> 16);                                            //函数块长
            tp[9] = (byte)(flen >> 24);                                            //函数块长

            Modbus.CRC16(tp2, tp2.Length, out tp[11], out tp[10]);                      //函数块校验和

            System.Array.Copy(a, c, a.Length);                                  //放到新源文件内
            System.Array.Copy(tp, 0, c, a.Length, 12);                                  //放到新源文件内
            // The image plus trailer goes to both HelpDataFolder and HelpIndexFolder; the latter
            // is what DownloadFuncb and CreateFile's Funcb case read.
            File.WriteAllBytes(AppHelper.HelpDataFolder, c);                             //文件内含有功能块和公开全局变量 校验和
            File.WriteAllBytes(AppHelper.HelpIndexFolder, c);

            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 编译并链接功能块
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum CompileFuncBlocks()
        {
            // Exports the blocks, builds them, then exports the firmware image; the build and the
            // final export stop with their own codes, FuncBCompile or FuncBLink, and each message
            // is logged on success as well as on failure.
            string msg;
            PlcFunctionBlocks.PlcBlockExporter.ExportFunctionBlocks(thisPLC, out msg);
            if (!PlcFunctionBlocks.PlcBlockExporter.BuildAllFunctionBlocks(thisPLC, out msg))
            {
                AppHelper.LogMessageEx(msg, true);
                return ErrCodeEnum.FuncBCompile;
            }
            AppHelper.LogMessageEx(msg, true);
            if (!PlcFirmwareExport.PlcBlockExporter.ExportFunctionBlocks(thisPLC, out msg))
            {
                AppHelper.LogMessageEx(msg, true);
                return ErrCodeEnum.FuncBLink;
            }
            AppHelper.LogMessageEx(msg, true);
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 下载到PLC_下载的内容有：
        /// 1.程序头、注释等文件
        /// 2.变量配置文件
        /// 3.内部代码文件
        /// 4.执行代码文件
        /// 5.中断程序文件
        /// 6.用户固件段+公开全局变量
        /// 7.系统底层+功能块表+对象表
        /// 8.功能块函数+变量
        /// 附加：中断
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum CreateDownloadFiles(bool mNeedSerect,
            SaveModeEnum SaveMode,
            out bool NeedSerect, out bool IsCancel)
        {
            #region 管理工程文件
            // The outputs are set first so every early return leaves them defined. Refusals and
            // user cancels return OK with IsCancel true, so callers must test IsCancel before
            // taking OK as success; compile and link failures come back as errors.
            IsCancel = false;
            NeedSerect = false;

            ErrCodeEnum err;
            NeedSerect = mNeedSerect;
            IsContinue = true;
            ProgressForm.GetInstance().SetPBarMaxValue(1000);
            ProgressForm.GetInstance().SetProgressInfo(LPC.CheckModel_Serial_Version, 0);

            // CheckPLC reads the firmware info into thisPLC.VerInfo and checks the type when
            // remote access is allowed. On failure a NotEditable project is cancelled, while an
            // editable one can go on if the user picks a PLC version by hand.
            err = CheckPLC(AppHelper.IsRemoteAllowed(), false);
            if (err != ErrCodeEnum.OK)
            {
                if(SaveMode == SaveModeEnum.NotEditable)
                {
                    AppHelper.ShowError(MultiLanguage.ErrString(err) + LPC.NotDownload + "," + LPC.DownCancel);
                    IsCancel = true;
                    return ErrCodeEnum.OK;
                }
                else if (AppHelper.AskConfirm(MultiLanguage.ErrString(err) + LPC.DownContinueAutoSelectP + LPC.AutoSelectPLCVer) == DialogResult.OK)
                {
                    if (!SerialSelForm.SelectPLCVerInfo(thisPLC))
                    {
                        AppHelper.ShowError(ActivationGuard.GetProtectedString(68498) + LPC.DownCancel);
                        IsCancel = true;
                        return ErrCodeEnum.OK;
                    }
                }
                else
                {
                    IsCancel = true;
                    return ErrCodeEnum.OK;
                }
            }
            // Check_CAMFUN's non-zero code is shown to the user and the call ends as cancelled
            // rather than failed.
            err = Check_CAMFUN();
            if(((ushort)err) !=0)
            {
                AppHelper.ShowError(MultiLanguage.ErrString(err) + LPC.NotDownload + ","  +LPC.DownCancel);
                IsCancel = true;
                return ErrCodeEnum.OK;
            }
            if (SaveMode == SaveModeEnum.Editable)
            {
                //生成CANPOPEN/.
                bool jc = new CanOpen.CanOpen(thisPLC).Check(); //检查方案的合理性
                if(jc==false)
                {
                    IsCancel = true;
                    NeedSerect = false;
                    CANMasterFuncForm form = new CANMasterFuncForm(thisPLC.CANopenList, thisPLC.CANListItem, thisPLC);
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        MessageBox.Show(MultiLanguage.ErrString(err) + LPC.NotDownload + "," + LPC.DownCancel);
                        return ErrCodeEnum.OK;
                    }
                    return ErrCodeEnum.OK;
                }
                //生成LA文件
                CanOpen.CanOpen.GetInstance(thisPLC, true).GenerateCANopenFile();
                if (Check_CANopen() == false)
                {
                    IsCancel = true;
                    MessageBox.Show(MultiLanguage.ErrString(err) +   LPC.NotDownload + "," + LPC.DownCancel);
                    return ErrCodeEnum.OK;
                }
                //生成用户工程文件
                if (mNeedSerect == false)
                {
                    // When project files are included, the project is saved to ExportFolder,
                    // padded to an even length and given a 6-byte trailer: 4-byte little-endian
                    // length plus CRC16. The even length matters because PLCDownProgAndCheck reads
                    // two bytes at a time. E.g. 101 bytes become 108 with length field 102;
                    // CreateFile strips the trailer before sending InternalCode.
                    PLCProject.Save(AppHelper.ExportFolder, SaveModeEnum.Editable, false, true);
                    //补齐长度和校验
                    byte[] aa = System.IO.File.ReadAllBytes(AppHelper.ExportFolder);
                    byte[] a;
                    if (aa.Length % 2 == 0)
                    {
                        a = new byte[aa.Length + 6];
                    }
                    else
                    {
                        a = new byte[aa.Length + 1 + 6];
                    }                
                    System.Array.Copy(aa, a, aa.Length);
                    a[a.Length - 6] = (byte)(a.Length - 6);
                    a[a.Length - 5] = (byte)((a.Length - 6) >> 8);
                    a[a.Length - 4] = (byte)((a.Length - 6) >> 16);
                    a[a.Length - 3] = (byte)((a.Length - 6) >> 24);
                    Modbus.CRC16(a, a.Length - 6, out a[a.Length - 1], out a[a.Length - 2]);
                    System.IO.File.WriteAllBytes(AppHelper.ExportFolder, a);
                }

                // Compiles with isDownlFile false, which lets the model-number rule in
                // CreateInter_Process_Func_CfgFile choose the ListToExe flag.
                err = CreateInter_Process_Func_CfgFile(false);
                if (err != ErrCodeEnum.OK) return err;
            }
            //采用已经存好的文件
            else if (SaveMode == SaveModeEnum.NotEditable)
            {
                //将数据写到控制程序只读的文件中
                File.WriteAllBytes(AppHelper.HelpFolder, thisPLC.Data.ExeCodeFile);
                // A NotEditable project skips compiling: with the HelpFolder write above, the
                // executable, function, CAN master and CAN slave images stored in thisPLC.Data go
                // to the paths the download reads, and mNeedSerect is forced true so the project
                // file is left out.
                File.WriteAllBytes(AppHelper.HelpIndexFolder, thisPLC.Data.FuncFile);
                File.WriteAllBytes(AppHelper.LogFolder, thisPLC.Data.CANMasFile);
                File.WriteAllBytes(AppHelper.UpdateFolder, thisPLC.Data.CANSlaFile);
                mNeedSerect = true;                                                                             //真实下载全部下载
            }
            // CheckDownLength may switch NeedSerect on to drop the project file when memory is
            // short, or set IsCancel.
            NeedSerect = CheckDownLength(mNeedSerect, ref IsCancel);
            if (IsCancel)
            {
                return ErrCodeEnum.OK;
            }
       
            // CreateDownloadBuf links the head file; NeedSerect decides whether the ExportFolder
            // file takes part.
            err = CreateDownloadBuf(NeedSerect);
            if (err != ErrCodeEnum.OK) return err;
            ProgressForm.GetInstance().SetProgressInfo(LPC.PrepareDownload, ProgressForm.Bar.Value + 50);  //准备下载+50,共1000级
            #endregion
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 下载控制程序
        /// </summary>
        /// <param name="mNeedSerect"></param>
        /// <param name="SaveMode"></param>
        /// <returns></returns>
        public ErrCodeEnum DownLoadFile(bool mNeedSerect,
            SaveModeEnum SaveMode)
        {
            ErrCodeEnum err;
            // Builds the files, then sends them in a fixed order: erase of area 4, head, internal
            // code when the project is included, CAN master and slave, G-code if present,
            // executable, function blocks, the closing checksum, serial settings, and a start if
            // the PLC was stopped. The first failure returns at once.
            bool NeedSerect = true;
            bool IsCancel = false;
            IsDownLoading = true;
            err = ErrCodeEnum.OK;

            err = CreateDownloadFiles(mNeedSerect, SaveMode,
            out NeedSerect, out IsCancel);

            IsDownLoading = false;

            if (err != ErrCodeEnum.OK) return err;
            else
            {
                if (IsCancel) return ErrCodeEnum.OK;

                int[] tBuf;
                // CheckDownLeng gives the progress total in [0] and the per-file amounts that
                // CreateFile adds as each file goes out.
                tBuf = CheckDownLeng(NeedSerect);

                ProgressForm.GetInstance().SetPBarMaxValue(tBuf[0]);
                ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadNow, 0);
                ProgressForm.GetInstance().SetDesValue(0);
                // Zeroed here because every file sent below adds to this sum and the closing
                // checksum must cover exactly this download.
                PLCDownProgSum = 0;
                ProgressForm.GetInstance().SetProgressInfo(LPC.PrepareDownload);
                //先删除用户程序区
                err = this.EraseUserArea(4);
                if (err != ErrCodeEnum.OK) return err;
            
                ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadNow);
            
                //头
                err = CreateFile(FileNumEnum.ProjectHead,tBuf);
                if (err != ErrCodeEnum.OK) return err;
                
                if (!NeedSerect)
                {
                    //内部代码
                    err = CreateFile(FileNumEnum.InternalCode, tBuf);
                    if(err != ErrCodeEnum.OK) return err;
                }

                // CAN files go only to models from 512 up and only when the master file is
                // non-empty; master and slave are sent together.
                if (thisPLC.VerInfo.FWInfo.CurFWModelNo >= 512)
                {
                    FileInfo TempFile3 = new FileInfo(AppHelper.LogFolder);
                    if (TempFile3.Length > 0)
                    {
                        //CAN主
                        err = CreateFile(FileNumEnum.CANopenMas, tBuf);
                        if (err != ErrCodeEnum.OK) return err;

                        //CAN从
                        err = CreateFile(FileNumEnum.CANopenSla, tBuf);
                        if (err != ErrCodeEnum.OK) return err;
                    }
                 }

                if (thisPLC.GcodeList.GList.Count > 0)
                {
                    //CAM控制程序正执行部分gcode
                    err = CreateFile(FileNumEnum.GCode, tBuf);
                    if (err != ErrCodeEnum.OK) return err;
                }


                //CAM控制程序正执行部分
                err = CreateFile(FileNumEnum.ExeCode, tBuf);
                if (err != ErrCodeEnum.OK) return err;

                // DownloadFuncb returns OK without sending anything when the trailer shows no
                // function code.
                err = DownloadFuncb(FileNumEnum.Funcb, tBuf);
                if (err != ErrCodeEnum.OK) return err;
               
               //通讯处于下载运行状态下
                lock (Modbus.LockObject)
                {
                    // The closing step: with system firmware version above 0 the two checksum
                    // bytes go to file 255 through ModbusSysAndCheck; otherwise the fixed bytes
                    // 1,2 are written to file 255. A failure pauses 100 ms while still holding the
                    // lock.
                    byte[] tempECI = { 1, 2 };
                    if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo > 0)
                    {
                        err = mbus.ModbusSysAndCheck(255, PLCDownProgAndChecksum, PLCDownProgAndChecksum.Length, out tempECI, 15);
                    }
                    else
                    {
                        err = mbus.ModbusWriteFile(255, tempECI, tempECI.Length);
                    }
                    if (err != ErrCodeEnum.OK) System.Threading.Thread.Sleep(100);
                }
                if (err != ErrCodeEnum.OK) return err;

                //写参数
                err = WriteDataToPLC();
                if (err != ErrCodeEnum.OK) return err;

                ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadSuccess, ProgressForm.Bar.Maximum);

                //增加自动运行  
                if (SpecReg.PLCStatus == PLCStatusEnum.Stop)
                {
                    // Uses the status last cached in SpecReg; a PLC last seen stopped is started
                    // after the download.
                    err = RunPLC();
                    if (err != ErrCodeEnum.OK) return err;
                }

                // FreeMonitorForm.WriterReg gets the free-monitor list and register values once
                // the program is running.
                FreeMonitorForm.WriterReg(thisPLC.FreeMoniList, thisPLC.RegValueList);
                return ErrCodeEnum.OK;
            }
        }
        /// <summary>
        /// 下载寄存器
        /// </summary>
        public ErrCodeEnum DownLoadReg()
        {
            // Writes each RegInitArr entry: DArr as registers and BArr as coils, both at Addr with
            // Count. A null array writes nothing for that part; err is tested after both writes of
            // an entry and the loop stops on the first error seen.
            ErrCodeEnum err = ErrCodeEnum.OK;
            if (thisPLC.DownUpConf.RegInitArr == null) return err;
            for (int i = 0; i < thisPLC.DownUpConf.RegInitArr.Length; i++)
            {
                if (thisPLC.DownUpConf.RegInitArr[i].DArr != null)
                    err = thisPLC.Comms.WritePLCReg(thisPLC.DownUpConf.RegInitArr[i].Addr, thisPLC.DownUpConf.RegInitArr[i].Count, thisPLC.DownUpConf.RegInitArr[i].DArr);
                if (thisPLC.DownUpConf.RegInitArr[i].BArr != null)
                    err = thisPLC.Comms.WritePLCCoil(thisPLC.DownUpConf.RegInitArr[i].Addr, thisPLC.DownUpConf.RegInitArr[i].Count, thisPLC.DownUpConf.RegInitArr[i].BArr);
                if (err != ErrCodeEnum.OK) return err;
            }
            return err;
        }

        /// <summary>
        /// 下载PLC
        /// </summary>
        public ErrCodeEnum DownLoad()
        {
            // saveRegLen records what finished: [0] program, [1] project file (internal code
            // sent), [2] registers. GetDownloadString turns each flag into a success or
            // not-downloaded text at the end.
            byte[] saveRegLen = { 0, 0, 0 };
            ErrCodeEnum err = ErrCodeEnum.OK;
            bool NeedSerect = true;
            bool IsCancel = false;
            // With no part selected the user is told and OK is returned.
            if (!thisPLC.DownUpConf.DownloadExe && !thisPLC.DownUpConf.DownloadProFile && !thisPLC.DownUpConf.DownloadReg)
            {
                MessageBox.Show(LPC.NoSetDown);
                return ErrCodeEnum.OK;
            }
            ProgressForm.GetInstance().SetProgressInfo(LPC.CompileNow, 50);
            // The status read must succeed: an offline PLC aborts here, a running one is stopped,
            // and since SpecReg then holds Stop the PLC is started at the end, as is one that was
            // stopped to begin with.
            err = this.GetPLCStatus();
            if (err != ErrCodeEnum.OK)
            {
                return err;
            }
            if (SpecReg.PLCStatus == PLCStatusEnum.Run)
            {
                err = StopPLC();
                if (err != ErrCodeEnum.OK) return err;
            }
            int regnum = 0;
            if (thisPLC.DownUpConf.DownloadReg)
            {
                if (thisPLC.DownUpConf.RegInitArr !=null)
                {
                    // regnum stays 0 unless registers are selected and RegInitArr exists; 17280
                    // only sizes the progress bar for the register phase, the same figure
                    // UpLoadReg uses.
                    regnum = 16640 + 640;                  //17280-640     远程高速1-4（每个148个）
                }
            }

            if (thisPLC.DownUpConf.DownloadExe)
            {
                // Project files are included when DownloadProFile is set, so the first argument is
                // its negation. A cancel returns OK before the error is looked at.
                err = CreateDownloadFiles(!thisPLC.DownUpConf.DownloadProFile, thisPLC.Info.SaveMode, out NeedSerect, out IsCancel);
                if (IsCancel) return ErrCodeEnum.OK;
                if (err != ErrCodeEnum.OK)
                {
                    return err;
                }

                int[] tBuf;
                tBuf = CheckDownLeng(NeedSerect);

                ProgressForm.GetInstance().SetPBarMaxValue(tBuf[0]);
                ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadNow, 0);
                ProgressForm.GetInstance().SetDesValue(0);
                // Zeroed for the same reason as in DownLoadFile: the closing checksum must cover
                // only files sent in this call.
                PLCDownProgSum = 0;

                ProgressForm.GetInstance().SetProgressInfo(LPC.PrepareDownload);                           //*准备下载
                //先删除用户程序区
                err = this.EraseUserArea(4);
                if (err != ErrCodeEnum.OK) return err;

                ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadNow);                               //*下载工程文件 

                //头
                err = CreateFile(FileNumEnum.ProjectHead, tBuf);
                if (err != ErrCodeEnum.OK) return err;

                if (!NeedSerect)
                {
                    //内部代码
                    err = CreateFile(FileNumEnum.InternalCode, tBuf);
                    if (err != ErrCodeEnum.OK) return err;
                    saveRegLen[1] = 1;
                }

                if (thisPLC.VerInfo.FWInfo.CurFWModelNo >= 512)
                {
                    FileInfo TempFile3 = new FileInfo(AppHelper.LogFolder);
                    if (TempFile3.Length > 0)
                    {
                        //CAN主
                        err = CreateFile(FileNumEnum.CANopenMas, tBuf);
                        if (err != ErrCodeEnum.OK) return err;

                        //CAN从
                        err = CreateFile(FileNumEnum.CANopenSla, tBuf);
                        if (err != ErrCodeEnum.OK) return err;
                    }
                }

                if (thisPLC.GcodeList.GList.Count > 0)
                {
                    //CAM控制程序正执行部分gcode
                    err = CreateFile(FileNumEnum.GCode, tBuf);
                    if (err != ErrCodeEnum.OK) return err;
                }


                //CAM控制程序正执行部分
                err = CreateFile(FileNumEnum.ExeCode, tBuf);
                if (err != ErrCodeEnum.OK) return err;


                //功能块
                err = DownloadFuncb(FileNumEnum.Funcb, tBuf);
                if (err != ErrCodeEnum.OK) return err;
                //写参数
                err = WriteDataToPLC();
                if (err != ErrCodeEnum.OK) return err;
                saveRegLen[0] = 1;
            }
            bool bb = false;
            // Register download needs model number 791 or more; for older models DownloadReg is
            // skipped without notice and saveRegLen[2] stays 0.
            if (thisPLC.VerInfo.FWInfo.CurFWModelNo >= 791) bb = true; 
            if (thisPLC.DownUpConf.DownloadReg && bb==true)
            {
                ProgressForm.GetInstance().SetPBarMaxValue(regnum);
                ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadDataNow, 0);
                ProgressForm.GetInstance().SetDesValue(regnum);
                if (thisPLC.DownUpConf.RegInitArr != null)
                {
                    for (int i = 0; i < thisPLC.DownUpConf.RegInitArr.Length; i++)
                    {
                        RegInit thisReg = thisPLC.DownUpConf.RegInitArr[i];
                        
                        if(thisReg.DArr != null)
                        {
                            // Without StartCountSub the whole DArr goes out in one write.
                            // Otherwise each row is [offset, count] and only that slice is written
                            // at Addr + offset: Addr 0x1000 with row {10, 4} writes DArr[10..13]
                            // to 0x100A-0x100D.
                            if(thisReg.StartCountSub == null)
                            {
                                err = thisPLC.Comms.WritePLCReg(thisReg.Addr, thisReg.Count, thisReg.DArr);
                            }
                            else
                            {
                                int subLen = thisReg.StartCountSub.GetLength(0);
                                for(int j = 0;j <subLen;j++)
                                {
                                    short[]tempVal = new short[thisReg.StartCountSub[j][1]];
                                    System.Array.Copy(thisReg.DArr, thisReg.StartCountSub[j][0], tempVal, 0,tempVal.Length);
                                    err = thisPLC.Comms.WritePLCReg(thisReg.Addr + thisReg.StartCountSub[j][0], tempVal.Length, tempVal);
                                    if (err != ErrCodeEnum.OK) return err;
                                }
                            }

                        }
                        // Coils in BArr for the same entry are written after its registers.
                        if(thisPLC.DownUpConf.RegInitArr[i].BArr != null) err = thisPLC.Comms.WritePLCCoil(thisPLC.DownUpConf.RegInitArr[i].Addr, thisPLC.DownUpConf.RegInitArr[i].Count, thisPLC.DownUpConf.RegInitArr[i].BArr);
                        if (err != ErrCodeEnum.OK) return err;
                    }
                    saveRegLen[2] = 1;
                }
            }
            // The closing checksum to file 255 is sent only when the program was downloaded; a
            // register-only download ends with EraseUserArea(6) instead, which only erases.
            if (thisPLC.DownUpConf.DownloadExe)
            {
                byte[] tempECI = {1,2 };
                lock (Modbus.LockObject)
                {
                    if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo > 0)
                    {
                        err = mbus.ModbusSysAndCheck(255, PLCDownProgAndChecksum, 
                            PLCDownProgAndChecksum.Length, out tempECI, 15);
                    }
                    else
                    {
                        err = mbus.ModbusWriteFile(255, tempECI, tempECI.Length);
                    }
                }
                if (err != ErrCodeEnum.OK) return err;
            }
            else
            {
                if (thisPLC.DownUpConf.DownloadReg && bb == true)
                {
                    err = this.EraseUserArea(6);
                    if (err != ErrCodeEnum.OK) return err;
                }
            }
            if (SpecReg.PLCStatus == PLCStatusEnum.Stop)
            {
                err = RunPLC();
                if (err != ErrCodeEnum.OK) return err;
            }
            ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadSuccess, ProgressForm.Bar.Maximum);

            // The summary dialog appears only when AppHelper.IsAutoUpdateEnabled() is true;
            // otherwise the result is returned without it.
            if (!AppHelper.IsAutoUpdateEnabled()) return err;

            string ss = "";
            // Each selected part adds its name, the download text and a success or not-downloaded
            // text, ending in a comma.
            if (thisPLC.DownUpConf.DownloadExe) ss = GetDownloadString(LPC.Program, saveRegLen[0]);
            if (thisPLC.DownUpConf.DownloadProFile) ss += GetDownloadString(LPC.ProjectFiles, saveRegLen[1]);
            if (thisPLC.DownUpConf.DownloadReg) ss += GetDownloadString(LPC.Reg, saveRegLen[2]);

            MessageBox.Show(ss);

            return err;
        }

        private string GetDownloadString(String a, byte b)
        {
            // b == 1 means the part completed; any other value, including 0, gives the
            // not-downloaded text.
            String c = a + LPC.Download;
            if (b == 1)//若为1 则全部下载成功
            {
                c = c + LPC.DownloadSuccess + ",";
            }
            else
            {
                c = c + LPC.NoDownload + ",";
            }

            return c;
        }

        /// <summary>
        /// 上传参数
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum UpLoadReg()
        {
            // Progress is sized to 17280 like DownLoad's register phase. A missing RegInitArr is
            // created first; each entry's DArr and BArr are then read back into themselves with
            // the same Addr and Count, so the existing arrays decide which parts are read.
            ProgressForm.GetInstance().SetPBarMaxValue(16640 + 640);
            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadDataNow, 0);
            ProgressForm.GetInstance().SetDesValue(16640 + 640);
            ErrCodeEnum err = ErrCodeEnum.OK;
            if (thisPLC.DownUpConf.RegInitArr == null) thisPLC.DownUpConf.InitRegInitArr();


            int mId = Thread.CurrentThread.ManagedThreadId;
            for (int i = 0; i < thisPLC.DownUpConf.RegInitArr.Length; i++)
            {
                if (thisPLC.DownUpConf.RegInitArr[i].DArr != null) err = thisPLC.Comms.ReadPLCReg(thisPLC.DownUpConf.RegInitArr[i].Addr, thisPLC.DownUpConf.RegInitArr[i].Count, out thisPLC.DownUpConf.RegInitArr[i].DArr);
                if (thisPLC.DownUpConf.RegInitArr[i].BArr != null) err = thisPLC.Comms.ReadPLCCoil(thisPLC.DownUpConf.RegInitArr[i].Addr, thisPLC.DownUpConf.RegInitArr[i].Count, out thisPLC.DownUpConf.RegInitArr[i].BArr);
                if (err != ErrCodeEnum.OK) return err;
            }
            return err;
        }
        /// <summary>
        /// 上传控制程序
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum UpLoadFile()
        {
            ErrCodeEnum err;
            // A register upload replaces the program upload: its result is shown, the register
            // form refilled if open, and OK returned even when the read failed.
            String OldPass = thisPLC.Data.DownPassword;
            bool IsPLCCode = true;
            if (thisPLC.DownUpConf.UploadReg)
            {
                err = UpLoadReg();
                if (err != ErrCodeEnum.OK)
                {
                    string ss = MultiLanguage.ErrString(err) + "," + LPC.Reg + "/" + MultiLanguage.LangConfigTCPForm.ReadFail;
                    MessageBox.Show(ss, LPC.Prompt, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    string ss = LPC.Reg + "/" + MultiLanguage.LangConfigTCPForm.ReadSucc;
                    MessageBox.Show(ss, LPC.Prompt, MessageBoxButtons.OK);
                }
                if (thisPLC.RegInitFrm != null && !thisPLC.RegInitFrm.IsDisposed)
                {
                    thisPLC.RegInitFrm.Fill_dgvCell();
                }
                return ErrCodeEnum.OK;
            }
            // ReadPLCCode sets IsPLCCode false when the uploaded data does not start with the
            // project signature; UpLoadProFileAll then rebuilds the editor view through the
            // instruction list.
            err = ReadPLCCode(ref IsPLCCode);


            //不是工程文件时按指令表上装
            if (!IsPLCCode) UpLoadProFileAll();


            // On success the project path is cleared, the up/download form is flagged to close and
            // the main window text refreshed.
            if (err == ErrCodeEnum.OK)
            {
                DownUploadConfigForm.frmClose = true;
                PLCProject.PrjSavePath = "";
                MainForm.GetInstance().ChangeText();
            }
            return err;
        }
        /// <summary>
        /// 上传控制程序
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum ReadPLCCode(ref bool IsPLCCode)
        {
            // Reads the first 32 bytes of file 1: bytes 0-3 hold the length of file 3, and bytes
            // 4-5 are kept in swapped order in head. A length of 0 or less returns
            // InternalCodeNull. IsPLCCode is only ever set to false here, so the caller passes
            // true.
            IsContinue = true;
            int len = 0;
            byte[] head = new byte[2];
            byte[] mItemLen = new byte[2];
            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadNow, 100);
            //读上载文件的32字节
            ErrCodeEnum err;
            byte[] tempLadFile;
            err = mbus.ModbusReadFile(1, out tempLadFile, 32);
            if (err != ErrCodeEnum.OK) return err;

            len = BitConverter.ToInt32(tempLadFile, 0);     //文件长度
            if (len <= 0) return ErrCodeEnum.InternalCodeNull;
            head[0] = tempLadFile[5];
            head[1] = tempLadFile[4];

            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadNow, 10);
            ProgressForm.GetInstance().SetPBarMaxValue(len);
            ProgressForm.GetInstance().SetDesValue(len);

            //读完整文件
            err = mbus.ModbusReadFile(3, out tempLadFile, len);
            if (err != ErrCodeEnum.OK) return err;
            //现在下载的文件头

            byte[] st = { 80, 75, 3, 4, 20, 0, 0, 0, 8, 0 };
            // The first 10 bytes are compared with a fixed signature; a full match treats the data
            // as a project file, saved to ExportFolder and opened.
            for (int i = 0; i < 10; i++)
            {
                if (tempLadFile[i] != st[i])
                {
                    IsPLCCode = false;
                    break;
                }
            }
            if (IsPLCCode)
            {
                File.WriteAllBytes(AppHelper.ExportFolder, tempLadFile);
                PLCProject.Open(AppHelper.ExportFolder, false, true);
            }
            else
            {
                // Otherwise the data is stored with the 6-byte trailer used on download: 4-byte
                // little-endian length, then header bytes 4 and 5 in their original order, undoing
                // head's swap. E.g. header bytes 4,5 = 0xAB,0xCD end the file as 0xAB,0xCD.
                byte[] a = new byte[tempLadFile.Length + 6];
                System.Array.Copy(tempLadFile, a, tempLadFile.Length);
                tempLadFile = BitConverter.GetBytes(len);
                a[a.Length - 6] = tempLadFile[0];
                a[a.Length - 5] = tempLadFile[1];
                a[a.Length - 4] = tempLadFile[2];
                a[a.Length - 3] = tempLadFile[3];
                a[a.Length - 2] = head[1];
                a[a.Length - 1] = head[0];
                File.WriteAllBytes(AppHelper.ExportFolder, a);
            }

            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 上装程序文件全部
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum UpLoadProFileAll()
        {
            // ReadInte loads the intermediate code from ReportFolder and InteToList turns it into
            // the instruction list at ProjectFolder, whose text is then parsed into XCList.
            IsContinue = true;
            ProgressForm.GetInstance().SetPBarMaxValue(1000);
            ProgressForm.GetInstance().SetProgressInfo(LPC.PrepareUpload, 0);
            ErrCodeEnum err = ErrCodeEnum.OK;
            ProgressForm.GetInstance().SetProgressInfo(LPC.ReadModelInfo, 400);   //识别PLC信息
            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadNow, 600);
            //上装指令表
            int a, b, c;
            // b is reused: first ReadInte's error, then InteToList's. A non-zero value is returned
            // as an ErrCodeEnum; a failed call with b zero gives App_File_Folder.
            if (PlcNativeMethods.ReadInte(AppHelper.ReportFolder, out b) == 0)
            {   //读取原来指令表
                if (PlcNativeMethods.InteToList(AppHelper.ProjectFolder, out b, out a, out c) == 0)
                {
                    thisPLC.XCList.txtInstList.Text = File.ReadAllText(AppHelper.ProjectFolder);
                    thisPLC.XCList.ArrInst.Clear();
                    // Parsing runs up to the last line index; a parse error forces the
                    // instruction-list view, otherwise the current view decides whether the list
                    // is turned into ladder or only its steps refreshed.
                    err = thisPLC.XCList.EditInstList(thisPLC.XCList.txtInstList.Lines.Length - 1);

                    if (err != ErrCodeEnum.OK) thisPLC.thisLadFrm.CurDGVisible = false;
                    if (thisPLC.thisLadFrm.CurDGVisible)
                    {
                        //转换成梯形图显示
                        ProgressForm.GetInstance().SetProgressInfo(LPC.ConvertToLadder, ProgressForm.Bar.Maximum);
                        thisPLC.thisLadFrm.InstListToLad(false);
                    }
                    else
                    {
                        //转换成指令表显示
                        ProgressForm.GetInstance().SetProgressInfo(LPC.ConvertToInstList, ProgressForm.Bar.Maximum);
                        thisPLC.thisLadFrm.UpdateInstListSteps();
                    }
                    ProgressForm.GetInstance().SetProgressInfo(LPC.UploadSuccess, ProgressForm.Bar.Maximum);
                }
                else
                {
                    if (b != 0)
                    {
                        ErrMsgStruct msg;
                        // For InteToList failures a compile-error entry is logged, with a and c
                        // passed to InitErrMsg, when InitErrMsg accepts it.
                        if (ErrMsgStruct.InitErrMsg(out msg, ErrRankEnum.CompileErr, (ErrCodeEnum)(ushort)b, this.thisPLC.thisLadFrm.Text,
                            0, a, c, this.thisPLC.XCLad))
                            AppHelper.LogErrorStruct(msg);
                        return (ErrCodeEnum)(ushort)b;
                    }
                    return ErrCodeEnum.App_File_Folder;
                }
            }
            else
            {
                if (b != 0)
                {
                    return (ErrCodeEnum)(ushort)b;
                }
                return ErrCodeEnum.App_File_Folder;
            }

            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 读中间代码
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum ReadInternalCode()
        {
            // Same two reads as ReadPLCCode (32-byte header from file 1, then len bytes from file
            // 3), but the data is always stored with the 6-byte trailer at ReportFolder, with no
            // signature test.
            byte[] head = new byte[2];
            int len = 0;
            byte[] mItemLen = new byte[2];
            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadNow, 100);
            ErrCodeEnum err;
            byte[] mBytes;
            err = mbus.ModbusReadFile(1, out mBytes, 32);
            if (err != ErrCodeEnum.OK) return err;
            len = BitConverter.ToInt32(mBytes, 0);
            if (len <= 0) return ErrCodeEnum.InternalCodeNull;
            head[0] = mBytes[5];
            head[1] = mBytes[4];
            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadNow, 10);
            ProgressForm.GetInstance().SetPBarMaxValue(len);
            ProgressForm.GetInstance().SetDesValue(len);
            err = mbus.ModbusReadFile(3, out mBytes, len);
            if (err != ErrCodeEnum.OK) return err;
            byte[] a = new byte[mBytes.Length + 6];
            System.Array.Copy(mBytes, a, mBytes.Length);
            mBytes = BitConverter.GetBytes(len);
            a[a.Length - 6] = mBytes[0];
            a[a.Length - 5] = mBytes[1];
            a[a.Length - 4] = mBytes[2];
            a[a.Length - 3] = mBytes[3];
            a[a.Length - 2] = head[1];
            a[a.Length - 1] = head[0];
            File.WriteAllBytes(AppHelper.ReportFolder, a);
            return ErrCodeEnum.OK;
        }
        #region 下载的四个小部分
        /// <summary>
        /// 头
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        ErrCodeEnum CreateHead(bool a)
        {
            // ProToExe gets the base from GetPublicVarBaseAddr and SpecReg.ParamBaseAddr, so it
            // uses whatever was last read into SpecReg. A non-zero return with err 0 maps to
            // CreateExeCode.
            int err;
            if (PlcNativeMethods.ProToExe("", GetPublicVarBaseAddr(a), SpecReg.ParamBaseAddr, AppHelper.HelpFolder, "", AppHelper.ToolsFolder, out err) != 0)
            {
                if (err != 0) return (ErrCodeEnum)(ushort)err;
                else return ErrCodeEnum.CreateExeCode;
            }
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// （主机侧）链接并加密形成挂接的主程序部分（项目头文件+程序执行部分+中断代码）  
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private ErrCodeEnum CreateDownloadBuf(bool a)
        {
            // Points AppHelper.ImageFolder at the UpdateFolder path; the change is global, so
            // later reads of ImageFolder, such as CreateFile's ConfigFile case and
            // GetPublicVarBaseAddr, see that file.
            AppHelper.ImageFolder = AppHelper.UpdateFolder;

            int err;
            // With a false the ExportFolder file is linked in through SaveHeadFile1; otherwise
            // SaveHeadFile2 links the head without it. Both receive SpecReg.CiperCode, and a
            // failure with err 0 becomes CreateProjectHead.
            if (a == false)
            {
                if (PlcNativeMethods.SaveHeadFile1(AppHelper.BackupFolder, AppHelper.ExportFolder, AppHelper.HelpFolder, AppHelper.ImageFolder, AppHelper.PluginFolder, AppHelper.HelpIndexFolder, SpecReg.CiperCode, out err) == false)
                {
                    if (err != 0) return (ErrCodeEnum)(ushort)err;
                    else return ErrCodeEnum.CreateProjectHead;  //链接文件格式错误
                }
            }
            else
            {
                if (PlcNativeMethods.SaveHeadFile2(AppHelper.BackupFolder, AppHelper.HelpFolder, AppHelper.ImageFolder, AppHelper.PluginFolder, AppHelper.HelpIndexFolder, SpecReg.CiperCode, out err) == false)
                {
                    if (err != 0) return (ErrCodeEnum)(ushort)err;
                    else return ErrCodeEnum.CreateProjectHead;
                }
            }
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 检查下载量是否超出用户区
        /// </summary>
        /// <returns></returns>
        private Boolean CheckUserSpace(bool mNeedSerect)
        {
            // Adds the password length and the sizes of the head, ImageFolder, HelpFolder and
            // ToolsFolder files, plus ReportFolder when mNeedSerect is set, and compares with
            // UserSpaceSize in KiB: a size of 64 allows 65536 bytes.
            int testDownSize = 0;

            testDownSize += thisPLC.Data.DownPassword.Length;

            FileInfo TempFile = new FileInfo(AppHelper.BackupFolder);
            testDownSize += (int)TempFile.Length;

            TempFile = new FileInfo(AppHelper.ImageFolder);
            testDownSize += (int)TempFile.Length;

            if (mNeedSerect)
            {
                TempFile = new FileInfo(AppHelper.ReportFolder);
                testDownSize += (int)TempFile.Length;
            }
            TempFile = new FileInfo(AppHelper.HelpFolder);
            testDownSize += (int)TempFile.Length;
            TempFile = new FileInfo(AppHelper.ToolsFolder);
            testDownSize += (int)TempFile.Length;

            if (testDownSize > SpecReg.UserSpaceSize * 1024) return false;
            return true;
        }
        /// <summary>
        /// 如果内存超过上限则提醒自由协议
        /// </summary>
        /// <param name="mNeedSerect"></param>
        /// <param name="IsCancel"></param>
        /// <returns></returns>
        private bool CheckDownLength(bool mNeedSerect, ref bool IsCancel)
        {
            // The limit follows the system firmware version: below 16 it is 16 KiB, 16-99 gives 96
            // KiB, 100-104 gives 384 KiB, 105 or more 512 KiB.
            int testDownSize = 0;
            int MaxSize = 0;
            int MaxLength = 0;

            //系统区长度
            if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo < 16)
            {
                MaxSize = 16;
                MaxLength = 16 * 1024;
            }
            else if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo < 100)//模块9
            {
                MaxSize = 96;
                MaxLength = 96 * 1024;
            }
            else
            {
                //再过100须改这里 特征寄存器96那边继续跟踪
                MaxSize = 384;
                MaxLength = 384 * 1024;
                if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= 105)
                {
                    MaxSize = 512;
                    MaxLength = 512 * 1024;
                }
            }
            // Head, CAN master, CAN slave and executable must fit on their own; if they exceed the
            // limit the download is cancelled with a size message and true is returned.
            FileInfo TempFile = new FileInfo(AppHelper.BackupFolder);          //头
            testDownSize += (int)TempFile.Length;
            TempFile = new FileInfo(AppHelper.LogFolder);              //CAN主
            testDownSize += (int)TempFile.Length;
            TempFile = new FileInfo(AppHelper.UpdateFolder);              //CAN从
            testDownSize += (int)TempFile.Length;
            TempFile = new FileInfo(AppHelper.HelpFolder);               //执行文件
            testDownSize += (int)TempFile.Length;
            //不能超过允许值
            float fc = testDownSize / 1024f;
            if (testDownSize > MaxLength)
            {
                string ss = LPC.DownloadCancel + "," +
                    LPC.PLC_MemorySize + MaxSize.ToString() + "KB,"
                    + LPC.CurrentProgram + fc.ToString("0.00") + "KB,";
                MessageBox.Show(ss);
                IsCancel = true;
                return true;
            }
            else
            {
                // When the project file is meant to go too, the ReportFolder file is added; if
                // that passes the limit the user may go on without it, which returns true so the
                // caller drops it, or cancel. E.g. at version 50 a 90 KiB base plus 10 KiB exceeds
                // 96 KiB and asks.
                if (!mNeedSerect)
                {
                    TempFile = new FileInfo(AppHelper.ReportFolder);                  //程序部分
                    testDownSize += (int)TempFile.Length;
                }
                float fp = TempFile.Length / 1024f;
                if (testDownSize > MaxLength)
                {
                    DialogResult r;
                    string ss = LPC.DownloadCutover + "," +
                        LPC.PLC_MemorySize + MaxSize.ToString() + "KB,"
                        + LPC.CurrentProgram + fc.ToString("0.00") + "KB,"
                        + LPC.ProjectFiles + ":" + fp.ToString("0.00") + "KB,";
                    r = MessageBox.Show(ss, LPC.Prompt, MessageBoxButtons.OKCancel);
                    if (r == DialogResult.OK) IsCancel = false;
                    else
                    {
                        IsCancel = true;
                        return true;
                    }
                    mNeedSerect = true;
                }
            }
            // Returns mNeedSerect unchanged when everything fits.
            return mNeedSerect;
        }
        #endregion
        /// <summary>
        /// 读功能块表和对象表
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadBaseTables()
        {
            // Reads the table lengths and record size first, since the two file reads use them:
            // file 7 goes to CacheFolder and file 8 to ResourceFolder. Disk write errors map to
            // FileReadWrite; a comms error stops before any later read.
            byte[] buf;
            ErrCodeEnum err = ReadBaseTblLen();
            if (err != ErrCodeEnum.OK) return err;
            err = GetOneRecLen();
            if (err != ErrCodeEnum.OK) return err;
            err = mbus.ModbusReadFile(7, out buf, SpecReg.FuncBaseTblLen);
            if (err != ErrCodeEnum.OK) return err;
            try
            {
                File.WriteAllBytes(AppHelper.CacheFolder, buf);
            }
            catch (Exception)
            {
                return ErrCodeEnum.FileReadWrite;
            }
            err = mbus.ModbusReadFile(8, out buf, SpecReg.ObjectBaseTblLen);
            if (err != ErrCodeEnum.OK) return err;
            try
            {
                File.WriteAllBytes(AppHelper.ResourceFolder, buf);
            }
            catch (Exception)
            {
                return ErrCodeEnum.FileReadWrite;
            }
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 下载单个文件
        /// </summary>
        /// <param name="fileNum">文件号</param>
        /// <param name="tBuf">各文件长度</param>
        /// <returns></returns>
        private ErrCodeEnum CreateFile(FileNumEnum fileNum, int[] tBuf)
        {
            // Each case reads its staged file and keeps the part sent to the PLC: the first 50
            // header bytes on models from 512 up (32 otherwise), the file minus its 4-, 6- or
            // 8-byte trailer, or the whole CAN master file. tBuf entries feed the progress target
            // where a case has one.
            ErrCodeEnum err;
            byte[] data, raw;
            switch (fileNum)
            {
                case FileNumEnum.ProjectHead:
                    ProgressForm.GetInstance().AddDesValue(tBuf[1]);
                    raw = File.ReadAllBytes(AppHelper.BackupFolder);
                    if (thisPLC.VerInfo.FWInfo.CurFWModelNo >= 512)
                    {
                        data = new byte[50];
                    }
                    else
                    {
                        data = new byte[32];
                    }
                    // The head file must be at least as long as the header size chosen above.
                    System.Array.Copy(raw, data, data.Length);
                    break;
                case FileNumEnum.ConfigFile:
                    ProgressForm.GetInstance().AddDesValue(tBuf[2]);
                    raw = File.ReadAllBytes(AppHelper.ImageFolder);
                    data = new byte[raw.Length - 4];
                    System.Array.Copy(raw, data, data.Length);
                    break;
                case FileNumEnum.InternalCode:
                    ProgressForm.GetInstance().AddDesValue(tBuf[3]);
                    raw = File.ReadAllBytes(AppHelper.ExportFolder);
                    data = new byte[raw.Length - 6];
                    System.Array.Copy(raw, data, data.Length);
                    break;
                case FileNumEnum.ExeCode:
                    ProgressForm.GetInstance().AddDesValue(tBuf[4]);
                    raw = File.ReadAllBytes(AppHelper.HelpFolder);
                    data = new byte[raw.Length - 6];
                    System.Array.Copy(raw, data, data.Length);
                    break;
                case FileNumEnum.InterruptFile:
                    ProgressForm.GetInstance().AddDesValue(tBuf[5]);
                    raw = File.ReadAllBytes(AppHelper.ToolsFolder);
                    data = new byte[raw.Length - 4];
                    System.Array.Copy(raw, data, data.Length);
                    break;
                case FileNumEnum.Funcb:
                    ProgressForm.GetInstance().AddDesValue(tBuf[6]);
                    raw = File.ReadAllBytes(AppHelper.HelpIndexFolder);
                    data = new byte[raw.Length - 4];
                    System.Array.Copy(raw, data, data.Length);
                    break;
                case FileNumEnum.CANopenMas:
                    data = File.ReadAllBytes(AppHelper.LogFolder);
                    break;
                case FileNumEnum.CANopenSla:
                    raw = File.ReadAllBytes(AppHelper.UpdateFolder);
                    data = new byte[raw.Length - 8];
                    System.Array.Copy(raw, data, data.Length);
                    break;
                case FileNumEnum.GCode:
                    raw = File.ReadAllBytes(AppHelper.PluginFolder);
                    data = new byte[raw.Length - 6];
                    System.Array.Copy(raw, data, data.Length);
                    break;
                default:
                    data = new byte[0];
                    break;
            }
            // An empty result, such as the 6-byte G-code placeholder after stripping, gives
            // DownloadFileMissing instead of an empty write. Non-empty data is added to the
            // running checksum before it is sent under the lock with 3000/1000 ms timeouts.
            if (data.Length > 0)
            {
                PLCDownProgAndCheck(data);
                lock (Modbus.LockObject)
                {
                    SerialPortHelper.SetTimeouts(3000, 1000);
                    err = mbus.ModbusWriteFile((int)fileNum, data, data.Length);
                    SerialPortHelper.ApplyBaudTimeouts();
                }
                return err;
            }
            else return ErrCodeEnum.DownloadFileMissing;
        }
        /// <summary>
        /// 下载功能块源文件（公开域+函数块）
        /// </summary>
        /// <param name="fileNum"></param>
        /// <param name="tBuf"></param>
        /// <returns></returns>
        private ErrCodeEnum DownloadFuncFile(FileNumEnum fileNum, int[] tBuf)
        {
            // Cuts the public area and function code out of a file under DriverFolder using
            // funcaddr, in CreateInputFunc's layout (public area at 0, code at 0 or 4096), and
            // sends them as FuncVariable then Func. Each part is added to the running checksum
            // first; no function code gives Common.
            ErrCodeEnum err;
            int len = 0;
            int flen = 0;
            flen = funcaddr[1] - funcaddr[0];                                      //函数块
            len = funcaddr[3] - funcaddr[2];                                       //公开域
            ProgressForm.GetInstance().AddDesValue(tBuf[6]);
            byte[] a = File.ReadAllBytes(AppHelper.DriverFolder + ActivationGuard.GetProtectedString(68556));
            byte[] tp1 = new byte[len];
            System.Array.Copy(a, tp1, len);
            byte[] tp2 = new byte[flen];
            if (len == 0)
            {
                System.Array.Copy(a, tp2, flen);
            }
            else
            {
                System.Array.Copy(a, 4096, tp2, 0, flen);
            }
            if (len > 0)
            {
                PLCDownProgAndCheck(tp1);
                lock (Modbus.LockObject)
                {
                    SerialPortHelper.SetTimeouts(3000, 1000);
                    err = mbus.ModbusWriteFile((int)FileNumEnum.FuncVariable, tp1, len);
                    SerialPortHelper.ApplyBaudTimeouts();
                }
                if (err != ErrCodeEnum.OK) return err;
            }
            if (flen > 0)
            {
                PLCDownProgAndCheck(tp2);
                lock (Modbus.LockObject)
                {
                    SerialPortHelper.SetTimeouts(3000, 1000);
                    err = mbus.ModbusWriteFile((int)FileNumEnum.Func, tp2, flen);
                    SerialPortHelper.ApplyBaudTimeouts();
                }
                return err;
            }
            else return ErrCodeEnum.Common;
        }
        /// <summary>
        /// 下载功能块文件（公开全局变量+函数块）
        /// </summary>
        /// <param name="fileNum"></param>
        /// <param name="tBuf"></param>
        /// <returns></returns>
        private ErrCodeEnum DownloadFuncb(FileNumEnum fileNum, int[] tBuf)
        {
            // Reads both lengths from the HelpIndexFolder trailer. Zero function length sends
            // nothing and returns OK; zero public length sends the code from offset 0; otherwise
            // the public area from offset 0 goes as FuncVariable and the code from offset 4096 as
            // Func, each added to progress and checksum.
            ErrCodeEnum err;
            byte[] data;
            byte[] a = File.ReadAllBytes(AppHelper.HelpIndexFolder);
            int len = BitConverter.ToInt32(a, a.Length - 12);                      //公开域长
            int flen = BitConverter.ToInt32(a, a.Length - 6);                      //函数块长
            if (flen == 0) return ErrCodeEnum.OK;
            else if (len == 0)
            {
                ProgressForm.GetInstance().AddDesValue(flen);
                data = new byte[flen];
                System.Array.Copy(a, data, flen);
                PLCDownProgAndCheck(data);
                lock (Modbus.LockObject)
                {
                    SerialPortHelper.SetTimeouts(3000, 1000);
                    err = mbus.ModbusWriteFile((int)FileNumEnum.Func, data, flen);
                    SerialPortHelper.ApplyBaudTimeouts();
                }
                return err;
            }
            else
            {
                ProgressForm.GetInstance().AddDesValue(len);
                data = new byte[len];
                System.Array.Copy(a, data, len);
                PLCDownProgAndCheck(data);
                lock (Modbus.LockObject)
                {
                    SerialPortHelper.SetTimeouts(3000, 1000);
                    err = mbus.ModbusWriteFile((int)FileNumEnum.FuncVariable, data, len);
                    SerialPortHelper.ApplyBaudTimeouts();
                }
                if (err != ErrCodeEnum.OK) return err;

                ProgressForm.GetInstance().AddDesValue(flen);
                data = new byte[flen];
                System.Array.Copy(a, 4096, data, 0, flen);
                PLCDownProgAndCheck(data);
                lock (Modbus.LockObject)
                {
                    SerialPortHelper.SetTimeouts(3000, 1000);
                    err = mbus.ModbusWriteFile((int)FileNumEnum.Func, data, flen);
                    SerialPortHelper.ApplyBaudTimeouts();
                }
                return err;
            }
        }
        /// <summary>
        /// 写串口配置参数
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum WriteDataToPLC()
        {
            // ConfigSeriaProtForm.WriteChange turns the three serial-port settings into one
            // register block and three coil sets. They go to register 0x40A0 and coils 0x6078 and
            // 0x607E, plus 0x6084 on models 789 and up; the first failure stops the rest.
            short[] regVal;
            bool[] coil1, coil2, coil3;
            ErrCodeEnum err = ErrCodeEnum.OK;
            ConfigSeriaProtForm.WriteChange(out regVal, out coil1, out coil2, out coil3, thisPLC.Data.ConfSerialPort1, thisPLC.Data.ConfSerialPort2, thisPLC.Data.ConfSerialPort3, thisPLC.VerInfo.FWInfo);
            err = thisPLC.Comms.WritePLCReg(0x40A0, regVal.Length, regVal);
            if (err == ErrCodeEnum.OK) err = thisPLC.Comms.WritePLCCoil(0x6078, coil1.Length, coil1);
            else return err;
            if (err == ErrCodeEnum.OK) err = thisPLC.Comms.WritePLCCoil(0x607E, coil2.Length, coil2);
            else return err;
            if (thisPLC.VerInfo.FWInfo.CurFWModelNo >= 789)
            {
                if (err == ErrCodeEnum.OK) err = thisPLC.Comms.WritePLCCoil(0x6084, coil3.Length, coil3);
                else return err;
            }
            return err;
        }
        /// <summary>
        /// 读取PLC固件信息
        /// </summary>
        /// <param name="FWInfo"></param>
        /// <returns></returns>
        public ErrCodeEnum GetPLCVerInfo(out PLCFWInfoStruct FWInfo)
        {
            FWInfo = new PLCFWInfoStruct();
            byte[] buf;
            // Twelve registers from 0x4001 give 24 bytes. Model, serial and system-firmware
            // numbers are little-endian pairs at bytes 12-13, 14-15 and 22-23; a low model byte of
            // 33 is stored as 21 before the model is formed.
            ErrCodeEnum err = ReadPLCReg(0x4001, 12, out buf);
            if (err == ErrCodeEnum.OK)
            {
                if (buf[12] == 33)
                {
                    buf[12] = 21;
                }
                FWInfo.CurFWModelNo = (short)(buf[13] << 8 | buf[12]);
                FWInfo.CurFWSerialNo = (short)(buf[15] << 8 | buf[14]);
                FWInfo.CurSysFWVerNo = (short)(buf[23] << 8 | buf[22]);
                bool oldVer = false;
                // System firmware below 5 asks FormatDeviceId for the older form of the version
                // text.
                if (FWInfo.CurSysFWVerNo < 5) oldVer = true;
                FWInfo.CurFWVerMes = "";
                FWInfo.CurFWVerMes = AppHelper.FormatDeviceId(buf, oldVer);
            }
            return err;
        }
        /// <summary>
        /// 累加下载数据的和校验
        /// </summary>
        /// <param name="Val"></param>
        public void PLCDownProgAndCheck(byte[] Val)
        {
            // Adds each little-endian 16-bit word to PLCDownProgSum modulo 65536 and stores the
            // result high byte first. E.g. bytes 01 02 03 04 add 0x0201 + 0x0403 = 0x0604, giving
            // 0x06, 0x04. Val needs an even length, since each step reads Val[i + 1].
            int len = Val.Length;
            for (int i = 0; i < len; i += 2)
            {
                PLCDownProgSum = (PLCDownProgSum + (ushort)(Val[i] | Val[i + 1] << 8)) & 0xFFFF;
            }
            PLCDownProgAndChecksum[0] = (byte)((PLCDownProgSum & 0xFF00) >> 8);
            PLCDownProgAndChecksum[1] = (byte)(PLCDownProgSum & 0xFF);
        }
        /// <summary>
        /// 检查当前型号是否支持CAM功能块
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum Check_CAMFUN()
        {
            // A 12-character version text whose last three characters equal a protected string
            // counts as supported outright. Otherwise support comes from a fourth dash-separated
            // field starting with 'C', or from the first field matching one of the model strings
            // chosen by AppHelper.PlcVersion().
            ErrCodeEnum err = ErrCodeEnum.OK;
            string tail = "";
            bool supported = false;
            string verMes = thisPLC.VerInfo.FWInfo.CurFWVerMes;
            if (verMes.Length == 12)
            {
                tail = verMes.Substring(verMes.Length - 3);
            }
            if (tail != ActivationGuard.GetProtectedString(68592))
            {
                string[] parts = verMes.Split('-');
                if (parts.Length == 4)
                {
                    if (parts[3].Length > 0 && parts[3][0] == 'C') supported = true;
                }
                if (parts.Length > 0)
                {
                    int[] modelIds;
                    if (AppHelper.PlcVersion() == PLCVersionEnum.NorreLor)
                    {
                        modelIds = new int[] { 10832, 51934 };
                    }
                    else
                    {
                        modelIds = new int[] { 60796, 60750, 68602, 63390, 63424 };
                    }
                    foreach (int id in modelIds)
                    {
                        if (parts[0] == ActivationGuard.GetProtectedString(id)) supported = true;
                    }
                }
            }
            else
            {
                supported = true;
            }
            // An unsupported model gets NoCAMFUN only if some function block carries the protected
            // name; otherwise OK.
            if (!supported)
            {
                for (int i = 0; i < thisPLC.FuncBlocks.FuncBlocks.Count; i++)
                {
                    if (thisPLC.FuncBlocks.FuncBlocks[i].Info.FunName == ActivationGuard.GetProtectedString(5382))
                    {
                        err = ErrCodeEnum.NoCAMFUN;
                    }
                }
            }
            return err;
        }
        /// <summary>
        /// 检查当前型号是否支持CANopen
        /// </summary>
        /// <returns></returns>
        public bool Check_CANopen()
        {
            // An empty CAN master file needs no support. Otherwise an 'N' anywhere in the fourth
            // or later dash-separated field of the version text, or a series name matching one of
            // the listed protected strings, allows it.
            FileInfo masterFile = new FileInfo(AppHelper.LogFolder);
            if (masterFile.Length == 0) return true;
            string[] parts = thisPLC.VerInfo.FWInfo.CurFWVerMes.Split('-');
            if (parts.Length >= 4)
            {
                for (int i = 3; i < parts.Length; i++)
                {
                    for (int j = 0; j < parts[i].Length; j++)
                    {
                        if (parts[i][j] == 'N') return true;
                    }
                }
            }
            int[] canModelIds = { 60776, 60786, 60796, 60730, 60740, 60750, 63370, 63380, 63390, 63400, 63412, 51934, 51962, 63424 };
            foreach (int id in canModelIds)
            {
                if (thisPLC.VerInfo.SelInfo.HXSrlName == ActivationGuard.GetProtectedString(id)) return true;
            }
            return false;
        }
        /// <summary>
        /// 加密文件数据并计算和校验
        /// </summary>
        /// <param name="Val"></param>
        /// <returns></returns>
        public ErrCodeEnum EncryptedFile(ref byte[] Val)
        {
            // Sums the original little-endian words as PLCDownProgAndCheck does but into a local,
            // then rotates each word left by 2 bits and stores it high byte first. E.g. bytes 01
            // 00 form 0x0001, which becomes 0x0004 and is stored as 00 04. The sum of the
            // untransformed data goes to PLCDownProgAndChecksum for AndCheck; PLCDownProgSum is
            // untouched.
            int len = Val.Length;
            ushort word;
            int sum = 0;
            for (int i = 0; i < len; i += 2)
            {
                sum = (sum + (ushort)(Val[i] | Val[i + 1] << 8)) & 0xFFFF;
                word = (ushort)(Val[i] | Val[i + 1] << 8);
                word = (ushort)(word >> 14 | word << 2);
                Val[i] = (byte)(word >> 8);
                Val[i + 1] = (byte)word;
            }
            PLCDownProgAndChecksum[0] = (byte)((sum & 0xFF00) >> 8);
            PLCDownProgAndChecksum[1] = (byte)(sum & 0xFF);
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 检查PLC型号与固件版本
        /// </summary>
        /// <param name="PLCType"></param>
        /// <param name="FWVer"></param>
        /// <returns></returns>
        public ErrCodeEnum CheckPLC(bool PLCType, bool FWVer)
        {
            // Always refreshes thisPLC.VerInfo.FWInfo first; the type and firmware checks run only
            // when requested and after a good read, the second only if the first passed.
            ErrCodeEnum err = GetPLCVerInfo(out thisPLC.VerInfo.FWInfo);
            if (err == ErrCodeEnum.OK)
            {
                if (PLCType)
                {
                    err = thisPLC.CheckPLCType();
                }
                if (FWVer && err == ErrCodeEnum.OK)
                {
                    err = thisPLC.CheckPLCFWVersion();
                }
            }
            return err;
        }
        /// <summary>
        /// 读特征寄存器
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadBaseTblLen()
        {
            // Registers 0x4404 and 0x4405 hold the function and object table lengths that
            // ReadBaseTables uses as byte counts.
            ErrCodeEnum err;
            short[] tempReg;
            err = ReadPLCReg(0x4404, 2, out tempReg);
            if (err == ErrCodeEnum.OK)
            {
                SpecReg.FuncBaseTblLen = (ushort)tempReg[0];
                SpecReg.ObjectBaseTblLen = (ushort)tempReg[1];
            }
            return err;
        }
        /// <summary>
        /// 读特征寄存器时间协议最大时长
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadTGCountMax()
        {
            // Stores register 0x4409 unsigned; a failed read stores 0 because ReadPLCReg zeroes
            // Val.
            short FMType;
            ErrCodeEnum err = ReadPLCReg(0x4409, out FMType);
            SpecReg.TGCountMax = (ushort)FMType;
            return err;
        }
        /// <summary>
        /// 读单个TAG信号长度
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum GetOneRecLen()
        {
            // RecLen drops to 64 before the query so register 0x4407 is read with the base size. A
            // non-zero value is used as is, without read-back; 0, which a failed read also yields,
            // falls back to 64 with NeedReadRecLen set.
            mbus.RecLen = 64;
            short FileTaglen;
            ErrCodeEnum err = ReadPLCReg(0x4407, out FileTaglen);
            if (FileTaglen != 0)
            {
                SpecReg.FileRecLen = (ushort)FileTaglen;
                this.SetOneRecLen(SpecReg.FileRecLen, false);
            }
            else
            {
                SpecReg.FileRecLen = 64;
                this.SetOneRecLen(64, true);
            }
            return err;
        }
        /// <summary>
        /// 设置通信
        /// </summary>
        /// <param name="Len">64,150,232</param>
        public void SetOneRecLen(int Len, bool IsNeedReadRecLen)
        {
            // When read-back is requested the length is forced to 64 whatever Len says.
            if (IsNeedReadRecLen) mbus.RecLen = 64;
            else mbus.RecLen = Len;
            mbus.NeedReadRecLen = IsNeedReadRecLen;
        }
        /// <summary>
        /// 读用户区基地址
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadUserSpaceBaseAddr()
        {
            // Register 0x4402 is the low word and 0x4403 the high word; the ushort cast stops a
            // low word of 0x8000 or more from sign-extending. E.g. {0x1000, 0x0002} gives
            // 0x00021000. A failed read leaves zeros, so the address becomes 0.
            ErrCodeEnum err;
            short[] temp;
            err = ReadPLCReg(0x4402, 2, out temp);
            SpecReg.UserSpaceBaseAddr = (uint)((temp[1] << 16) | (ushort)temp[0]);
            return err;
        }

        /// <summary>
        /// 取公开变量表基地址+长度基数
        /// </summary>
        /// <returns></returns>
        private uint GetPublicVarBaseAddr(bool a)
        {
            // Sum of 32, the ImageFolder file minus 4 bytes, the ReportFolder file minus 6 when a
            // is false, the HelpDataFolder file minus 4 on system firmware 13 or later when it
            // exceeds 4 bytes, then 4 plus UserSpaceBaseAddr. E.g. a 104-byte image, a true,
            // firmware 10 and base 0x1000 give 32+100+4+4096 = 4232.
            uint b = 0;
            b += 32;

            FileInfo TempFile = new FileInfo(AppHelper.ImageFolder);
            b += (uint)TempFile.Length - 4;
            if (a == false)
            {
                TempFile = new FileInfo(AppHelper.ReportFolder);
                b += (uint)TempFile.Length - 6;
            }
            if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= 13)
            {
                TempFile = new FileInfo(AppHelper.HelpDataFolder);
                if (TempFile.Length > 4)
                    b += (uint)TempFile.Length - 4;
            }
            b += 4 + SpecReg.UserSpaceBaseAddr;
            return b;
        }

        /// <summary>
        /// 读配置寄存器基地址
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadParamBaseAddr()
        {
            // Register 0x4408, read unsigned into SpecReg.ParamBaseAddr for CreateHead.
            ErrCodeEnum err;
            short temp;
            err = ReadPLCReg(0x4408, out temp);
            SpecReg.ParamBaseAddr = (ushort)temp;
            return err;
        }

        /// <summary>
        /// 读用户区大小
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadUserSpaceSize()
        {
            // Register 0x4406 gives the user area size in KiB, which CheckUserSpace multiplies by
            // 1024.
            ErrCodeEnum err;
            short temp;
            err = ReadPLCReg(0x4406, out temp);
            SpecReg.UserSpaceSize = (ushort)temp;
            return err;
        }


        /// <summary>
        /// 读取加密密码
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadCiperCode()
        {
            // Four registers at 0x4450 give the 8 bytes passed to SaveHeadFile1 and SaveHeadFile2;
            // the buffer goes through SwapBytePairs here as well as inside ReadPLCReg.
            ErrCodeEnum err = ReadPLCReg(0x4450, 4, out SpecReg.CiperCode);
            AppHelper.SwapBytePairs(SpecReg.CiperCode);
            return err;
        }
        /// <summary>
        /// 读控制程序锁的锁密码
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadLockPsw()
        {
            // Three registers at 0x440A hold six bytes, decoded with the system default encoding
            // after a further pair swap; a failed read leaves an empty string.
            byte[] tempByte;                        // 锁定密码
            ErrCodeEnum err = ReadPLCReg(0x440A, 3, out tempByte);
            if (err == ErrCodeEnum.OK)
            {
                AppHelper.SwapBytePairs(tempByte);
                SpecReg.CurLockPsw = Encoding.Default.GetString(tempByte);
            }
            else SpecReg.CurLockPsw = "";
            return err;
        }

        /// <summary>
        /// 读控制程序锁的状态
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum ReadLockSign()
        {
            // Coil 0x7402 is treated as set while the program is locked by OpenLock, SetLockPsw
            // and UnLock.
            return ReadPLCCoil(0x7402, out SpecReg.LockSign);
        }

      
        /// <summary>
        /// 执行开/锁指令
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum LockOpt()
        {          
            // SetLockPsw calls this after writing its password to 0x4429 and then reads the lock
            // coil to confirm.
            return WritePLCCoil(0x7429, true);
        }
        /// <summary>
        /// 开锁成功返回True
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum OpenLock()
        {
            // When locked, the saved passwords are tried first; if none opens it the password
            // dialog runs, where cancel gives UnLockPsw and otherwise UnLock tries
            // thisPLC.Data.DownPassword. When not locked, or when the lock state cannot be read,
            // the current password is read into DownPassword and the lock-read result returned.
            ErrCodeEnum err = ReadLockSign();
            if (err == 0 && SpecReg.LockSign)
            {
                //循环检测密码
                err = CheckPswList();
                if (err != ErrCodeEnum.OK)
                {                  
                    if (PswForm.GetInstance().ShowDialog() == DialogResult.Cancel) return ErrCodeEnum.UnLockPsw;
                    else
                    {
                        err = UnLock(thisPLC.Data.DownPassword);
                        if (err != ErrCodeEnum.OK) return err;
                    }
                }
            }

            //读取控制程序当前密码
            else
            {             
                if (ReadLockPsw() == ErrCodeEnum.OK) thisPLC.Data.DownPassword = SpecReg.CurLockPsw;
            }
            return err;
        }
        private ErrCodeEnum SetLockPsw(string a)
        {
            // An empty password leaves the PLC unlocked. Otherwise the first six bytes of the
            // encoded password are sent, so it needs at least six; validation and the write to
            // 0x4429 repeat until both succeed or Modbus.Retrytimes attempts are used, and a
            // remaining failure gives LockPsw.
            ErrCodeEnum err;
            byte[] tPass = new byte[6];
            if (a == "") return ErrCodeEnum.OK;
            else
            {
                byte[] vPass = Encoding.Default.GetBytes(a);
                Array.Copy(vPass, tPass, tPass.Length);
                AppHelper.SwapBytePairs(tPass);
                int i = 0;
                do
                {
                    err = this.mbus.WriteFlashValidate(Modbus.WriteFlashTypeEnum.File_Psw);               //前验证
                    if (err == ErrCodeEnum.OK) err = WritePLCReg(0x4429, 3, tPass);                   //写密码
                    i++;
                }
                while (((ushort)err != 0) && (i < (Modbus.Retrytimes)));
                if (err == ErrCodeEnum.OK) err = LockOpt();
                else return ErrCodeEnum.LockPsw;
                Thread.Sleep(1);
                if (err == ErrCodeEnum.OK) err = ReadLockSign();
                else return ErrCodeEnum.LockPsw;
                // The lock coil must read as set afterwards; the all-F password, which UnLock
                // substitutes for an empty one, is accepted even when it leaves the lock clear.
                if (SpecReg.LockSign) return ErrCodeEnum.OK;
                else
                {
                    if (a == "FFFFFFFFFFFF") return ErrCodeEnum.OK;
                    else return ErrCodeEnum.LockPsw;
                }
            }
        }
        /// <summary>
        /// 按循环密码表检测密码
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum CheckPswList()
        {
            // Tries each saved string from AppHelper.LoadRecentFiles in order; the first that
            // unlocks is stored as DownPassword.
            string[] PswList;
            AppHelper.LoadRecentFiles(out PswList);
            for (int i = 0; i < PswList.Length; i++)
            {
                if (UnLock(PswList[i]) == ErrCodeEnum.OK)
                {
                    thisPLC.Data.DownPassword = PswList[i];
                    return ErrCodeEnum.OK;
                }
            }
            return ErrCodeEnum.UnLockPsw;
        }
        /// <summary>
        /// 输入密码并开锁
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private ErrCodeEnum UnLock(string a)
        {
            // An empty password becomes twelve 'F' characters, which encode to 12 bytes written as
            // 6 registers at 0x442C. Success means the lock coil reads clear afterwards; if it was
            // never set, OK is returned without writing.
            if (a == "") a = "FFFFFFFFFFFF";
            ErrCodeEnum err = ReadLockSign();                                             //读取控制程序锁的状态
            if (err == ErrCodeEnum.OK)
            {
                if (this.SpecReg.LockSign)                                              //程序是被锁状态
                {
                    byte[] tPass = System.Text.Encoding.Default.GetBytes(a);            //取当前的密码而不是特征寄存器的密码
                    AppHelper.SwapBytePairs(tPass);
                    err = WritePLCReg(0x442C, tPass.Length / 2, tPass);    //写密码
                    System.Threading.Thread.Sleep(1);
                    if (err == ErrCodeEnum.OK)             //再次读取控制程序锁的状态
                    {
                        err = ReadLockSign();
                        if (err == ErrCodeEnum.OK)
                        {
                            if (this.SpecReg.LockSign) return ErrCodeEnum.UnLockPsw;
                            else return ErrCodeEnum.OK;
                        }
                        else return ErrCodeEnum.UnLockPsw;
                    }
                    else return ErrCodeEnum.UnLockPsw;
                }
                else return ErrCodeEnum.OK;                                 //程序不被锁
            }
            else return err;                                                //获取控制程序锁状态失败
        }
        public ErrCodeEnum DownloadUserData()
        {
            #region 连机模式的写数据区
            // Writes the online data areas in a fixed order: user register blocks, serial ports,
            // CAN, expansion board, hold memory, expansion modules, IO settings and extend data.
            // Register-block errors are kept while the loop carries on; every later area is
            // skipped once errTemp is non-zero.
            ErrCodeEnum err;
            ErrCodeEnum errTemp = ErrCodeEnum.OK;
            IsContinue = true;
            ProgressForm.GetInstance().SetPBarMaxValue(1000);              //上载0到1000
            int index = 0;
            ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadDataNow, index);

            InitRegValStruct a;
            if (thisPLC.Data.DowRegVal.Count > 0)
            {
                // The first 700 progress steps are shared by integer division: 7 blocks advance
                // 100 each, while over 700 blocks advance 0. A cleared IsContinue returns Cancel
                // before the next block.
                int ClassMax = 700 / thisPLC.Data.DowRegVal.Count;
                for (int i = 0; i < thisPLC.Data.DowRegVal.Count; i++)                                 //寄存器
                {
                    index = index + ClassMax;
                    ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadDataNow, index);
                    if (IsContinue == false) return ErrCodeEnum.Cancel;

                    a = (InitRegValStruct)thisPLC.Data.DowRegVal[i];
                    err = WritePLCReg(a.StartAddr, a.Num, a.ValArr);
                    if (err != ErrCodeEnum.OK) errTemp = err;
                }
            }

            // Serial-port, CAN and hold-memory blocks are written only when they are not all zero.
            ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadDataNow, 800);
            //串行口
            if ((ushort)errTemp == 0&&!AppHelper.IsAllZeroInt16(thisPLC.Data.ConfSerialPort1 ))
                errTemp = WritePLCReg(0x68D2, thisPLC.Data.ConfSerialPort1.Length, thisPLC.Data.ConfSerialPort1);
            if ((ushort)errTemp == 0 && !AppHelper.IsAllZeroInt16(thisPLC.Data.ConfSerialPort2))
                errTemp = WritePLCReg(0x68DC, thisPLC.Data.ConfSerialPort2.Length, thisPLC.Data.ConfSerialPort2);
            if ((ushort)errTemp == 0 && !AppHelper.IsAllZeroInt16(thisPLC.Data.ConfSerialPort3))
                errTemp = WritePLCReg(0x68E6, thisPLC.Data.ConfSerialPort3.Length, thisPLC.Data.ConfSerialPort3);
            ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadDataNow, 850);
            if ((ushort)errTemp == 0 && !AppHelper.IsAllZeroInt16(thisPLC.Data.CANBuf))
                errTemp = WritePLCReg(0x695F, thisPLC.Data.CANBuf.Length, thisPLC.Data.CANBuf);
            if (IsContinue == false) return ErrCodeEnum.Cancel;
            if ((ushort)errTemp == 0 && !AppHelper.IsAllZeroInt16(thisPLC.Data.CANNodeBuf))
                errTemp = WritePLCReg(0x6972, thisPLC.Data.CANNodeBuf.Length, thisPLC.Data.CANNodeBuf);

            // Only the expansion-board configuration matching BDConfig is written, from slot 0, 1
            // or 2 of BDCfgData; other board types write nothing.
            if ((ushort)errTemp == 0 && thisPLC.Data.BDConfig == BDConfigEnum.BD_2AD2PT_P)
            {
                errTemp = WritePLCReg(thisPLC.Data.BDCfgData[0].Addr, thisPLC.Data.BDCfgData[0].Data.Length, thisPLC.Data.BDCfgData[0].Data);
            }
            else if ((ushort)errTemp == 0 && thisPLC.Data.BDConfig == BDConfigEnum.BD_2AD2PT1DA_P)
            {
                errTemp = WritePLCReg(thisPLC.Data.BDCfgData[1].Addr, thisPLC.Data.BDCfgData[1].Data.Length, thisPLC.Data.BDCfgData[1].Data);
            }
            else if ((ushort)errTemp == 0 && thisPLC.Data.BDConfig == BDConfigEnum.BD_2TC_P)
            {
                errTemp = WritePLCReg(thisPLC.Data.BDCfgData[2].Addr, thisPLC.Data.BDCfgData[2].Data.Length, thisPLC.Data.BDCfgData[2].Data);
            }
            ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadDataNow, 900);
            //保持存储区
            if ((ushort)errTemp == 0 && !AppHelper.IsAllZeroInt16(thisPLC.Data.HoldMem))
            {
                errTemp = WritePLCReg(0x68CA, thisPLC.Data.HoldMem.Length, thisPLC.Data.HoldMem);
                // If word 2 or 3 of the hold memory is 0xFFFF, the detail block at 0x6943 is read
                // back into DetailHoldMem after the write.
                if ((ushort)errTemp == 0 &&((ushort)thisPLC.Data.HoldMem[2]==65535 || (ushort)thisPLC.Data.HoldMem[3] == 65535))
                    errTemp=ReadPLCReg(0x6943, thisPLC.Data.DetailHoldMem.Length, out thisPLC.Data.DetailHoldMem);
            }

            //PLC扩展模块
            for (int i = 0; i < thisPLC.Data.PLCExpMod.Length; i++)
            {

                // A module is written when its ModMessB is not all zero; the data sent is
                // ConfModMessB, 4 registers at 0x68FA + 4*i, so module 2 goes to 0x6902. The first
                // failure ends the loop.
                if ((ushort)errTemp == 0 && !AppHelper.IsAllZeroBytes(thisPLC.Data.PLCExpMod[i].ModMessB))
                {
                    errTemp = WritePLCReg(0x68FA + i * 4, 4, thisPLC.Data.PLCExpMod[i].ConfModMessB);
                    if ((ushort)errTemp != 0)
                        break;
                }
            }
            ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadDataNow, 1000);
            //IO结构体
            if ((ushort)errTemp == 0 && thisPLC.Data.IOFilterTime != 0)
            {
                // IO settings go out only with a non-zero filter time; the input property block is
                // then written even if all zero.
                errTemp = WritePLCReg(0x6800, thisPLC.Data.IOFilterTime);
                if ((ushort)errTemp == 0 && !AppHelper.IsAllZeroInt16(thisPLC.Data.IO_I_Map))
                    errTemp = WritePLCReg(0x680A, thisPLC.Data.IO_I_Map.Length, thisPLC.Data.IO_I_Map);
                if ((ushort)errTemp == 0 && !AppHelper.IsAllZeroInt16(thisPLC.Data.IO_O_Map))
                    errTemp = WritePLCReg(0x684A, thisPLC.Data.IO_O_Map.Length, thisPLC.Data.IO_O_Map);
                if ((ushort)errTemp == 0)
                    errTemp = WritePLCReg(0x688A, thisPLC.Data.IO_I_Prop.Length, thisPLC.Data.IO_I_Prop);
            }

            // Extend data goes last and only when every earlier area succeeded.
            if ((ushort)errTemp == 0) errTemp = DownloadExtendData();

            return errTemp;
            #endregion
        }
        /// <summary>
        /// 连机模式的上载数据区
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum UploadUserData()
        {
            #region 上载数据区
            // Reads the areas DownloadUserData writes, in the same order, into thisPLC.Data,
            // without the all-zero checks and with expansion-module status added. Each array's
            // current length sets how many registers its read covers.
            ErrCodeEnum err;
            ErrCodeEnum errTemp = ErrCodeEnum.OK;
            IsContinue = true;
            ProgressForm.GetInstance().SetPBarMaxValue(1000);              //上载0到1000
            int index = 0;
            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadDataNow, index);

            InitRegValStruct a;
            if (thisPLC.Data.DowRegVal.Count > 0)
            {
                int ClassMax = 700 / thisPLC.Data.DowRegVal.Count;
                for (int i = 0; i < thisPLC.Data.DowRegVal.Count; i++)                                 //寄存器
                {
                    index = index + ClassMax;
                    ProgressForm.GetInstance().SetProgressInfo(LPC.UploadDataNow, index);
                    if (IsContinue == false) return ErrCodeEnum.Cancel;

                    // Each block is read into the copy a and stored back into DowRegVal only on
                    // success, so a failed block keeps its old values.
                    a = (InitRegValStruct)thisPLC.Data.DowRegVal[i];
                    err = ReadPLCReg(a.StartAddr, a.Num, out a.ValArr);
                    if (err != ErrCodeEnum.OK) errTemp = err;
                    else
                    {
                        thisPLC.Data.DowRegVal[i] = a;
                    }
                }
            }
            // The detail view is refreshed after all blocks, whether or not some failed.
            if (thisPLC.InitRegValFrm.Visible)
                thisPLC.InitRegValFrm.RefreshCurDetailRec();

            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadDataNow, 800);
            //串行口
            if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x68D2, thisPLC.Data.ConfSerialPort1.Length, out thisPLC.Data.ConfSerialPort1);
            if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x68DC, thisPLC.Data.ConfSerialPort2.Length, out thisPLC.Data.ConfSerialPort2);
            if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x68E6, thisPLC.Data.ConfSerialPort3.Length, out thisPLC.Data.ConfSerialPort3);

            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadDataNow, 850);
            if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x695F, thisPLC.Data.CANBuf.Length, out thisPLC.Data.CANBuf);

            if (IsContinue == false) return ErrCodeEnum.Cancel;
            if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x6972, thisPLC.Data.CANNodeBuf.Length, out thisPLC.Data.CANNodeBuf);

            // For each known board type the address is fixed at 0x6932 and the entry hidden before
            // reading 1 register, or 2 for BD_2AD2PT1DA_P.
            if (errTemp == ErrCodeEnum.OK)
            {
                if (thisPLC.Data.BDConfig == BDConfigEnum.BD_2AD2PT_P)
                {
                    thisPLC.Data.BDCfgData[0].Addr = 0x6932;
                    thisPLC.Data.BDCfgData[0].Visible = false;
                    errTemp = ReadPLCReg(thisPLC.Data.BDCfgData[0].Addr, 1, out thisPLC.Data.BDCfgData[0].Data);
                }
                else if (thisPLC.Data.BDConfig == BDConfigEnum.BD_2AD2PT1DA_P)
                {
                    thisPLC.Data.BDCfgData[1].Addr = 0x6932;
                    thisPLC.Data.BDCfgData[1].Visible = false;
                    errTemp = ReadPLCReg(thisPLC.Data.BDCfgData[1].Addr, 2, out thisPLC.Data.BDCfgData[1].Data);
                }
                else if (thisPLC.Data.BDConfig == BDConfigEnum.BD_2TC_P)
                {
                    thisPLC.Data.BDCfgData[2].Addr = 0x6932;
                    thisPLC.Data.BDCfgData[2].Visible = false;
                    errTemp = ReadPLCReg(thisPLC.Data.BDCfgData[2].Addr, 1, out thisPLC.Data.BDCfgData[2].Data);
                }
                else if (thisPLC.Data.BDConfig == BDConfigEnum.BD_4AD_P)
                {
                    thisPLC.Data.BDCfgData[3].Addr = 0x6932;
                    thisPLC.Data.BDCfgData[3].Visible = false;
                    errTemp = ReadPLCReg(thisPLC.Data.BDCfgData[3].Addr, 1, out thisPLC.Data.BDCfgData[3].Data);
                }
            }

            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadDataNow, 900);
            if (errTemp == ErrCodeEnum.OK)
            {
                errTemp = ReadPLCReg(0x68CA, thisPLC.Data.HoldMem.Length, out thisPLC.Data.HoldMem);
                if (((ushort)errTemp == 0) && ((ushort)thisPLC.Data.HoldMem[2] == 65535 || (ushort)thisPLC.Data.HoldMem[3] == 65535))
                    errTemp = ReadPLCReg(0x6943, thisPLC.Data.DetailHoldMem.Length, out thisPLC.Data.DetailHoldMem);
            }

            //PLC扩展模块
            for (int i = 0; i < thisPLC.Data.PLCExpMod.Length; i++)
            {
                if (errTemp == ErrCodeEnum.OK)
                {
                    // Module i status is 8 registers at 0x40FA + 8*i and its configuration 4
                    // registers at 0x68FA + 4*i; module 1 reads 0x4102 and 0x68FE.
                    errTemp = ReadPLCReg(0x40FA + i * 8, 8, out thisPLC.Data.PLCExpMod[i].ModStaS);
                    if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x68FA + i * 4, 4, out thisPLC.Data.PLCExpMod[i].ConfModMessB);
                }
            }
            ProgressForm.GetInstance().SetProgressInfo(LPC.UploadDataNow, 1000);
            //IO结构体
            if (errTemp == ErrCodeEnum.OK)
            {
                errTemp = ReadPLCReg(0x6800, out thisPLC.Data.IOFilterTime);
                if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x680A, thisPLC.Data.IO_I_Map.Length, out thisPLC.Data.IO_I_Map);
                if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x684A, thisPLC.Data.IO_O_Map.Length, out thisPLC.Data.IO_O_Map);
                if (errTemp == ErrCodeEnum.OK) errTemp = ReadPLCReg(0x688A, thisPLC.Data.IO_I_Prop.Length, out thisPLC.Data.IO_I_Prop);
            }

            if (errTemp == ErrCodeEnum.OK) errTemp = UploadExtendData();

            return errTemp;
            #endregion
        }
        /// <summary>
        /// 下载缓冲区数据
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum DownloadExtendData()
        {
            #region 下载缓冲区数据
            // Trims the extend data and then writes it; UploadExtendData trims the same way before
            // reading.
            thisPLC.XCLad.DataExtend.TrimExtendData();
            return thisPLC.XCLad.DataExtend.WriteToPLC();
            #endregion
        }
        /// <summary>
        /// 上传缓冲区数据
        /// </summary>
        /// <returns></returns>
        private ErrCodeEnum UploadExtendData()
        {
            #region 上传缓冲区数据
            thisPLC.XCLad.DataExtend.TrimExtendData();
            return thisPLC.XCLad.DataExtend.ReadFromPLC();
            #endregion
        }
        /// <summary>
        /// 下载项目PLC级比特流
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum DownloadPLCBottomLayer()
        {
            ErrCodeEnum err;
            byte[] tPass;

            // The image comes from PLCSelfUpdate.SystemBuf when radioButton3 is checked, otherwise
            // from the file at AppHelper.LastSelectedFile. A copy is transformed by EncryptedFile,
            // which also sets the checksum AndCheck sends later, and is written as file 19
            // (SysBottom); an empty image gives Common.
            if (PLCSelfUpdate.GetInstance().radioButton3.Checked)
            {
                tPass = PLCSelfUpdate.SystemBuf;
            }
            else
            {
                tPass = File.ReadAllBytes(AppHelper.LastSelectedFile);            // 顶层PLC级比特流
            }
            byte[] a = new byte[tPass.Length];
            Array.Copy(tPass, a, a.Length);
            EncryptedFile(ref a);
            ProgressForm.GetInstance().SetPBarMaxValue(a.Length);
            ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadPLCBitFile, 0);
            ProgressForm.GetInstance().SetDesValue(a.Length);
            ProgressForm.GetInstance().SetProgressInfo(LPC.DownloadPLCBitFile);
            if (a.Length > 0)
            {
                lock (Modbus.LockObject)
                {
                    err = this.mbus.ModbusWriteFile(19, a, a.Length);
                }
                return err;
                
            }
            else return ErrCodeEnum.Common;
        }
        /// <summary>
        /// 擦除程序区、系统区
        /// </summary>
        /// <param name="val"> 2=系统区，4=通讯程序和CAM程序 </param>
        /// <returns></returns>
        public ErrCodeEnum EraseUserArea(byte val)
        {
            // Erases area val under the lock with mTimeOut in both directions; for areas 2 and 4
            // the 12 reply bytes in tempECI go with the BackupFolder file to
            // PlcNativeMethods.EncryptHeadFile. Other values, such as the 6 used by DownLoad, only
            // erase.
            ErrCodeEnum err = ErrCodeEnum.OK;
            byte[] tempECI = new byte[12];                          //本机特殊参数(只读)
            lock (Modbus.LockObject)
            {
                SerialPortHelper.SetTimeouts(mTimeOut, mTimeOut);
                err = mbus.ModbusEraseUserArea(0, val, ref tempECI);
                SerialPortHelper.ApplyBaudTimeouts();
            }

            int f;
            f = 0;

            if (val == 2)
            {
                if (PLCSelfUpdate.SelfUpdateVersion < 100)
                {
                    if(PLCSelfUpdate.SelfUpdateVersion >= 16)
                    {
                        f = 2;
                    }
                    else
                    {
                        f = 0;
                    }
                }
                else
                {
                    f = 1;
                }
                PlcNativeMethods.EncryptHeadFile(File.ReadAllBytes(AppHelper.BackupFolder), AppHelper.BackupFolder, tempECI, out f);

                // For area 2 with self-update version below 5, DownloadPrj(1) also runs and its
                // result replaces the erase result.
                if (PLCSelfUpdate.SelfUpdateVersion < 5)
                {
                    err = DownloadPrj(1);
                }
            }
            else if (val == 4)
            {
                if (PLCSelfUpdate.SelfUpdateVersion < 16 && thisPLC.VerInfo.FWInfo.CurFWModelNo < 512)   //V5以下
                {
                    f = 10;
                }
                else
                {
                    f = 11;
                }
                PlcNativeMethods.EncryptHeadFile(File.ReadAllBytes(AppHelper.BackupFolder), AppHelper.BackupFolder, tempECI, out f);
            }
            return err;
        }
        /// <summary>
        /// 下载自由协议文件
        /// </summary>
        /// <param name="val">1/.协议文件      3/.中间代码</param>
        /// <returns></returns>
        public ErrCodeEnum DownloadPrj(byte val)
        {
            // Sends the first 18 bytes of the BackupFolder file as file number val; an empty file
            // gives Common, and a shorter non-empty one cannot fill the 18 bytes.
            ErrCodeEnum err;
            byte[] tempECI = File.ReadAllBytes(AppHelper.BackupFolder);
            byte[] value = new byte[18];
            if (tempECI.Length > 0)
            {
                Array.Copy(tempECI, value, value.Length);
                lock (Modbus.LockObject)
                {
                    err = mbus.ModbusWriteFile((int)val, value, value.Length);
                }
                return err;
            }
            else return ErrCodeEnum.Common;

        }
        /// <summary>
        /// 校验处理
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum AndCheck()
        {
            // Closes a self-update as downloads close: with PLCSelfUpdate.SelfUpdateVersion above
            // 0 the checksum bytes from EncryptedFile go to file 255 through ModbusSysAndCheck,
            // otherwise the fixed bytes 1,2 are written to file 255.
            ErrCodeEnum err;
            byte[] EraseSim = { 1, 2 };
            byte[] tempECI;
            lock (Modbus.LockObject)
            {
                SerialPortHelper.SetTimeouts(3000, 1000);
                if (PLCSelfUpdate.SelfUpdateVersion > 0)
                {
                    err = mbus.ModbusSysAndCheck(0xff, PLCDownProgAndChecksum, PLCDownProgAndChecksum.Length, out tempECI, 15);
                }
                else
                {
                    err = mbus.ModbusWriteFile(0xff, EraseSim, EraseSim.Length);
                }
                SerialPortHelper.ApplyBaudTimeouts();
            }
            return err;
        }
        /// <summary>
        /// 固件自更新：擦除系统区、下载底层、和校验
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum DownloadSelfUpdate()
        {
            // Runs erase of area 2, the bottom-layer download and AndCheck in that order on
            // PLCProject.ActivePLC.Comms rather than this instance, storing each result in
            // PLCSelfUpdate.errlist[0..2]. It stops at the first failure, so later slots keep what
            // they held before.
            ErrCodeEnum err = ErrCodeEnum.OK;
            IsContinue = true;
            ProgressForm.GetInstance().SetProgressInfo(ActivationGuard.GetProtectedString(68634), 0);
            ProgressForm.GetInstance().SetProgressInfo(ActivationGuard.GetProtectedString(68654), 0);
            err = PLCProject.ActivePLC.Comms.EraseUserArea(2);
            PLCSelfUpdate.errlist[0] = err;
            if (err != ErrCodeEnum.OK) return err;
            err = PLCProject.ActivePLC.Comms.DownloadPLCBottomLayer();
            PLCSelfUpdate.errlist[1] = err;
            if (err != ErrCodeEnum.OK) return err;
            err = PLCProject.ActivePLC.Comms.AndCheck();
            PLCSelfUpdate.errlist[2] = err;
            return err;
        }
        public ErrCodeEnum ReadModule(byte FstRegAddr, int RegNum, out byte[] RegBuf)
        {
            ErrCodeEnum err;

            // Module reads and writes only take the lock; they keep the port's current timeouts.
            lock (Modbus.LockObject)
            {
                err = this.mbus.ReadModule(FstRegAddr, RegNum, out RegBuf);
            }
            return err;
        }
        public ErrCodeEnum WriteModule(byte FstRegAddr, int RegNum, byte[] RegBuf)
        {
             ErrCodeEnum err;

            lock (Modbus.LockObject)
            {
                err = this.mbus.WriteModule(FstRegAddr, RegNum, RegBuf);
            }
            return err;
        }

        public ErrCodeEnum WriteWifi(byte RecvLen, int RegNum, ref byte[] RegBuf)
        {
            ErrCodeEnum err;

            // Runs under the lock with 3000/1000 ms timeouts; RegBuf is passed by ref, so
            // mbus.WriteWifi may replace it.
            lock (Modbus.LockObject)
            {
                SerialPortHelper.SetTimeouts(3000, 1000);
                err = this.mbus.WriteWifi(RecvLen, RegNum, ref RegBuf);
                SerialPortHelper.ApplyBaudTimeouts();
            }
            return err;
        }
        public ErrCodeEnum WriteWifi_r(byte RecvLen, int RegNum, ref byte[] RegBuf)
        {
            ErrCodeEnum err;

            // Same wrapping as WriteWifi, calling mbus.WriteWifi_r.
            lock (Modbus.LockObject)
            {
                SerialPortHelper.SetTimeouts(3000, 1000);
                err= this.mbus.WriteWifi_r(RecvLen, RegNum, ref RegBuf);
                SerialPortHelper.ApplyBaudTimeouts();
            }
            return err;
        }
        #endregion

    }
}
