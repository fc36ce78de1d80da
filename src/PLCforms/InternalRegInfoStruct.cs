namespace ELSAREL.LorsaTix.PLCforms
{
    //寄存器信息

    public struct InternalRegInfoStruct
    {
        /// <summary>
        /// 寄存器，内部编号
        /// </summary>
        public InternalRegTypeEnum InternalRegNo;
        /// <summary>
        /// 寄存器，内部编号，名称
        /// </summary>
        public string InternalRegName;
        /// <summary>
        /// 该寄存器内部的起始地址
        /// 在regInternal表中的标号
        /// </summary>
        public int StartAddr;
        /// <summary>
        /// 该寄存器内部按位索引的进位数
        /// （M系统：1，存储块：8，字：16）
        /// </summary>
        public int Carry;
        /// <summary>
        /// 该寄存器最小使用编号
        /// </summary>
        public int NumMin;
        /// <summary>
        /// 该寄存器最大使用编号
        /// </summary>
        public int NumMax;
        /// <summary>
        /// 该寄存器是以位为编号还是以字为编号
        /// (T,C,D寄存器不能被结构体复制和清空)
        /// </summary>
        public bool Bit_Word;
    }

    /// <summary>
    /// HXPLC寄存器：内部编号：字符量
    /// </summary>
    public enum InternalRegTypeEnum : byte
    {
        /// <summary>
        /// None is 0, the value of an unset field; the byte base caps values at 255.
        /// </summary>
        None,
        X,Y,M,S,T,C,SM,D,
        FD,TD,CD,SD,SFD,ED,TG,
        /// <summary>
        /// Appended after TG so 1 to 15 keep their numbers; these take 16 to 18.
        /// </summary>
        SSM,SSD,SSFD,//增加 SSM,SSD,SSFD三种类型
        /// <summary>
        /// Z is fixed at 20, leaving 19 unused.
        /// </summary>
        Z = 20,V
    }
}
