/*
 * Wraps a native video download library and turns its callback-driven download into an awaitable
 * call. downloadVideo registers progress, result and error callbacks, starts the native download,
 * and then polls on a thread-pool thread for state that those callbacks write: downloadResult, the
 * downloader handle and the breakCount timeout counter. The three public stop methods only raise
 * isAbort, which the polling loop checks. When no progress arrives for a while at the high bitrate
 * and a lower-bitrate file exists, the loop restarts at the lower bitrate and raises
 * OnCurrentBitRate. Every outcome is returned as a tuple with 200 on success and 500 otherwise.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using LanleVia.Common;

namespace LanleVia.Tormezo
{
    public class DownLoadVideo
    {
        /// 当前传入的视频Id, 下载过程中不允许App修改ID
        public string currentVid;

        /// 视频清晰度(内部保存)
        private int _bitRate = 0;
        /// 停止下载
        private bool isAbort = false;
        /// 超时计数(下载进度回调时重置)
        private int breakCount;

        /// 下载结果
        private int downloadResult;
        /// 下载结果消息
        private string downloadResultMsg;
        /// 下载器句柄
        private IntPtr downloader;

        /// 日志
        private LogWrite appLog;

        /// 下载错误处理
        PlvPlayerSDK.OnDownloadErrorHandler downloadErrorHandler;
        /// 下载进度处理
        PlvPlayerSDK.OnDownloadProgressHandler downloadProgressHandler;
        /// 下载结果
        PlvPlayerSDK.OnDownloadResultHandler downloadResultHandler;

        // 下载回调传递
        /// 当前清晰度回调
        public delegate void OnCurrentBitRateHandler(int code);
        /// <summary>
        /// Raised only when the polling loop drops to BITRATE_STAGE.
        /// </summary>
        public event OnCurrentBitRateHandler OnCurrentBitRate;

        /// 下载进度
        public delegate void OnDownloadProgressHandler(long receivedBytes, long totalBytes);
        /// 下载进度
        public event OnDownloadProgressHandler OnDownloadProgress;

        // 下载错误传递回调
        public delegate void OnErrorHandler(ErrorEnum err_code);
        /// <summary>
        /// Always raised with VIDEO_DOWNLOAD_ERROR, whatever code the native error callback passes.
        /// </summary>
        public event OnErrorHandler OnError;

        /// <summary>
        /// 配置账户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="secretKey"></param>
        /// <param name="readToken"></param>
        public int initAccountInfo(string userId, string secretKey, string readToken)
        {
            return PlvPlayerSDK.pv_init_account_infomation(userId, secretKey, readToken);
        }

        /// <summary>
        /// 获取某清晰度的视频大小
        /// </summary>
        /// <returns></returns>
        public Int64 getFileSize(string videoId, int bitRate)
        {
            return PlvPlayerSDK.pv_get_filesize(videoId, bitRate);
        }

        /// <summary>
        /// 获取某视频的所有资料
        /// </summary>
        /// <param name="videoId"></param>
        /// <returns></returns>
        private string getVideoJsonData(string videoId, string url)
        {
            // A null pointer is mapped to the literal "fail"; otherwise the ANSI string is logged
            // together with url.
            IntPtr intPtr = PlvPlayerSDK.pv_get_video_json_data(videoId);

            // 返回为空 
            if (intPtr == IntPtr.Zero)
            {
                return "fail";
            }

            String str = Marshal.PtrToStringAnsi(intPtr);
            appLog.Write("[PlyVideo-Json] " + str + " " + url);
            return str;
        }

        /// <summary>
        /// 下载加入段落能力
        /// </summary>
        /// <returns></returns>
        public async Task<Tuple<int, string>> downloadVideo(string videoId, int bitRate, string directPath, bool autoDownRate = true)
        {
            // The native API takes an int flag, so true becomes 1 and false 0.
            int auto_down_rate = autoDownRate ? 1 : 0;
            int play_type = 3;

            string newVid = currentVid + "_" + bitRate;
            appLog.Write($"download:{newVid};{directPath};{auto_down_rate};{play_type}");

            // 进度
            downloadProgressHandler = sdkOnDownloadProgressHandler;
            // Each delegate is kept in a field before being passed to native code, so it stays
            // referenced while native code may still call it; a delegate held only by native code
            // can be garbage collected.
            PlvPlayerSDK.pv_downloadsetprogresscallback(downloadProgressHandler);
            // 结果
            downloadResultHandler = sdkOnDownloadResultHandler;
            PlvPlayerSDK.pv_downloadsetdownloadresultcallback(downloadResultHandler);
            // 错误
            downloadErrorHandler = sdkOnDownloadErrorHandler;
            PlvPlayerSDK.pv_downloadsetcallback(downloadErrorHandler);

            string data = getVideoJsonData(videoId, "");
            appLog.Write("downloadVideo bitRate" + bitRate);
            // 处理下载能力完成前,需要清空保存的下载结果
            downloadResult = -1;
            // Without this reset, an abort left over from an earlier call would end this download
            // on the first loop iteration.
            isAbort = false;

            ///播放器
            downloader = PlvPlayerSDK.pv_download(newVid,
                currentVid,
                directPath,
                auto_down_rate,
                bitRate,
                play_type);

            return await Task.Run(() =>
            {
                // Counts 1 ms sleeps since the last progress callback, so the timeout is at least
                // about 5 seconds without progress; Sleep(1) often takes longer, so the real wait is
                // usually longer.
                breakCount = 5000;
                // With bitRate 0 the loop is never entered, and the native result code alone
                // decides between success and "cancelled".
                while (downloadResult != 1 &&
                    downloadResult != 4 &&
                    downloadResult != 5 &&
                    downloader != IntPtr.Zero &&
                    bitRate != 0)
                {
                    // 中断
                    if (isAbort)
                    {
                        // If no result callback has fired yet, the message shows the placeholder
                        // -1.
                        return new Tuple<int, string>(500, "下载结果：程序主动取消Err:" + downloadResult + ", Msg:" + downloadResultMsg);
                    }

                    // 延时1ms
                    System.Threading.Thread.Sleep(1);
                    // 计时
                    breakCount--;
                    // Reached after about 5000 iterations with no progress callback.
                    if (breakCount < 0)
                    {
                        // 需要暂停
                        pauseDownload();

                        // 检查是否支持更低清晰度
                        if (bitRate == PlvBitRate.BITRATE_HIGH.GetHashCode() &&
                            getFileSize(newVid, PlvBitRate.BITRATE_STAGE.GetHashCode()) > 0)
                        {
                            isAbort = false;
                            // 需要重置计时
                            breakCount = 6000;
                            appLog.Write("当前下载清晰度降级为：" + (PlvBitRate.BITRATE_STAGE.GetHashCode()));
                            // 重新下载低清晰度
                            newVid = currentVid + "_" + PlvBitRate.BITRATE_STAGE.GetHashCode();
                            bitRate = PlvBitRate.BITRATE_STAGE.GetHashCode();
                            OnCurrentBitRate?.Invoke(PlvBitRate.BITRATE_STAGE.GetHashCode());

                            // 重新设置结果
                            downloadResult = -1;
                            downloader = PlvPlayerSDK.pv_download(newVid,
                                currentVid,
                                directPath,
                                auto_down_rate,
                                PlvBitRate.BITRATE_STAGE.GetHashCode(),
                                play_type);
                            // bitRate is now BITRATE_STAGE, so a second timeout cannot downgrade
                            // again and returns one of the failure tuples below.
                            continue;
                        }
                        // 标清下载数据错误
                        else if (getFileSize(newVid, PlvBitRate.BITRATE_STAGE.GetHashCode()) == 0)
                        {
                            return new Tuple<int, string>(500, "下载未完成，错误码：5101，保存目录：" + directPath + "message:" + downloadResultMsg);
                        }
                        else
                        {
                            return new Tuple<int, string>(500, "下载失败：超时");
                        }
                    }
                }
                /// 获取下载结果
                int code = PlvPlayerSDK.pv_getdownloadresultcode();
                string message = Marshal.PtrToStringAnsi(PlvPlayerSDK.pv_getdownloadresultmessage());

                appLog.Write($"downloadurl1 result:{videoId};downloadResult:{downloadResult};code:{code}");
                // Success is accepted from either source: stored callback result 1 or 4, or native
                // result code 1 or 2. A stored result of 5 alone does not count.
                if (downloadResult == 1 || downloadResult == 4 || code == 1 || code == 2)
                {
                    appLog.Write($"[DownLoadVideo:downloadVideo] 下载成功：{message} [{videoId}]");
                    return new Tuple<int, string>(200, message);
                }
                else if (downloader == IntPtr.Zero || bitRate == 0)
                {
                    return new Tuple<int, string>(500, "下载结果：程序主动取消");
                }
                else
                {
                    return new Tuple<int, string>(500, "下载未完成");
                }
            });
        }

        /// <summary>
        /// 取消下载
        /// </summary>
        public void Close()
        {
            // Makes no native call; the running download ends only when the polling loop next
            // checks the flag.
            isAbort = true;
        }

        /// <summary>
        /// 下载暂停
        /// </summary>
        public int pauseDownload()
        {
            isAbort = true;
            // Returns the native status and also makes a running downloadVideo return its
            // cancelled tuple.
            return PlvPlayerSDK.pv_pausedownload();
        }

        /// <summary>
        /// 下载停止
        /// </summary>
        public int stopDownload()
        {
            isAbort = true;
            return PlvPlayerSDK.pv_stopdownload();
        }

        /// <summary>
        /// 下载删除
        /// </summary>
        public int deleteDownload()
        {
            // Unlike the other stop methods, this leaves isAbort unchanged.
            return PlvPlayerSDK.pv_deletedownload();
        }

        // 自身回调下载错误
        private void sdkOnDownloadErrorHandler(IntPtr vid, Int32 code, IntPtr data)
        {
            string new_vid = Marshal.PtrToStringAnsi(vid);
            string err_msg = Marshal.PtrToStringAnsi(data);
            appLog.Write("下载结果: " + new_vid + "  code:" + code + "  msg:" + err_msg);

            // Clearing the handle is what tells the polling loop to stop.
            downloader = IntPtr.Zero;
            OnError?.Invoke(ErrorEnum.VIDEO_DOWNLOAD_ERROR);
        }

        // 自身回调下载进度
        private void sdkOnDownloadProgressHandler(IntPtr vid, Int64 receivedBytes, Int64 totalBytes, IntPtr data)
        {
            // Resets the timeout, so any sign of progress keeps the download alive.
            breakCount = 5000;
            OnDownloadProgress?.Invoke(receivedBytes, totalBytes);
        }

        // 自身回调下载结果
        private void sdkOnDownloadResultHandler(IntPtr vid, Int32 rate, Int32 code, IntPtr data)
        {
            appLog.Write("download result: " + " code:" + code);
            int inputBitRate = _bitRate;

            // 录播返回的是实际清晰度. 直播返回的是服务器返回的清晰度, 码率是断掉链的清晰度
            int realBitRate = rate;

            // Written from the native callback thread and read by the polling loop.
            downloadResult = code;
            downloadResultMsg = Marshal.PtrToStringAnsi(data);
            appLog.Write("下载结果: " + currentVid + ", realBitRate:" + realBitRate + ", code:" + code);

            // 下载完成(第4种情况,下载到一半，视频被删除了)
            if (code == 4 || code == 5 || code == 1)
            {
                // Calls the native stop directly rather than stopDownload, so isAbort stays false
                // and the loop leaves through its normal result path.
                PlvPlayerSDK.pv_stopdownload();
            }
        }
    }
}
