/*
 * Bridges an embedded browser page to the Play form for exam papers shown during playback. Its
 * methods fetch papers, submit answers, score an answer sheet, build paged question analyses and
 * handle favourites. Every server request and all shared state (the paper's questions, keyframes,
 * class, play and video ids) come from the form given to the constructor. Most methods return JSON
 * strings; GetExamData instead runs in the background and answers through a JavaScript callback.
 * GetQuestions and GetAllParse depend on GetSheetParse, which merges the answer brief, question
 * contents and parses into one list.
 */
using AutoMapper;
using ClientCommon;
using ClientCommon.ApiDto;
using LanleVia.Common;
using CefSharp;
using ClientCommon.Dto;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common;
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
        /// <summary>
        /// Every method reads from or calls through this form, so an instance is tied to one Play
        /// window.
        /// </summary>
        Play form;
        UserDataModel userModel;
        public JsExamEvent(Play form)
        {
            this.form = form;
            // Taken once here; GetExamData refreshes it, and no other method changes it.
            this.userModel = GlobalVariable.CurrentUser;
        }

        /// <summary>
        /// 获取作业试卷
        /// </summary>
        /// <param name="paperId"></param>
        /// <returns></returns>
        public void GetExamData(IJavascriptCallback javascriptCallback, string paperId)
        {
            // The work runs off the calling thread, and the result reaches the page only through
            // the callback. The user data is refreshed on every call, because other calls read the
            // shared userModel.
            Task.Run(async () =>
            {
                userModel = GlobalVariable.CurrentUser;

                //获取试卷数据
                var resultData = form.GetPaperQuestionList("", paperId);

                // The result object is handed to the callback as it is, without serializing it to
                // JSON first.
                await javascriptCallback.ExecuteAsync(resultData);
            });


        }

        /// <summary>
        /// 绘制数据
        /// </summary>
        /// <param name="paperId"></param>
        /// <returns></returns>
        public string bindata(string paperId) {
            // Does the same fetch as GetExamData but synchronously, and returns the result as a
            // JSON string.
            var resultData = form.GetPaperQuestionList("", paperId);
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
            // The page's object goes through JSON and back so it becomes a PaperAnswer, so the
            // page's field names must match PaperAnswer's properties.
            var dataResult = form.SubmitAnswer(JsonConvert.DeserializeObject<PaperAnswer>(json));
            return JsonConvert.SerializeObject(dataResult.Data);
        }
        /// <summary>
        /// 获取初略统计
        /// </summary>
        /// <returns></returns>
        public string GetAnswerStat(string answerId, string paperId)
        {
            // The first argument is the answer sheet id; the brief's sections hold the
            // per-question results read below.
            var dataResult = form.PaperAnswerBrief(answerId);
            // The answer sheet's sections are joined into one list of questions, in question
            // number order.
            var sections = dataResult.Data?.data;
            AnswerBrief answerBrief = sections == null ? null : new AnswerBrief { questions = sections.SelectMany(t => t.questions).OrderBy(t => t.questionNumber).ToList() };
            // An empty string tells the page there is no statistics to show.
            if (answerBrief == null)
            {
                return "";
            }
            AnswerBrief data = answerBrief;

            // The question's score starts at zero and is built over its answerSheets entries.
            // Cases 1–3 add to it, while cases 4–6 replace it.
            foreach (var question in data.questions)
            {
                int scor = 0;
                for (int i = 0; i < question.answerSheets.Count; i++)
                {
                    QuestionInfo item = question.answerSheets[i];
                    switch (item.questionType)
                    {
                        case 1:
                        case 2:
                        case 3:
                            // Each right entry adds one, so a question with three right entries
                            // gets 3.
                            if (item.isRight)
                            {
                                scor += 1;
                            }
                            break;
                        case 4:
                            if (item.answer == "1")
                            {
                                // An answer of "1" sets the score to 1 rather than adding to it.
                                // An answer of "0" marks the question wrong. Any other answer
                                // changes neither.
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
                            // The full mark and the user's mark are the sums over every paper
                            // question with this questionId. For example, points worth 4 and 6
                            // with user scores 0 and 6 give 10 and 6, which is state 3.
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
                                // When the points' full mark differs from the question's own
                                // score, the points are thrown away and the question counts as
                                // wrong with zero.
                                question.doneState = 2;
                                scor = 0;
                            }
                            break;
                        case 6:
                            // Blanks are the paper questions whose parentId is this question. With
                            // a question score of 5 and blanks scored 2 and 2, userScore is 4, the
                            // state is 3 and the score is 4.
                            var holes = form.PaperQuestions.Where(k => k.parentId == item.questionId).ToList();
                            int userScore = holes.Sum(t => t.userScore);
                            //根据分数判断改变题目的批阅状态
                            if (userScore == 0) question.doneState = 2;
                            else if (userScore < question.score) question.doneState = 3;
                            else question.doneState = 1;
                            scor = userScore;
                            if (item.answer == "null")
                            {
                                // An answer of "null" on any blank ends the whole method with an
                                // empty string, so the page gets no statistics even for questions
                                // already scored.
                                return "";
                            }
                            break;
                        default:
                            // For other types the doneState already on the question is kept, and
                            // states 1 and 3 earn the full question score.
                            if (question.doneState == 1 || question.doneState == 3)
                            {
                                scor = question.score;
                            }
                            break;
                    }
                }
                // State 1 always means the full mark, overriding the computed score. For example,
                // a case-5 question fully scored gets question.score here.
                if (question.doneState == 1) question.userScore = question.score;
                else question.userScore = scor;
            }
            // Every question not in state 2 is counted, so partly right questions (state 3) count
            // as right. Seven of eight gives a completeness of 87.5.
            data.rightCount = data.questions.Count(t => t.doneState != 2);
            data.completeness = Math.Round((double)data.rightCount / data.questions.Count * 100, 2);
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 异常后继续播放
        /// </summary>
        /// <param name="paperid"></param>
        public void ExceptionContinue(string paperid)
        {
            // Only resumes playback; no keyframe is marked, unlike ContinueListen.
            form.ContinuePlay();
        }

        /// <summary>
        /// 作答完成后继续听课
        /// </summary>
        /// <param name="paperid"></param>
        public void ContinueListen(string paperid)
        {
            // Only the first keyframe for this paper is marked done. If none matches, playback
            // still resumes.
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
            // Only the first parse entry is used. When there is none, parse is null and serializes
            // as "null".
            var parse = form.GetQuestionParse(questionId).Data?.data?.FirstOrDefault();
            string result = JsonConvert.SerializeObject(parse);
            // The question type comes from the form's loaded paper. A question not in it gives
            // null, which Appraise scores as "0".
            string questionType = form.PaperQuestions.FirstOrDefault(q => q.questionId == questionId)?.questionType.ToString();

            // The JSON is built by concatenation. The first value is the score string in quotes,
            // and the second is the serialized parse inserted as raw JSON.
            return @"{""q34e"":""" + Appraise(questionType, userAnswer, parse?.questionAnswer) + @""",""qq276"":" + result + "}";
        }

        /// <summary>
        /// 批阅客观题
        /// </summary>
        /// <param name="questionType"></param>
        /// <param name="userAnswer"></param>
        /// <param name="rightAnswer"></param>
        public string Appraise(string questionType, string userAnswer, string rightAnswer)
        {
            // Only types "1" and "2" are graded; any other type, including null, returns "0".
            int score = 0;
            if (questionType == "1") //查找出所有用户做的答案是对的
            {
                score = multiSelect(userAnswer, rightAnswer);
            }
            else if (questionType == "2")
            {
                score = multiSelect(userAnswer, rightAnswer);
            }
            return score.ToString();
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
            // 选项字母相同（不计顺序、大小写）为对
            Func<string, string> options = a => new string((a ?? "").ToUpperInvariant().Where(char.IsLetter).Distinct().OrderBy(c => c).ToArray());
            if (options(userAnswer).Length > 0 && options(userAnswer) == options(rightAnswer))
            {
                score = 1;
            }
            return score;
        }

        /// <summary>
        /// 获取问题解析
        /// </summary>
        /// <returns></returns>
        public string GetAllParse(string answersheetId, string paperId, bool isCollect = false, bool isAll = false, string questionType = "", int pageIndex = 0, int pageSize = 8)
        {
            // Wraps GetQuestions and adjusts the first item's answer sheet for display before
            // serializing.
            QuestionParseDto model = GetQuestions(answersheetId, paperId, isCollect, isAll, questionType, pageIndex, pageSize);
            // An empty result, an error or a missing page slice, goes back unchanged with the
            // status GetQuestions set.
            if (model.Data == null || model.Data.Count == 0)
            {
                return JsonConvert.SerializeObject(model);
            }

            // A missing or unfinished sheet is replaced by an empty one with zero counts, and
            // showType 2 tells the page to show no results.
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
                    // answerCount counts the answered entries: objective plus subjective.
                    model.Data[0].answerSheet.answerCount = model.Data[0].answerSheet.objectiveList.Count + model.Data[0].answerSheet.subjectiveList.Count;
                }

                //言之有理也要给一个数字去标记
                if (model.Data[0].answerSheet.scoreList.Count(t => t.questionType == 6) > 0)
                    model.Data[0].showType = 3;
            }

            // Status 3 replaces the status 1 that GetQuestions sets on every non-empty result.
            model.status = 3;
            return JsonConvert.SerializeObject(model);
        }

        /// <summary>
        /// Has two modes. isAll pages through every parsed question, and otherwise only the first
        /// parsed question is returned along with its favourite status.
        /// </summary>
        public QuestionParseDto GetQuestions(string answersheetId, string paperId, bool isCollect = false, bool isAll = false, string questionType = "", int pageIndex = 0, int pageSize = 8)
        {
            QuestionParseOne questionParseOne = new QuestionParseOne();

            if (isAll)
            {
                //获取题目解析
                List<QuestionParseOne> parseResult = GetSheetParse(answersheetId, paperId);
                if (parseResult == null || parseResult.Count == 0)
                {
                    return new QuestionParseDto() { status = 0, message = "获取解析出错了" };
                }
                var groupByList = parseResult.GroupBy(t => t.exerciseId).ToList();
                var group = parseResult.GroupBy(v => v.exerciseId).ToList();
                if (group.Count > 0)
                {
                    //记录缓存
                    int pageN = group.Count % pageSize == 0 ? group.Count / pageSize : (group.Count / pageSize) + 1;
                    // pageIndex is zero-based: items are sorted by sort and then number, and
                    // pageIndex 1 with pageSize 8 takes items 9 to 16.
                    return new QuestionParseDto() { Data = parseResult.OrderBy(u => u.sort).ThenBy(v => v.number).Skip(pageIndex * pageSize).Take(pageSize).ToList(), pageCount = pageN, status = 1 };
                }
                else
                {
                    int pageN = groupByList.Count % pageSize == 0 ? groupByList.Count / pageSize : (groupByList.Count / pageSize) + 1;
                    return new QuestionParseDto() { Data = parseResult.Skip(pageIndex * pageSize).Take(pageSize).ToList(), pageCount = pageN, status = 1 };
                }
            }
            else
            {
                //获取题目解析
                List<QuestionParseOne> model = GetSheetParse(answersheetId, paperId);
                // No answer sheet means the student has not sat the exam yet. The page gets a
                // single placeholder item with an empty objective list and the message "lostExam"
                // instead of an error.
                if (model == null)
                {
                    //学生尚未考试，返回到解析页
                    return new QuestionParseDto() { Data = new List<QuestionParseOne>() { new QuestionParseOne() {
                        answerSheet = new AnswerSheetInfo() {
                            objectiveList = new List<string>()
                        },
                        showType = 1}
                    }, status = 1, message = "lostExam" };
                }

                if (model.Count == 0)
                {
                    return new QuestionParseDto() { status = 0, message = "获取解析出错了" };
                }

                // Only the first parsed question is used, since each item holds one sub-question.
                var one = model[0];
                //查询题目收藏情况
                var collect = form.CollectStatus(new CollectBatchqueryRequest { collectContents = one.questionId, classUniquecode = form.ClassId }).Data;
                //每道题只有一个小题
                questionParseOne = one;
                // Any missing level of the reply gives an empty CollectStatusDto, so the page
                // always gets a collect object.
                questionParseOne.answerSheet.collect = collect == null || collect.data == null || collect.data.Count == 0 ? new CollectStatusDto() : collect.data[0]; //可能收藏为null
                questionParseOne.showType = 1;

                //言之有理也要给一个数字去标记
                if (one.questionType == "6")
                    questionParseOne.showType = 3;

                //判断是不是已经考试完结
                if (questionParseOne.answerSheet.isFinish == true)
                {
                    // Only a finished sheet gets a count; otherwise answerCount stays as
                    // GetSheetParse left it.
                    questionParseOne.answerSheet.answerCount = questionParseOne.answerSheet.objectiveList.Count + questionParseOne.answerSheet.subjectiveList.Count;
                }
                return new QuestionParseDto() { Data = new List<QuestionParseOne>() { questionParseOne }, status = 1 };
            }
        }

        /// <summary>
        /// 答题卡的题目解析：各题的题干、作答、批阅、答案与解析及答题卡信息；没有答题卡时为 null
        /// </summary>
        private List<QuestionParseOne> GetSheetParse(string answersheetId, string paperId)
        {
            // A null here travels up to GetQuestions, which reads it as the exam not yet taken.
            var sections = form.PaperAnswerBrief(answersheetId).Data?.data;
            if (sections == null)
            {
                return null;
            }
            // Each question is paired with its section, so the section's type, sequence and memo
            // stay available per question.
            var briefs = sections.SelectMany(s => s.questions.Select(q => new { s, q })).ToList();
            // All question ids go, comma-joined, into one content request and one parse request. A
            // failed request gives an empty list, so those fields come out null.
            string ids = string.Join(",", briefs.Select(b => b.q.questionId));
            var contents = form.GetPaperQuestionList(ids, paperId).Data?.data ?? new List<QuestionInfo>();
            var parses = form.GetQuestionParse(ids).Data?.data ?? new List<QuestionParseDetail>();
            // Only questions with a decide status other than "none" count as answered.
            var answered = briefs.Where(b => b.q.answersheetdetailDecidestatus != "none").ToList();
            var answerSheet = new AnswerSheetInfo()
            {
                source = "",
                isFinish = briefs.All(b => b.q.answersheetdetailAllowmodify == "N"),
                objectiveList = answered.Where(b => b.s.questionType != "5").Select(b => b.q.answersheetdetailUseranswer).ToList(),
                subjectiveList = answered.Where(b => b.s.questionType == "5").Select(b => b.q.answersheetdetailUseranswer).ToList(),
                scoreList = answered.Select(b => new ScoreInfo() { questionId = b.q.questionId, questionType = int.Parse(b.s.questionType), score = b.q.doneState == 1 ? b.q.score : 0 }).ToList(),
                useTime = 0,
            };
            // One AnswerSheetInfo instance is shared by every returned item, so setting collect or
            // answerCount on one item changes them all.
            return briefs.Select(b =>
            {
                var parse = parses.FirstOrDefault(p => p.questionId == b.q.questionId);
                return new QuestionParseOne()
                {
                    paperquestiondetailId = b.q.paperquestiondetailId,
                    questionType = b.s.questionType,
                    papersubjectSeq = b.s.papersubjectSeq,
                    questionstemContent = b.s.papersubjectMemo,
                    questionContent = contents.FirstOrDefault(c => c.questionId == b.q.questionId)?.questionContent,
                    questionId = b.q.questionId,
                    answersheetdetailDecidestatus = b.q.answersheetdetailDecidestatus,
                    answersheetdetailUseranswer = b.q.answersheetdetailUseranswer,
                    paperquestiondetailSeq = b.q.paperquestiondetailSeq,
                    questionAnswer = parse?.questionAnswer,
                    questionAnswerparse = parse?.questionAnswerparse,
                    questionApath = parse?.questionApath,
                    questionVpath = parse?.questionVpath,
                    answerSheet = answerSheet,
                };
            }).ToList();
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
            // The server's reply is not read; the method always returns an empty string.
            form.CollectAdd(new CollectAddRequest { collectContenttype = "3", collectContent = questionId, classUniquecode = classUniquecode, projectCode = projectCode });
            // The tip appears whatever the server answered.
            form.PlayShowAlert("收藏成功");
            return "";
        }

        /// <summary>
        /// 取消收藏题目
        /// </summary>
        /// <param name="collectId"></param>
        /// <returns></returns>
        public string CollectCancel(string collectId)
        {
            // As with CollectAdd, the success tip is shown and an empty string returned without
            // checking the reply.
            form.CollectCancel(new CollectCancelRequest { collectId = collectId });
            form.PlayShowAlert("取消成功");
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
            var dataResult = form.CommonTranscript(new CommonTranscriptRequest { answersheetId = answersheetId });
            // A missing list becomes empty, so the page gets "[]" instead of null.
            var source = dataResult.Data?.uasList ?? new List<CommonTranscriptDto>();
            // Transcript rows are ordered by question type.
            var ordered = source.OrderBy(e => e.uasQuestiontype).ToList();
            return JsonConvert.SerializeObject(ordered);
        }
        /// <summary>
        /// 答案数据上报
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string WisdomSubmitAnswer(object obj)
        {
            string json = JsonConvert.SerializeObject(obj);
            // Same round trip as SubmitAnswer, but into a WisdomPaperAnswer and through the form's
            // WisdomSubmitAnswer.
            var dataResult = form.WisdomSubmitAnswer(JsonConvert.DeserializeObject<WisdomPaperAnswer>(json));
            return JsonConvert.SerializeObject(dataResult.Data);
        }

        /// <summary>
        /// 呈现答题记录
        /// </summary>
        /// <param name="showpart"></param>
        public void ShowRecords(string showpart)
        {
            string classid = "";
            // Passes an empty class id and the form's VideoId along with the requested part.
            form.ShowAnswerRecords(classid, showpart, 1, form.VideoId);
        }

        /// <summary>
        /// 重新作答
        /// </summary>
        /// <returns></returns>
        public string Redo()
        {
            // The redo request is keyed by the form's PlayId: a new, empty answer sheet of the
            // courseware's paper. Only its Data part goes back to the page.
            string paperId = Convert.ToString(form.CoursewarePaper(form.PlayId, form.ClassId).Data);
            // Status "N" and an empty JSON array as the answers submit a sheet with no answers.
            var dataResult = form.SubmitAnswer(new PaperAnswer { paperId = paperId, answersheetStatus = "N", userAnswers = "[]" });
            return JsonConvert.SerializeObject(dataResult.Data);
        }
    }
}
