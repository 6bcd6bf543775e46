namespace EvvaVik.Controls
{
    /// <summary>
    /// 直播页面发来的消息
    /// </summary>
    public class LiveVisitor
    {
        /// <summary>
        /// 模式（HTMLOnload、returnNewName）
        /// </summary>
        public string isliveMessageModal { get; set; }

        public string isliveMessageID { get; set; }

        public string isliveMessageData { get; set; }
    }
}
