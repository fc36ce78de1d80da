using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 用户寄存器：寄存器的每一行的信息
    /// </summary>
    public struct UserRegInfoStruct
    {
        /// <summary>
        /// 用户寄存器编号（从第2行开始编号为0）
        /// </summary>
        public Int32 UserRegNo;

        /// <summary>
        /// 该行寄存器是否可见
        /// </summary>
        public Boolean UserNoVisual;

        /// <summary>
        /// 用户编号类型
        /// </summary>
        public String UserRegType;

        /// <summary>
        /// 用户用的寄存器名
        /// </summary>
        public String UserRegName;

        /// <summary>
        /// 内部编号
        /// </summary>
        public InternalRegTypeEnum InternalRegNo;

        /// <summary>
        /// 内部使用的寄存器名
        /// </summary>
        public String InternalRegName;

        /// <summary>
        /// 自动进位数
        /// </summary>
        public Int32 Carry;

        /// <summary>
        /// 最小编号
        /// </summary>
        public Int32 NumMin;

        /// <summary>
        /// 最大编号
        /// </summary>
        public Int32 NumMax;

        /// <summary>
        /// 对应的用户寄存器最小编号
        /// </summary>
        public Int32 UserNumStart;

        /// <summary>
        /// 内部起始编号
        /// </summary>
        public Int32 StartAddr;

        /// <summary>
        /// 由寄存器编号计算得出的该寄存器在
        /// COIL寄存器中的实际偏移位置
        /// </summary>
        public Int32 Reg_Coil;
    };


    /// <summary>
    /// Starts at 1, so 0 names no member; the numbers differ from InternalRegTypeEnum (D is 10
    /// here, 8 there), so a cast between them picks a different register.
    /// </summary>
    public enum UserRegTypeEnum : byte
    {
       X = 1,
       Y,
       M, 
       S, 
       T, 
       C_16, 
       C_32, 
       C_High, 
       SM,
       D, 
       FD, 
       TD,
       CD_16, 
       CD_32,
       CD_HIGH, 
       SD, 
       SFD,
       /// <summary>
       /// ID is fixed at 22, leaving 18 to 21 unused; ED ends at 24 and Z resumes at 26.
       /// </summary>
       ID = 22,
       QD,
       ED,
       Z = 26,
       V
     }
}
