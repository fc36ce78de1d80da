using System;
using ELSAREL.LorsaTix.Communication.TCP;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// LORSATIX：网络参数和串口参数的地址表：偏移地址
    /// </summary>
    public enum ParamAddrTblEnum
    {
        //  0	IP地址	0	2	HEX
        IP = 0,

        //      子网掩码设置    2      2
        MaskCode = 2,

        //      网关设置     4     2
        Gateway = 4,

        //      DNS设置    6  2
        DNS = 6,

        //  8	本地系统端口号	8	2	HEX
        Port = 8,

        /// <summary>
        /// 登录服务器1：IP地址		2015.08.12-此地址相关修改，需与PC软件开发人员联系
        /// 此地址（含其后继地址）需要与GPRS芯片硬件在线DNS解析功能配合使用，修改时需与硬件开发人员沟通协商。
        /// </summary>
        LoginServer1IP = 20,

        /// <summary>
        /// 登录服务器1：端口号
        /// </summary>
        LoginServer1Port = 22,

        /// <summary>
        /// 登录服务器2：域名
        /// </summary>
        LoginServer2Name = 30,

        /// <summary>
        /// mqtt登录用户名
        /// </summary>
        LoginName = 100, 
        
        /// <summary>
        ///6：170	串口2波特率及校验	170	1	HEX		0-300bps 1-600bps 2-1200bps 3-2400bps	 4-3600bps 5-4800bps 6-7200bps 7-9600bps 	8-14400bps 9-19200bps  10-28800bps   11-38400bps  12-57600bps 13-115200BPS  14-128000BPS 	0：N 1：O 2：E
        /// </summary>
        BaudRate_Parity = 170,
        

        /// <summary>
        ///7:171	串口2数据、停止位		1	HEX		0-7对应	7NO	8NO	7NE	8NE	7NO2	8NO2	7NE2	8NE2
        /// </summary>
        DataBits_StopBits = 171,

        /// <summary>
        /// 7:172	串口2发送帧间距		2	HEX		ms    多字节时使用
        /// </summary>
        SendTimeDelay = 172,

        /// <summary>
        /// 8：173	串2采用的协议类型	0-自由协议 1-EndChar 2-Modbus协同		0:RTU  1:ASCII	
        ///                                 发送类型装载通讯类型 自由3自由_Modbus4：EndChar_Modbus
        ///                EndChar_Modbus，解释的方式启动时自动默认的到自由+ModusRTU；
        /// </summary>
        SendProtocalType_ComProtocalType = 180,


        // 主站的站号表
        SlaveStationNum_MasterMaskTbl = 0x100,
        // 从站的IP表
//2#字数N：   通用主站，最大占用m（N*25）个字节	(微网模式下，从站的IP设0.0.0.0即可)
// m （最大15）微网下占用微网的网关；非微网占用小于N的数量；一个不占W字符系列，两个占用IEEE；	

        //-----------------------------------------IP参数-------------------------------// 
        MasterStationNum_IPTbl = 0x180,
        // 从站的被接收站号表
//2#	被接收IP掩码 32K
// l（N*4/16字）  -----------从站用，与W字符一个系列占用一个，IEEE两个;   n个字允许放置的掩码数---------*/ 
        SlaveMaskTbl = 0x400 - 2, // 从站的被接收站号表

        // 设备标识符
        DeviceID = 0xEA60
    }
    /// <summary>
    /// 掩码与接站点IP
    /// </summary>
    public struct StationNum_IP
    {
        /// <summary>
        /// 站号
        /// </summary>
        public Byte StationNum;

        /// <summary>
        /// 站点IP
        /// </summary>
        public String IP;

        /// <summary>
        /// 端口号
        /// </summary>
        public int Port;
    }
}
