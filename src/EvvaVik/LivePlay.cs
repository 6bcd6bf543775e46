using Accord.Video.DirectShow;
using ClientCommon;
using ClientCommon.ApiDto;
using ClientCommon.Driver;
using ClientCommon.Model;
using CSkin;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json.Linq;
using EvvaVik.Common;
using EvvaVik.Controls;
using SkinControlDemo.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EvvaVik
{
    public class LivePlay : MainBase
    {
        public string url;

        EvvaVik.Controls.CameraImageViewModel cameraImageViewModel;

        private string classId;
        private string coursewareId;

        private bool isStartCamera;

        private System.Timers.Timer UploadLiveCameraImageTimer;

        /// <summary>
        /// 授课端地址
        /// </summary>
        private string coursewareLiveurl;
        ConfigerModel model;

        public LivePlay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load reads every field set here, so this must be called before the form loads. Otherwise
        /// the page URL, camera flag and config are still null or false.
        /// </summary>
        public void UpdateLivePlaySource(string _url, string _classId, string _coursewareId, bool _isStartCamera, string _coursewareLiveurll, ConfigerModel _model)
        {
            url = _url;
            classId = _classId;
            coursewareId = _coursewareId;
            isStartCamera = _isStartCamera;
            coursewareLiveurl = _coursewareLiveurll;
            model = _model;
        }
        EvvaVik.Controls.LiveCameraImageWpfControl control;

        ClientCommon.ComputerHardware.ComputerInfo computerInfo;

        private System.Timers.Timer NetWorkTimer;

        private bool IsMove;
        private Point lastPoint;
        private bool isMove;
        private bool isMouseLeftButton;
        private bool isContinueMove;

        private void LivePlay_Load(object sender, EventArgs e)
        {
            InitalizeWebView2Async();
            cameraImageViewModel = new Controls.CameraImageViewModel(isStartCamera, coursewareLiveurl, model);

            control = new LiveCameraImageWpfControl(cameraImageViewModel);

            if (isStartCamera)
            {
                EvvaVik.Controls.CameraDriverviewmodel cameravidewmodel = new CameraDriverviewmodel(false, cameraImageViewModel);
                ClientCommon.Driver.CameraDriver cameradriver = new ClientCommon.Driver.CameraDriver(cameravidewmodel);
                BaseCameraView baseCameraView = new BaseCameraView(cameradriver);

                ClientCommon.ComputerHardware.HardwareManager hardwareManager = new ClientCommon.ComputerHardware.HardwareManager();
                computerInfo = hardwareManager.ReadHardwareInfo();
                int model = 1;
                if (computerInfo.IndustryZone == ClientCommon.ComputerHardware.IndustryZone.Domestic)
                {
                    model = 3;
                }
                // Picks the capture mode. The local model starts at 1 and gives 1920 x 1080;
                // machines reporting IndustryZone.Domestic switch it to 3, which gives 1280 x 720.
                // Both modes run at 15fps. This local int hides the model field inside this block.
                baseCameraView.DesiredResolution = model == 1 ? "1920 x 1080 Mjpeg" : "1280 x 720 Mjpeg";
                baseCameraView.DesiredFramerate = "15fps";

                if (!baseCameraView.SetResolutionOrFramerate())
                {

                    Alert("未获取到摄像头参数", "确认", null, skinWindow1, 2);
                }

                baseCameraView.StartOpenCamera();

                cameraImageViewModel.timer.Elapsed += this.UploadCamera;
                cameraImageViewModel.timer.Start();
            }
        }
        private async void InitalizeWebView2Async()
        {
            webView = new WebView2();
            webView.Dock = System.Windows.Forms.DockStyle.Fill;
            // The WebView2 control (user32) and its runtime (WebView2Loader.dll) are there on Windows only.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            this.Controls.Add(webView);

            string environmentPath = Path.Combine(
                Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), AppDomain.CurrentDomain.FriendlyName.Split('.')[0]);
            if (!Directory.Exists(environmentPath))
            {
                Directory.CreateDirectory(environmentPath);
            }
            // The WebView2 user data folder sits under CommonApplicationData and is named after
            // the text before the first dot in the app domain name. For example, "EvvaVik.exe"
            // gives "...\EvvaVik".
            var webView2Environment = await CoreWebView2Environment.CreateAsync(null, environmentPath);

            // CoreWebView2 is null until this await completes. The Navigate call and the event
            // hookups below must stay after it.
            await webView.EnsureCoreWebView2Async(webView2Environment);
            webView.NavigationStarting += (sender, args) =>
            {
                // Only user-initiated navigations are checked. Such a navigation is cancelled unless
                // its URI contains an entry of DomainList as a substring.
                args.Cancel = args.IsUserInitiated;
                if (args.IsUserInitiated)
                    foreach (var d in model.DomainList)
                    {
                        if (args.Uri.IndexOf(d) != -1)
                        {
                            args.Cancel = false;
                        }
                    }
            };

            webView.CoreWebView2.Navigate(url);

            // The message handler is attached after Navigate is called. It still runs before the
            // page can post messages, because the await above has already finished and this code
            // is on the UI thread.
            webView.CoreWebView2.WebMessageReceived += WebView2ReceviceMessage;
            webView.CoreWebView2.ContentLoading += CoreWebView2_ContentLoading;
        }

        private void CoreWebView2_ContentLoading(object sender, CoreWebView2ContentLoadingEventArgs e)
        {

        }

        /// <summary>
        /// The page posts a JSON string carrying mode, ID and data fields. Only "returnNewName"
        /// triggers an action; other modes are logged and ignored.
        /// </summary>
        private async void WebView2ReceviceMessage(object sender, CoreWebView2WebMessageReceivedEventArgs args)
        {
            try
            {
                string json = args.TryGetWebMessageAsString();
                EvvaVik.Controls.LiveVisitor model = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaVik.Controls.LiveVisitor>(json);
              
                Debug.WriteLine("模式:" + model.isliveMessageModal + ", ID:" + model.isliveMessageID + ", 数据:" + model.isliveMessageData);

                switch (model.isliveMessageModal)
                {
                    case "HTMLOnload":
                        break;
                    case "returnNewName":
                        try
                        {
                            // An empty string means no ID was found for the name. The lookup is
                            // then repeated with the extra argument 3.
                            string recevietIDByName = LiveGlobal.RecevieIDByName(model.isliveMessageData, cameraImageViewModel.globalParam.Token);

                            if (recevietIDByName != "")
                            {
                                // JsonConvert.ToString quotes and escapes the ID, so it goes into
                                // the script as a valid JS string literal.
                                await webView.CoreWebView2.ExecuteScriptAsync("displayLayer(" + Newtonsoft.Json.JsonConvert.ToString(recevietIDByName) + ",2);");
                            }
                            else
                            {
                                recevietIDByName = LiveGlobal.RecevieIDByName(model.isliveMessageData, cameraImageViewModel.globalParam.Token, 3);

                                if (recevietIDByName != "")
                                {
                                    await webView.CoreWebView2.ExecuteScriptAsync("displayLayer(" + Newtonsoft.Json.JsonConvert.ToString(recevietIDByName) + ",2);");
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            MessageBox.Show(e.StackTrace);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                MessageBox.Show(e.StackTrace);
            }
        }
        public void LivePlay_Show()
        {
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        private void LivePlay_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMove = true;
                lastPoint = new Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// 鼠标弹起事件
        /// </summary>
        /// <param name="e"></param>
        private void LivePlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMove = false;
            }
        }
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="e"></param>
        private void LivePlay_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMove)
            {
                // Moves the window by how far the pointer has moved since the last event.
                // lastPoint is then reset, so the deltas do not add up.
                int deltaX = e.X - lastPoint.X;
                int deltaY = e.Y - lastPoint.Y;
                this.Location = new Point(this.Location.X + deltaX, this.Location.Y + deltaY);
                lastPoint = new Point(e.X, e.Y);
            }
        }

        private void skinPictureBox4_Click(object sender, EventArgs e)
        {
            // Tells the page to shrink its layout, then switches the button image and re-lays out
            // the form to match.
            webView.ExecuteScriptAsync(@"ControlMove();");
            skinPictureBox4.SetBtnModel(false);

            LiveGlobal.Layout(this);
        }

        public void LiveHide()
        {
            skinPictureBox6.Visible = true;
        }

        private void skinPictureBox5_Click(object sender, EventArgs e)
        {
            LivePlay livePlay = pagelist[(int)Pages.LivePlay] as LivePlay;
            int openid = 0;
            // IsOpenExire fills openid. The prompt text depends on whether that id is among the
            // students shown in the camera control.
            if (LiveGlobal.IsOpenExire(ref openid))
            {
                LiveGlobal.DataHandlerService.StopSendMessage(true);

                List<int> studentids = control.GetStudentids();

                bool revelent = false;
                foreach (int i in studentids)
                {
                    if (i == openid)
                    {
                        revelent = true;
                    }
                }

                string Titlestr = "";
                if(revelent)
                {
                    Titlestr = "确定使当前学生进入自由模式？";
                }
                else
                {
                    Titlestr = "确认使当前其他学生进入自由模式？";
                }
                // Teardown order matters: stop the camera timer, hide and close this window, and
                // dispose the WebView. Only after that are messages stopped, the class page shown
                // and the cancel marker removed.
                if (CSkinWindow2.Alert(Titlestr, null, null, SkinCoreMain.BUTTONSTYLE.ONLYYESNO))
                {
                    if (livePlay != null)
                    {
                        StopOS(true);
                        if (control != null)
                        {
                            control.EndCameraTimeStart();
                        }

                        livePlay.LiveHide();
                        livePlay.Close();
                        webView.Dispose();
                    }
                    LiveGlobal.DataHandlerService.StopSendMessage();
                    ShowPage(pagelist[(int)Pages.Classpage] as Classpage, false);

                    try
                    {
                        File.Delete(Path.Combine(FileFactory.livePlayFilePath, "livePlayCancel.txt"));
                    }
                    catch(Exception emsg)
                    {
                        // A failed delete is appended to LivePlay-1.txt and is not shown to the
                        // student.
                        File.AppendAllText(Path.Combine(FileFactory.livePlayFilePath, "LivePlay-1.txt"),"DeleteError"+ emsg.Message+"\n"+emsg.StackTrace);
                    }
                }
                else if (isStartCamera)
                {
                    // 否: the student stays in the lesson, so the paused snapshot uploads go on.
                    cameraImageViewModel.timer.Start();
                }
            }
        }

        private void skinPictureBox1_Click(object sender, EventArgs e)
        {
           

            // When the camera is on, each click builds a fresh camera control around the same view
            // model before it is hosted.
            if (isStartCamera)
            {
                control = new LiveCameraImageWpfControl(cameraImageViewModel);
            }
            CameraHost1.Visible = true;
            CameraHost1.Child = control;
        }

        private void skinPictureBox6_Click(object sender, EventArgs e)
        {
            // Reverses skinPictureBox4_Click. The page restores its layout, the restore button
            // hides, and the shrink button image is reset.
            webView.ExecuteScriptAsync("ControlResume()");
            skinPictureBox6.Visible = false;
            skinPictureBox4.SetBtnModel(true);
            LiveGlobal.Layout(this);
        }

        /// <summary>
        /// 鼠标按下[摄像头]时收起健康设置菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraImageMenuStrip1_MouseHover(object sender, EventArgs e)
        {
            ToolStripHealth.Visible = false;
        }

        /// <summary>
        /// 上传网站摄像头头像到消息服务器（1s一次）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UploadCamera(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (isStartCamera)
            {
                try
                {
                    // Each upload writes to its own file, named with five random characters, for
                    // example upload_camera_image_aB3x9.jpg.
                    string imgeFilePath = Path.Combine(FileFactory.imageFilePath, "upload_camera_image_" + LanleVia.Utils.RandomCode(5) + ".jpg");

                    // Copies the current frame into a new Bitmap. Encoding and saving then work on
                    // this snapshot and not on the shared srcBitmap.
                    Bitmap bitmap = new Bitmap(cameraImageViewModel.srcBitmap);

                    using (FileStream savefileStream = new FileStream(imgeFilePath, FileMode.OpenOrCreate))
                    {
                        // Set JPEG image compression level.
                        Compress(bitmap, savefileStream, 75);
                        // Without a signed-in user there is no token, so nothing is uploaded. The
                        // JPEG has still been written to disk at this point.
                        if (GlobalVariable.CurrentUser != null)
                        {
                            string uploadToken = ClientCommon.Helper.ApiHelper.GetUploadToken();

                            string uploadApiUrl = "";
                            // With an upload token the URL uses the livePhotos route and ends with
                            // the token. Without one it uses the lives/upload route, built from the
                            // class and courseware ids. Both start at the config's upload URL.
                            if (uploadToken != null)
                            {
                                uploadApiUrl = model.LiveCameraUploadOSSUrl + GlobalVariable.CurrentUser.Token + "/livePhotos/livedemo/" + cameraImageViewModel.cid + "/d7af4e36-e1dc-a6fd-7087-cb2040ea8756/" + LiveGlobal.GetStudentLatelyId() + "/" + uploadToken;
                            }
                            else
                            {
                                uploadApiUrl = model.LiveCameraUploadOSSUrl + GlobalVariable.CurrentUser.Token + "/lives/upload/" + classId + "/" + coursewareId + "/" + LiveGlobal.GetStudentLatelyId();
                            }

                            // The reply is the API's code, compared with the code of a login
                            // elsewhere. Other replies are ignored.
                            savefileStream.Position = 0;
                            MemoryStream imageStream = new MemoryStream();
                            savefileStream.CopyTo(imageStream);
                            string _uploadRecevietData = ClientCommon.Helper.ApiHelper.LiveUploadCameraImageToFileServer(uploadApiUrl, imageStream, "file", Path.GetFileName(imgeFilePath));
                            {
                                // A login elsewhere clears LastClassId in both config objects and
                                // saves the config as GBK before going to the login page. This
                                // only happens while skinWindow1 is visible.
                                if (_uploadRecevietData.Equals(ErrorCode.GLOBAL_ERROR_USERLOGIN_SITEPARAM_IDENTICAL.Code.ToString()))
                                {
                                    if (skinWindow1.Visible)
                                    {
                                        EvvaVik.Common.CSkinWindow2.Alert("您在其他地方登陆", "知道了", (object sender1, EventArgs e1) =>
                                        {
                                            this.model.LastClassId = 0;
                                            AppVariable.configerModel.LastClassId = 0;
                                            try
                                            {
                                                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("GBK");
                                                // A failure to save the config is swallowed, so the
                                                // move to the login page still runs.
                                                File.WriteAllText(LocalService.Filepath_Configer, JObject.FromObject(LiveGlobal.model).ToString(), encoding);
                                            }
                                            catch (Exception e_) { }
                                            SystemService.ToTheLoginPage(this);

                                        }, skinWindow1);
                                    }
                                }
                            }
                        }
                        bitmap.Dispose();
                    }
                }
                catch (Exception emsg)
                {
                    CSkinWindow2.Alert("错误3:" + emsg.Message + "----" + emsg.StackTrace);
                }

            }
        }
        private ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Get image codecs for all image formats
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

            // Find the correct image codec
            for (int i = 0; i < codecs.Length; i++)
                if (codecs[i].MimeType == mimeType)
                    return codecs[i];
            // Returns null when no installed encoder matches the MIME type.
            return null;
        }

        /// <summary>
        /// level is the JPEG quality, from 0 to 100. UploadCamera passes 75, a trade-off between
        /// file size and clarity.
        /// </summary>
        private void Compress(Bitmap srcBitmap, Stream destStream, long level)
        {
            ImageCodecInfo myImageCodecInfo;
            System.Drawing.Imaging.Encoder myEncoder;
            System.Drawing.Imaging.EncoderParameter myEncoderParameter;
            System.Drawing.Imaging.EncoderParameters myEncoderParameters;

            // Get an ImageCodecInfo object that represents the JPEG codec.
            myImageCodecInfo = GetEncoderInfo("image/jpeg");

            // Create an Encoder object based on the GUID

            // for the Quality parameter category.
            myEncoder = System.Drawing.Imaging.Encoder.Quality;

            // Create an EncoderParameters object.
            // An EncoderParameters object has an array of EncoderParameter

            // objects. In this case, there is only one

            // EncoderParameter object in the array.
            myEncoderParameters = new EncoderParameters(1);

            // Save the bitmap as a JPEG file with the given quality level.
            myEncoderParameter = new EncoderParameter(myEncoder, level);
            myEncoderParameters.Param[0] = myEncoderParameter;
            // Writes into destStream at its current position. The caller owns the stream and
            // closes it.
            srcBitmap.Save(destStream, myImageCodecInfo, myEncoderParameters);
        }

        /// <summary>
        ///   鼠标按下事件
        /// </summary>
        internal void CameraHost1_MouseDown()
        {
            if (IsMove)
            {
                MouseLeftButton();
            }
        }
        /// <summary>
        ///  鼠标点量点击 获取最后时间
        /// </summary>
        internal void CameraHost1_MouseClick()
        {
            MouseLeftButton();
        }
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        internal void CameraHost1_MouseMove()
        {
            MouseLeftButton();
        }
        /// <summary>
        /// 鼠标弹起事件
        /// </summary>
        internal void CameraHost1_MouseUp()
        {
            MouseLeftUp();
        }
        /// <summary>
        /// Starts a drag from the camera host. It records the form's screen origin and the current
        /// mouse position for the view model.
        /// </summary>
        private void MouseLeftButton()
        {
            isMove = true;
            isContinueMove = false;
            lastPoint = this.PointToScreen(Point.Empty);
            isMouseLeftButton = false;
            cameraImageViewModel.lastWindowsPoint = Control.MousePosition;
        }

        private void MouseLeftUp()
        {
            isMove = false;
            isMouseLeftButton = false;
        }
        /// <summary>
        /// 是否取持华小移动
        /// </summary>
        internal void CameraHost1_Continuemove()
        {
            // Continuous move only starts while a drag is in progress.
            if (isMove)
            {
                isContinueMove = true;
                cameraImageViewModel.distanceTimer.Elapsed += (sender_, e_) =>
                {
                    IsMove = true;
                    MouseLeftButton();
                };
            }
        }

        public void SetCameraImageHeight(int height)
        {
            if (skinWindow1 != null && isStartCamera)
            {
                // Setting MinimumSize and MaximumSize to the same size fixes skinWindow1 at its
                // current width and the given height.
                skinWindow1.MaximumSize = skinWindow1.MinimumSize = new Size(skinWindow1.Width, height);
                control.OpenCamerTimer_Elapsed();
                // The cover is refreshed 12 pixels larger in each direction than the window. For
                // example, 400 x 300 gives 412 x 312.
                control.OpenCamerTimer_Elapsed_CoverRefresh(skinWindow1.Width + 12, height + 12);
            }
        }



        /// <summary>
        /// The close action of this alert runs the same teardown as leaving through
        /// skinPictureBox5. A camera parameter failure therefore returns to the class page. The
        /// alert closes itself after seconde seconds.
        /// </summary>
        private static void Alert(object content, object buttoncontent, object closeAction, object form, int seconde)
        {
            CSkinWindow2.Alert(content, buttoncontent, (object sender, EventArgs e) =>
            {
                LivePlay livePlay = pagelist[(int)Pages.LivePlay] as LivePlay;
                if (livePlay != null)
                {
                    StopOS(true);
                    if (livePlay.control != null)
                    {
                        livePlay.control.EndCameraTimeStart();
                    }
                    livePlay.LiveHide();
                    livePlay.Close();
                    livePlay.webView.Dispose();

                }
                LiveGlobal.DataHandlerService.StopSendMessage();
                ShowPage(pagelist[(int)Pages.Classpage] as Classpage, false);
                File.Delete(Path.Combine(FileFactory.livePlayFilePath, "livePlayCancel.txt"));
            }, form, sconds: seconde);
        }

        /// <summary>
        /// 退出授课
        /// </summary>
        private void WriteLivePlayCloseMark()
        {
            // The old marker is deleted first, so the append leaves exactly one JSON object in the
            // file.
            string livePlayCancelPath = Path.Combine(FileFactory.livePlayFilePath, "livePlayCancel.txt");
            if (File.Exists(livePlayCancelPath))
            {
                File.Delete(livePlayCancelPath);
            }
            LivePlayCancelDto dto = new LivePlayCancelDto()
            {
                classindex = LiveGlobal.GlobalClassId,
                cid = LiveGlobal.GlobalCoursewareId,
                isStartCamera = 1
            };
            File.AppendAllText(livePlayCancelPath, Newtonsoft.Json.JsonConvert.SerializeObject(dto));
            // The marker is written before the window closes, so it records which class and
            // courseware were left.
            Common.PublicPackage.StopOS(true);
            Close();
        }

        private void skinPictureBox6_MouseEnter(object sender, EventArgs e)
        {
            // The hover size grows the button by 20 x 12. MouseLeave puts back the designer size.
            skinPictureBox6.Size = new Size(214, 46);
            skinPictureBox6.SetBtnModel(false);
        }

        private void skinPictureBox6_MouseLeave(object sender, EventArgs e)
        {
            skinPictureBox6.Size = new Size(194, 34);
            skinPictureBox6.SetBtnModel(true);
        }

        private void skinPictureBox5_MouseEnter(object sender, EventArgs e)
        {
            skinPictureBox5.Size = new Size(216, 46);
        }

        private void skinPictureBox5_MouseLeave(object sender, EventArgs e)
        {
            skinPictureBox5.Size = new Size(196, 34);
        }

        private void skinPictureBox4_MouseEnter(object sender, EventArgs e)
        {
            skinPictureBox4.Size = new Size(214, 46);
        }

        private void skinPictureBox4_MouseLeave(object sender, EventArgs e)
        {
            skinPictureBox4.Size = new Size(194, 34);
        }

        /// <summary>
        /// Runs once a second. SynchronizingObject is this form, so the signal picture and label
        /// are updated on the UI thread.
        /// </summary>
        private void NetWorkTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            LiveGlobal.NetWorkSpeedUpdate(NetworkSignalPicture, NetworkSignalLabel);
        }

        protected override void Dispose(bool disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel skinPanel1;
        private System.Windows.Forms.PictureBox skinPictureBox1;
        private System.Windows.Forms.PictureBox skinPictureBox3;
        private System.Windows.Forms.Label skinLabel2;
        private System.Windows.Forms.PictureBox skinPictureBox4;
        private System.Windows.Forms.PictureBox skinPictureBox6;
        private System.Windows.Forms.PictureBox skinPictureBox5;
        private System.Windows.Forms.ContextMenuStrip CameraImageMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem CameraToolStripMenuItem;
        private WebView2 webView;
        private System.Windows.Forms.Integration.ElementHost CameraHost1;
        private System.Windows.Forms.PictureBox NetworkSignalPicture;
        private System.Windows.Forms.Label NetworkSignalLabel;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LivePlay));
            this.skinPanel1 = new System.Windows.Forms.Panel();
            this.skinPictureBox6 = new System.Windows.Forms.PictureBox();
            this.skinPictureBox5 = new System.Windows.Forms.PictureBox();
            this.skinPictureBox4 = new System.Windows.Forms.PictureBox();
            this.NetworkSignalLabel = new System.Windows.Forms.Label();
            this.NetworkSignalPicture = new System.Windows.Forms.PictureBox();
            this.skinLabel2 = new System.Windows.Forms.Label();
            this.skinPictureBox3 = new System.Windows.Forms.PictureBox();
            this.skinPictureBox1 = new System.Windows.Forms.PictureBox();
            this.CameraImageMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CameraHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.NetWorkTimer = new System.Timers.Timer();
            this.skinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NetworkSignalPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NetWorkTimer)).BeginInit();
            this.CameraImageMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.AccessibleRole = System.Windows.Forms.AccessibleRole.Application;
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.skinPanel1.Controls.Add(this.skinPictureBox6);
            this.skinPanel1.Controls.Add(this.skinPictureBox5);
            this.skinPanel1.Controls.Add(this.skinPictureBox4);
            this.skinPanel1.Controls.Add(this.NetworkSignalLabel);
            this.skinPanel1.Controls.Add(this.NetworkSignalPicture);
            this.skinPanel1.Controls.Add(this.skinLabel2);
            this.skinPanel1.Controls.Add(this.skinPictureBox3);
            this.skinPanel1.Controls.Add(this.skinPictureBox1);
            this.skinPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.skinPanel1.Location = new System.Drawing.Point(6, 6);
            this.skinPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LivePlay_MouseDown);
            this.skinPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LivePlay_MouseMove);
            this.skinPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LivePlay_MouseUp);
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.Size = new System.Drawing.Size(200, 200);
            this.skinPanel1.TabIndex = 0;
            // 
            // skinPictureBox6
            // 
            this.skinPictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox6.Image")));
            this.skinPictureBox6.InitialImage = ((System.Drawing.Image)(resources.GetObject("skinPictureBox6.InitialImage")));
            this.skinPictureBox6.Location = new System.Drawing.Point(64, 154);
            this.skinPictureBox6.MouseEnter += new System.EventHandler(this.skinPictureBox6_MouseEnter);
            this.skinPictureBox6.MouseLeave += new System.EventHandler(this.skinPictureBox6_MouseLeave);
            this.skinPictureBox6.Name = "skinPictureBox6";
            this.skinPictureBox6.Size = new System.Drawing.Size(194, 34);
            this.skinPictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox6.TabIndex = 15;
            this.skinPictureBox6.TabStop = false;
            this.skinPictureBox6.Click += new System.EventHandler(this.skinPictureBox6_Click);
            // 
            // skinPictureBox5
            // 
            this.skinPictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox5.Image")));
            this.skinPictureBox5.InitialImage = ((System.Drawing.Image)(resources.GetObject("skinPictureBox5.InitialImage")));
            this.skinPictureBox5.Location = new System.Drawing.Point(27, 103);
            this.skinPictureBox5.MouseEnter += new System.EventHandler(this.skinPictureBox5_MouseEnter);
            this.skinPictureBox5.MouseLeave += new System.EventHandler(this.skinPictureBox5_MouseLeave);
            this.skinPictureBox5.Name = "skinPictureBox5";
            this.skinPictureBox5.Size = new System.Drawing.Size(196, 34);
            this.skinPictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox5.TabIndex = 14;
            this.skinPictureBox5.TabStop = false;
            this.skinPictureBox5.Click += new System.EventHandler(this.skinPictureBox5_Click);
            // 
            // skinPictureBox4
            // 
            this.skinPictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox4.Image")));
            this.skinPictureBox4.InitialImage = ((System.Drawing.Image)(resources.GetObject("skinPictureBox4.InitialImage")));
            this.skinPictureBox4.Location = new System.Drawing.Point(43, 52);
            this.skinPictureBox4.MouseEnter += new System.EventHandler(this.skinPictureBox4_MouseEnter);
            this.skinPictureBox4.MouseLeave += new System.EventHandler(this.skinPictureBox4_MouseLeave);
            this.skinPictureBox4.Name = "skinPictureBox4";
            this.skinPictureBox4.Size = new System.Drawing.Size(194, 34);
            this.skinPictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox4.TabIndex = 13;
            this.skinPictureBox4.TabStop = false;
            this.skinPictureBox4.Click += new System.EventHandler(this.skinPictureBox4_Click);
            // 
            // NetworkSignalLabel
            // 
            this.NetworkSignalLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolTip;
            this.NetworkSignalLabel.AutoSize = true;
            this.NetworkSignalLabel.BackColor = System.Drawing.Color.Transparent;
            this.NetworkSignalLabel.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.NetworkSignalLabel.Location = new System.Drawing.Point(161, 4);
            this.NetworkSignalLabel.Name = "NetworkSignalLabel";
            this.NetworkSignalLabel.Size = new System.Drawing.Size(21, 17);
            this.NetworkSignalLabel.TabIndex = 6;
            this.NetworkSignalLabel.Text = "0\"";
            // 
            // NetworkSignalPicture
            // 
            this.NetworkSignalPicture.BackColor = System.Drawing.Color.Transparent;
            this.NetworkSignalPicture.Image = ((System.Drawing.Image)(resources.GetObject("NetworkSignalPicture.Image")));
            this.NetworkSignalPicture.Location = new System.Drawing.Point(97, 0);
            this.NetworkSignalPicture.Name = "NetworkSignalPicture";
            this.NetworkSignalPicture.Size = new System.Drawing.Size(70, 20);
            this.NetworkSignalPicture.TabIndex = 5;
            this.NetworkSignalPicture.TabStop = false;
            // 
            // skinLabel2
            // 
            this.skinLabel2.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolTip;
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.skinLabel2.Location = new System.Drawing.Point(186, 33);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(18, 17);
            this.skinLabel2.TabIndex = 4;
            this.skinLabel2.Text = "ID";
            // 
            // skinPictureBox3
            // 
            this.skinPictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox3.Image")));
            this.skinPictureBox3.Location = new System.Drawing.Point(19, 30);
            this.skinPictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LivePlay_MouseDown);
            this.skinPictureBox3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LivePlay_MouseMove);
            this.skinPictureBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LivePlay_MouseUp);
            this.skinPictureBox3.Name = "skinPictureBox3";
            this.skinPictureBox3.Size = new System.Drawing.Size(151, 64);
            this.skinPictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox3.TabIndex = 3;
            this.skinPictureBox3.TabStop = false;
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.BackgroundImage")));
            this.skinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.Image")));
            this.skinPictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.InitialImage")));
            this.skinPictureBox1.Location = new System.Drawing.Point(27, 144);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(34, 34);
            this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox1.TabIndex = 1;
            this.skinPictureBox1.TabStop = false;
            this.skinPictureBox1.Click += new System.EventHandler(this.skinPictureBox1_Click);
            // 
            // CameraImageMenuStrip1
            // 
            this.CameraImageMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CameraToolStripMenuItem});
            this.CameraImageMenuStrip1.MouseHover += new System.EventHandler(this.CameraImageMenuStrip1_MouseHover);
            this.CameraImageMenuStrip1.Name = "CameraImageMenuStrip1";
            this.CameraImageMenuStrip1.Size = new System.Drawing.Size(119, 26);
            // 
            // CameraToolStripMenuItem
            // 
            this.CameraToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CameraToolStripMenuItem.Image")));
            this.CameraToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.CameraToolStripMenuItem.Name = "CameraToolStripMenuItem";
            this.CameraToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            // 
            // CameraHost1
            // 
            this.CameraHost1.Location = new System.Drawing.Point(100, 295);
            this.CameraHost1.Name = "CameraHost1";
            this.CameraHost1.Size = new System.Drawing.Size(751, 470);
            this.CameraHost1.TabIndex = 3;
            this.CameraHost1.Child = control;
            this.CameraHost1.ForeColor = System.Drawing.Color.Transparent;
            this.CameraHost1.BackColor = System.Drawing.Color.Transparent;
            this.CameraHost1.Visible = false;
            // 
            // NetWorkTimer
            // 
            this.NetWorkTimer.Enabled = true;
            this.NetWorkTimer.Interval = 1000D;
            this.NetWorkTimer.SynchronizingObject = this;
            this.NetWorkTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.NetWorkTimer_Elapsed);
            // 
            // LivePlay
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.skinPanel1);
            this.Controls.Add(this.CameraHost1);
            this.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "LivePlay";
            this.Load += new System.EventHandler(this.LivePlay_Load);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NetworkSignalPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NetWorkTimer)).EndInit();
            this.CameraImageMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
