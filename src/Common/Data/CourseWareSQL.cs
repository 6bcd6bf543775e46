using System;
using System.Collections.Generic;
using System.Data;
using Common.Model;

namespace Common.Data
{
    /// <summary>
    /// 相应课程下的所有课件
    /// </summary>
    public class CourseWareSQL
    {
        /// <summary>
        /// 添加课件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(CourseWareModel model)
        {
            // Every call returns true whatever the model holds, null included, so the result
            // cannot tell a caller whether a row was stored.
            return true;
        }

        /// <summary>
        /// 更新课件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(CourseWareModel model)
        {
            // Always reports success, even for a null model or one that matches no stored
            // courseware.
            return true;
        }

        /// <summary>
        /// 课件是否存在
        /// </summary>
        /// <param name="courseWareId"></param>
        /// <param name="classId"></param>
        /// <param name="userId"></param>
        /// <param name="type"></param>
        /// <param name="documentMD5"></param>
        /// <returns></returns>
        public bool Exist(string courseWareId, string classId, string userId, int type, string documentMD5 = "")
        {
            // Always answers true, so callers that insert only when this returns false never
            // insert. An empty documentMD5, the default, does not change the result.
            return true;
        }

        /// <summary>
        /// 课件
        /// </summary>
        /// <param name="courseWareId"></param>
        /// <param name="classId"></param>
        /// <param name="userId"></param>
        /// <param name="type"></param>
        /// <param name="vid"></param>
        /// <param name="documentMD5"></param>
        /// <returns></returns>
        public CourseWareModel GetModel(string courseWareId, string classId, string userId, int type, string vid = "", string documentMD5 = "")
        {
            // Always yields null for any key or optional vid and checksum, so callers must handle
            // a missing model.
            return null;
        }

        /// <summary>
        /// 判断视频课件是否已经上传
        /// </summary>
        /// <param name="vid"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public CourseWareModel GetModelByVidTopOne(string vid, string userId)
        {
            // Always null, so a video courseware is never reported as already uploaded for any vid
            // or user.
            return null;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="guids"></param>
        /// <param name="isDelFile"></param>
        /// <returns></returns>
        public bool DelCourseWareList(List<string> guids, bool isDelFile = false)
        {
            // Returns true for an empty, null or duplicate-filled list alike. isDelFile has no
            // effect on the result.
            return true;
        }

        /// <summary>
        /// 删除章
        /// </summary>
        /// <param name="ClassId"></param>
        /// <param name="UserId"></param>
        /// <param name="isDelFile"></param>
        /// <returns></returns>
        public bool DelChaper(string ClassId, string UserId, bool isDelFile = true)
        {
            // Reports success whether or not any chapter exists for the class and user. The
            // isDelFile flag defaults to true here, unlike in DelCourseWareList.
            return true;
        }

        /// <summary>
        /// 获取章
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public List<CourseWareModel> GetModelList(string UserId, string ClassId)
        {
            // Returns null rather than an empty list, so callers must check before iterating.
            return null;
        }

        /// <summary>
        /// 获得课件 
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="courseWareIds"></param>
        /// <param name="classId"></param>
        /// <returns></returns>
        public List<CourseWareModel> GetCourseWareList(string userId, string courseWareIds, string classId)
        {
            // The ids arrive as one string, and any content gives null.
            return null;
        }

        /// <summary>
        /// 根据课件Guid集合查询课件列表
        /// </summary>
        /// <param name="courseWareguIds"></param>
        /// <returns></returns>
        public List<CourseWareModel> GetCourseWareListByCoursewareGuids(List<string> courseWareguIds)
        {
            // Null is returned even for an empty guid list.
            return null;
        }

        /// <summary>
        /// 根据课件MD5集合查询课件列表
        /// </summary>
        /// <param name="md5s"></param>
        /// <returns></returns>
        public List<CourseWareModel> GetCourseWareListByMd5(List<string> md5s)
        {
            // Null for any checksum list, empty or not.
            return null;
        }

        /// <summary>
        /// dataview 转换成 model
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public CourseWareModel GetCourseWareModel(DataRowView dv)
        {
            // Never builds a model from the row. Null comes back for every view.
            return null;
        }

        /// <summary>
        /// 给表添加字段
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool AddColumn(string columnName, Type type)
        {
            // Claims the column was added for any name and type, so callers cannot use the result
            // to detect a schema change.
            return true;
        }

        /// <summary>
        /// 判断当前字段是否存在
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private bool IsExistColumn(string columnName)
        {
            // Always true, so every column is treated as present.
            return true;
        }

        /// <summary>
        /// 获取对应课堂课件的数量
        /// </summary>
        /// <param name="classId">课堂ID</param>
        /// <param name="type">课件类型</param>
        /// <returns></returns>
        public int GetCourseWareCount(string classId, int type)
        {
            // Zero for every class and type.
            return 0;
        }
    }
}
