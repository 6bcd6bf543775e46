namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 课程学习功能Dto
    /// </summary>
    public class ClassCourseResponseDto
    {
        /// <summary>
        /// booking查询返回的课程课节信息，修订包新增字段
        /// </summary>
        public string courseModulId { get; set; }
        /// <summary>
        /// booking查询返回的课程ID
        /// </summary>
        public string courseId { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        public string courseName { get; set; }
        /// <summary>
        /// 是否选修该课程节点 0未选,1已选
        /// </summary>
        public string courseElectiveStatus { get; set; }
        /// <summary>
        /// 节点是否展示，booking查询返回的，默认为Y
        /// </summary>
        public string catalogShowStatus { get; set; }
        /// <summary>
        /// 课程顺序
        /// </summary>
        public int courseSeq { get; set; }
        /// <summary>
        /// 课次启用状态 0未启用，1启用
        /// </summary>
        public string courseScheduleStatus { get; set; }
        /// <summary>
        /// 课程状态 0未学，1正在学，2已学完
        /// </summary>
        public string studyStatus { get; set; }
    }
}
