using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Enums;
using ClientCommon;
using ClientCommon.ApiDto;
using System.Web.Script.Serialization;
using Common;
using Common.Dto;
using System.IO;
using AutoMapper;
using Common.Model;
using CefSharp;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Forms;
using ClientCommon.Dto;
using System.Configuration;
using ClientCommon.MapperConfig;

namespace LanleVia.JsEvent
{
    public class JsDownVideoEvent
    {
        DownVideo form;
        Play playFrm;
        UserDataModel userModel;

        public JsDownVideoEvent(DownVideo form, Play play)
        {
            this.form = form;
            playFrm = play;
            userModel = Config.GetConfig().userData;
        }

        public void Close()
        {
            form.Close();
        }


        public async void bindVideoData(IJavascriptCallback javascriptCallback)
        {
            await Task.Run(() =>
            {
                LoadVideoData();
            });
            // The dictionaries are read after LoadVideoData finishes, so the page receives the
            // state as it was at that point.
            object obj = new { DownIng = Config.GetConfig().DownIng, DownCompleted = Config.GetConfig().DownCompleted };
            await javascriptCallback.ExecuteAsync(new Serializer().ObjectToString(obj));
        }

        public string bindata()
        {
            object obj = new { DownIng = Config.GetConfig().DownIng, DownCompleted = Config.GetConfig().DownCompleted };
            return new Serializer().ObjectToString(obj);
        }

