/*
 * Holds model-selection data in two layouts: PLCSelStruct, used by PLCVerInfoStruct, and
 * PLCSelOldStruct, used by PLCVerInfoOldStruct. Both keep system and series version ranges as
 * Int16 minimum/maximum pairs, alongside series, model and chip names and numbers.
 */
using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 用于型号选择的结构体:WEB自动生成
    /// </summary>
    [Serializable]
    public struct PLCSelStruct
    {
        public Int16 SystemMin; //系统版本：最小
        public Int16 SystemMax; //系统版本：最大
        public String HXSrlName; //系统系列（实际的系列名）
        public String HXShowSrlName;//系统系列（显示的系列名）
        public Int16 HXSrlNo; //系统系列（对应的系列编号）
        public String HXModName; //系统型号:（实际的型号名）
        public String HXShowModName; //系统型号:（显示的型号名）
        public Int16 HXModNo; //系统型号（对应的型号编号）
        public String plcChip; //PLC芯片
        public Int16 HXSrlMin; //对应系列版本号：最小
        public Int16 HXSrlMax; //对应系列版本号：最大
        public String SuitSys;//适应哪些系统（仅仅提示用）
        public String PLCName; //序列名
    }

    

    /// <summary>
    /// The twelve fields line up in order and type with the first twelve of PLCSelStruct, but under
    /// other names; PLCSelStruct adds PLCName.
    /// </summary>
    [Serializable]
    public struct PLCSelOldStruct
    {
        public Int16 SysFWVerNoMin; 
        public Int16 SysFWVerNoMax; 
        public String SerialName; 
        public String UserSeeSeriesName;
        public Int16 SerialNo; 
        public String ModelName; 
        public String UserSeeModelName;
        public Int16 ModelNo; 
        public String HW; 
        public Int16 SerialFWVerNoMin; 
        public Int16 SerialFWVerNoMax; 
        public String FWVerMes;
    }
}
