namespace ELSAREL.LorsaTix.Communication
{
    /// <summary>
    /// COM 支持的协议;注：请勿更改以下枚举值
    /// </summary>
    public enum CommModeEnum
    {
        Com,
        USB,
        RA,
        TCP,
        /// <summary>
        /// The remote values start at 10. SendReceive treats all three Mqtt values as remote.
        /// </summary>
        Mqtt=10,
        MqttM = 11,
        MqttS = 12,        
        // [parts-config] members
        RS232 = Com,
    }
}