        /// <summary>
        /// Returns 1 while the id is in DownIng, 2 once it is in DownCompleted, else 0; DownIng is
        /// checked first, so an id in both reports 1. A missing match yields a default pair whose
        /// Key is null, which is what the null checks detect.
        /// </summary>
        public int GetCourseWareDownStatus(string CourseWareId)
        {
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
        /// status follows the web page's codes: 1 returns the average download percentage, 3
        /// returns the transcoding number of the first row in MPXFZTranCoding, any other status
        /// with rows present ends at -1, and no rows at all also gives -1.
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
                            // Each progress row is turned into a percentage and the rows are
                            // averaged with equal weight, e.g. rows at 50/100 and 30/60 bytes give
                            // (50 + 50) / 2 = 50. Rows with a zero total are left out to avoid
                            // dividing by zero; -1 means no row has a known size yet.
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
        /// Only courseware of type "3" is queued; for others a message box is shown in single mode
        /// and false is returned. In bulk mode nothing is shown, so callers can loop over mixed
        /// items quietly.
        /// </summary>
        public bool DownVideo(string coursewareid, bool isBulk = false)
        {
            var model = playFrm.CURCOURSE.CourseWare.FirstOrDefault(p => p.CourseWareID == coursewareid);
            if (model != null)
            {
                if (model.type == "3")
                {
                    var dto = new DownInfoModel();
                    dto.DLType = DownTypeEnum.CourseWare;
                    dto.DLID = coursewareid;
                    dto.DLTitle = model.CourseWareName;
                    dto.IsBulk = isBulk;
                    down(dto, !isBulk);
                }
                else
                {
                    if (!isBulk)
                    {
                        MessageBox.Show("only video course ware can download");
                    }
                    return false;
                }
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// A null argument means every courseware in the current course; otherwise each element
        /// passed from the page is treated as a courseware id. Results of the single downloads are
        /// ignored, so true only means the loop ran.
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

        public bool bulkDown(dynamic obj)
        {
            if (obj == null)
                return false;
            else
            {
                if (playFrm.CURCOURSE != null)
                {
                    var pids = obj.pids;
                    // For each pid from the page object, all coursewares whose PID matches are
                    // queued in bulk mode.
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
        /// bulk CourseBase file has no entry for this courseware. The id is put in DownIng before
        /// the lookup, so on -1 it stays marked as downloading.
        /// </summary>
        public int down(DownInfoModel dto, bool isShowMsg = true, bool isBulk = false)
        {
            dto.DLType = DownTypeEnum.CourseWare;
            var curData = Config.GetConfig().DownIng;
            if (curData.ContainsKey(dto.DLID))
            {
                if (isShowMsg)
                {
                    MessageBox.Show(string.Format("{0}({1})", dto.DLTitle, EnumHelper.GetEnumDescription(DownIngEnum.Ing)));
                }
                return 1;
            }
            else
            {
                // The id is added before the task is queued so a second request during the
                // download hits the ContainsKey branch and is not queued twice.
                curData.Add(dto.DLID, dto.DLTitle);
                Config.GetConfig().DownIng = curData;
                Log.info(Config.GetConfig().DownIng);
                playFrm.ToSecond(DownType.CourseWare);
                var uservideofile = DBHelper.Instance.GetBulkUserVideo(PlayVideoTypeEnum.Bulk, playFrm.CURCOURSE.ProID, "CourseBase");
                if (uservideofile == null)
                {
                    // With no stored bulk file a new empty model is used, so the lookup below
                    // finds nothing and the method returns -1.
                    uservideofile = new UserResultModel();
                }
                if (uservideofile != null)
                {
                    var playDto = uservideofile.VideoInfo.FirstOrDefault(p => p.CourseWareID == dto.DLID);
                    if (playDto != null)
                    {
                        // Runs when the download task reports a result. It removes the id from the
                        // same dictionary object that was added to, so DownIng reflects the
                        // change.
                        Action<DownResult> actionResult = (rs) =>
                        {
                            Log.info("下载结果：" + rs.ResultStutatus);
                            curData.Remove(dto.DLID);
                            Log.info(Config.GetConfig().DownIng);
                            var curDataD = Config.GetConfig().DownCompleted;
                            ///下载队列里去除
                            var pros = Config.GetConfig().DLProgress;
                            if (pros.Any())
                            {
                                // The filtered list is only kept in the local variable; Config's
                                // DLProgress itself is not reassigned here.
                                pros = pros.Where(p => p.CourseWareID != dto.DLID).ToList();
                            }
                            ///10002是删除任务以后的状态
                            if (rs.ResultStutatus == DownIngEnum.Error && Convert.ToString(rs.ResultMsg) == "10002")
                            {
                                if (isShowMsg)
                                {
                                    MessageBox.Show(string.Format("{0}：{1}", dto.DLTitle, EnumHelper.GetEnumDescription(DownIngEnum.Ctrled)));
                                }
                            }
                            ///正常完成
                            else if (rs.ResultStutatus == DownIngEnum.Completed)
                            {
                                NotifyIconBalloonTipHelper.ShowBalloonTip(2000, Config.GetConfig().Lan.Tip, string.Format("{0}：{1}", dto.DLTitle, Config.GetConfig().Lan.Complete), ToolTipIcon.Info);
                                if (isShowMsg)
                                {
                                    // The data refresh and the page callbacks below run only when
                                    // isShowMsg is true, so a single download from DownVideo
                                    // (isShowMsg true, isBulk false) updates the node but never
                                    // calls the bulk callback on completion.
                                    MessageBox.Show(string.Format("{0}：{1}", dto.DLTitle, Config.GetConfig().Lan.Complete));
                                    //重新请求数据
                                    if (Config.GetConfig().CURREEIT != null && Config.GetConfig().CURREEIT.ID == playFrm.CURCOURSE.ProID)
                                    {
                                        // The evaluation detail is fetched again only when the
                                        // cached one belongs to the current course, so its
                                        // completion state matches the new download.
                                        var _ret = Config.GetConfig().RequestPlayEvaluateDetail(Config.GetConfig().CURREEIT.ID);
                                        Config.GetConfig().CURREEIT = _ret.ReEIT;
                                    }
                                    try
                                    {
                                        var _r = Config.GetConfig().InSertUserNodeResult(playFrm.CURCOURSE);
                                        if (_r.result)
                                        {
                                            playFrm.htmlBrowser1.ExecuteScriptAsync("changeNodeStatus(" + _r.proid + "," + dto.DLID + ",'Complete');");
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
                        // The processor count comes from the stored DLProcessorCount setting; when
                        // it is absent or not a number, 2 is used.
                        var _pc = Common.Utils.ConvertHelper.ToInt(DBHelper.Instance.GetSpecialConfig("DLProcessorCount"));
                        if (_pc == null)
                        {
                            _pc = 2;
                        }
                        Config.GetConfig().V3C.AddTask(new DownProcess(playDto, actionResult, _pc.Value));
                        return 0;
                    }
                    else
                        return -1;
                }
                else
                    return -1;
            }
        }

        void LoadVideoData()
        {
            var ret = Config.GetConfig().RequestPlayEvaluateDetail(playFrm.CourseId);
            if (ret != null)
            {
                var _ret = AutoMapData.MapCourseDetail(ret);
                if (_ret != null)
                {
                    var t = _ret.CourseWare;
                    var ids = t.Select(p => p.CourseWareID).ToList();
                    var recourse = Config.GetConfig().RequestCoursewares(ids);
                    var v = recourse.Select(p => ToCourseWareVideo(p));
                    // flag is read once before the loop: when the course has no node yet, every
                    // courseware is added and NodeID ends up as the PID of the last item
                    // processed; otherwise only items whose PID equals the existing NodeID are
                    // kept.
                    bool flag = playFrm.CURCOURSE.NodeID == null;
                    // v is a lazy query, so each Count() and ElementAt(i) re-runs
                    // ToCourseWareVideo over the result list; index i is assumed to line up with
                    // t[i], so RequestCoursewares must return entries in the same order and number
                    // as ids, or an IndexOutOfRange is caught and logged per item.
                    for (int i = 0; i < v.Count(); i++)
                    {
                        try
                        {
                            // ToCourseWareVideo returns null when no module has a non-zero
                            // PlayType, so setting PID here throws, and that entry is skipped by
                            // the catch below.
                            var item = v.ElementAt(i);
                            item.PID = t[i].PID;

                            if (flag)
                            {
                                playFrm.CURCOURSE.NodeID = t[i].PID;
                                playFrm.CURCOURSE.CourseWare.Add(item);
                                playFrm.CURCOURSE.Name = ret.Course.Name;
                                playFrm.CURCOURSE.TCName = ret.Course.TCName;
                                playFrm.CURCOURSE.TOCActive = (int)ret.Course.ActiveFlag;
                                Config.GetConfig().SaveCourseFile(_ret);
                            }
                            else
                            {
                                if (t[i].PID == playFrm.CURCOURSE.NodeID)
                                {
                                    playFrm.CURCOURSE.CourseWare.Add(item);
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            Log.error("LoadVideoData " + ex.ToString());
                        }
                    }
                    if (v.Any())
                    {
                        UpdateUserNodeResult(AutoMapData.MapCourse(playFrm.CURCOURSE, playFrm.user, playFrm.CourseId));
                    }
                }
            }
        }

        CourseWareVideo ToCourseWareVideo(coursewareDto c)
        {
            var retobj = AutoMapData.MapCoursewareDto(c);
            if (retobj != null)
            {
                var ret = retobj.BigModuleList;
                if (ret != null)
                {
                    var pt = ret.FirstOrDefault(p => p.PlayType != 0);
                    if (pt != null)
                    {
                        var v = new List<CourseWareVideo>();
                        foreach (var item in ret)
                        {
                            // When LocaleVideoUrl is set and the remote url starts with it, the
                            // local url is that prefix plus the video path up to its first dot
                            // plus ".mp4"; e.g. prefix "p/" with path "a.ts" gives "p/a.mp4".
                            // Otherwise the remote url is reused.
                            var tts = ConfigurationManager.AppSettings["LocaleVideoUrl"].Trim();
                            if (!string.IsNullOrWhiteSpace(tts))
                            {
                                if (item.VideoUrl.StartsWith(tts))
                                {
                                    item.NATVideoUrl = string.Format("{0}{1}.mp4", tts, item.VideoPath.Split('.')[0]);
                                }
                                else
                                    item.NATVideoUrl = item.VideoUrl;
                            }
                            else
                            {
                                item.NATVideoUrl = item.VideoUrl;
                            }
                            v.Add(new CourseWareVideo() { CourseWareID = c.CourseWareID, VideoInfo = new VideoDto() { Platform = (PlayTypeEnum)item.PlayType, TsData = item.VideoPath, VideoId = item.VideoUrl, VideoName = item.VideoName.Trim(), VideoNum = item.Num, LocalVideoId = item.NATVideoUrl } });
                        }
                        return new CourseWareVideo() { CourseWareID = c.CourseWareID, NodeID = c.NodeID, PlayType = (PlayTypeEnum)pt.PlayType, CourseWareVideoList = v };
                    }
                }
            }
            return null;
        }

        void UpdateUserNodeResult(VideoDto c)
        {
            try
            {
                string path = Config.GetConfig().DBFilePath;
                // The personal result file lives at DBFilePath + personal type + node id + user id
                // + course id + ".json"; nothing is updated when it is absent.
                path = string.Format(@"{0}{1}\{2}\{3}\{4}.json", path, (int)PlayVideoTypeEnum.Personal, userModel.curnode.NodeID, userModel.userid, c.ProID);
                if (File.Exists(path))
                {
                    var ss = File.ReadAllText(path);
                    var JS = new JavaScriptSerializer();
                    var dto = JS.Deserialize<UserResultModel>(ss);
                    if (dto != null)
                    {
                        if (dto.VideoInfo != null)
                        {
                            if (dto.VideoInfo.Any())
                            {
                                // Entries for coursewares no longer in the course are dropped
                                // first, so the First lookup below always finds a match.
                                dto.VideoInfo = dto.VideoInfo.Where(p => c.CourseWares.Any(k => k.CourseWareID == p.CourseWareID)).ToList();
                                c.CourseWares.ForEach(p =>
                                {
                                    if (p.BigModuleList != null)
                                    {
                                        p.BigModuleList.ForEach(k =>
                                        {
                                            if (k.UserVideoClass != null)
                                            {
                                                // Missing ID and Title are filled from VideoClassID
                                                // and VideoClassTitle before the classes are copied
                                                // onto the stored entries.
                                                if (k.UserVideoClass.ID == null)
                                                    k.UserVideoClass.ID = ConvertHelper.ToInt(k.UserVideoClass.VideoClassID);
                                                if (k.UserVideoClass.Title == null)
                                                    k.UserVideoClass.Title = k.UserVideoClass.VideoClassTitle;
                                            }
                                        });
                                    }
                                });
                                dto.VideoInfo.ForEach(p =>
                                {
                                    var ps = c.CourseWares.First(k => k.CourseWareID == p.CourseWareID);
                                    p.CourseWareName = ps.CourseWareName;
                                    p.PlatfromVideoClass = ps.PlatfromVideoClass;
                                    p.UserVideoClass = ps.UserVideoClass;
                                });
                                dto.ProName = c.ProName;
                                Config.GetConfig().SaveUserNodeResult(dto);
                                // The per-video-name copy is written only once; its node name is
                                // read from the page's curnode.name, and Wait blocks until the
                                // script returns.
                                if (!File.Exists(path.Replace(".json", "_" + userModel.VideoName + ".json")))
                                {
                                    var curnode = playFrm.htmlBrowser1.EvaluateScriptAsync("curnode.name");
                                    curnode.Wait();
                                    userModel.curnode.Name = curnode.Result.Result.ToString();
                                    Config.GetConfig().SaveUserNodeResult(dto, userModel.VideoName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.info("更新CourseBaseJson文件异常：" + ex.ToString());
            }
        }

        void AddToCourseBase(CourseWareVideo k)
        {
            string path = Config.GetConfig().DBFilePath;
            path = string.Format(@"{0}{1}\{2}\{3}", path, (int)PlayVideoTypeEnum.Bulk, playFrm.CURCOURSE.NodeID, "CourseBase");
            path = path + @"\" + playFrm.CURCOURSE.ProID + ".json";
            // A courseware is appended to the bulk CourseBase file only when the file exists and
            // does not yet hold that id, so repeated calls add no duplicates.
            if (File.Exists(path))
            {
                var str = File.ReadAllText(path);
                var jss = new JavaScriptSerializer();
                var o = jss.Deserialize<UserResultModel>(str);
                var oo = o.VideoInfo.FirstOrDefault(p => p.CourseWareID == k.CourseWareID);
                if (oo == null)
                {
                    o.VideoInfo.Add(k);
                    var strw = jss.Serialize(o);
                    File.WriteAllText(path, strw);
                }
            }
        }
    }
}
