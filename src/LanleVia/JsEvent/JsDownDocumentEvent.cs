/*
 * Serves a document-download page for a DownDocumentFrm window, with a Play window holding the
 * shared progress list, the stored-record service and a download counter. GetDocument answers
 * through a CefSharp JavaScript callback with the form's courseware list. DownDocument and
 * BulkDownDocument start downloads that finish on background tasks. GetCourseWareDownStatus and
 * GetProgress are polled with a courseware id to report status and percentage. All of them share
 * state through form.Downloadingcoursewares, the DownCatalogDocumentIng entries keyed by "id" or
 * "id_md5", and the counter raised by AddDownloadNum and lowered by RemoveDownloadNum.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using Newtonsoft.Json;
using System;
using System.IO;
using ClientCommon.Component.Log;
using System.Collections.Generic;
using CefSharp;
using System.Threading.Tasks;
using System.Windows;
using Common.Service;
using Common.Utils;
using ClientCommon.Utils;
using ClientCommon.Utils.bll;
using ClientCommon.ApiDto;
using Common.Model;
using DownDocumentDto = ClientCommon.Dto.DownCalalogDocument;
using ClientCommon.Dto;
using ClientCommon.Component;
using Common.Dto;
using Common.Base.Enums;

namespace LanleVia.JsEvent
{
    public class JsDownDocumentEvent
    {
        /// <summary>
        /// Download window that supplies coursewares, bindata, Downloadingcoursewares, _resService
        /// and the Dispatcher used for UI work.
        /// </summary>
        DownDocumentFrm form;
        /// <summary>
        /// Supplies ClassroomFolder(), the root under which DownDocument looks for existing package
        /// and target folders.
        /// </summary>
        UserDataModel userModel = new UserDataModel();
        /// <summary>
        /// Owner of DocumentDownloadUiViewModel, DownResService and the download counter that
        /// DownDocument raises and lowers.
        /// </summary>
        Play playFrm;


        public JsDownDocumentEvent(DownDocumentFrm form, Play play)
        {
            this.form = form;
            this.playFrm = play;
        }
        public void Close()
        {
            form.Close();
        }

        public void GetDocument(IJavascriptCallback javascriptCallback)
        {
            // Runs on the thread pool so the caller is not blocked; exceptions from serialising or
            // from the callback are logged and not rethrown.
            Task.Run(async () =>
            {
                try
                {
                    // With no courseware list the callback is never executed, so the page gets no
                    // answer at all.
                    if (form.coursewares == null)
                    {
                        return;
                    }

                    // The anonymous wrapper gives the page a JSON object of the form
                    // {"list":[...]} rather than a bare array.
                    var json = JsonConvert.SerializeObject(new { list = form.coursewares });
                    await javascriptCallback.ExecuteAsync(json);
                }
                catch (Exception ex)
                {
                    LogUtil.WriteError("文档转换", ex);
                }
            });
        }


        public string bindata()
        {
            LogUtil.WriteLine("文档转换", "方法名：bindata," + $"form.bindata：{form.bindata}");
            return form.bindata;
        }

        public int GetCourseWareDownStatus(string CourseWareId, string docMd5 = "")
        {
            // The lookup key is the bare id when no MD5 is given, otherwise "id_md5"; for example
            // id "123" with MD5 "abc" gives "123_abc".
            var checkObj = string.IsNullOrEmpty(docMd5) ? CourseWareId : $"{CourseWareId}_{docMd5}";
            LogUtil.WriteLine("文档转换", "方法名：IsDownload," + $"CourseWareId:{CourseWareId},docMd5={docMd5},checkObj={checkObj},DocumentDownloadUiViewModel.DownCatalogDocumentIng：{playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng}，form.Downloadingcoursewares：{form.Downloadingcoursewares}");
            // True when DownDocument was handed this exact key by this form since the list was
            // last reset.
            var isexistDownload = form.Downloadingcoursewares.Contains(checkObj);
            // An in-memory progress entry under the key means a download is still running, and
            // this check comes before any stored record.
            if (playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng != null && playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng.Count(d => d.CourseWareId == checkObj) > 0)
            {
                return (int)DownDocIngStatus.doing;
            }
            else if (playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng != null && playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng.Count(d => d.CourseWareId == checkObj) == 0 && isexistDownload)
            {
                //已进度下载中清单，但列表中又不存在正在下载的条目，说明下载已完成，但客户端状态还没及时更新
                playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng = playFrm.DownResService.GetCatalogDocumentIng();
                // The list is reloaded from DownResService before reporting done, so the next
                // GetProgress call reads the stored entries.
                return (int)DownDocIngStatus.done;
            }

            // With no in-memory answer, the persisted catalog record decides the status.
            var document = form._resService.GetCatalogDocument(checkObj);
            if (document == null && !string.IsNullOrEmpty(docMd5))
            {
                // The record may be stored under the bare id, so "123" is tried when "123_abc" is
                // missing.
                document = form._resService.GetCatalogDocument($"{CourseWareId}");
            }

            if (document == null)
            {
                return (int)DownDocIngStatus.undone;
            }
            else if (document.IsCatalog == false && document.IsLoadPackage == false)
            {
                return document.IsDownloading == false ? (int)DownDocIngStatus.cancel : (int)DownDocIngStatus.doing;
            }
            else if (document.IsCatalog == true && document.IsLoadCatalogPackage == false)
            {
                return document.IsDownloading == false ? (int)DownDocIngStatus.cancel : (int)DownDocIngStatus.doing;
            }

            // Any record that passes neither package test counts as done.
            return (int)DownDocIngStatus.done;
        }

        public double GetProgress(string courseWareId, int status)
        {
            //对文档下载完成再读取
            if (status == (int)DownDocIngStatus.done)
            {
                var playershow = libDocPlayer.GetPlayerShowByCourseWareId(courseWareId);
                // The key becomes "id_md5" from the stored PlayerShow, for example "123" and
                // DocMd5 "abc" give "123_abc"; with no PlayerShow or MD5 it becomes "123_".
                courseWareId = $"{courseWareId}_{playershow?.DocMd5}";
                var progress = libDocPlayer.GetProgress(courseWareId);
                // Once done, the key leaves the form's downloading list, and the progress list is
                // reloaded if it has no entry for the key.
                form.Downloadingcoursewares.Remove(courseWareId);
                if (playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng == null || playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng.Count(d => d.CourseWareId == courseWareId) == 0)
                {
                    playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng = playFrm.DownResService.GetCatalogDocumentIng();
                }
            }


            // For any status other than done the list is read as it stands, so it must already be
            // non-null.
            var document = playFrm.DocumentDownloadUiViewModel.DownCatalogDocumentIng.Find(d => d.CourseWareId == courseWareId);
            if (document == null)
            {
                // A key with no progress entry is reported as fully finished.
                return 100;
            }
            if (document.Step == DownIngEnum.CancelDownloadIng)
            {
                // A cancelled download reports its last progress without touching the local
                // courseware record.
                return document.Progress;
            }
            else
            {
                // A finished package refreshes the local courseware status from its target file
                // and platform on every poll that sees it.
                if (document.IsLoadPackage == true && document.Progress >= 100)
                {
                    var LocalCourseWare = LocalCoursewareService.GetLocalCourseware(document.CourseWareId);
                    if (LocalCourseWare != null)
                    {
                        LocalCourseWare.CWStatus = CoursewareStatusHelper.GetStatus(document.TargetFile, LocalCourseWare.Platform);
                        LocalCoursewareService.UpdateLocalCourseware(LocalCourseWare);
                    }
                }
                return document.Progress;
            }
        }
        /// <summary>
        /// 文档下载方法
        /// </summary>
        public bool DownDocument(object obj, bool isBulk = false)
        {
            // The argument is read through dynamic string indexing, so it must answer the keys
            // coursewareid, courseware, docName, docMd5 and url; every return below yields true,
            // so the outcome is reported only through popups, logs and the progress list.
            string coursewareid = ((dynamic)obj)["coursewareid"];
            string courseware = ((dynamic)obj)["courseware"];
            string docName = ((dynamic)obj)["docName"];
            string docMd5 = ((dynamic)obj)["docMd5"];
            string url = ((dynamic)obj)["url"];

            // When offline, the popup is shown and the method returns before the counter is raised
            // or the id is recorded.
            if (!NetHelper.IsConnected())
            {

                new RePopupFrm(RePopupFrm.CloseType.CloseTimer, "", "文档转换失败，请检查您的网络。", (int)AnimatedType.CenterToSides, RePopupFrm.MsgType.Error).Show();
                return true;
            }
            // The download counter is raised before any early return below, and lowered on each
            // path that ends the download; on the successful conversion path only when a progress
            // entry keyed by the bare id exists.
            playFrm.AddDownloadNum();
            // A non-numeric id leaves cwId at 0, so the record lookup and the folders below use
            // "0".
            int.TryParse(coursewareid, out int cwId);
            // The bare id is recorded, while GetProgress removes keys of the form "id_md5".
            form.Downloadingcoursewares.Add(coursewareid);
            PlayerShow playershow = null;
            playershow = libDocPlayer.GetPlayerShowByCourseWareId(coursewareid);
            // With no stored PlayerShow or no path, the download address is fetched and a new
            // PlayerShow is built with that URL and a Setting XML whose page title is the
            // courseware name.
            if (playershow == null || string.IsNullOrEmpty(playershow.Path))
            {
                //表中不存在记录，开始下载
                var DownInfo = CoursewareApi.GetDownInfo(coursewareid) as dynamic;
                if (DownInfo == null || string.IsNullOrEmpty(DownInfo.url))
                {
                    // On failure the form is hidden and the popup shown on the UI thread, the
                    // counter is lowered, and the id stays in Downloadingcoursewares.
                    form.Dispatcher.Invoke(() =>
                    {
                    form.Hide();

                    new RePopupFrm(RePopupFrm.CloseType.CloseTimer, "", "获取'" + courseware + "'下载地址失败!", (int)AnimatedType.CenterToSides, RePopupFrm.MsgType.Error).Show();
                    });
                    playFrm.RemoveDownloadNum();
                    return true;
                }
                playershow = new PlayerShow();
                playershow.CoursewareId = coursewareid;
                playershow.Path = DownInfo.url;
                playershow.ParseSetting = "<Setting><pagetype>2</pagetype><pagetitle>" + courseware + "</pagetitle></Setting>";
            }


            // Each listed full-screen key=value token is stripped from the setting text before the
            // Helpscreen element is added.
            playershow.ParseSetting = playershow.ParseSetting.Replace("full=1", "");
            playershow.ParseSetting = playershow.ParseSetting.Replace("Full=1", "");
            playershow.ParseSetting = playershow.ParseSetting.Replace("全屏显示=1", "");
            playershow.ParseSetting = playershow.ParseSetting.Replace("全屏显示=2", "");
            playershow.ParseSetting = playershow.ParseSetting.Replace("全屏显示=2", "");
            playershow.ParseSetting = playershow.ParseSetting.Replace("全屏显示=1", "");
            playershow.ParseSetting = playershow.ParseSetting.Replace("FullScreenShow=2", "");
            playershow.ParseSetting = playershow.ParseSetting.Replace("FullScreenShow=1", "");

            if (playershow.ParseSetting.Contains("</Setting>"))
            {
                // For example "<Setting><pagetype>2</pagetype></Setting>" becomes
                // "<Setting><pagetype>2</pagetype><Helpscreen>2</Helpscreen></Setting>"; a setting
                // without a closing tag is replaced whole.
                playershow.ParseSetting = playershow.ParseSetting.Replace("</Setting>", ("<Helpscreen>2</Helpscreen></Setting>"));
            }
            else
            {
                playershow.ParseSetting = ("<Setting><pagetype>2</pagetype><Helpscreen>2</Helpscreen></Setting>");
            }
            DocumentDownloadUiViewModel view;
            // The stored record is looked up by the numeric id as text.
            var document = playFrm.DownResService.GetCatalogDocument(cwId + "");

            // Two roots, Document and ExamDoc, are checked, each with Packages/<id> and
            // Targets/<id> folders.
            var DocPath = System.IO.Path.Combine(userModel.ClassroomFolder(), "Wares", "Document");
            var pack = System.IO.Path.Combine(DocPath, "Packages", cwId.ToString());
            var target = System.IO.Path.Combine(DocPath, "Targets", cwId.ToString());

            var DocPath2 = System.IO.Path.Combine(userModel.ClassroomFolder(), "Wares", "ExamDoc");
            var pack2 = System.IO.Path.Combine(DocPath2, "Packages", cwId.ToString());
            var target2 = System.IO.Path.Combine(DocPath2, "Targets", cwId.ToString());


            if (document != null)
            {

                // A loaded course-file record for the same id that still has any of the four
                // folders on disk makes the view model clear its "id_md5" entry before downloading
                // again.
                if (document.IsLoadPackage == true && document.DocType == (int)enmDownDocType.CourseFile && document.CoursewareId == cwId
                    && (Directory.Exists(pack) || Directory.Exists(target) || Directory.Exists(pack2) || Directory.Exists(target2)))
                {
                    playFrm.DocumentDownloadUiViewModel.ClearCatalogDocument($"{cwId}_{document.DocMd5}");
                }
            }

            view = playFrm.DocumentDownloadUiViewModel;

            //准备下载进度
            if (view.DownCatalogDocumentIng.FirstOrDefault(d => d.CourseWareId == coursewareid) == null)
            {
                DownProgress downProgress = new DownProgress()
                {
                    CourseWareId = coursewareid,
                    Progress = 0,
                    Step = DownIngEnum.BeginDownloadIng
                };
                view.DownCatalogDocumentIng.Add(downProgress);
            }
            else
            {
                var progress = view.DownCatalogDocumentIng.FirstOrDefault(d => d.CourseWareId == coursewareid);
                progress.Step = DownIngEnum.BeginDownloadIng;
                progress.Progress = 0;
            }

            // The export and record keeping run on a background task, and DownDocument returns
            // true without waiting for them.
            Task.Factory.StartNew(() =>
            {
                DownDocumentExport service = new DownDocumentExport();
                ClientCommon.ApiDto.coursewareDto c = new ClientCommon.ApiDto.coursewareDto()
                {
                    CourseWareId = new int[] { cwId },
                    CourseWare = courseware,
                    Status = (int)DownDocIngStatus.undone,
                };
                bool doreturn = false;
                DownDocumentDto downDoc = new DownDocumentDto();
                if (c != null)
                {
                    // An empty document name raises a modal box; OK aborts and lowers the counter,
                    // while Cancel lets the download go on with the empty name.
                    if (string.IsNullOrEmpty(docName))
                    {
                        System.Windows.Forms.DialogResult messageBoxResult = System.Windows.Forms.MessageBox.Show("获取文档课件部分信息失败，无法下载，请检查网络。", "错误提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                        if (messageBoxResult == System.Windows.Forms.DialogResult.OK)
                        {
                            OperationLog.Write(1, "" + coursewareid + ":DownDocument:文档转换信息获取失败");
                            playFrm.RemoveDownloadNum();
                            return;
                        }
                    }
                    c.Document = new ClientCommon.ApiDto.CatalogDocument()
                    {
                        CourseWareId = coursewareid,
                        Courseware = courseware,
                        DocName = docName,
                        DocMd5 = docMd5,
                        Status = (int)DownDocIngStatus.undone,
                        Url = url
                    };
                    // The same fields also fill downDoc, which is saved only when no stored record
                    // exists for the id.
                    downDoc = new DownDocumentDto
                    {
                        CourseWareId = coursewareid,
                        CourseWare = courseware,
                        DocName = docName,
                        DocMd5 = docMd5,
                        DocType = (int)enmDownDocType.CourseFile,
                        Status = (int)DownDocIngStatus.undone,
                        IsCatalog = false,
                        Url = url,
                        Step = 1
                    };
                    //文档人工课件特殊地址处理。带ppt,excel,word字量
                    if (string.IsNullOrEmpty(downDoc.Url) && !string.IsNullOrEmpty(url))
                    {
                        downDoc.Url = url;
                    }
                    if (downDoc.Status == (int)DownDocIngStatus.doing)
                    {
                        downDoc.Status = (int)DownDocIngStatus.undone;
                        doreturn = true;
                    }
                }


                // The export call blocks this background task until it returns a result.
                var x = service.DownDocToCoursewares(c);
                if (doreturn)
                {
                    form.bindata = "true";
                    return;
                }
                else if (x != null && x.Courseware.Status != (int)DownDocIngStatus.doing)
                {
                    if (x.Courseware.Status == (int)DownDocIngStatus.timeout)
                    {
                        view.ClearCatalogDocument($"{coursewareid}_{docMd5}");
                        form.Dispatcher.Invoke(() =>
                            {
                                OperationLog.Write(1, "" + coursewareid + ":文档下载失败超时，请确认是否为有效文档链接");
                                new RePopupFrm("错误提示", "文档下载失败超时，请确认是否为有效文档链接！" + "\n\r", (int)AnimatedType.CenterToSides).Show();
                            });
                    }
                    else if (x.Courseware.Status == (int)DownDocIngStatus.error)
                    {
                        form.Dispatcher.Invoke(() =>
                        {
                            OperationLog.Write(1, "" + coursewareid + ":文档下载失败");
                            new RePopupFrm(RePopupFrm.CloseType.CloseTimer, "", "'" + courseware + "文档下载失败'!" + "\n\r", (int)AnimatedType.CenterToSides,RePopupFrm.MsgType.Error).Show();
                        });
                    }
                    else if (x.Courseware.Status == (int)DownDocIngStatus.done)
                    {
                        //不用在这里修改课件状态，在页面定时刷新中做了
                        LogUtil.WriteLine("文档转换", "方法名：DownDocument," + $"进入 x.Courseware.Status == (int)DownDocIngStatus.done {view.DownCatalogDocumentIng.Count()}");
                        var downprogress = view.DownCatalogDocumentIng.FirstOrDefault(d => d.CourseWareId == coursewareid);
                        if (downprogress != null)
                        {
                            downprogress.Step = DownIngEnum.FinishDown;
                            LogUtil.WriteLine("文档转换", "方法名：DownDocument," + $"进入 x.Courseware.Status == (int)DownDocIngStatus.done {view.DownCatalogDocumentIng.Count()}");

                        }

                        playFrm.Dispatcher.Invoke(() =>
                        {
                            OperationLog.Write(1, "" + coursewareid + ":文档下载完成");
                            LogUtil.WriteLine("文档转换", "方法名：DownDocument," + $"进入 x.Courseware.Status == (int)DownDocIngStatus.done {view.DownCatalogDocumentIng.Count()}");
                        });

                    }
                    playFrm.RemoveDownloadNum();
                    return;
                }

                try
                {

                    // With a doing status the converted files are recorded: the target file name
                    // is corrected to the real file name before anything is saved.
                    x.DocType = (int)enmDownDocType.CourseFile;
                    LogUtil.WriteLine("文档转换", "方法名：DownDocument," + $"DocName： {x.DocName }");
                    x.TargetFile = FileNameHelper.GetRealFileName(x.TargetFile, x.DocName);
                    //转换工具可能会改动文件名称，导致实际的名称和数据库的v记录不一致
                    LogUtil.WriteLine("文档转换", "方法名：DownDocument," + $"文档下载文件转换：old：{x.TargetFile}   new :{FileNameHelper.GetRealFileName(x.TargetFile, x.DocName)}");

                    // Both flags are set so that GetCourseWareDownStatus classifies the saved
                    // record as done on either the catalog or the non-catalog branch.
                    x.IsLoadCatalogPackage = true;
                    x.IsLoadPackage = true;
                    // The PlayerShow update and save run on the form's UI thread, and the "id_md5"
                    // entry is set to 100 and FinishDown there.
                    form.Dispatcher.Invoke(() =>
                    {
                        playershow.CoursewareName = x.CourseWare;
                        playershow.IsCatalog = x.IsCatalog;
                        playershow.TargetFile = x.TargetFile;
                        playershow.Edittime = TimeUtil.GetInstance().GetNowTime();
                        libDocPlayer.SavePlayerShow(playershow);
                        var finishedProgress = view.DownCatalogDocumentIng.FirstOrDefault(d => d.CourseWareId == $"{x.CourseWareId}_{playershow?.DocMd5}");
                        if (finishedProgress != null)
                        {
                            finishedProgress.IsLoadPackage = true;
                            finishedProgress.Progress = 100;
                            finishedProgress.Step = DownIngEnum.FinishDown;
                        }
                    });


                    // The stored record is updated when it exists, otherwise downDoc is used;
                    // either one gets the converted file details, is marked done and goes to both
                    // the view model and DownResService.
                    DownCalalogDocument dbdownDoc = playFrm.DownResService.GetCatalogDocument(coursewareid) as DownCalalogDocument;

                    if (dbdownDoc != null)
                    {
                        dbdownDoc.IsLoadPackage = x.IsLoadPackage;
                        dbdownDoc.IsLoadCatalogPackage = x.IsLoadCatalogPackage;
                        dbdownDoc.DocMd5 = x.DocMd5;
                        dbdownDoc.DocType = x.DocType;
                        dbdownDoc.DocName = x.DocName;
                        dbdownDoc.TargetFile = x.TargetFile;
                        dbdownDoc.SetupFile = x.SetupFile;
                        dbdownDoc.Status = (int)DownDocIngStatus.done;
                        dbdownDoc.EditTime = DateTime.Now;
                        playFrm.DocumentDownloadUiViewModel.UpdateCatalogDocument(dbdownDoc);
                        playFrm.DownResService.SetCatalogDocumentDone(dbdownDoc);
                    }
                    else
                    {
                        downDoc.IsLoadPackage = x.IsLoadPackage;
                        downDoc.IsLoadCatalogPackage = x.IsLoadCatalogPackage;
                        downDoc.DocMd5 = x.DocMd5;
                        downDoc.DocType = x.DocType;
                        downDoc.DocName = x.DocName;
                        downDoc.TargetFile = x.TargetFile;
                        downDoc.SetupFile = x.SetupFile;
                        downDoc.Status = (int)DownDocIngStatus.done;
                        downDoc.EditTime = DateTime.Now;
                        playFrm.DocumentDownloadUiViewModel.UpdateCatalogDocument(downDoc);
                        playFrm.DownResService.SetCatalogDocumentDone(downDoc);
                    }

                    libDocPlayer.SavePlayerShow(playershow);

                    var finished = view.DownCatalogDocumentIng.FirstOrDefault(d => d.CourseWareId == cwId.ToString());
                    if (finished != null)
                    {
                        finished.Step = DownIngEnum.FinishDown;
                        playFrm.RemoveDownloadNum();
                    }
                    LogUtil.WriteLine("文档转换", "方法名：DownDocument," + $"进入 x.Courseware.Status == (int)DownDocIngStatus.done 之外");
                    return;
                }
                catch (Exception ex)
                {
                    LogUtil.WriteError("文档转换", ex);
                    OperationLog.Write(1, "" + coursewareid + ":DownDocument:捕捉异常" + ex.Message);
                    form.Dispatcher.Invoke(() =>
                    {
                        form.Hide();

                        new RePopupFrm(RePopupFrm.CloseType.CloseTimer, "", "文档转换异常", (int)AnimatedType.CenterToSides, RePopupFrm.MsgType.Error).Show();
                    });
                    // When no bare-id entry exists, FirstOrDefault yields null and Remove finds
                    // nothing to remove.
                    view.DownCatalogDocumentIng.Remove(view.DownCatalogDocumentIng.FirstOrDefault(d => d.CourseWareId == coursewareid));
                    playFrm.RemoveDownloadNum();
                }

            });
            return true;
        }

        //文件下载方法
        public bool BulkDownDocument(object ary)
        {
            // When offline, the form is hidden and no item is started; each DownDocument call also
            // checks the connection again on its own.
            if (!NetHelper.IsConnected())
            {
                OperationLog.Write(1, "BulkDownDocument:文档转换失败，请检查您的网络。");
                form.Dispatcher.Invoke(() =>
                {
                    form.Hide();

                    new RePopupFrm(RePopupFrm.CloseType.CloseTimer, "", "文档转换失败，请检查您的网络。", (int)AnimatedType.CenterToSides, RePopupFrm.MsgType.Error).Show();
                });
                return true;
            }

            // The downloading list is replaced, so ids from earlier calls no longer count in
            // GetCourseWareDownStatus.
            playFrm.IsDocumentDownload = false;
            form.Downloadingcoursewares = new List<string>();
            // Each item starts its own background task without waiting for the previous ones, and
            // the counter rises once for each item that passes the early checks.
            foreach (var item in (dynamic)ary)
            {
                DownDocument(item, true);
            }

            return true;
        }
    }
}
