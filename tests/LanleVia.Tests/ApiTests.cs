using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common.Model;
using LanleVia.Common;
using Newtonsoft.Json;
using Xunit;

namespace LanleVia.Tests
{
    [Collection("app")]
    public class ApiTests
    {
        private readonly List<string> log = new List<string>();
        private readonly string folder;

        public ApiTests(ServerFixture f)
        {
            folder = f.Folder;
            f.Server.Log += line => { lock (log) log.Add(line); };
        }

        /// <summary>The last value the server logged after the prefix (a captcha or SMS code).</summary>
        private string Logged(string prefix)
        {
            Ui.WaitFor(() => { lock (log) return log.Any(l => l.StartsWith(prefix)); });
            lock (log) return log.Last(l => l.StartsWith(prefix)).Substring(prefix.Length);
        }

        private ApiResult<loginResponse> LogIn(string user, string password)
        {
            string token = ApiHelper.GetCaptChaToken().Data.captchaToken;
            return ApiHelper.Login(user, password, token, Logged("api captcha " + token + " "));
        }

        [Fact]
        public void CaptchaPasswordAndSmsLogin()
        {
            string token = ApiHelper.GetCaptCha().Data.captchaToken;
            Assert.Equal(100, ApiHelper.LoadImg(token).Width);
            Assert.Equal(10014, ApiHelper.Login("student1", "wrong", token, Logged("api captcha " + token + " ")).Code);

            var login = LogIn("student1", "pass1234");
            Assert.Equal(0, login.Code);
            Assert.True(login.Data.isEndHaveOpen);
            Assert.Equal(login.Data.token, GlobalVariable.CurrentUser.token);
            Assert.Equal("张三", ApiHelper.UserInfo(login.Data.token).Data.userNickname);

            Assert.Equal(0, ApiHelper.SendPhoneCode("13800000002").Code);
            Assert.Throws<BusinessException>(() => ApiHelper.SendPhoneCode("13800000002"));
            var phone = ApiHelper.PhoneLogin("13800000002", Logged("api sms 13800000002 "));
            Assert.Equal("2", phone.Data.userId);
            Assert.Equal("N", phone.Data.isWeakPassword);
        }

        [Fact]
        public void ClassTreeFromClassesToCoursewares()
        {
            LogIn("student1", "pass1234");
            Assert.Equal(new[] { "c-1", "c-2" }, ApiHelper.GetClassList().data.Select(c => c.classId));
            Assert.Equal(new[] { "会计实务", "经济法" }, ApiHelper.GetClassSubject("c-1").subjectList.Select(s => s.subjectName));
            var modules = ApiHelper.GetClassModuls("c-1", "s-1", "ct-1", "ctap-1");
            Assert.Equal(new[] { "m-1", "m-2" }, modules.Select(m => m.modulId));
            Assert.Equal(new[] { "unlock", "locked" }, ApiHelper.GetClassLockModlusExtend("c-1", "ct-1", null).Where(m => m.modulId != "m-3").Select(m => m.lockedStatus));
            var course = ApiHelper.GetClassCouses("c-1", "ct-1", "ctap-1", "s-1", "m-1").Single();
            var catalog = ApiHelper.GetClassCatalogs("ct-1", "c-1", "ctap-1", "s-1", "m-1", course.courseModulId, course.courseId).First();
            var wares = ApiHelper.GetClassCourseWareList("ct-1", "c-1", "ctap-1", "s-1", "m-1", course.courseModulId, course.courseId, catalog.catalogId);
            Assert.Equal(new[] { "3", "1", "2" }, wares.Select(w => w.coursewareType));
            Assert.Equal(2, ApiHelper.GetDocumentImg(null, wares[1].coursewareHandoutOnlineUrl).Data.data.Count);
        }

