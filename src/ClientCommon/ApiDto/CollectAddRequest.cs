namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 添加收藏请求
    /// </summary>
    public class CollectAddRequest
    {
        /// <summary>
        /// 收藏的内容类型： TEST_PAPER（试卷）、QUESTION（试题）
        /// </summary>
        public string collectContenttype { get; set; }
        /// <summary>
        /// 试卷或试题的实际数据
        /// </summary>
        public string collectContent { get; set; }
        /// <summary>
        /// 学科ID，班级平台保存时，学科ID 需要在公有云同步学科表
        /// </summary>
        public string subjectId { get; set; }
        /// <summary>
        /// 班级唯一编码
        /// </summary>
        public string classUniquecode { get; set; }
        /// <summary>
        /// 来源类型： CLASS_PLATFORM（班级平台）、CLOUD_PLATFORM（公有云）
        /// </summary>
        public string sourceType { get; set; }
        /// <summary>
        /// 本地机器授权code，用来匹配是否当前机器，若不是就会同步到公有云对应的机器
        /// </summary>
        public string projectCode { get; set; }
        /// <summary>
        /// Sent together with projectCode. Property names, including their lowercase first letter
        /// and odd casing such as collectContenttype, become the JSON keys, so keep them as they
        /// are.
        /// </summary>
        public string projectId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string collectRemark { get; set; }
    }
}
