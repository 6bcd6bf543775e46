/*
 * Holds one module's courseware counts and learned seconds as plain settable values, with no
 * validation or derived logic. Because the class is marked [Serializable], runtime formatters
 * write its private fields, so renaming a field changes the stored form.
 */
using System;

namespace ClientCommon.ApiDto
{
    [Serializable]
    public class ClassModulsExtendResponseDto
    {
        private String _modulId;//模块ID
        private int _totalCoursewareCount;//课件总数
        /// <summary>
        /// Setters store any int as given, so nothing keeps this count between zero and
        /// totalCoursewareCount.
        /// </summary>
        private int _learnedCoursewareCount;//已归属课件(计算已学习课件可用）
        private int _learnedTime;//已学习好多秒，多秒必须学完本模块才算

        public string modulId
        {
            get { return _modulId; }
            set { _modulId = value; }
        }

        public int totalCoursewareCount
        {
            get { return _totalCoursewareCount; }
            set { _totalCoursewareCount = value; }
        }

        /// <summary>
        /// 每次登录会清空
        /// </summary>
        public int learnedCoursewareCount
        {
            get { return _learnedCoursewareCount; }
            set { _learnedCoursewareCount = value; }
        }

        public int learnedTime
        {
            get { return _learnedTime; }
            set { _learnedTime = value; }
        }
    }
}
