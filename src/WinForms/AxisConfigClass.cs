/*
 * Keeps 300 signed 16-bit words of parameter data per axis, and loads the list of configurable
 * items from a file. Read deserializes either AxisConfig.cfg or SpindleConfig.cfg from the folder
 * returned by AppHelper.GetNationPath. GetParameter then decodes one ParameterList entry from a
 * word array, according to that entry's DataType.
 */
using System;
using System.Collections.Generic;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms
{
    [Serializable]
    public class AxisConfigDataClass
    {
        public int Addr;// 地址
        public int AxisNum;// 轴总数
        public List<Int16[]> Data;// 具体参数
        
        /// <summary>
        /// Adds or removes whole 300-word arrays at the end of Data, which relies on Data.Count
        /// already equaling AxisNum. For example, going from 2 to 4 appends two arrays of zeros.
        /// </summary>
        public void SetAxisNum(int val)
        {
            if (Data == null) Data = new List<Int16[]>();
            int i;
            if (AxisNum < val)
            {
                for (i = AxisNum; i < val; i++)
                {
                    Data.Add(new Int16[300]);
                }
            }
            else if(AxisNum > val)
            {
                for (i = val; i < AxisNum; i++)
                {
                    Data.RemoveAt(Data.Count - 1);
                }
            }
            AxisNum = val;
        }
    }
    
    public class AxisConfigClass
    {
        public ConfigItemStruct[] ConfigItemList;
        public string[] DescriptionItemName;
        
        public static void Read(out AxisConfigClass pAxisConfig, bool isAxis)
        {
            string fileName = "AxisConfig.cfg";
            if (!isAxis) fileName = "SpindleConfig.cfg";
            pAxisConfig = new AxisConfigClass();
            // The deserializer takes a ref object, so the new instance is passed in through an
            // object variable and whatever it holds afterwards is cast back.
            object config = pAxisConfig;
            AppHelper.DeserializeFromFile(ref config, AppHelper.GetNationPath() + fileName, false);
            pAxisConfig = (AxisConfigClass)config;
        }
    }

    public struct ConfigItemStruct
    {
        public string Name;
        public int Addr;
        public int Len;
        public ParameterStruct[] ParameterList;
        
        public unsafe string GetParameter(int ind, Int16[] data)
        {
            int i;
            string result = "";
            ParameterStruct parameter = ParameterList[ind];
            switch (parameter.DataType)
            {
                case DataTypeEnum.Bit16Signed:
                    result = data[parameter.Addr].ToString();
                    break;
                case DataTypeEnum.Bit16Unsigned:
                    result = ((UInt16)data[parameter.Addr]).ToString();
                    break;
                case DataTypeEnum.Bit32Signed:
                    // The word at Addr is the low half and the word at Addr + 1 is the high half.
                    // For example, 0x0001 then 0xFFFF gives 0xFFFF0001, which reads as -65535
                    // signed and 4294901761 unsigned.
                    result = (int)((((UInt16)data[parameter.Addr + 1]) << 16) | ((UInt16)data[parameter.Addr])) + "";
                    break;
                case DataTypeEnum.Bit32Unsigned:
                    result = ((((UInt32)(UInt16)data[parameter.Addr + 1]) << 16) | ((UInt16)data[parameter.Addr])) + "";
                    break;
                case DataTypeEnum.Float32:
                    i = (((UInt16)data[parameter.Addr + 1]) << 16) | ((UInt16)data[parameter.Addr]);
                    // The 32 bits are reread as a single-precision float through a pointer, which
                    // is why the method is unsafe. The result is shown with two decimals.
                    float* p = (float*)&i;
                    result = (*p).ToString("0.00");
                    break;
                case DataTypeEnum.Bit64Signed:
                    result = "" + AppHelper.ReadInt64FromShorts(data, parameter.Addr);
                    break;
                case DataTypeEnum.Bit64Unsigned:
                    result = "" + (ulong)AppHelper.ReadInt64FromShorts(data, parameter.Addr);
                    break;
                case DataTypeEnum.Float64:
                    long lresult = AppHelper.ReadInt64FromShorts(data, parameter.Addr);
                    result = AppHelper.FormatInt64(ShowStyleEnum.FloatingPoint, lresult);
                    break;
                case DataTypeEnum.Enum:
                    // The signed word is compared with each ValueShow entry's Val. If nothing
                    // matches, the result stays empty.
                    i = data[parameter.Addr];
                    for (int j = 0; j < parameter.ValueShow.Length; j++)
                    {
                        if (i == (int)parameter.ValueShow[j].Val)
                        {
                            result = parameter.ValueShow[j].Str;
                            break;
                        }
                    }
                    break;
            }
            return result;
        }
    }
}
