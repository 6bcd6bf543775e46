using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// Stands in for the program's API server (ClientCommon.Helper.ApiHelper through ApiClient, setting
    /// apiUrl): POST /api/{container}/{request} with a JSON body, the login's token in the "token" header,
    /// answers {code, msg, data} (code 0 = done). This file: tokens, the course catalogue
    /// (data/api/catalog.json: classes, subjects, modules, courses, chapters, coursewares) and study
    /// progress from what the client posted (data/api/records/*.json).
    /// </summary>
    public partial class StubServer
    {
        private const int ApiTokenExpired = 10001, ApiLoggedInElsewhere = 10002;

        private class ApiSession
        {
            public int UserId;
            public DateTime LastUsed;
            public bool Replaced;
        }

        /// <summary>One courseware with the levels above it.</summary>
        private class ApiNode
        {
            public JObject Class, Subject, Module, Course, Catalog, Courseware;
        }

        private readonly Dictionary<string, ApiSession> apiSessions = new Dictionary<string, ApiSession>();

        private static Response ApiOk(object data = null)
        {
            return Response.Json(new JObject { ["code"] = 0, ["msg"] = "成功", ["data"] = data == null ? JValue.CreateNull() : data as JToken ?? JToken.FromObject(data) });
        }

        private static Response ApiFail(int code, string msg)
        {
            return Response.Json(new JObject { ["code"] = code, ["msg"] = msg, ["data"] = JValue.CreateNull() });
        }

        /// <summary>A member of a JSON object by name in any letter case; null when absent or null.</summary>
        private static JToken ApiGet(JToken obj, string name)
        {
            var value = (obj as JObject)?.GetValue(name, StringComparison.OrdinalIgnoreCase);
            return value == null || value.Type == JTokenType.Null ? null : value;
        }

        private static string ApiStr(JToken obj, string name)
        {
            return ApiGet(obj, name)?.ToString();
        }

        /// <summary>Ids given as a JSON array, a JSON text of one, or a comma list.</summary>
        private static List<string> ApiIds(JToken value)
        {
            if (value == null) return new List<string>();
            if (value.Type == JTokenType.String && value.ToString().TrimStart().StartsWith("[")) value = JToken.Parse(value.ToString());
            if (value is JArray array) return array.Select(v => v is JObject o ? (ApiStr(o, "coursewareId") ?? ApiStr(o, "modulId")) : v.ToString()).ToList();
            return value.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
        }

        /// <summary>Runs the handler for the user of the request's token, or refuses a token not issued, expired or replaced.</summary>
        private Response ApiAuth(Request request, Func<JObject, Response> handler)
        {
            string token = request.Headers["token"] ?? "";
            ApiSession session;
            if (!apiSessions.TryGetValue(token, out session) || DateTime.Now - session.LastUsed > TimeSpan.FromMinutes((double)ReadData("config.json")["apiTokenMinutes"]))
            {
                WriteLog("api token refused: " + request.Path);
                return ApiFail(ApiTokenExpired, "登录已失效，请重新登录");
            }
            if (session.Replaced)
            {
                return ApiFail(ApiLoggedInElsewhere, "您的账号已在其他地方登录");
            }
            session.LastUsed = DateTime.Now;
            return handler(ApiAccount(session.UserId));
        }

        /// <summary>A user of users.json with the extras of api/accounts.json (youlunum, avatar, WeChat openId).</summary>
        private JObject ApiAccount(int id)
        {
            var user = (JObject)ReadData("users.json").First(u => (int)u["id"] == id).DeepClone();
            var extra = ReadData("api/accounts.json").FirstOrDefault(a => (int)a["id"] == id) as JObject;
            if (extra != null) user.Merge(extra);
            return user;
        }

        /// <summary>Issues a token for the user (or takes the one the client's login gave); the user's earlier tokens now answer "logged in elsewhere".</summary>
        private string ApiIssueToken(int userId, string token = null)
        {
            foreach (var session in apiSessions.Values.Where(s => s.UserId == userId)) session.Replaced = true;
            token = token ?? Guid.NewGuid().ToString("N");
            apiSessions[token] = new ApiSession { UserId = userId, LastUsed = DateTime.Now };
            return token;
        }

        private JArray ApiRecords(string kind)
        {
            return ReadData("api/records/" + kind + ".json") as JArray ?? new JArray();
        }

        /// <summary>Stores what the client posted, with the user, the time and an id.</summary>
        private JObject ApiAppend(string kind, JObject user, JToken posted)
        {
            var records = ApiRecords(kind);
            var record = posted as JObject ?? new JObject();
            record["recordId"] = Guid.NewGuid().ToString("N");
            record["userId"] = user["id"];
            record["recordTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            records.Add(record);
            WriteData("api/records/" + kind + ".json", records);
            return record;
        }

        private IEnumerable<JObject> ApiMine(string kind, JObject user)
        {
            return ApiRecords(kind).Children<JObject>().Where(r => (int)r["userId"] == (int)user["id"]);
        }

        private JObject ApiProject(string projectId)
        {
            return ReadData("api/catalog.json")["projects"].Children<JObject>().FirstOrDefault(p => (string)p["projectId"] == projectId);
        }

        /// <summary>Every courseware of the user's classes, in catalogue order.</summary>
        private List<ApiNode> ApiTree(JObject user)
        {
            var nodes = new List<ApiNode>();
            foreach (JObject cl in ReadData("api/catalog.json")["classes"])
                if (cl["userIds"].Values<int>().Contains((int)user["id"]))
                    foreach (JObject s in cl["subjects"])
                        foreach (JObject m in s["modules"])
                            foreach (JObject co in m["courses"])
                                foreach (JObject ca in co["catalogs"])
                                    foreach (JObject cw in ca["coursewares"])
                                        nodes.Add(new ApiNode { Class = cl, Subject = s, Module = m, Course = co, Catalog = ca, Courseware = cw });
            return nodes;
        }

        /// <summary>The user's coursewares under the ids the request names (classId, subjectId, modulId, courseId, catalogId, coursewareId).</summary>
        private List<ApiNode> ApiNodes(JObject user, JToken filter)
        {
            return ApiTree(user).Where(n => ApiMatches(filter, "classId", n.Class) && ApiMatches(filter, "subjectId", n.Subject) && ApiMatches(filter, "modulId", n.Module)
                && ApiMatches(filter, "courseId", n.Course) && ApiMatches(filter, "catalogId", n.Catalog) && ApiMatches(filter, "coursewareId", n.Courseware)).ToList();
        }

        private static bool ApiMatches(JToken filter, string name, JObject level)
        {
            string id = ApiStr(filter, name);
            return string.IsNullOrEmpty(id) || (string)level[name] == id;
        }

        /// <summary>Seconds the user played of each courseware (play records).</summary>
        private Dictionary<string, int> ApiPlayed(JObject user)
        {
            return ApiMine("plays", user).GroupBy(p => (string)p["coursewareId"]).ToDictionary(g => g.Key, g => g.Sum(p => (int?)p["playrdDuration"] ?? 0));
        }

        /// <summary>
        /// Learned: a video or live played for its duration, a paper handed in, a document downloaded.
        /// </summary>
        private Func<JObject, bool> ApiLearned(JObject user)
        {
            var played = ApiPlayed(user);
            var papers = new HashSet<string>(ApiMine("sheets", user).Where(s => (string)s["answersheetStatus"] == "Y").Select(s => (string)s["paperId"]));
            var downloads = new HashSet<string>(ApiMine("downloads", user).Select(d => (string)d["coursewareId"]));
            return cw =>
            {
                switch ((string)cw["coursewareType"])
                {
                    case "1": return downloads.Contains((string)cw["coursewareId"]);
                    case "2": return papers.Contains((string)cw["paperId"]);
                    default: return played.TryGetValue((string)cw["coursewareId"], out int seconds) && seconds >= (int)cw["duration"];
                }
            };
        }

        /// <summary>passed: all learned; blocked: started; waiting: not started.</summary>
        private string ApiStudyStatus(JObject user, IEnumerable<ApiNode> nodes)
        {
            var learned = ApiLearned(user);
            var played = ApiPlayed(user);
            var list = nodes.ToList();
            if (list.Count > 0 && list.All(n => learned(n.Courseware))) return "passed";
            return list.Any(n => learned(n.Courseware) || played.ContainsKey((string)n.Courseware["coursewareId"])) ? "blocked" : "waiting";
        }

        /// <summary>A level's id (idName) with its totals of coursewares, learned ones and seconds played.</summary>
        private JObject ApiCounts(JObject user, IGrouping<JObject, ApiNode> nodes, string idName)
        {
            var learned = ApiLearned(user);
            var played = ApiPlayed(user);
            var list = nodes.ToList();
            return new JObject
            {
                [idName] = nodes.Key[idName],
                ["totalCoursewareCount"] = list.Count,
                ["learnedCoursewareCount"] = list.Count(n => learned(n.Courseware)),
                ["learnedTime"] = list.Sum(n => played.TryGetValue((string)n.Courseware["coursewareId"], out int s) ? s : 0)
            };
        }

        /// <summary>A module is locked while a module before it (frontModuleIds) is not passed.</summary>
        private JObject ApiLock(JObject user, List<ApiNode> classNodes, JObject module)
        {
            var front = module["frontModuleIds"].Values<string>().ToList();
            var open = front.Where(id => ApiStudyStatus(user, classNodes.Where(n => (string)n.Module["modulId"] == id)) != "passed").ToList();
            var names = classNodes.Where(n => open.Contains((string)n.Module["modulId"])).Select(n => (string)n.Module["modulName"]).Distinct();
            return new JObject
            {
                ["lockedStatus"] = open.Count > 0 ? "locked" : "unlock",
                ["lockedTip"] = open.Count > 0 ? "请先学完" + string.Join("、", names.Select(n => "《" + n + "》")) : ""
            };
        }

        private static bool ApiExpired(JObject cl)
        {
            return DateTime.Parse((string)cl["expireDate"]) < DateTime.Today;
        }
    }
}
