// Stand-in for the video SDK's native player library (the C++ "openMediaSdk" player that
// LanleVia.PlayerSDK.Tormezo.TormezoSDKCplusplus wraps): its callback delegates, states, OSD settings and
// player functions. A plain player: it opens an mp4 (file path or http address), reads its duration from the
// file's 'mvhd' box, keeps state, position, volume, speed and bit rate, advances the position in time while
// playing, and raises the state, property, rate and progress callbacks from a thread of its own, as the native
// library does. It decodes nothing; on the window it is given it draws the player's state as text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace LanleVia.PlayerSDK.Tormezo.openMediaSdk
{
    public static class TormezoSDKCplusplusDefine
    {
        public delegate void OnPlayerStateHandler(IntPtr vid, int state, IntPtr data);

        public delegate void OnPlayerPropertyHandler(IntPtr vid, int property, int format, IntPtr value, IntPtr data);

        public delegate void OnPlayerRateChangeHandler(IntPtr vid, int inputRate, int realRate, IntPtr data);

        public delegate void OnPlayerProgressHandler(IntPtr vid, int millisecond, IntPtr data);

        public delegate void OnPlayerAudioDeviceHandler(IntPtr vid, int count, IntPtr data);

        public enum MediaState { Idle = 0, Opening = 1, Playing = 2, Paused = 3, Stopped = 4, Ended = 5, Error = 6 }

        /// <summary>Property codes of OnPlayerPropertyHandler; format 1 = int64 value.</summary>
        public const int PropertyDuration = 1, FormatInt64 = 1;

        /// <summary>Error codes of the player functions.</summary>
        public const int ErrorNone = 0, ErrorNotInited = -1, ErrorNoPlayer = -2, ErrorOpenFailed = -3;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct OSDConfigInfo
        {
            public string text;
            public int fontSize;
            public uint fontColor;
        }

        private static bool inited;
        private static readonly Dictionary<IntPtr, Player> players = new Dictionary<IntPtr, Player>();
        private static int lastHandle;

        public static int plv_sdk_init(string userId, string secretKey, string readToken)
        {
            inited = true;
            return ErrorNone;
        }

        public static IntPtr plv_player_create(IntPtr window)
        {
            if (!inited) return IntPtr.Zero;
            lock (players)
            {
                var handle = new IntPtr(Interlocked.Increment(ref lastHandle));
                players[handle] = new Player(handle, window);
                return handle;
            }
        }

        public static int plv_player_set_callbacks(IntPtr player, OnPlayerStateHandler state, OnPlayerPropertyHandler property, OnPlayerRateChangeHandler rate, OnPlayerProgressHandler progress, OnPlayerAudioDeviceHandler audioDevice, IntPtr data)
        {
            return Use(player, p => { p.State = state; p.Property = property; p.Rate = rate; p.Progress = progress; p.AudioDevice = audioDevice; p.Data = data; });
        }

        /// <summary>Opens the video at path (a file or an http address) from startMillisecond; the opened video starts playing.</summary>
        public static int plv_player_open(IntPtr player, string vid, string path, int bitRate, int startMillisecond)
        {
            return Use(player, p => p.Open(vid, path, bitRate, startMillisecond));
        }

        public static int plv_player_play(IntPtr player) { return Use(player, p => p.SetState(MediaState.Playing)); }

        public static int plv_player_pause(IntPtr player) { return Use(player, p => p.SetState(MediaState.Paused)); }

        public static int plv_player_seek(IntPtr player, long millisecond) { return Use(player, p => p.Seek(millisecond)); }

        public static int plv_player_set_volume(IntPtr player, int volume) { return Use(player, p => p.Volume = Math.Max(0, Math.Min(100, volume))); }

        public static int plv_player_set_speed(IntPtr player, double speed) { return Use(player, p => p.Speed = speed); }

        public static int plv_player_set_bitrate(IntPtr player, int bitRate) { return Use(player, p => p.ChangeRate(bitRate)); }

        public static int plv_player_set_osd(IntPtr player, OSDConfigInfo osd) { return Use(player, p => p.Osd = osd.text); }

        public static int plv_player_get_volume(IntPtr player) { Player p = Find(player); return p == null ? 0 : p.Volume; }

        public static double plv_player_get_speed(IntPtr player) { Player p = Find(player); return p == null ? 0 : p.Speed; }

        public static int plv_player_destroy(IntPtr player)
        {
            Player p = Find(player);
            if (p == null) return ErrorNoPlayer;
            lock (players) players.Remove(player);
            p.Close();
            return ErrorNone;
        }

        private static Player Find(IntPtr player)
        {
            lock (players) return players.TryGetValue(player, out Player p) ? p : null;
        }

        private static int Use(IntPtr player, Action<Player> action)
        {
            Player p = Find(player);
            if (p == null) return ErrorNoPlayer;
            lock (p) action(p);
            return ErrorNone;
        }

        /// <summary>The duration in milliseconds from the 'mvhd' box of an mp4 (0 when there is none).</summary>
        private static long ReadMp4Duration(byte[] data)
        {
            for (int i = 4; i + 32 <= data.Length; i++)
            {
                if (data[i] != 'm' || data[i + 1] != 'v' || data[i + 2] != 'h' || data[i + 3] != 'd') continue;
                int at = i + 4;
                bool v1 = data[at] == 1;
                long timescale = BigEndian(data, at + (v1 ? 20 : 12), 4);
                long duration = BigEndian(data, at + (v1 ? 24 : 16), v1 ? 8 : 4);
                return timescale == 0 ? 0 : duration * 1000 / timescale;
            }
            return 0;
        }

        private static long BigEndian(byte[] data, int at, int count)
        {
            long value = 0;
            for (int i = 0; i < count; i++) value = (value << 8) | data[at + i];
            return value;
        }

        private class Player
        {
            private readonly IntPtr handle;
            private readonly IntPtr window;
            private System.Threading.Timer clock;
            private DateTime lastTick;
            private string vid;
            public OnPlayerStateHandler State;
            public OnPlayerPropertyHandler Property;
            public OnPlayerRateChangeHandler Rate;
            public OnPlayerProgressHandler Progress;
            public OnPlayerAudioDeviceHandler AudioDevice;
            public IntPtr Data;
            public MediaState Current;
            public long Position, Duration;
            public int Volume = 100, BitRate;
            public double Speed = 1;
            public string Osd;

            public Player(IntPtr handle, IntPtr window)
            {
                this.handle = handle;
                this.window = window;
                Control surface = window == IntPtr.Zero ? null : Control.FromHandle(window);
                if (surface != null) surface.Paint += Draw;
            }

            public void Open(string vid, string path, int bitRate, int start)
            {
                this.vid = vid;
                BitRate = bitRate;
                Position = start;
                SetState(MediaState.Opening);
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    long duration;
                    try
                    {
                        duration = ReadMp4Duration(path.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? new WebClient().DownloadData(path) : File.ReadAllBytes(path));
                    }
                    catch (Exception)
                    {
                        duration = 0;
                    }
                    lock (this)
                    {
                        if (duration <= 0)
                        {
                            SetState(MediaState.Error);
                            return;
                        }
                        Duration = duration;
                        Raise(v => Property?.Invoke(v, PropertyDuration, FormatInt64, new IntPtr(duration), Data));
                        Raise(v => Rate?.Invoke(v, bitRate, bitRate, Data));
                        Raise(v => AudioDevice?.Invoke(v, 1, Data));
                        SetState(MediaState.Playing);
                        lastTick = DateTime.Now;
                        clock = new System.Threading.Timer(Tick, null, 200, 200);
                    }
                });
            }

            public void SetState(MediaState state)
            {
                if (state == MediaState.Playing && Current != MediaState.Playing) lastTick = DateTime.Now;
                Current = state;
                Raise(v => State?.Invoke(v, (int)state, Data));
                Redraw();
            }

            public void Seek(long millisecond)
            {
                Position = Math.Max(0, Math.Min(Duration, millisecond));
                if (Current == MediaState.Ended) SetState(MediaState.Paused);
                Raise(v => Progress?.Invoke(v, (int)Position, Data));
                Redraw();
            }

            public void ChangeRate(int bitRate)
            {
                BitRate = bitRate;
                Raise(v => Rate?.Invoke(v, bitRate, bitRate, Data));
            }

            private void Tick(object state)
            {
                lock (this)
                {
                    DateTime now = DateTime.Now;
                    if (Current == MediaState.Playing)
                    {
                        Position = Math.Min(Duration, Position + (long)((now - lastTick).TotalMilliseconds * Speed));
                        Raise(v => Progress?.Invoke(v, (int)Position, Data));
                        if (Position >= Duration) SetState(MediaState.Ended);
                        Redraw();
                    }
                    lastTick = now;
                }
            }

            public void Close()
            {
                clock?.Dispose();
                Current = MediaState.Stopped;
                Control surface = window == IntPtr.Zero ? null : Control.FromHandle(window);
                if (surface != null) surface.Paint -= Draw;
            }

            /// <summary>A callback as the library makes it: the vid string it passes is freed after the call.</summary>
            private void Raise(Action<IntPtr> callback)
            {
                IntPtr v = Marshal.StringToHGlobalAnsi(vid ?? "");
                try { callback(v); }
                finally { Marshal.FreeHGlobal(v); }
            }

            private void Redraw()
            {
                Control surface = window == IntPtr.Zero ? null : Control.FromHandle(window);
                if (surface != null && surface.IsHandleCreated) surface.BeginInvoke((Action)surface.Invalidate);
            }

            private void Draw(object sender, PaintEventArgs e)
            {
                Func<long, string> time = ms => TimeSpan.FromMilliseconds(ms).ToString(@"mm\:ss");
                string text = string.Format("{0}  {1} / {2}\n倍速 {3}  音量 {4}  码率 {5}\n{6}", Current, time(Position), time(Duration), Speed, Volume, BitRate, Osd);
                e.Graphics.Clear(Color.Black);
                using (var font = new Font(FontFamily.GenericSansSerif, 16))
                    e.Graphics.DrawString(text, font, Brushes.White, 20, 20);
                int width = ((Control)sender).Width - 40;
                e.Graphics.FillRectangle(Brushes.DimGray, 20, 110, width, 6);
                if (Duration > 0) e.Graphics.FillRectangle(Brushes.OrangeRed, 20, 110, (int)(width * Position / Duration), 6);
            }
        }
    }
}
