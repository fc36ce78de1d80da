/*
 * ConfigPageEnum numbers its pages explicitly and not in declaration order: CAN is 2 though listed
 * after BD at 5, and NoUse is -1. DownUploadModeEnum starts at 1, so its default value 0 names no
 * mode.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 设置配置界面类型
    /// </summary>
    public enum ConfigPageEnum
    {
        NoUse = -1,
        Psw = 0,
        Serial = 1,
        BD = 5,
        CAN = 2,
        HoldMem = 6,
        Module = 3,
        IO = 4,
        RemoteConfig = 7,
        Wifi = 8,
        TCP = 9
    }

    /// <summary>
    /// 下载/上传模式枚举
    /// </summary>
    public enum DownUploadModeEnum
    {
        DownloadCode = 1,
        DownloadData = 2,
        DownloadCode_Data = 3,
        SerectDownloadCode = 4,
        SerectDownloadCode_Data = 5,
        UploadCode = 6,
        UploadData = 7,
        UploadCode_Data = 8,
        DownloadSelfUpdate = 9,
    }
}
