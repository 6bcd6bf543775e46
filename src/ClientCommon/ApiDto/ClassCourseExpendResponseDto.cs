using System;

namespace ClientCommon.ApiDto
{

    /// <summary>
    /// 课程学习概况对象
    /// </summary>
    [Serializable]
    public class ClassCourseExpendResponseDto
    {
        /// <summary>
        /// booking查询的返回，课程ID
        /// </summary>
        public string courseId { get; set; }
        /// <summary>
        /// 学习课件
        /// </summary>
        public int totalCoursewareCount { get; set; }
        /// <summary>
        /// 已学课件
        /// </summary>
        public int learnedCoursewareCount { get; set; }
        /// <summary>
        /// 学习总时长，以秒为单位
        /// </summary>
        public int learnedTime { get; set; }
    }
}
