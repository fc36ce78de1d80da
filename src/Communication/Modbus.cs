/*
 * Builds Modbus requests for a PLC, sends them over the link the static mode fields select, and
 * checks the replies. Each request method turns its arguments into a PDU (function code plus data)
 * and hands it to SendReceive with the RTU reply length it expects. SendReceive adds the station
 * number and CRC, retries, maps exception replies to error codes and returns the reply in RTU
 * layout. Requests larger than one frame are split into chunks. File transfers size their chunks
 * through FileChunk, which may first read the frame length from the device, and advance the
 * progress window per chunk. Mode, retry count, lock and last station number are static and shared
 * by all instances; frame length is kept per instance.
 */
using System;
using System.Threading;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using ELSAREL.LorsaTix.Communication.TCP;
using ELSAREL.LorsaTix.Communication.USB;
using Ports;

namespace ELSAREL.LorsaTix.Communication
{
    /// <summary>
    /// Modbus 通讯：组帧、发送、应答校验。
    /// 串口、USB、MQTT 上是 RTU 帧 [站号][功能码][数据][CRC低][CRC高]；TCP 上是同一帧去掉 CRC、加 MBAP 头（ClientSocketClass）。
    ///
    /// Function codes. Standard Modbus where it has one:
    ///   0x01 read coils, 0x03 read holding registers, 0x05 write one coil, 0x0F write coils,
    ///   0x06 write one register, 0x10 write registers,
    ///   0x14 read file record, 0x15 write file record (reference type 6; file numbers of PLCComms.FileNumEnum).
    ///   File records: record number = byte offset in the file / 16; record length in words; the byte count of a
    ///   0x15 request is 7 + the exact data bytes, so the last record of an odd-sized file carries its odd length.
    /// Chosen here for what standard Modbus lacks (the stand-in device stubs/PlcSim answers the same):
    ///   0x41 erase      [st][41][addr hi][addr lo][type]                  -> [st][41][12][12 device parameter bytes]
    ///   0x42 sys&check  [st][42][file][m][n][n bytes checksum]            -> [st][42][m][m bytes], m = reply length - 5
    ///   0x43 PLC init   [st][43][addr hi][addr lo][val hi][val lo]        -> echo
    ///   0x44 flash validate [st][44][type]                                -> echo
    ///   0x45 read module    [st][45][index][type hi][type lo]             -> [st][45][82][82 bytes]
    ///   0x46 write module   [st][46][index][n][n bytes]                   -> [st][46][index][n]
    ///   0x47 write wifi     [st][47][m][n][n bytes]                       -> [st][47][m][m bytes], m = reply length - 5
    ///   0x48 read wifi      [st][48][m][n][n bytes]                       -> [st][48][m][m bytes], m = reply length - 5
    /// Exception reply [st][FC|0x80][code]: code n is ErrCodeEnum.ModBus_CRC + n (1 device address, 2 function code,
    ///   3 register address, 4 quantity, ... 12 undefined), the order of the device's error table.
    /// </summary>
    public class Modbus
    {
        #region 功能码
        /// <summary>
        /// Sent as the first PDU byte. SendReceive expects a normal reply to repeat this byte and
        /// treats the same byte with its top bit set as an exception, e.g. 0x03 comes back as 0x83.
        /// </summary>
        public const byte FC_ReadCoil = 0x01;
        public const byte FC_ReadReg = 0x03;
        public const byte FC_WriteOneCoil = 0x05;
        public const byte FC_WriteOneReg = 0x06;
        public const byte FC_WriteCoil = 0x0F;
        public const byte FC_WriteReg = 0x10;
        public const byte FC_ReadFile = 0x14;
        public const byte FC_WriteFile = 0x15;
        public const byte FC_Erase = 0x41;
        public const byte FC_SysAndCheck = 0x42;
        public const byte FC_Init = 0x43;
        public const byte FC_FlashValidate = 0x44;
        public const byte FC_ReadModule = 0x45;
        public const byte FC_WriteModule = 0x46;
        public const byte FC_WriteWifi = 0x47;
        public const byte FC_WriteWifi_r = 0x48;
        /// <summary>
        /// With 120 registers, a read reply is 5 + 240 = 245 bytes and a write request 6 + 240 + 3
        /// = 249, both within one 256-byte RTU frame.
        /// </summary>
        private const int MaxRegs = 120;                                                        //一帧最多寄存器数
        /// <summary>
        /// 1920 coils pack into 240 bytes, and because that count is a multiple of 8 every chunk
        /// starts on a whole byte of Val.
        /// </summary>
        private const int MaxCoils = 1920;                                                      //一帧最多线圈数
        /// <summary>
        /// Record numbers count 16-byte units, so byte offset 96 is record 6. FileChunk keeps each
        /// chunk a multiple of this size so every chunk starts on a record boundary.
        /// </summary>
        private const int FileRecUnit = 16;                                                     //文件记录号的字节单位
        private const int ModuleLen = 82;                                                       //模块信息长度
        #endregion

