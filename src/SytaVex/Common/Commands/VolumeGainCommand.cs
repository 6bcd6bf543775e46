/*
 * A media command that turns a requested gain into an audio filter on the engine's media options.
 * The constructor stores and logs the value, and ExecuteInternal writes the filter string, logs
 * any exception through the engine and returns a completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SytaVex.Common.Commands
{
    sealed internal class VolumeGainCommand : MediaCommand
    {
        public VolumeGainCommand(MediaCommandManager manager, double volume) : base(manager, MediaCommandType.VolumeGain)
        {
            Volume = volume;
            Manager.mylog.Debug("Set Volume Gain Value:" + volume);
        }

        public double Volume { get; set; }

        internal override Task ExecuteInternal()
        {
            MediaEngine mediaEngine = Manager.MediaCore;
            try
            {
                // The cast truncates toward zero, so 3.7 gives "volume=3dB", and any value
                // strictly between -1 and 1 becomes 0 and clears the filter.
                int volumeDb =(int)Volume;
                if (volumeDb == 0)
                {
                    mediaEngine.Container.MediaOptions.AudioFilter = "";
                }
                else
                {

                    mediaEngine.Container.MediaOptions.AudioFilter = string.Format("volume={0}dB", volumeDb);
                }
            }
            catch (Exception ex)
            {
                mediaEngine.Log(SytaVex.Common.Shared.MediaLogMessageType.Error, string.Format("Volume Gain E: {0} - {1}. Stack Trace:\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace));
            }
            return Task.FromResult(0);
        }
    }
}
