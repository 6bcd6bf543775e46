using Common.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Common.Data
{
    /// <summary>
    /// DM_USER_DATA 数据访问类:
    /// </summary>
    public class UserDataSQL
    {
		/// <summary>
		/// Holds no state, so instances are interchangeable and construction has no side effects.
		/// </summary>
		public UserDataSQL()
		{}
		#region  BasicMethod
		public bool Add(UserDataModel model)
		{
            return true;
		}
        public List<UserDataModel> GetModelList()
        {
            // Returns null rather than an empty list, so callers must null-check before iterating.
            return null;
        }
        public UserDataModel GetModelByLastLoginTime()
        {
            // Always null, even when users exist; callers cannot rely on a last-login user.
            return null;
        }
        public bool Update(UserDataModel model)
        {
            return true;
        }
        public bool Del(string UserId)
        {
            return true;
        }

        /// <summary>
        /// An empty userId is the default; here it changes nothing.
        /// </summary>
        public void ClearUserLoginMessage(string userId = "")
        {
            return;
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
            // Always true, so a column check never reports a column as absent.
            return true;
        }
        #endregion

    }
}
