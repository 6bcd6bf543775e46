using Common.Model;
using System.Configuration;

namespace ClientCommon.Model
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class GlobalVariable
    {
        /// <summary>
        /// 当前登录用户（id、token）
        /// </summary>
        public static UserDataModel CurrentUser { get; set; }
    }

    /// <summary>
    /// 运行方式
    /// </summary>
    public enum RunType
    {
        Client,
        Live
    }

    /// <summary>
    /// 常量
    /// </summary>
    public static class ConstDefine
    {
        /// <summary>
        /// 登录密码的加密密钥（App.config 的 aesKey，服务端持有同一密钥）
        /// </summary>
        public static string AESKey => ConfigurationManager.AppSettings["aesKey"];

        /// <summary>
        /// 终端类型
        /// </summary>
        public const string terminalType = "PC";

        public static RunType RunType { get; set; } = RunType.Client;
    }
}
