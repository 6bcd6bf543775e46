using System;
using System.Runtime.InteropServices;

namespace LanleVia.Tormezo
{
    /// <summary>
    /// 视频 SDK 原生库（TormezoCore.dll）的下载函数，本目录的 DownLoadVideo 调用。
    /// 程序所用的下载器是 MireMex.DownLoadVideo（只调用该库的 downloadkey），库的替身（stubs/TormezoCore）没有 pv_* 函数。
    /// </summary>
    public static class PlvPlayerSDK
    {
        private const string Dll = "TormezoCore.dll";

        public delegate void OnDownloadErrorHandler(IntPtr vid, Int32 code, IntPtr data);

        public delegate void OnDownloadProgressHandler(IntPtr vid, Int64 receivedBytes, Int64 totalBytes, IntPtr data);

        public delegate void OnDownloadResultHandler(IntPtr vid, Int32 rate, Int32 code, IntPtr data);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int pv_init_account_infomation(string userId, string secretKey, string readToken);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int64 pv_get_filesize(string videoId, int bitRate);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern IntPtr pv_get_video_json_data(string videoId);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pv_downloadsetprogresscallback(OnDownloadProgressHandler handler);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pv_downloadsetdownloadresultcallback(OnDownloadResultHandler handler);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pv_downloadsetcallback(OnDownloadErrorHandler handler);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern IntPtr pv_download(string newVid, string videoId, string directPath, int autoDownRate, int bitRate, int playType);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pv_getdownloadresultcode();

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr pv_getdownloadresultmessage();

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pv_pausedownload();

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pv_stopdownload();

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pv_deletedownload();
    }

    /// <summary>
    /// 视频清晰度
    /// </summary>
    public enum PlvBitRate
    {
        /// <summary>流畅</summary>
        BITRATE_STAGE = 1,
        /// <summary>高清</summary>
        BITRATE_HIGH = 2
    }

    /// <summary>
    /// 错误码
    /// </summary>
    public enum ErrorEnum
    {
        /// <summary>视频下载出错</summary>
        VIDEO_DOWNLOAD_ERROR = 1
    }
}
