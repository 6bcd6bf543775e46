// Stand-in for the live window's camera view models (CameraDriverviewmodel and the WPF camera control
// LiveCameraImageWpfControl), parts of the device chain that are not in the tree: the driver's frames
// become the camera image view model's current frame; the control renders nothing. Compiled into
// EvvaVik (src/EvvaVik/EvvaVik.csproj), whose view model they take.
using Accord.Video.DirectShow;
using System.Collections.Generic;
using System.Drawing;

namespace EvvaVik.Controls
{
    internal class CameraDriverviewmodel
    {
        private readonly CameraImageViewModel cameraImageViewModel;

        public CameraDriverviewmodel(bool isPreview, CameraImageViewModel cameraImageViewModel)
        {
            this.cameraImageViewModel = cameraImageViewModel;
        }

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

        public LiveCameraImageWpfControl(CameraImageViewModel cameraImageViewModel)
        {
            this.cameraImageViewModel = cameraImageViewModel;
        }

        /// <summary>The students whose camera is shown: the signed-in one.</summary>
        public List<int> GetStudentids()
        {
            return int.TryParse(cameraImageViewModel.globalParam?.UserId, out int id) ? new List<int> { id } : new List<int>();
        }

        // It renders nothing: no frame to refresh, no cover to size, no timer to stop.
        public void EndCameraTimeStart() { }

        public void OpenCamerTimer_Elapsed() { }

        public void OpenCamerTimer_Elapsed_CoverRefresh(int width, int height) { }
    }
}
