namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// MainForm.ButtonChecked 的事件码：0 连上云端PLC，1 登录后，2 注销后，3/4 远程协助（短信/微信）连上
    /// </summary>
    public enum ConnectEvevntCodeEnum
    {
        CONNECTED = 0,
        DISCONNECTE = 1,
        REMOTE_DISCONNECTED = 2,
        SETCONFIG_SUCCESS = 3,
        USBHIDCONNESUCC = 4
    }
}
