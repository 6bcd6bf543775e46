/*
 * Carries a subject's ID, class ID, name, sort number and user ID as plain get/set properties with
 * no validation. It is not marked [Serializable], so .NET binary serialization rejects it.
 */
namespace ClientCommon.Model
{
    /// <summary>
    /// 课程
    /// </summary>
    public class SubjectModel
    {
        private string _SubjectId;
        /// <summary>
        /// 课程ID
        /// </summary>
        public string SubjectId
        {
            get { return _SubjectId; }
            set { _SubjectId = value; }
        }

        private string _ClassId;
        /// <summary>
        /// 班级ID
        /// </summary>
        public string ClassId
        {
            get { return _ClassId; }
            set { _ClassId = value; }
        }

        private string _SubjectName;
        /// <summary>
        /// 课程名称
        /// </summary>
        public string SubjectName
        {
            get { return _SubjectName; }
            set { _SubjectName = value; }
        }

        /// <summary>
        /// SortId defaults to 0, so subjects whose SortId is never set share the same position, and
        /// nothing here enforces unique values.
        /// </summary>
        private int _SortId;
        /// <summary>
        /// 课程排序号
        /// </summary>
        public int SortId
        {
            get { return _SortId; }
            set { _SortId = value; }
        }

        private string _UserId;
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
    }
}
