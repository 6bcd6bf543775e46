// Stand-in for the live window's camera chain (ClientCommon.Driver.CameraDriver and BaseCameraView),
// a device layer that is not in the tree: the driver opens the first capture device (the Accord
// stand-in, stubs/Accord) at the chosen capability and hands each frame to its view model. Compiled into
// EvvaVik (src/EvvaVik/EvvaVik.csproj), whose view models it takes.
using System.Linq;
using Accord.Video.DirectShow;
using EvvaVik.Controls;

namespace ClientCommon.Driver
{
    internal class CameraDriver
    {
        private readonly CameraDriverviewmodel viewModel;
        private readonly VideoCaptureDevice device;

        public CameraDriver(CameraDriverviewmodel viewModel)
        {
            this.viewModel = viewModel;
            device = new VideoCaptureDevice(new FilterInfoCollection(FilterCategory.VideoInputDevice)[0].MonikerString);
            device.NewFrame += (sender, e) => viewModel.ReceiveFrame(e.Frame);
        }

        public VideoCapabilities[] Capabilities => device.VideoCapabilities;

        public void Open(VideoCapabilities capability)
        {
            device.VideoResolution = capability;
            device.Start();
            viewModel.Opened(device);
        }
    }

    /// <summary>
    /// The camera's settings: the wanted resolution ("1280 x 720 Mjpeg") and frame rate ("15fps"),
    /// checked against what the device offers.
    /// </summary>
    internal class BaseCameraView
    {
        private readonly CameraDriver driver;
        private VideoCapabilities capability;

        public BaseCameraView(CameraDriver driver)
        {
            this.driver = driver;
        }

        public string DesiredResolution { get; set; }

        public string DesiredFramerate { get; set; }

        /// <summary>Chooses the device's capability of the wanted resolution and frame rate; false when it has none.</summary>
        public bool SetResolutionOrFramerate()
        {
            capability = driver.Capabilities.FirstOrDefault(c => DesiredResolution.StartsWith(c.FrameSize.Width + " x " + c.FrameSize.Height + " ")
                && DesiredFramerate == c.AverageFrameRate + "fps");
            return capability != null;
        }

        public void StartOpenCamera()
        {
            driver.Open(capability ?? driver.Capabilities[0]);
        }
    }
}
