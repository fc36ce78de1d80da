/*
 * Declares the codes and plain data records used by the settings tree and its editors.
 * TreeNodeEnum identifies each tree entry. ValueTypeEnum and ShowStyleEnum choose how a value is
 * entered and displayed. ParameterStruct describes one named parameter with a CANopen data type
 * and a set of display values. The remaining structs are field-only records of float and int
 * motion values.
 */
using System;
using System.Windows.Forms;
using CanOpen;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Values are grouped by range: -1 for unused, 0–9 for settable parameters (declared out of
    /// order: CAN is 2, BD is 5), 50–55 for display items, and 100–130 for further tree entries.
    /// </summary>
    public enum TreeNodeEnum
    {
        NoUse = -1,
        //可以设置的参数
        Psw = 0,
        Serial = 1,
        BD = 5,
        CAN = 2,
        HoldMem = 6,
        Module = 3,
        IO = 4,
        RemoteConfig = 7,
        Wifi = 8,
        TCP = 9,
        //可以显示的参数
        PLCSelfInfo = 50,
        BDInfo = 51,
        ModuleInfo = 52,
        ScanCycInfo = 53,
        ErrInfo = 54,
        ClockInfo = 55,


        PLCName = 100,
        LadEdit=101,
        InstEdit=102,
        FuncBlockList = 103,
        FuncBlock = 104,
        FuncBlockListHF = 105,
        FuncBlockHF = 106,
        FuncBlockListCF = 107,
        ShowRegComment = 108,
        FreeMoni = 109,
        RegMoni=110,
        SetRegInitVal = 111,

        SetPLCSerial=112,
        SetPLCSerialPort=113,
        PLCInfo=114,
        TBOX = 115,
        GBOX = 116,
        LadExpand = 117,
        AddRegMON = 118,
        RemoteSN = 119,
        RemoteSNoff = 120,
        RemoteConn = 121,
       
        
        RemotePLCInfo = 122,
        RemotePLCInfoInquire=123,
        RemoteFile=124,
        RemoteFileSoet=125,
        RemoteFileInfo=126,
        
        GcodeList = 127,
        Gcode = 128,

        AxisConfig = 129,
        AxisGroupConfig=130,

        
        
    }
    /// <summary>
    /// No, Txtbox and Combobox select no input, a text box or a combo box.
    /// </summary>
    public enum ValueTypeEnum
    {
        No = 0X00,
        Txtbox =0X01,
        Combobox = 0X02,
    }
    public enum ShowStyleEnum
    {
        Decimal = 0,
        Bin = 1,
        /// <summary>
        /// No member uses 2; Hex is 3.
        /// </summary>
        Hex = 0X03,
        NoSign = 0X04,
        Char = 0X05,
        FloatingPoint = 0X06,
    }
    public struct ValueStruct
    {
        public ValueTypeEnum ValueType;
        public string[] Data;
        public string[] DataStr;//与DataInt对应
        public int[] DataInt;//与DataStr对应
    }
    /// <summary>
    /// Pairs a value with the text shown for it.
    /// </summary>
    public struct ValueShowStruct
    {
        public object Val;
        public string Str;
    }

    //数据节点，比如封装结构体类型的参数时使用
    public struct ParameterStruct  
    {
        public string Name;
        public string Description;
        /// <summary>
        /// Uses the CanOpen DataTypeEnum, which is why the file imports CanOpen.
        /// </summary>
        public DataTypeEnum DataType;
        public ValueShowStruct[] ValueShow;
        [System.Xml.Serialization.XmlIgnore]//序列化时不绑定此字段
        public int Addr;//此项不用序列化
    }
    public struct WorModeStrcut
    {
        public string Name;
        public DataStrcut[] CAMData;
    }
    /// <summary>
    /// Holds float distances, positions and factors plus two int counters.
    /// </summary>
    public struct PURSUE
    {
        public float Jasu_Distance;
        public float Tonsu_Distance;
        public float Jiansu_Distance;
        public float Waite_Distance;
        public float Goback_Distance;
        public float WaiteStar_Distance;
        public float SiGan_Distance;
        public float SongliaoPosition;
        public float DaoJuPosition;
        public float LiaoDistance;
        public float Xishu;
        public float XiangWeiDistance;
        public float QieTaiCurPosion;
        public float RealCutDistance;//真实进刀长度-计算出来。，
        public float RealZhuDisc_PerRound;//主轴脉冲换算系数
        public float QieTaiRealRunDistance; //切台真实运行距离
        public int QieTaiRunCurDuan; //当前切台运行段落
        public float SeBiaoProtec;//色标防护封口长度
        public int SeBiaoOutCount;//色标引出次数。
        private int daoDuan;
        public float QieDaoHou;//切刀后.
        public float XiaoZhunLiaoChang;//校准料长
    }
    public struct ROOLCUT
    {
     
        public float LiaoDistance;
        public float Synangle;
        public float SongliaoPosition;
        public float XiangWeiDistance;
        public float DaoJuPosition;
        public float QieTaiCurPosion;
        public int QieDaoNum;
        public float XiangWeiBuCangFanWei;
        public float SeBiaoProtec;
        public int ZeroDaoNum;
        public int SeBiaoOutCount;
        public int JianQieNum;
        public float QingLingXiangwei;

    }
    /// <summary>
    /// Holds a flag and two float pulse factors.
    /// </summary>
    public struct Scope_CamData
    {
        public bool isCUSTOMCAM;
        public float ZhuPulseXiShu;
        public float CongPulseXishu;
    }
}
