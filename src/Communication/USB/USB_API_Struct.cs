/*
 * Managed counterparts of the Windows HID attribute and capability structures. Fields are kept in
 * native order, so the default sequential struct layout matches the native one when marshalled.
 */
using System.Runtime.InteropServices;

namespace ELSAREL.LorsaTix.Communication.USB
{
    /// <summary>
    /// HIDD_ATTRIBUTES结构用于存放获取USB属性
    /// </summary>
    public struct HIDD_ATTRIBUTES
    {
        public int Size;
        public ushort VendorID;
        public ushort ProductID;
        public ushort VersionNumber;
    }

    /// <summary>
    /// 定义获取有关USB功能信息的结构HIDP_CAPS，用于存放获取USB设备属性
    /// </summary>
    public struct HIDP_CAPS
    {
        public ushort Usage;                                          //定义符合功能，比如是键盘还是鼠标或其它
        public ushort UsagePage;                                      //定义符合功能使用的命名空间
        public ushort InputReportByteLength;                       //设备支持工作在Interupt（中断）的数据包的长度，单位为byte
        public ushort OutputReportByteLength;                      //对支持输出转变有效
        public ushort FeatureReportByteLength;
        /// <summary>
        /// Reserved is laid inline as exactly 17 ushorts, so the count fields after it land at
        /// their native offsets. Without SizeConst the array could not be marshalled inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public ushort[] Reserved;
        //设备支持状态报告
        public ushort NumberLinkCollectionNodes;
        public ushort NumberInputButtonCaps;//设备支持的输入数据包的数据长度
        public ushort NumberInputValueCaps;
        public ushort NumberInputDataIndices;
        public ushort NumberOutputButtonCaps;//设备支持的输出数据包的数据长度
        public ushort NumberOutputValueCaps;
        public ushort NumberOutputDataIndices;
        public ushort NumberFeatureButtonCaps;
        public ushort NumberFeatureValueCaps;
        public ushort NumberFeatureDataIndices;
    }
}
