/*
 * Serves as the object a CefSharp page calls into for the records view. Each public method fetches
 * exam or answer-sheet data through Global.PLMFApi for the logged-in user, reshapes it into
 * anonymous objects and hands it back as JSON text, either as a return value or through an
 * IJavascriptCallback. bindData also pushes rendered HTML for each non-empty answer-sheet group
 * into the page through Jscontroller and ExecuteJsPatterns, and only then fires the callback. All
 * methods share the form, Play window and user captured in the constructor, and they read
 * playFrm.PlayInfo at call time. ShowParseFrom and Close change the UI instead of returning data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Forms;

using AutoMapper;
using CefSharp.WinForms;

using PlayFrm = LanleVia.PlayFrm;
using CefSharp;
using ClientCommon;
using Common.Model;
using Common.Common;
using Common.Model.TormezoModel;
using Newtonsoft.Json;
using ClientCommon.ApiDto;
using ClientCommon.Dto;
using Newtonsoft.Json.Linq;
using MyThreadHelper = ClientCommon.MyThreadHelper;
using CCParseInfo = LanleVia.PlayFrm.CCParseInfo;

namespace LanleVia.JsEvent
{
    public partial class JsRecordEvent
    {
        /// <summary>
        /// Records window that hosts the page; every Jscontroller call runs against it, and Close
        /// shuts it.
        /// </summary>
        private PlayFrm.Records form = null;
        /// <summary>
        /// Play window whose PlayInfo supplies the exam, plan, paper and study-mode values, and
        /// which hosts the parse form opened by ShowParseFrom.
        /// </summary>
        private Play playFrm = null;
        /// <summary>
        /// User snapshot taken at construction; the login token, project, class, subject and user
        /// codes for the API calls come from here.
        /// </summary>
        private UserDataModel userModel = null;

        /// <summary>
        /// Reads Current.UserData once; the other methods use this stored reference rather than
        /// reading Current again.
        /// </summary>
        public JsRecordEvent(PlayFrm.Records form, Play play)
        {
            this.form = form;
            playFrm = play;
            userModel = Current.UserData;
        }
        public void Close()
        {
            // Global.RecordWindowF is cleared before the form closes, so it does not keep pointing
            // at a closed window.
            Global.RecordWindowF = null;
            form.Close();
        }
        /// <summary>
        /// js调用绑定答题卡数据
        /// </summary>
        public void bindData(IJavascriptCallback javascriptCallback)
        {
            // A failure anywhere in fetching or rendering jumps to the catch below, and the JS
            // callback is then never run.
            try
            {
                //绑定分页数据
                PaperAnswerSheet Data = Global.PLMFApi.GetPaperAnswerSheet(Global.CouserCourseListItem.ProjectCode
                    , global::Common.Common.CCLiveExamType.RoomExam
                    , userModel.LoginToken, userModel.ClassCode.ToInt(), 0, 15, playFrm.PlayInfo.RoomExamUniqueCode, playFrm.PlayInfo.PlanUniqueCode);
                // Both the sheet and its detail must be present; otherwise nothing is rendered and
                // the callback is not called.
                if (Data != null && Data.PaperAnswerDetail != null)
                {
                    // Numbers the rows 1, 2, 3 and so on in list order, overwriting any No the API
                    // returned.
                    int i = 0;
                    Data.PaperAnswerDetail.Rows.ForEach(d => { d.No = ++i; });
                    // Built now but sent only at the end, after every group's HTML has been
                    // pushed. answerUnique reads the first row, so Rows must hold at least one row
                    // or the property access throws into the catch.
                    var jsonData = JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        code = "200",
                        paperUnique = Data.PaperInfo.PaperUniqueCode,
                        answerUnique = Data.PaperAnswerDetail.Rows.FirstOrDefault().AnswerSheetUniqueCode,
                        datainfo = Data.QuestionInfo.Select(d => new PlayFrm.AnswerDetails(d, null, 0)).ToList()
                    }));
                    // Groups with no sheet entries are skipped entirely: no template is fetched
                    // and nothing is pushed for them.
                    Data.PaperAnswerDetail.Groups.Where(d => d.QuestionSheetInfo.Count > 0).ToList()
                    .ForEach(d =>
                    {
                        // Asks the page for the group's HTML template; it carries {rowN}
                        // placeholders that the loop below fills in.
                        var html = CCCore.Controller.Jscontroller.InvokeJsMethodDelegate(form, "decideFrom", d.UniqueCode);
                        // Lists every row number of the group, both ends included. RowStart 4 and
                        // RowEnd 7 give an array of length 4 holding 4, 5, 6, 7, since index z
                        // holds RowStart + z.
                        var rows = new long[d.RowEnd - d.RowStart + 1];
                        for (var z = (int)d.RowEnd - (int)d.RowStart; z >= 0; z--)
                        {
                            rows[z] = (long)d.RowStart + z;
                        }
                        rows.ToList().ForEach(row =>
                        {
                            // Sheet entries are matched to rows by No. A row with no entry gets a
                            // blank entry with empty strings, so the Length checks below never
                            // meet null.
                            var quInfo = d.QuestionSheetInfo.FirstOrDefault(u => u.No == row);
                            if (quInfo == null)
                            {
                                quInfo = new QuestionSheetInfo
                                {
                                    AnswerContent = "",
                                    AnswerDecideStatus = 0,
                                    LockStatus = 0,
                                    QuestionAnswerResult = "",
                                    QuestionStatusCode = "",
                                    QuestionType = 0
                                };
                            }
                            var cc = new CCParseInfo()
                            {
                                userAnswer = quInfo.AnswerContent,
                                analysis = quInfo.AnswerParsing,
                                corrects = quInfo.QuestionAnswerResult,
                                isCollect = quInfo.CollectStatus,
                                overType = quInfo.AnswerDecideStatus,
                                lockStatus = quInfo.LockStatus != 0,
                                type = (int)quInfo.QuestionStatusCode.ToEnum<EQuestionType>(),
                            };
                            // For yes/no and choice questions a one-letter answer is wrapped: "A"
                            // becomes "(A)", while "AB" or "" stays as it is.
                            switch ((EQuestionType)cc.type)
                            {
                                case EQuestionType.YesOrNo:
                                case EQuestionType.Choice:
                                    cc.corrects = quInfo.QuestionAnswerResult.Length == 1 ? ("(" + quInfo.QuestionAnswerResult + ")") : quInfo.QuestionAnswerResult;
                                    cc.userAnswer = quInfo.AnswerContent.Length == 1 ? ("(" + quInfo.AnswerContent + ")") : quInfo.AnswerContent;
                                    break;
                                default:
                                    break;
                            }
                            // Each {rowN} placeholder becomes a clickable list item carrying the
                            // entry's Status and its question-type number.
                            html = html.Replace("{row" + row + "}",
                        $@"<li class=""color-blue-chosen"" javascriptevent=""previewReward"" data-sheetuniquecode=""{quInfo.Status}"" data-type=""{(int)quInfo.QuestionStatusCode.ToEnum<EQuestionType>()}"" style=""cursor: pointer;"">{row}</li>");
                        });
                        // Hands the filled HTML to ExecuteJsPatterns under the container id
                        // decide{No}; the lambda fills the list of further values it receives.
                        ExecuteJsPatterns(d.CShapeClasspath, $"decide{d.No}", d.UniqueCode, html, "decideParse", quts =>
                        {
                            // The list starts with the group's unique code and then gets five
                            // entries per row, in row order.
                            quts.Add(d.UniqueCode);
                            var answerSheetUniqueCode = "";
                            CCParseInfo cc;
                            int row = 0;
                            foreach (var rw in rows)
                            {
                                // Rows without an entry use a default QuestionSheetInfo here, not
                                // the empty-string entry built in the placeholder pass.
                                var item = d.QuestionSheetInfo.FirstOrDefault(u => u.No == rw) ?? new QuestionSheetInfo();
                                // An entry with no Status gets a fresh GUID written back onto the
                                // item, so every row adds a non-empty id to the list.
                                if (item.Status.IsNullOrEmpty())
                                    item.Status = UUIDHelper.GenerateGuidString();
                                quts.Add(item.Status);
                                answerSheetUniqueCode = item.AnswerSheetUniqueCode;
                                cc = new CCParseInfo()
                                {
                                    userAnswer = item.AnswerContent,
                                    analysis = item.AnswerParsing,
                                    corrects = item.QuestionAnswerResult,
                                    isCollect = item.CollectStatus,
                                    overType = item.AnswerDecideStatus,
                                    lockStatus = item.LockStatus != 0,
                                    type = (int)item.QuestionStatusCode.ToEnum<EQuestionType>(),
                                };
                                switch ((EQuestionType)cc.type)
                                {
                                    case EQuestionType.YesOrNo:
                                    case EQuestionType.Choice:
                                        cc.corrects = item.QuestionAnswerResult.Length == 1 ? ("(" + item.QuestionAnswerResult + ")") : item.QuestionAnswerResult;
                                        cc.userAnswer = item.AnswerContent.Length == 1 ? ("(" + item.AnswerContent + ")") : item.AnswerContent;
                                        break;
                                    default:
                                        break;
                                }
                                // After the row's id, the three JS results are added in this
                                // order: parse, status, split.
                                quts.Add(CCCore.Controller.Jscontroller.InvokeJsMethodDelegate(form, "decideParse", $"decide{d.No}", rw, cc.userAnswer, cc.analysis, cc.corrects, cc.isCollect, cc.overType, cc.lockStatus, cc.type));
                                quts.Add(CCCore.Controller.Jscontroller.InvokeJsMethodDelegate(form, "decideStatus", $"decide{d.No}", rw, item.Status, item.AnswerDecideStatus));
                                // rw / 3 is integer division: row 7 gives 2, and row 2 gives 0.
                                quts.Add(CCCore.Controller.Jscontroller.InvokeJsMethodDelegate(form, "buildingBlockSplit", $"decide{d.No}", rw, rw / 3));
                                row = (int)rw;
                            }
                        });
                    });
                    // Sends the JSON to the page only after all groups have been processed.
                    javascriptCallback.ExecuteAsync(jsonData);
                }
            }
            catch (Exception ex)
            {
                // Shows the message and stack trace in a dialog; the callback is skipped.
                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace.ToString() + "\r\nInvokeJsMethod");
            }
        }

        /// <summary>
        /// Same fetch as bindData, but it only returns the JSON, adding the question count as
        /// currentIndex and the unique code of every group, empty ones included. It returns null
        /// when the sheet or its detail is missing, or after showing an exception.
        /// </summary>
        public string bindata()
        {
            try
            {
                //绑定分页数据
                var Data = Global.PLMFApi.GetPaperAnswerSheet(Global.CouserCourseListItem.ProjectCode
                    , global::Common.Common.CCLiveExamType.RoomExam
                    , userModel.LoginToken, userModel.ClassCode.ToInt(), 0, 15, playFrm.PlayInfo.RoomExamUniqueCode, playFrm.PlayInfo.PlanUniqueCode);
                if (Data != null && Data.PaperAnswerDetail != null)
                {
                    int i = 0;
                    // Same 1-based renumbering as in bindData, in list order.
                    Data.PaperAnswerDetail.Rows.ForEach(d => { d.No = ++i; });
                    return JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        code = "200",
                        paperUnique = Data.PaperInfo.PaperUniqueCode,
                        answerUnique = Data.PaperAnswerDetail.Rows.FirstOrDefault().AnswerSheetUniqueCode,
                        currentIndex = Data.QuestionInfo.Count,
                        datainfo = Data.QuestionInfo.Select(d => new PlayFrm.AnswerDetails(d, null, 0)).ToList(),
                        sheetUniqueCodes = Data.PaperAnswerDetail.Groups.Select(d => d.UniqueCode).ToList()
                    }));
                }
                else { return null; }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace.ToString() + "\r\nInvokeJsMethod");
                return null;
            }
        }
        /// <summary>
        /// Returns one page of the user's online papers filtered by decide status, or null when the
        /// response has no results or any exception occurs; errors are not shown.
        /// </summary>
        public string bindwisdomdata(string answersheetDecidestatus, int pageIndex, int pageSize)
        {
            // answersheetDecidestatus 判题状态枚举: NotDecide = 3,PartDecide = 4,AllDecide = 5
            try
            {
                EAnswerSheetDecideStatus eAnswerSheetDecideStatus = answersheetDecidestatus.ToEnum<EAnswerSheetDecideStatus>();
                // Paging is passed straight from the page's arguments; the project, token and
                // class come from the stored user.
                var wisdomData = Global.PLMFApi.GetOnlinePaperList(
                    projectCode: userModel.ProjectCode,
                    user_token: userModel.LoginToken,
                    page_index: pageIndex,
                    page_size: pageSize,
                    classCode: userModel.ClassCode,
                    answersheetDecidestatus: eAnswerSheetDecideStatus
                );
                if (wisdomData != null && wisdomData.Results != null)
                {
                    // data is itself a JSON string placed inside the outer object, so the page has
                    // to parse it a second time. Results are ordered by submitStatus, highest
                    // first.
                    return JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        code = "200",
                        curpage = wisdomData.Pagination.CurPage,
                        pagesize = wisdomData.Pagination.PageSize,
                        recordcount = wisdomData.Pagination.RecordCount,
                        data = JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(wisdomData.Results.Select(item => new PlayFrm.WisdomData(item)).OrderByDescending(d => d.submitStatus)))
                    }));
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing Pagination on a non-null response, yields null.
                return null;
            }
        }

        /// <summary>
        /// answersheetId is split on '_', and each piece is looked up by the question's position in
        /// QuestionParseDetail. An empty piece marks a blank row; questions past the id's last
        /// piece count as not blank.
        /// </summary>
        public string GetPaperParse(string answersheetId, string paperId, bool isAll = false)
        {
            //answersheetId - rows   1_2_3_4_5    1_2_3_4    ___5
            try
            {
                // Queries with the stored user's project, token, class and user codes; paperId and
                // answersheetId come from the page unchanged.
                var paperAnswerParse = Global.PLMFApi.GetPaperAnswerParse(this.userModel.ProjectCode, paperId, answersheetId, userModel.LoginToken, this.userModel.ClassCode.ToInt(), this.userModel.UserCode);
                if (paperAnswerParse == null)
                {
                    // A null result shows a dialog and replies with msg false, the same reply the
                    // catch blocks give without a dialog.
                    System.Windows.Forms.MessageBox.Show(@"温馨提示：获取解析数据失败，请核实是否含有答题卡数据。");
                    return @"{ ""msg"":""false"" }";
                }
                // Header block for the report: an empty teacher remark becomes 无, errorCount is
                // fixed at -1, correctPercent repeats TotalScore, and reportSet copies each
                // ParseAnalysis field to a camelCase name.
                var userAnswerSheet = JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(new
                {
                    // 学生姓名
                    userName = this.userModel.Name,
                    // 学生分数
                    score = paperAnswerParse.AnswerInfo.TotalScore,
                    // 老师评语
                    content = paperAnswerParse.AnswerInfo.TeacherRemark.ToStr().Length == 0 ? "无" : paperAnswerParse.AnswerInfo.TeacherRemark.ToStr(),
                    // 识别错误数量
                    errorCount = -1,
                    // 该测试的正确率
                    correctPercent = paperAnswerParse.AnswerInfo.TotalScore,
                    // 讲评时间
                    date = paperAnswerParse.AnswerInfo.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    // 报告书模式 "paperOverview" 试卷总体分析 "humanNetStudy" 人机学习代码
                    mode = "paperOverview",
                    n3219 = "张三",
                    // 该测试的卷面总行数
                    totalRowAmount = paperAnswerParse.QuestionParseDetail.Count,
                    reportSet = paperAnswerParse.ParseAnalysis.Select(s => new ParseAnalysis
                    {
                        answerSheetQuestionUnique = s.AnswerSheetQuestionUnique,
                        childAnalysis = s.ChildAnalysis,
                        childAnswerSheet = s.ChildAnswerSheet,
                        itemTypeAnalysis = s.ItemTypeAnalysis,
                        knowledgeAnalysis = s.KnowledgeAnalysis,
                        minAnswerSheetQuestionUnique = s.MinAnswerSheetQuestionUnique,
                        minQuestionUnique = s.MinQuestionUnique,
                        minTextbookUnique = s.MinTextbookUnique,
                        minTextbookVersion = s.MinTextbookVersion,
                        paperFragment = s.PaperFragment,
                        paperFragmentSource = s.PaperFragmentSource,
                        parseContent = s.ParseContent,
                        printRowEnd = s.PrintRowEnd,
                        printRowStart = s.PrintRowStart,
                        setUnique = s.SetUnique,
                        textbookUnique = s.TextbookUnique,
                        textbookVersion = s.TextbookVersion,
                        title = s.Title,
                        weight = s.Weight,
                        weightValue = s.WeightValue,
                        answerSheetRemark = s.AnswerSheetRemark,
                        teacherRemark = s.TeacherRemark,
                        printRow = s.PrintRow,
                        skipExport = s.SkipExport,
                        sortAllowSkip = s.SortAllowSkip,
                        batchItem = s.BatchItem,
                        imageAnalyse = s.ImageAnalyse,
                        submitStatus = s.SubmitStatus,
                        answerSheetCode = s.AnswerSheetCode,
                        answerSheetTitle = s.AnswerSheetTitle,
                        answerSheetUniqueCode = s.AnswerSheetUniqueCode,
                        classUniqueCode = s.ClassUniqueCode,
                        correctRate = s.CorrectRate,
                        createTime = s.CreateTime,
                        createUser = s.CreateUser,
                        lessonPlanUniqueCode = s.LessonPlanUniqueCode,
                        paperName = s.PaperName,
                        paperPrintRowEnd = s.PaperPrintRowEnd,
                        paperPrintRowStart = s.PaperPrintRowStart,
                        paperUniqueCode = s.PaperUniqueCode,
                        questionType = s.QuestionType,
                        questionTypeCode = s.QuestionTypeCode,
                        roomExamUniqueCode = s.RoomExamUniqueCode,
                        status = s.Status,
                        statusCode = s.StatusCode,
                        updateTime = s.UpdateTime,
                        paperShareUniqueCode = s.PaperShareUniqueCode
                    }).ToList(),
                }));
                // A question whose DecideStatus is "0" is always left out. Unless isAll is set,
                // only questions with AllCorrect equal to 0 are kept. In auto-study mode, a
                // question that is not all correct is also dropped when its id piece is empty.
                var userAnswerData = JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(new
                {
                    dataSet = JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(paperAnswerParse.QuestionParseDetail.Where(k =>
                    !(this.playFrm.PlayInfo.StudyMode == CCLiveStudyType.AutoStudy && k.AllCorrect == 0 && answersheetId.Split('_').ElementAtOrDefault(paperAnswerParse.QuestionParseDetail.IndexOf(k)) == "" || k.DecideStatus == 0.ToStr())
                    && ((isAll) ? true : k.AllCorrect == 0)
                      ).Select(d => new AnswerSheetQuestion()
                      {
                          // 该小题的Id序列 1, 2, 3
                          sortNum = d.No,
                          // 整洁度
                          neat = d.PrintClean,
                          // 工整度
                          formal = d.Coherent,
                          answerType = d.SubmitStatus,
                          // 注释状态
                          annotationStatus = d.AnnotateState,
                          // 该小题的状态
                          correctStatus = d.ItemDecideStatus,
                          // 扫描状态
                          recognizeStatus = (d.ItemScore == "0") ? d.ImageAnalyze : d.DecideStatus,
                          // isRecogniz
                          isRecognize = d.ImageAnalyze,
                          // 注释动画类型
                          animationType = (answersheetId == "_____") ? "0" : ((answersheetId.Split('_').ElementAtOrDefault(paperAnswerParse.QuestionParseDetail.IndexOf(d)) == "") ? 0 : 1),
                          // 识别结果(图片路径) --AllResultInfo
                          recognizeMap = d.Identification,
                          // 正确答案-- AllResultInfo
                          rightMsg = d.QuestionAnswerResult.Split(new string[] { "^|,|" }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Split(new string[] { "*|$|" }, StringSplitOptions.None)).Select(t => new AnswerContents()
                          {
                              answerDetail = t[0],
                              abcValue = t[1].ToStr().Length > 0 ? t[1].ToInt() : 0
                          }).ToList(),
                          // 识别结果msg-- AllResultInfo
                          anomalyMsg = new List<AnswerContents>() { new AnswerContents() { abcValue = 0, answerDetail = d.AnswerContent } },
                          itemJsonObj = new
                          {
                              itemCommit = d.ItemCommit,
                              itemExchange = d.ItemExchange,
                              itemScore = d.ItemScore,
                              itemPoint = d.ItemPoint,
                              itemTrace = d.ItemTrace,
                              itemFactor = d.ItemFactor
                          },
                          // itemProcess: , 该小题的过程数据   itemCommit, itemExchange, itemScore, itemPoint, itemTrace, itemFactor
                          sortAllowSkip = d.SortAllowSkip
                      }).ToList()))
                }));
                // Builds the reply by string concatenation: msg, the question data, the sheet
                // header, and the raw ParseAnalysis and QuestionTypes lists. In the question data,
                // animationType is the string "0" when answersheetId is "_____"; otherwise, with
                // id "1__3", a question at index 1 gets 0 and questions at index 2 or 3 get 1.
                // recognizeStatus is ImageAnalyze when ItemScore is "0", else DecideStatus.
                return @"{ ""msg"":""true"", ""userAnswerData"":" + userAnswerData + @", ""userAnswerSheet"":" + userAnswerSheet + @", ""paperParseAnalysis"":" + JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(paperAnswerParse.ParseAnalysis)) + @", ""questionTypes"":" + JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(paperAnswerParse.QuestionTypes)) + @" }";
            }
            catch (ApiRequestException ex)
            {
                // API request failures reply with msg false and show no dialog.
                return @"{ ""msg"":""false"" }";
            }
            catch (Exception ex)
            {
                // Other exceptions end here too. In rightMsg, each QuestionAnswerResult entry
                // split on ^|,| must contain a *|$| separator, since t[1] is read directly:
                // "x*|$|2^|,|y*|$|" gives x with 2 and y with 0.
                return @"{ ""msg"":""false"" }";
            }
        }

        /// <summary>
        /// Uses the page's project and class codes with the stored token and returns the list as
        /// JSON, or null when the API returns none. It has no try block, so exceptions reach the
        /// caller.
        /// </summary>
        public string CollectList(string projectCode, string classUniquecode)
        {
            var list = Global.PLMFApi.GetPaperCollectList(projectCode, userModel.LoginToken, classUniquecode);
            if (list != null)
            {
                return JsonFormat(Newtonsoft.Json.JsonConvert.SerializeObject(list));
            }
            return null;
        }

        public string PaperStatistic()
        {
            // Reads the exam paper info already held in PlayInfo; no API call is made.
            var paperInfo = playFrm.PlayInfo.Paper_ExamPaperInfo;
            if (paperInfo != null)
            {
                // Unlike the other methods, the result is not passed through JsonFormat.
                return Newtonsoft.Json.JsonConvert.SerializeObject(new
                {
                    score = paperInfo.Score,
                    firstPublishTime = paperInfo.FirstPublishTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    subjectName = userModel.SubjectName
                });
            }
            // No loaded paper info gives null.
            return null;
        }
        public void ShowParseFrom(string answerId, string paperId, string isAll, string isCollect, string questionType, string showpart)
        {
            // Queues the work on the pool, which then marshals onto playFrm's UI thread with
            // Invoke, because the forms are touched inside that delegate. showpart must be an
            // integer string, or int.Parse throws there.
            MyThreadHelper.Instance.Pool.Invoke(new Action(() =>
            {
                playFrm.Invoke(new MethodInvoker(delegate
                {
                    // The layer is hidden before the parse form is added, and the report label is
                    // set last.
                    playFrm.setLayerShow(false);
                    var ShowParseFromForm = new PlayFrm.wisdom_Dalbevo_listAnalysis(this.form, answerId, paperId, isAll, isCollect, questionType, int.Parse(showpart));
                    playFrm.addParseFromPlay(ShowParseFromForm, null, 1);
                    playFrm.setReport_ShowParseRecordNotOpen("公共资源库");
                }));
            }));
        }

        /// <summary>
        /// Shows a fixed result dialog.
        /// </summary>
        private void ShowResultMessage()
        {
            System.Windows.Forms.MessageBox.Show("结果...");
        }
    }
}
