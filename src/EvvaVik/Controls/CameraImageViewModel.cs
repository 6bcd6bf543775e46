/*
 * Wraps a DirectShow video capture device: it lists the video input devices, opens one, and on
 * each frame encodes a JPEG into CameraImageStream. When a WPF Image control is attached, each
 * frame is also pushed to it as a frozen BitmapImage through the control's dispatcher. A
 * five-second watchdog timer compares a frame counter between ticks and restarts the camera when
 * no frame arrived. A static instance is reachable through Current, and the constructor taking the
 * live URL replaces it, reads the cid query value and builds an upload timer from the config. The
 * device list must be filled before StartCamera, since without a list it returns without opening
 * anything.
 */
using Accord.Video.DirectShow;
using ClientCommon.Model;
using EvvaVik.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace EvvaVik.Controls
{
    internal class CameraImageViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// Returns the instance created by the static constructor until a live-window constructor
        /// runs; after that it returns the most recent such instance.
        /// </summary>
        public static CameraImageViewModel Current
        {
            get => (CameraImageViewModel)current;
        }
        private readonly double defaultwidht, defaultheight;
        private double cameraImageWidth;
        private object cameraDeviceId;
        /// <summary>
        /// Incremented once per frame by UpdateCamera; the status timer compares it with
        /// lastReceviceFrames, the value seen on its previous tick, to detect a stalled camera.
        /// </summary>
        private long currentReceviceFrames;
        private long lastReceviceFrames;
        private bool isStarted;
        private bool isRuning;
        /// <summary>
        /// IsStarted tracks whether CameraLockobject holds a started capture device, and IsRuning
        /// whether CameraImageStatusTimer holds a running watchdog; StopCamera and StartCamera
        /// dispose those objects only when the matching flag is set.
        /// </summary>
        public bool IsStarted { get => isStarted; set => isStarted = value; }
        public bool IsRuning { get => isRuning; set => isRuning = value; }
        private object image;
        public object CameraImageStatusTimer;
        private double cameraImageHeight;
        private MemoryStream cameraImageStream;
        internal object CameraLockobject;
        private object imageSource;
        private decimal heightWidthRate;
        private List<CameraResolutionRatio> resolutionRatioList;
        private List<FilterInfo> cameraDeviceList;
        private object cameraCurrentDevice;
        private bool isTimerElasped;
        private static object current;
        private static object lockobject;

        public double CameraImageWidth { get => cameraImageWidth; set => cameraImageWidth = value; }
        public double CameraImageHeight { get => cameraImageHeight; set => cameraImageHeight = value; }
        public MemoryStream CameraImageStream { get => cameraImageStream; set => cameraImageStream = value; }
        public Bitmap ImageSource { set => imageSource = value; }

        /// <summary>
        /// Called before the first frame arrives, cameraImageStream is null and this throws.
        /// </summary>
        public MemoryStream GetCameraImageClone()
        {
            // GetBuffer exposes the existing underlying array without copying, so the returned
            // stream shares bytes with cameraImageStream.
            return new MemoryStream(cameraImageStream.GetBuffer());
        }

        public decimal HeightWidthRate { get => heightWidthRate; set => heightWidthRate = value; }
        public List<CameraResolutionRatio> ResolutionRatioList { get => resolutionRatioList; set => resolutionRatioList = value; }

        /// <summary>
        /// Used by the static constructor for the default Current; it starts with no device open
        /// and no watchdog.
        /// </summary>
        internal CameraImageViewModel()
        {
            this.IsStarted = false;
            this.IsRuning = false;
        }

        /// <summary>
        /// Upload timer of the camera image: every LiveCameraUpLoadDuration seconds of the config.
        /// </summary>
        public System.Timers.Timer timer;
        /// <summary>
        /// The signed-in user (its Token).
        /// </summary>
        public global::Common.Model.UserDataModel globalParam;
        /// <summary>
        /// The camera's current frame.
        /// </summary>
        public Bitmap srcBitmap;
        /// <summary>
        /// The classroom of the teaching page: its address's cid.
        /// </summary>
        public string cid;
        public System.Drawing.Point lastWindowsPoint;
        public System.Timers.Timer distanceTimer = new System.Timers.Timer(100);

        /// <summary>
        /// The live window's view model, which becomes Current; with the camera on, the cameras are listed.
        /// </summary>
        internal CameraImageViewModel(bool isStartCamera, string coursewareLiveurl, ConfigerModel model) : this()
        {
            globalParam = GlobalVariable.CurrentUser;
            // Example: for the query "?cid=42&page=1" the string becomes "cid=42&page=1", splits
            // into "cid=42" and "page=1", each splits on "=", and the pair whose key is "cid"
            // yields "42" after unescaping; with no cid key the result is null.
            cid = new Uri(coursewareLiveurl).Query.TrimStart('?').Split('&').Select(p => p.Split('=')).Where(p => p[0] == "cid").Select(p => Uri.UnescapeDataString(p.Last())).FirstOrDefault();
            // The config value is in seconds and Timer takes milliseconds, so 10 gives 10000; the
            // timer is built here but not started.
            timer = new System.Timers.Timer(model.LiveCameraUpLoadDuration * 1000);
            if (isStartCamera)
            {
                SetCameraDeviceList();
            }
            // Assigned last, so Current switches to this instance only after cid, the timer and
            // the device list are set.
            current = this;
        }

        /// <summary>
        /// Both default fields are readonly and neither constructor assigns them, so this sets the
        /// size to 0 by 0.
        /// </summary>
        public void SetDefaultWidhtAndHeight()
        {
            cameraImageWidth = defaultwidht;
            cameraImageHeight = defaultheight;
        }

        public List<FilterInfo> CameraDeviceList { get => cameraDeviceList; set => cameraDeviceList = value; }
        public FilterInfo CameraCurrentDevice { get => (FilterInfo)cameraCurrentDevice; set => cameraCurrentDevice = value; }

        public void SetCameraDeviceList()
        {
            // FilterInfoCollection enumerates the DirectShow video input devices present when it
            // is built.
            FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            // Devices are listed again on every call, and entries whose name contains "NormeVexMes"
            // are dropped from the list.
            if (videoDevices.Cast<FilterInfo>().ToList() is List<FilterInfo> fis && fis != null)
            {
                this.CameraDeviceList = fis.Where(x => !x.Name.Contains("NormeVexMes")).ToList();
            }
        }

        /// <summary>
        /// Each flag is cleared after disposal, so a second call does nothing.
        /// </summary>
        public void StopCamera()
        {
            if (IsRuning)
            {
                ((IDisposable)CameraImageStatusTimer).Dispose();
                IsRuning = false;
            }
            if (IsStarted)
            {
                ((IDisposable)CameraLockobject).Dispose();
                IsStarted = false;
            }
        }

        public void StartCamera(bool createTimer = true)
        {
            // When cameraDeviceId is null, deviceName is null and Name.Equals(null) is false for
            // every device.
            string deviceName = this.cameraDeviceId as string;

            FilterInfo defaultDevice = null;

            if (this.cameraDeviceList != null)
            {
                // With no chosen name this picks the first listed device; the next block replaces
                // it with the device whose name matches when an id is set, which leaves null when
                // no name matches.
                defaultDevice = this.cameraDeviceList.FirstOrDefault(x => !x.Name.Equals(deviceName));
            }

            if (this.cameraDeviceId != null && this.cameraDeviceList != null)
            {
                defaultDevice = this.cameraDeviceList.FirstOrDefault(x => x.Name.Equals(deviceName));
            }

            // Returning here leaves any running device and watchdog untouched, so a missing device
            // does not stop the current capture.
            if (defaultDevice is null)
                return;

            // The old watchdog and device are disposed before the new device is created, so the
            // previous capture is released before another is opened.
            if (IsRuning)
            {
                ((IDisposable)CameraImageStatusTimer).Dispose();
                IsRuning = false;
            }

            if (IsStarted)
            {
                ((IDisposable)CameraLockobject).Dispose();
                IsStarted = false;
            }

            // The device is opened by its DirectShow moniker string, frames are requested at
            // ConstData.CameraDefaultFPS, and each frame is delivered to UpdateCamera.
            CameraLockobject = new Accord.Video.DirectShow.VideoCaptureDevice(defaultDevice.MonikerString);
            ((Accord.Video.DirectShow.VideoCaptureDevice)CameraLockobject).DesiredFrameRate = ConstData.CameraDefaultFPS;
            ((Accord.Video.DirectShow.VideoCaptureDevice)CameraLockobject).NewFrame += new Accord.Video.NewFrameEventHandler(UpdateCamera);
            ((Accord.Video.DirectShow.VideoCaptureDevice)CameraLockobject).Start();
            IsStarted = true;

            // Restarts from the watchdog use the default true as well, so each restart builds a
            // fresh timer.
            if (createTimer)
            {
                // Fires every 5 seconds; a tick stops and restarts the camera when it has received
                // no frame since the tick before.
                CameraImageStatusTimer = new System.Timers.Timer(5 * 1000);
                ((System.Timers.Timer)CameraImageStatusTimer).Elapsed += CameraImageStatusElapsed;
                ((System.Timers.Timer)CameraImageStatusTimer).Start();
                IsRuning = true;
            }

        }

        /// <summary>
        /// The Image control belongs to the UI thread, so the frame is converted here and only the
        /// assignment is posted through its Dispatcher.
        /// </summary>
        public void UpdateCamera(object sender, EventArgs e)
        {
            if (sender is Accord.Video.DirectShow.VideoCaptureDevice device && device != null
                && e is Accord.Video.NewFrameEventArgs args && args != null)
            {
                var ms = new MemoryStream();
                args.Frame.Save(ms, ImageFormat.Jpeg);
                // Each frame replaces the stream with a fresh JPEG stream, so readers of CameraImageStream
                // see only the latest frame.
                cameraImageStream = ms;
                // Only frames that reach here count toward the watchdog; a sender or event args of
                // another type are ignored and not counted.
                currentReceviceFrames++;
                // Only a WPF Image stored by SetImageControl matches; a Bitmap assigned through
                // the ImageSource setter fails this test and nothing is drawn.
                if (imageSource is System.Windows.Controls.Image img && img != null)
                {
                    // Conversion happens before posting, so the posted delegate captures a frozen
                    // BitmapImage rather than args.Frame.
                    var bitmapImage = ToBitmapImage(args.Frame);
                    img.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        img.Source = bitmapImage;
                        img.InvalidateVisual();
                    }), DispatcherPriority.Normal);
                }
            }

        }

        public void SetResolutionRatio(List<CameraResolutionRatio> list)
        {
            resolutionRatioList = list;
        }

        public void SetImageControl(System.Windows.Controls.Image _image)
        {
            imageSource = _image;
        }

        public void RemoveImageControl()
        {
            imageSource = null;
        }

        /// <summary>
        /// Copies the latest JPEG into a new MemoryStream once, 40 ms after the call, and then the
        /// timer stops and disposes itself whether or not a frame was available; Write leaves the
        /// copy positioned at its end.
        /// </summary>
        public void SetCurrentFrame()
        {
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 40;
            timer.Elapsed += (sender, e) =>
            {
                if (timer != null && this.cameraImageStream != null)
                {

                    MemoryStream ms = new MemoryStream();

                    // ToArray copies exactly Length bytes, so the count passed to Write matches
                    // the array.
                    ms.Write(this.cameraImageStream.ToArray(), 0, (int)this.cameraImageStream.Length);

                    this.CameraImageStream = ms;
                }

                timer.Stop();
                timer.Dispose();
            };
            timer.Start();
        }
        /// <summary>
        /// The bitmap is written as BMP and the bytes copied into a second stream so the using
        /// block can dispose the first; OnLoad makes EndInit decode at once, and Freeze lets the
        /// image be read on the UI thread though it was built elsewhere.
        /// </summary>
        private BitmapImage ToBitmapImage(Bitmap src)
        {
            using (var memory = new System.IO.MemoryStream())
            {
                src.Save(memory, ImageFormat.Bmp);
                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = new MemoryStream(memory.ToArray());
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                bitmapImage.Freeze();
                return bitmapImage;
            }
        }

        /// <summary>
        /// Example: if the counter read 120 at the last tick and still reads 120, the camera is
        /// stopped and started again; if it now reads 245, 245 is stored for the next comparison.
        /// </summary>
        private void CameraImageStatusElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (sender is System.Timers.Timer tmimer && tmimer != null)
            {
                // Stopping the timer while checking keeps a slow restart from overlapping the next
                // tick; any exception is only written to the debug output.
                tmimer.Stop();
                try
                {
                    if (currentReceviceFrames == lastReceviceFrames)
                    {
                        StopCamera();
                        StartCamera();
                    }
                    lastReceviceFrames = currentReceviceFrames;
                }
                catch (Exception ex)
                {
                    Debug.WriteLine($"camera error,type is status error,detail {ex.StackTrace}");
                }
                finally
                {
                    tmimer.Start();
                }
            }


        }

        /// <summary>
        /// Runs before first use of the type, so Current returns an instance even if no live window
        /// was constructed.
        /// </summary>
        static CameraImageViewModel()
        {
            current = new CameraImageViewModel();
            lockobject = new object();
        }

    

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name when none is passed.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = default)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Assigns and raises PropertyChanged every time, even when the value equals the old one.
        /// </summary>
        protected void NotifyPropertyChanged<T>(ref T t, T value, string propertyName)
        {
            t = value;
            NotifyPropertyChanged(propertyName);
        }
        #endregion

    }
}
