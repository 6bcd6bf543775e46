using System;
using Common.Model;

namespace Common.Data
{
    /// <summary>
    /// 课程操作类
    /// </summary>
    public class CourseSQL
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(CourseModel model)
        {
            // Returns true for every model, null included.
            return true;
        }

        /// <summary>
        /// 课程是否存在
        /// </summary>
        /// <param name="courseId"></param>
        /// <param name="classId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool Exist(string courseId, string classId, string userId)
        {
            // Always true, so code that adds a course only when it is absent never adds one.
            return true;
        }

        /// <summary>
        /// 删除课程
        /// </summary>
        /// <param name="courseId"></param>
        /// <param name="classId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool DelCourse(string courseId, string classId, string userId)
        {
            // Success is reported even when no course matches the three keys.
            return true;
        }

        /// <summary>
        /// 删除课堂下的全部课程 不考虑当前课程是否有课件
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool DelCourseByClass(string classId, string userId)
        {
            // Returns true for any class and user, including ones with no courses.
            return true;
        }

        /// <summary>
        /// 获得课程信息
        /// </summary>
        /// <param name="courseId"></param>
        /// <param name="classId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public CourseModel GetModel(string courseId, string classId, string userId)
        {
            // Null for every key combination, so callers must handle a missing course.
            return null;
        }

        /// <summary>
        /// 更新课程
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(CourseModel model)
        {
            // Reports success without regard to the model's contents.
            return true;
        }

        /// <summary>
        /// 添加字段
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool AddColumn(string columnName, Type type)
        {
            // True for any column name and type.
            return true;
        }

        /// <summary>
        /// 判断当前字段是否存在
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private bool IsExistColumn(string columnName)
        {
            // Every column counts as existing.
            return true;
        }
    }
}
