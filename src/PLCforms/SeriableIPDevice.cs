/*
 * Saves and loads a list of IP devices through a serializable struct that splits them into TBOX
 * and GBOX records. WriteToFile copies each device's GUID, name, type, comment and parameter
 * tables into these records and serializes the struct to AppHelper.UserDataBackupFolder.
 * ReadFromFile deserializes from the same path, rebuilds TBOXDev and GBOXDev objects, calls
 * InitUDP_XCPSoftDev on each, and reports how the stored Version compares with FormatVersion.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using App.Logging;


namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public struct SeriableIPDevices
    {
        /// <summary>
        /// Written into Version on save. On load, a smaller stored value gives FileFormatOld and a
        /// larger one gives FileFormatNew.
        /// </summary>
        public const int FormatVersion = 2;
        public int Version;
        public List<SeriableTBOXDev> TBOXDevs;
        public List<SeriableGBOXDev> GBOXDevs;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Common.ErrCodeEnum WriteToFile(List<IPDeviceBase> mIPDevices, bool IsBinXML)
        {
            Version = FormatVersion;

            // The lists may be null in a default struct. Clearing them keeps a repeated save from
            // accumulating earlier entries.
            if (this.TBOXDevs == null) this.TBOXDevs = new List<SeriableTBOXDev>();
            if (this.GBOXDevs == null) this.GBOXDevs = new List<SeriableGBOXDev>();

            this.TBOXDevs.Clear();
            this.GBOXDevs.Clear();
            //将IPDevice中的挨个装载起来
            SeriableTBOXDev seriableTBOXDev;
            SeriableGBOXDev seriableGBOXDev;
            for (int i = 0; i < mIPDevices.Count; i++)
            {
                // Only GBox_Slave devices go to GBOXDevs. Every other type is cast to TBOXDev,
                // which throws InvalidCastException if the device is not one.
                if (mIPDevices[i].DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
                {
                    seriableGBOXDev = new SeriableGBOXDev();
                    seriableGBOXDev.IPDev.GUID = mIPDevices[i].GUID;
                    seriableGBOXDev.IPDev.DeviceName = mIPDevices[i].DeviceName;
                    seriableGBOXDev.IPDev.DeviceType = mIPDevices[i].DeviceType;
                    seriableGBOXDev.IPDev.Comment = mIPDevices[i].Comment;
                    seriableGBOXDev.IPDev.ParamTbl = mIPDevices[i].ParamTbl;
                    seriableGBOXDev.GBOXParamTbl = ((GBOXDev)mIPDevices[i]).GBOXParamTbl;
                    GBOXDevs.Add(seriableGBOXDev);
                }
                else
                {
                    seriableTBOXDev = new SeriableTBOXDev();
                    seriableTBOXDev.IPDev.GUID = mIPDevices[i].GUID;
                    seriableTBOXDev.IPDev.DeviceName = mIPDevices[i].DeviceName;
                    seriableTBOXDev.IPDev.DeviceType = mIPDevices[i].DeviceType;
                    seriableTBOXDev.IPDev.Comment = mIPDevices[i].Comment;
                    seriableTBOXDev.IPDev.ParamTbl = mIPDevices[i].ParamTbl;
                    seriableTBOXDev.TBOXParamTbl = ((TBOXDev)mIPDevices[i]).TBOXParamTbl;
                    TBOXDevs.Add(seriableTBOXDev);
                }
            }

            // Any existing file at the path is removed before serializing. A failed serialization
            // returns SavePLCInfo.
            File.Delete(AppHelper.UserDataBackupFolder);
            if (AppHelper.SerializeToFile(this, AppHelper.UserDataBackupFolder, IsBinXML))
                return Common.ErrCodeEnum.OK;
            else
                return Common.ErrCodeEnum.SavePLCInfo;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Common.ErrCodeEnum ReadFromFile(out List<IPDeviceBase> mIPDevices,bool IsBinXML)
        {
            bool isOK;
            SeriableIPDevices tmpIPDevices;
            // Boxing copies the struct, so the loaded data is read from Devices and this instance
            // itself is not changed.
            object Devices = this;
            isOK = AppHelper.DeserializeFromFile(ref Devices, AppHelper.UserDataBackupFolder, IsBinXML);


            // The output list is created before the success check, so the caller gets an empty
            // list when the file can't be read.
            mIPDevices = new List<IPDeviceBase>();

            if (isOK)
            {
                tmpIPDevices = (SeriableIPDevices)Devices;
                TBOXDev tmpTBOXDev;
                GBOXDev tmpGBOXDev;
                // All TBOX devices are added before all GBOX devices, so the order differs from
                // the saved list when types were interleaved.
                foreach (SeriableTBOXDev tmpSeriableTBOXDev in tmpIPDevices.TBOXDevs)
                {
                    SeriableTBOXDev dev = tmpSeriableTBOXDev;

                    tmpTBOXDev = new TBOXDev();
                    tmpTBOXDev.GUID = dev.IPDev.GUID;
                    tmpTBOXDev.DeviceName = dev.IPDev.DeviceName;
                    tmpTBOXDev.DeviceType = dev.IPDev.DeviceType;
                    if (dev.IPDev.Comment != null)
                    {
                        tmpTBOXDev.Comment = dev.IPDev.Comment;
                        // Comments are flattened to one line, and null comments become empty
                        // strings.
                        tmpTBOXDev.Comment = tmpTBOXDev.Comment.Replace("\r\n", " ");
                        tmpTBOXDev.Comment = tmpTBOXDev.Comment.Replace(Environment.NewLine, " ");
                    }
                    else
                        tmpTBOXDev.Comment = "";
                    tmpTBOXDev.ParamTbl = dev.IPDev.ParamTbl;
                    tmpTBOXDev.TBOXParamTbl = dev.TBOXParamTbl;
                    mIPDevices.Add(tmpTBOXDev);
                }

                foreach (SeriableGBOXDev tmpSeriableGBOXDev in tmpIPDevices.GBOXDevs)
                {
                    SeriableGBOXDev dev = tmpSeriableGBOXDev;

                    tmpGBOXDev = new GBOXDev();
                    tmpGBOXDev.GUID = dev.IPDev.GUID;
                    tmpGBOXDev.DeviceName = dev.IPDev.DeviceName;
                    tmpGBOXDev.DeviceType = dev.IPDev.DeviceType;
                    if (dev.IPDev.Comment != null)
                    {
                        tmpGBOXDev.Comment = dev.IPDev.Comment;
                        tmpGBOXDev.Comment = tmpGBOXDev.Comment.Replace("\r\n", " ");
                        tmpGBOXDev.Comment = tmpGBOXDev.Comment.Replace(Environment.NewLine, " ");
                    }
                    else
                        tmpGBOXDev.Comment = "";
                    tmpGBOXDev.ParamTbl = dev.IPDev.ParamTbl;
                    tmpGBOXDev.GBOXParamTbl = dev.GBOXParamTbl;
                    mIPDevices.Add(tmpGBOXDev);
                }

                if (mIPDevices != null)
                {
                    // InitUDP_XCPSoftDev is called on each device only after all of them have been
                    // built.
                    foreach (IPDeviceBase dev in mIPDevices)
                    {
                        if (dev.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
                            ((GBOXDev)dev).InitUDP_XCPSoftDev();
                        else
                            ((TBOXDev)dev).InitUDP_XCPSoftDev();
                    }

                }

            }
            else
            {
                return Common.ErrCodeEnum.OpenIPDevices;
            }

            // The version is checked after the list is filled, so a mismatch still hands back the
            // loaded devices; for example, Version 1 returns FileFormatOld with the list
            // populated.
            if (tmpIPDevices.Version < FormatVersion)
            {
                return Common.ErrCodeEnum.FileFormatOld;
            }
            else if (tmpIPDevices.Version > FormatVersion)
            {
                return Common.ErrCodeEnum.FileFormatNew;
            }
            else
                return Common.ErrCodeEnum.OK;
        }

    }
}
