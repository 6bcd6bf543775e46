using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp;
using ClientCommon.Helper;
using Common.Data;
using Common.Dto;
using Common.Model;
using LanleVia.Common;
using LanleVia.JsEvent;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LanleVia.Tests
{
    [Collection("app")]
    public class DownloadTests : IDisposable
    {
        private const string Course1 = "{classId:'c-1',classTypeId:'ct-1',ctapId:'ctap-1',subjectId:'s-1',modulId:'m-1',courseModulId:'cm-1',courseId:'1'}";
        private readonly ServerFixture fixture;
        private Main main;
        private DownVideo window;
        private JsDownVideoEvent page;

        public DownloadTests(ServerFixture f)
        {
            fixture = f;
            // Key requests go to the local server; set per test because one test points this
            // variable at a silent listener.
            Environment.SetEnvironmentVariable("TORMEZO_KEY_URL", f.Server.BaseUrl);
            f.Server.LogIn("student1", "pass1234");
            var sql = new DownInfoSQL();
            // Every record GetModelList("1") returns is removed, so the Single and Empty checks on
            // records see only what this test made.
            sql.GetModelList("1").ForEach(r => sql.Del(r.DownGuid));
            // No video file is left from an earlier test; the tests that need one on disk write it
            // themselves.
            if (Directory.Exists(Constant.LocalCookpath + "video"))
                Directory.Delete(Constant.LocalCookpath + "video", true);
            Config.GetConfig().DLProgress = new List<DownProgress>();
        }

        public void Dispose()
        {
            // Forms are closed on the UI thread; window is null once a test has closed it itself.
            Ui.Run(() => { window?.Close(); main?.Dispose(); });
        }

        /// <summary>Main opens the download window of a course; the page's bridge lists its coursewares.</summary>
        private JObject Open(string course)
        {
            main = Ui.Run(() => new Main());
            Ui.Run(() => main.DownVideo(course));
            // Last takes the window this call opened if another DownVideo form is still open.
            window = Ui.Run(() => Application.OpenForms.OfType<DownVideo>().Last());
            // The browser control is created after the form shows, so its bridge object is not
            // there at once.
            Ui.WaitFor(() => window.webBrowser != null);
            page = (JsDownVideoEvent)window.webBrowser.JsObjects["bowserMessage"];
            var callback = new Callback();
            page.bindVideoData(callback);
            // bindVideoData answers through the callback, not by its return value, so the result
            // is waited for.
            Ui.WaitFor(() => (string)callback.Result != null);
            return JObject.Parse((string)callback.Result);
        }

        private string Local(string vid, string name)
        {
            return Constant.LocalCookpath + "video/" + vid + "/" + name;
        }

        private byte[] Served(string path)
        {
            return File.ReadAllBytes(Path.Combine(fixture.Server.DataDir, "www", path));
        }

        private void WaitDone(string id)
        {
            Ui.WaitFor(() => !Config.GetConfig().DownIng.ContainsKey(id));
        }

        /// <summary>The message box showing the text (shown on the window thread).</summary>
        private Form WaitMessageBox(string text)
        {
            Form box = null;
            // The box is matched by its type name and its text, so another message box on screen
            // is not taken.
            Ui.WaitFor(() => (box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && Ui.Field<string>(f, "msgbox_text") == text)) != null);
            return box;
        }

        private Play Play()
        {
            return Ui.Field<Play>(page, "playFrm");
        }

        [Fact]
        public void ListsTheCoursesCoursewaresWithTheirDownloadStatus()
        {
            var list = Open(Course1);
            Assert.Equal(new[] { "101", "102", "103", "104", "105" }, list["CourseWare"].Select(c => (string)c["coursewareId"]));
            Assert.Equal(new[] { "3", "1", "2", "3", "4" }, list["CourseWare"].Select(c => (string)c["courseWareType"]));
            Assert.Equal("ca-2", (string)list["CourseWare"][3]["PID"]);
            Assert.Empty(list["DownIng"]);
            Assert.Empty(list["DownCompleted"]);
            Assert.All(list["CourseWare"], c => Assert.Equal(0, page.GetCourseWareDownStatus((string)c["coursewareId"])));
            // Only videos are downloaded.
            Assert.False(page.DownVideo("102", true));
            // The hidden video window made for the download window goes with it.
            Ui.Run(() => window.Close());
            window = null;
            Assert.True(Play().IsDisposed);
        }

        [Fact]
        public void DownloadsAPlainVideoKeepsTheRecordAndTellsTheServer()
        {
            Open(Course1);
            // -1 means there are no progress rows for this courseware.
            Assert.Equal(-1, page.GetProgress("101", 1));
            Assert.True(page.DownVideo("101"));
            // The finished download is announced in a message box; once it is closed the server keeps the download.
            var box = WaitMessageBox("会计的概念与目标：下载完成");
            // The page reports 2 for a finished download and 0 for one never started.
            Assert.Equal(2, page.GetCourseWareDownStatus("101"));
            // The ended download's progress rows are dropped, so a later try is measured alone.
            Assert.Equal(-1, page.GetProgress("101", 1));
            Assert.Equal("101", JObject.Parse(page.bindata())["DownCompleted"].Cast<JProperty>().Single().Name);
            Assert.Equal(Served("videos/101.mp4"), File.ReadAllBytes(Local("5452992156b04ce2a14b4b86fe54ea46_a", "5452992156b04ce2a14b4b86fe54ea46_1.mp4")));
            var record = new DownInfoSQL().GetModelList("1").Single();
            // The stored record holds status 3 while the page reports 2 for the same download; the
            // two are separate scales.
            Assert.Equal(new object[] { "101", "c-1", "1", "ca-1", 3, (long)Served("videos/101.mp4").Length }, new object[] { record.CoursewareId, record.ClassId, record.CourseId, record.CatalogId, record.Status, record.Size });
            // The box belongs to the window's thread, so it is closed through BeginInvoke rather
            // than from this thread.
            box.BeginInvoke((Action)box.Close);
            // The page is told of the completion only after the box is closed.
            Ui.WaitFor(() => Play().htmlBrowser1.Scripts.Contains("changeNodeStatus(1,101,'Complete');"));
            Assert.Equal(1, ApiHelper.GetClassCourseWareList("ct-1", "c-1", "ctap-1", "s-1", "m-1", "cm-1", "1", "ca-1").Single(w => w.coursewareId == "101").downStatus);
        }

        /// <summary>A finished download frees its place in the queue before its message box is answered.</summary>
        [Fact]
        public void TheNextQueuedVideoStartsBeforeTheMessageIsAnswered()
        {
            Open(Course1);
            int count = ClientRun.SystemConfig.DownCount;
            // With one download at a time, 104 waits in the queue behind 101.
            ClientRun.SystemConfig.DownCount = 1;
            Assert.True(page.DownVideo("101"));
            Assert.True(page.DownVideo("104", true));
            var box = WaitMessageBox("会计的概念与目标：下载完成");
            // 104 finishes while 101's box is still open, which needs 101's place to be freed
            // already.
            WaitDone("104");
            box.BeginInvoke((Action)box.Close);
            ClientRun.SystemConfig.DownCount = count;
        }

        [Fact]
        public void DownloadsAnEncryptedVideoWithItsKeyAndSegments()
        {
            Open(Course1);
            Assert.True(page.DownVideo("104", true));
            WaitDone("104");
            Assert.Equal(2, page.GetCourseWareDownStatus("104"));
            string vid = "8495819ccd4057a6212a9d1424ee5c48_a", res = "8495819ccd4057a6212a9d1424ee5c48_1";
            var m3u8 = File.ReadAllLines(Local(vid, res + ".m3u8"));
            // The key URI is rewritten to the local key file.
            Assert.Contains("#EXT-X-KEY:METHOD=AES-128,URI=\"" + Local(vid, res + ".key") + "\"", m3u8);
            Assert.Equal(new[] { Local(vid, res + "_0.ts"), Local(vid, res + "_1.ts") }, m3u8.Where(l => l.EndsWith(".ts")));
            Assert.False(File.Exists(Local(vid, "package_" + res + ".zip")));
            Assert.True(MireMex.DownLoadVideo.checkFileComplete(vid, 1, Constant.LocalCookpath));

            // The key is the one the server issued: it opens the segments into MPEG-TS (sync byte 0x47).
            byte[] key = File.ReadAllBytes(Local(vid, res + ".key"));
            // The key file's bytes, as lowercase hex, equal the server's entry for this resource.
            Assert.Equal((string)JObject.Parse(File.ReadAllText(Path.Combine(fixture.Server.DataDir, "video", "keys.json")))[res], BitConverter.ToString(key).Replace("-", "").ToLower());
            using (var aes = Aes.Create())
            {
                byte[] segment = File.ReadAllBytes(Local(vid, res + "_1.ts"));
                byte[] iv = new byte[16];
                // Under HLS, a key tag without an IV attribute uses the segment's media sequence
                // number as a big-endian IV, so segment _1 gets 00…01.
                iv[15] = 1;
                Assert.Equal(0x47, aes.CreateDecryptor(key, iv).TransformFinalBlock(segment, 0, segment.Length)[0]);
            }
        }

        [Fact]
        public void BulkDownloadTakesTheVideosAndPassesOverTheOthers()
        {
            var list = Open(Course1);
            dynamic chapters = new ExpandoObject();
            chapters.pids = new List<object> { "ca-2" };
            // Only chapter ca-2 is taken, and its one courseware, 104, is a video.
            Assert.True(page.bulkDown(chapters));
            WaitDone("104");
            Assert.Equal("104", new DownInfoSQL().GetModelList("1").Single().CoursewareId);

            // 104 is already done, so only 101 is new and 104 gets no second record.
            Assert.True(page.BulkDownVideo(null));
            WaitDone("101");
            Assert.Equal(new[] { "101", "104" }, new DownInfoSQL().GetModelList("1").Select(r => r.CoursewareId).OrderBy(c => c));
            // Only the type "3" coursewares (101, 104) are downloaded.
            Assert.Equal(new[] { 2, 0, 0, 2, 0 }, list["CourseWare"].Select(c => page.GetCourseWareDownStatus((string)c["coursewareId"])));
        }

        [Fact]
        public void ResumesAStoppedDownloadFromWhereItStopped()
        {
            Open("{classId:'c-1',modulId:'m-3',courseId:'3'}");
            byte[] whole = Served("videos/301.mp4");
            string path = Local("424a7cc34c722df904188882ee4a4017_a", "424a7cc34c722df904188882ee4a4017_1.mp4");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A stopped download is imitated by its first 900 bytes on disk.
            File.WriteAllBytes(path, whole.Take(900).ToArray());

            Assert.True(page.DownVideo("301", true));
            WaitDone("301");
            // Had the download started over, the first 900 bytes would stand twice.
            Assert.Equal(whole, File.ReadAllBytes(path));
            Assert.Equal(2, page.GetCourseWareDownStatus("301"));
        }

        [Fact]
        public void ASecondRequestOfADownloadedVideoIsRefused()
        {
            Open("{classId:'c-2',modulId:'m-4',courseId:'4'}");
            Assert.True(page.DownVideo("401", true));
            WaitDone("401");
            string path = Local("f2c87120b4daddb16f7a27bb79d9b23f_a", "f2c87120b4daddb16f7a27bb79d9b23f_1.mp4");
            // The file goes but its record stays; the record alone decides the refusal.
            File.Delete(path);

            Assert.True(page.DownVideo("401", true));
            WaitDone("401");
            // Even a refused request calls the page's callback, so a bulk download goes on.
            Ui.WaitFor(() => Play().htmlBrowser1.Scripts.Contains("bulkDownVideoEvent.callback()"));
            Assert.False(File.Exists(path));
            Assert.Single(new DownInfoSQL().GetModelList("1"));
        }

        [Fact]
        public void AFailedDownloadIsLoggedAndSentToTheServer()
        {
            Open(Course1);
            string vid = "00000000000000000000000000000000_a";
            // This courseware exists only on the client; its video JSON request fails with -4.
            Play().CURCOURSE.CourseWare.Add(new ClientCommon.Dto.CourseWareVideo { coursewareId = "999", coursewareName = "无此视频", courseWareType = "3", Vid = vid });
            Assert.True(page.DownVideo("999", true));
            WaitDone("999");

            Ui.WaitFor(() => fixture.Server.Logged("video error log ").Contains(vid));
            var sent = JArray.Parse(File.ReadAllText(Path.Combine(fixture.Server.DataDir, "video", "elog.json")));
            Assert.Contains(sent, l => ((string)l["log"]).StartsWith("{\"errCode\":-4,\"errMsg\":\"" + vid + " get videojson error"));
            // The play log is named by today's date.
            string playLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "PlayLog_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
            Assert.Contains(File.ReadAllLines(playLog), l => l.Contains("[ERROR]  " + vid + ":get videojson error:ret = -4"));
            // A failed download leaves no record.
            Assert.Empty(new DownInfoSQL().GetModelList("1"));
            Assert.Contains("bulkDownVideoEvent.callback()", Play().htmlBrowser1.Scripts);
        }

        [Fact]
        public void ARequestForACoursewareNotInTheCourseLeavesItFree()
        {
            Open(Course1);
            var dto = new DownInfoModel { DLID = "999", DLTitle = "无此课件" };
            // A courseware not in the course is refused with -1.
            Assert.Equal(-1, page.down(dto, false, true));
            Assert.Equal(0, page.GetCourseWareDownStatus("999"));
            // A later request is not refused as already downloading.
            Assert.Equal(-1, page.down(dto, false, true));
        }

        /// <summary>
        /// The downloader (of video 101) in a domain of its own, whose settings point the first of the three
        /// videojson hosts (videoJsonUrl1) at a closed port.
        /// </summary>
        [Fact]
        public void AnUnreachableFirstVideoJsonHostIsPassedOver()
        {
            string file = Path.Combine(fixture.Folder, "hosts.config");
            // Only the first host is redirected; the other two still reach the fixture's server.
            File.WriteAllText(file, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("\"videoJsonUrl1\" value=\"" + fixture.Server.BaseUrl, "\"videoJsonUrl1\" value=\"http://127.0.0.1:1/"));
            // Without this check the test would pass even if the replace had matched nothing.
            Assert.Contains("http://127.0.0.1:1/", File.ReadAllText(file));
            // App settings come from the domain's configuration file, so a new domain is how the
            // downloader sees the changed host.
            var domain = AppDomain.CreateDomain("hosts", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
            // Static state does not cross domains, so the download folder is handed over as domain
            // data.
            domain.SetData("dir", Constant.LocalCookpath);
            // The callback runs inside the new domain and leaves its result there as data.
            domain.DoCallBack(DownloadVideo101);
            int ret = (int)domain.GetData("ret");
            AppDomain.Unload(domain);
            // 0 is the result of the completed download here.
            Assert.Equal(0, ret);
            Assert.Equal(Served("videos/101.mp4"), File.ReadAllBytes(Local("5452992156b04ce2a14b4b86fe54ea46_a", "5452992156b04ce2a14b4b86fe54ea46_1.mp4")));
        }

        private static void DownloadVideo101()
        {
            var domain = AppDomain.CurrentDomain;
            domain.SetData("ret", new MireMex.DownLoadVideo().downloadVideo("5452992156b04ce2a14b4b86fe54ea46_a", 1, (string)domain.GetData("dir")));
        }

        /// <summary>A whole video on disk with no download record: the server answers the range past its end with 416.</summary>
        [Fact]
        public void AVideoAlreadyWholeOnDiskCompletes()
        {
            Open("{classId:'c-2',modulId:'m-4',courseId:'4'}");
            string path = Local("f2c87120b4daddb16f7a27bb79d9b23f_a", "f2c87120b4daddb16f7a27bb79d9b23f_1.mp4");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The whole file is already present, so the only range left to ask for lies past its
            // end.
            File.WriteAllBytes(path, Served("videos/401.mp4"));

            Assert.True(page.DownVideo("401", true));
            WaitDone("401");
            Assert.Equal(2, page.GetCourseWareDownStatus("401"));
            Assert.Equal(Served("videos/401.mp4"), File.ReadAllBytes(path));
        }

        /// <summary>A paused download still running (here in the key request, which a silent server holds) keeps its downloader until it ends.</summary>
        [Fact]
        public void ADownloaderPausedButStillRunningTakesNoSecondVideo()
        {
            // Port 0 takes a free port; the listener never accepts, so a request to it hangs.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            Environment.SetEnvironmentVariable("TORMEZO_KEY_URL", "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            try
            {
                var downloader = new MireMex.DownLoadVideo();
                var first = Task.Run(() => downloader.downloadVideo("8495819ccd4057a6212a9d1424ee5c48_a", 1, Constant.LocalCookpath));
                // A pending connection means the downloader is inside the key request.
                Ui.WaitFor(() => silent.Pending());
                downloader.pauseDownload();
                var second = Task.Run(() => downloader.downloadVideo("8495819ccd4057a6212a9d1424ee5c48_a", 1, Constant.LocalCookpath));
                Assert.True(second.Wait(5000));
                // The second call is answered with -12 at once instead of waiting for the first.
                Assert.Equal(-12, second.Result);
                // Stopping the listener ends the held request, so the first call can return.
                silent.Stop();
                Assert.True(first.Wait(10000));
                Assert.Equal(1, first.Result);
            }
            finally
            {
                silent.Stop();
                // Later tests expect the key URL at the fixture's server.
                Environment.SetEnvironmentVariable("TORMEZO_KEY_URL", fixture.Server.BaseUrl);
            }
        }
    }
}
