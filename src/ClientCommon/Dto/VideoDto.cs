using System.Collections.Generic;

namespace ClientCommon.Dto
{
    /// <summary>
    /// One catalogue entry with its subject, module, course and class identifiers, and the
    /// courseware videos listed under it in list.
    /// </summary>
    public partial class VideoDto
    {

        public string catalogName
        {
            get;
            set;
        }

        public string catalogId
        {
            get;
            set;
        }

        public string subjectId
        {
            get;
            set;
        }

        public string subjectName
        {
            get;
            set;
        }

        public string modulId
        {
            get;
            set;
        }

        public string modulName
        {
            get;
            set;
        }

        public string courseModulId
        {
            get;
            set;
        }

        public string courseId
        {
            get;
            set;
        }

        public string classTypeId
        {
            get;
            set;
        }

        public string ctapId
        {
            get;
            set;
        }

        /// <summary>
        /// This property is null until a caller or deserializer assigns it or CourseWare is read, so code reading it
        /// must allow for null as well as an empty list.
        /// </summary>
        public List<CourseWareVideo> list
        {
            get;
            set;
        }

        public string classId
        {
            get;
            set;
        }
    }
}
