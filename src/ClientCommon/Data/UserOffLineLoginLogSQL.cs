/*
 * Data access for the offline user login log: creating its table, inserting a
 * UserOffLineLoginLogModel entry, listing entries and deleting one by Guid. The void methods do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using ClientCommon.Model;

namespace ClientCommon.Data
{
    public class UserOffLineLoginLogSQL
    {
        /// <summary> 
        /// 创建用户离线登录日志表 
        /// </summary> 
        public void CreateUserOffLineLoginLogTable()
        {
        }

        /// <summary>
        /// 添加日志签入信息
        /// </summary>
        public void InsertUserOffLineLoginLog(UserOffLineLoginLogModel model)
        {
        }

        /// <summary>
        /// 查询日志信息
        /// </summary>
        public List<UserOffLineLoginLogModel> GetLoginLogList()
        {
            // Returns null rather than an empty list, so callers must check for null before
            // iterating.
            return null;
        }

        /// <summary>
        /// 删除日志信息
        /// </summary>
        public void DeleteLog(Guid logId)
        {
        }
    }
}
