/*
 * Declares the value types that carry CANopen settings between the form and the file writer:
 * master and slave object writes, SDO values, mapping-list entries, and codes for object
 * categories and data types.
 */
using System;

namespace CanOpen
{
    public enum ObjectsTypeEnum
    {
        MandatoryObjects=0,OptionalObjects=1, ManufacturerObjects=2
    }
    /// <summary>
    /// One slave object write; GetSlv emits NodeID, SubIndex, Index, DataLength and the low
    /// DataLength bytes of Data.
    /// </summary>
    public struct SlaveStruct
    {
        public byte NodeID;
        public short Index;
        public byte SubIndex;
        public int Data;
        public int DataLength;
    }
    public struct MasterStruct
    {
        public short Index;
        public byte SubIndex;
        public int Data;
        public int DataLength;
    }
    /// <summary>
    /// The values are CANopen data type codes, so their numeric order does not follow size.
    /// </summary>
    public enum DataTypeEnum
    {
        Empty = 0X0000, 
        Boolean = 0x0001,
         Int8 = 0x0002,
         Int16 = 0x0003,
         Int24 = 0x0010,
         Int32 = 0x0004,
         Int40 = 0x0012,
         Int48 = 0x0013,
         Int56 = 0x0014,
         Int64 = 0x0015,
         uInt8 = 0x0005,
         uInt16 = 0x0006,
         uInt24 = 0x0016,
         uInt32 = 0x0007,
         uInt40 = 0x0018,
         uInt48 = 0x0019,
        uInt56= 0x001A,
       uInt64= 0x001B,
         Real32 = 0x0008,
         Real64 = 0x0011,
         Time_of_day = 0x000C,
         Time_difference = 0x000D,
         Visible_string = 0x0009,
         Unicode_string = 0x000B,
         Octet_string = 0x000A,
         Bit_string = 0x000E,
         Domain = 0x000F,
    }
    [Serializable]
    public struct SDONode
    {
        public Int32 Index;
        public Int32 SubIndex;
        public Int32 DataLength;
        /// <summary>
        /// Must hold at least DataLength bytes for GetSDO.
        /// </summary>
        public Byte[] Data;
    }
    //PDO通讯
    [Serializable]
   public struct OutPut
    {
        /// <summary>
        /// 0 reserves a mapping slot, 1 writes COB_ID to Index and Sub, and 2 maps a slot to the
        /// node named by NodeID.
        /// </summary>
        public Byte ObjT;
        public Int32 NodeID;
        public Int32 COB_ID;
        public string Name;
        public Int16 Index;
        public Byte Sub;
        public Int32 DataLength;
    }
}
