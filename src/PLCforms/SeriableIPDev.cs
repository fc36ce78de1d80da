/*
 * Serializable snapshots of IP devices. SeriableIPDev holds identity, device type, comment and
 * parameter table. The GBOX and TBOX forms embed it as IPDev beside their own parameter table,
 * since structs cannot inherit.
 */
using System;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 可序列化的IP设备
    /// </summary>
    [Serializable]
    public struct SeriableIPDev
    {
        public string GUID;
        public string DeviceName;
        public IPDeviceBase.DeviceTypeEnum DeviceType;
        public string Comment;
        public ParamAddrTblStruct ParamTbl;
    }

    /// <summary>
    /// 可序列化的GBOX设备
    /// </summary>
    [Serializable]
    public struct SeriableGBOXDev
    {
        public SeriableIPDev IPDev;
        public GBOXParamAddrTblStruct GBOXParamTbl;
    }

    /// <summary>
    /// 可序列化的TBOX设备
    /// </summary>
    [Serializable]
    public struct SeriableTBOXDev
    {
        public SeriableIPDev IPDev;
        public TBOXParamAddrTblStruct TBOXParamTbl;
    }
}
