namespace ELSAREL.LorsaTix.Communication
{
    /// <summary>
    /// 服务器应答：code 1 成功，msg 说明，data 为应答数据（再按需要反序列化）
    /// </summary>
    public class JsonObject
    {
        /// <summary>
        /// The lowercase property names mirror the JSON keys of the server reply.
        /// </summary>
        public int code { get; set; }
        public string msg { get; set; }
        public object data { get; set; }
    }

    /// <summary>
    /// 登录应答的 data：令牌和绑定的手机号
    /// </summary>
    public class datatoken
    {
        public string token { get; set; }
        public string mobile { get; set; }
    }
}
