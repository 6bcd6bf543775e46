/*
 * Downloads one video at a chosen rate into a per-video folder under a base directory: unencrypted
 * videos come as one resumed MP4, encrypted ones as an m3u8 playlist, a key written by a native
 * call, and a zip of TS segments that is extracted. Video details come from up to three JSON hosts
 * built from app settings. A host is retried in turn when its fetch fails or a later step ends
 * with a code of -6 or lower. An instance runs one download at a time, marked by currentVid and
 * httpRequest, while pauseDownload and deleteVideo, called from another thread as downloadVideo
 * blocks, set flags that the download checks between steps and chunks. Results are integer codes,
 * 0 for success, 1 for pause, 2 for delete and negatives for failures, and errors are raised
 * through OnError and posted with a SHA-1 signature to a log URL.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using SytaVex;

namespace MireMex
{
    public class DownLoadVideo
    {
        /// <summary>
        /// Raised when the rate actually used is lower than the one asked for. For example, a
        /// request for rate 3 on a video with df_num 2 reports 3 and 2.
        /// </summary>
        public delegate void OnCurrentBitRateHandler(string videoId, int inputBitRate, int realBitRate);
        public event OnCurrentBitRateHandler OnCurrentBitRate;

        /// <summary>
        /// Raised by every deletion attempt, whether it comes from deleteVideo or from the download
        /// thread. status is false only when deletion throws, and msg carries a fixed text for each
        /// case.
        /// </summary>
        public delegate void OnDeleteInfoHandler(bool status, string videoId, int bitRate, string msg);
        public event OnDeleteInfoHandler OnDeleteInfo;

        /// <summary>
        /// Raised about once a second during the MP4 and zip downloads. receivedBytes counts
        /// resumed bytes already on disk, and totalBytes is the expected full size; pauseDownload
        /// raises it with 0 and 0.
        /// </summary>
        public delegate void OnDownloadProgressHandler(string videoId, long receivedBytes, long totalBytes, DownLoadVideo obj);
        public event OnDownloadProgressHandler OnDownloadProgress;

        /// <summary>
        /// Raised from uploadLog, with the same code and message that are then posted to the log
        /// URL.
        /// </summary>
        public delegate void onErrorHandler(string videoId, long errCode, string errMsg, DownLoadVideo obj);
        public event onErrorHandler OnError;

        /// <summary>
        /// These are static, so every instance shares them, and only initAccountInfo sets them. The
        /// native key call and the log signature read all three, and user_id also fills the log URL
        /// template.
        /// </summary>
        private static string user_id = "";
        private static string secret_key = "";
        private static string read_token = "";

        /// <summary>
        /// Index 0 to 2 matches the host tried on each pass of the retry loops. Each entry is an
        /// app-setting template with the video id in place of {0}.
        /// </summary>
        private string[] jsonUrls = new string[3];

        /// <summary>
        /// Because mylog is static, a setLogPath call on any instance changes the logger used by
        /// all of them, including the static checkFileComplete.
        /// </summary>
        public static LogWrite mylog = new LogWrite();
        /// <summary>
        /// Set to the video id for the length of a download and cleared on every exit.
        /// downloadVideo refuses to start while it is non-empty, and pauseDownload raises its stop
        /// event only then.
        /// </summary>
        private string currentVid = "";

        /// <summary>
        /// Set by pauseDownload, reset at the start of each downloadVideo, and read between steps
        /// and inside the read loops.
        /// </summary>
        private bool isAbort;
        /// <summary>
        /// Set by deleteVideo and reset only at the next downloadVideo start. Once set, every later
        /// flag check in the running download ends it with code 2.
        /// </summary>
        private bool isDelete;
        /// <summary>
        /// Written by deleteVideoLater and read by deleteVideo right after its own call, to choose
        /// between 0 and -1.
        /// </summary>
        private bool isDeleteSuc;
        /// <summary>
        /// The live MP4 or zip request, kept so that deleteVideo and doResult can abort it.
        /// downloadVideo also treats a non-null value as a busy instance.
        /// </summary>
        private HttpWebRequest httpRequest;

        /// <summary>
        /// Returns 0 on success. The caller also checks that the key file exists in directPath.
        /// </summary>
        [DllImport("TormezoCore.dll", EntryPoint = "downloadkey", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int downloadkey(int nBitrate, string pVideoPoolID, string pTormezoReadToken, string pTormezoPrikey,
            string pTormezoUserId, string pDirect);

        /// <summary>
        /// Returns whatever the shared logger's SetPath returns; nothing here checks the path.
        /// </summary>
        public bool setLogPath(string path)
        {
            return mylog.SetPath(path);
        }

        /// <summary>
        /// All three values must be non-empty, otherwise -1 is returned and the previous values
        /// stay. They are static and shared by every instance.
        /// </summary>
        public int initAccountInfo(string userId, string secretKey, string readToken)
        {
            mylog.Debug("initAccountInfo");
            int ret = 0;
            // Equals is called on each argument, so a null argument throws NullReferenceException
            // instead of returning -1.
            if (!userId.Equals("") && !secretKey.Equals("") && !readToken.Equals(""))
            {
                user_id = userId;
                secret_key = secretKey;
                read_token = readToken;
            }
            else
            {
                ret = -1;
            }
            return ret;
        }
        
        #region getFileSize

        /// <summary>
        /// Returns -1 for a rate outside 1 to 3, for a rate above df_num, or when all three hosts
        /// fail. Encrypted videos use tsfilesize. MP4 entries of 0 fall back to source_filesize.
        /// </summary>
        public long getFileSize(string videoId, int bitRate)
        {
            // -1 means failure throughout, and stays the result when no host returns usable JSON.
            long fileSize = -1;
            if (!(bitRate.Equals(1) || bitRate.Equals(2) || bitRate.Equals(3)))
            {
                return fileSize;
            }

            // One attempt per videojson host, at indexes 0, 1 and 2.
            const int times = 3;
            for (int i = 0; i < times; i++)
            {
                try
                {
                    // getVideoJson rebuilds jsonUrls from the id on every call, so this method
                    // works without a download having run first.
                    string videoJson = getVideoJson(videoId, i);
                    if (videoJson.Equals(""))
                    {
                        mylog.Error(videoId + ":videojson get Fail");
                    }
                    else if (videoJson.Equals("NETERROR"))
                    {
                        mylog.Error(videoId + ":videojson get Fail");
                    }
                    else
                    {
                        mylog.Debug(videoId + ":get videojson success videojson.");
                        var videoDetail = (JObject)JsonConvert.DeserializeObject(videoJson);
                        int dfNum = videoDetail.Value<int>("df_num");
                        if (bitRate > dfNum)
                        {
                            mylog.Error(videoId + ":no this rate:" + bitRate);
                            fileSize = -1;
                        }
                        else
                        {
                            // seed is compared as text, so "1" selects the encrypted sizes. Any
                            // other value reads the MP4 sizes.
                            string seed = videoDetail["seed"].ToString();
                            if (seed.Equals("1"))
                            {
                                //是加密视频用tsfilesize
                                fileSize = Convert.ToInt64(videoDetail["tsfilesize"][bitRate - 1].ToString());
                            }
                            else
                            {
                                long fz = Convert.ToInt64(videoDetail["filesize"][bitRate - 1].ToString());
                                if (fz == 0)
                                {
                                    //如果m3u8视频用源视频大小
                                    fileSize = Convert.ToInt64(videoDetail["source_filesize"].ToString());
                                }
                                else
                                {
                                    fileSize = fz;
                                }
                            }
                        }
                        // The loop ends after any parsed reply, including one that rejects the
                        // rate. Only fetch or parse failures try the next host.
                        break;
                    }
                }
                catch (Exception e)
                {
                    // An exception can only come before fileSize is assigned in this pass, so
                    // fileSize stays -1 and the next host is tried.
                    mylog.Error(videoId + ":getFileSize Fail, ex:" + e.Message);
                }
            }

            return fileSize;
        }

        #endregion

        #region check video file is complete

        /// <summary>
        /// Reads only the disk, using the same folder and naming scheme as downloadVideo.
        /// videoFilePath must end with a separator, because paths are joined by plain
        /// concatenation.
        /// </summary>
        public static bool checkFileComplete(string videoId, int bitRate, string videoFilePath)
        {
            bool flag = false;
            StreamReader srM = null;
            try
            {
                // The last two characters of the id are dropped to build file names. A
                // 34-character id gives a 32-character prefix such as "<prefix>_2.mp4".
                string vid = videoId.Substring(0, videoId.Length - 2);
                // This is the full id, not the shortened one, so the folder matches the one
                // downloadVideo creates.
                string dPath = videoFilePath + "video/" + videoId + "/";
                string mp4Path = dPath + vid + "_" + bitRate + ".mp4";
                // A finished MP4 at this rate is enough on its own; no m3u8 or key is checked.
                if (File.Exists(mp4Path))
                {
                    return true;
                }
                string m3u8Path = dPath + vid + "_" + bitRate + ".m3u8";
                if (File.Exists(m3u8Path))
                {
                    // srM is closed after the try and catch, so the reader is released whether or
                    // not the count succeeds.
                    srM = new StreamReader(m3u8Path, Encoding.Default);
                    string m3u8Content = srM.ReadToEnd();
                    // For example, a playlist with 10 EXTINF lines needs exactly 10 matching .ts
                    // files next to the key.
                    var reg = new Regex("EXTINF");
                    // Each EXTINF tag marks one segment. The download counts as complete only when
                    // the key file exists and the number of matching .ts files equals this count,
                    // which must also be above zero.
                    int tsCount = reg.Matches(m3u8Content).Count;
                    int tsFileCount = 0;
                    // The prefix and rate, as in "<prefix>_2". Segment, key and playlist names all
                    // start with it.
                    string dfile = vid + "_" + bitRate;
                    string keyPath = dPath + dfile + ".key";
                    if (!File.Exists(keyPath))
                    {
                        mylog.Error(videoId + ":check file complete,the key file not exist");
                    }
                    else
                    {
                        var folder = new DirectoryInfo(dPath);
                        FileInfo[] files = folder.GetFiles();
                        foreach (FileInfo file in files)
                        {
                            // A name only has to contain the prefix and ".ts"; the segment numbers
                            // in the names are not checked.
                            if (file.Name.Contains(dfile) && file.Name.Contains(".ts"))
                            {
                                tsFileCount++;
                            }
                        }

                        mylog.Debug(videoId + ":check file complete,the tsCount:" + tsCount + ",the file count:" +
                                    tsFileCount);
                        if (tsFileCount.Equals(tsCount) && tsCount > 0)
                        {
                            flag = true;
                        }
                    }
                }
                else
                {
                    mylog.Debug(videoId + ":check file complete,the m3u8 file not exist");
                }

            }
            catch (Exception e)
            {
                // Errors are logged at debug level and give false, as an incomplete download does.
                mylog.Debug(videoId + ":check file complete error:" + e.Message);
            }

            if (srM != null)
            {
                srM.Close();
            }

            return flag;
        }

        #endregion

        #region downloadVideo

        /// <summary>
        /// Download specified video
        /// </summary>
        /// <param name="autoDownRate">autoDownRate:default value is true,if set to false,will return -5</param>
        /// <returns></returns>
        public int downloadVideo(string videoId, int bitRate, string directPath, bool autoDownRate = true)
        {
            // Each instance runs only one download at a time. A second call while one is active
            // returns -12.
            if (currentVid.Length > 0)
            {
                mylog.Debug(videoId + ":already download, currentVid:" + currentVid);
                return -12;
            }

            // A request left over from an unfinished run also blocks a new start, even if
            // currentVid is empty.
            if (httpRequest != null)
            {
                mylog.Debug(videoId + ":already download, currentVid:" + currentVid);
                return -12;
            }

            mylog.Debug(videoId + ":start downloadVideo bitRate:" + bitRate + ":directPath:" + directPath);
            // currentVid marks the instance as busy. Every exit path clears it, either through
            // doResult or at the end.
            currentVid = videoId;
            // dPath keeps the caller's base directory, which deleteVideoLater expects. directPath
            // is later narrowed to the per-video folder.
            string dPath = directPath;
            string tsPath = "";
            string resName = "";
            string dfile = "";
            string saveName = "";
            // The flags are cleared here, so a pause or delete sent before this point has no
            // effect on this run.
            isAbort = false;
            isDelete = false;
            int ret = 0;
            string vid = videoId;
            // A rate outside 1 to 3 fails before any directory is created.
            bool rightRate = bitRate.Equals(1) || bitRate.Equals(2) || bitRate.Equals(3);
            try
            {
                int len = vid.Length;
                // The id must be exactly 34 characters and the rate must be 1 to 3. Otherwise the
                // method returns -1 without touching the network.
                if (len.Equals(34) & rightRate)
                {
                    // From here directPath is the per-video folder with a trailing slash. The
                    // playlist, key, zip and extracted segments all go into it.
                    directPath = directPath + "video/" + vid + "/";
                    if (!Directory.Exists(directPath))
                        Directory.CreateDirectory(directPath);
                    // The id less its last two characters. Every file name for this video starts
                    // with it.
                    resName = vid.Substring(0, vid.Length - 2);
                    initJsonUrl(vid);

                    const int times = 3;
                    for (int i = 0; i < times; i++)
                    {
                        // The fetch can block for up to its 10-second timeout. Pause and delete
                        // are looked at only after it returns.
                        string videoJson = getVideoJson(vid, i);
                        if (isAbort)
                        {
                            return doResult(videoId, 1, "user abort");
                        }
                        else if (isDelete)
                        {
                            ret = doResult(videoId, 2, "user delete");
                            // Deletion uses the base directory passed by the caller, not the
                            // per-video folder built below.
                            deleteVideoLater(videoId, bitRate, dPath);
                            return ret;
                        }
                        else if (videoJson.Equals(""))
                        {
                            ret = -4;
                            mylog.Error(videoId + ":get videojson error:ret = -4");
                            continue;
                        }
                        else if (videoJson.Equals("NETERROR"))
                        {
                            ret = -4;
                            mylog.Error(videoId + ":get videojson error:ret = -4");
                            continue;
                        }
                        else
                        {
                            mylog.Debug(videoId + ":get videojson success videojson");
                            try
                            {
                                var videoDetail = (JObject)JsonConvert.DeserializeObject(videoJson);
                                bool outflow = videoDetail.Value<bool>("outflow");
                                bool timeoutflow = videoDetail.Value<bool>("timeoutflow");
                                // -2 and -3 are above -6, so they end the host loop at once
                                // instead of trying another host.
                                if (outflow)
                                {
                                    mylog.Error(videoId + ":outflow");
                                    ret = -2;
                                }
                                else if (timeoutflow)
                                {
                                    mylog.Error(videoId + ":timeoutflow");
                                    ret = -3;
                                }
                                else
                                {
                                    int dfNum = videoDetail.Value<int>("df_num");
                                    int inputBitRate = bitRate;
                                    if (bitRate > dfNum)
                                    {
                                        // When the requested rate is above the number of available
                                        // rates, the call fails with -5 if auto-downgrade is off.
                                        // Otherwise it raises OnCurrentBitRate and drops to the
                                        // highest available rate.
                                        if (!autoDownRate)
                                        {
                                            return doResult(videoId, -5, "no this rate");
                                        }
                                        OnCurrentBitRate?.Invoke(videoId, inputBitRate, dfNum);
                                        bitRate = dfNum;
                                    }
                                    string seed = videoDetail["seed"].ToString();
                                    if (seed.Equals("0"))
                                    {
                                        mylog.Debug(videoId + ":non encryption video");
                                        // The mp4 array has one URL per rate, and the index comes
                                        // from the possibly lowered bitRate.
                                        string downloadUrl = videoDetail["mp4"][bitRate - 1].ToString();
                                        string postfix = "";
                                        // The postfix runs from the last dot to the end, so
                                        // ".../name.m3u8" gives ".m3u8", and a URL with no dot
                                        // gives an empty string.
                                        int ex = downloadUrl.LastIndexOf('.');
                                        if (ex >= 0)
                                        {
                                            postfix = downloadUrl.Substring(ex);
                                        }
                                        if (postfix == ".m3u8")
                                        {
                                            // A non-encrypted video whose URL ends in .m3u8 is
                                            // refused with -11; only MP4 is handled on this path.
                                            return doResult(videoId, -11, "non encryption video m3u8");
                                        }
                                        // For example "<base>video/<id>/<prefix>_1.mp4", which is
                                        // the name checkFileComplete looks for.
                                        saveName = directPath + resName + "_" + bitRate + ".mp4";

                                        // The MP4 download is tried up to three times, and each
                                        // try resumes from what is already on disk.
                                        const int downMp4Time = 3; //mp4下载次数小于等于0不能下载
                                        for (int cycle = downMp4Time; cycle > 0; cycle--)
                                        {
                                            // Pause (1) and delete (2) are not negative, so they
                                            // stop the retries; the flag handling at the end then
                                            // returns them. Three -7 results go on to the next
                                            // host, so up to nine MP4 attempts can be made in all.
                                            ret = downloadMp4(downloadUrl, saveName, vid, bitRate, dPath);
                                            if (ret >= 0)
                                            {
                                                break;
                                            }
                                            mylog.Error(videoId + ":download mp4 file error:ret = " + ret);
                                        }
                                    }
                                    else if (seed.Equals("1"))
                                    {
                                        //encryption video
                                        string nfileSize = videoDetail["tsfilesize"][bitRate - 1].ToString();
                                        // A zero encrypted size at the chosen rate falls back to
                                        // rate 1, but only when rate 1's size is nonzero and
                                        // auto-downgrade is on. Otherwise the call fails with -5.
                                        if (nfileSize.Equals("0"))
                                        {
                                            if (autoDownRate)
                                            {
                                                string tmp = videoDetail["tsfilesize"][0].ToString();
                                                if (tmp.Equals("0"))
                                                {
                                                    return doResult(videoId, -5, "tsfileSize is 0");
                                                }
                                                // inputBitRate is still the rate first asked for. A
                                                // request for 3 with df_num 2 and a zero size at
                                                // rate 2 raises two events, (3, 2) and then (3, 1).
                                                OnCurrentBitRate?.Invoke(vid, inputBitRate, 1);
                                                mylog.Debug(videoId + ":bitRate change to 1");
                                                bitRate = 1;
                                            }
                                            else
                                            {
                                                return doResult(videoId, -5, "tsfileSize is 0");
                                            }
                                        }
                                        mylog.Debug(videoId + ":encryption video");
                                        // packageUrl, hls and tsfilesize are indexed by the same
                                        // rate, so a fallback to rate 1 switches all three
                                        // together.
                                        string strPkg = videoDetail["packageUrl"][bitRate - 1].ToString();
                                        //set zip file path
                                        dfile = directPath + "package_" + resName + "_" + bitRate + ".zip";
                                        tsPath = directPath + resName + "_" + bitRate + "_0.ts";
                                        string url =videoDetail["hls"][bitRate - 1].ToString();
                                        string m3u8file = directPath + resName + "_" + bitRate + ".m3u8";
                                        // The prefix and rate identify the playlist lines to
                                        // rewrite, and with ".key" appended it names the local key
                                        // file.
                                        string strKey = resName + "_" + bitRate;
                                        const int downM3u8Time = 3;
                                        // Pause is checked after every try, but delete only after
                                        // all three tries.
                                        for (int cycle = downM3u8Time; cycle > 0; cycle--)
                                        {
                                            ret = downloadM3u8(videoId, url, m3u8file, strKey, directPath);
                                            if (isAbort)
                                            {
                                                return doResult(videoId, 1, "pause after download m3u8");
                                            }
                                            if (ret == 0)
                                            {
                                                break;
                                            }
                                        }

                                        if (isDelete)
                                        {
                                            ret = doResult(videoId, 2, "delete after download m3u8");
                                            deleteVideoLater(videoId, bitRate, dPath);
                                            return ret;
                                        }

                                        if (ret != 0 || !File.Exists(m3u8file))
                                        {
                                            ret = -8;
                                            // A missing or failed m3u8 moves on to the next
                                            // videojson host with ret -8, skipping the key and
                                            // package steps.
                                            continue;
                                        }

                                        mylog.Debug(videoId + ":m3u8 download success");
                                        // This is the same path downloadM3u8 wrote into the
                                        // playlist's key URI, so the rewritten playlist points at
                                        // the file the native call should create.
                                        string keyfile = directPath + resName + "_" + bitRate + ".key";
                                        const int downKeyTime = 3;
                                        for (int cycle = downKeyTime; cycle > 0; cycle--)
                                        {
                                            try
                                            {
                                                mylog.Debug(videoId + ":start download key");
                                                // The native call gets the shortened prefix, not the
                                                // full id, together with the per-video folder and
                                                // the three static account values set by
                                                // initAccountInfo.
                                                ret = downloadkey(bitRate, resName, read_token, secret_key, user_id, directPath);
                                                if (isAbort)
                                                {
                                                    return doResult(videoId, 1, "pause after download key");
                                                }
                                            }
                                            catch (Exception e1)
                                            {
                                                // An exception from the native call, such as a
                                                // missing DLL, counts as a failed try with -6.
                                                ret = -6;
                                                mylog.Error(videoId + ":key download fail ex:" + e1.Message);
                                            }
                                            if (ret == 0)
                                            {
                                                break;
                                            }
                                            mylog.Error(videoId + ":key download fail");
                                        }
                                        if (isDelete)
                                        {
                                            ret = doResult(videoId, 2, "delete after download key");
                                            deleteVideoLater(videoId, bitRate, dPath);
                                            return ret;
                                        }

                                        // The native call returning 0 is not enough; the key file
                                        // must also be on disk.
                                        if (ret == 0 && File.Exists(keyfile))
                                        {
                                            mylog.Debug(videoId + ":key download success ");
                                            // Each try resumes the zip from its current length.
                                            // Three failures leave ret at -10, -11 or -8, all at
                                            // or below -6, so the next host is tried.
                                            for (int cycle = 0; cycle < 3; cycle++)
                                            {
                                                ret = downloadTS(strPkg, dfile, vid, bitRate, directPath, dPath, tsPath);
                                                if (isAbort)
                                                {
                                                    return doResult(videoId, 1, "pause after download ts");
                                                }
                                                if (ret == 0)
                                                {
                                                    mylog.Debug(videoId + ":ts package download success");
                                                    try
                                                    {
                                                        // The zip is removed once extracted. If removal
                                                        // throws, ret becomes -8 and the package step runs
                                                        // again.
                                                        if (File.Exists(dfile))
                                                        {
                                                            File.Delete(dfile);
                                                            mylog.Debug(dfile + ":package delete success");
                                                        }
                                                        break;
                                                    }
                                                    catch
                                                    {
                                                        ret = -8;
                                                        mylog.Debug(dfile + ":package delete fail");
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A nonzero native result and a key file missing from
                                            // disk both end up here.
                                            ret = -6;
                                        }

                                        if (isDelete)
                                        {
                                            ret = doResult(videoId, 2, "delete after download ts");
                                            deleteVideoLater(videoId, bitRate, dPath);
                                            return ret;
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {

                                // An exception raised while a pause is pending is reported as
                                // pause (1), not as an error. A pending delete overrides both with
                                // 2 and removes the files.
                                if (!isAbort)
                                {
                                    ret = -4;
                                    mylog.Error(videoId + ":exception error ex:" + e.Message);
                                }
                                else
                                {
                                    ret = 1;
                                    mylog.Debug(videoId + ":pause ex:" + e.Message);
                                }

                                if (isDelete)//直接下载的或者暂停的可删除
                                {
                                    ret = 2;
                                    deleteVideoLater(videoId, bitRate, dPath);
                                }

                                // Unlike doResult, this path only drops the reference to the live
                                // request; it does not abort it.
                                httpRequest = null;
                                currentVid = "";
                                return ret;
                            }
                        }

                        // Codes above -6 end the retry loop: success, pause or delete, bad rate
                        // (-5) and quota flags (-2, -3). Codes -6 and below, like videojson
                        // failures (-4) above, retry with the next videojson host. For example, a
                        // key failure (-6) on host 0 retries from host 1.
                        if (ret > -6)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    ret = -1;
                    mylog.Error(videoId + ":params input error:ret = -1");
                }

            }
            catch (Exception e)
            {
                // Reached for errors outside the per-host try, such as a failure to create the
                // folder. It is handled the same way as the inner catch.
                if (!isAbort)
                {
                    ret = -4;
                    mylog.Error(videoId + ":exception error: ret = -4:ex:" + e.Message);
                }
                else
                {
                    ret = 1;
                    mylog.Debug(videoId + ":pause ex:" + e.Message);
                }

                if (isDelete)
                {
                    ret = 2;
                    deleteVideoLater(videoId, bitRate, dPath);
                }

                httpRequest = null;
                currentVid = "";
                return ret;
            }

            // A delete that arrived after the last flag check is still carried out here, and the
            // files are removed.
            if (isDelete)
            {
                ret = 2;
                deleteVideoLater(videoId, bitRate, dPath);
            }

            httpRequest = null;
            currentVid = "";
            return ret;
        }

        /// <summary>
        /// Only sets the flag; the running download notices it at its next check and then frees the
        /// instance (currentVid). A 0/0 progress event tells listeners the download stopped.
        /// </summary>
        public void pauseDownload()
        {
            isAbort = true;
            // With no download running, the flag is set but no event is raised. The flag is then
            // cleared when the next download starts.
            if (currentVid.Length != 0)
            {
                OnDownloadProgress?.Invoke(currentVid, 0, 0, this);
            }
        }
        #endregion

        /// <summary>
        /// Aborting the request makes a blocked response read throw, so the download thread reaches
        /// its delete handling. Returns -1 when the files could not be removed, including when the
        /// folder does not exist.
        /// </summary>
        public int deleteVideo(string videoId, int bitRate, string directPath)
        {
            int ret = 0;
            try
            {
                mylog.Debug(videoId + ":delete video,rate:" + bitRate);
                // The flag stays set until the next downloadVideo call. A running download that
                // checks it at any later step returns 2 and removes the files itself.
                isDelete = true;
                if (httpRequest != null)
                {
                    httpRequest.Abort();
                }

                // Files are removed at once on the caller's thread. The download thread may remove
                // the same files again when it sees the flag.
                deleteVideoLater(videoId, bitRate, directPath);

            }
            catch (Exception e)
            {
                mylog.Debug(videoId + ":delete downloading error ex:" + e.Message);
            }
            // isDeleteSuc comes from the deleteVideoLater call just above, which sets it to false
            // before doing any work.
            if (!isDeleteSuc)
            {
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Removes only files whose names contain this id's prefix and rate, so other rates of the
        /// same video stay. The key is deleted last. The folder is removed only when no other files
        /// and no subfolders remain.
        /// </summary>
        private void deleteVideoLater(string videoId, int bitRate, string dpath)
        {
            try
            {
                // The flag is cleared first, so a true left by an earlier call cannot be read
                // after a failure.
                isDeleteSuc = false;
                // dpath is the base directory and must end with a separator. For example
                // "<base>video/<id>/".
                string dir = dpath + "video/" + videoId + "/";
                if (Directory.Exists(dir))
                {
                    int count = 0;
                    // For example "<prefix>_2". This matches the playlist, the MP4, the key, the
                    // zip and the .ts segments of that rate.
                    string tsPre = videoId.Substring(0, videoId.Length - 2) + "_" + bitRate;
                    var folder = new DirectoryInfo(dir);
                    FileInfo[] files = folder.GetFiles();
                    string keyfilepath = "";
                    foreach (FileInfo file in files)
                    {
                        // count starts as the number of files in the folder and drops for each one
                        // deleted. Zero means nothing else is left.
                        count++;
                        if (file.Name.Contains(tsPre))
                        {
                            // If a deletion throws inside this loop, the catch skips the key step,
                            // so the key stays on disk.
                            if (file.Name.Contains(".key"))
                            {
                                keyfilepath = dir + file.Name;
                            }
                            else if (File.Exists(dir + file.Name))
                            {
                                count--;
                                File.Delete(dir + file.Name);
                            }
                        }
                    }
                    if (File.Exists(keyfilepath))
                    {
                        count--;
                        File.Delete(keyfilepath);
                    }
                    var folders = Directory.GetDirectories(dir);
                    // For example, files <prefix>_1.mp4, <prefix>_2.m3u8, <prefix>_2_0.ts and
                    // <prefix>_2.key, with rate 2 removed, give 4 minus 3, which is 1, so the
                    // folder stays.
                    if (count == 0 && folders.Length==0)
                    {
                        // Directory.Delete without the recursive flag removes only an empty
                        // folder, which the count and subfolder checks make sure of.
                        Directory.Delete(dir);
                    }
                    isDeleteSuc = true;
                    mylog.Debug(videoId + ":delete video success for bitRate:" + bitRate);
                    OnDeleteInfo?.Invoke(true, videoId, bitRate, "删除成功");
                }
                else
                {
                    isDeleteSuc = false;
                    mylog.Debug(videoId + ":does not exsit for bitRate:" + bitRate);
                    // A missing folder still reports status true to listeners, but isDeleteSuc
                    // stays false, so deleteVideo returns -1.
                    OnDeleteInfo?.Invoke(true, videoId, bitRate, "文件夹不存在");
                }
            }
            catch (Exception e)
            {
                // Any exception, including one partway through the loop, reports status false.
                // Files already deleted stay deleted.
                isDeleteSuc = false;
                mylog.Error(videoId + ":delete video fail:" + e.Message);
                OnDeleteInfo?.Invoke(false, videoId, bitRate, "删除失败");
            }
        }

        //download mp4 file, resuming a partly downloaded one
        private int downloadMp4(string url, string filePath, string video_id, int bitRate, string dpath)
        {
            int ret = 0;
            try
            {

                FileStream fs;
                long fl = 0;
                long flTotal = 0;

                if (File.Exists(filePath))
                {
                    // replace by append
                    fs = File.OpenWrite(filePath);
                    fl = fs.Length;
                    // OpenWrite leaves the position at 0, so seeking by the length from Current
                    // lands at the end and new bytes are appended.
                    fs.Seek(fl, SeekOrigin.Current);
                }
                else
                {
                    fs = new FileStream(filePath, FileMode.Create);
                    fl = 0;

                }

                try
                {

                    // The flags are checked again before any request is made, so a pause that came
                    // during the videojson fetch needs no network call.
                    if (isAbort)
                    {
                        ret = 1;
                        fs.Close();
                        return ret;
                    }
                    else if (isDelete)
                    {
                        ret = 2;
                        fs.Close();
                        return ret;
                    }

                    // Stored in the field so that deleteVideo can abort it from another thread.
                    // The abort makes a blocked read throw, and the catch below reports 2.
                    httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.UserAgent = "tormezo_vod_pc_dotnet_sdk";
                    // The request starts at the current file length so only the missing tail is
                    // fetched.
                    httpRequest.AddRange("bytes", fl);
                    // GetResponse throws WebException for error statuses, and the catch below
                    // handles it. Only a 416 reply counts as success.
                    var res = (HttpWebResponse)httpRequest.GetResponse();
                    // Content-Length holds only the bytes still to come after the range start, so
                    // the expected full size adds the existing bytes. For example, with 1,000
                    // bytes on disk and a Content-Length of 4,000, the total is 5,000.
                    flTotal = Convert.ToInt64(res.Headers.Get("Content-Length")) + fl;
                    if (res != null)
                    {
                        //down load
                        long nowlength;
                        byte[] bArr = new byte[4096];
                        using (Stream responseStream = res.GetResponseStream())
                        {
                            // A read that stalls for 30 seconds throws. The catch below reports it
                            // as -7, and the caller retries with resume.
                            responseStream.ReadTimeout = 30000;
                            nowlength = 0;
                            int size = responseStream.Read(bArr, 0, bArr.Length);

                            // The time is kept as a span since the Unix epoch only to measure the
                            // one-second gap between progress events.
                            var dif = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                            while (size > 0)
                            {
                                if (isAbort | isDelete)
                                {
                                    break;
                                }

                                fs.Write(bArr, 0, size);
                                nowlength += size;
                                // The next chunk is read before the flag check at the top of the
                                // loop, so on pause or delete the last chunk read is dropped, not
                                // written.
                                size = responseStream.Read(bArr, 0, bArr.Length);
                                // The file is flushed after every chunk, so a crash or abort keeps
                                // all written bytes for the next resume.
                                fs.Flush();
                                var dif2 = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                // A progress event is raised only when more than a second has
                                // passed since the last one.
                                if (dif2.TotalSeconds - dif.TotalSeconds > 1)
                                {
                                    OnDownloadProgress?.Invoke(video_id, nowlength + fl, flTotal, this);
                                    dif = dif2;
                                }
                            }
                            fs.Close();
                            responseStream.Close();
                            res.Close();

                            if (isAbort)
                            {
                                ret = 1;
                                return ret;
                            }
                            if (isDelete)
                            {
                                ret = 2;
                                return ret;
                            }

                            // The length is read after the stream is closed, so it reflects every
                            // byte written.
                            var file = new FileInfo(filePath);
                            long completeLength = file.Length;
                            // Success needs the file on disk to equal the existing bytes plus the
                            // bytes the server announced. A short stream gives -7 and a retry by
                            // the caller.
                            if (completeLength.Equals(flTotal))
                            {

                                //down finish
                                ret = 0;
                            }
                            else
                            {
                                // uploadLog raises OnError with this code and message before it
                                // posts them.
                                ret = -7;
                                string errMsg = video_id + ":mp4 download not completed but finish: ret = -7 LocalS/ExistS/TotalS: " + completeLength + "/" + fl + "/" + flTotal;
                                mylog.Error(errMsg);
                                uploadLog(video_id, ret, errMsg);
                            }


                        }
                    }
                }
                catch (Exception e)
                {
                    // The range starts at or past the end of the file, so the local copy is
                    // treated as already complete.
                    if ((e as WebException)?.Response is HttpWebResponse refused && refused.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
                    {
                        fs.Close();
                        return 0;
                    }

                    ret = -7;
                    string errMsg = video_id + ":mp4 download fail1:ret = -7 ex:" + e.Message +
                                    " stackTrace:" + e.StackTrace;
                    mylog.Error(errMsg);
                    uploadLog(video_id, ret, errMsg);
                    fs.Close();
                    // The flags override -7, so an abort-induced exception is reported as 1, and a
                    // delete as 2, which wins over a pause.
                    if (isAbort)
                    {
                        mylog.Debug(video_id + ":pause Exception during download mp4");
                        ret = 1;
                    }
                    if (isDelete)
                    {
                        mylog.Debug(video_id + ":delete Exception during download mp4");
                        ret = 2;
                    }
                    return ret;
                }
            }
            catch (Exception e)
            {
                // The outer catch covers failures to open the local file, for example when it is
                // locked, before any request is made.
                ret = -7;
                string errMsg = video_id + ":mp4 download fail2:ret = -7  ex:" + e.Message +
                                " stackTrace:" + e.StackTrace;
                mylog.Error(errMsg);
                uploadLog(video_id, ret, errMsg);
            }
            return ret;
        }


        /// <summary>
        /// Replaces any old playlist, then rewrites every line that contains the resource name. The
        /// key URI is pointed at the local key file and each segment URL becomes directPath plus
        /// its file name. Lines without the name stay unchanged.
        /// </summary>
        private int downloadM3u8(string videoId, string url, string filePath, string resName, string directPath)
        {
            int ret = 0;
            try
            {
                try
                {
                    // A failed delete is only logged. DownloadFile then tries to overwrite the
                    // file anyway.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                catch (Exception e)
                {
                    mylog.Error(videoId + ":delete m3u8 file fail ex:" + e.Message);
                }

                var myweb = new WebClient();
                myweb.DownloadFile(new Uri(url), filePath);
                string[] arrayLines = File.ReadAllLines(filePath);
                // The file is opened a second time as a reader only to walk the lines in step with
                // the array.
                var sr = new StreamReader(filePath, Encoding.Default);
                string strKeyd = resName + ".key";
                // ReadAllLines and the parallel ReadLine calls walk the same file, so index i and
                // the line just read stay in step.
                for (int i = 0; i < arrayLines.Length; i++)
                {
                    string content = sr.ReadLine();
                    // Lines without the resource name, such as #EXTM3U or #EXTINF tags, are kept
                    // as they are.
                    if (!content.Contains(resName))
                    {
                        continue;
                    }
                    else if (content.Contains(strKeyd))
                    {
                        // The key URI is taken as the text between the first and the last double
                        // quote on the line.
                        int fir = content.IndexOf("\"");
                        int sec = content.LastIndexOf("\"");
                        string oldstr = content.Substring(fir + 1, sec - fir - 1);
                        // For example, URI="<old uri>" becomes
                        // URI="<directPath><prefix>_<rate>.key". Replace changes every copy of the
                        // old URI on the line.
                        arrayLines[i] = content.Replace(oldstr, directPath + strKeyd);
                    }
                    else
                    {
                        // For example, "<host path>/<prefix>_1_0.ts" becomes directPath plus
                        // "<prefix>_1_0.ts". A line with no slash gives -1 here, so the whole line
                        // is kept and directPath is put in front.
                        int las = content.LastIndexOf("/");
                        string nc = content.Substring(las + 1, content.Length - las - 1);
                        arrayLines[i] = directPath + nc;
                    }
                }
                sr.Close();

                // The rewritten lines replace the downloaded playlist. checkFileComplete later
                // counts its EXTINF tags against the extracted .ts files.
                File.WriteAllLines(filePath, arrayLines);
                if (!File.Exists(filePath))
                {
                    ret = -8;
                    string errMsg = videoId + ":m3u8 file download fail:file not exists";
                    mylog.Error(errMsg);
                    uploadLog(videoId, ret, errMsg);
                }

            }
            catch (Exception e)
            {
                ret = -8;
                string errMsg = videoId + ":m3u8 file download fail:" + e.Message;
                mylog.Error(errMsg);
                uploadLog(videoId, ret, errMsg);
            }

            return ret;

        }

        //download file from the internet
        private int downloadTS(string url, string filePath, string video_id, int bitRate, string directPath,
            string dirPath, string tsPath)
        {
            int ret = 0;
            FileStream fs = null;
            // statusCode is only logged; success is decided by length and extraction, not by the
            // HTTP status.
            int statusCode = -1;
            try
            {
                try
                {
                    // If a zip left over from an earlier run already extracts without error, no
                    // request is made.
                    if (File.Exists(filePath) && Decompress(filePath, directPath) == 0)
                    {
                        mylog.Debug(video_id + ":ts package decompress success");
                        return ret;
                    }
                }
                catch (Exception e)
                {
                    mylog.Debug(video_id + ":the file is not complete error:" + e.Message);
                }

                long alreadyDownloadLength = 0;
                long totalLength = 0;

                // The zip is resumed in the same way as the MP4, by appending from the current
                // length.
                if (File.Exists(filePath))
                {
                    // replace by append
                    fs = File.OpenWrite(filePath);
                    alreadyDownloadLength = fs.Length;
                    fs.Seek(alreadyDownloadLength, SeekOrigin.Current);
                }
                else
                {
                    fs = new FileStream(filePath, FileMode.Create);
                    alreadyDownloadLength = 0;
                }

                try
                {

                    if (isAbort)
                    {
                        ret = 1;
                        httpRequest = null;
                        fs.Close();
                        mylog.Debug(video_id + ":pause before download ts package");
                        return ret;
                    }
                    else if (isDelete)
                    {
                        ret = 2;
                        httpRequest = null;
                        fs.Close();
                        mylog.Debug(video_id + ":delete before download ts package");
                        return ret;
                    }

                    httpRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpRequest.UserAgent = "tormezo_vod_pc_dotnet_sdk";
                    // The range starts at the local length, so only the missing tail of the zip is
                    // requested.
                    httpRequest.AddRange("bytes", alreadyDownloadLength);
                    httpRequest.KeepAlive = true;
                    // With no proxy lookup, the request connects directly.
                    httpRequest.Proxy = null; //提高速度
                    // The limit is set on the ServicePoint for this host, which every request to
                    // that host shares.
                    httpRequest.ServicePoint.ConnectionLimit = 100; //提高速度
                    mylog.Debug(video_id + ":begin download ts package");
                    HttpWebResponse res = (HttpWebResponse)httpRequest.GetResponse();
                    WebHeaderCollection header = res.Headers;
                    statusCode = (int)res.StatusCode;
                    mylog.Debug(video_id + ":responseCode:" + statusCode);
                    totalLength = Convert.ToInt64(header.Get("Content-Length")) + alreadyDownloadLength;
                    //开始下载前确认文件是否完整
                    if (doZipFile(totalLength, video_id, filePath, directPath))
                    {
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        if (res != null)
                        {
                            res.Close();
                        }
                        httpRequest = null;
                        if (isAbort)
                        {
                            ret = 1;
                        }
                        else if (isDelete)
                        {
                            ret = 2;
                        }
                        else
                        {
                            mylog.Debug(video_id + ":ts package decompress success");
                        }
                        return ret;
                    }

                    // res comes from a cast of GetResponse, which throws on failure. The -10 here
                    // covers a null result.
                    if (res == null)
                    {
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        httpRequest = null;
                        mylog.Error(video_id + ":ts package download fail,no response:ret = -10");
                        return -10;
                    }
                    //down load
                    long nowlength;
                    var bArr = new byte[4096];
                    using (Stream responseStream = res.GetResponseStream())
                    {
                        responseStream.ReadTimeout = 30000;
                        nowlength = 0;
                        int size = responseStream.Read(bArr, 0, bArr.Length);
                        var dif = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                        while (size > 0)
                        {
                            // The same chunked loop as the MP4 download: the chunk read last
                            // before a flag is seen is never written.
                            if (isAbort || isDelete)
                            {
                                break;
                            }

                            fs.Write(bArr, 0, size);
                            nowlength += size;
                            size = responseStream.Read(bArr, 0, bArr.Length);
                            fs.Flush();
                            var dif2 = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                            if (dif2.TotalSeconds - dif.TotalSeconds > 1)
                            {
                                OnDownloadProgress?.Invoke(video_id, nowlength + alreadyDownloadLength, totalLength,
                                    this);
                                dif = dif2;
                            }
                        }

                        responseStream.Close();
                        fs.Close();
                        res.Close();
                        httpRequest = null;

                        if (isAbort)
                        {
                            ret = 1;
                            mylog.Debug(video_id + ":pause during download ts package");
                            return ret;
                        }
                        if (isDelete)
                        {
                            ret = 2;
                            mylog.Debug(video_id + ":delete during download ts package");
                            return ret;
                        }
                        // A final progress event reports the full count, since the timed events
                        // may have skipped the last part.
                        OnDownloadProgress?.Invoke(video_id, nowlength + alreadyDownloadLength, totalLength, this);

                        mylog.Debug(video_id + ":ts package download finish prepare decompress file");
                        // Decompress returns 0 even after stopping early on a flag, so the flags
                        // are checked again to turn that case into 1 or 2.
                        if (doZipFile(totalLength, video_id, filePath, directPath))
                        {
                            if (isAbort)
                            {
                                ret = 1;
                            }
                            else if (isDelete)
                            {
                                ret = 2;
                            }
                            else
                            {
                                mylog.Debug(video_id + ":ts package decompress success");
                            }
                            return ret;
                        }
                        else
                        {
                            if (isAbort)
                            {
                                ret = 1;
                            }
                            else if (isDelete)
                            {
                                ret = 2;
                            }
                            else
                            {
                                // -11 means the zip is short of totalLength or does not extract.
                                // For example, 4,000 of 5,000 bytes on disk fails the length check
                                // before extraction is tried.
                                ret = -11;
                                var file = new FileInfo(filePath);
                                long completeLength = file.Length;
                                mylog.Error(video_id + ":ts package download not completed but finish:ret = -11 LocalS/ExistS/TotalS: " + completeLength + "/" + alreadyDownloadLength + "/" + totalLength);

                            }
                        }
                    }


                }
                catch (Exception e)
                {
                    // Any exception here, including an HTTP error status from GetResponse, becomes
                    // -10 unless a flag overrides it.
                    ret = -10;
                    mylog.Error(video_id + ":ts package download fail:ret = -10,ex:" + e.Message + ",stackTrace:" +
                                e.StackTrace);
                    httpRequest = null;
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    if (isAbort)
                    {
                        mylog.Debug(video_id + ":pause Exception during download ts package");
                        ret = 1;
                    }
                    if (isDelete)
                    {
                        if (File.Exists(filePath))
                        {
                            // On delete, the partial zip is removed so a later download starts
                            // from zero.
                            File.Delete(filePath);
                        }
                        mylog.Debug(video_id + ":delete Exception during download ts package");
                        ret = 2;
                    }
                    return ret;

                }

            }
            catch (Exception e)
            {
                // The outer catch covers failures before the request, such as opening the zip file
                // for writing.
                ret = -10;
                httpRequest = null;
                if (fs != null)
                {
                    fs.Close();
                }
                mylog.Error(video_id + ":ts package download fail:ret = -10,ex:" + e.Message + ",stackTrace:" +
                            e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// Aborts any live request and clears the busy state before returning the given code.
        /// </summary>
        private int doResult(string videoId, int ret, string msg)
        {
            mylog.Debug(videoId + ":" + msg + ":" + ret);
            if (httpRequest != null)
            {
                // The request is aborted before the reference is dropped, so any read still
                // waiting on it throws and that thread ends.
                httpRequest.Abort();
            }
            httpRequest = null;
            currentVid = "";
            return ret;
        }

        //检查文件是否真实存在 如果是下载之前先检查是不是需要解压 因为可能在服务器上文件没有读取权限但是已经下完了
        private bool doZipFile(long totalSize, string video_id, string filePath, string directPath)
        {
            var file = new FileInfo(filePath);
            long completeLength = file.Length;
            // Any difference from the expected size returns false without opening the zip.
            if (completeLength != totalSize)
            {
                return false;
            }
            try
            {
                // Decompress catches its own errors and returns -9, so this catch is reached only
                // for errors it lets through.
                int ret = Decompress(filePath, directPath);
                if (ret == 0) //解压成功
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                mylog.Error(video_id + ":ts package decompress error:" + ex.Message);
            }
            return false;
        }
        //解压一个文件到目标目录
        private int Decompress(string GzipFile, string targetPath)
        {
            int result = 0;
            try
            {
                // Entry names are appended to this path by concatenation, so targetPath must end
                // with a separator.
                string targetName = targetPath;
                if (!Directory.Exists(targetName))
                {
                    Directory.CreateDirectory(targetName);
                }

                string path = targetName;//文件保存的目录
                int size = 4096;
                byte[] data = new byte[size];
                ZipEntry theEntry;
                // ZipInputStream reads entries one after another. Each Read call returns bytes of
                // the current entry only, and 0 at its end.
                using (var s = new ZipInputStream(File.OpenRead(GzipFile)))
                {
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // A pause or delete stops extraction early. The method still returns 0, so
                        // callers check the flags afterwards.
                        if (isAbort || isDelete)
                        {
                            break;
                        }
                        // Entries whose resolved path leaves the target folder, for example
                        // through "..", are skipped.
                        if (!isInsideFolder(path, path + theEntry.Name))
                        {
                            continue;
                        }
                        // Folder entries are created inside the target, after the containment
                        // check above.
                        if (theEntry.IsDirectory)
                        {
                            if (!Directory.Exists(path + theEntry.Name))
                            {
                                Directory.CreateDirectory(path + theEntry.Name);
                            }
                        }
                        else
                        {
                            if (theEntry.Name != String.Empty)
                            {
                                if (theEntry.Name.Contains("//"))
                                {
                                    string tempPath = theEntry.Name.Remove(theEntry.Name.LastIndexOf("//") + 1);
                                    if (!isInsideFolder(path, path + tempPath))
                                    {
                                        continue;
                                    }
                                    if (!Directory.Exists(tempPath))
                                    {
                                        Directory.CreateDirectory(path + tempPath);
                                    }
                                }
                                // File.Create overwrites an existing segment. If the parent folder
                                // of a name with a single slash was not created by an earlier
                                // folder entry, this throws and the whole call returns -9.
                                using (FileStream streamWriter = File.Create(path + theEntry.Name))
                                {
                                    while (true)
                                    {
                                        // Extraction streams in 4 KB blocks through the shared
                                        // buffer.
                                        size = s.Read(data, 0, data.Length);
                                        if (size > 0)
                                        {
                                            streamWriter.Write(data, 0, size);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    streamWriter.Close();
                                }
                            }
                        }

                    }
                    s.Close();
                }

            }
            catch
            {
                // Any extraction error is reported as -9.
                result = -9;
            }
            return result;
        }

        /// <summary>
        /// The root always ends with a separator, so "C:\a" does not count as containing "C:\ab\x".
        /// The comparison ignores case.
        /// </summary>
        private static bool isInsideFolder(string folder, string path)
        {
            // An empty folder resolves to the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments. For example, folder "C:\v\" and path
            // "C:\v\..\x.ts" give "C:\x.ts", which does not start with the root, so the entry is
            // refused.
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 设置获取videojson的地址
        /// </summary>
        private void initJsonUrl(string videoId)
        {
            string key = videoId;
            // A missing setting makes string.Format throw ArgumentNullException. getVideoJson
            // calls this outside its try, so the exception reaches its own caller.
            jsonUrls[0] = string.Format(ConfigurationManager.AppSettings["videoJsonUrl1"], key);
            jsonUrls[1] = string.Format(ConfigurationManager.AppSettings["videoJsonUrl2"], key);
            jsonUrls[2] = string.Format(ConfigurationManager.AppSettings["videoJsonUrl3"], key);
        }
        /// <summary>
        /// 下载m3u8之前先请求videojson获取相关信息
        /// </summary>
        /// <returns></returns>
        private string getVideoJson(string videoId, int index)
        {
            string videoJson = "";
            // Outside the range the method returns the empty string, which callers treat as a
            // failed fetch.
            if (index < 0 || index > 3)
            {
                return videoJson;
            }
            // The URLs are rebuilt on every call, so the index always refers to this video's
            // hosts.
            initJsonUrl(videoId);
            mylog.Debug(videoId + ":start get videojson");
            try
            {
                var url = jsonUrls[index];
                HttpWebRequest jsonReq = (HttpWebRequest)WebRequest.Create(url);
                jsonReq.UserAgent = "tormezo_vod_pc_dotnet_sdk";
                // The 10-second timeout caps how long pause and delete wait before downloadVideo
                // sees the flags.
                jsonReq.Timeout = 10000;
                jsonReq.Proxy = null; //提高速度
                // An error status throws WebException, so it comes back as "NETERROR" like any
                // network failure.
                var res = (HttpWebResponse)jsonReq.GetResponse();
                var sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
                videoJson = sr.ReadToEnd();
                sr.Close();
                jsonReq.Abort();
                res.Close();
                // An empty body is reported through uploadLog with code -4 and the URL, but is
                // still returned as an empty string.
                if (videoJson.Equals(""))
                {
                    string errMsg = videoId + " get videojson error: null";
                    mylog.Error(errMsg);
                    uploadLog(videoId, -4, errMsg + "==>" + url);
                }
            }
            catch (Exception e)
            {
                // "NETERROR" marks a network exception, as distinct from an empty body, which is
                // returned as "".
                videoJson = "NETERROR";
                string errMsg = videoId + " get videojson error: ex:" + e.Message;
                mylog.Error(errMsg);
                uploadLog(videoId, -4, errMsg);
            }

            return videoJson;
        }

        /// <summary>
        /// OnError is raised first, so listeners hear of the error even if the upload fails.
        /// </summary>
        private void uploadLog(string videoId, long errCode, string errMsg)
        {
            OnError?.Invoke(videoId,errCode,errMsg,this);
            string re = string.Empty;
            StreamReader sr = null;
            HttpWebResponse response = null;
            try
            {
                // The log URL template takes user_id, so a log sent before initAccountInfo uses
                // the empty default.
                string url = string.Format(ConfigurationManager.AppSettings["videoLogUrl"], user_id);

                TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                // ptime is milliseconds since the Unix epoch.
                string ptime = Convert.ToInt64(ts.TotalMilliseconds).ToString();

                // The log field is a small JSON object holding the numeric code and the message
                // text.
                string log = string.Format("{{\"errCode\":{0},\"errMsg\":\"{1}\"}}", errCode, errMsg);

                // ltype is fixed at 3 for every upload and takes part in the signature.
                int ltype = 3;
                System.Security.Cryptography.SHA1 sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                // The signature is SHA-1 over the fields in this order with the secret key
                // appended. It is sent as uppercase hex with the dashes removed.
                string source = string.Format("log={0}&ltype={1}&ptime={2}{3}", log, ltype, ptime, secret_key);

                byte[] sourceBytes = Encoding.UTF8.GetBytes(source);
                // BitConverter gives pairs such as "AB-CD-..."; once the dashes are removed, the
                // 20-byte hash becomes 40 hex characters.
                string sign = BitConverter.ToString(sha1.ComputeHash(sourceBytes));
                sign = sign.Replace("-", "");


                // The body sends the same ptime, log and ltype values that were signed, plus the
                // signature.
                string content = string.Format("ptime={0}&sign={1}&log={2}&ltype={3}", ptime, sign, log, ltype);
                byte[] bs = Encoding.UTF8.GetBytes(content);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.UserAgent = "tormezo_vod_pc_dotnet_sdk";
                req.Headers["Sdk-Version"] = "pc-vod-sdk-1.2.1";
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded;charset=utf8";
                req.ContentLength = bs.Length;
                req.Proxy = null;
                req.Timeout = 10000;
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(bs, 0, bs.Length);
                reqStream.Close();
                response = (HttpWebResponse)req.GetResponse();
                sr = new StreamReader(response.GetResponseStream());
                re = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                mylog.Error("Fail to upload log: " + ex.Message);
            }
            finally
            {
                // The reader and response are closed whether the post succeeds or fails. re stays
                // empty after a failure.
                if (sr != null) sr.Close();
                if (response != null) response.Close();
            }
            try
            {
                // A reply other than code 200 is only logged. An empty reply after a failed
                // request throws here and is logged too.
                JObject json = (JObject)JsonConvert.DeserializeObject(re);
                int code = json.Value<int>("code");
                if (code != 200)
                {
                    mylog.Error("Fail to upload log: " + re);
                }
            }
            catch (Exception ex)
            {
                mylog.Error("Fail to upload log: " + ex.Message);
            }
        }

    }
}
