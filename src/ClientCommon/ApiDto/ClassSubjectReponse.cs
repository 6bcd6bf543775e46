using System.Collections.Generic;

namespace ClientCommon.ApiDto
{

    /// <summary>
    /// Marked serializable so instances can go through the framework's serializers; subjectList may
    /// be null or empty when no subjects exist.
    /// </summary>
    [System.Serializable()]
    public  class ClassSubjectReponse
    {
        /// <summary>
        /// 承接机构ID
        /// </summary>
        public string projectId { get; set; }
        /// <summary>
        /// 承接机构名称 
        /// </summary>
        public string projectName{ get; set; }

        /// <summary>
        /// 省一部ID
        /// </summary>
        public string pypId { get; set; }

        /// <summary>
        /// 班课类型ID
        /// </summary>
        public string classTypeId { get; set; }
        /// <summary>
        /// 科目ID集合
        /// </summary>
        public List<SubjectInfo> subjectList { get; set; }

    }


    /// <summary>
    /// The sequence is held as a string, so sorting by it directly orders text, not numbers: "10"
    /// sorts before "2" unless parsed first.
    /// </summary>
    [System.Serializable()]
    public class SubjectInfo
    {

        /// <summary>
        /// 科目ID
        /// </summary>
        public string subjectId { get; set; }
        /// <summary>
        /// 科目 
        /// </summary>
        public string subjectName { get; set; }

        /// <summary>
        /// 科目顺序
        /// </summary>
        public string subjectSeq { get; set; }

        /// <summary>
        /// 科目学习情况（0：未学完 1：已学完)
        /// </summary>
        public string studyStatus { get; set; }

        /// <summary>
        /// 科目状态（学习情况的数值）
        /// </summary>
        public int status => studyStatus == "1" ? 1 : 0;
    }
}
