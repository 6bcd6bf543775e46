using System;
using System.IO;

namespace EvvaVik.Common
{
    public static class FileFactory
    {
        /// <summary>
        /// 上传的摄像头图像所在文件夹
        /// </summary>
        public static string imageFilePath = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveImage")).FullName;

        /// <summary>
        /// 直播标记文件（livePlayCancel.txt）所在文件夹
        /// </summary>
        public static string livePlayFilePath = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LivePlay")).FullName;
    }

    public static class LocalService
    {
        /// <summary>
        /// 客户端配置文件
        /// </summary>
        public static string Filepath_Configer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configer.json");
    }

    /// <summary>
    /// 退出直播的标记
    /// </summary>
    public class LivePlayCancelDto
    {
        public string classindex { get; set; }

        public string cid { get; set; }

        public int isStartCamera { get; set; }
    }
}
