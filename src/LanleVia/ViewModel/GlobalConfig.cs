using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows;
using LanleVia.View;
using Newtonsoft.Json;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// 课件类型（接口的 coursewareType）
    /// </summary>
    internal static class CourseWareTypeCode
    {
        /// <summary>
        /// The interface sends these codes as strings, so compare them with string equality. "5"
        /// and "6" never come from the course catalogue.
        /// </summary>
        public const string TYPE_DOC = "1";
        public const string TYPE_VIDEO = "3";
        public const string TYPE_LIVE = "4";

        /// <summary>
        /// 代码另分的两种（视频再看、可离线看的直播）；课程目录不用这两个值
        /// </summary>
        public const string TYPE_VIDEO_AGAIN = "5";
        public const string TYPE_LIVE_OFFLINE_AVAILABLE = "6";
    }

    /// <summary>
    /// 直播开始状态（接口的 coursewareBeginState）：1 未开始，2 直播中，3 已结束
    /// </summary>
    internal static class CourseWareBeginStateCode
    {
        public const string BEGIN_YES = "2";
    }

    /// <summary>
    /// 上课助手的情况
    /// </summary>
    internal enum EnumCheckClient
    {
        HasInstallIsRunning,
        HasNotInstall,
        HasInstallNotRunning
    }

    /// <summary>
    /// 上课助手（LaunchPlayer.exe，直播上课的外部播放器，在程序目录下）
    /// </summary>
    internal class LaunchPlayerInfo
    {
        /// <summary>
        /// Read fresh on each access. BaseDirectory ends with a separator, so plain concatenation
        /// gives the full path of the player in the program folder.
        /// </summary>
        public string Path => AppDomain.CurrentDomain.BaseDirectory + "LaunchPlayer.exe";

        public bool HasInstall => File.Exists(Path);

        /// <summary>
        /// Matches by process name without ".exe", so any process named LaunchPlayer counts,
        /// wherever it was started from.
        /// </summary>
        public bool IsRunning => Process.GetProcessesByName("LaunchPlayer").Length > 0;
    }

    /// <summary>
    /// 直播：上课助手的下载地址（设置 launchPlayerUrl）
    /// </summary>
    internal class LiveDto
    {
        public LiveClient Client { get; } = new LiveClient();

        public class LiveClient
        {
            /// <summary>
            /// Read from app settings on each access. It is null when the key is absent.
            /// </summary>
            public string ClientUrl => ConfigurationManager.AppSettings["launchPlayerUrl"];
        }
    }

    /// <summary>
    /// 全局设置：当前下载的课件及其科目，上课助手
    /// </summary>
    internal partial class GlobalConfig
    {
        /// <summary>
        /// One shared instance, built when the type is first used. Every caller gets the same
        /// object.
        /// </summary>
        private static readonly GlobalConfig config = new GlobalConfig();

        public static GlobalConfig GetGlobalConfig()
        {
            return config;
        }

        public ClassCourseWareViewModel CurrentDownLoad { get; set; }

        public string CurrentSubjectName { get; set; }

        public LaunchPlayerInfo LaunchPlayerInfo { get; } = new LaunchPlayerInfo();

        /// <summary>
        /// 用上课助手上课：已安装上课助手
        /// </summary>
        public bool IsLaunchPlayer => LaunchPlayerInfo.HasInstall;

        /// <summary>
        /// Installation is checked first, so a missing exe gives HasNotInstall even while a process
        /// of that name runs.
        /// </summary>
        public EnumCheckClient LaunchPlayerCheck => !LaunchPlayerInfo.HasInstall ? EnumCheckClient.HasNotInstall : LaunchPlayerInfo.IsRunning ? EnumCheckClient.HasInstallIsRunning : EnumCheckClient.HasInstallNotRunning;

        public LiveDto LiveDto { get; } = new LiveDto();
    }

    /// <summary>
    /// 发给上课助手的指令
    /// </summary>
    internal enum Command
    {
        JoinClassRoom
    }

    /// <summary>
    /// 启动上课助手
    /// </summary>
    internal static class Service
    {
        public static void StartProcess()
        {
            // Starts a new process on every call, with no installed or running check.
            // Process.Start throws if the file does not exist.
            Process.Start(GlobalConfig.GetGlobalConfig().LaunchPlayerInfo.Path);
        }
    }

    /// <summary>
    /// 把指令交给上课助手：以指令名和 JSON 数据为参数运行它，由它转给运行中的上课助手；没有安装上课助手时指令无处可去
    /// </summary>
    internal static class ClientNetProcesser
    {
        public static void SendClientLink(Command command, object data)
        {
            var player = GlobalConfig.GetGlobalConfig().LaunchPlayerInfo;
            if (player.HasInstall)
            {
                // Arguments are the command name, then the JSON in double quotes with inner quotes
                // escaped. For example, {"id":"7"} becomes JoinClassRoom "{\"id\":\"7\"}", so the
                // JSON arrives as one argument.
                Process.Start(player.Path, command + " \"" + JsonConvert.SerializeObject(data).Replace("\"", "\\\"") + "\"");
            }
        }
    }

    /// <summary>
    /// 提示窗口：确定、取消由 DialogShowEvent 告知（PopupWindowView）
    /// </summary>
    internal class MessageWindow
    {
        private readonly string message;

        public MessageWindow(string message)
        {
            this.message = message;
        }

        public Window Owner { get; set; }

        public string Title { get; set; } = "温馨提示";

        public event Action<object, System.Windows.Forms.DialogResult> DialogShowEvent;

        /// <summary>
        /// 取消（及标题栏关闭）关闭窗口；确定只隐藏窗口而不运行确定的动作，故窗口未关闭而对话结束即为确定
        /// </summary>
        public bool? ShowDialog()
        {
            bool closed = false;
            var popup = new PopupWindowView(message, () => DialogShowEvent?.Invoke(this, System.Windows.Forms.DialogResult.Cancel), () => DialogShowEvent?.Invoke(this, System.Windows.Forms.DialogResult.OK), Title);
            // Cancel and the title-bar close raise Closed, but hiding does not. This flag tells
            // the two apart once ShowDialog returns.
            popup.Closed += (s, e) => closed = true;
            popup.Owner = Owner;
            bool? result = popup.ShowDialog();
            if (!closed)
            {
                // This is the only place OK is raised, because the popup's OK only hides it.
                DialogShowEvent?.Invoke(this, System.Windows.Forms.DialogResult.OK);
            }
            return result;
        }
    }
}