        [Fact]
        public void PaperIsAnsweredScoredAndCollected()
        {
            LogIn("student2", "pass5678");
            var card = ApiHelper.GetPaperQuestionCard(null, "p-201").Data.data;
            var answers = card.Select(q => new { questionId = q.questionId, userAnswer = q.questionId == "q-3" ? "CBA" : "A" });
            var submit = ApiHelper.SubmitAnswer(null, new PaperAnswer { paperId = "p-201", answersheetStatus = "Y", answersheetDurationtime = 90, userAnswers = JsonConvert.SerializeObject(answers) });
            Assert.Equal(0, submit.Code);

            var score = ApiHelper.PaperScore(null, "p-201").Data;
            Assert.Equal(3.0, score.answerScore);
            Assert.Equal(2, score.rightquestionTotal);
            string sheetId = ApiHelper.PaperAnswer("p-201", "103", "c-1").Data.answerSheetId;
            Assert.Equal(new[] { "q-2", "q-4" }, ApiHelper.PaperAnswerBrief(null, sheetId, "wrong").Data.data.SelectMany(s => s.questionList).Select(q => q.questionId));

            Assert.Equal(0, ApiHelper.CollectAdd(null, new CollectAddRequest { collectContent = "q-2", subjectId = "s-1" }).Code);
            Assert.Equal("Y", ApiHelper.GetPaperQuestionList(null, "q-2", "p-201").Data.data.Single().collectStatus);
            Assert.Equal("历史成本是计量属性。", ApiHelper.CollectQuestionList(null, new CollectQuestionListRequest { pageIndex = 1, pageSize = 10 }).Data.data.Single().questionAnswerparse);
        }

        [Fact]
        public void PlayAndDownloadRecordsAreReadBack()
        {
            LogIn("student2", "pass5678");
            ApiHelper.UploadPlayRecord(new PlayRecordRequest { playrds = new List<PlayRecordDto> { new PlayRecordDto { classId = "c-1", coursewareId = "301", playrdDuration = 200 } } });
            Ui.WaitFor(() => ApiHelper.GetClassCourseWareExpendList("ct-1", "pyp-1", "c-1", "ctap-1", "s-2", "m-3", "3", null).Single(w => w.coursewareId == "301").studyDuration == 200);
            Assert.Equal("blocked", ApiHelper.GetClassModuls("c-1", "s-2", "ct-1", "ctap-1").Single().studyStatus);

            Assert.NotEmpty(ApiHelper.CoursewareDownLogSave("m-3", "3", "ca-4", "302", "c-1"));
            Assert.Equal(1, ApiHelper.GetClassCourseWareList("ct-1", "c-1", "ctap-1", "s-2", "m-3", "cm-3", "3", "ca-4").Single(w => w.coursewareId == "302").downStatus);
            Assert.Equal(1, ApiHelper.GetClassCourseExpend("ct-1", "pyp-1", "c-1", "ctap-1", "s-2", "m-3").Single().learnedCoursewareCount);
        }

        [Fact]
        public void ErrorsExpiredTokenReplacedTokenAndNetworkFailure()
        {
            bool lost = false;
            TokenLoseEfficacyV1.LoseEfficacyAction = () => lost = true;
            try
            {
                GlobalVariable.CurrentUser = new UserDataModel { UserId = "1", Token = "not-issued" };
                Assert.Equal(ErrorCode.GLOBAL_ERROR_TOKEN_EXPIRED.Code, ApiHelper.UserInfo("not-issued").Code);
                Assert.True(lost);
                new global::Common.Data.PlayRecordSQL().Add(new PlayRecordModel { NewGuid = "pr-1", UserId = "9" });
                lost = false;
                VideoHelper.UploadPlayRecord("9");
                Ui.WaitFor(() => lost);
                Assert.Single(new global::Common.Data.PlayRecordSQL().GetList("9"));

                LogIn("student1", "pass1234");
                var first = GlobalVariable.CurrentUser;
                LogIn("student1", "pass1234");
                var second = GlobalVariable.CurrentUser;
                GlobalVariable.CurrentUser = first;
                Assert.Equal(ErrorCode.GLOBAL_ERROR_USERLOGIN_SITEPARAM_IDENTICAL.Msg, Assert.Throws<SocketExceptionEx>(() => ApiHelper.Heart()).Message);
                GlobalVariable.CurrentUser = second;

                var image = new MemoryStream(new byte[] { 1, 2, 3 });
                Assert.Equal("0", ApiHelper.LiveUploadCameraImageToFileServer(ConfigurationManager.AppSettings["apiUrl"] + "FileUploadApi/upload", image, "file", "shot.png"));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "data", "www", "uploads", "1", "shot.png")));
                // A port found free now: nothing answers there.
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                Assert.Equal("30000", ApiHelper.LiveUploadCameraImageToFileServer("http://127.0.0.1:" + port + "/upload", image, "file", "shot.png"));
            }
            finally
            {
                TokenLoseEfficacyV1.LoseEfficacyAction = null;
            }
        }
    }
}
