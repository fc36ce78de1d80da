/*
 * Wraps HID, SetupAPI and kernel32 native calls behind internal instance methods for finding and
 * opening HID devices. A caller gets the HID interface class GUID and builds a device information
 * set of the present interfaces of that class. It then walks the set by index and reads each
 * interface's detail, normally in two calls: one to learn the size and one to fill the buffer. The
 * device is opened with CreateFile, and its attributes, preparsed data and capabilities are
 * queried. Finally the caller frees the preparsed data, destroys the information set and closes
 * the handle with CloseHandle.
 */
using System.Runtime.InteropServices;
using System;


namespace ELSAREL.LorsaTix.Communication.USB
{
    //-----------------------------------------
    // The WindowsAPI class declares Windows 
    // API HID functions and the structures they require.
    //-----------------------------------------

    public class WindowsAPI
    {
        //=========WindowsApi========
        //setupapi.dll
        //kernel32.dll
        //hid.dll

        private const uint DIGCF_PRESENT = 0x00000002;
        /// <summary>
        /// Combined with DIGCF_PRESENT in GetClassDevs, giving 0x12: only devices currently
        /// present, with the GUID treated as a device interface class.
        /// </summary>
        private const uint DIGCF_DEVICEINTERFACE = 0x00000010;
        /// <summary>
        /// OpenDevice ORs this with GENERIC_WRITE, giving an access mask of 0xC0000000 so one
        /// handle can both read and write.
        /// </summary>
        private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        /// <summary>
        /// CreateFile creation disposition that only opens a device path that already exists and
        /// never creates one.
        /// </summary>
        private const uint OPEN_EXISTING = 3;

        //-----------------------------------------
        // Declarations for HID functions
        //-----------------------------------------

        //hid.dll
        [DllImport("hid.dll", EntryPoint = "HidD_GetHidGuid")]
        static private extern void HidD_GetHidGuid(
            ref Guid p0);

        //setupapi.dll
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDevs", SetLastError = true)]
        static private extern nint SetupDiGetClassDevs(
            ref Guid p0,
            uint p1,
            nint p2,
            uint p3);