        #region 变量
        public enum WriteFlashTypeEnum
        {
            /// <summary>
            /// Sent as the type byte of the 0x44 request.
            /// </summary>
            File_Psw = 1,
        }
        /// <summary>
        /// Checked before LocalCommMode: any of the three MQTT modes routes every request through
        /// the MQTT hub, whatever the local mode is.
        /// </summary>
        public static CommModeEnum CommMode = CommModeEnum.Com;                                 //本地或远程(MQTT)
        public static CommModeEnum LocalCommMode = CommModeEnum.Com;                            //本地：串口、USB、TCP
        /// <summary>
        /// Total attempts per request in SendReceive, not extra retries after a first try; zero
        /// would send nothing and return ComPort_Timeout.
        /// </summary>
        public static int Retrytimes = 3;
        /// <summary>
        /// Frame length FileChunk uses when CommMode is not Com.
        /// </summary>
        public static int RemRecLen = 64;                                                       //远程通讯一帧长度
        /// <summary>
        /// Static and overwritten from the PLC's station number at every send, so it reflects the
        /// latest request from any instance.
        /// </summary>
        public static byte ComStationNum = 1;                                                   //最近一次通讯的站号
        /// <summary>
        /// Static and shared by every instance, so requests from all Modbus objects take turns on
        /// the one link.
        /// </summary>
        public static object LockObject = new object();
        /// <summary>
        /// Per instance; replaced by the device's value the first time FileChunk reads an
        /// acceptable one.
        /// </summary>
        public int RecLen = 64;                                                                 //一帧最大长度(文件)
        public bool NeedReadRecLen = true;                                                      //需从0x4407读帧长
        private PLC thisPLC = null;
        #endregion

        /// <summary>
        /// Binds to one PLC, whose station number SendReceive reads at each send.
        /// </summary>
        public Modbus(PLC mPLC)
        {
            thisPLC = mPLC;
        }

