using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvaVik;
using EvvaVik.Common;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LanleVia.Tests
{
    /// <summary>
    /// The live window (EvvaVik's LivePlay) of lesson 105 of class c-1 for student1, camera on, against
    /// the server stand-in; its page (WebView2) does not run here.
    /// </summary>
    [Collection("app")]
    public class LiveTests : IDisposable
    {
        private readonly ServerProcess server;
        private readonly string uploads;
        private readonly string records;
        private LivePlay live;

        public LiveTests(ServerFixture f)
        {
            server = f.Server;
            uploads = Path.Combine(f.Server.DataDir, "www", "uploads", "1");
            records = Path.Combine(f.Server.DataDir, "api", "records", "livephotos.json");
            // Snapshots and live files go to the test folder, and Configer.json lies beside them
            // for the LastClassId check.
            FileFactory.imageFilePath = Directory.CreateDirectory(Path.Combine(f.Folder, "live")).FullName;
            FileFactory.livePlayFilePath = FileFactory.imageFilePath;
            LocalService.Filepath_Configer = Path.Combine(FileFactory.imageFilePath, "Configer.json");
        }

        public void Dispose()
        {
            PublicPackage.StopOS(true);
            LiveGlobal.DataHandlerService.StopSendMessage();
            Ui.Run(() =>
            {
                // ToList is needed because closing a form changes OpenForms while it is being
                // enumerated.
                foreach (var alert in Application.OpenForms.OfType<CSkinWindow2>().ToList())
                    alert.Close();
                live?.Dispose();
            });
        }

        private void Open()
        {
            server.LogIn("student1", "pass1234");
            string page = ConfigurationManager.AppSettings["requestUrl"];
            live = Ui.Run(() =>
            {
                var window = new LivePlay();
                window.UpdateLivePlaySource(page + "live/105.html", "c-1", "105", true, page + "live/105.html?cid=105", AppVariable.configerModel);
                window.Show();
                return window;
            });
        }

        private int Uploaded()
        {
            // Before the first upload the folder does not exist, which counts as none.
            return Directory.Exists(uploads) ? Directory.GetFiles(uploads, "upload_camera_image_*.jpg").Length : 0;
        }

        [Fact]
        public void CameraSnapshotsAreUploadedEveryPeriod()
        {
            int before = Uploaded();
            Open();
            Assert.NotNull(Ui.Field<PictureBox>(live, "skinPictureBox4").Image);
            // The count is taken relative to before, since earlier tests may have uploaded
            // already.
            Ui.WaitFor(() => Uploaded() >= before + 2);
            var photo = (JObject)JArray.Parse(File.ReadAllText(records)).Last();
            Assert.StartsWith("livePhotos/livedemo/105/d7af4e36-e1dc-a6fd-7087-cb2040ea8756/1/", (string)photo["path"]);
            using (var image = System.Drawing.Image.FromFile(Directory.GetFiles(uploads, "upload_camera_image_*.jpg").First()))
                Assert.Equal(1920, image.Width);
        }

        [Fact]
        public void ShrinkAndRestoreButtons()
        {
            Open();
            var shrink = Ui.Field<PictureBox>(live, "skinPictureBox4");
            var restore = Ui.Field<PictureBox>(live, "skinPictureBox6");
            var normal = shrink.Image;
            Ui.Call(live, "skinPictureBox4_Click", live, EventArgs.Empty);
            Assert.Same(shrink.InitialImage, shrink.Image);
            Assert.Equal(live.ClientSize.Width - 206, Ui.Field<Panel>(live, "skinPanel1").Left);
            Ui.Call(live, "skinPictureBox6_Click", live, EventArgs.Empty);
            Assert.False(restore.Visible);
            Assert.Same(normal, shrink.Image);
        }

        [Fact]
        public void NetworkLabelShowsTheTimeToTheServer()
        {
            Open();
            var label = Ui.Field<Label>(live, "NetworkSignalLabel");
            Ui.WaitFor(() => label.Text.EndsWith("ms"));
        }

        [Fact]
        public void FreeModeExitAsksThenTearsTheWindowDown()
        {
            Open();
            Ui.WaitFor(() => Uploaded() >= 1);
            // The click opens a modal question; BeginInvoke keeps it from blocking Ui.Run.
            Ui.Run(() => live.BeginInvoke(new Action(() => Ui.Call(live, "skinPictureBox5_Click", live, EventArgs.Empty))));
            Form ask = null;
            Ui.WaitFor(() => (ask = Application.OpenForms.OfType<CSkinWindow2>().FirstOrDefault()) != null);
            Assert.Equal("确定使当前学生进入自由模式？", ask.Controls[0].Text);
            Ui.Run(() => ask.Controls[1].Controls.OfType<Button>().Single(b => b.Text == "是").PerformClick());
            Ui.WaitFor(() => live.IsDisposed);
            int uploaded = Uploaded();
            // Over this pause no further snapshot may arrive once the window is gone.
            System.Threading.Thread.Sleep(2500);
            Assert.Equal(uploaded, Uploaded());
            Assert.False(((Accord.Video.DirectShow.VideoCaptureDevice)Ui.Field<object>(Ui.Field<object>(live, "cameraImageViewModel"), "CameraLockobject")).IsRunning);
        }
    

        [Fact]
        public void LoginElsewhereStopsAtTheLoginPage()
        {
            Open();
            var user = ClientCommon.Model.GlobalVariable.CurrentUser;
            // A second login for the same student replaces the session the window holds.
            server.LogIn("student1", "pass1234");
            // CurrentUser is put back so the client still uses the replaced session.
            ClientCommon.Model.GlobalVariable.CurrentUser = user;
            Form told = null;
            Ui.WaitFor(() => (told = Application.OpenForms.OfType<CSkinWindow2>().FirstOrDefault()) != null);
            Assert.Equal("您在其他地方登陆", told.Controls[0].Text);
            Ui.Run(() => told.Controls[1].Controls.OfType<Button>().Single(b => b.Text == "知道了").PerformClick());
            Ui.WaitFor(() => live.IsDisposed);
            // Leaving for the login page resets the last class to 0.
            Assert.Equal(0, (int)JObject.Parse(File.ReadAllText(LocalService.Filepath_Configer))["LastClassId"]);
        }
    }
}
