using ClientCommon.Log;

namespace LanleVia.Common
{
    /// <summary>
    /// 系统浏览器
    /// </summary>
    public static class BrowserTools
    {
        /// <summary>
        /// 在系统浏览器中打开链接
        /// </summary>
        public static void OpenLink(string url)
        {
            Logger.Info("打开链接 {}", url);
            FormCommon.LinkUrl(url);
        }
    }
}