        #region CRC
        /// <summary>
        /// Modbus CRC-16 (0xA001, 初值0xFFFF)
        /// </summary>
        /// <param name="hi">CRC 高字节</param>
        /// <param name="lo">CRC 低字节(帧中在前)</param>
        public static void CRC16(byte[] buf, int len, out byte hi, out byte lo)
        {
            // Reflected CRC: each byte is XORed into the low end, then eight right shifts apply
            // 0xA001 whenever the bit shifted out is 1.
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 1) != 0) crc = (ushort)((crc >> 1) ^ 0xA001);
                    else crc >>= 1;
                }
            }
            // Callers place lo first and hi second, matching the low-byte-first CRC order of RTU
            // frames.
            hi = (byte)(crc >> 8);
            lo = (byte)crc;
        }
        #endregion

        #region 收发
        /// <summary>
        /// 发送一帧并收应答。pdu 为功能码及数据；replyLen 为期望的 RTU 应答总长(含站号和CRC)。
        /// 返回的 reply 为 RTU 形式的应答(TCP 时 CRC 两字节为 0)。
        /// </summary>
        private ErrCodeEnum SendReceive(byte[] pdu, int replyLen, out byte[] reply)
        {
            // Three bytes more than the PDU: the station number in front and two CRC bytes behind.
            // A 5-byte read PDU gives an 8-byte frame with CRC over its first 6 bytes.
            byte[] frame = new byte[pdu.Length + 3];
            ComStationNum = thisPLC.CommMode.StationNum;
            frame[0] = ComStationNum;
            Array.Copy(pdu, 0, frame, 1, pdu.Length);
            // The out targets are the frame's own last two bytes, so lo lands at Length-2 and hi
            // at Length-1.
            CRC16(frame, frame.Length - 2, out frame[frame.Length - 1], out frame[frame.Length - 2]);

            // err keeps the last recorded error across attempts. A failed MQTT, TCP or serial
            // attempt leaves it unchanged, so it may still hold an earlier CRC error or this
            // starting timeout.
            ErrCodeEnum err = ErrCodeEnum.ComPort_Timeout;
            reply = null;
            // The lock covers all attempts, and returning from inside the loop releases it.
            lock (LockObject)                                                                    //状态轮询线程共用同一链路
            for (int t = 0; t < Retrytimes; t++)
            {
                // A fresh buffer each attempt, so leftover bytes from a failed attempt cannot pass
                // the checks below.
                byte[] buf = new byte[replyLen];
                bool ok;
                bool tcp = false;
                if (CommMode == CommModeEnum.Mqtt || CommMode == CommModeEnum.MqttM || CommMode == CommModeEnum.MqttS)
                {
                    ok = MqttClientHub.Link.myMqttR(frame, ref buf);
                }
                else if (LocalCommMode == CommModeEnum.TCP)
                {
                    // A closed socket counts as a failed attempt, the same as a failed exchange.
                    ok = TCPForm.ClientSocket.IsOpening() && TCPForm.ClientSocket.SendReceiveData(frame, ref buf);
                    tcp = true;
                }
                else if (LocalCommMode == CommModeEnum.USB)
                {
                    ok = USBHID._USBHID.SendReceiveData(frame, ref buf);
                    // Only this branch records a failure code of its own; the other links leave
                    // err as it was.
                    if (!ok) err = ErrCodeEnum.USB_Timeout;
                }
                else
                {
                    // A closed port is opened first; if opening fails, its error is returned at
                    // once with no further attempts.
                    if (!SerialPortHelper.IsOpen())
                    {
                        err = SerialPortHelper.OpenPort();
                        if (err != ErrCodeEnum.OK) return err;
                        err = ErrCodeEnum.ComPort_Timeout;
                    }
                    SerialPortHelper.WriteBytes(frame, 0, frame.Length);
                    // Reads exactly the expected RTU reply length.
                    ok = SerialPortHelper.ReadBytes(ref buf, 0, replyLen);
                }

                if (tcp && ok)
                {
                    reply = new byte[replyLen];
                    // Skips the first 6 bytes of the TCP buffer, so the byte at index 6 becomes
                    // reply[0], the station position of the RTU form. Only replyLen - 2 bytes are
                    // copied, so the two CRC positions stay zero.
                    Array.Copy(buf, 6, reply, 0, replyLen - 2);
                }
                else reply = buf;

                // An exception reply is only 5 bytes, [station][fc|0x80][code][CRC lo][CRC hi], so
                // it is recognised here before the full-length checks below.
                if (reply != null && reply.Length >= 5 && reply[0] == frame[0] && reply[1] == (frame[1] | 0x80))
                {
                    byte h, l;
                    CRC16(reply, 3, out h, out l);
                    // Over TCP there is no CRC to test, so the header match alone is taken as an
                    // exception.
                    if (tcp || (reply[3] == l && reply[4] == h))                                   //异常应答
                    {
                        // Code n maps to ModBus_CRC + n, so code 2 gives the entry two after
                        // ModBus_CRC; codes above 12 become ModBus_Undefined.
                        return reply[2] <= 12 ? (ErrCodeEnum)((int)ErrCodeEnum.ModBus_CRC + reply[2]) : ErrCodeEnum.ModBus_Undefined;
                    }
                }
                // The checks below run only when the link reported success; otherwise the attempt
                // waits 10 ms before the next one.
                if (ok)
                {
                    if (!tcp)
                    {
                        byte h, l;
                        // A short reply or a CRC mismatch retries at once, without the 10 ms pause
                        // used after a failed exchange.
                        if (reply.Length < replyLen) { err = ErrCodeEnum.ModBus_CRC; continue; }          //短应答与CRC错同记一次失败
                        // The CRC covers everything but the last two bytes, compared low byte
                        // first.
                        CRC16(reply, replyLen - 2, out h, out l);
                        if (reply[replyLen - 2] != l || reply[replyLen - 1] != h)
                        {
                            err = ErrCodeEnum.ModBus_CRC;
                            continue;
                        }
                    }
                    // After a good CRC, the reply must echo the station and function code; a
                    // mismatch records the error and tries again.
                    if (reply[0] != frame[0]) err = ErrCodeEnum.ModBus_DeviceAddr;
                    else if (reply[1] != frame[1]) err = ErrCodeEnum.ModBus_FuncCode;
                    else return ErrCodeEnum.OK;
                }
                else Thread.Sleep(10);
            }
            // Reached after every attempt failed; holds the last recorded error.
            return err;
        }
        /// <summary>
        /// 文件记录一帧的数据字节数
        /// </summary>
        private int FileChunk()
        {
            // Asks the device for its frame length only while CommMode is Com. After one accepted
            // value, NeedReadRecLen stays false for this instance.
            if (NeedReadRecLen && CommMode == CommModeEnum.Com)
            {
                byte[] b;
                if (ModbusReadReg((int)SpecRegAddrEnum.FileRecLen, 1, out b) == ErrCodeEnum.OK)
                {
                    int len = b[0] << 8 | b[1];
                    // Values under 28 are ignored and RecLen keeps its value, so the read is tried
                    // again on the next transfer. 28 is the smallest length that leaves one
                    // 16-byte unit after the 12 overhead bytes.
                    if (len >= 16 + 12)
                    {
                        RecLen = len;
                        NeedReadRecLen = false;
                    }
                }
            }
            // The 12 bytes are the write frame's overhead beyond its data (9 PDU header bytes, the
            // station and two CRC bytes), so a chunk plus 12 fits the frame length.
            int rec = (CommMode == CommModeEnum.Com) ? RecLen : RemRecLen;
            // Rounded down to a multiple of 16 with a floor of 16: RecLen 64 gives (64 - 12) / 16
            // * 16 = 48, and RecLen 30 gives 16.
            return Math.Max(FileRecUnit, (rec - 12) / FileRecUnit * FileRecUnit);
        }
        /// <summary>
        /// 进度条前进一步(下载、上载进度窗体打开时)
        /// </summary>
        private static void StepProgress(int records, bool first)
        {
            // Does nothing when no progress window exists. The first call turns the record count
            // into a per-step amount, and later calls add one step each.
            if (ProgressForm._ProgressForm == null) return;
            if (first) ProgressForm.GetInstance().CalcPerStepVal(records);
            else ProgressForm.GetInstance().AddProgressVal();
        }
        #endregion

        #region 线圈、寄存器
        /// <summary>
        /// 读线圈，Val 按位打包(低位在前)
        /// </summary>
        public ErrCodeEnum ModbusReadCoil(int FstCoilAddr, int CoilNum, out byte[] Val)
        {
            // Chunk k lands at Val byte k * 240. For example, 2000 coils are read as 1920 and then
            // 80, filling bytes 0 to 239 and then 240 to 249.
            Val = new byte[(CoilNum + 7) / 8];
            for (int done = 0; done < CoilNum; done += MaxCoils)
            {
                int n = Math.Min(MaxCoils, CoilNum - done);
                int addr = FstCoilAddr + done;
                byte[] pdu = { FC_ReadCoil, (byte)(addr >> 8), (byte)addr, (byte)(n >> 8), (byte)n };
                byte[] reply;
                // The reply is station, function code, byte count, data and CRC: 5 bytes plus the
                // packed data.
                ErrCodeEnum err = SendReceive(pdu, 5 + (n + 7) / 8, out reply);
                if (err != ErrCodeEnum.OK) return err;
                Array.Copy(reply, 3, Val, done / 8, (n + 7) / 8);
            }
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 读寄存器，Val 为大端字
        /// </summary>
        public ErrCodeEnum ModbusReadReg(int FstRegAddr, int RegNum, out byte[] Val)
        {
            // For example, 250 registers go out as 120, 120 and 10, and each reply is copied to
            // Val at done * 2.
            Val = new byte[RegNum * 2];
            for (int done = 0; done < RegNum; done += MaxRegs)
            {
                int n = Math.Min(MaxRegs, RegNum - done);
                int addr = FstRegAddr + done;
                byte[] pdu = { FC_ReadReg, (byte)(addr >> 8), (byte)addr, (byte)(n >> 8), (byte)n };
                byte[] reply;
                // Reply length is 5 + 2n; the data starts after station, function code and byte
                // count.
                ErrCodeEnum err = SendReceive(pdu, 5 + n * 2, out reply);
                if (err != ErrCodeEnum.OK) return err;
                Array.Copy(reply, 3, Val, done * 2, n * 2);
            }
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 写线圈，Val 按位打包(低位在前)
        /// </summary>
        public ErrCodeEnum ModbusWriteCoil(int FstCoilAddr, int CoilNum, byte[] Val)
        {
            byte[] reply;
            if (CoilNum == 1)
            {
                // A single coil uses 0x05 with 0xFF00 for on and 0x0000 for off, taken from bit 0
                // of Val[0]; the 8-byte reply is the echoed request.
                byte[] one = { FC_WriteOneCoil, (byte)(FstCoilAddr >> 8), (byte)FstCoilAddr, (byte)((Val[0] & 1) != 0 ? 0xFF : 0), 0 };
                return SendReceive(one, 8, out reply);
            }
            for (int done = 0; done < CoilNum; done += MaxCoils)
            {
                int n = Math.Min(MaxCoils, CoilNum - done);
                int addr = FstCoilAddr + done;
                int bytes = (n + 7) / 8;
                // Six header bytes (code, address, quantity, byte count) come before the packed
                // bits. Each chunk waits for an 8-byte reply echoing address and quantity.
                byte[] pdu = new byte[6 + bytes];
                pdu[0] = FC_WriteCoil;
                pdu[1] = (byte)(addr >> 8);
                pdu[2] = (byte)addr;
                pdu[3] = (byte)(n >> 8);
                pdu[4] = (byte)n;
                pdu[5] = (byte)bytes;
                Array.Copy(Val, done / 8, pdu, 6, bytes);
                ErrCodeEnum err = SendReceive(pdu, 8, out reply);
                if (err != ErrCodeEnum.OK) return err;
            }
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 写寄存器，Val 为大端字
        /// </summary>
        public ErrCodeEnum ModbusWriteReg(int FstRegAddr, int RegNum, byte[] Val)
        {
            byte[] reply;
            if (RegNum == 1)
            {
                // One register uses 0x06 with Val[0] as high byte and Val[1] as low, so Val needs
                // at least two bytes.
                byte[] one = { FC_WriteOneReg, (byte)(FstRegAddr >> 8), (byte)FstRegAddr, Val[0], Val[1] };
                return SendReceive(one, 8, out reply);
            }
            for (int done = 0; done < RegNum; done += MaxRegs)
            {
                int n = Math.Min(MaxRegs, RegNum - done);
                int addr = FstRegAddr + done;
                byte[] pdu = new byte[6 + n * 2];
                pdu[0] = FC_WriteReg;
                pdu[1] = (byte)(addr >> 8);
                pdu[2] = (byte)addr;
                pdu[3] = (byte)(n >> 8);
                pdu[4] = (byte)n;
                // The byte count is at most 240, which fits its single byte.
                pdu[5] = (byte)(n * 2);
                Array.Copy(Val, done * 2, pdu, 6, n * 2);
                ErrCodeEnum err = SendReceive(pdu, 8, out reply);
                if (err != ErrCodeEnum.OK) return err;
            }
            return ErrCodeEnum.OK;
        }
        #endregion

        #region 文件
        /// <summary>
        /// 读文件 FileNum 的前 len 字节
        /// </summary>
        public ErrCodeEnum ModbusReadFile(int FileNum, out byte[] data, int len)
        {
            // Only the first len bytes are read. A len of zero sends no request but still gives
            // StepProgress a count of zero.
            data = new byte[len];
            int chunk = FileChunk();
            // For example, len 100 with chunk 48 gives 3 steps: chunks of 48, 48 and 4 bytes at
            // records 0, 3 and 6, asking for 24, 24 and 2 words.
            StepProgress((len + chunk - 1) / chunk, true);
            for (int done = 0; done < len; done += chunk)
            {
                int n = Math.Min(chunk, len - done);
                // An odd n rounds up to whole words; the extra byte is received but not copied
                // into data.
                int words = (n + 1) / 2;
                int rec = done / FileRecUnit;
                byte[] pdu = { FC_ReadFile, 7, 6, (byte)(FileNum >> 8), (byte)FileNum, (byte)(rec >> 8), (byte)rec, (byte)(words >> 8), (byte)words };
                byte[] reply;
                // The reply is station, code, response length, sub-response length, reference
                // type, the words and CRC, so the data begins at offset 5.
                ErrCodeEnum err = SendReceive(pdu, 7 + words * 2, out reply);
                if (err != ErrCodeEnum.OK) return err;
                Array.Copy(reply, 5, data, done, n);
                StepProgress(0, false);
            }
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 写文件 FileNum 的前 len 字节
        /// </summary>
        public ErrCodeEnum ModbusWriteFile(int FileNum, byte[] data, int len)
        {
            int chunk = FileChunk();
            StepProgress((len + chunk - 1) / chunk, true);
            for (int done = 0; done < len; done += chunk)
            {
                int n = Math.Min(chunk, len - done);
                int words = (n + 1) / 2;
                int rec = done / FileRecUnit;
                // Sized to whole words, so an odd n leaves one zero pad byte after the data.
                byte[] pdu = new byte[9 + words * 2];
                pdu[0] = FC_WriteFile;
                // 7 + n counts the exact data bytes, so an odd last chunk tells the device its
                // true length. Being one byte, it holds the count only while a chunk is at most
                // 248 bytes.
                pdu[1] = (byte)(7 + n);
                pdu[2] = 6;
                pdu[3] = (byte)(FileNum >> 8);
                pdu[4] = (byte)FileNum;
                pdu[5] = (byte)(rec >> 8);
                pdu[6] = (byte)rec;
                pdu[7] = (byte)(words >> 8);
                pdu[8] = (byte)words;
                Array.Copy(data, done, pdu, 9, n);
                byte[] reply;
                // The reply is expected to echo the request, hence the PDU length plus station and
                // CRC.
                ErrCodeEnum err = SendReceive(pdu, pdu.Length + 3, out reply);
                if (err != ErrCodeEnum.OK) return err;
                StepProgress(0, false);
            }
            return ErrCodeEnum.OK;
        }
        #endregion

        #region 自定义功能
        /// <summary>
        /// 擦除(类型 val)，应答 12 字节本机参数
        /// </summary>
        public ErrCodeEnum ModbusEraseUserArea(int Addr, byte val, ref byte[] ECI)
        {
            byte[] pdu = { FC_Erase, (byte)(Addr >> 8), (byte)Addr, val };
            byte[] reply;
            // The reply carries 12 device parameter bytes after station, code and count. They are
            // copied into the caller's ECI, up to its length, only on success, so ECI must already
            // exist.
            ErrCodeEnum err = SendReceive(pdu, 5 + 12, out reply);
            if (err == ErrCodeEnum.OK) Array.Copy(reply, 3, ECI, 0, Math.Min(12, ECI.Length));
            return err;
        }
        /// <summary>
        /// 提交并和校验：文件 FileNum 带校验和，应答共 RecvLen 字节
        /// </summary>
        public ErrCodeEnum ModbusSysAndCheck(int FileNum, byte[] data, int len, out byte[] ECI, int RecvLen)
        {
            byte[] pdu = new byte[4 + len];
            pdu[0] = FC_SysAndCheck;
            pdu[1] = (byte)FileNum;
            // Tells the device how many data bytes to return: the reply length minus station,
            // code, count and two CRC bytes. For example, RecvLen 20 asks for 15.
            pdu[2] = (byte)(RecvLen - 5);
            // len is sent in one byte, so the checksum must be under 256 bytes.
            pdu[3] = (byte)len;
            Array.Copy(data, 0, pdu, 4, len);
            byte[] reply;
            ErrCodeEnum err = SendReceive(pdu, RecvLen, out reply);
            // Allocated even on failure, in which case it stays all zero.
            ECI = new byte[RecvLen - 5];
            if (err == ErrCodeEnum.OK) Array.Copy(reply, 3, ECI, 0, ECI.Length);
            return err;
        }
        /// <summary>
        /// PLC 初始化
        /// </summary>
        public ErrCodeEnum Write(int Addr, int Val)
        {
            byte[] pdu = { FC_Init, (byte)(Addr >> 8), (byte)Addr, (byte)(Val >> 8), (byte)Val };
            byte[] reply;
            // The reply is the 8-byte echo of the request.
            return SendReceive(pdu, 8, out reply);
        }
        /// <summary>
        /// Flash 回写前验证
        /// </summary>
        public ErrCodeEnum WriteFlashValidate(WriteFlashTypeEnum type)
        {
            byte[] pdu = { FC_FlashValidate, (byte)type };
            byte[] reply;
            // The reply is 5 bytes: station, code, type and CRC.
            return SendReceive(pdu, 5, out reply);
        }
        /// <summary>
        /// 读扩展模块 Index(1..10) 的 82 字节信息
        /// </summary>
        public ErrCodeEnum ReadModule(byte Index, int Type, out byte[] buf)
        {
            byte[] pdu = { FC_ReadModule, Index, (byte)(Type >> 8), (byte)Type };
            byte[] reply;
            // Allocated before sending, so a failed read still yields 82 zero bytes.
            buf = new byte[ModuleLen];
            ErrCodeEnum err = SendReceive(pdu, 5 + ModuleLen, out reply);
            if (err == ErrCodeEnum.OK) Array.Copy(reply, 3, buf, 0, ModuleLen);
            return err;
        }
        /// <summary>
        /// 写扩展模块 Index 的 n 字节参数
        /// </summary>
        public ErrCodeEnum WriteModule(byte Index, int n, byte[] buf)
        {
            byte[] pdu = new byte[3 + n];
            pdu[0] = FC_WriteModule;
            pdu[1] = Index;
            pdu[2] = (byte)n;
            Array.Copy(buf, 0, pdu, 3, n);
            byte[] reply;
            // The reply is 6 bytes: station, code, index, n and CRC.
            return SendReceive(pdu, 6, out reply);
        }
        /// <summary>
        /// The two entry points differ only in the function code passed to Wifi.
        /// </summary>
        public ErrCodeEnum WriteWifi(byte RecvLen, int n, ref byte[] buf)
        {
            return Wifi(FC_WriteWifi, RecvLen, n, ref buf);
        }
        public ErrCodeEnum WriteWifi_r(byte RecvLen, int n, ref byte[] buf)
        {
            return Wifi(FC_WriteWifi_r, RecvLen, n, ref buf);
        }
        /// <summary>
        /// WIFI 参数：发 n 字节，应答共 RecvLen 字节，数据放回 buf
        /// </summary>
        private ErrCodeEnum Wifi(byte fc, byte RecvLen, int n, ref byte[] buf)
        {
            byte[] pdu = new byte[3 + n];
            pdu[0] = fc;
            // Uses the same reply-size rule as ModbusSysAndCheck, so RecvLen must be at least 5.
            pdu[1] = (byte)(RecvLen - 5);
            pdu[2] = (byte)n;
            Array.Copy(buf, 0, pdu, 3, n);
            byte[] reply;
            ErrCodeEnum err = SendReceive(pdu, RecvLen, out reply);
            if (err == ErrCodeEnum.OK)
            {
                // buf is replaced only on success; on failure, the caller keeps the bytes it sent.
                buf = new byte[RecvLen - 5];
                Array.Copy(reply, 3, buf, 0, buf.Length);
            }
            return err;
        }
        #endregion
    }
}
