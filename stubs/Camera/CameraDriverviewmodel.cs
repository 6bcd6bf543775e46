// Stand-in for the live window's camera view models (CameraDriverviewmodel and the WPF camera control
// LiveCameraImageWpfControl), parts of the device chain that are not in the tree: the driver's frames
// become the camera image view model's current frame, and the control shows that frame (it renders
// nothing itself). Compiled into EvvaVik (002_EvvaVik/EvvaVik.csproj), whose view model they take.
using Accord.Video.DirectShow;
using System.Collections.Generic;
using System.Drawing;
using EvvaVik.Common;

namespace EvvaVik.Controls
{
    internal class CameraDriverviewmodel
    {
        private readonly CameraImageViewModel cameraImageViewModel;

        public CameraDriverviewmodel(bool isPreview, CameraImageViewModel cameraImageViewModel)
        {
            IsPreview = isPreview;
            this.cameraImageViewModel = cameraImageViewModel;
        }

        public bool IsPreview { get; }

        /// <summary>The started device becomes the camera image view model's, which stops it (StopCamera).</summary>
        public void Opened(VideoCaptureDevice device)
        {
            cameraImageViewModel.CameraLockobject = device;
            cameraImageViewModel.IsStarted = true;
        }

        /// <summary>A copy of the device's frame becomes the current frame (the device disposes its own).</summary>
        public void ReceiveFrame(Bitmap frame)
        {
            cameraImageViewModel.srcBitmap = new Bitmap(frame);
        }
    }

    internal class LiveCameraImageWpfControl : System.Windows.UIElement
    {
        private readonly CameraImageViewModel cameraImageViewModel;
        private readonly System.Timers.Timer openCamerTimer = new System.Timers.Timer(1000 / ConstData.CameraDefaultFPS);

        public LiveCameraImageWpfControl(CameraImageViewModel cameraImageViewModel)
        {
            this.cameraImageViewModel = cameraImageViewModel;
            openCamerTimer.Elapsed += (sender, e) => OpenCamerTimer_Elapsed();
            openCamerTimer.Start();
        }

        /// <summary>The frame shown.</summary>
        public Bitmap Frame { get; private set; }

        /// <summary>The size of the cover over the picture.</summary>
        public Size CoverSize { get; private set; }

        /// <summary>The students whose camera is shown: the signed-in one.</summary>
        public List<int> GetStudentids()
        {
            return int.TryParse(cameraImageViewModel.globalParam?.UserId, out int id) ? new List<int> { id } : new List<int>();
        }

        public void EndCameraTimeStart()
        {
            openCamerTimer.Stop();
        }

        public void OpenCamerTimer_Elapsed()
        {
            Frame = cameraImageViewModel.srcBitmap;
        }

        public void OpenCamerTimer_Elapsed_CoverRefresh(int width, int height)
        {
            CoverSize = new Size(width, height);
        }
    }
}
