using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Common.Model
{
    /// <summary>
    /// 用户登录模型
    /// </summary>
    [Serializable]
    public class UserDataModel
    {
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 用户密码
        /// </summary>
        public string UserPwd { get; set; }
        /// <summary>
        /// 部门编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 用户头像
        /// </summary>
        public string Avatar { get; set; }
        /// <summary>
        /// 用户手机号
        /// </summary>
        public string UserTel { get; set; }
        /// <summary>
        /// 保存密码
        /// </summary>
        public bool IsRemberPwd { get; set; } = true;
        /// <summary>
        /// 最后登录时间
        /// </summary>
        public DateTime LastLoginTime { get; set; }

        /// <summary>
        /// 唯一编码，防止本地同登录项目文件冲突
        /// </summary>
        public string UniqueCode { get; set; }
        /// <summary>
        /// 用于本地缓存key
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 微信扫码关联 token 【注：表示当前操作用户】
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 用户优论号
        /// </summary>
        public string UserYoulunum { get; set; }
        /// <summary>
        /// 每天对多、充电桩免费分钟数
        /// </summary>
        public long DurationTime { get; set; }
        /// <summary>
        /// 最后一次微信绑定时间
        /// </summary>
        public DateTime LastWeChatBidingRemind { get; set; }

        /// <summary>
        /// 登录账号（同 UserName）
        /// </summary>
        [JsonIgnore]
        public string username { get => UserName; set => UserName = value; }

        /// <summary>
        /// 手机号（同 UserTel）
        /// </summary>
        internal string mobile => UserTel;

        /// <summary>
        /// 令牌（同 Token）
        /// </summary>
        [JsonIgnore]
        public string token { get => Token; set => Token = value; }

        /// <summary>
        /// 保存的密码（同 UserPwd）
        /// </summary>
        [JsonIgnore]
        public string savepassword { get => UserPwd; set => UserPwd = value; }

        /// <summary>
        /// 用户Id（同 UserId）
        /// </summary>
        [JsonIgnore]
        public string id { get => UserId; set => UserId = value; }

        /// <summary>
        /// 登录时输入的账号（同 LoginName）
        /// </summary>
        [JsonIgnore]
        public string login_username { get => LoginName; set => LoginName = value; }

        /// <summary>
        /// 最后登录时间（同 LastLoginTime）
        /// </summary>
        [JsonIgnore]
        public DateTime last_login { get => LastLoginTime; set => LastLoginTime = value; }

        /// <summary>
        /// 最后登录方式：1 手机号密码 2 短信验证码 3 微信
        /// </summary>
        public int last_login_type { get; set; }

        /// <summary>
        /// 登录接口返回的用户
        /// </summary>
        public LanleVia.LoginUser LoginUser { get; set; }

        /// <summary>
        /// 令牌（同 Token）、姓名（同 UserName）、用户编号（同 UserId）
        /// </summary>
        [JsonIgnore]
        public string LoginToken { get => Token; set => Token = value; }
        [JsonIgnore]
        public string Name { get => UserName; set => UserName = value; }
        [JsonIgnore]
        public string UserCode { get => UserId; set => UserId = value; }

        /// <summary>
        /// 正在学习的班级、项目、科目
        /// </summary>
        [JsonIgnore]
        public string ClassCode { get; set; }
        [JsonIgnore]
        public string ProjectCode { get; set; }
        [JsonIgnore]
        public string SubjectName { get; set; }
    }
    /// <summary>
    /// API 请求
    /// </summary>
    public class UserDataResult: UserDataModel
    {
        /// <summary>
        /// 接口返回数据
        /// </summary>
        public UserDataModel Data { get; set; }
        /// <summary>
        /// 请求接口之后，返回的信息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public int StatusCode { get; set; }
    }

    /// <summary>
    /// Pairs a user id with the machines registered to that user; nothing here keeps MachineCount
    /// equal to the number of MachineSign entries, so code that relies on either must not assume
    /// they agree.
    /// </summary>
    public class UserMachineExtend {
        /// <summary>
        /// Id
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// Uselog中的列
        /// </summary>
        public int MachineCount { get; set; }
        /// <summary>
        /// Starts out null rather than empty, so callers must check for null before counting or
        /// adding a machine signature.
        /// </summary>
        public List<string> MachineSign { get; set; }
    }
}
