/*
 * Opens the given address through BrowserTools, with a fixed client marker query appended to it.
 */
using CefSharp;
using LanleVia.Common;

namespace LanleVia
{
    /// <summary>
    /// 提示窗口脚本交互类
    /// </summary>
    public class JsTipEvent
    {
        /// <summary>
        /// 打开链接
        /// </summary>
        public void OpenLink(string url)
        {
            BrowserTools.OpenLink(url + "?reffer=client");
        }
    }
}
