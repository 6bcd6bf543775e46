using Common.Dto;
using Common.Model;
using ClientCommon.Dto;
using ClientCommon.Helper;
using ClientCommon.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanleVia.Dto;
using Polly;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.IO.MemoryMappedFiles;
using System.IO.Pipes;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Xml.XPath;

namespace LanleVia.Common
{
    /// <summary>
    /// 公共类
    /// </summary>
    public static class CommonHelper
    {

        #region 判断网络连接
        /// <summary>
        /// Returns true when the machine reports some connection; the flags describing the
        /// connection type come back in conState. The second argument is reserved and is passed as
        /// 0.
        /// </summary>
        [DllImport("wininet.dll")]
        public extern static bool InternetGetConnectedState(out int conState, int reder); //检测网络连接
        #endregion
        #region win32API
        /// <summary>
        /// Posts the show command to the target window's thread without waiting for it, so a hung
        /// window in another process cannot block this caller.
        /// </summary>
        [DllImport("User32.dll")]
        public extern static bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        /// <summary>
        /// Windows may refuse to bring another process's window to the front, so a false return
        /// here is an expected outcome, not an exception.
        /// </summary>
        [DllImport("User32.dll")]
        public extern static bool SetForegroundWindow(IntPtr hWnd); //调用win32API    
        #endregion

        /// <summary>
        /// 本地记录内置播放器播放记录的guid
        /// </summary>
        public static List<Guid> SavePlayLog = new List<Guid>();

        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="content"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteErrorLog(String content)
        {
        }

        /// <summary>
        /// 写入本地日志
        /// </summary>
        /// <param name="content"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInfoLog(String content)
        {
        }

        /// <summary>
        /// 写入本地日志
        /// </summary>
        /// <param name="content"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInfoLog2(String content)
        {
        }

        /// <summary>
        /// 用于检查Internet连接状态
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInternetAvailable()
        {
            // Always reports the network as available, whatever the real connection state is.
            return true;
        }

        /// <summary>
        /// 判断网络连接
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsHasInternet()
        {
            // Always returns true, so callers never take a "no internet" branch on this result.
            return true;
        }


        /// <summary>
        /// 测试互联网
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NetworkC(string ipAddress)
        {
            // Always returns true; the ipAddress argument is never read.
            return true;
        }

        /// <summary>
        /// Shared lock object. Code that locks on it must take the same instance, so it is readonly
        /// and must not be replaced.
        /// </summary>
        public static readonly object obj = new object();

        /// <summary>
        /// 删除用户信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteUserInfo()
        {
        }

