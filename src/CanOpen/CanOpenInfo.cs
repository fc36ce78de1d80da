/*
 * Loads a CANopen slave's device description from the INI file that the shared static IniCAN
 * points at. The constructor reads the DeviceInfo keys and, when asked, the three object groups.
 * Each group lists object indices, and each index's section and its numbered sub-sections are read
 * into SupportedInfo trees. Every read goes through IniCAN, so it must be set to the right file
 * before construction. InitPDOObjList is a separate, later call that flattens the groups into
 * PDOObjList entries. GetDataTypeByte is a standalone size lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ELSAREL.LorsaTix.Common;

namespace CanOpen
{
    /// <summary>
    /// 从站EDS文件（CiA 306格式的INI）读出的设备信息和对象字典
    /// </summary>
    [Serializable]
    public class CanOpenInfo
    {
        /// <summary>
        /// 当前读取的EDS文件，读之前先设置IniFile
        /// </summary>
        public static IniClass IniCAN = new IniClass("", Encoding.Default);

        /// <summary>
        /// 对象（或子对象）的描述，对应EDS中的[1400]、[1400sub1]等节
        /// </summary>
        [Serializable]
        public class SupportedInfo
        {
            /// <summary>
            /// Shared by an object and all of its sub-entries; SubIndex is 0 on the object itself.
            /// </summary>
            public int Index;
            public int SubIndex;
            /// <summary>
            /// Built as "0x" plus the section name, so object 0x1400 gives "0x1400" and its
            /// sub-entry 1 gives "0x1400sub1".
            /// </summary>
            public string IndexName;
            public string ParameterName;
            public int DataType;
            public string AccessType;
            public string DefaultValue;
            public bool PDOMapping;
            /// <summary>
            /// Read only for the main object and left 0 on sub-entries. AddPDOObjects uses it to
            /// choose whether the object's own PDOMapping flag counts or its sub-entries' flags do.
            /// </summary>
            public int SubNumber;
            public SupportedInfo[] SupportedInfoList;    //子对象，按子索引顺序
        }

        /// <summary>
        /// 一组对象：[MandatoryObjects]、[OptionalObjects]或[ManufacturerObjects]
        /// </summary>
        [Serializable]
        public class ObjectsInfo
        {
            /// <summary>
            /// Empty by default, so a group that was never read still enumerates as empty.
            /// </summary>
            public int[] SupportedList = new int[0];
            public SupportedInfo[] SupportedInfoList = new SupportedInfo[0];
        }

        /// <summary>
        /// [DeviceInfo]
        /// </summary>
        [Serializable]
        public class DeviceInfo
        {
            public string VendorName;
            public string VendorNumber;
            public string ProductName;
            public string ProductNumber;
            public string RevisionNumber;
        }

        public DeviceInfo pDeviceInfo;
        public ObjectsInfo pMandatoryObjects;
        public ObjectsInfo pOptionalObjects;
        public ObjectsInfo pManufacturerObjects;
        /// <summary>
        /// 可映射到PDO的对象，InitPDOObjList生成
        /// </summary>
        public List<PDOObjects> PDOObjList;

        /// <summary>
        /// 读IniCAN.IniFile指定的EDS文件；IsReadObjects为false时只读设备信息
        /// </summary>
        public CanOpenInfo(bool IsReadObjects)
        {
            pDeviceInfo = new DeviceInfo();
            pDeviceInfo.VendorName = IniCAN.ReadLangStrValue("DeviceInfo", "VendorName");
            pDeviceInfo.VendorNumber = IniCAN.ReadLangStrValue("DeviceInfo", "VendorNumber");
            pDeviceInfo.ProductName = IniCAN.ReadLangStrValue("DeviceInfo", "ProductName");
            pDeviceInfo.ProductNumber = IniCAN.ReadLangStrValue("DeviceInfo", "ProductNumber");
            pDeviceInfo.RevisionNumber = IniCAN.ReadLangStrValue("DeviceInfo", "RevisionNumber");
            // Groups and list are created before the early return, so none of these fields is null
            // when IsReadObjects is false, and InitPDOObjList then yields an empty list.
            pMandatoryObjects = new ObjectsInfo();
            pOptionalObjects = new ObjectsInfo();
            pManufacturerObjects = new ObjectsInfo();
            PDOObjList = new List<PDOObjects>();
            if (!IsReadObjects) return;
            pMandatoryObjects = ReadObjects("MandatoryObjects");
            pOptionalObjects = ReadObjects("OptionalObjects");
            pManufacturerObjects = ReadObjects("ManufacturerObjects");
        }

        /// <summary>
        /// 读一组对象：SupportedObjects=n，1=0x1000 ... n=0x....
        /// </summary>
        private static ObjectsInfo ReadObjects(string Section)
        {
            ObjectsInfo objs = new ObjectsInfo();
            // The count sizes both arrays; position i is filled from key i+1, so keys "1" to "n"
            // keep the file's order.
            int n = NodeConfig.StrToInt(IniCAN.ReadStrValue(Section, "SupportedObjects"));
            objs.SupportedList = new int[n];
            objs.SupportedInfoList = new SupportedInfo[n];
            for (int i = 0; i < n; i++)
            {
                objs.SupportedList[i] = NodeConfig.StrToInt(IniCAN.ReadStrValue(Section, (i + 1).ToString()));
                objs.SupportedInfoList[i] = ReadObject(objs.SupportedList[i]);
            }
            return objs;
        }

        /// <summary>
        /// 读一个对象和它的子对象（[XXXXsubN]）
        /// </summary>
        private static SupportedInfo ReadObject(int Index)
        {
            // Four-digit uppercase hex names the section, e.g. 0x1018 reads section "1018".
            string section = Index.ToString("X4");
            SupportedInfo info = ReadEntry(section, Index, 0);
            info.SubNumber = NodeConfig.StrToInt(IniCAN.ReadStrValue(section, "SubNumber"));
            List<SupportedInfo> subs = new List<SupportedInfo>();
            // Scans sub-indices 0 to 0xFF and skips any sub-section whose ParameterName is empty,
            // stopping as soon as SubNumber entries were found. With SubNumber 3 and sections
            // sub0, sub1 and sub3, sub2 is skipped and the loop ends after sub3. Names use
            // unpadded hex, so sub-index 10 is "subA".
            for (int sub = 0; subs.Count < info.SubNumber && sub < 0x100; sub++)
            {
                string subSection = section + "sub" + sub.ToString("X");
                if (IniCAN.ReadStrValue(subSection, "ParameterName") == "") continue;
                subs.Add(ReadEntry(subSection, Index, sub));
            }
            info.SupportedInfoList = subs.ToArray();
            return info;
        }

        private static SupportedInfo ReadEntry(string Section, int Index, int SubIndex)
        {
            SupportedInfo info = new SupportedInfo();
            info.Index = Index;
            info.SubIndex = SubIndex;
            info.IndexName = "0x" + Section;
            info.ParameterName = IniCAN.ReadLangStrValue(Section, "ParameterName");
            info.DataType = NodeConfig.StrToInt(IniCAN.ReadStrValue(Section, "DataType"));
            info.AccessType = IniCAN.ReadStrValue(Section, "AccessType");
            info.DefaultValue = IniCAN.ReadStrValue(Section, "DefaultValue");
            // True only when the parsed value is exactly 1.
            info.PDOMapping = NodeConfig.StrToInt(IniCAN.ReadStrValue(Section, "PDOMapping")) == 1;
            // Entries always carry a non-null, possibly empty array; ReadObject replaces it for
            // main objects.
            info.SupportedInfoList = new SupportedInfo[0];
            return info;
        }

        /// <summary>
        /// 列出可映射到PDO的对象（PDOMapping=1的对象或子对象）
        /// </summary>
        public void InitPDOObjList()
        {
            // Rebuilt from scratch on each call, in the order mandatory, optional, manufacturer,
            // so calling it again does not duplicate entries.
            PDOObjList = new List<PDOObjects>();
            AddPDOObjects(pMandatoryObjects, ObjectsTypeEnum.MandatoryObjects);
            AddPDOObjects(pOptionalObjects, ObjectsTypeEnum.OptionalObjects);
            AddPDOObjects(pManufacturerObjects, ObjectsTypeEnum.ManufacturerObjects);
        }

        private void AddPDOObjects(ObjectsInfo Objs, ObjectsTypeEnum ObjType)
        {
            for (int i = 0; i < Objs.SupportedInfoList.Length; i++)
            {
                SupportedInfo info = Objs.SupportedInfoList[i];
                // An object without sub-entries is judged by its own flag and listed with
                // sub-index 0. Otherwise only the sub-entries' flags count, and the object's own
                // flag is ignored.
                if (info.SubNumber == 0)
                {
                    if (info.PDOMapping) PDOObjList.Add(NewPDOObject(info, 0, ObjType, i));
                    continue;
                }
                foreach (SupportedInfo sub in info.SupportedInfoList)
                {
                    // The entry references the parent object, not the sub-entry, together with the
                    // sub-entry's sub-index. ObjListIndex i is the parent's position within this
                    // group.
                    if (sub.PDOMapping) PDOObjList.Add(NewPDOObject(info, sub.SubIndex, ObjType, i));
                }
            }
        }

        private static PDOObjects NewPDOObject(SupportedInfo Info, int SubIndex, ObjectsTypeEnum ObjType, int ObjListIndex)
        {
            PDOObjects obj = new PDOObjects();
            obj.ObjType = ObjType;
            obj.ObjListIndex = ObjListIndex;
            obj.pSupportedInfo = Info;
            obj.IsExistObjects = true;
            obj.ObjectIndex = Info.Index;
            obj.ObjectSubIndex = SubIndex;
            obj.ObjectIndexList = null;
            return obj;
        }

        /// <summary>
        /// 数据类型的字节数
        /// </summary>
        public static int GetDataTypeByte(DataTypeEnum DataType)
        {
            // Any type not listed below yields 0 bytes.
            switch (DataType)
            {
                case DataTypeEnum.Boolean:
                case DataTypeEnum.Int8:
                case DataTypeEnum.uInt8:
                    return 1;
                case DataTypeEnum.Int16:
                case DataTypeEnum.uInt16:
                    return 2;
                case DataTypeEnum.Int24:
                case DataTypeEnum.uInt24:
                    return 3;
                case DataTypeEnum.Int32:
                case DataTypeEnum.uInt32:
                case DataTypeEnum.Real32:
                    return 4;
                case DataTypeEnum.Int40:
                case DataTypeEnum.uInt40:
                    return 5;
                case DataTypeEnum.Int48:
                case DataTypeEnum.uInt48:
                case DataTypeEnum.Time_of_day:
                case DataTypeEnum.Time_difference:
                    return 6;
                case DataTypeEnum.Int56:
                case DataTypeEnum.uInt56:
                    return 7;
                case DataTypeEnum.Int64:
                case DataTypeEnum.uInt64:
                case DataTypeEnum.Real64:
                    return 8;
                default:
                    return 0;
            }
        }
    }
}
