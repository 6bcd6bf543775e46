/*
 * Stores and reads user login records in the SQLite table DM_USER_DATA through Dapper on
 * DbHelper.DbSQLite, binding UserDataModel properties to the same-named SQL parameters. Add
 * inserts a row and Update rewrites it by UserId. GetModelList reads every row, and
 * ClearUserLoginMessage wipes a user's saved token and password at logout.
 */
using Common.Model;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace Common.Data
{
    /// <summary>
    /// DM_USER_DATA 数据访问类:
    /// </summary>
    public class UserDataSQL
    {
		public UserDataSQL()
		{}
		#region  BasicMethod
		public bool Add(UserDataModel model)
		{
            string sql = @"INSERT INTO DM_USER_DATA(UserId, UserName, UserPwd, Code, Avatar, UserTel, IsRemberPwd, LastLoginTime, UniqueCode, LoginName, Token, UserYoulunum, DurationTime, LastWeChatBidingRemind, last_login_type) VALUES (@UserId, @UserName, @UserPwd, @Code, @Avatar, @UserTel, @IsRemberPwd, @LastLoginTime, @UniqueCode, @LoginName, @Token, @UserYoulunum, @DurationTime, @LastWeChatBidingRemind, @last_login_type)";
            // Execute returns the number of affected rows, so success means exactly one row was
            // inserted.
            return DbHelper.DbSQLite.Execute(sql, model) == 1;
		}
        public List<UserDataModel> GetModelList()
        {
            // Columns map to model properties by name, and an empty table yields an empty list
            // rather than null.
            return DbHelper.DbSQLite.Query<UserDataModel>("SELECT * FROM DM_USER_DATA").ToList();
        }
        public UserDataModel GetModelByLastLoginTime()
        {
            return null;
        }
        /// <summary>
        /// 按 UserId 更新；未给密码（短信、微信登录）时保留已存的密码
        /// </summary>
        public bool Update(UserDataModel model)
        {
            // LastWeChatBidingRemind is absent from SET, so only Add writes it. A UserId with no
            // stored row affects zero rows and returns false, so that user must be added first.
            string sql = @"UPDATE DM_USER_DATA SET UserName=@UserName, UserPwd=COALESCE(@UserPwd, UserPwd), Code=@Code, Avatar=@Avatar, UserTel=@UserTel, IsRemberPwd=@IsRemberPwd, LastLoginTime=@LastLoginTime, UniqueCode=@UniqueCode, LoginName=@LoginName, Token=@Token, UserYoulunum=@UserYoulunum, DurationTime=@DurationTime, last_login_type=@last_login_type WHERE UserId=@UserId";
            return DbHelper.DbSQLite.Execute(sql, model) == 1;
        }
        public bool Del(string UserId)
        {
            return true;
        }

        /// <summary>
        /// 退出登录：清除用户保存的令牌和密码
        /// </summary>
        public void ClearUserLoginMessage(string userId = "")
        {
            // Once UserPwd is NULL here, a later Update without a password leaves it NULL, because
            // COALESCE has nothing to fall back on.
            DbHelper.DbSQLite.Execute("UPDATE DM_USER_DATA SET Token=NULL, UserPwd=NULL WHERE UserId=@userId", new { userId });
        }

        public void UpdateUserLoginDurationTime(string userId,long durationTime)
        {
            return;
        }

        public void UpdateLastWeChatBidingRemind(string userId)
        {

        }

        public bool AddColumn(string columnName, Type type)
        {
            return true;
        }

       private  bool IsExistColumn(string columnName)
        {
            return true;
        }
        #endregion

    }
}
