using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// Stands in for the API server's class tree (ApiHelper's ClassLessonDetailApi, ClassLessonDrillExtendApi,
    /// LockLessonNewApi, CoursewareInfo, CourseWareDocumentConvertApi, UserCenterApi keyframe, DownLoadApi
    /// video link, live info): the user's classes of data/api/catalog.json, each level with
    /// its study status, counts and lock state worked out from the records the client posted.
    /// Courseware types: 1 document, 2 paper, 3 video, 4 live.
    /// </summary>
    public partial class StubServer
    {
        [Route("POST", "/api/ClassLessonDetailApi/getClassSubjectMenuData")]
        private Response ApiSubjects(Request request)
        {
            return ApiAuth(request, user =>
            {
                var nodes = ApiNodes(user, request.Json);
                if (nodes.Count == 0) return ApiFail(10021, "班级不存在");
                var cl = nodes[0].Class;
                return ApiOk(new
                {
                    projectId = cl["projectId"], pypId = cl["pypId"], classTypeId = cl["classTypeId"],
                    subjectList = nodes.GroupBy(n => n.Subject).Select(g => new { subjectId = g.Key["subjectId"], subjectName = g.Key["subjectName"], studyStatus = ApiStudyStatus(user, g) == "passed" ? "1" : "0" })
                });
            });
        }

        [Route("POST", "/api/ClassLessonDetailApi/getClassModulsData")]
        private Response ApiModules(Request request)
        {
            return ApiAuth(request, user => ApiOk(ApiNodes(user, ApiGet(request.Json, "modulInfoList")?.FirstOrDefault()).GroupBy(n => n.Module).Select(g => new
            {
                modulId = g.Key["modulId"], modulName = g.Key["modulName"], moduleStudyAdvice = g.Key["advice"], moduleUpdateTimeDesc = g.Key["updateDesc"],
                studyStatus = ApiStudyStatus(user, g)
            })));
        }

        [Route("POST", "/api/ClassLessonDetailApi/getClassModulsInfo")]
        private Response ApiCourses(Request request)
        {
            return ApiAuth(request, user => ApiOk(ApiNodes(user, ApiGet(request.Json, "classCourseInfo")).GroupBy(n => n.Course).Select(g => new
            {
                courseModulId = g.Key["courseModulId"], courseId = g.Key["courseId"], courseName = g.Key["courseName"], courseElectiveStatus = "N",
                studyStatus = ApiStudyStatus(user, g)
            })));
        }

        [Route("POST", "/api/ClassLessonDetailApi/getClassCourseCatlogList")]
        private Response ApiCatalogs(Request request)
        {
            return ApiAuth(request, user => ApiOk(ApiNodes(user, ApiGet(request.Json, "classCatalogInfo")).GroupBy(n => n.Catalog).Select(g => new
            {
                catalogId = g.Key["catalogId"], catalogName = g.Key["catalogName"], catalogElectiveStatus = "N", studyStatus = ApiStudyStatus(user, g)
            })));
        }

        [Route("POST", "/api/ClassLessonDetailApi/getClassCourseWareList")]
        private Response ApiCoursewares(Request request)
        {
            return ApiAuth(request, user =>
            {
                var learned = ApiLearned(user);
                var played = ApiPlayed(user);
                var downloads = ApiMine("downloads", user).Select(d => (string)d["coursewareId"]).ToList();
                return ApiOk(ApiNodes(user, ApiGet(request.Json, "classCourseWareInfo")).Select(n => n.Courseware).Select(cw => new
                {
                    coursewareId = cw["coursewareId"], coursewareName = cw["coursewareName"], coursewareDuration = cw["duration"],
                    coursewareDownloadUrl = cw["url"] == null ? null : BaseUrl + cw["url"], vid = cw["vid"], coursewareVideoProvider = cw["provider"],
                    coursewareLiveUrl = cw["liveUrl"] == null ? null : BaseUrl + cw["liveUrl"],
                    paperId = cw["paperId"], coursewareElectiveStatus = "N", keepStatus = played.ContainsKey((string)cw["coursewareId"]) ? "Y" : "N",
                    coursewareType = cw["coursewareType"], coursewareStartTime = cw["startTime"], coursewareEndTime = cw["endTime"],
                    coursewareBeginState = ApiBeginState(cw), remindStatus = "N", remindStatusName = "未提醒",
                    coursewareHandoutOnlineUrl = (string)cw["coursewareType"] == "1" ? BaseUrl + cw["url"] : null,
                    downStatus = downloads.Contains((string)cw["coursewareId"]) ? 1 : 0,
                    progress = learned(cw) ? 100.0 : Math.Min(99.0, 100.0 * (played.TryGetValue((string)cw["coursewareId"], out int s) ? s : 0) / Math.Max(1, (int)cw["duration"]))
                }));
            });
        }

        /// <summary>Live: 1 not begun, 2 on air, 3 ended; others 0.</summary>
        private static string ApiBeginState(JObject cw)
        {
            if (cw["startTime"] == null) return "0";
            return DateTime.Now < DateTime.Parse((string)cw["startTime"]) ? "1" : DateTime.Now <= DateTime.Parse((string)cw["endTime"]) ? "2" : "3";
        }

        [Route("POST", "/api/ClassLessonDrillExtendApi/getMosaicAchievementModulsData")]
        private Response ApiModuleCounts(Request request)
        {
            return ApiAuth(request, user => ApiOk(ApiNodes(user, ApiGet(request.Json, "classInfoList")).GroupBy(n => n.Module).Select(g => ApiCounts(user, g, "modulId"))));
        }

        [Route("POST", "/api/ClassLessonDrillExtendApi/getClassCourseExtendData")]
        private Response ApiCourseCounts(Request request)
        {
            return ApiAuth(request, user => ApiOk(ApiNodes(user, ApiGet(request.Json, "modulInfo")).GroupBy(n => n.Course).Select(g => ApiCounts(user, g, "courseId"))));
        }

        [Route("POST", "/api/LockLessonNewApi/getChapterAvalModules")]
        private Response ApiModuleLocks(Request request)
        {
            return ApiAuth(request, user =>
            {
                var classNodes = ApiNodes(user, new JObject { ["classId"] = ApiStr(request.Json, "classId") });
                var asked = ApiIds(ApiGet(request.Json, "modulInfoList"));
                return ApiOk(classNodes.Select(n => n.Module).Distinct().Where(m => asked.Count == 0 || asked.Contains((string)m["modulId"])).Select(m =>
                {
                    var state = ApiLock(user, classNodes, m);
                    state.AddFirst(new JProperty("modulId", m["modulId"]));
                    return state;
                }));
            });
        }

        [Route("POST", "/api/ClassLessonDrillExtendApi/getChapterIdCoursewareExtendData")]
        private Response ApiCoursewareCounts(Request request)
        {
            return ApiAuth(request, user =>
            {
                var filter = ApiGet(request.Json, "courseware");
                var asked = ApiIds(ApiGet(filter, "coursewareInfos"));
                var learned = ApiLearned(user);
                var played = ApiPlayed(user);
                return ApiOk(ApiNodes(user, filter).Select(n => n.Courseware).Where(cw => asked.Count == 0 || asked.Contains((string)cw["coursewareId"])).Select(cw =>
                {
                    string paperId = (string)cw["paperId"] ?? (string)cw["wisdomPaperId"];
                    var sheets = paperId == null ? new List<JObject>() : ApiMine("sheets", user).Where(s => (string)s["paperId"] == paperId).ToList();
                    var sheet = sheets.LastOrDefault();
                    var paper = paperId == null ? null : ApiPaper(paperId);
                    int seconds = played.TryGetValue((string)cw["coursewareId"], out int s) ? s : 0;
                    return new
                    {
                        coursewareId = cw["coursewareId"], studyDuration = seconds,
                        studyStatus = learned(cw) ? "passed" : seconds > 0 || sheet != null ? "blocked" : "waiting",
                        knowledgeStarLevel = learned(cw) ? 3 : seconds > 0 ? 1 : 0, coursewareSource = cw["provider"],
                        stagePaperId = paperId, stageAnswerSheetId = sheet?["answersheetId"], stageAnswerSheetStatus = sheet?["answersheetStatus"],
                        coursewarePaperRecords = sheets.Count,
                        coursewarePaper = paper == null ? null : new
                        {
                            paperId, questionTotal = ApiQuestions(paper).Count(), answerQuestionTotal = sheet?["answers"]?.Count(a => !string.IsNullOrEmpty((string)a["userAnswer"])) ?? 0,
                            answerTimeType = "N", answerNumType = "N", answerStyle = paper["answerStyle"], subjectiveQuestionGradingMethod = "self"
                        }
                    };
                }));
            });
        }

        [Route("POST", "/api/CoursewareInfo/getRelevantInfo")]
        private Response ApiRelevantInfo(Request request)
        {
            return ApiAuth(request, user =>
            {
                var n = ApiNodes(user, request.Json).FirstOrDefault();
                if (n == null) return ApiFail(10020, "课件不存在");
                return ApiOk(new
                {
                    modulId = n.Module["modulId"], courseId = n.Course["courseId"], catalogId = n.Catalog["catalogId"], classId = n.Class["classId"], projectId = n.Class["projectId"]
                });
            });
        }

        /// <summary>The lecture files of a courseware: a document is its own, a video has its resources.</summary>
        private static IEnumerable<JObject> ApiHandouts(JObject cw)
        {
            if ((string)cw["coursewareType"] == "1")
                return new[] { new JObject { ["cowresourceId"] = "rs-" + cw["coursewareId"], ["name"] = cw["coursewareName"] + ".pdf", ["path"] = cw["url"] } };
            return cw["resources"]?.Children<JObject>() ?? Enumerable.Empty<JObject>();
        }

        /// <summary>DownDocumentReponse: per chapter its documents (handoutList) and the videos' lecture files (coursewareHandouts), with size and MD5 of the file.</summary>
        private object ApiDocuments(JObject user, List<ApiNode> nodes)
        {
            Func<ApiNode, JObject, object> file = (n, h) =>
            {
                var path = Path.Combine(DataDir, "www", (string)h["path"]);
                byte[] bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
                using (var md5 = MD5.Create())
                    return new
                    {
                        coursewareId = n.Courseware["coursewareId"], coursewareName = n.Courseware["coursewareName"], coursewareType = n.Courseware["coursewareType"],
                        cowresourcePath = BaseUrl + h["path"], cowresourceName = h["name"], cowresourceSize = bytes.Length.ToString(),
                        cowresourcePathmd5 = BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "").ToLowerInvariant(), cowresourceId = h["cowresourceId"]
                    };
            };
            var first = nodes.FirstOrDefault();
            return new
            {
                classId = first?.Class["classId"], modulId = first?.Module["modulId"], courseId = first?.Course["courseId"],
                catalogInfos = nodes.GroupBy(n => n.Catalog).Select(g => new
                {
                    catalogId = g.Key["catalogId"], catalogName = g.Key["catalogName"],
                    handoutList = g.Where(n => (string)n.Courseware["coursewareType"] == "1").SelectMany(n => ApiHandouts(n.Courseware).Select(h => file(n, h))),
                    coursewareHandouts = g.Where(n => (string)n.Courseware["coursewareType"] != "1").SelectMany(n => ApiHandouts(n.Courseware).Select(h => file(n, h)))
                })
            };
        }

        /// <summary>The documents of the course of a courseware, less the chapters already downloaded (catalogIds).</summary>
        [Route("POST", "/api/ClassLessonDetailApi/downLoadListApi")]
        private Response ApiCourseDocuments(Request request)
        {
            return ApiAuth(request, user =>
            {
                var n = ApiNodes(user, request.Json).FirstOrDefault();
                if (n == null) return ApiFail(10020, "课件不存在");
                var done = ApiIds(ApiGet(request.Json, "catalogIds"));
                return ApiOk(ApiDocuments(user, ApiNodes(user, new JObject { ["classId"] = n.Class["classId"], ["courseId"] = n.Course["courseId"] })
                    .Where(x => !done.Contains((string)x.Catalog["catalogId"])).ToList()));
            });
        }

        /// <summary>The page images of a document: the PNG files in the folder named like the PDF.</summary>
        [Route("POST", "/api/CourseWareDocumentConvertApi/PdfDocumentConvert")]
        private Response ApiDocumentPages(Request request)
        {
            return ApiAuth(request, user =>
            {
                string path = (ApiStr(request.Json, "filePath") ?? "").Replace(BaseUrl, "");
                string folder = Path.Combine(DataDir, "www", Path.ChangeExtension(path, null));
                if (!Directory.Exists(folder)) return ApiFail(10022, "文档不存在");
                var pages = Directory.GetFiles(folder, "*.png").Select(f => Path.GetFileNameWithoutExtension(f)).OrderBy(p => int.TryParse(p, out int i) ? i : 0);
                return ApiOk(new { data = pages.Select(p => new { pageIndex = p, url = BaseUrl + Path.ChangeExtension(path, null) + "/" + p + ".png" }) });
            });
        }

        [Route("POST", "/api/DownLoadApi/vedioLinkApi")]
        private Response ApiVideoLink(Request request)
        {
            return ApiAuth(request, user =>
            {
                var n = ApiNodes(user, request.Json).FirstOrDefault(x => (string)x.Courseware["coursewareType"] == "3");
                return n == null ? ApiFail(10020, "课件不存在") : ApiOk(new { videoAddress = BaseUrl + n.Courseware["url"] });
            });
        }

        [Route("POST", "/api/LiveApi/liveAssistGetInfo")]
        private Response ApiLiveInfo(Request request)
        {
            return ApiAuth(request, user =>
            {
                var cw = ApiNodes(user, request.Json).Select(n => n.Courseware).FirstOrDefault(x => (string)x["coursewareType"] == "4");
                return cw == null ? ApiFail(10023, "直播不存在") : ApiOk(new { coursewareBeginstate = ApiBeginState(cw) });
            });
        }

        [Route("POST", "/api/UserCenterApi/keyframe")]
        private Response ApiKeyframes(Request request)
        {
            return ApiAuth(request, user =>
            {
                var cw = ApiNodes(user, new JObject { ["coursewareId"] = ApiStr(request.Json, "coursewareId") }).Select(n => n.Courseware).FirstOrDefault();
                return ApiOk(new { data = cw?["keyframes"] ?? new JArray() });
            });
        }
    }
}
