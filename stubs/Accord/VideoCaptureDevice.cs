// Stand-in for Accord.Video.DirectShow (Accord.NET's webcam capture), which no registry serves here:
// one capture device, "Camera", that delivers generated frames (a grey picture with the frame's
// number and time) at the frame rate of its chosen capability, as NewFrame on a pool thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace Accord.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; }
    }
}

namespace Accord.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string monikerString)
        {
            MonikerString = monikerString;
            Name = "Camera";
        }

        public string Name { get; }

        public string MonikerString { get; }
    }

    /// <summary>The devices of a category: the one stand-in camera.</summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
            if (category == FilterCategory.VideoInputDevice)
                Add(new FilterInfo("@device:pnp:camera"));
        }
    }

    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }

        public int AverageFrameRate { get; set; }
    }

    public class VideoCaptureDevice : IDisposable
    {
        private Timer timer;
        private long frames;

        public VideoCaptureDevice(string deviceMoniker)
        {
            VideoCapabilities = new[]
            {
                new VideoCapabilities { FrameSize = new Size(1920, 1080), AverageFrameRate = 15 },
                new VideoCapabilities { FrameSize = new Size(1280, 720), AverageFrameRate = 15 },
                new VideoCapabilities { FrameSize = new Size(640, 480), AverageFrameRate = 30 }
            };
            VideoResolution = VideoCapabilities[2];
        }

        public event NewFrameEventHandler NewFrame;

        public VideoCapabilities[] VideoCapabilities { get; }

        public VideoCapabilities VideoResolution { get; set; }

        [Obsolete]
        public int DesiredFrameRate { get; set; }

        public bool IsRunning => timer != null;

        public void Start()
        {
            // Frames come from a pool timer, so a slow handler can overlap the next frame. Accord
            // delivers them one at a time from its own capture thread.
            if (timer == null)
                timer = new Timer(_ => Deliver(), null, 0, 1000 / VideoResolution.AverageFrameRate);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private void Deliver()
        {
            using (var frame = new Bitmap(VideoResolution.FrameSize.Width, VideoResolution.FrameSize.Height))
            {
                using (var graphics = Graphics.FromImage(frame))
                {
                    graphics.Clear(Color.DimGray);
                    graphics.DrawString(++frames + " " + DateTime.Now.ToString("HH:mm:ss.fff"), SystemFonts.DefaultFont, Brushes.White, 10, 10);
                }
                NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
            }
        }
    }
}
