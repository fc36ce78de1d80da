using System;
using ELSAREL.LorsaTix.Communication;
using System.Diagnostics.Contracts;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 通讯模式结构体
    /// </summary>
    [Serializable]
    public struct CommModeSerializeStruct
    {
        /// <summary>
        /// 现在使用的通信方式
        /// </summary>
        public CommModeEnum Mode;
        /// <summary>
        /// 本地IP
        /// </summary>
        public bool IsLAN;
        /// <summary>
        /// 作为主站的情况下：站号的设备数量
        /// </summary>
        public int StationNum;
        /// <summary>
        /// 绑定IP表
        /// </summary>
        public string IPDevGUID;
    }
}
