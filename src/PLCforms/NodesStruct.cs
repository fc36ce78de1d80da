using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 梯形图节点类型枚举
    /// </summary>
    public enum NodeTypeEnum : byte
    {
        /// <summary>
        /// Values are stored as bytes in saved ladders and undo snapshots (NodeStruct.D,
        /// LadNodeLocation.NodeType). Reordering members or inserting them before the end changes
        /// what existing files load as.
        /// </summary>
        ND_NONE, // 无
        ND_LIN, // 横线
        ND_INML, // 常开
        ND_INOT, // 常闭
        ND_EQ_Left, // 触点等于：左端
        ND_EQ_Right, // 触点等于：右端
        ND_GE_Left, // 触点大于等于：左端
        ND_GE_Right, // 触点大于等于：右端
        ND_NEQ_Left, // 触点不等于：左端
        ND_NEQ_Right, // 触点不等于：右端
        ND_NGE_Left, // 触点小于等于：左端
        ND_NGE_Right, // 触点小于等于：右端
        ND_DI, // 上升沿
        ND_NDI, // 下降沿 
        ND_LABEL, //标号
        ND_TMR, // 定时器
        ND_CN_Top2, //计数器上边空行
        ND_CN_Top3, //计数器上边3行
        ND_CN_Mid, //计数器中间行
        ND_CN_Frame, //计数器框
        ND_CN_Bottom, //计数器下边
        ND_BOX, // 功能模块
        ND_OUT_Inst, // OUT指令
        ND_SET_Inst, // SET指令
        ND_RST_Inst, // RST指令
        ND_COMMENT, // 注释行
        ND_G_Left, // 大于等于：左端
        ND_G_Right, // 大于等于：右端
        ND_LE_Left, // 小于等于：左端
        ND_LE_Right, // 小于等于：右端
        ND_UpPulse, //上升沿脉冲
        ND_DownPulse, //下降沿脉冲
        ND_OUTD_Inst, //OUTD指令
        ND_DW_EQ_Left, // 32S触点等于之--左端
        ND_DW_EQ_Right, // 32S触点等于之--右端
        ND_DW_GE_Left, // 32S触点大于等于之--左端
        ND_DW_GE_Right, // 32S触点大于等于之--右端
        ND_DW_NEQ_Left, // 32S触点不等于之--左端
        ND_DW_NEQ_Right, // 32S触点不等于之--右端
        ND_DW_NGE_Left, // 32S触点小于等于之--左端
        ND_DW_NGE_Right, // 32S触点小于等于之--右端
        ND_DW_G_Left, // 32S大于等于：左端
        ND_DW_G_Right, // 32S大于等于：右端
        ND_DW_LE_Left, // 32S小于等于：左端
        ND_DW_LE_Right, // 32S小于等于：右端
        ND_Inv, //线圈上的非符号
        // [parts-config] members
        //MoveOutNodeToEnd不移到末尾的节点类型范围；本枚举的顺序里，各类节点都和OUT一样留在输入的位置
        ND_EQU = ND_NONE,
        /// <summary>
        /// ND_EQU and ND_GRE_D alias the first and last members (ND_NONE and ND_Inv). A member
        /// added after ND_Inv falls outside that range unless ND_GRE_D is moved with it.
        /// </summary>
        ND_GRE_D = ND_Inv
    }

    /// <summary>
    /// 梯形图节点连线类型枚举
    /// </summary>
    public enum ConnectLineTypeEnum : byte
    {
        /// <summary>
        /// Saved line codes 0 to 3 are these values for a plain link cell. An ND_LIN cell stores 10
        /// plus the value, so 10 to 13.
        /// </summary>
        NONE, // 无
        UP, // 上
        DOWN, // 下
        BOTH // 上下
    }

    /// <summary>
    /// 梯形图线结构定义
    /// </summary>
    [Serializable]
    public struct LadLineLocation
    {
        public Int32 Row; //行
        public Int32 Column; //列
        /// <summary>
        /// Holds the ConnectLineType value, or 10 plus it for an ND_LIN cell. For example, ND_LIN
        /// with DOWN is stored as 12.
        /// </summary>
        public byte LineType;//线类型（0为无 1为竖线 为正说明左边有线，为负则右边有线）
    }

    /// <summary>
    /// 梯形图点节点结构
    /// </summary>
    [Serializable]
    public struct LadNodeLocation
    {
        public Int32 Row; //行
        public Int32 Column; //列
        public byte ConnectLineType;//连线类型（0为无 1为上 2为下 3为上下）
        public byte NodeType;//点类型
        public String Inst; ////点标示内容
    }

    /// <summary>
    /// 梯形图节点操作数类型
    /// </summary>
    public enum NodeOperandTypeEnum : byte
    {
        /// <summary>
        /// Order matters: None and the constants K16 to F32 come first, and registers start at
        /// BitReg. GetRegAddrAndCount rejects anything below BitReg, so a new constant kind must
        /// not go after F32.
        /// </summary>
        None,                    //无操作数；
        K16,
        K32,
        F32,
        BitReg,
        WordReg,
        ShiftBitReg,
        ShiftWordReg,
        BitofWordReg,
        WordRegbyBit,
        BitofShiftWordReg,
        WordRegbyShiftBit,
        LabelKind,
        LongWordReg,                 //----以下三种类型是2011新增的;
        LongShiftWordReg,
        BitofLongWordReg,
        BitofLongShiftWordReg,
        // [parts-config] members
        KValue = F32                 //最后一种常数类型，大于它的是寄存器
    }

    //操作数值的具体类型(3.1版)
    [Serializable]
    public struct OperandCodeDetailType
    {
        public NodeOperandTypeEnum OperandType;  //操作数类型
        public InternalRegTypeEnum RegType;      //寄存器类型；
        public UInt16 RegNo;             //寄存器编号；
        public UInt16 OffsetNo;          //偏移量值；
        /// <summary>
        /// For WordRegbyBit and WordRegbyShiftBit this is a group count instead. Monitoring then
        /// covers BitOffset * 4 addresses.
        /// </summary>
        public Byte BitOffset;           //位偏移量值；（0为禁止偏移量）
    }

    /// <summary>
    /// Field names and types are part of the saved ladder format. Renaming or retyping them stops
    /// existing project files and undo snapshots from loading.
    /// </summary>
    [Serializable]
    public struct NodeStruct
    {
        /// <summary>
        /// 行
        /// </summary>
        public Int32 Y;
        /// <summary>
        /// 列
        /// </summary>
        public Int32 X;
        /// <summary>
        /// 左侧连接类型（1：竖线；2：左横线；3：左横线+竖线）
        /// </summary>
        public Byte L;
        /// <summary>
        /// 节点类型
        /// </summary>
        public Byte D;
        /// <summary>
        /// 标号
        /// </summary>
        public String T;
    }
}