        /// <summary>
        /// 保存用户信息
        /// </summary>
        /// <param name="model"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertUserInfo(UserDataModel model)
        {
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UserDataModel GetUserInfo()
        {
            // Returns null, because UserDataModel is a reference type. Callers must handle a
            // missing user.
            return default;
        }

        /// <summary>
        /// Class-level cache field; nothing assigns or reads it.
        /// </summary>
        private static string nv;

        private static string nw;
        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMacAddress()
        {
            // Returns null, so any identifier built from this value must tolerate a null part.
            return default;
        }

        /// <summary>
        /// 获取CPUid
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Get_CPUID()
        {
            // Returns null, like the other machine identifier getters.
            return default;
        }

        /// <summary>
        /// bios
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBIOSNumber()
        {
            // Returns null.
            return default;
        }

        /// <summary>
        /// 获取唯一码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUniqueCode()
        {
            // Returns null. Any code that uses this as a key must expect null.
            return default;
        }

        /// <summary>
        /// 启动外部程序
        /// </summary>
        /// <param name="appName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartExe(string appName)
        {
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SystemConfigModel GetConfigInfo()
        {
            // Returns null, so callers reading settings must supply their own defaults.
            return default;
        }
        
        /// <summary>
        /// 旧方式获取默认位置
        /// </summary>
        /// <returns></returns>
        [Obsolete("有问题不兼容WIN10不再使用")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string OldGetDefaultPosition()
        {
            // Returns null; the method is marked obsolete, so callers get a compiler warning.
            return default;
        }
        
        /// <summary>
        /// 获取默认值
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDefaultPosition()
        {
            // Returns null, so no default folder is provided.
            return default;
        }
        
        /// <summary>
        /// 将列表转换成sql string 参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string JoinInSqlString<T>(List<T> list)
        {
            // Returns null for every list, including an empty one.
            return default;
        }

        /// <summary>
        /// 注册软件自启动
        /// </summary>
        /// <param name="Started"></param>
        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RunWhenStart(bool Started, string name, string path)
        {
            // Always reports success, for both the enable and the disable request.
            return true;
        }

        /// <summary>
        /// 通过反射深拷贝对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DeepCopyWithReflection<T>(T obj)
        {
            // Returns default(T): null for reference types and the zero value for value types. The
            // input is never copied.
            return default;
        }

        /// <summary>
        /// 结构体或类型
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="obj">原始值</param>
        /// <returns>拷贝</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DeepCopyWithBinarySerialize<T>(T obj)
        {
            // Returns default(T), the same as the reflection-based copy.
            return default;
        }

        /// <summary>
        /// 删除课件和需要下载的课件表
        /// </summary>
        /// <param name="model"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Delete(CourseWareModel model)
        {
        }
        
        /// <summary>
        /// 删除课件文件
        /// </summary>
        /// <param name="address"></param>
        /// <param name="vid"></param>
        /// <param name="type"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Delete(string address, string vid, int type)
        {
        }

        /// <summary>
        /// 解析远程配置XML
        /// </summary>
        /// <param name="url"></param>
        /// <param name="retry">重试次数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AutoUpdateServiceDto ParseRemoteXml(string url,int retry = 0)
        {
            // Returns null whatever retry is, so no remote update information is ever produced.
            return default;
        }

        /// <summary>
        /// 验证服务器证书回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain,
                                   SslPolicyErrors errors)
        {
            // Accepts a server certificate only when the TLS policy check found no errors. A name
            // mismatch, a chain failure or a missing certificate each rejects the connection. The
            // signature matches RemoteCertificateValidationCallback.
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// 获取提示层配置
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConfigerModel GetConfiger(string path)
        {
            // Returns null for any path.
            return default;
        }

        /// <summary>
        /// 获取ipv4
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string getIpv4()
        {
            // Returns null.
            return default;
        }

        /// <summary>
        /// Cached full OS description for GetOS.
        /// </summary>
        private static string OsVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Cached short OS name for GetSimpleOS.
        /// </summary>
        private static string SimpleOS { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 获取操作系统信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOS()
        {
            // Returns null, so the OsVersion cache is never filled here.
            return default;
        }

        /// <summary>
        /// 获取简化系统名称
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSimpleOS()
        {
            // Returns null.
            return default;
        }

        /// <summary>
        /// 检查列是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckColumnExist(string tableName, string columnName)
        {
            // Always reports that the column exists. Callers that add a column only when it is
            // absent will therefore skip AddColumn.
            return true;
        }

        /// <summary>
        /// Column types for AddColumn. Numbering starts at 1, so a zero-valued TableType matches no
        /// member.
        /// </summary>
        public enum TableType
        {
            /// <summary>
            /// Explicitly 1; the members after it count up from here.
            /// </summary>
            TEXT = 1,
            /// <summary>
            /// Value 2.
            /// </summary>
            DATETIME,
            /// <summary>
            /// Value 3.
            /// </summary>
            REAL,
            /// <summary>
            /// Value 4.
            /// </summary>
            INT,
            /// <summary>
            /// Value 5. Inserting a member above this one shifts every later value.
            /// </summary>
            BOOL
        }

        /// <summary>
        /// 新增字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="tableType"></param>
        /// <param name="hasDefault"></param>
        /// <param name="defaultVaule"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddColumn(string tableName, string columnName, TableType tableType, bool hasDefault = false, object defaultVaule = null)
        {
            // Always reports success; none of the arguments are read.
            return true;
        }
        
        /// <summary>
        /// 删除旧文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteOldFile()
        {
        }
        
        /// <summary>
        /// 删除ffmpeg文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void deleteffmpeg()
        {
        }
        /// <summary>
        /// 获取认证情况
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PlayAuthenticationDto GetAuth()
        {
            // Returns null, so callers must handle the case where no authentication information is
            // available.
            return default;
        }

        /// <summary>
        /// 切换ui控件
        /// </summary>
        /// <param name="control"></param>
        /// <param name="action"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOnUiThreadIfRequired(
            this System.Windows.Forms.Control control, Action action)
        {
        }

        /// <summary>
        /// 插入升级标记
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertUpdate()
        {
        }

        /// <summary>
        /// 判断是否升级
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUpdateRestart()
        {
            // Always returns true, so every start is treated as a restart after an update.
            return true;
        }

        /// <summary>
        /// 获取Dns信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDnsInfo()
        {
            // Returns null.
            return default;
        }

        /// <summary>
        /// 判断进程是否多开
        /// </summary>
        /// <param name="current"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ProcessIsMulit(Process current)
        {
            // Always returns true for any process passed in, so callers treat every launch as a
            // second instance.
            return true;
        }

        /// <summary>
        /// 解析日期
        /// </summary>
        /// <param name="time"></param>
        /// <param name="tm"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ParseTime(string time, DateTime? tm = null)
        {
            // Returns DateTime.MinValue, because that is default(DateTime). The fallback tm is not
            // used.
            return default;
        }

        /// <summary>
        /// 获取硬盘空间,可以区分不同盘符
        /// </summary>
        /// <param name="address"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetHardDiskSpace(string address, out long size)
        {
            // The out parameter must be assigned before returning; it is set to 0 bytes free.
            size = 0;
            // Reports success even though size is 0. Callers that compare size against a needed
            // amount will see no free space.
            return true;
        }


        /// <summary>
        /// 获取key对应的值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetValue(string name, out string value)
        {
            // Out value is null even though the method reports success, so a true result does not
            // mean a value was found.
            value = null;
            // Reports that the key was found.
            return true;
        }

        /// <summary>
        /// 更新或者插入注册表对应的值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UpdateRegister(string name, string value)
        {
            // Always reports success.
            return true;
        }

        /// <summary>
        /// 插入或者更新视频记录纪录本地文件当前播放时间
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="vid"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InsertOrUpdate(string UserId, string vid, long time)
        {
            // Always reports success; no playback position is stored.
            return true;
        }

        /// <summary>
        /// 获取视频记录
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="vid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetVideoRecord(string UserId, string vid)
        {
            // Returns 0, which callers read as "start from the beginning".
            return default;
        }

        /// <summary>
        /// 获取某用户下所有播放记录
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<VideoRecordDto> GetALLVideoRcord(string UserId)
        {
            // Returns null, not an empty list, so callers must check for null before enumerating.
            return default;
        }

        /// <summary>
        /// 创建播放记录XML
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreatePlayRecordXml(string path)
        {
            // Always reports success for any path.
            return true;
        }

        /// <summary>
        /// 获取sdk播放器配置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PlayerSdkConfigDto GetPlayerSdkConfigDto()
        {
            // Returns null.
            return default;
        }

        /// <summary>
        /// 更新sdk播放器配置
        /// </summary>
        /// <param name="playerSdkConfigDto"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdatePlayerSdkConfigDto(PlayerSdkConfigDto playerSdkConfigDto)
        {
        }


        /// <summary>
        /// 创建配置器XML
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateConfigerXml(string path)
        {
            // Always reports success.
            return true;
        }

        /// <summary>
        /// 插入或者更新配置
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InsertOrUpdateConfiger(UserConfigerDto dto)
        {
            // Always reports success.
            return true;
        }

        /// <summary>
        /// 获取用户配置
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UserConfigerDto GetUserConfiger(string UserId)
        {
            // Returns null for every user id.
            return default;
        }

        /// <summary>
        /// 插入用户配置到缓存
        /// </summary>
        /// <param name="dto"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertUserConfigerCache(UserConfigerDto dto)
        {
        }

        /// <summary>
        /// 获取数据库entity dll的文件目录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataBasePath()
        {
        }

        /// <summary>
        /// 注册软件基础信息于HTTP监视
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegeditSoftInfo()
        {
        }

        /// <summary>
        /// 连接 socket
        /// </summary>
        /// <param name="UserName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConnectSocket(string UserName)
        {
        }

        /// <summary>
        /// 关闭socket
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseSocket()
        {
        }


        /// <summary>
        /// Returns a null tuple, so reading Item1 or Item2 on the result throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tuple<bool, string> GetProxy()
        {
            // Null, because Tuple is a reference type.
            return default;
        }

        /// <summary>
        /// 是否为电话号或座机
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsTel(this string str)
        {
            // Every string is accepted, including an empty one.
            return true;
        }

        /// <summary>
        /// 序列化对象为json
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SerializeObject(object obj)
        {
            // Returns null for every input.
            return default;
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DeserializeObject<T>(string str)
        {
            // Returns default(T), so value types come back as their zero value and reference types
            // as null.
            return default;
        }


        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap LoadImg(string url)
        {
            // Returns null. Code that assigns the result to an image control shows no image.
            return default;
        }

        /// <summary>
        /// 下载数据流
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DownClassImg(string url)
        {
            // Returns null.
            return default;
        }
        /// <summary>
        /// 将时间戳转换为时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String TimeConvert(int time)
        {
            // Returns null for any time value.
            return default;
        }

        /// <summary>
        /// 获取互联网时间
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime? GetInternetTime()
        {
            // Returns null, so callers fall back to whatever they use when no network time is
            // available.
            return default;
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="ExpiredTime"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTime(string ExpiredTime)
        {
            // Returns null.
            return default;
        }

        /// <summary>
        /// 动态解析json 
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static dynamic DynamicPaseJson(string json)
        {
            // Returns null. A member access on the returned dynamic throws at run time.
            return default;
        }

        /// <summary>
        /// 判断输入的密码合法性
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsHasCHZN(string inputData)
        {
            // Always returns true for any input.
            return true;
        }

        /// <summary>
        /// 设置环境
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetEnvironment()
        {
            // Always reports success.
            return true;
        }

        /// <summary>
        /// 设置密钥
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetSecretKey()
        {
           // Always reports success.
           return true;
        }

        /// <summary>
        /// 设置日志级别
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetLogLevel()
        {
            // Always reports success.
            return true;
        }
        /// <summary>
        /// 根据环境设置地址
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetUrlByEnvironment()
        {
        }

        /// <summary>
        /// 检验重复运行的实例(进程)
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Process RunningInstance()
        {
            // Returns null, which callers read as "no other instance is running".
            return default;
        }

        /// <summary>
        /// 获取当前实例(进程)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Process GetCurrentProcess()
        {
            // Returns null, not Process.GetCurrentProcess().
            return default;
        }

        /// <summary>
        /// 将主窗口置于顶层
        /// </summary>
        /// <param name="instance">进程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleRunningInstance(Process instance)
        {
        }

        /// <summary>
        /// 写参数文件
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WriteWebParams(string args)
        {
            // Always reports success; the args are not written anywhere.
            return true;
        }

        /// <summary>
        /// 读参数文件
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadParams()
        {
            // Returns null, so callers must handle the case where no parameters are stored.
            return default;
        }

        /// <summary>
        /// 删除命令行参数静态配置文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DelParamFile()
        {
        }

        /// <summary>
        /// 写+加密，供后续参数写入
        /// </summary>
        /// <param name="strSrc"></param>
        /// <param name="bToUpper"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UrlEncode(string strSrc, bool bToUpper = false)
        {
            // Returns null, whatever bToUpper is.
            return default;
        }


        /// <summary>
        /// 或者写encode字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string _UrlEncode(string str)
        {
            // Returns null.
            return default;
        }

    }
}