        //setupapi.dll
        [DllImport("setupapi.dll", EntryPoint = "SetupDiEnumDeviceInterfaces", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern Boolean SetupDiEnumDeviceInterfaces(
            nint p0,
            nint p1,
            ref Guid p2,
            uint p3,
            ref SP_DEVICE_INTERFACE_DATA p4);

        //setupapi.dll
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceInterfaceDetail", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool SetupDiGetDeviceInterfaceDetail(
            nint p0,
            ref SP_DEVICE_INTERFACE_DATA p1,
            nint p2,
            int p3,
            ref int p4,
            SP_DEVINFO_DATA p5);

        //setupapi.dll
        [DllImport("setupapi.dll", EntryPoint = "SetupDiDestroyDeviceInfoList", CharSet = CharSet.Auto, SetLastError = true)]
        static private extern bool SetupDiDestroyDeviceInfoList(
            nint p0);

        //kernel32.dll
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", SetLastError = true)]
        static private extern nint CreateFile(
            string p0,
            uint p1,
            uint p2,
            uint p3,
            uint p4,
            uint p5,
            int p6);

        //kernel32.dll
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern int CloseHandle(
                nint hObject);

        //hid.dll
        [DllImport("hid.dll", EntryPoint = "HidD_GetAttributes")]
        static private extern Boolean HidD_GetAttributes(
            nint p0,
            out HIDD_ATTRIBUTES p1);

        //hid.dll
        [DllImport("hid.dll", EntryPoint = "HidD_GetPreparsedData")]
        static private extern Boolean HidD_GetPreparsedData(
            nint p0,
            out nint p1);

        //hid.dll
        [DllImport("hid.dll", EntryPoint = "HidP_GetCaps")]
        static private extern uint HidP_GetCaps(
            nint p0,
            out HIDP_CAPS p1);

        //hid.dll
        [DllImport("hid.dll", EntryPoint = "HidD_FreePreparsedData")]
        static private extern bool HidD_FreePreparsedData(
            nint p0);


        internal void GetHidGuid(ref Guid a)
        {
            HidD_GetHidGuid(ref a);
        }

        internal nint GetClassDevs(Guid a)
        {
            // Passes no enumerator and no parent window, so the set covers every present interface
            // of class a. The returned handle must later be released through
            // DestroyDeviceInfoList.
            return SetupDiGetClassDevs(ref a, 0, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
        }

        internal bool EnumDeviceInterfaces(nint a, ref Guid b, uint c, ref SP_DEVICE_INTERFACE_DATA e)
        {
            // The device-info argument is null, so index c counts across every device in set a.
            // Indexes start at 0, and the call returns false once c passes the last interface. The
            // caller must set e.cbSize to the marshaled structure size before the call.
            return SetupDiEnumDeviceInterfaces(a, IntPtr.Zero, ref b, c, ref e);
        }

        internal bool GetDeviceInterfaceDetail(nint a, ref SP_DEVICE_INTERFACE_DATA b, nint c, ref int e)
        {
            // e is passed both as the buffer size and, by reference, as the required size. With c
            // = IntPtr.Zero and e = 0, the native call writes the needed size into e. A second
            // call with a buffer of that size at c fills in the device path.
            return SetupDiGetDeviceInterfaceDetail(a, ref b, c, e, ref e, null);
        }

        internal void DestroyDeviceInfoList(nint a)
        {
            // Frees the set from GetClassDevs; interface data enumerated from it must not be used
            // with this handle afterwards.
            SetupDiDestroyDeviceInfoList(a);
        }

        internal nint OpenDevice(string a)
        {
            // Share mode 0 opens the device exclusively, so a second open of the same path fails
            // while this handle is open. On failure CreateFile returns INVALID_HANDLE_VALUE (-1),
            // not zero, and a successful handle is closed with CloseHandle.
            return CreateFile(a, GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0x40000000, 0);
        }

        internal void GetAttributes(nint a, out HIDD_ATTRIBUTES b)
        {
            HidD_GetAttributes(a, out b);
        }

        internal void GetPreparsedData(nint a, out nint b)
        {
            // Memory returned in b belongs to the HID library and must be handed back through
            // FreePreparsedData once GetCaps has used it.
            HidD_GetPreparsedData(a, out b);
        }

        internal void GetCaps(nint a, out HIDP_CAPS b)
        {
            // a here is the preparsed data pointer from GetPreparsedData, not the device handle.
            HidP_GetCaps(a, out b);
        }

        internal void FreePreparsedData(nint a)
        {
            HidD_FreePreparsedData(a);
        }


        //-----------------------------------------
        // Structure: SP_DEVINFO_DATA
        //-----------------------------------------
        [StructLayout(LayoutKind.Sequential)]
        public class SP_DEVINFO_DATA
        {
            // 這個類別的欄位遲早會被組裝起來，以在呼叫
            // 非受控函式時，將這些欄位依序放入記憶體內

            //-----------------------------------------
            // Constructor
            //-----------------------------------------
            public SP_DEVINFO_DATA()
            {
                // Marshal.SizeOf gives the unmanaged sequential size of the four fields: 4 + 16 +
                // 4 + 4 = 28 bytes. The native API checks cbSize against the size it expects.
                cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                classGuid = Guid.Empty;
                devInst = 0;
                reserved = 0;
            }

            public int cbSize;
            public System.Guid classGuid;
            public int devInst;

            public int reserved;
        }

        //-----------------------------------------
        // Structure: SP_DEVICE_INTERFACE_DATA
        //-----------------------------------------
        public struct SP_DEVICE_INTERFACE_DATA
        {
            /// <summary>
            /// This struct has no constructor, so cbSize stays 0 until the caller sets it. Its
            /// marshaled size is 4 + 16 + 4 + a pointer: 28 bytes in a 32-bit process and 32 in a
            /// 64-bit one, after padding.
            /// </summary>
            public int cbSize;
            public Guid interfaceClassGuid;
            public int flags;
            /// <summary>
            /// Declared as nint so that its width follows the process bitness.
            /// </summary>
            public nint reserved;
        }

        /// <summary>
        /// Pack = 2 removes the trailing padding, so the struct marshals as 4 + 2 = 6 bytes instead
        /// of 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        internal struct PackedData
        {
            internal int LongPart;
            internal short ShortPart;
        }
    }
}
