using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using ClientCommon.ApiDto;
using ClientCommon.Dto;
using ClientCommon.Helper;
using ClientCommon.Component.Log;
using ClientCommon.Log;
using Common.Base.Enums;
using Common.Data;
using Common.Dto;
using Common.Model;
using Common.Service;
using LanleVia;

namespace ClientCommon.Component.Log
{
    /// <summary>
    /// 分类日志（写入 Logger）
    /// </summary>
    public static class LogUtil
    {
        public static void WriteLine(string category, string message)
        {
            Logger.Info("[{}] {}", category, message);
        }

        public static void WriteError(string category, Exception ex)
        {
            Logger.Error("[{}] {}", category, ex);
        }
    }

    /// <summary>
    /// 操作日志（写入 Logger）
    /// </summary>
    public static class OperationLog
    {
        public static void Write(int level, string message)
        {
            Logger.Info("[操作{}] {}", level, message);
        }
    }
}

namespace ClientCommon.Utils
{
    public class TimeUtil
    {
        private static readonly TimeUtil instance = new TimeUtil();

        public static TimeUtil GetInstance()
        {
            return instance;
        }

        public string GetNowTime()
        {
            // Local time on the 24-hour clock, to the second.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}

namespace Common.Utils
{
    public static class NetHelper
    {
        /// <summary>
        /// 是否有可用的网络
        /// </summary>
        public static bool IsConnected()
        {
            // True when any interface other than loopback or tunnel is up. It does not show that
            // the API server can be reached.
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }

    public static class FileNameHelper
    {
        /// <summary>
        /// 磁盘上的实际文件：targetFile 不在时取同目录下以文档名开头的文件
        /// </summary>
        public static string GetRealFileName(string targetFile, string docName)
        {
            string folder = Path.GetDirectoryName(targetFile);
            // An existing file is returned as is. With no folder there is nothing to search, so
            // the name is returned unchanged.
            if (File.Exists(targetFile) || !Directory.Exists(folder))
            {
                return targetFile;
            }
            // The pattern is the document name without extension plus "*". For "a.pdf" it matches
            // "a.pdf", "a(1).pdf" and also "ab.doc". The first file returned wins, and targetFile
            // is the result when nothing matches.
            return Directory.GetFiles(folder, Path.GetFileNameWithoutExtension(docName) + "*").FirstOrDefault() ?? targetFile;
        }
    }

    public static class CoursewareStatusHelper
    {
        /// <summary>
        /// 本地课件状态：文件在为已下载，否则未下载
        /// </summary>
        public static int GetStatus(string targetFile, int platform)
        {
            // Only existence is checked, not size or MD5.
            return (int)(File.Exists(targetFile) ? DownDocIngStatus.done : DownDocIngStatus.undone);
        }
    }
}

namespace ClientCommon.Utils.bll
{
    /// <summary>
    /// 文档的播放记录：下载地址、播放设置、本地文件
    /// </summary>
    public class PlayerShow
    {
        public string CoursewareId { get; set; }
        public string CoursewareName { get; set; }
        public string Path { get; set; }
        public string ParseSetting { get; set; }
        public bool IsCatalog { get; set; }
        public string TargetFile { get; set; }
        public string Edittime { get; set; }
        public string DocMd5 { get; set; }

        /// <summary>
        /// 本地课件状态（CoursewareStatusHelper）
        /// </summary>
        public int CWStatus { get; set; }
        public int Platform { get; set; }
    }

    /// <summary>
    /// 文档播放记录与下载进度
    /// </summary>
    public static class libDocPlayer
    {
        public static PlayerShow GetPlayerShowByCourseWareId(string coursewareId)
        {
            return new PlayerShowSQL().Get(coursewareId);
        }

        public static void SavePlayerShow(PlayerShow playerShow)
        {
            new PlayerShowSQL().Save(playerShow);
        }

        /// <summary>
        /// 文档的下载进度，没有在下载时为 100
        /// </summary>
        public static double GetProgress(string courseWareId)
        {
            // A courseware with no entry in the shared progress list counts as not downloading and
            // reports 100.
            return new DownResService().GetCatalogDocumentIng().FirstOrDefault(d => d.CourseWareId == courseWareId)?.Progress ?? 100;
        }
    }

    /// <summary>
    /// 下载文档：文档存到教室文件夹 Wares\Document\Targets\课件Id，并取其页面图片存在旁边
    /// </summary>
    public class DownDocumentExport
    {
        public DownCalalogDocument DownDocToCoursewares(coursewareDto c)
        {
            var doc = c.Document;
            var service = new DownResService();
            // There is one folder per courseware id. The document and its page images "n.png" sit
            // in it together.
            string folder = Path.Combine(new UserDataModel().ClassroomFolder(), "Wares", "Document", "Targets", doc.CourseWareId);
            var x = new DownCalalogDocument
            {
                Courseware = c, CourseWareId = doc.CourseWareId, CourseWare = doc.Courseware, DocName = doc.DocName, DocMd5 = doc.DocMd5, Url = doc.Url,
                DocType = (int)enmDownDocType.CourseFile, TargetFile = Path.Combine(folder, doc.DocName), IsDownloading = true, Status = (int)DownDocIngStatus.doing, EditTime = DateTime.Now
            };
            // 文件已在且 MD5 相同：已下载过，记录（下载前清除的）记为已下载
            if (File.Exists(x.TargetFile) && Md5(x.TargetFile) == doc.DocMd5)
            {
                c.Status = (int)DownDocIngStatus.done;
                x.IsLoadPackage = x.IsLoadCatalogPackage = true;
                service.SetCatalogDocumentDone(x);
                return x;
            }
            // The record is saved as doing before the transfer so other views can see it.
            service.SaveCatalogDocument(x);
            // The entry may be absent. Then nothing reports progress during the copy.
            var progress = service.GetCatalogDocumentIng().FirstOrDefault(d => d.CourseWareId == doc.CourseWareId);
            try
            {
                Directory.CreateDirectory(folder);
                var request = WebRequest.Create(doc.Url);
                // 30000 ms for GetResponse. A timeout here ends up as status timeout in the catch
                // below.
                request.Timeout = 30000;
                using (var response = request.GetResponse())
                using (var input = response.GetResponseStream())
                using (var output = File.Create(x.TargetFile))
                {
                    var buffer = new byte[65536];
                    long done = 0;
                    for (int n; (n = input.Read(buffer, 0, buffer.Length)) > 0;)
                    {
                        output.Write(buffer, 0, n);
                        done += n;
                        // ContentLength is -1 when the server sends none, and then progress is
                        // left alone. Example: 32768 of 131072 bytes gives 25.
                        if (progress != null && response.ContentLength > 0)
                        {
                            progress.Progress = 100.0 * done / response.ContentLength;
                        }
                    }
                }
                // 文档转为页面图片（服务端转换），存到文档旁边
                foreach (var page in ApiHelper.GetDocumentImg(null, doc.Url).Data?.data ?? new List<DocumentImg>())
                {
                    using (var client = new WebClient())
                    {
                        client.DownloadFile(page.url, Path.Combine(folder, page.pageIndex + ".png"));
                    }
                }
                c.Status = (int)DownDocIngStatus.doing;
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("文档下载", ex);
                // Only a WebException with status Timeout maps to timeout. Every other exception,
                // IO errors included, maps to error.
                c.Status = (int)((ex as WebException)?.Status == WebExceptionStatus.Timeout ? DownDocIngStatus.timeout : DownDocIngStatus.error);
                x.IsDownloading = false;
                x.Status = c.Status;
                // The record is saved with IsDownloading false and the failure status, so it no
                // longer shows as in progress.
                service.SaveCatalogDocument(x);
            }
            return x;
        }

        private static string Md5(string file)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(file))
            {
                // The result is 32 lowercase hex characters without dashes. It is compared as is
                // with doc.DocMd5, so an upper-case server hash never matches.
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}

namespace Common.Service
{
    /// <summary>
    /// 下载的文档：记录存本地数据库，正在下载的进度所有窗口共用一份
    /// </summary>
    public class DownResService
    {
        /// <summary>
        /// Static, so every DownResService and every view model built from one shares the same
        /// progress list.
        /// </summary>
        private static readonly List<DownProgress> downloading = new List<DownProgress>();
        private readonly DownDocumentSQL sql = new DownDocumentSQL();

        public List<DownProgress> GetCatalogDocumentIng()
        {
            // Returns the shared list itself, not a copy. Changes by any caller are seen by all.
            return downloading;
        }

        public DownCalalogDocument GetCatalogDocument(string key)
        {
            return sql.Get(key);
        }

        public void SaveCatalogDocument(DownCalalogDocument document)
        {
            sql.Save(document);
        }

        public void SetCatalogDocumentDone(DownCalalogDocument document)
        {
            // The status and flag are set on the record before it is saved, so the caller's object
            // reflects the done state too.
            document.Status = (int)DownDocIngStatus.done;
            document.IsDownloading = false;
            sql.Save(document);
        }

        public void ClearCatalogDocument(string key)
        {
            sql.Delete(key);
        }
    }

    /// <summary>
    /// 本地课件（文档的播放记录）
    /// </summary>
    public static class LocalCoursewareService
    {
        public static ClientCommon.Utils.bll.PlayerShow GetLocalCourseware(string coursewareId)
        {
            return ClientCommon.Utils.bll.libDocPlayer.GetPlayerShowByCourseWareId(coursewareId);
        }

        public static void UpdateLocalCourseware(ClientCommon.Utils.bll.PlayerShow courseware)
        {
            ClientCommon.Utils.bll.libDocPlayer.SavePlayerShow(courseware);
        }
    }

    public static class CoursewareApi
    {
        /// <summary>
        /// 文档课件的下载地址（课件所在课程的文档列表中）
        /// </summary>
        public static object GetDownInfo(string coursewareId)
        {
            var info = ApiHelper.GetCourseWareRelativeInfo(coursewareId, null).Data;
            // classId comes from the relative-info call and is null when that call returned no
            // data.
            var list = ApiHelper.GetDownDocumentList(null, new DownDocumentRequest { coursewareId = coursewareId, classId = info?.classId }).Data;
            // Both handout lists of every catalog are searched, and the first entry with the
            // courseware id is used.
            var file = list?.catalogInfos?.SelectMany(c => c.handoutList.Concat(c.coursewareHandouts)).FirstOrDefault(f => f.coursewareId == coursewareId);
            // Returns null when no listed file has this courseware id.
            return file == null ? null : new DownInfo { url = file.cowresourcePath };
        }

        public class DownInfo
        {
            public string url { get; set; }
        }
    }
}

namespace LanleVia
{
    /// <summary>
    /// 文档下载的界面数据
    /// </summary>
    public class DocumentDownloadUiViewModel
    {
        private readonly DownResService service = new DownResService();

        /// <summary>
        /// 正在下载的文档进度
        /// </summary>
        public List<DownProgress> DownCatalogDocumentIng { get; set; }

        public DocumentDownloadUiViewModel()
        {
            // This is the same list instance the service holds, so changes here reach every other
            // view.
            DownCatalogDocumentIng = service.GetCatalogDocumentIng();
        }

        /// <summary>
        /// 清除文档的下载记录与进度（重新下载）
        /// </summary>
        public void ClearCatalogDocument(string key)
        {
            service.ClearCatalogDocument(key);
            // The database record is removed first, then every progress entry with that id.
            DownCatalogDocumentIng.RemoveAll(d => d.CourseWareId == key);
        }

        /// <summary>
        /// 文档记录更新到它的进度
        /// </summary>
        public void UpdateCatalogDocument(DownCalalogDocument document)
        {
            var progress = DownCatalogDocumentIng.FirstOrDefault(d => d.CourseWareId == document.CourseWareId);
            if (progress != null)
            {
                // Only the first progress entry with the id is updated.
                progress.TargetFile = document.TargetFile;
                progress.IsLoadPackage = document.IsLoadPackage;
            }
        }
    }

    public static class ClassroomFolderExtensions
    {
        /// <summary>
        /// 教室文件夹：设置的文件下载路径，未设置时为本地缓存目录下的 Classroom
        /// </summary>
        public static string ClassroomFolder(this UserDataModel user)
        {
            string folder = ClientRun.SystemConfig.FileUrl;
            // A null or empty setting falls back to LocalCookpath\Classroom. The user argument is
            // not read.
            return string.IsNullOrEmpty(folder) ? Path.Combine(Common.Constant.LocalCookpath, "Classroom") : folder;
        }
    }
}
