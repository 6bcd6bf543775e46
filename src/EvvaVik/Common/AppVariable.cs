using ClientCommon.Model;
using System.Configuration;

namespace EvvaVik.Common
{
    public static class AppVariable
    {
        /// <summary>
        /// 客户端配置：摄像头图像的上传地址、上传间隔（秒）、直播页面可打开的域名（取自配置文件）
        /// </summary>
        public static ConfigerModel configerModel = new ConfigerModel
        {
            LiveCameraUploadOSSUrl = ConfigurationManager.AppSettings["liveCameraUploadUrl"],
            LiveCameraUpLoadDuration = int.Parse(ConfigurationManager.AppSettings["liveCameraUploadSeconds"]),
            DomainList = ConfigurationManager.AppSettings["liveDomainList"].Split(',')
        };
    }
}
