using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp;
using ClientCommon.ApiDto;
using ClientCommon.Component;
using ClientCommon.Helper;
using LanleVia.JsEvent;
using LanleVia.PlayFrm;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LanleVia.Tests
{
    /// <summary>
    /// The play window's documents and records: the document download window (DownDocumentFrm, its page's
    /// jsDownDocumentEvent and bowserMessage), the image preview (DocumentImgFrm) and the answer records
    /// window (Records, jsRecordEvent), through the bridge objects as the pages call them.
    /// </summary>
    [Collection("app")]
    public class DocumentTests : IDisposable
    {
        private const string Vid = "8495819ccd4057a6212a9d1424ee5c48_a";
        private readonly ServerFixture fixture;
        private readonly Play play;

        public DocumentTests(ServerFixture fixture)
        {
            this.fixture = fixture;
            // xUnit builds a new instance for each test, so each test logs in and opens its own
            // play window.
            Assert.Equal(0, fixture.Server.LogIn("student1", "pass1234").Code);
            string video = ApiHelper.GetDotVideoUrl(null, new DotVideoRequest { coursewareId = "104" }).Data.videoAddress;
            play = Ui.Run(() => { var p = new Play(video, Vid, "视频") { PlayId = "104" }; p.Show(); return p; });
        }

        public void Dispose()
        {
            // Every other form is closed first, so Opened<T> in the next test cannot pick up a
            // window left from this one.
            Ui.Run(() => { foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != play).ToList()) form.Close(); play.Close(); });
        }

        private static T Opened<T>() where T : Form
        {
            T form = null;
            // The newest instance is taken, and only once it is visible.
            Ui.WaitFor(() => (form = Application.OpenForms.OfType<T>().LastOrDefault()) != null && form.Visible);
            return form;
        }

        /// <summary>The page's call that opens the download window, and the window's bridge objects.</summary>
        private DownDocumentFrm OpenDownloads()
        {
            new JsPlayEvent(play).DownDocument();
            var form = Opened<DownDocumentFrm>();
            // The bridges are read from crBrowser, which is set only after the window shows.
            Ui.WaitFor(() => form.crBrowser != null);
            return form;
        }

        private static JsDownDocumentEvent Bridge(DownDocumentFrm form) => (JsDownDocumentEvent)form.crBrowser.GetBrowser().JsObjects["jsDownDocumentEvent"];

        /// <summary>The course's documents as the page gets them, each as the page hands it to DownDocument.</summary>
        private static List<Dictionary<string, object>> Documents(JsDownDocumentEvent bridge)
        {
            var callback = new Callback();
            bridge.GetDocument(callback);
            Ui.WaitFor(() => callback.Result != null);
            // Renames the list's fields to the keys the page passes to DownDocument.
            return JObject.Parse((string)callback.Result)["list"].Select(d => new Dictionary<string, object>
            {
                ["coursewareid"] = (string)d["CourseWareId"], ["courseware"] = (string)d["CourseWareName"], ["docName"] = (string)d["DocumentName"],
                ["docMd5"] = (string)d["DocMd5"], ["url"] = (string)d["DocumentUrl"]
            }).ToList();
        }

        /// <summary>
        /// The tests expect 0 before a download, 2 once it completes and 3 after it fails.
        /// </summary>
        private static int Status(JsDownDocumentEvent bridge, Dictionary<string, object> d) => bridge.GetCourseWareDownStatus((string)d["coursewareid"], (string)d["docMd5"]);

        /// <summary>
        /// The document lands under the user's classroom folder as
        /// Wares/Document/Targets/&lt;coursewareid&gt;/&lt;docName&gt;.
        /// </summary>
        private static string Target(Dictionary<string, object> d) => Path.Combine(new global::Common.Model.UserDataModel().ClassroomFolder(), "Wares", "Document", "Targets", (string)d["coursewareid"], (string)d["docName"]);

        private Dictionary<string, object> Downloaded(JsDownDocumentEvent bridge, string coursewareId)
        {
            var d = Documents(bridge).Single(x => (string)x["coursewareid"] == coursewareId);
            bridge.DownDocument(d);
            Ui.WaitFor(() => Status(bridge, d) == 2);
            return d;
        }

        [Fact]
        public void ADocumentIsDownloadedWithItsPagesProgressAndStatus()
        {
            var bridge = Bridge(OpenDownloads());
            var documents = Documents(bridge);
            // The order is the one the server's list gives: 102, then 101.
            Assert.Equal(new[] { "102", "101" }, documents.Select(d => (string)d["coursewareid"]));
            var d = documents[0];
            File.Delete(Target(d));
            // Both the file and the catalog record are removed so that the status starts at 0.
            new global::Common.Service.DownResService().ClearCatalogDocument("102");
            Assert.Equal(0, Status(bridge, d));

            Assert.True(bridge.DownDocument(d));
            Ui.WaitFor(() => Status(bridge, d) == 2);
            Assert.Equal(File.ReadAllBytes(Path.Combine(fixture.Server.DataDir, "www", "docs", "102.pdf")), File.ReadAllBytes(Target(d)));
            // The pages are written as numbered PNG files beside the document, and each reports
            // 100 once done.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(Target(d)), "2.png")));
            Assert.Equal(100, bridge.GetProgress("102", 1));
            Assert.Equal(100, bridge.GetProgress("102", 2));
            Assert.Equal(Target(d), global::ClientCommon.Utils.bll.libDocPlayer.GetPlayerShowByCourseWareId("102").TargetFile);
        }

        [Fact]
        public void BulkDownloadFetchesEveryDocumentAndADownloadedOneIsKept()
        {
            var bridge = Bridge(OpenDownloads());
            var documents = Documents(bridge);
            Assert.True(bridge.BulkDownDocument(documents.Cast<object>().ToList()));
            Ui.WaitFor(() => documents.All(d => Status(bridge, d) == 2));
            Assert.All(documents, d => Assert.True(File.Exists(Target(d))));
            Assert.False(play.IsDocumentDownload);

            // already downloaded: a new window shows it done, and downloading it again fetches nothing
            var written = File.GetLastWriteTimeUtc(Target(documents[0]));
            Ui.Run(() => Application.OpenForms.OfType<DownDocumentFrm>().Single().Close());
            bridge = Bridge(OpenDownloads());
            Assert.Equal(2, Status(bridge, documents[0]));
            bridge.DownDocument(documents[0]);
            // The status was already 2, so the wait is on the catalog record reaching FinishDown.
            // The unchanged write time then shows the file was not fetched again.
            Ui.WaitFor(() => new global::Common.Service.DownResService().GetCatalogDocumentIng().Any(p => p.CourseWareId == "102" && p.Step == global::Common.Base.Enums.DownIngEnum.FinishDown));
            Assert.Equal(written, File.GetLastWriteTimeUtc(Target(documents[0])));
        }

        [Fact]
        public void AFailedDownloadIsCancelledAndTold()
        {
            var bridge = Bridge(OpenDownloads());
            // No such file exists under www, so the server answers 404 and the download must end
            // with status 3.
            var d = new Dictionary<string, object> { ["coursewareid"] = "302", ["courseware"] = "不存在", ["docName"] = "none.pdf", ["docMd5"] = "0", ["url"] = fixture.Server.BaseUrl + "docs/none.pdf" };
            bridge.DownDocument(d);
            Ui.WaitFor(() => Status(bridge, d) == 3);
            Assert.Contains("文档下载失败", Opened<RePopupFrm>().Message);
            // the failed download is no longer counted as pending
            Ui.WaitFor(() => Ui.Field<int>(play, "downloadNum") == 0);
        }

        [Fact]
        public void ADocumentRecordedWithoutItsMd5IsDoneWhenAskedWithIt()
        {
            var bridge = Bridge(OpenDownloads());
            var d = Documents(bridge).Single(x => (string)x["coursewareid"] == "101");
            new global::Common.Service.DownResService().ClearCatalogDocument("101");
            // Recorded with an empty md5, then asked about with the real one, which must still
            // give 2.
            bridge.DownDocument(new Dictionary<string, object>(d) { ["docMd5"] = "" });
            Ui.WaitFor(() => Status(bridge, d) == 2);
        }

        [Fact]
        public void ALinkOfThePageIsHandedToTheSystemBrowser()
        {
            var form = OpenDownloads();
            var tip = (JsTipEvent)form.crBrowser.GetBrowser().JsObjects["bowserMessage"];
            string logs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "client_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            // Only lines added after this count, so earlier lines in the same day's log are
            // ignored.
            int before = File.Exists(logs) ? File.ReadAllLines(logs).Length : 0;
            tip.OpenLink("ftp://127.0.0.1/docs/102.pdf");
            // The link is expected in the log with "?reffer=client" appended.
            Assert.Contains(File.ReadAllLines(logs).Skip(before), l => l.EndsWith("打开链接 ftp://127.0.0.1/docs/102.pdf?reffer=client"));
        }

        [Fact]
        public void APageImageIsPreviewed()
        {
            var d = Downloaded(Bridge(OpenDownloads()), "102");
            string page = Path.Combine(Path.GetDirectoryName(Target(d)), "1.png");
            new JsPlayEvent(play).ShowImg(page, 0);
            var preview = Opened<DocumentImgFrm>();
            var viewer = Ui.Field<KaiwaProjects.KpImageViewer>(preview, "ImageViewer1");
            using (var image = System.Drawing.Image.FromFile(page))
                Assert.Equal(image.Size, viewer.Image.Size);
            // The viewer and CurrDocImgFrm.CurrImgBmp must hold the same bitmap object.
            Assert.Same(viewer.Image, CurrDocImgFrm.CurrImgBmp);
            // The preview must be 80% of the primary screen's width, for example 1536 on a screen
            // 1920 wide.
            Assert.Equal(Screen.PrimaryScreen.Bounds.Width * 80 / 100, preview.Width);
        }

        /// <summary>The in-video paper's sheet, then the page's call that shows the records.</summary>
        private JsRecordEvent ShowRecords(out string sheet)
        {
            var exam = new JsExamEvent(play);
            // A sheet is submitted first so the records window has one to show. Its id is read
            // from answersheetId.
            sheet = (string)JObject.Parse(exam.SubmitAnswer(new { paperId = "p-203", answersheetStatus = "Y", userAnswers = "[{\"questionId\":\"q-8\",\"userAnswer\":\"B\"}]" }))["answersheetId"];
            exam.ShowRecords("");
            var records = Opened<Records>();
            Assert.Same(records, Global.RecordWindowF);
            return (JsRecordEvent)records.crBrowser.GetBrowser().JsObjects["jsRecordEvent"];
        }

        [Fact]
        public void TheRecordsWindowShowsTheVideosSheetsStatisticsAndLists()
        {
            var bridge = ShowRecords(out string sheet);
            var callback = new Callback();
            bridge.bindData(callback);
            var data = JObject.Parse((string)callback.Result);
            Assert.Equal("p-203", (string)data["paperUnique"]);
            Assert.Equal(sheet, (string)data["answerUnique"]);
            Assert.Equal("q-8", (string)data["datainfo"].Single()["questionId"]);
            // The last script run must be the question group's decideParse. Its ids are the
            // paper's and the sheet's ids with "-1" appended.
            string group = Global.RecordWindowF.crBrowser.GetBrowser().Scripts.Last();
            Assert.StartsWith("decideParse(\"单项选择题\", \"decide1\", \"p-203-1\"", group);
            Assert.Contains(Global.RecordWindowF.crBrowser.GetBrowser().Scripts, s => s.StartsWith("decideFrom("));
            Assert.Contains(sheet + "-1", group);
            Assert.Equal(new[] { "p-203-1" }, JObject.Parse(bridge.bindata())["sheetUniqueCodes"].ToObject<string[]>());

            var statistic = JObject.Parse(bridge.PaperStatistic());
            Assert.Equal(0, (double)statistic["score"]);
            Assert.Equal("会计实务", (string)statistic["subjectName"]);

            new JsExamEvent(play).CollectAdd("q-8", "", "c-1");
            // The test asks for at least one, because collections added by other tests stay in the
            // shared server data.
            Assert.True((int)JObject.Parse(bridge.CollectList("", "c-1"))["data"].Single(t => (string)t["questionType"] == "1")["questionTypeAmount"] >= 1);
            new JsExamEvent(play).WisdomSubmitAnswer(new { paperId = "p-201", classId = "c-1", answersheetStatus = "Y", userAnswers = "[{\"questionId\":\"q-1\",\"userAnswer\":\"A\"}]" });
            var wisdom = JObject.Parse(bridge.bindwisdomdata("5", 1, 10));
            Assert.Equal(1, (int)JArray.Parse((string)wisdom["data"]).First()["submitStatus"]);
        }

        [Fact]
        public void APapersParseIsGivenAndShownOverTheVideo()
        {
            var bridge = ShowRecords(out _);
            // A sheet of three questions (the parse reads a piece of the sheet's id for each): right, not answered, wrong.
            string sheet = (string)JObject.Parse(new JsExamEvent(play).SubmitAnswer(new { paperId = "p-202", answersheetStatus = "Y", userAnswers = "[{\"questionId\":\"q-5\",\"userAnswer\":\"ABD\"},{\"questionId\":\"q-7\",\"userAnswer\":\"出纳|结出\"}]" }))["answersheetId"];
            var parse = JObject.Parse(bridge.GetPaperParse(sheet, "p-202", true));
            Assert.Equal("true", (string)parse["msg"]);
            // Of the three questions, only the one answered right scores; the result is "2".
            Assert.Equal("2", (string)parse["userAnswerSheet"]["score"]);
            // The question not answered (not decided) is left out.
            var questions = JArray.Parse((string)parse["userAnswerData"]["dataSet"]);
            Assert.Equal(new[] { "ABD", "出纳|结出余额" }, questions.Select(q => (string)q["rightMsg"][0]["answerDetail"]));
            Assert.Equal(new[] { "ABD", "出纳|结出" }, questions.Select(q => (string)q["anomalyMsg"][0]["answerDetail"]));

            bridge.ShowParseFrom(sheet, "p-202", "false", "false", "1", "1");
            Ui.WaitFor(() => Ui.Field<Panel>(play, "videoPanel").Controls.OfType<wisdom_Dalbevo_listAnalysis>().Any());
            // The parse is shown on videoPanel, and the page browser must be hidden while it
            // shows.
            Assert.False(play.webBrowser.Visible);
            var list = Ui.Field<Panel>(play, "videoPanel").Controls.OfType<wisdom_Dalbevo_listAnalysis>().Single().Controls.OfType<ListBox>().Single();
            Assert.Equal(new[] { "2. 你的答案：  正确答案：现金使用范围、库存限额、收支规定。", "3. 你的答案：出纳|结出  正确答案：出纳|结出余额" }, list.Items.Cast<string>());
        }

        [Fact]
        public void AParseGivesAQuestionWithoutAReferenceAnswer()
        {
            var bridge = ShowRecords(out _);
            string sheet = (string)JObject.Parse(new JsExamEvent(play).SubmitAnswer(new { paperId = "p-204", answersheetStatus = "Y", userAnswers = "[{\"questionId\":\"q-9\",\"userAnswer\":\"爱岗敬业\"}]" }))["answersheetId"];
            var parse = JObject.Parse(bridge.GetPaperParse(sheet, "p-204", true));
            Assert.Equal("true", (string)parse["msg"]);
            var right = JArray.Parse((string)parse["userAnswerData"]["dataSet"]).Single()["rightMsg"].Single();
            Assert.Equal("", (string)right["answerDetail"]);
            // With no reference answer, answerDetail is empty but abcValue is still 10.
            Assert.Equal(10, (int)right["abcValue"]);
        }
    }
}
