using System;

namespace ClientCommon.Model
{
    /// <summary>
    /// 接口返回的错误码
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// The constructor is private, so the only instances are the static fields below. They can
        /// be compared by reference or by Code.
        /// </summary>
        private ErrorCode(int code, string msg)
        {
            Code = code;
            Msg = msg;
        }

        public int Code { get; }

        public string Msg { get; }

        /// <summary>
        /// 登录令牌失效
        /// </summary>
        public static readonly ErrorCode GLOBAL_ERROR_TOKEN_EXPIRED = new ErrorCode(10001, "登录已失效，请重新登录");

        /// <summary>
        /// 账号已在其他地方登录
        /// </summary>
        public static readonly ErrorCode GLOBAL_ERROR_USERLOGIN_SITEPARAM_IDENTICAL = new ErrorCode(10002, "您的账号已在其他地方登录");

        /// <summary>
        /// 当前终端不支持
        /// </summary>
        public static readonly ErrorCode GLOBAL_ERROR_COACH_NOT_SUPPORT = new ErrorCode(10003, "当前终端不支持学习，请使用其他终端");

        /// <summary>
        /// 账号已绑定其他设备
        /// </summary>
        public static readonly ErrorCode GLOBAL_ERROR_HARDWARE_ID_IDENTICAL = new ErrorCode(10004, "您的账号已绑定其他设备");
    }

    /// <summary>
    /// 业务异常：消息给用户看
    /// </summary>
    public class BusinessException : Exception
    {
        public BusinessException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// 异常级别
    /// </summary>
    public enum ExceptionLevel
    {
        /// <summary>
        /// Only ERROR exists, so every SocketExceptionEx carries that level.
        /// </summary>
        ERROR
    }

    /// <summary>
    /// 与服务端连接的异常
    /// </summary>
    public class SocketExceptionEx : Exception
    {
        /// <summary>
        /// The message is the only text carried to the handler. Level is fixed at construction.
        /// </summary>
        public SocketExceptionEx(string message, ExceptionLevel level) : base(message)
        {
            Level = level;
        }

        public ExceptionLevel Level { get; }
    }
}
