using System;
using CefSharp;

namespace LanleVia.Common
{
    /// <summary>
    /// 浏览器下载处理：把下载的开始与进度交给调用方
    /// </summary>
    public class DownloadHandler : IDownloadHandler
    {
        public Action<IBrowser, DownloadItem> OnBeforeDownloadFired { get; set; }

        public Action<IBrowser, DownloadItem> OnDownloadUpdatedFired { get; set; }

        public void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
        {
            OnBeforeDownloadFired?.Invoke(browser, downloadItem);
        }

        public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
        {
            OnDownloadUpdatedFired?.Invoke(browser, downloadItem);
        }
    }
}
