using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using LanleVia.JsEvent;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LanleVia.Tests
{
    /// <summary>
    /// The video window: opened by the play page's bridge call (JsPlayEvent.OpenDotVidemo), played by
    /// the player stand-in, with the in-video paper through JsExamEvent as the page calls it.
    /// </summary>
    [Collection("app")]
    public class PlayTests : IDisposable
    {
        private const string Vid = "8495819ccd4057a6212a9d1424ee5c48_a";
        private readonly ServerFixture fixture;
        private readonly Main main;
        private Play play;

        public PlayTests(ServerFixture fixture)
        {
            this.fixture = fixture;
            // Code 0 is a successful server login, needed before Main can open a video.
            Assert.Equal(0, fixture.Server.LogIn("student1", "pass1234").Code);
            main = Ui.Run(() => { var m = new Main(); m.Show(); return m; });
        }

        public void Dispose()
        {
            // Play is closed before Main.
            if (play != null) Ui.Run(() => play.Close());
            Ui.Run(() => main.Close());
        }

        private double Position => Ui.Field<VideoUserControl>(play, "videoUserControl").GetCurPosition().TotalSeconds;

        private JsExamEvent Exam => (JsExamEvent)play.webBrowser.JsObjects["jsExamEvent"];

        /// <summary>The page's call that opens the video of a courseware (104: 900 s, a paper at 300 s).</summary>
        private void Open(string coursewareId = "104", string vid = Vid)
        {
            new JsPlayEvent(null).OpenDotVidemo(coursewareId, vid);
            // Play is assigned inside WaitFor so Dispose can close it even if the next wait fails.
            Ui.WaitFor(() => (play = Ui.Run(() => Application.OpenForms.OfType<Play>().FirstOrDefault())) != null);
            // The bar's Maximum becomes the duration once the player knows it. Seeking before then
            // would clamp the value.
            Ui.WaitFor(() => Ui.Field<TrackBar>(play, "progressBar").Maximum > 0);
        }

        private void Seek(int seconds)
        {
            Ui.Run(() => Ui.Field<TrackBar>(play, "progressBar").Value = seconds);
            // Setting TrackBar.Value does not raise Scroll, so the handler is called directly.
            Ui.Call(play, "progressBar_Scroll", null, EventArgs.Empty);
        }

        private void ReachThePaper()
        {
            // Two seconds before the paper at 300 s, so playback itself reaches the key frame.
            Seek(298);
            Ui.WaitFor(() => play.webBrowser.Scripts.Contains("showExam(\"p-203\")"));
        }

        [Fact]
        public void OpeningFromThePagePlaysTheVideoWithItsDurationKeyFramesAndPage()
        {
            Open();
            Assert.Equal(900, Ui.Field<TrackBar>(play, "progressBar").Maximum);
            Assert.Equal("104", play.PlayId);
            Assert.Equal(Vid, play.VideoId);
            Assert.Equal("c-1", play.ClassId);
            Assert.Equal(300, play.KeyFrames.Single().keyframeTime);
            Assert.EndsWith("play.html?coursewareId=104&vid=" + Vid, play.webBrowser.Address);
            Assert.IsType<JsPlayEvent>(play.webBrowser.JsObjects["jsPlayEvent"]);
            Ui.WaitFor(() => Position >= 1);
        }

        [Fact]
        public void AVideoWhoseFileIsMissingShowsThatItCouldNotBeOpened()
        {
            string file = Path.Combine(fixture.Server.DataDir, "www", "videos", "301.mp4");
            // The file is moved back in finally so later tests can still play 301.
            File.Move(file, file + ".away");
            try
            {
                new JsPlayEvent(null).OpenDotVidemo("301", "424a7cc34c722df904188882ee4a4017_a");
                Ui.WaitFor(() => (play = Ui.Run(() => Application.OpenForms.OfType<Play>().FirstOrDefault())) != null);
                Form toast = null;
                Ui.WaitFor(() => (toast = Ui.Run(() => Application.OpenForms.OfType<ToastNotifications.WinForm.NotificationWindow>().FirstOrDefault(w => w.Visible && Ui.Field<Label>(w, "messageLabel").Text.EndsWith("视频打开失败")))) != null);
                Ui.Run(() => toast.Controls.OfType<Button>().Single().PerformClick());
            }
            finally
            {
                File.Move(file + ".away", file);
            }
        }

        [Fact]
        public void PauseStopsThePositionAndPlayResumesIt()
        {
            Open();
            Ui.Call(play, "playButton_Click", null, EventArgs.Empty);
            // Gives the pause time to take effect before the position is read.
            Thread.Sleep(400);
            double paused = Position;
            Thread.Sleep(1000);
            Assert.Equal(paused, Position);
            Assert.Equal("播放", Ui.Field<Button>(play, "playButton").Text);
            Ui.Call(play, "playButton_Click", null, EventArgs.Empty);
            Ui.WaitFor(() => Position > paused + 0.5);
        }

        [Fact]
        public void SeekSpeedAndVolumeReachThePlayer()
        {
            Open();
            Seek(100);
            Assert.InRange(Position, 100, 101);
            // Index 4 is speed 2.0 (checked at the end). From about 100 s, 2 s at 2x gives about
            // 104, hence 103 to 106.
            Ui.Run(() => Ui.Field<ComboBox>(play, "speedBox").SelectedIndex = 4);
            Thread.Sleep(2000);
            Assert.InRange(Position, 103, 106);
            var volume = Ui.Field<Controls.VolumeBar>(play, "volumeBar");
            // A press a quarter of the way down the bar gives 100 - 25 = 75.
            Ui.Call(play, "volumeBar_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 1, volume.Height / 4, 0));
            Assert.Equal(75, volume.Value);
            var sdk = Ui.Field<VideoUserControl>(play, "videoUserControl").playerSDK;
            var player = Ui.Field<IntPtr>(sdk, "player");
            // Read back from the native player to prove the values reached it, not just the
            // controls.
            Assert.Equal(75, PlayerSDK.Tormezo.openMediaSdk.TormezoSDKCplusplusDefine.plv_player_get_volume(player));
            Assert.Equal(2.0, PlayerSDK.Tormezo.openMediaSdk.TormezoSDKCplusplusDefine.plv_player_get_speed(player));
        }

        [Fact]
        public void AtTheEndThePlayRecordIsSavedAndPosted()
        {
            Open("101", "5452992156b04ce2a14b4b86fe54ea46_a");
            // At 2x, the 4 s from 596 to the end of this 600 s video take about 2 s. The sleep
            // lets the speed apply before seeking.
            Ui.Run(() => Ui.Field<ComboBox>(play, "speedBox").SelectedIndex = 4);
            Thread.Sleep(1200);
            Seek(596);
            Ui.WaitFor(() => Ui.Field<Button>(play, "playButton").Text == "播放" && Position >= 600);
            string plays = Path.Combine(fixture.Server.DataDir, "api", "records", "plays.json");
            // The record must hold at least the 4 s played from 596 to 600.
            Ui.WaitFor(() => File.Exists(plays) && JArray.Parse(File.ReadAllText(plays)).Any(p => (string)p["coursewareId"] == "101" && (string)p["classId"] == "c-1" && (int)p["playrdDuration"] >= 4));
            // Once posted, the local record list for user "1" is emptied.
            Ui.WaitFor(() => new global::Common.Data.PlayRecordSQL().GetList("1").Count == 0);
        }

        [Fact]
        public void AtThePaperTheVideoPausesThePaperIsAnsweredScoredAndParsed()
        {
            Open();
            ReachThePaper();
            double at = Position;
            Thread.Sleep(800);
            // The position stays put, so playback paused at the paper.
            Assert.Equal(at, Position);
            Assert.Equal("q-8", play.PaperQuestions.Single().questionId);

            var callback = new Callback();
            Exam.GetExamData(callback, "p-203");
            Ui.WaitFor(() => callback.Result != null);
            Assert.Equal("资产=负债+____", ((ClientCommon.Model.ApiResult<QuestionListResponse>)callback.Result).Data.data.Single().questionTitle);

            // userAnswers is a JSON string inside the object, not a nested array.
            string sheet = (string)JObject.Parse(Exam.SubmitAnswer(new { paperId = "p-203", answersheetStatus = "Y", userAnswers = "[{\"questionId\":\"q-8\",\"userAnswer\":\"A\"}]" }))["answersheetId"];

            var parse = JObject.Parse(Exam.GetAllParse(sheet, "p-203", false, true));
            Assert.Equal("会计恒等式。", (string)parse["list"][0]["questionAnswerparse"]);
            Assert.Equal("A", (string)parse["list"][0]["answersheetdetailUseranswer"]);
            // "a" scores 1 like "A", so the answer is matched without regard to case. "B" scores
            // 0.
            Assert.Equal("1", (string)JObject.Parse(Exam.GetQuestionParse("p-203", "q-8", "a"))["q34e"]);
            Assert.Equal("0", (string)JObject.Parse(Exam.GetQuestionParse("p-203", "q-8", "B"))["q34e"]);
        }

        [Fact]
        public void AQuestionIsCollectedRecordsShownThePaperRedoneAndPlayContinues()
        {
            Open();
            ReachThePaper();
            string sheet = (string)JObject.Parse(Exam.SubmitAnswer(new { paperId = "p-203", answersheetStatus = "Y", userAnswers = "[{\"questionId\":\"q-8\",\"userAnswer\":\"B\"}]" }))["answersheetId"];

            Exam.CollectAdd("q-8", "", "c-1");
            Assert.Equal("Y", play.GetPaperQuestionList("q-8", "p-203").Data.data.Single().collectStatus);

            Exam.ShowRecords("");
            Ui.WaitFor(() => Global.RecordWindowF != null && Global.RecordWindowF.Visible);
            Assert.Contains(sheet, ((JsRecordEvent)Global.RecordWindowF.crBrowser.GetBrowser().JsObjects["jsRecordEvent"]).bindata());

            string redo = (string)JObject.Parse(Exam.Redo())["answersheetId"];
            Assert.NotEqual(sheet, redo);
            // Redo gives a new sheet whose answers are not yet judged.
            Assert.Equal("none", play.PaperAnswerBrief(redo).Data.data.Single().questionList.Single().answersheetdetailDecidestatus);

            double at = Position;
            Exam.ContinueListen("p-203");
            // ContinueListen marks the key frame done, so it does not stop playback again, and
            // then resumes.
            Assert.True(play.KeyFrames.Single().isDone);
            Ui.WaitFor(() => Position > at + 0.5);
        }

        [Fact]
        public void OpenPaperShowsThePaperAndItsLastSheetInThePage()
        {
            play = Ui.Run(() => new Play("", Vid, "视频"));
            new JsPlayEvent(play).OpenPaper("p-201", "103", "会计概述章节练习", "c-1", "ctap-1");
            Assert.Equal(new[] { "q-1", "q-2", "q-3", "q-4" }, play.PaperQuestions.Select(q => q.questionId));
            string script = play.webBrowser.Scripts.Single();
            // Strips "openPaper(" and the closing ")": the length minus 11 leaves only the JSON.
            var paper = JObject.Parse(script.Substring("openPaper(".Length, script.Length - "openPaper()".Length));
            Assert.Equal(5.0, (double)paper["info"]["paperScoretotal"]);
            Assert.Equal("p-201", (string)paper["sheet"]["paperId"]);
        }

        [Fact]
        public void TheKeysCallThePagesFunctions()
        {
            play = Ui.Run(() => new Play("", Vid, "视频"));
            int before = play.webBrowser.Scripts.Count;
            var bridge = new JsPlayEvent(play);
            bridge.Left();
            bridge.Right();
            bridge.Space();
            bridge.SetFocus();
            // Each key adds one script, in call order.
            Assert.Equal(new[] { "unity.Left()", "unity.Right()", "unity.Space()", "SetFouce()" }, play.webBrowser.Scripts.Skip(before));
        }

        [Fact]
        public void GetAnswerStatScoresEachQuestionType()
        {
            play = Ui.Run(() => new Play("", Vid, "视频"));
            var exam = new JsExamEvent(play);
            Func<string, string, string> submit = (paper, answers) => (string)JObject.Parse(exam.SubmitAnswer(new { paperId = paper, answersheetStatus = "Y", userAnswers = answers }))["answersheetId"];
            Func<JObject, string, JToken> question = (stat, id) => stat["questionList"].Single(q => (string)q["questionId"] == id);

            // 1-3: right answers take the question's score, wrong ones nothing
            var choice = JObject.Parse(exam.GetAnswerStat(submit("p-201", "[{\"questionId\":\"q-1\",\"userAnswer\":\"A\"},{\"questionId\":\"q-2\",\"userAnswer\":\"A\"},{\"questionId\":\"q-3\",\"userAnswer\":\"CAB\"},{\"questionId\":\"q-4\",\"userAnswer\":\"A\"}]"), "p-201"));
            // 2 right of 4 gives completeness 50.
            Assert.Equal(new[] { 1, 0, 2, 0 }, choice["questionList"].Select(q => (int)q["userScore"]));
            Assert.Equal(2, (int)choice["rightCount"]);
            Assert.Equal(50.0, (double)choice["completeness"]);

            // 4: answer "1" scores 1; 5: the scoring points of the question; 6: the holes under it
            play.PaperQuestions = new List<QuestionInfo>
            {
                new QuestionInfo { questionId = "q-6", score = 6, userScore = 6 }, new QuestionInfo { questionId = "q-6", score = 4, userScore = 0 },
                new QuestionInfo { questionId = "q-7a", parentId = "q-7", userScore = 1 }, new QuestionInfo { questionId = "q-7b", parentId = "q-7", userScore = 0 }
            };
            var other = JObject.Parse(exam.GetAnswerStat(submit("p-202", "[{\"questionId\":\"q-5\",\"userAnswer\":\"1\"},{\"questionId\":\"q-6\",\"userAnswer\":\"范围\"},{\"questionId\":\"q-7\",\"userAnswer\":\"出纳|余额\"}]"), "p-202"));
            Assert.Equal(1, (int)question(other, "q-5")["userScore"]);
            Assert.Equal(2, (int)question(other, "q-5")["doneState"]);
            Assert.Equal(6, (int)question(other, "q-6")["userScore"]);
            Assert.Equal(3, (int)question(other, "q-6")["doneState"]);
            Assert.Equal(1, (int)question(other, "q-7")["userScore"]);
            Assert.Equal(3, (int)question(other, "q-7")["doneState"]);
            // Completeness is rounded to two places, as 2 of 3 gives 66.67.
            Assert.Equal(66.67, (double)other["completeness"]);

            // 4: answer "0" is not done; 5: points short of the full score give nothing; 6: all holes scored is right, an answer "null" no statistics
            play.PaperQuestions = new List<QuestionInfo> { new QuestionInfo { questionId = "q-6", score = 4, userScore = 4 }, new QuestionInfo { questionId = "q-7a", parentId = "q-7", userScore = 2 } };
            var full = JObject.Parse(exam.GetAnswerStat(submit("p-202", "[{\"questionId\":\"q-5\",\"userAnswer\":\"0\"},{\"questionId\":\"q-7\",\"userAnswer\":\"出纳|结出余额\"}]"), "p-202"));
            Assert.Equal(0, (int)question(full, "q-5")["userScore"]);
            Assert.Equal(0, (int)question(full, "q-6")["userScore"]);
            Assert.Equal(2, (int)question(full, "q-6")["doneState"]);
            Assert.Equal(2, (int)question(full, "q-7")["userScore"]);
            Assert.Equal(1, (int)question(full, "q-7")["doneState"]);
            // A sole answer of "null" gives an empty string, not a stat.
            Assert.Equal("", exam.GetAnswerStat(submit("p-202", "[{\"questionId\":\"q-7\",\"userAnswer\":\"null\"}]"), "p-202"));
        }
    }
}
