using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// Stands in for the API server's papers (ApiHelper's UserCenterApi paper requests, PaperApi,
    /// WisdomLearningApi, ccAnswerSheetList, CollectQuestionApi): papers of data/api/papers.json with
    /// their sections and questions (types 1 single choice, 2 multiple choice, 3 true/false, 4 indefinite
    /// choice, 5 subjective, 6 fill-in with blanks split by "|"), answer sheets scored on hand-in and
    /// stored (userAnswers: a JSON array of {questionId, userAnswer}; answersheetStatus "Y" = handed in),
    /// collected questions.
    /// </summary>
    public partial class StubServer
    {
        private class ApiQuestion
        {
            public JObject Section, Question;
            public int Seq;
        }

        private JObject ApiPaper(string paperId)
        {
            return ReadData("api/papers.json").Children<JObject>().FirstOrDefault(p => (string)p["paperId"] == paperId);
        }

        private static IEnumerable<ApiQuestion> ApiQuestions(JObject paper)
        {
            int seq = 0;
            return paper["sections"].Children<JObject>().SelectMany(s => s["questions"].Children<JObject>().Select(q => new ApiQuestion { Section = s, Question = q, Seq = ++seq })).ToList();
        }

        private IEnumerable<ApiQuestion> ApiAllQuestions()
        {
            return ReadData("api/papers.json").Children<JObject>().SelectMany(ApiQuestions);
        }

        /// <summary>right, wrong, none (not answered) or estimate (subjective, not scored).</summary>
        private static string ApiDecide(JObject question, string answer)
        {
            if (string.IsNullOrWhiteSpace(answer)) return "none";
            string right = (string)question["questionAnswer"];
            switch ((string)question["questionType"])
            {
                case "5": return "estimate";
                case "2":
                case "4": return string.Concat(answer.ToUpperInvariant().Where(char.IsLetter).OrderBy(c => c)) == string.Concat(right.OrderBy(c => c)) ? "right" : "wrong";
                case "6": return answer.Split('|').Select(a => a.Trim()).SequenceEqual(right.Split('|')) ? "right" : "wrong";
                default: return string.Equals(answer.Trim(), right, StringComparison.OrdinalIgnoreCase) ? "right" : "wrong";
            }
        }

        private static double ApiScore(JObject sheet)
        {
            return sheet["answers"].Where(a => (string)a["decide"] == "right").Sum(a => (double)a["score"]);
        }

        [Route("POST", "/api/UserCenterApi/paperAnswer")]
        [Route("POST", "/api/WisdomLearningApi/wisdomAnswerResult")]
        private Response ApiSubmitAnswer(Request request)
        {
            return ApiAuth(request, user =>
            {
                var paper = ApiPaper(ApiStr(request.Json, "paperId"));
                if (paper == null) return ApiFail(10030, "试卷不存在");
                var given = JArray.Parse(ApiStr(request.Json, "userAnswers") ?? "[]").ToDictionary(a => ApiStr(a, "questionId"), a => ApiStr(a, "userAnswer"));
                var sheets = ApiRecords("sheets");
                var sheet = sheets.Children<JObject>().FirstOrDefault(s => (string)s["answersheetId"] == ApiStr(request.Json, "answersheetId") && (int)s["userId"] == (int)user["id"]);
                if (sheet == null)
                {
                    // one '_'-separated piece per question, the shape the records window reads
                    sheet = new JObject { ["answersheetId"] = Guid.NewGuid().ToString("N") + string.Concat(ApiQuestions(paper).Skip(1).Select(q => "_" + q.Seq)), ["userId"] = user["id"], ["paperId"] = paper["paperId"], ["recordTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                    sheets.Add(sheet);
                }
                foreach (var name in new[] { "answersheetStatus", "answersheetDurationtime", "classUniquecode", "answersheetSourcetype", "projectCode", "classId", "modulId", "sourceId", "papertypeCode" })
                    if (ApiGet(request.Json, name) != null) sheet[name] = ApiGet(request.Json, name);
                sheet["modifiedTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sheet["answers"] = new JArray(ApiQuestions(paper).Select(q =>
                {
                    string answer;
                    given.TryGetValue((string)q.Question["questionId"], out answer);
                    return new JObject
                    {
                        ["answersheetdetailId"] = sheet["answersheetId"] + "-" + q.Seq, ["questionId"] = q.Question["questionId"], ["userAnswer"] = answer,
                        ["decide"] = ApiDecide(q.Question, answer), ["score"] = q.Question["score"], ["questionType"] = q.Question["questionType"]
                    };
                }));
                sheet["score"] = ApiScore(sheet);
                WriteData("api/records/sheets.json", sheets);
                return ApiOk(new { answersheetId = sheet["answersheetId"], answerScore = sheet["score"] });
            });
        }

        private JObject ApiSheet(JObject user, string answersheetId)
        {
            return ApiMine("sheets", user).FirstOrDefault(s => (string)s["answersheetId"] == answersheetId);
        }

        [Route("POST", "/api/UserCenterApi/paperInfo")]
        private Response ApiPaperInfo(Request request)
        {
            return ApiAuth(request, user =>
            {
                var paper = ApiPaper(ApiStr(request.Json, "paperId"));
                return paper == null ? ApiFail(10030, "试卷不存在") : ApiOk(new
                {
                    questionTotal = ApiQuestions(paper).Count(), examDuration = paper["examDuration"], paperName = paper["paperName"],
                    paperScoretotal = ApiQuestions(paper).Sum(q => (double)q.Question["score"]), papertypeCode = paper["papertypeCode"],
                    classUniquecode = ApiTree(user).FirstOrDefault(n => (string)n.Courseware["paperId"] == (string)paper["paperId"] || (string)n.Courseware["wisdomPaperId"] == (string)paper["paperId"])?.Class["classId"], projectId = paper["projectId"],
                    projectCode = ApiProject((string)paper["projectId"])?["projectCode"]
                });
            });
        }

        [Route("POST", "/api/UserCenterApi/paperQuestionList")]
        private Response ApiQuestionList(Request request)
        {
            return ApiAuth(request, user =>
            {
                var paper = ApiPaper(ApiStr(request.Json, "paperId"));
                if (paper == null) return ApiFail(10030, "试卷不存在");
                var ids = ApiIds(ApiGet(request.Json, "questionIds"));
                var collects = ApiMine("collects", user).ToList();
                var data = ApiQuestions(paper).Where(q => ids.Count == 0 || ids.Contains((string)q.Question["questionId"])).Select(q =>
                {
                    var collect = collects.FirstOrDefault(c => (string)c["collectContent"] == (string)q.Question["questionId"]);
                    return new
                    {
                        paperquestiondetailId = paper["paperId"] + "-" + q.Question["questionId"], questionId = q.Question["questionId"], questionType = q.Question["questionType"],
                        questionTitle = q.Question["questionTitle"], questionContent = q.Question["questionContent"], paperquestiondetailSeq = q.Seq,
                        questionstemContent = q.Section["papersubjectMemo"], papersubjectId = q.Section["papersubjectId"], papersubjectType = q.Section["questionType"],
                        papersubjectSeq = paper["sections"].ToList().IndexOf(q.Section) + 1, collectStatus = collect != null ? "Y" : "N",
                        questionstemId = q.Section["papersubjectId"], collectId = collect?["recordId"], score = q.Question["score"]
                    };
                }).ToList();
                return ApiOk(new { count = data.Count, data });
            });
        }

        /// <summary>The sheet by section, with each answer's decision, score and done state (1 right, 2 not); answersheetdetailDecidestatus filters (right, wrong, none, estimate).</summary>
        [Route("POST", "/api/UserCenterApi/paperAnswerBrief")]
        private Response ApiAnswerBrief(Request request)
        {
            return ApiAuth(request, user =>
            {
                var sheet = ApiSheet(user, ApiStr(request.Json, "answersheetId"));
                if (sheet == null) return ApiFail(10031, "答题记录不存在");
                string decide = ApiStr(request.Json, "answersheetdetailDecidestatus");
                var questions = ApiQuestions(ApiPaper((string)sheet["paperId"])).ToList();
                var data = questions.GroupBy(q => q.Section).Select((g, i) => new
                {
                    papersubjectName = g.Key["papersubjectName"], questionType = g.Key["questionType"], papersubjectSeq = i + 1, papersubjectMemo = g.Key["papersubjectMemo"],
                    questionList = g.Select(q => new { q, a = sheet["answers"].First(a => (string)a["questionId"] == (string)q.Question["questionId"]) })
                        .Where(x => string.IsNullOrEmpty(decide) || (string)x.a["decide"] == decide).Select(x => new
                        {
                            questionId = x.q.Question["questionId"], answersheetdetailDecidestatus = x.a["decide"], paperquestiondetailSeq = x.q.Seq,
                            paperquestiondetailId = sheet["paperId"] + "-" + x.q.Question["questionId"], answersheetdetailAllowmodify = (string)sheet["answersheetStatus"] == "Y" ? "N" : "Y",
                            answersheetdetailUseranswer = x.a["userAnswer"], answersheetdetailId = x.a["answersheetdetailId"],
                            score = x.q.Question["score"], doneState = (string)x.a["decide"] == "right" ? 1 : 2,
                            answerSheets = new[] { new { questionId = x.q.Question["questionId"], questionType = x.q.Question["questionType"], isRight = (string)x.a["decide"] == "right", answer = x.a["userAnswer"] } }
                        })
                }).ToList();
                return ApiOk(new { count = data.Count, data });
            });
        }

        private object ApiSheetSummary(JObject sheet, JObject paper)
        {
            var answers = sheet["answers"].ToList();
            int right = answers.Count(a => (string)a["decide"] == "right");
            return new
            {
                paperId = paper["paperId"], paperName = paper["paperName"],
                answersheetStatus = sheet["answersheetStatus"], answersheetId = sheet["answersheetId"], questionTotal = answers.Count,
                answersheetRecorddate = sheet["modifiedTime"], answersheetDurationtime = (int?)sheet["answersheetDurationtime"] ?? 0, answerRightprob = answers.Count == 0 ? 0 : Math.Round(100.0 * right / answers.Count, 2),
                answersheetTotal = sheet["score"].ToString()
            };
        }

        [Route("POST", "/api/UserCenterApi/paperScore")]
        private Response ApiPaperScore(Request request)
        {
            return ApiAuth(request, user =>
            {
                var ids = ApiIds(ApiGet(request.Json, "paperIds"));
                var sheet = ApiMine("sheets", user).LastOrDefault(s => ids.Contains((string)s["paperId"]));
                return sheet == null ? ApiFail(10031, "答题记录不存在") : ApiOk(new { answerScore = sheet["score"] });
            });
        }

        [Route("POST", "/api/UserCenterApi/paperAnswerSheet")]
        private Response ApiAnswerSheets(Request request)
        {
            return ApiAuth(request, user =>
            {
                var ids = ApiIds(ApiGet(request.Json, "paperIds"));
                string type = ApiStr(request.Json, "papertypeCode"), subject = ApiStr(request.Json, "subjectId");
                int size = (int?)ApiGet(request.Json, "pageSize") ?? 10, index = Math.Max((int?)ApiGet(request.Json, "pageIndex") ?? 1, 1);
                var list = ApiMine("sheets", user).Select(s => new { s, p = ApiPaper((string)s["paperId"]) })
                    .Where(x => (ids.Count == 0 || ids.Contains((string)x.p["paperId"])) && (type == null || (string)x.p["papertypeCode"] == type) && (subject == null || (string)x.p["subjectId"] == subject))
                    .Reverse().ToList();
                var data = list.Skip((index - 1) * size).Take(size).Select(x =>
                {
                    var summary = JObject.FromObject(ApiSheetSummary(x.s, x.p));
                    summary["subjectName"] = ReadData("api/catalog.json").SelectTokens("$..subjects[?(@.subjectId == '" + x.p["subjectId"] + "')].subjectName").FirstOrDefault();
                    return summary;
                }).ToList();
                return ApiOk(new { count = list.Count, data });
            });
        }

        [Route("POST", "/api/UserCenterApi/paper_question_parse")]
        private Response ApiQuestionParse(Request request)
        {
            return ApiAuth(request, user =>
            {
                var ids = ApiIds(ApiGet(request.Json, "questionIds"));
                var data = ApiAllQuestions().Where(q => ids.Contains((string)q.Question["questionId"])).Select(q => new
                {
                    questionId = q.Question["questionId"], questionAnswer = q.Question["questionAnswer"], questionAnswerparse = q.Question["questionAnswerparse"],
                    questionApath = q.Question["questionApath"] ?? new JArray(), questionVpath = q.Question["questionVpath"] ?? new JArray()
                }).ToList();
                return ApiOk(new { count = data.Count, data });
            });
        }

        /// <summary>The user's last sheet of a courseware's paper (none yet: no answerSheetId).</summary>
        [Route("POST", "/api/PaperApi/paperAnswer")]
        private Response ApiCoursewareSheet(Request request)
        {
            return ApiAuth(request, user =>
            {
                var paper = ApiPaper(ApiStr(request.Json, "paperId"));
                if (paper == null) return ApiFail(10030, "试卷不存在");
                var sheet = ApiMine("sheets", user).LastOrDefault(s => (string)s["paperId"] == (string)paper["paperId"]);
                return ApiOk(new
                {
                    courewareId = ApiStr(request.Json, "coursewareId"), paperId = paper["paperId"], answerSheetId = sheet?["answersheetId"],
                    answerSheetStatus = sheet?["answersheetStatus"] ?? "N", papertypeCode = paper["papertypeCode"], subjectId = paper["subjectId"],
                    classUniquecode = ApiStr(request.Json, "classId")
                });
            });
        }

        [Route("POST", "/api/PaperApi/paperMultiInfo")]
        private Response ApiPapers(Request request)
        {
            return ApiAuth(request, user =>
            {
                var data = ApiIds(ApiGet(request.Json, "paperIds")).Select(ApiPaper).Where(p => p != null).Select(p => new { paperId = p["paperId"], paperCreateddate = p["createdDate"] }).ToList();
                return ApiOk(new { count = data.Count, data });
            });
        }

        [Route("POST", "/api/PaperApi/paperAuthenication")]
        private Response ApiPaperStyle(Request request)
        {
            return ApiAuth(request, user =>
            {
                var paper = ApiPaper(ApiStr(request.Json, "paperId"));
                return paper == null ? ApiFail(10030, "试卷不存在") : ApiOk(new { answerStyle = paper["answerStyle"] });
            });
        }

        /// <summary>The paper of a courseware: its own (paper type) or its intelligent-study paper.</summary>
        private string ApiCoursewarePaperId(JObject user, JToken filter)
        {
            var cw = ApiNodes(user, new JObject { ["classId"] = ApiStr(filter, "classId"), ["coursewareId"] = ApiStr(filter, "coursewareId") }).Select(n => n.Courseware).FirstOrDefault();
            return (string)cw?["paperId"] ?? (string)cw?["wisdomPaperId"];
        }

        [Route("POST", "/api/WisdomLearningApi/coursewarePaper")]
        private Response ApiWisdomPaper(Request request)
        {
            return ApiAuth(request, user => ApiOk(ApiCoursewarePaperId(user, request.Json)));
        }

        /// <summary>A sheet's transcript, by question type.</summary>
        [Route("POST", "/api/WisdomLearningApi/commonTranscript")]
        private Response ApiTranscript(Request request)
        {
            return ApiAuth(request, user =>
            {
                var sheet = ApiSheet(user, ApiStr(request.Json, "answersheetId"));
                if (sheet == null) return ApiFail(10031, "答题记录不存在");
                var answers = sheet["answers"].ToList();
                var objective = answers.Where(a => (string)a["decide"] != "estimate" && (string)a["questionType"] != "5").ToList();
                Func<IEnumerable<JToken>, double> score = list => list.Where(a => (string)a["decide"] == "right").Sum(a => (double)a["score"]);
                return ApiOk(new
                {
                    answersheetTotal = sheet["score"].ToString(), answersheetDurationtime = (long?)sheet["answersheetDurationtime"] ?? 0, answersheetRecorddate = sheet["recordTime"],
                    answersheetModifieddate = sheet["modifiedTime"], subQuestiontotal = answers.Count, subAnswerquestiontotal = answers.Count(a => (string)a["decide"] != "none"),
                    cusObjRightRate = objective.Count == 0 ? "0" : Math.Round(100.0 * objective.Count(a => (string)a["decide"] == "right") / objective.Count, 2).ToString(),
                    uasList = answers.GroupBy(a => (string)a["questionType"]).Select(g => new
                    {
                        uasQuestiontype = g.Key, uasQuestiontotal = g.Count(), uasAnswerquestiontotal = g.Count(a => (string)a["decide"] != "none"),
                        uasRightquestiontotal = g.Count(a => (string)a["decide"] == "right"), uasRightrate = Math.Round(100.0 * g.Count(a => (string)a["decide"] == "right") / g.Count(), 2),
                        uasQuestionscore = g.Sum(a => (double)a["score"]), uasAnswerscore = score(g), uasModifieddate = sheet["modifiedTime"]
                    })
                });
            });
        }

        [Route("POST", "/api/LanleVia/ccAnswerSheetList")]
        private Response ApiHomeworkSheets(Request request)
        {
            return ApiAuth(request, user =>
            {
                string paperId = ApiStr(request.Json, "coursewareId") == null ? null : ApiCoursewarePaperId(user, request.Json);
                string type = ApiStr(request.Json, "papertypeCode"), decide = ApiStr(request.Json, "answersheetDecidestatus");
                int size = (int?)ApiGet(request.Json, "pageSize") ?? 10, index = Math.Max((int?)ApiGet(request.Json, "pageIndex") ?? 1, 1);
                var list = ApiMine("sheets", user).Where(s => (paperId == null || (string)s["paperId"] == paperId) && (ApiStr(request.Json, "classId") == null || (string)s["classId"] == ApiStr(request.Json, "classId"))
                    && (ApiStr(request.Json, "modulId") == null || (string)s["modulId"] == ApiStr(request.Json, "modulId")) && (type == null || (string)ApiPaper((string)s["paperId"])["papertypeCode"] == type)
                    && (decide == null || s["answers"].Any(a => (string)a["decide"] == decide))).Reverse().ToList();
                return ApiOk(new { count = list.Count, data = list.Skip((index - 1) * size).Take(size).Select(s => ApiSheetSummary(s, ApiPaper((string)s["paperId"]))) });
            });
        }

        [Route("POST", "/api/CollectQuestionApi/CollectAddApi")]
        private Response ApiCollectAdd(Request request)
        {
            return ApiAuth(request, user =>
            {
                var old = ApiMine("collects", user).FirstOrDefault(c => (string)c["collectContent"] == ApiStr(request.Json, "collectContent"));
                return ApiOk(old?["recordId"] ?? ApiAppend("collects", user, request.Json)["recordId"]);
            });
        }

        [Route("POST", "/api/CollectQuestionApi/CollectCancelApi")]
        private Response ApiCollectCancel(Request request)
        {
            return ApiAuth(request, user =>
            {
                var collects = ApiRecords("collects");
                var mine = collects.Children<JObject>().FirstOrDefault(c => (string)c["recordId"] == ApiStr(request.Json, "collectId") && (int)c["userId"] == (int)user["id"]);
                if (mine == null) return ApiFail(10032, "收藏不存在");
                mine.Remove();
                WriteData("api/records/collects.json", collects);
                return ApiOk();
            });
        }

        [Route("POST", "/api/CollectQuestionApi/CollectBatchqueryApi")]
        private Response ApiCollectStatus(Request request)
        {
            return ApiAuth(request, user =>
            {
                var collects = ApiMine("collects", user).ToList();
                var data = ApiIds(ApiGet(request.Json, "collectContents")).Select(id => new
                {
                    collectId = collects.FirstOrDefault(c => (string)c["collectContent"] == id)?["recordId"], collectContent = id,
                    collectStatus = collects.Any(c => (string)c["collectContent"] == id) ? "Y" : "N"
                }).ToList();
                return ApiOk(new { count = data.Count, data });
            });
        }

        /// <summary>The user's collected questions with their question and collect record, filtered by subject and type.</summary>
        private List<Tuple<ApiQuestion, JObject>> ApiCollected(JObject user, JToken filter)
        {
            var questions = ApiAllQuestions().ToList();
            return ApiMine("collects", user).Where(c => ApiStr(filter, "subjectId") == null || (string)c["subjectId"] == ApiStr(filter, "subjectId"))
                .Select(c => Tuple.Create(questions.FirstOrDefault(q => (string)q.Question["questionId"] == (string)c["collectContent"]), c))
                .Where(t => t.Item1 != null && (ApiStr(filter, "questionType") == null || (string)t.Item1.Question["questionType"] == ApiStr(filter, "questionType"))).ToList();
        }

        [Route("POST", "/api/CollectQuestionApi/CollectListApi")]
        private Response ApiCollectTypes(Request request)
        {
            return ApiAuth(request, user => ApiOk(new
            {
                data = ApiCollected(user, request.Json).GroupBy(t => (string)t.Item1.Question["questionType"]).Select(g => new { questionType = g.Key, questionTypeAmount = g.Count() })
            }));
        }
    }
}
