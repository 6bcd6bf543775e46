namespace LanleVia.Common
{
    /// <summary>
    /// 收到消息的处理
    /// </summary>
    public delegate void DelegateMsg(object data, string cmd);

    /// <summary>
    /// 套接字消息：命令与数据
    /// </summary>
    public class NetMsg
    {
        public string cmd { get; set; }

        public object data { get; set; }
    }
}
