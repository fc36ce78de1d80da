using System;
using System.Xml.Serialization;

namespace ELSAREL.LorsaTix.Communication.TCP
{
    /// <summary>
    /// TCP配置结构体
    /// </summary>
    [Serializable]
    public struct TCPConfigStruct
    {
        /// <summary>
        /// 客户端IP
        /// </summary>
        public string ClientIP;
        /// <summary>
        /// 端口
        /// </summary>
        public UInt16 Port;
        /// <summary>
        /// 客户端/服务端
        /// </summary>
        public UInt16 ClientOrServer;
        /// <summary>
        /// 服务端IP
        /// </summary>
        public string ServerIP;
    }
}
