namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 获取收藏列表请求
    /// </summary>
    public class CollectListRequest
    {
        /// <summary>
        /// 学科id
        /// </summary>
        public string subjectId { get; set; }
        /// <summary>
        /// 章节选择
        /// </summary>
        public string sectionId { get; set; }
        /// <summary>
        /// 班级唯一编码，云平台就是云平台唯一编码，班级平台就是班级平台的唯一编码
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
        /// Sent together with projectCode. Unlike CollectQuestionListRequest, this request has no
        /// pageIndex or pageSize, so it carries no paging.
        /// </summary>
        public string projectId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string collectRemark { get; set; }
    }
}
