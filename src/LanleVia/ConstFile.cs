/*
 * Holds process-wide settings as plain static fields with no locking: the environment, key and
 * log-level choices, service addresses, cache and expiry constants, user-facing message text,
 * playback flags and the shared socket. Every thread that reads or writes one of these fields sees
 * the same single copy. Fields without an initializer start as null, zero or false. The static
 * initializer also decrypts a value to build the database path, so an exception there surfaces as
 * a TypeInitializationException on first use of any ConstFile member.
 */
using System;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using LanleVia.Common;
using LanleVia.JYMath;

namespace LanleVia
{
    public class ConstFile
    {
        /// <summary>
        /// 软件运行环境
        /// </summary>
        public static ClientCommon.Model.SoftEnvironment softEnvironment = ClientCommon.Model.SoftEnvironment.Production;

        /// <summary>
        /// 选择key
        /// </summary>
        public static ClientCommon.Model.SecretKeyEnum SecretKey = ClientCommon.Model.SecretKeyEnum.Default;

        /// <summary>
        /// 日志级别
        /// </summary>
        public static ClientCommon.Model.LogLevelEnum logLevel = ClientCommon.Model.LogLevelEnum.Default;

        /// <summary>
        /// Starts null, so any code that reads it must allow for null until a model has been
        /// assigned.
        /// </summary>
        public static ClientCommon.Model.ConfigerModel configerModel = null;

        public static bool webview2DevToolsEnable = false;

        public static string ClientUrl;
        public static string RemoteUrl;
        public static string UpdateFileUrlPre;
        /// <summary>
        /// Starts as an empty string, whereas ClientUrl, RemoteUrl and UpdateFileUrlPre start null.
        /// </summary>
        public static string PreFileUrl = "";


        // HOST
        public static string TiKu, LessonsRecord,
            ForgetPwd, UserResigter, DomainUrl, ChangePassword, AgreeUrl;

        #region const
        public const string SuccessResult = "000000";//成功

        public const string TEMPFOLDERNAME = "TempFolder";
        public const string CONFIGFILEKEY = "config_";
        public const string FILENAME = "Client.config";
        public const string ROOLBACKFILE = "LanleVia.exe";
        public const string StartUp = "StartUp.exe";

        public const string MESSAGETITLE = "更新程序";
        public const string APPLYTHEUPDATE = "程序需要重启,请点击确定后重启！";

        public const string NOTNETWORK = "网络不通程序更新失败,将直接进入主界面,待下次更新！";

        public static string TookenName;
        public static string RegisterProtocolUrl;
        public static string RsaPublicKey;
        public static string UserCacheKey;
        public static string ConfigCacheKey;
        public const int ExpireDay = 7;
        /// <summary>
        /// 43200 is exactly 60 times CacheTime2 (720).
        /// </summary>
        public const int CacheTime = 43200;
        public const int CacheTime2 = 720;
        public static string ElseLogin;
        public const bool IsDelFile = true;

        public static string DefaultProjectId = "";

        public static bool isHide = false;

        #region 消息框提示内容
        public const string NoInternetTip = "暂无网络,请检查网络是否正常";
        public const string VidErrorTip = "视频暂无法播放,请联系客服";
        public const string DropLineTip = "当前登录已经失效，请重新登录";
        public const string InternetRestore = "网络恢复正常,请重新登录!";
        public const string WeakPassword = "当前密码复杂度过低，为了您的账号安全，请尽快修改密码";
        #endregion

        public static string userId_Test, secretkey_Test, readToken_Test;
        /// <summary>
        /// There are two parallel sets of three fields, the _Test set and the unsuffixed set;
        /// nothing in this class chooses between them.
        /// </summary>
        public static string userId, secretkey, readToken;
        #endregion

        public const string InternetTimeUrl = "time.nist.gov";

        public const int ErrorTime = 30;

        public static string SqlitePwd;

        public static int PaperStatus = 1;
        public static int PaperCurTime = 0;

        /// <summary>
        /// Auto-property with no initializer, so it defaults to TimeSpan.Zero.
        /// </summary>
        public static TimeSpan curpostion
        {
            get;
            set;
        }

        public static bool isIngPlay = false;
        public static double speedRatio = 1;
        private static TimeSpan start = TimeSpan.FromSeconds(0);

        private static bool canNotifyInternetRestore = false;

        public static bool isCanRemoveLoading { get; set; } = true;

        public static bool isClickPlay = false;

        public static bool isCloseMain = false;
        #region
        /// <summary>
        /// Computed once, during static initialization, by appending "\\SqliteDb" to the decrypted
        /// result; for example, a decrypted "D:\\Data" becomes "D:\\Data\\SqliteDb". Later changes
        /// to the inputs of the decryption do not update this field.
        /// </summary>
        public static string dataBasePath = JYAES.Decrypt(SoftEnvironment.DecryptKeyCode()) + "\\SqliteDb";

        public static bool firstLoadMain = false;

        public static string OS { get; set; }

        public static string webDownStr = "";
        #endregion

        #region

        public static string token = "";
        public static string Version = "";

        private static string DataStr = "";
        #endregion

        /// <summary>
        /// 系统配置
        /// </summary>
        public static global::Common.Model.SystemConfigModel Configer = new global::Common.Model.SystemConfigModel();

        private static SocketClient socket = null;
        public static bool IsCheckingComputer = false;
        /// <summary>
        /// Plain pass-through to the private socket field with no checks, so it returns null until
        /// a SocketClient has been assigned.
        /// </summary>
        public static SocketClient Socket
        {
            get { return socket; }
            set { socket = value; }
        }
        public static ClientCommon.ComputerHardware.ComputerInfo ComputerInfo;

        public static bool AppRestart = false;
    }
}
