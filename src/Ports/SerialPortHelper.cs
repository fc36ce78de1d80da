/*
 * Wraps one shared SerialPort behind static methods that open, close, reconfigure, write and poll
 * reads, and also pushes read timeouts to the USB HID and TCP socket classes. ConfigurePort
 * changes settings: it closes the port, applies the new parameters, derives timeouts from the baud
 * rate through ApplyBaudTimeouts, and reopens through OpenPort if the port had been open. OpenPort
 * and ClosePort pair up on the finalization of the port's base stream, and ClosePort holds
 * Modbus.LockObject while closing. ReadBytes and ReadAvailableBytes poll BytesToRead against the
 * port's ReadTimeout with one static stopwatch and report failure by returning false.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Communication.TCP;
using ELSAREL.LorsaTix.Communication.USB;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ports
{
    /// <summary>
    /// Static holder for the single serial port. Every member works on the same serialPort field,
    /// so settings made by one caller are seen by all others.
    /// </summary>
    class SerialPortHelper
    {
		/// <summary>
		/// Sets the same read timeout on the HID class and the serial port, and gives the socket
		/// 2000 ms more, so 500 passed in becomes 2500 ms for the socket. Errors from the serial
		/// port setters are swallowed, so the HID and socket values stay set even when the serial
		/// ones fail.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetTimeouts(int readtimeOut, int writetimeOut)
        {
            USBHID.ReadTimeout = readtimeOut;
            ClientSocketClass.ReadTimeout = readtimeOut + 2000;
            try
            {
                SerialPortHelper.serialPort.ReadTimeout = readtimeOut;
                SerialPortHelper.serialPort.WriteTimeout = writetimeOut;
            }
            catch (System.IO.IOException)
            {
            }
            catch (System.ArgumentOutOfRangeException)
            {
            }
            catch
            {
            }
        }

		/// <summary>
		/// Derives serial timeouts from the baud rate: about 3000 KB worth of bit time, halved,
		/// plus 300 ms. At 9600 baud that is 3072000 / 9600 = 320, / 2 = 160, + 300 = 460 ms; at
		/// 115200 the integer division gives 26, 13, then 313 ms. HID and socket timeouts are fixed
		/// at 300 and 1000 ms.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyBaudTimeouts()
		{
			USBHID.ReadTimeout = 300;
			ClientSocketClass.ReadTimeout = 1000;
			try
			{
				// A baud rate of 0 would divide by zero below, so it takes the fixed 1000 ms
				// branch.
				if (SerialPortHelper.serialPort == null || SerialPortHelper.serialPort.BaudRate == 0)
				{
					SerialPortHelper.serialPort.ReadTimeout = 1000;
					SerialPortHelper.serialPort.WriteTimeout = 1000;
				}
				else
				{
					SerialPortHelper.serialPort.ReadTimeout = (1024 * 3000) / SerialPortHelper.serialPort.BaudRate / 2 + 300;
					SerialPortHelper.serialPort.WriteTimeout = (1024 * 3000) / SerialPortHelper.serialPort.BaudRate / 2 + 300;
				}
			}
			catch (System.IO.IOException)
			{
			}
			catch (System.ArgumentOutOfRangeException)
			{
			}
			catch
			{
			}
		}

		
		public static bool IsEnabled = true;
		/// <summary>
		/// Created once at type load; ConfigurePort builds a new instance only if this is null.
		/// </summary>
		private static SerialPort serialPort = new SerialPort();
		public static int RetryCount = 0;
		/// <summary>
		/// Shared by both read methods, each of which resets it on entry, so it times only the most
		/// recent read.
		/// </summary>
		private static Stopwatch readTimer = new Stopwatch();


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool IsOpen()
        {
            return SerialPortHelper.serialPort.IsOpen;
        }
        
		/// <summary>
		/// Opens the port if it is not already open; an open port returns OK without being
		/// reopened. Exceptions are mapped to error codes: access denied gives ComPort_HasOpened,
		/// an I/O error gives ComPort_NotExist, and anything else gives ComPort_Timeout.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ErrCodeEnum OpenPort()
        {
            try
            {
                if (!SerialPortHelper.serialPort.IsOpen) {
									SerialPortHelper.serialPort.Open();
									// Finalization of the base stream is suppressed while the port
									// is open; ClosePort re-registers it before Close, so the two
									// calls must stay paired.
									if (SerialPortHelper.serialPort.IsOpen)GC.SuppressFinalize(SerialPortHelper.serialPort.BaseStream);}
                return ErrCodeEnum.OK;
            }
            catch (UnauthorizedAccessException ex)
            {
                return ErrCodeEnum.ComPort_HasOpened;
            }
            catch (System.IO.IOException ex)
            {
                return ErrCodeEnum.ComPort_NotExist;
            }
            catch (Exception ex)
            {
                return ErrCodeEnum.ComPort_Timeout;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ErrCodeEnum GetStatus()
        {
              return ErrCodeEnum.OK;
        }

        /// <summary>
        /// Closes the port under Modbus.LockObject, so it cannot run while other code holds that
        /// lock. The 100 ms sleep happens inside the lock, before pending input is discarded and
        /// the stream is handed back to the finalizer. Errors are swallowed, so a failed close is
        /// silent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ClosePort()
        {
            try
            {
                object tempLockObj = default(object);
                bool tempLockTaken = false;try {
                                                System.Threading.Monitor.Enter(tempLockObj = ELSAREL.LorsaTix.Communication.Modbus.LockObject, ref tempLockTaken);
                System.Threading.Thread.Sleep(100);
                if (SerialPortHelper.serialPort != null && SerialPortHelper.serialPort.IsOpen)
                {
                    SerialPortHelper.serialPort.DiscardInBuffer();
                    GC.ReRegisterForFinalize(SerialPortHelper.serialPort.BaseStream);
                    SerialPortHelper.serialPort.Close();
                }} finally { if (tempLockTaken) System.Threading.Monitor.Exit(tempLockObj); }
}
            catch (System.IO.IOException)
            {
            }
            catch
            {
            }
        }
        


        







		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public bool IsPortLocked(string line)
        {
            return false;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public bool IsPortAvailable(string line)
        {
            return false;
        }

        


		#region 发送命令与接收应答

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public void SendCommand(string line)
		{
			IsPortLocked(line);
		}


        #endregion

        #region 串口命令
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public string GetPortName()
        {
            return SerialPortHelper.serialPort.PortName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public int GetBaudRate()
        {
            return SerialPortHelper.serialPort.BaudRate;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public Parity GetParity()
        {
            return SerialPortHelper.serialPort.Parity;
        }
        /// <summary>
        /// Setting PortName on an open SerialPort throws, so the port is closed before the new
        /// parameters are applied. Whether it was open is recorded first, so it can be reopened
        /// afterwards with the same timeouts rule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public void ConfigurePort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            bool PortOpen = SerialPortHelper.serialPort != null && SerialPortHelper.serialPort.IsOpen;
            Stopwatch timer = new Stopwatch();
            timer.Reset();
            timer.Start();
            if (SerialPortHelper.serialPort == null) SerialPortHelper.serialPort = new SerialPort();
            Debug.Print("关闭串口" + Thread.CurrentThread.Name);//定位关闭串口始作俑者
            // Spins for up to 2000 ms while the port still reports open, then closes it
            // regardless.
            while (SerialPortHelper.serialPort.IsOpen && timer.ElapsedMilliseconds < 2000)
            {
            }
            try { SerialPortHelper.serialPort.Close(); } catch (System.Exception) { }
            SerialPortHelper.serialPort.PortName = portName;
            SerialPortHelper.serialPort.BaudRate = baudRate;
            SerialPortHelper.serialPort.DataBits = dataBits;
            SerialPortHelper.serialPort.StopBits = stopBits;
            SerialPortHelper.serialPort.Parity = parity;
            // Must follow the BaudRate assignment, because the timeouts are computed from the new
            // rate.
            ApplyBaudTimeouts();
            if (PortOpen == true)
            {
                SerialPortHelper.OpenPort();
                PortOpen = false;
            }
        }
        /// <summary>
        /// Shortcut for the common 8 data bits, one stop bit framing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public void ConfigureEightDataBits(string portName, int baudRate, Parity parity)
        {
            SerialPortHelper.ConfigurePort(portName, baudRate, parity, 8, StopBits.One);
        }
        /// <summary>
        /// Clears both buffers before writing, so any bytes not yet read from an earlier exchange
        /// are lost and a reply read after this call belongs to this command. All exceptions are
        /// caught, so callers get no signal that a write failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public void WriteBytes(byte[] buffer, int offset, int count)
        {
            try
            {
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(buffer, offset, count);
            }
            catch (System.IO.IOException ex)
            { Array.Resize(ref buffer, 0); }
            catch (System.TimeoutException ex)
            { Array.Resize(ref buffer, 0); }
            catch (System.UnauthorizedAccessException ex)
            { Array.Resize(ref buffer, 0); }
            catch (Exception ex)
            { Array.Resize(ref buffer, 0); }
        }
        /// <summary>
        /// Waits until at least count bytes are buffered, polling every 1 ms, then reads them into
        /// recdata at offset, so recdata must have room for offset + count. It returns false on
        /// timeout, on the port closing while waiting, or on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public bool ReadBytes(ref byte[] recdata, int offset, int count)
        {
            int bufferLen = 0;
            readTimer.Reset();
            readTimer.Start();
            try
            {
                while (serialPort.BytesToRead < count)
                {
                    // On timeout the caller's array is replaced by one holding only what did
                    // arrive; for example with count 10 and 4 bytes buffered, recdata ends up 4
                    // bytes long.
                    if (readTimer.ElapsedMilliseconds > serialPort.ReadTimeout)
                    {
                        bufferLen = serialPort.BytesToRead;
                        Array.Resize<byte>(ref recdata, bufferLen);
                        serialPort.Read(recdata, 0, bufferLen);
                        readTimer.Stop();
                        return false;
                    }
                    Thread.Sleep(1);
                    // A port closed during the wait returns false with recdata left untouched.
                    if (!serialPort.IsOpen)
                    {
                        readTimer.Stop();
                        return false;
                    }
                }
                serialPort.Read(recdata, offset, count);
            }
            catch (System.TimeoutException ex)
            {
                // Every failure path shrinks recdata to zero length, so callers can tell an
                // exception apart from a partial timeout by the array length.
                Array.Resize(ref recdata, 0);
                readTimer.Stop();
                return false;
            }
            catch (System.IO.IOException ex)
            {
                Array.Resize(ref recdata, 0);
                readTimer.Stop();
                return false;
            }
            catch (System.UnauthorizedAccessException ex)
            {
                Array.Resize(ref recdata, 0);
                readTimer.Stop();
                return false;
            }
            catch (Exception ex)
            {
                Array.Resize(ref recdata, 0);
                readTimer.Stop();
                return false;
            }
            readTimer.Stop();
            return true;
        }

        /// <summary>
        /// 读取帧
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public bool ReadAvailableBytes(ref byte[] recdata, int offset, int count)
        {
            // Reads a frame of unknown length. It waits until more than 3 bytes are buffered,
            // pauses 50 ms for the rest of the frame, then replaces recdata with everything
            // buffered, read from index 0. If 4 bytes trigger the pause and 20 are buffered after
            // it, recdata becomes 20 bytes.
            int bufferLen = 0;
            readTimer.Reset();
            readTimer.Start();
            try
            {
                while (readTimer.ElapsedMilliseconds < serialPort.ReadTimeout)
                {
                    if (serialPort.BytesToRead > 3)
                    {
                        Thread.Sleep(50);
                        bufferLen = serialPort.BytesToRead;
                        Array.Resize<byte>(ref recdata, bufferLen);
                        serialPort.Read(recdata, 0, bufferLen);
                        readTimer.Stop();
                        break;
                    }
                    Thread.Sleep(1);
                }
            }
            catch (TimeoutException ex)
            {
                Array.Resize(ref recdata, 0);
                readTimer.Stop();
                return false;
            }
            catch (System.IO.IOException ex)
            {
                Array.Resize(ref recdata, 0);
                readTimer.Stop();
                return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                Array.Resize(ref recdata, 0);
                readTimer.Stop();
                return false;
            }
            catch
            {
                Array.Resize(ref recdata, 0);
                readTimer.Stop();
                return false;
            }
            readTimer.Stop();
            // True only when bytes were read; a timeout with nothing over 3 bytes returns false
            // and leaves recdata unchanged.
            return bufferLen > 0;
        }
        #endregion

        
    }
}
