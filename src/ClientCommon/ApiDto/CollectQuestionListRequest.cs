namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 获取收藏的试题列表请求
    /// </summary>
    public class CollectQuestionListRequest
    {
        /// <summary>
        /// 页数
        /// </summary>
        public int pageIndex { get; set; }
        /// <summary>
        /// 每页数量
        /// </summary>
        public int pageSize { get; set; }
        /// <summary>
        /// 学科ID
        /// </summary>
        public string subjectId { get; set; }
        /// <summary>
        /// 章节ID
        /// </summary>
        public string sectionId { get; set; }
        /// <summary>
        /// 班级唯一编码
        /// </summary>
        public string classUniquecode { get; set; }
        /// <summary>
        /// 来源类型： CLASS_PLATFORM（班级平台）、CLOUD_PLATFORM（公有云）
        /// </summary>
        public string sourceType { get; set; }
        /// <summary>
        /// 试题类型
        /// </summary>
        public string questionType { get; set; }
        /// <summary>
        /// 试卷类型
        /// </summary>
        public string structType { get; set; }
        /// <summary>
        /// 试题ID，多个逗号隔开
        /// </summary>
        public string questionIds { get; set; }
        /// <summary>
        /// 本地机器授权code，用来匹配是否当前机器，若不是就会同步到公有云对应的机器
        /// </summary>
        public string projectCode { get; set; }
        /// <summary>
        /// Sent together with projectCode. This is the only request here with paging. pageIndex and
        /// pageSize are ints, so leaving them unset still sends 0 rather than omitting them.
        /// questionIds is a single comma-separated string, unlike catalogIds in the courseware
        /// request, which is a list.
        /// </summary>
        public string projectId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string collectRemark { get; set; }
    }
}
