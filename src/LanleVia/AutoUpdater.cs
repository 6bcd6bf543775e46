/*
 * Checks the server for a newer client version and downloads the files it lists into the
 * application's base directory. Update first calls DirFileHelper.DeleteDir on that directory. It
 * then posts the current version id and org id to the check endpoint, and for each returned URL
 * sends a HEAD request to learn the file size. The list is filtered by
 * CommonUnitity.GetNeedReallyDownloadFile, and the remaining entries go to StartDownload, which
 * fetches them one at a time and reports progress through OnProgressChanged. bNeedRestart is set
 * only after downloads run, so it stays false when the check fails or nothing needs fetching.
 */
using ClientCommon;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;

namespace LanleVia
{
    public class AutoUpdater : IAutoUpdater
    {
        /// <summary>
        /// Reset to false at the start of every Update and set true only once the download loop has
        /// finished.
        /// </summary>
        bool bNeedRestart;
        /// <summary>
        /// Holds the filtered download list. StartDownload removes entries from this same list, so
        /// it is empty once downloading completes.
        /// </summary>
        private List<DownloadFileInfo> downloadFileListTemp;
        /// <summary>
        /// Overwritten by each downloader's Start result, so after the loop it holds the last
        /// file's value.
        /// </summary>
        private string newfilepath;

        public void Update()
        {
            SM.Instance.appControlService.UpdateText("正在删除遗留文件");
            bNeedRestart = false;
            DirFileHelper.DeleteDir(CommonUnitity.SystemBinUrl);

            SM.Instance.appControlService.UpdateText("正在检查更新");

            var requestJson = GetRequestJson("{\"versionId\":\"" + SM.Instance.appSettingService.ClientVersionId + "\",\"orgId\":\"" + SM.Instance.appSettingService.OrgId + "\"}");
            var checkre = HttpHelper.CommandPostJson(SM.Instance.appSettingService.ServerUrl + "/client/checkclientversion", requestJson);
            var checkResultData = JsonHelper.ParseObject<CheckUpdateResult<VersionCheckAppResult>>(checkre);
            SM.Instance.appControlService.UpdateText(checkResultData.message);

            // Both a success flag and non-null data are required. Otherwise no file is probed or
            // downloaded.
            if (checkResultData.success == true && checkResultData.data != null)
            {
                var files = new List<DownloadFileInfo>();

                foreach (var item in checkResultData.data.urllist)
                {
                    var req = WebRequest.Create(item);
                    req.Method = "HEAD"; //获取文件头请求 注意是只获取web大小
                    req.Credentials = new System.Net.NetworkCredential(SM.Instance.appSettingService.UpdateUser, SM.Instance.appSettingService.UpdatePwd);//我的调用https下载文件长度一直为1（getresponse也不行 不用身份验证可以） 改为传递身份验证
                    var res = req.GetResponse();
                    // Name and type are split from the URL itself. For example, ".../app.dll"
                    // gives FileName "app" and FileType "dll".
                    files.Add(new DownloadFileInfo()
                    {
                        url = item,
                        size = res.ContentLength,
                        file = new FileItem()
                        {
                            FileName = Path.GetFileNameWithoutExtension(item),
                            FileType = Path.GetExtension(item).TrimStart('.')
                        },
                        path = CommonUnitity.SystemBinUrl
                    });
                    // Closes the response before the next URL is probed, so each HEAD request
                    // releases its connection.
                    res.Close();
                }
                downloadFileListTemp = CommonUnitity.GetNeedReallyDownloadFile(files, false);
                if (downloadFileListTemp.Count() > 0)
                {
                    MoveFolderToOld(@"./bin2/", "./backup");

                    SM.Instance.appControlService.UpdateText(downloadFileListTemp.Count > 1 ? "正在更新文件更新文件" : "正在更新文件更新文件.....");
                    // The tip text differs only by whether more than one file is queued.
                    StartDownload(downloadFileListTemp, downloadFileListTemp.Count > 1 ? "正在更新文件" : "正在更新文件.....");
                    bNeedRestart = true;

                }
            }
        }

        public void RollBack()
        {
        }

        void MoveFolderToOld(string oldPath, string newPath)
        {
        }

        private void StartDownload(List<DownloadFileInfo> downloadList, string tip)
        {
            // Consumes the list from its front until it is empty. Each Start call returns before
            // the item is removed, so files are fetched in list order.
            while (downloadList.Count > 0)
            {
                var item = downloadList[0];
                var downloader = new ClientCommon.FileDownloader();
                downloader.Sender = item;
                // A fresh handler is attached to each new downloader, so every file's progress
                // reaches OnProgressChanged.
                downloader.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(OnProgressChanged);
                newfilepath = downloader.Start();
                downloadList.Remove(item);
                // The += keeps the appended dots. After the second file, the message has six more
                // dots than the tip passed in.
                SM.Instance.appControlService.Message(tip += "...");
            }
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards the percentage and the file name (without extension) of the file being
            // fetched to the UI.
            SM.Instance.appControlService.UpdateProgress(e.ProgressPercentage, e.DownloadFileInfo.file.FileName);
        }

    }
}
