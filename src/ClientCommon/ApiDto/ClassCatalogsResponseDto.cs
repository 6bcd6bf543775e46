using System;

namespace ClientCommon.ApiDto
{

    /// <summary>
    /// 班级课程目录树概要返回对象
    /// </summary>
    [Serializable]
    public class ClassCatalogsResponseDto
    {
        /// <summary>
        /// 目录ID
        /// </summary>
        public string catalogId { get; set; }
        /// <summary>
        /// 目录名称
        /// </summary>
        public string catalogName { get; set; }
        /// <summary>
        /// 是否选修该目录节点
        /// </summary>
        public string catalogElectiveStatus { get; set; }
        /// <summary>
        /// 学习状态 0未学；1正在学；2已学完
        /// </summary>
        public string studyStatus { get; set; }
    }
}
