/*
 * Plain value types for CAM settings and display: a flat parameter-and-status record, a record of
 * current positions, name tables, a data-type code list, a display descriptor and a position
 * entry.
 */
using System;

namespace ELSAREL.LorsaTix.WinForms
{
    public struct CAMDATA
    {
        public int ZhuPuluse_PerRound;
        public float ZhuGearRatio;
        public float ZhuDistance_PerRound;
        public int CongPuluse_PerRound;
        public float CongGearRatio;
        public float CongDistance_PerRound;
        public int CongOutPulseNum;
        public int CongOutPUlseDir;
        public int CongOutFre;
        public float CongOutValue;
        public int ErrCode;
        public float XiangWeiBuCSpeed;
        public int Kp;
        public int WorMode;
        public int CutMode;
        public int PulseOutSel;
        public int ZhuBangDing;
        public float XuNiSpeed;
        public float XuNiSpeedPerSecond;
        public int CAMStatue;
        public int ZhuBangDingFu;
        public int FeiChePulse;
        public int CurStep;
        public int ALarmCode;

    }

    public struct CUSTOMCAM
    {
        public int CamContNum;//模式切换变量
        public float ZhuPulseXiShu;//当前主轴脉冲型数
        public float CongPulseXishu;//当前从轴脉冲系数
        public int XiangWeiYidong;//相位移动
        public float CongCurPos;//当前从轴位置
        public float CongFankuiPos;//当前从轴反馈位置
        public int RealMasterRunPulse;//去掉反向间隙后的主轴实际脉冲运行位置
    }
    /// <summary>
    /// A name paired with an integer number. BitModeStrcut groups an array of these under one Name,
    /// and DataStrcut reuses the same pair type for DataShowName.
    /// </summary>
    public struct BitDataStrcut
    {
        public string Name;
        public int No;
    }
    public struct BitModeStrcut
    {
        public string Name;
        public BitDataStrcut[] CAMData;
    }
    /// <summary>
    /// Values are explicit and run from 0 to 9 in step, ending with Enum at 9. Because they are
    /// explicit, reordering the members leaves their numbers unchanged.
    /// </summary>
    public enum DataTypeEnum
    {

        Bit = 0,
        Bit16Signed = 1,
        Bit16Unsigned = 2,
        Bit32Signed = 3,
        Bit32Unsigned = 4,
        Float32 = 5,
        Bit64Signed = 6,
        Bit64Unsigned = 7,
        Float64 = 8,
        Enum = 9
    }
    public struct DataStrcut
    {
        public string Name;
        public bool IsFloat;
        public string Unit;
        public bool ReadOnly;
        public bool ShowNameList;
        public BitDataStrcut[] DataShowName;
    }

    /// <summary>
    /// Pairs master and slave pulse positions with a LineType code and float LineStart and LineEnd
    /// values.
    /// </summary>
    public struct CUSTOMCAMDATA
    {
        public int MasterPulsePos;
        public int SlavePulsePos;
        public int LineType;
        public float LineStart;
        public float LineEnd;
    }
}
