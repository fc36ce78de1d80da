/*
 * Finds HID devices through the Windows setup API, opens one as an asynchronous FileStream and
 * moves frames through fixed-length reports whose byte 1 holds the data count. OpenUSBHid fills
 * caps, and Write and Read size their reports from it. Read may leave an unfinished read in
 * pending for its next call. CloseDevice2 clears stream, pending and handle, after which Write
 * returns false and Read returns 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using App.Logging;

namespace ELSAREL.LorsaTix.Communication.USB
{
    /// <summary>
    /// USB-HID 通讯：通过 WindowsAPI（hid.dll/setupapi.dll/kernel32.dll）列出、打开 HID 设备并读写报告。
    /// 报告格式：[0] 报告ID 0，[1] 本报告数据字节数，其后为数据；一帧长于一个报告时分多个报告发送。
    /// 没有这些 Windows API 的系统上找不到任何设备，原因记入 AppHelper.ErrorLog。
    /// </summary>
    public class USBHID
    {
        /// <summary>
        /// Shared instance, so its callers share one open device and one pending read.
        /// </summary>
        public static USBHID _USBHID = new USBHID();

        /// <summary>
        /// 读超时（毫秒）
        /// </summary>
        public static int ReadTimeout = 300;

        private WindowsAPI api = new WindowsAPI();
        private nint handle = -1;
        private FileStream stream = null;
        private HIDP_CAPS caps;
        /// <summary>
        /// A read started but not finished within ReadTimeout; the next Read waits on it rather
        /// than starting another.
        /// </summary>
        private IAsyncResult pending = null;

        /// <summary>
        /// 列出所有 HID 设备的路径
        /// </summary>
        public List<string> GetDeviceList()
        {
            List<string> list = new List<string>();
            try
            {
                Guid guid = Guid.Empty;
                api.GetHidGuid(ref guid);
                nint devs = api.GetClassDevs(guid);
                WindowsAPI.SP_DEVICE_INTERFACE_DATA data = new WindowsAPI.SP_DEVICE_INTERFACE_DATA();
                data.cbSize = Marshal.SizeOf(data);
                for (uint i = 0; api.EnumDeviceInterfaces(devs, ref guid, i, ref data); i++)
                {
                    int size = 0;
                    // The first call passes no buffer so that size receives the byte count the
                    // detail structure needs.
                    api.GetDeviceInterfaceDetail(devs, ref data, IntPtr.Zero, ref size);
                    nint detail = Marshal.AllocHGlobal(size);
                    // cbSize is 8 in a 64-bit process, else 4 plus one character; the path string
                    // follows this 4-byte field.
                    Marshal.WriteInt32(detail, IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize);
                    if (api.GetDeviceInterfaceDetail(devs, ref data, detail, ref size))
                        list.Add(Marshal.PtrToStringAuto(detail + 4));
                    Marshal.FreeHGlobal(detail);
                }
                api.DestroyDeviceInfoList(devs);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                AppHelper.ErrorLog.AppendLine("USBHID: no HID device can be found, the Windows HID API is absent: " + ex.Message);
            }
            return list;
        }

        /// <summary>
        /// 打开设备
        /// </summary>
        public bool OpenUSBHid(string path)
        {
            try
            {
                handle = api.OpenDevice(path);
                if (handle == -1)
                    return false;
                nint preparsed;
                api.GetPreparsedData(handle, out preparsed);
                api.GetCaps(preparsed, out caps);
                api.FreePreparsedData(preparsed);
                // The stream does not own the handle, which CloseDevice2 closes itself; async mode
                // allows BeginRead, and the buffer size stays at least 1.
                stream = new FileStream(new SafeFileHandle(handle, false), FileAccess.ReadWrite, Math.Max((int)caps.InputReportByteLength, 1), true);
                return true;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                AppHelper.ErrorLog.AppendLine("USBHID: the device cannot be opened, the Windows HID API is absent: " + ex.Message);
                handle = -1;
                return false;
            }
        }

        /// <summary>
        /// 关闭设备
        /// </summary>
        public void CloseDevice2()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
                pending = null;
            }
            if (handle != -1)
            {
                WindowsAPI.CloseHandle(handle);
                handle = -1;
            }
        }

        /// <summary>
        /// 发送 len 字节，按输出报告长度分包
        /// </summary>
        public bool Write(byte[] buf, int len)
        {
            if (stream == null)
                return false;
            // Byte 0 stays 0 as the report ID and byte 1 holds the count, so a 65-byte report
            // carries 63 data bytes: 100 bytes go out as 63 then 37, each zero-padded; len 0 sends
            // nothing and returns true.
            int reportLen = caps.OutputReportByteLength;
            try
            {
                for (int offset = 0; offset < len; )
                {
                    byte[] report = new byte[reportLen];
                    int n = Math.Min(len - offset, reportLen - 2);
                    report[1] = (byte)n;
                    Array.Copy(buf, offset, report, 2, n);
                    stream.Write(report, 0, reportLen);
                    offset += n;
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// 接收至多 len 字节，直到收满或 ReadTimeout 内无报告；返回收到的字节数
        /// </summary>
        public int Read(byte[] buf, int len)
        {
            if (stream == null)
                return 0;
            int count = 0;
            byte[] report = new byte[caps.InputReportByteLength];
            try
            {
                while (count < len)
                {
                    IAsyncResult ar = pending ?? stream.BeginRead(report, 0, report.Length, null, report);
                    pending = null;
                    if (!ar.AsyncWaitHandle.WaitOne(ReadTimeout))
                    {
                        pending = ar;                                   //未完成的读留给下次接收，不再另发一个
                        break;
                    }
                    // Data lands in the array passed to BeginRead, which belongs to an earlier
                    // call when the read came from pending.
                    report = (byte[])ar.AsyncState;
                    // Fewer than 2 bytes has no count byte, so reading stops.
                    if (stream.EndRead(ar) < 2)
                        break;
                    // Clamped to the payload and to the room left in buf: a count byte of 200 in a
                    // 65-byte report yields at most 63.
                    int n = Math.Min(Math.Min((int)report[1], report.Length - 2), len - count);
                    Array.Copy(report, 2, buf, count, n);
                    count += n;
                }
            }
            catch (IOException)
            {
            }
            // A timeout, a short report and an IOException all end with the bytes gathered so far.
            return count;
        }

        /// <summary>
        /// 发送一帧，收回 bufReceive.Length 字节的应答（Modbus 经 USB）
        /// </summary>
        public bool SendReceiveData(byte[] buf, ref byte[] bufReceive)
        {
            // No read follows a failed write; success needs exactly bufReceive.Length bytes back.
            return Write(buf, buf.Length) && Read(bufReceive, bufReceive.Length) == bufReceive.Length;
        }
    }
}
