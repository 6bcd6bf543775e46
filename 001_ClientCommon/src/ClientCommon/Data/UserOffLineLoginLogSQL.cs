using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using ClientCommon.Model;
using Common.Data;
using Dapper;

namespace ClientCommon.Data
{
    /// <summary>
    /// 用户离线登录日志（bs_userofflineloginlog 表，见 schema.sql）
    /// </summary>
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
            string sql = @"INSERT INTO bs_userofflineloginlog(LogId, UserId, UserName, LoginTime, UserYoulunum, PushSuccessState, Version, OSName, clueTerminalHardware, computerSystemEnum, computerSystemVersion, ip, java, macAddress, networkType, quaberexVersion, OffLinecookie, saveStatus, terminalFactory) VALUES (@LogId, @UserId, @UserName, @LoginTime, @UserYoulunum, @PushSuccessState, @Version, @OSName, @clueTerminalHardware, @computerSystemEnum, @computerSystemVersion, @ip, @java, @macAddress, @networkType, @quaberexVersion, @OffLinecookie, @saveStatus, @terminalFactory)";
            DbHelper.DbSQLite.Execute(sql, model);
        }

        /// <summary>
        /// 查询日志信息
        /// </summary>
        public List<UserOffLineLoginLogModel> GetLoginLogList()
        {
            return DbHelper.DbSQLite.Query<UserOffLineLoginLogModel>("SELECT * FROM bs_userofflineloginlog ORDER BY LoginTime").ToList();
        }

        /// <summary>
        /// 删除日志信息
        /// </summary>
        public void DeleteLog(Guid logId)
        {
            DbHelper.DbSQLite.Execute("DELETE FROM bs_userofflineloginlog WHERE LogId=@logId", new { logId });
        }
    }
}
