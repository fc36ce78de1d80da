using System;

namespace ELSAREL.LorsaTix
{
    /// <summary>
    /// PLC：型号
    /// </summary>
    public enum PLCSystemEnum 
    {
        /// <summary>
        /// Values are implicit from 0 in listed order (RC22 is 25); add new members at the end so
        /// existing numeric values keep their meaning.
        /// </summary>
        PLC16,PLC16R,PLC32,PLC32R,PLC16CAM,PLC16RCAM,PLC32CAM,PLC32RCAM,
        VC16R,VC16,VC32R,VC32,VE16R,VE16,VE32R,VE32,RC14R,RC14,RC20R,RC20,VC38,CD32,CD60,
        RCTXT,
        RC22R,RC22
    }
}

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// PLC：运行状态
    /// </summary>
    public enum PLCStatusEnum  
    {  
        /// <summary>
        /// Run is 0, so a default PLCStatusEnum reads as running, not stopped; value 2 has no
        /// member.
        /// </summary>
        Stop = 1,       //停止状态
        Run = 0,        //运行状态
        OffLine = 3     //离线
    }

    /// <summary>
    /// HXPLC的简单信息
    /// </summary>
    [Serializable]
    public struct PLCInfoStruct
    {
        /// <summary>
        /// 工程名称
        /// </summary>
        public String Name;
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateDate;
        /// <summary>
        /// 备注
        /// </summary>
        public String Comment;
        /// <summary>
        /// 保存模式
        /// </summary>
        public SaveModeEnum SaveMode;
        /// <summary>
        /// 是否显示注释
        /// </summary>
        public bool IsShowComment;
    }

    /// <summary>
    /// HXPLC中的FLASH的六大信息
    /// </summary>
    [Serializable]
    public struct PLCFWInfoStruct
    {
        public Int16 CurFWModelNo; //当前Flash里面固件的型号
        public Int16 CurFWSerialNo; //当前Flash里面固件的系列
        public Int16 CurSysFWVerNoMin; //当前Flash里面固件支持的最小系统版本
        public Int16 CurSysFWVerNo; //当前Flash里面固件的系统版本
        public Int16 CurSerialFWVerNoMin; //当前Flash里面固件支持的最小系列版本
        public Int16 CurSerialFWVerNo; //当前Flash里面固件的系列版本
        public String CurFWVerMes; //当前Flash里面固件的各种版本的描述信息
        public String CurSoftVerMes; //当前软件支持固件的描述信息
    }


    /// <summary>
    /// HXPLC的型号+FW信息（用于工程 旧版本兼容）
    /// </summary>
    [Serializable]
    public struct PLCVerInfoOldStruct
    {
        public PLCSelOldStruct SelInfo; //型号选择信息结构体
        public PLCFWInfoStruct FWInfo; //Flash保存的信息
    }

    /// <summary>
    /// HXPLC的型号+FW信息（用于工程）
    /// </summary>
    [Serializable]
    public struct PLCVerInfoStruct
    {
        /// <summary>
        /// Same shape as PLCVerInfoOldStruct except for the type of SelInfo; both share
        /// PLCFWInfoStruct, so both carry the same flash data.
        /// </summary>
        public PLCSelStruct SelInfo; //型号选择信息结构体
        public PLCFWInfoStruct FWInfo; //Flash保存的信息
    }
}
