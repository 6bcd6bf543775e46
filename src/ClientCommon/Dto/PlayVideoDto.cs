namespace ClientCommon.Dto
{
    /// <summary>
    /// 播放信息
    /// </summary>
    public class PlayVideoDto
    {
        /// <summary>
        /// 课件ID
        /// </summary>
        public string coursewareId { get; set; }
        /// <summary>
        /// 课件名称
        /// </summary>
        public string coursewareName { get; set; }
        /// <summary>
        /// IsOnlinePlay below defaults to true, so any instance meant to play a downloaded video
        /// must set it to false explicitly. paperStatus is a string, so its values "1" (published)
        /// and "2" (closed) are compared as text, not numbers. Nothing here ties the id and name
        /// pairs together; callers must keep them consistent.
        /// </summary>
        public string classId { get; set; }
        /// <summary>
        /// 视频ID
        /// </summary>
        public string vid { get; set; }

        /// <summary>
        /// 线上还是下载，线上默认true
        /// </summary>
        public bool IsOnlinePlay { get; set; } = true;

        /// <summary>
        ///视频目录
        /// </summary>
        public string VideoFolder { get; set; }

        /// <summary>
        ///码率
        /// </summary>
        public int BitRate { get; set; }


        /// <summary>
        ///试卷状态：1-已发布，2、已截止
        /// </summary>
        public string paperStatus { get; set; }

        /// <summary>
        /// 科目分类
        /// </summary>
        public string catpId { get; set; }
        /// <summary>
        /// 科目ID
        /// </summary>
        public string subjectId { get; set; }
        /// <summary>
        /// 科目名称
        /// </summary>
        public string subjectName { get; set; }

        /// <summary>
        /// 课程ID
        /// </summary>
        public string courseId { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        public string courseName { get; set; }

        /// <summary>
        /// 章ID
        /// </summary>
        public string moduleId { get; set; }
        /// <summary>
        /// 章名称
        /// </summary>
        public string moduleName { get; set; }

        /// <summary>
        /// 课程IDmodelsschoolCourseModule
        /// </summary>
        public string courseModuleId { get; set; }


        /// <summary>
        /// 课程ID
        /// </summary>
        public string classTypeId { get; set; }
        /// <summary>
        /// 选修课选修状态,1:不可选，0:可选
        /// </summary>
        public bool courseElectiveStatus { get; set; }
    }
}
