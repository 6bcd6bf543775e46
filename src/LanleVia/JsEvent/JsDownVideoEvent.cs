/*
 * Connects a browser page to the course download machinery of the `Play` form. `bindVideoData`
 * loads the current course's coursewares into `playFrm.CURCOURSE`. The status and progress queries
 * read the shared `DownIng`, `DownCompleted` and `DLProgress` collections held by
 * `Config.GetConfig()`. `DownVideo`, `BulkDownVideo` and `bulkDown` all funnel into `down`. `down`
 * marks the id as downloading and queues a `DownProcess`. Its completion action clears that mark,
 * prunes the progress entries and notifies the user, so status reported to the page depends on
 * that action having run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Enums;
using Common.Base.Enums;
using ClientCommon;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using ClientCommon.Log;
using ClientCommon.Model;
using Common;
using Common.Dto;
using System.IO;
using AutoMapper;
using Common.Model;
using CefSharp;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Windows.Forms;
using ClientCommon.Dto;
using System.Configuration;
using Newtonsoft.Json;

namespace LanleVia.JsEvent
{
    public class JsDownVideoEvent
    {
        /// <summary>
        /// The download window: `Close` closes it, `down` uses it to marshal message boxes, and its
        /// `Owner` receives download results.
        /// </summary>
        DownVideo form;
        /// <summary>
        /// Supplies `CURCOURSE` (the courseware list every lookup here searches) and
        /// `htmlBrowser1`, where completion scripts run.
        /// </summary>
        Play playFrm;
        UserDataModel userModel;

        public JsDownVideoEvent(DownVideo form, Play play)
        {
            this.form = form;
            playFrm = play;
            // The user is captured once at construction, so a later change of
            // `GlobalVariable.CurrentUser` is not seen here.
            userModel = GlobalVariable.CurrentUser;
        }

        public void Close()
        {
            form.Close();
        }


        /// <summary>
        /// The method is async void, so the page does not wait for it; the page only gets data when
        /// the callback is executed with the serialized courseware list and both dictionaries.
        /// </summary>
        public async void bindVideoData(IJavascriptCallback javascriptCallback)
        {
            await Task.Run(() =>
            {
                LoadVideoData();
            });
            // The coursewares and dictionaries are read after LoadVideoData finishes, so the page
            // receives the state as it was at that point.
            object obj = new { CourseWare = playFrm.CURCOURSE.CourseWare, DownIng = Config.GetConfig().DownIng, DownCompleted = Config.GetConfig().DownCompleted };
            await javascriptCallback.ExecuteAsync(JsonConvert.SerializeObject(obj));
        }

        /// <summary>
        /// This is a synchronous variant that returns only the two download dictionaries as JSON,
        /// without the courseware list.
        /// </summary>
        public string bindata()
        {
            object obj = new { DownIng = Config.GetConfig().DownIng, DownCompleted = Config.GetConfig().DownCompleted };
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Returns 1 for downloading, 2 for completed, 0 otherwise; `DownIng` is checked first, so
        /// an id present in both reports 1.
        /// </summary>
        public int GetCourseWareDownStatus(string CourseWareId)
        {
            // `FirstOrDefault` on a dictionary returns a default pair whose `Key` is null when
            // nothing matches, which is why `Key != null` is used as the presence test.
            var ing = Config.GetConfig().DownIng.FirstOrDefault(p => p.Key == CourseWareId);
            if (ing.Key != null)
            {
                return 1;
            }
            var dl = Config.GetConfig().DownCompleted.FirstOrDefault(p => p.Key == CourseWareId);
            if (dl.Key != null)
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Status 1 gives the average percent over this courseware's entries, status 3 gives the
        /// transcoding count, and any other status, or no entries at all, gives -1.
        /// </summary>
        public double GetProgress(string courseWareId, int status)
        {
            var pros = Config.GetConfig().DLProgress;
            if (pros.Any())
            {
                var curPros = pros.Where(p => p.CourseWareID == courseWareId).ToList();
                if (curPros.Any())
                {
                    if (status == 1)
                    {
                        //下载中
                        var coursewarepros = curPros.Where(p => p.TotalFileSize != 0).ToList();
                        if (coursewarepros.Any())
                        {
                            return coursewarepros.Average(p => Convert.ToDouble(p.ReceivedBytesSize) / p.TotalFileSize * 100);
                        }
                        else
                            return -1;
                    }
                    else if (status == 3)
                    {
                        //转码中
                        var coursewarepros = curPros.FirstOrDefault(p => p.TransStatus == DownIngEnum.MPXFZTranCoding);
                        if (coursewarepros != null)
                            return coursewarepros.TransNumber;
                        else
                            return 0;
                    }
                }
                else
                    return -1;
            }
            return -1;
        }

        /// <summary>
        /// Returns true once `down` has been called, even if `down` reported the id as already
        /// downloading (1) or not found (-1), since its result is ignored.
        /// </summary>
        public bool DownVideo(string coursewareid, bool isBulk = false)
        {
            var model = playFrm.CURCOURSE.CourseWare.FirstOrDefault(p => p.CourseWareID == coursewareid);
            if (model != null)
            {
                // Only coursewares whose `type` is the string "3" are queued; in bulk mode the
                // others are skipped without a message.
                if (model.type == "3")
                {
                    var dto = new DownInfoModel();
                    dto.DLType = DownTypeEnum.CourseWare;
                    dto.DLID = coursewareid;
                    dto.DLTitle = model.CourseWareName;
                    dto.IsBulk = isBulk;
                    // Single downloads pass `isShowMsg` true and `isBulk` false, while bulk
                    // downloads do the reverse, so bulk runs show no message boxes.
                    down(dto, !isBulk, isBulk);
                }
                else
                {
                    if (!isBulk)
                    {
                        form.InvokeOnUiThreadIfRequired(() => MessageBox.Show("only video course ware can download"));
                    }
                    return false;
                }
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// With null, every courseware of the current course is tried; otherwise the page's dynamic
        /// sequence is enumerated as ids. True is returned regardless of how many were actually
        /// queued.
        /// </summary>
        public bool BulkDownVideo(dynamic coursewares)
        {
            if (coursewares == null)
            {

                if (playFrm.CURCOURSE != null)
                {
                    var _c = playFrm.CURCOURSE.CourseWare.Select(p => p.CourseWareID).ToList();
                    foreach (var item in _c)
                    {
                        DownVideo(item, true);
                    }
                    return true;
                }
                else
                    return false;
            }
            else
            {
                foreach (var item in coursewares)
                {
                    DownVideo(item, true);
                }
                return true;
            }
        }

        /// <summary>
        /// Reads `obj.pids` dynamically and queues every courseware whose `PID` (its catalog)
        /// matches one of those values.
        /// </summary>
        public bool bulkDown(dynamic obj)
        {
            if (obj == null)
                return false;
            else
            {
                if (playFrm.CURCOURSE != null)
                {
                    var pids = obj.pids;
                    foreach (var pid in pids)
                    {
                        var cots = playFrm.CURCOURSE.CourseWare.Where(p => p.PID == pid).ToList();
                        foreach (var item in cots)
                        {
                            DownVideo(item.CourseWareID, true);
                        }
                    }
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns 1 when the id is already downloading, 0 when a task was queued, and -1 when the
        /// current course (playFrm.CURCOURSE) has no courseware with this id. The id is put in
        /// DownIng before the lookup and taken out again on -1.
        /// </summary>
        public int down(DownInfoModel dto, bool isShowMsg = true, bool isBulk = false)
        {
            // `DLType` is forced to `CourseWare` whatever the caller set.
            dto.DLType = DownTypeEnum.CourseWare;
            var curData = Config.GetConfig().DownIng;
            if (curData.ContainsKey(dto.DLID))
            {
                if (isShowMsg)
                {
                    form.InvokeOnUiThreadIfRequired(() => MessageBox.Show(string.Format("{0}({1})", dto.DLTitle, EnumHelper.GetEnumDesc(DownIngEnum.Ing))));
                }
                return 1;
            }
            else
            {
                // The id is marked as downloading before the courseware lookup, so a second
                // request for the same id during this call gets 1.
                curData.TryAdd(dto.DLID, dto.DLTitle);
                Config.GetConfig().DownIng = curData;
                Logger.Info("下载队列 {}", string.Join(",", Config.GetConfig().DownIng.Keys));
                playFrm.ToSecond(DownTypeEnum.CourseWare);
                var uservideofile = playFrm.CURCOURSE;
                if (uservideofile == null)
                {
                    // With no current course a new empty model is used, so the lookup below
                    // finds nothing and the method returns -1.
                    uservideofile = new VideoDto();
                }
                if (uservideofile != null)
                {
                    var playDto = uservideofile.CourseWare.FirstOrDefault(p => p.CourseWareID == dto.DLID);
                    if (playDto != null)
                    {
                        // This action runs once per download result. `curData` is the same
                        // dictionary stored back into `DownIng`, so removing the id here ends its
                        // "downloading" status for `GetCourseWareDownStatus`.
                        Action<DownResult> actionResult = (rs) =>
                        {
                            Logger.Info("下载结果：{}", rs.ResultStutatus);
                            curData.TryRemove(dto.DLID, out _);
                            Logger.Info("下载队列 {}", string.Join(",", Config.GetConfig().DownIng.Keys));
                            var curDataD = Config.GetConfig().DownCompleted;
                            ///下载队列里去除
                            var pros = Config.GetConfig().DLProgress;
                            if (pros.Any())
                            {
                                // `DLProgress` is replaced by a filtered copy, which drops every
                                // progress entry of this courseware.
                                Config.GetConfig().DLProgress = pros.Where(p => p.CourseWareID != dto.DLID).ToList();
                            }
                            ///10002是删除任务以后的状态
                            if (rs.ResultStutatus == DownIngEnum.Error && Convert.ToString(rs.ResultMsg) == "10002")
                            {
                                if (isShowMsg)
                                {
                                    MessageBox.Show(string.Format("{0}：{1}", dto.DLTitle, EnumHelper.GetEnumDesc(DownIngEnum.Ctrled)));
                                }
                            }
                            ///正常完成
                            else if (rs.ResultStutatus == DownIngEnum.Completed)
                            {
                                // The balloon tip is shown on completion even in bulk mode, where
                                // no message box appears.
                                NotifyIconBalloonTipHelper.ShowBalloonTip(2000, Config.GetConfig().Lan.Tip, string.Format("{0}：{1}", dto.DLTitle, Config.GetConfig().Lan.Complete), ToolTipIcon.Info);
                                if (isShowMsg)
                                {
                                    // The server record and the page callbacks below run only when
                                    // isShowMsg is true, so a single download from DownVideo
                                    // (isShowMsg true, isBulk false) updates the node but never
                                    // calls the bulk callback on completion.
                                    MessageBox.Show(string.Format("{0}：{1}", dto.DLTitle, Config.GetConfig().Lan.Complete));
                                    // Any failure in saving the download record or running the
                                    // page scripts is caught and discarded, so the completion
                                    // action still returns normally.
                                    try
                                    {
                                        var _r = ApiHelper.CoursewareDownLogSave(playFrm.CURCOURSE.modulId, playFrm.CURCOURSE.ProID, playDto.PID, dto.DLID, playFrm.CURCOURSE.classId);
                                        if (_r != null)
                                        {
                                            // The node is marked complete on the page only when
                                            // the server returns a record; `ProID` and `DLID` are
                                            // placed into the script unquoted.
                                            playFrm.htmlBrowser1.ExecuteScriptAsync("changeNodeStatus(" + playFrm.CURCOURSE.ProID + "," + dto.DLID + ",'Complete');");
                                        }
                                        if (isBulk)
                                        {
                                            playFrm.htmlBrowser1.ExecuteScriptAsync("bulkDownVideoEvent.callback()");
                                        }
                                    }
                                    catch (Exception ex)
                                    { }
                                }
                            }
                            else
                            {
                                // All other results show `ResultMsg` as the text and, for bulk
                                // runs, still fire the bulk callback so the page can move on.
                                NotifyIconBalloonTipHelper.ShowBalloonTip(2000, Config.GetConfig().Lan.Tip, string.Format("{0}：{1}", dto.DLTitle, rs.ResultMsg), ToolTipIcon.Info);
                                if (isShowMsg)
                                {
                                    MessageBox.Show(string.Format("{0}：{1}", dto.DLTitle, rs.ResultMsg));
                                }
                                if (isBulk)
                                {
                                    playFrm.htmlBrowser1.ExecuteScriptAsync("bulkDownVideoEvent.callback()");
                                }
                            }
                        };
                        // The processor count comes from the stored DownCount setting; when it is
                        // unset (0), 2 is used.
                        var _pc = ClientRun.SystemConfig.DownCount > 0 ? ClientRun.SystemConfig.DownCount : (int?)null;
                        if (_pc == null)
                        {
                            _pc = 2;
                        }
                        // The result is handled on the thread of Main, the download window's owner, which stays
                        // when the download window is closed.
                        Config.GetConfig().DownTasks.AddTask(new DownProcess(playDto, actionResult, _pc.Value, playFrm.CURCOURSE, form.Owner));
                        // Queuing returns at once; the outcome arrives later through
                        // `actionResult`.
                        return 0;
                    }
                    else
                    {
                        // The mark added above is undone, so an unknown id does not stay listed as
                        // downloading.
                        curData.TryRemove(dto.DLID, out _);
                        return -1;
                    }
                }
                else
                    return -1;
            }
        }

        /// <summary>
        /// Runs off the UI thread from `bindVideoData`. It fetches the catalog list, then each
        /// catalog's coursewares, and appends them to `CURCOURSE.CourseWare` without clearing the
        /// list first.
        /// </summary>
        void LoadVideoData()
        {
            // `c` is the same object as `playFrm.CURCOURSE`, so the ids passed to the API and the
            // list being filled belong to one course.
            var c = playFrm.CURCOURSE;
            var ret = ApiHelper.GetClassCatalogs(c.classTypeId, c.classId, c.ctapId, c.subjectId, c.modulId, c.courseModulId, playFrm.CourseId);
            if (ret != null)
            {
                // noNodeYet is read once before the loop: when the course has no node yet, every
                // courseware is added and NodeID ends up as the catalog of the last item
                // processed; otherwise only items whose catalog equals the existing NodeID are
                // kept.
                bool noNodeYet = playFrm.CURCOURSE.NodeID == null;
                foreach (var t in ret)
                {
                    try
                    {
                        // The try block is per catalog: if one catalog's request throws, the error
                        // is logged and the loop goes on to the next catalog.
                        var v = ApiHelper.GetClassCourseWareList(c.classTypeId, c.classId, c.ctapId, c.subjectId, c.modulId, c.courseModulId, playFrm.CourseId, t.catalogId);
                        foreach (var p in v)
                        {
                            // Each item takes its group name and its `PID` from the catalog it was
                            // fetched under, which is what `bulkDown` matches `pids` against.
                            var item = new CourseWareVideo() { coursewareId = p.coursewareId, coursewareName = p.coursewareName, courseWareType = p.coursewareType, Vid = p.vid, coursewareGroupname = t.catalogName, DownStatus = p.downStatus, Progress = p.progress };
                            item.PID = t.catalogId;

                            if (noNodeYet)
                            {
                                playFrm.CURCOURSE.NodeID = item.PID;
                                playFrm.CURCOURSE.CourseWare.Add(item);
                            }
                            else
                            {
                                if (item.PID == playFrm.CURCOURSE.NodeID)
                                {
                                    playFrm.CURCOURSE.CourseWare.Add(item);
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        Logger.Error("LoadVideoData {}", ex);
                    }
                }
            }
        }
    }
}
