using System;
using System.Collections.Generic;

namespace Common.Dto
{
    /// <summary>
    /// Marked serializable like UserDataModel so queued download entries can be written to and read
    /// back from a local store with BinaryFormatter; removing the attribute makes that
    /// serialization throw.
    /// </summary>
    [Serializable]
    public class DownDto
    {
        public string CoursewareId { get; set; }
        public string CoursewareName { get; set; }
        public string ClassId { get; set; }
        public string Vid { get; set; }
        public string FileUrl { get; set; }

        /// <summary>
        /// A plain int whose allowed values are not defined here; readers and writers of the queue
        /// must agree on them.
        /// </summary>
        public int Type { get; set; }
    }

    /// <summary>
    /// Count is set separately from the catalogue list and can fall out of step with list.Count.
    /// </summary>
    public class DownCompleteDto
    {
        public string ClassName { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// Named in lower case, apart from the List property on CatalogDownDto; renaming it changes
        /// the key under a name-based serializer.
        /// </summary>
        public List<CatalogDownDto> list { get; set; }
    }
    /// <summary>
    /// 模块子目录
    /// </summary>
    public class CatalogDownDto
    {
        /// <summary>
        /// 同步模块名称
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        public string CourseName { get; set; }
        /// <summary>
        /// 同步名称
        /// </summary>
        public string CatalogName { get; set; }
        /// <summary>
        /// 同步Id
        /// </summary>
        public string CatalogId { get; set; }
        /// <summary>
        /// 课程Id
        /// </summary>
        public string CourseId { get; set; }
        /// <summary>
        /// 模块Id
        /// </summary>
        public string ModuleId { get; set; }
        /// <summary>
        /// 课程模块Id
        /// </summary>
        public string CourseModulId { get; set; }
        /// <summary>
        /// 班级Id
        /// </summary>
        public string SubjectId { get; set; }
        /// <summary>
        /// 班级名称
        /// </summary>
        public string SubjectName { get; set; }
        /// <summary>
        /// 班级类型Id
        /// </summary>
        public string ClassTypeId { get; set; }
        /// <summary>
        /// Has no description comment, unlike its sibling ids.
        /// </summary>
        public string CtapId { get; set; }
        /// <summary>
        /// 课件列表
        /// </summary>
        public List<CourseWareDownDto> List { get; set; }
    }
}
