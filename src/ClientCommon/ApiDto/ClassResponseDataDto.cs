/*
 * Defines the class identity record and ClassDto, which extends it with subject, course and module
 * ids and names to form one flat record. ClassDto inherits all four base ids and their properties,
 * so a ClassDto can stand wherever a ClassResponseDataDto is expected, for example inside a
 * ClassResponseDto list. Every member is a string that stays null until set.
 */
using System;

namespace ClientCommon.ApiDto
{
    [Serializable]
    public class ClassResponseDataDto
    {
        /// <summary>
        /// These private fields are what runtime serialization writes for this [Serializable] type,
        /// so renaming them changes the stored form.
        /// </summary>
        private string _classId;
        private string _ctapId;
        private string _classtypeId;
        private string _projectId;

        /// <summary>
        /// 班级Id
        /// </summary>
        public string classId
        {
            get { return _classId; }
            set { _classId = value; }
        }

        /// <summary>
        /// 套餐id
        /// </summary>
        public string ctapId
        {
            get { return _ctapId; }
            set { _ctapId = value; }
        }

        /// <summary>
        /// 班级类型id
        /// </summary>
        public string classtypeId
        {
            get { return _classtypeId; }
            set { _classtypeId = value; }
        }
        /// <summary>
        /// 产品
        /// </summary>
        public string projectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
    }

    /// <summary>
    /// 挂载使用
    /// </summary>
    public class ClassDto : ClassResponseDataDto
    {
        /// <summary>
        /// SerializableAttribute is not inherited, so this class is not marked serializable even
        /// though its base is, and runtime binary formatters reject ClassDto instances.
        /// </summary>
        private string _pypId;
        private string _subjectId;//科目Id
        private string _modulName;
        private string _courseId;//课程Id
        private string _subjectName;//科目名称
        private string _courseModulId;//课程模块Id
        /// <summary>
        /// modulId and modulName repeat the module fields of the module DTOs as separate copies, so
        /// changing one object leaves the others unchanged.
        /// </summary>
        private string _modulId;
        private string _courseName;



        public string pypId
        {
            get { return _pypId; }
            set { _pypId = value; }
        }
        public string subjectId
        {
            get { return _subjectId; }
            set { _subjectId = value; }
        }
        public string subjectName
        {
            get { return _subjectName; }
            set { _subjectName = value; }
        }
        public string courseModulId
        {
            get { return _courseModulId; }
            set { _courseModulId = value; }
        }
        public string modulId
        {
            get { return _modulId; }
            set { _modulId = value; }
        }

        public string modulName
        {
            get { return _modulName; }
            set { _modulName = value; }
        }

        public string courseId
        {
            get { return _courseId; }
            set { _courseId = value; }
        }
        public string courseName
        {
            get { return _courseName; }
            set { _courseName = value; }
        }


    }
}
