/*
 * Describes one offline login entry: who logged in (UserId, UserName, UserYoulunum), when
 * (LoginTime), under which Version and OSName, a Guid LogId, and a PushSuccessState flag. Because
 * the class is partial, other declarations of the same type in the assembly can add members to it.
 * The properties only store values; nothing here generates the LogId or changes the flag.
 */
using System;

namespace ClientCommon.Model
{
    /// <summary>
    /// 离线登录模型类
    /// </summary>
    public partial class UserOffLineLoginLogModel
    {
        private string _UserId;
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private string _UserName;
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        private DateTime _LoginTime;
        /// <summary>
        /// 登录时间
        /// </summary>
        public DateTime LoginTime
        {
            get { return _LoginTime; }
            set { _LoginTime = value; }
        }

        private string _UserYoulunum;
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserYoulunum
        {
            get { return _UserYoulunum; }
            set { _UserYoulunum = value; }
        }

        /// <summary>
        /// LogId is Guid.Empty until a caller assigns one, because the class never creates it.
        /// </summary>
        private Guid _LogId;
        /// <summary>
        /// 离线记录Id
        /// </summary>
        public Guid LogId
        {
            get { return _LogId; }
            set { _LogId = value; }
        }

        /// <summary>
        /// The explicit false matches the bool default, so a new entry counts as not yet pushed
        /// until a caller sets this to true.
        /// </summary>
        private bool _PushSuccessState = false;
        /// <summary>
        /// 推送成功状态
        /// </summary>
        public bool PushSuccessState
        {
            get { return _PushSuccessState; }
            set { _PushSuccessState = value; }
        }


        private string _Version;
        /// <summary>
        /// 保持步调一致版本号
        /// </summary>
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        private string _OSName;
        /// <summary>
        /// 系统名称
        /// </summary>
        public string OSName
        {
            get { return _OSName; }
            set { _OSName = value; }
        }
    }
}
