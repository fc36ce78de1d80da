using System.Net;
using System;

namespace ELSAREL.LorsaTix.Communication
{
    /// <summary>
    /// UDP数据结构体
    /// </summary>
    public struct UDPDataStruct
    {
        /// <summary>
        /// IP端口
        /// </summary>
        public IPEndPoint IPPoint;
        /// <summary>
        /// 数据
        /// </summary>
        public Byte[] Data;
    }
}
