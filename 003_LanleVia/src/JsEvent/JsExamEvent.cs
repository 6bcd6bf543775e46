using AutoMapper;
using ClientCommon;
using ClientCommon.ApiDto;
using LanleVia.Common;
using CefSharp;
using ClientCommon.Dto;
using Common;
using Common.Helper;
using Common.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanleVia.JsEvent
{
    public class JsExamEvent
    {
        Play form;
        UserDataModel userModel;
        public JsExamEvent(Play form)
        {
            this.form = form;
            this.userModel = ConfigManager.GetUserData();
        }

        /// <summary>
        /// 获取作业试卷
        /// </summary>
        /// <param name="paperId"></param>
        /// <returns></returns>
        public void GetExamData(IJavascriptCallback javascriptCallback, string paperId)
        {
            // The work runs off the calling thread, and the result reaches the page only through
            // the callback. The user data and album flag are refreshed on every call, because
            // other calls read the shared userModel and IsStudyPaper.
            Task.Run(async () =>
            {
                //判断是否是专辑试卷
                ServerContext.IsStudyPaper = form.IsAlbumPaper();
                userModel = ConfigManager.GetUserData();

                //获取试卷数据
                DataResult<ExamPaper> resultData = ApiService.V3ExportPaper(userModel.Guid, userModel.ver, paperId, form.VideoId, ServerContext.IsStudyPaper).Result;
                //解析字段中的数据
                ExamPaper paper = resultData.Data;
                // The content, answer and analysis fields arrive as JSON tokens and are converted
                // so they serialize as plain values for the page.
                foreach (var item in paper.questions)
                {
                    item.content = ApiService.JTokenToObj(item.content);
                    item.answer = ApiService.JTokenToObj(item.answer);
                    item.analysis = ApiService.JTokenToObj(item.analysis);
                }

                await javascriptCallback.ExecuteAsync(resultData);
            });


        }

        /// <summary>
        /// 绘制数据
        /// </summary>
        /// <param name="paperId"></param>
        /// <returns></returns>
        public string bindata(string paperId) {
            // This reuses the album flag from the last GetExamData call rather than checking it
            // again.
            DataResult<ExamPaper> resultData = ApiService.V3ExportPaper(userModel.Guid, userModel.ver, paperId, form.VideoId, ServerContext.IsStudyPaper).Result;
            //解析字段中的数据
            ExamPaper paper = resultData.Data;
            foreach (var item in paper.questions)
            {
                item.content = ApiService.JTokenToObj(item.content);
                item.answer = ApiService.JTokenToObj(item.answer);
                item.analysis = ApiService.JTokenToObj(item.analysis);
            }
            return JsonConvert.SerializeObject(resultData);
        }
        /// <summary>
        /// 答案数据上报
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string SubmitAnswer(object obj)
        {
            string json = JsonConvert.SerializeObject(obj);
            DataResult dataResult = ApiService.V3SubmitAnswer(userModel.Guid, json, userModel.ver, userModel.Ticket);
            return ApiService.ParseStrBySymbol(dataResult.Data);
        }
        /// <summary>
        /// 获取初略统计
        /// </summary>
        /// <returns></returns>
        public string GetAnswerStat(string answerId, string paperId)
        {
            DataResult dataResult = ApiService.V3GetAnswerStat(userModel.Guid, userModel.ver, userModel.Ticket, answerId, paperId);
            // The temporary statistics are requested with the number of questions currently loaded
            // on the form.
            DataResult dataResult2 = ApiService.V3TempAnswerStatistics(userModel.Guid, userModel.ver, userModel.Ticket, answerId, form.VideoId, form.PaperQuestions.Count);

            var str1 = ApiService.JTokenToObj(dataResult.Data).ToString();
            AnswerBrief answerBrief = JsonParse.Parse<AnswerBrief>(str1);
            var str2 = ApiService.JTokenToObj(dataResult2.Data).ToString();
            AnswerBrief tempBrief = JsonParse.Parse<AnswerBrief>(str2);
            // An empty string tells the page there is no statistics to show, which happens only
            // when neither the formal nor the temporary source returned data.
            if (answerBrief == null && tempBrief == null)
            {
                return "";
            }
            AnswerBrief data;
            // The formal answer statistics win when present. The temporary statistics are only a
            // fallback, and their questions are sorted by questionNumber first.
            if (answerBrief == null)
            {
                data = tempBrief;
                data.questions = tempBrief.questions.OrderBy(t => t.questionNumber).ToList();
            }
            else
            {
                data = answerBrief;
            }

            foreach (var question in data.questions)
            {
                // The score is rebuilt for each question from its answer sheets. Types 1 to 3 add
                // one per right sheet, while types 4, 5 and 6 overwrite the running value rather
                // than adding to it.
                int scor = 0;
                for (int i = 0; i < question.answerSheets.Count; i++)
                {
                    QuestionInfo item = question.answerSheets[i];
                    switch (item.questionType)
                    {
                        case 1:
                        case 2:
                        case 3:
                            if (item.isRight)
                            {
                                scor += 1;
                            }
                            break;
                        // For type 4, an answer of "1" sets the score to 1 and an answer of "0"
                        // marks the question as unanswered. Any other answer leaves both
                        // unchanged.
                        case 4:
                            if (item.answer == "1")
                            {
                                scor = 1;
                            }
                            if (item.answer == "0")
                            {
                                question.doneState = 2;
                            }
                            break;
                        case 5:
                            //主观包括的题目有（论述题、计算题、作图题、口算题、填空题）
                            var points = form.PaperQuestions.Where(k => k.questionId == item.questionId).ToList();
                            int fullScore = points.Sum(t => t.score);
                            int pointScore = points.Sum(t => t.userScore);
                            if (pointScore == 0)
                            {
                                question.doneState = 2;
                            }
                            else if (pointScore < fullScore)
                            {
                                question.doneState = 3;
                            }
                            else
                            {
                                question.doneState = 1;
                            }

                            //累计得分在主客观题下都需要统计
                            if (fullScore == question.score)
                            {
                                scor = pointScore;
                            }
                            else
                            {
                                question.doneState = 2;
                                scor = 0;
                            }
                            break;
                        case 6:
                            // Fill-in holes are child questions whose parentId is this question,
                            // and the user's score is summed across them. For example, holes
                            // scored 2 + 0 on a 4-point question give doneState 3 and a score of
                            // 2.
                            var holes = form.PaperQuestions.Where(k => k.parentId == item.questionId).ToList();
                            int userScore = holes.Sum(t => t.userScore);
                            //根据分数判断改变题目的批阅状态
                            if (userScore == 0) question.doneState = 2;
                            else if (userScore < question.score) question.doneState = 3;
                            else question.doneState = 1;
                            scor = userScore;
                            // A sheet answer of the literal text "null" stops the whole statistics
                            // call with an empty string, even after earlier questions were scored.
                            if (item.answer == "null")
                            {
                                return "";
                            }
                            break;
                        default:
                            // Unlisted types take the question's full score only when it is
                            // already marked right or partly right.
                            if (question.doneState == 1 || question.doneState == 3)
                            {
                                scor = question.score;
                            }
                            break;
                    }
                }
                // A question at doneState 1 always gets its full score, whatever the sheet loop
                // added up. Any other state keeps the accumulated value.
                if (question.doneState == 1) question.userScore = question.score;
                else question.userScore = scor;
            }
            // rightCount counts partly scored questions (doneState 3) as well as fully right ones,
            // because only doneState 2 is left out.
            data.rightCount = data.questions.Count(t => t.doneState != 2);
            // Completeness is the share of questions not at doneState 2, as a percentage rounded
            // to two places. For example, 7 of 9 questions gives 7 / 9 * 100 = 77.78. The cast to
            // double keeps the division from truncating to 0.
            data.completeness = Math.Round((double)data.rightCount / data.questions.Count * 100, 2);
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 异常后继续播放
        /// </summary>
        /// <param name="paperid"></param>
        public void ExceptionContinue(string paperid)
        {
            form.ContinuePlay();
        }

        /// <summary>
        /// 作答完成后继续听课
        /// </summary>
        /// <param name="paperid"></param>
        public void ContinueListen(string paperid)
        {
            // Marking the keyframe as done before resuming keeps a paper at the same position from
            // being offered again. An unknown paperId just resumes playback.
            keyframe frame = form.KeyFrames.FirstOrDefault(c => c.paperId == paperid);
            if (frame != null)
            {
                frame.isDone = true;
            }
            form.ContinuePlay();
        }

        /// <summary>
        /// 智能作业的试卷提交
        /// </summary>
        /// <returns></returns>
        public string GetQuestionParse(string paperId, string questionId, string userAnswer)
        {
            string result = ApiService.SelectParseByExercisesType(userModel.Guid, userModel.ver, userModel.Ticket, paperId, questionId, form.VideoId).Result.Data;

            // The result is spliced into the JSON raw, so it must already be valid JSON text.
            string json = @"{""q34e"":""" + Appraise(paperId, userAnswer, ApiService.JTokenToObj(result)) + @""",""qq276"":" + result + "}";
            return json;
        }

        /// <summary>
        /// 批阅客观题
        /// </summary>
        /// <param name="questionType"></param>
        /// <param name="userAnswer"></param>
        /// <param name="rightAnswer"></param>
        public string Appraise(string questionType, string userAnswer, string rightAnswer)
        {
            int score = 0;
            if (questionType == "1") //查找出所有用户做的答案是对的
            {
                score = multiSelect(ApiService.JTokenToObj(userAnswer), ApiService.JTokenToObj(rightAnswer));
            }
            else if (questionType == "2")
            {

            }
            return "0";
        }
        /// <summary>
        /// 选择一些列逻辑
        /// </summary>
        /// <param name="userAnswer"></param>
        /// <param name="rightAnswer"></param>
        /// <returns></returns>
        int multiSelect(string userAnswer, string rightAnswer)
        {
            int score = 0;


            return score;
        }

        /// <summary>
        /// 获取问题解析
        /// </summary>
        /// <returns></returns>
        public string GetAllParse(string answersheetId, string paperId, bool isCollect = false, bool isAll = false, string questionType = "", int pageIndex = 0, int pageSize = 8)
        {
            QuestionParseDto model = GetQuestions(answersheetId, paperId, isCollect, isAll, questionType, pageIndex, pageSize);
            if (model.Data == null || model.Data.Count == 0)
            {
                return JsonConvert.SerializeObject(model);
            }

            // An unfinished or missing answer sheet is replaced by an empty one with showType 2,
            // so the page never shows partial answers.
            if (model.Data[0].answerSheet == null || !model.Data[0].answerSheet.isFinish)
            {
                model.Data[0].answerSheet = new AnswerSheetInfo();
                model.Data[0].answerSheet.objectiveList = new List<string>();
                model.Data[0].answerSheet.subjectiveList = new List<string>();
                model.Data[0].answerSheet.answerCount = 0;
                model.Data[0].answerSheet.scoreList = new List<ScoreInfo>();
                model.Data[0].answerSheet.useTime = 0;
                model.Data[0].showType = 2;
            }
            else
            {
                //进度100时
                if (model.Data[0].answerSheet.isFinish == true)
                {
                    // This assumes both lists are non-null on a finished sheet.
                    model.Data[0].answerSheet.answerCount = model.Data[0].answerSheet.objectiveList.Count + model.Data[0].answerSheet.subjectiveList.Count;
                }

                //言之有理也要给一个数字去标记
                if (model.Data[0].answerSheet.scoreList.Count(t => t.questionType == 6) > 0)
                    model.Data[0].showType = 3;
            }

            // Status 3 marks a result that went through this post-processing. Empty results return
            // earlier with the status set by GetQuestions.
            model.status = 3;
            return JsonConvert.SerializeObject(model);
        }

        public QuestionParseDto GetQuestions(string answersheetId, string paperId, bool isCollect = false, bool isAll = false, string questionType = "", int pageIndex = 0, int pageSize = 8)
        {
            var ver = userModel.ver;
            var token = userModel.Ticket;

            QuestionParseOne questionParseOne = new QuestionParseOne();

            //只有当前的题目类型可用，其他不可用
            CatalogResult catalog = ApiService.V3GetCatalog(userModel.Guid, ver, token, paperId, form.VideoId);

            OfflineFileReader offlineReader = new OfflineFileReader();
            if (isAll)
            {
                //获取题目解析
                DataResult<List<QuestionParseOne>> parseResult;
                // A negative OfflineVersion means the offline parse is read by paper id. Otherwise
                // it is read from the versioned zip path for this paper. Online mode asks the
                // server instead.
                if (form.IsOffline() && LanleVia.Helper.Base64Helper.OfflineVersion < 0)
                {
                    //离线文件
                    parseResult = offlineReader.ReadParse(paperId) as DataResult<List<QuestionParseOne>>;
                }
                else if (form.IsOffline())
                {
                    string outZip = ConfigManager.GetOfflineZipPath(paperId, LanleVia.Helper.Base64Helper.OfflineVersion);
                    //本地离线文件
                    parseResult = offlineReader.ReadParse(outZip) as DataResult<List<QuestionParseOne>>;
                }
                else
                {
                    //获取题目解析
                    parseResult = ApiService.V3GetQuestionParseAll(userModel.Guid, ver, token, answersheetId);
                }
                if (parseResult == null || parseResult.Data == null || parseResult.Data.Count == 0)
                {
                    // A null result, or one with no message, falls back to a fixed error text.
                    return new QuestionParseDto() { status = 0, message = parseResult == null || parseResult.message == null ? "获取解析出错了" : parseResult.message };
                }
                var groupByList = parseResult.Data.GroupBy(t => t.exerciseId).ToList();
                var group = parseResult.Data.GroupBy(v => v.exerciseId).ToList();
                if (group.Count > 0)
                {
                    //记录缓存
                    int pageN = group.Count % pageSize == 0 ? group.Count / pageSize : (group.Count / pageSize) + 1;
                    // pageIndex is zero-based. A pageIndex past the end yields an empty Data list
                    // but still reports status 1.
                    return new QuestionParseDto() { Data = parseResult.Data.OrderBy(u => u.sort).ThenBy(v => v.number).Skip(pageIndex * pageSize).Take(pageSize).ToList(), pageCount = pageN, status = 1 };
                }
                else
                {
                    int pageN = groupByList.Count % pageSize == 0 ? groupByList.Count / pageSize : (groupByList.Count / pageSize) + 1;
                    return new QuestionParseDto() { Data = parseResult.Data.Skip(pageIndex * pageSize).Take(pageSize).ToList(), pageCount = pageN, status = 1 };
                }
            }
            else
            {
                DataResult<List<paperQuestion>> model;
                if (form.IsOffline() && LanleVia.Helper.Base64Helper.OfflineVersion < 0)
                {
                    //离线文件
                    model = offlineReader.ReadParse(paperId) as DataResult<List<paperQuestion>>;
                }
                else if (form.IsOffline())
                {
                    string outZip = ConfigManager.GetOfflineZipPath(paperId, LanleVia.Helper.Base64Helper.OfflineVersion);
                    //本地离线文件
                    model = offlineReader.ReadParse(outZip) as DataResult<List<paperQuestion>>;
                }
                else
                {
                    //获取题目解析
                    model = ApiService.V3GetQuestionParse(userModel.Guid, ver, token, answersheetId, catalog.Data.exerciseSheet[0].exerciseId);
                }
                // Status "10003" means the student has not sat the exam yet. The page gets a
                // single placeholder item with an empty objective list and the message "lostExam"
                // instead of an error.
                if (model.status == "10003")
                {
                    //学生尚未考试，返回到解析页
                    return new QuestionParseDto() { Data = new List<QuestionParseOne>() { new QuestionParseOne() {
                        answerSheet = new AnswerSheetInfo() {
                            objectiveList = new List<string>()
                        },
                        showType = 1}
                    }, status = 1, message = "lostExam" };
                }

                if (model.Data == null || model.Data.Count == 0)
                {
                    return new QuestionParseDto() { status = 0, message = model.message ?? "获取解析出错了" };
                }

                //查询题目收藏情况
                CollectResult collect = ApiService.V3QueryCollectQues(userModel.Guid, ver, token, userModel.UserId, form.ClassId, answersheetId);

                // Only the first parsed question and the first catalog sheet are used, since each
                // item holds one sub-question.
                var one = model.Data[0];
                ExerciseSheet sheet = catalog.Data.exerciseSheet[0];
                //每道题只有一个小题
                questionParseOne = new QuestionParseOne()
                {
                    question = one,
                    answerSheet = new AnswerSheetInfo() {
                        source = "",
                        isFinish = sheet.isFinish == "1",
                        objectiveList = sheet.objectiveList ?? new List<string>(),
                        subjectiveList = sheet.subjectiveList ?? new List<string>(),
                        scoreList = JsonParse.Parse<List<ScoreInfo>>(sheet.scoreList),
                        collect = collect == null || collect.Data == null || collect.Data.Count == 0 ? new CollectInfo() : collect.Data[0], //可能收藏为null
                        useTime = 0,
                    },
                    showType = 1,
                };

                // The showType rules are applied in order: exam and wrong-book sheets get 2, then
                // questionType "6" overrides with 3. Reordering these steps changes the result.
                if (sheet.sheetType == SheetType.Exam || sheet.sheetType == SheetType.WrongBook)
                {
                    questionParseOne.showType = 2;
                }
                else
                {
                    questionParseOne.showType = 1;
                }
                //错题本作答的时候没有答题卡
                if (sheet.sheetType == SheetType.WrongBook)
                {
                    questionParseOne.answerSheet.source = "fromWrongBook";
                }

                //言之有理也要给一个数字去标记
                if (sheet.questionType == "6")
                    questionParseOne.showType = 3;

                //判断是不是已经考试完结
                if (questionParseOne.answerSheet.isFinish == true)
                {
                    // The answer count is only filled in for finished sheets. Otherwise it stays
                    // at its default.
                    questionParseOne.answerSheet.answerCount = questionParseOne.answerSheet.objectiveList.Count + questionParseOne.answerSheet.subjectiveList.Count;
                }
                return new QuestionParseDto() { Data = new List<QuestionParseOne>() { questionParseOne }, status = 1 };
            }
        }

        /// <summary>
        /// 收藏题目
        /// </summary>
        /// <param name="questionId"></param>
        /// <param name="projectCode"></param>
        /// <param name="classUniquecode"></param>
        /// <returns></returns>
        public string CollectAdd(string questionId, string projectCode, string classUniquecode)
        {
            HttpResponseMessage response = ApiService.V3CollectAdd(userModel.Guid, userModel.ver, userModel.Ticket, 0, "", 3, 1, classUniquecode, projectCode, questionId);
            // The response body is read to completion before the tip is shown. The tip appears
            // whatever the server answered.
            response.Content.ReadAsStringAsync().Wait();
            TipHelper.ShowTip("收藏成功");
            return "";
        }

        /// <summary>
        /// 取消收藏题目
        /// </summary>
        /// <param name="collectId"></param>
        /// <returns></returns>
        public string CollectCancel(string collectId)
        {
            HttpResponseMessage response = ApiService.V4CollectRemove(userModel.Guid, collectId);
            response.Content.ReadAsStringAsync().Wait();
            TipHelper.ShowTip("取消成功");
            return "";
        }

        /// <summary>
        /// 获取题目收藏的状态
        /// </summary>
        /// <param name="questionId"></param>
        /// <param name="projectCode"></param>
        /// <param name="classUniquecode"></param>
        /// <returns></returns>
        public string CollectStatus(string questionId, string projectCode, string classUniquecode)
        {
            return "";
        }

        /// <summary>
        /// 获取用户的答题卡
        /// </summary>
        /// <param name="answersheetId"></param>
        /// <returns></returns>
        public string CommonTranscript(string answersheetId)
        {
            DataResult dataResult = ApiService.V3CommonTranscript(userModel.Guid, userModel.ver, userModel.Ticket, answersheetId);
            IMapper mapper = MapperService.GetInstance().GetMapper();
            var source = JsonParse.Parse<List<CommonTranscriptDto>>(ApiService.JTokenToObj(dataResult.Data).ToString());
            // Transcript rows are ordered by sort and then number before being mapped to the
            // page's DTO.
            var ordered = source.OrderBy(e => e.sort).ThenBy(e => e.number).ToList();
            var resultData = JsonConvert.SerializeObject(mapper.Map<List<TranscriptDto>>(ordered));
            return resultData;
        }
        /// <summary>
        /// 答案数据上报
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string WisdomSubmitAnswer(object obj)
        {
            string json = JsonConvert.SerializeObject(obj);
            DataResult dataResult = ApiService.V3SubmitAnswer(userModel.Guid, json, userModel.ver, userModel.Ticket);
            return ApiService.ParseStrBySymbol(dataResult.Data);
        }

        /// <summary>
        /// 呈现答题记录
        /// </summary>
        /// <param name="showpart"></param>
        public void ShowRecords(string showpart)
        {
            // Records are requested with an empty class id and a fixed value of 1.
            string classid = "";
            form.ShowAnswerRecords(classid, showpart, 1, form.VideoId);
        }

        /// <summary>
        /// 重新作答
        /// </summary>
        /// <returns></returns>
        public string Redo()
        {
            // The redo request is keyed by the form's PlayId, and only its Data part goes back to
            // the page.
            DataResult dataResult = ApiService.V3DoPaperAgain(userModel.Guid, userModel.ver, userModel.Ticket, form.PlayId, userModel.UserId);
            return JsonConvert.SerializeObject(dataResult.Data);
        }
    }
}
