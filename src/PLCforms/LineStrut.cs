using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 梯形图节点操作结构体
    /// </summary>
    [Serializable]
    public struct LineStrut
    {
        public Int32 PosY; //行
        public Int32 PosX; //列
        /// <summary>
        /// Length is a Byte, so values above 255 cannot be stored.
        /// </summary>
        public Byte Length; //左电平
    }
}
