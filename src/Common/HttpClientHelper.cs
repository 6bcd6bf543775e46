/*
 * Static helpers that send HTTP requests to a server and turn the JSON replies into typed results,
 * blocking the caller until each reply arrives. The Post, Get, Put and Delete wrappers build a URL
 * from MDJServerUrl.ServeURL, MDJToolServerApi.CriticalData and an MDJServerMethod name, then pass
 * it with RequestParams to CustomHttpClient. SendHtmlStr and UploadFile instead issue raw
 * HttpWebRequest posts, the latter as multipart form data. A throttle shares static state: a queue
 * of unstarted tasks, a per-second counter guarded by a lock, and two timers. Init, if used, must
 * come before RequestLimitStart, because it replaces both timers, and handlers attached earlier
 * would stay on the discarded instances.
 */
using ClientCommon;
using ClientCommon.Dto;
using ClientCommon.Extended;
using ClientCommon.Services.Communication;
using ClientCommon.Services.Computer;
using ClientCommon.Services.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows.Forms;

namespace Common
{
    public class HttpClientHelper
    {
        #region 参数
        /// <summary>
        /// token过期时执行的方法。
        /// </summary>
        static Action TokenLoseEfficacyAction;

        static bool IsTokenLoseEfficacy = false;


        /// <summary>
        /// 当前api请求的个数。
        /// </summary>
        static int currentRequestApiCount = 0;

        /// <summary>
        /// 用于加锁的对象。
        /// </summary>
        static object currentRequestApiCountLockobject = new object();


        /// <summary>
        /// 对api请求个数的限制。
        /// </summary>
        static int limitRequestCount = 40;


        /// <summary>
        /// 对api进行海量请求时，用来存储的api队列。
        /// </summary>
        static ConcurrentQueue<Task> apiRequestTaskQueue = new ConcurrentQueue<Task>() { };

        /// <summary>
        /// 对api进行海量请求时的定时器。
        /// </summary>
        static System.Timers.Timer TaskTimer = new System.Timers.Timer(10);

        /// <summary>
        /// 用来每秒更新api队列中的缓存次数。
        /// </summary>
        static System.Timers.Timer UpdateReocrdCurrentTimeTimer = new System.Timers.Timer(1000);


        /// <summary>
        /// 是否立即对api进行请求。
        /// </summary>
        static bool isImmediatelyRequest = true;
        #endregion

        #region 相关方法
        /// <summary>
        /// 初始化此配置类。
        /// </summary>
        public static void Init()
        {
            // The replacements keep the field initializers' intervals in milliseconds: one second
            // for the counter reset and 10 ms for the queue dispatcher.
            UpdateReocrdCurrentTimeTimer = new System.Timers.Timer(1000);
            TaskTimer = new System.Timers.Timer(10);
        }

        /// <summary>
        /// 设置token过期时执行的方法。
        /// </summary>
        /// <param name="aciton"></param>
        public static void SetTokenLoseEfficacyAction(Action aciton)
        {
            // Only stores the callback and replaces any earlier one; passing null clears it.
            TokenLoseEfficacyAction = aciton;
        }
        #endregion

        #region 封装api通用接口
        /// <summary>
        /// Post请求Api(用于异步)。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="requst"></param>
        /// <param name="isRetry">是否重试。</param>
        /// <returns></returns>
        public static T PostAsync<T>(string url, RequestParams requst, bool isRetry = true)
        {
            // Runs the post on a thread-pool task and blocks on Result until it finishes, so the
            // caller waits despite the name; an exception thrown by Post reaches the caller
            // wrapped in an AggregateException.
            var t = Task.Run(() =>
            {
                var client = new CustomHttpClient();
                return client.Post<dynamic, T>(url, requst);
            });
            return t.Result;
        }

        /// <summary>
        /// Get请求API(用于同步)。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="requst"></param>
        /// <param name="isRetry">是否重试。</param>
        /// <returns></returns>
        public static T GetSync<T>(string url, RequestParams requst, bool isRetry = true)
        {
            T retutrnResult;
            // Calls the static Get directly on the calling thread, unlike PostAsync, which goes
            // through a task.
            retutrnResult = CustomHttpClient.Get<T>(url, requst);
            return retutrnResult;
        }

        /// <summary>
        /// Put请求API(用于同步)。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="requst"></param>
        /// <param name="isRetry">是否重试。</param>
        /// <returns></returns>
        public static T PutSync<T>(string url, RequestParams requst, bool isRetry = true)
        {
            T retutrnResult;
            retutrnResult = CustomHttpClient.Put<T>(url, requst);
            return retutrnResult;
        }

        /// <summary>
        /// Delete请求API(用于同步)。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="requst"></param>
        /// <param name="isRetry">是否重试。</param>
        /// <returns></returns>
        public static T DeleteSync<T>(string url, RequestParams requst, bool isRetry = true)
        {
            T retutrnResult;
            retutrnResult = CustomHttpClient.Delete<T>(url, requst);
            return retutrnResult;
        }
        #endregion

        #region 私有接口

        #region 封装调用接口的方法
        /// <summary>
        /// 调用一个请求接口(一个参数,返回  <see cref="Result{T}"/>)。
        /// </summary>
        /// <typeparam name="T">返回参数类型。</typeparam>
        /// <param name="requst">请求参数。</param>
        /// <returns><see cref="Result{T}"/></returns> 
        public static T PostApiOne<T>(RequestParams requst)
        {
            T retutrnResult;
            // The URL is plain concatenation with no separator added, so each of the three parts
            // must supply its own slashes; the variants below differ only in the MDJServerMethod
            // name and the verb helper they call.
            retutrnResult = PostAsync<T>(MDJServerUrl.ServeURL + MDJToolServerApi.CriticalData + MDJServerMethod.PostApiOne, requst);
            return retutrnResult;
        }

        /// <summary>
        /// 调用一个加密请求接口(一个参数,返回  <see cref="Result{T}"/>)。
        /// </summary>
        /// <typeparam name="T">返回参数类型。</typeparam>
        /// <param name="requst">请求参数。</param>
        /// <returns><see cref="Result{T}"/></returns> 
        public static T PostApiOneEncry<T>(RequestParams requst)
        {
            T retutrnResult;
            retutrnResult = PostAsync<T>(MDJServerUrl.ServeURL + MDJToolServerApi.CriticalData + MDJServerMethod.PostApiOneEncry, requst);
            return retutrnResult;
        }

        /// <summary>
        /// 对 PostApiOneEncry 的一个封装,区别是设置每秒发送请求的上线。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="requst"></param>
        /// <returns></returns>
        public static T PostApiOneEncryCurrentLimiting<T>(RequestParams requst)
        {
            // isImmediatelyRequest starts out true and nothing sets it to false, so normally
            // only the else branch runs.
            if (!isImmediatelyRequest)
            {
                // This outer task only enqueues an unstarted inner task; the inner one runs when
                // TaskTimer_Elapsed dequeues and starts it, and whatever it returns is discarded.
                var task = new Task(() =>
                {
                    apiRequestTaskQueue.Enqueue(new Task(() =>
                    {
                        PostApiOneEncry<T>(requst);
                    }));
                });
                task.Start();


                // The value handed back in this branch comes from this direct call, not from the
                // queued task.
                return PostApiOneEncry<T>(requst);
            }
            else
            {
                return PostApiOneEncry<T>(requst);
            }
        }


        /// <summary>
        /// 调用一个请求接口(一个参数,返回  <see cref="Result{T}"/>)。
        /// </summary>
        /// <typeparam name="T">返回参数类型。</typeparam>
        /// <param name="requst">请求参数。</param>
        /// <returns><see cref="Result{T}"/></returns> 
        public static T GetApiOneEncry<T>(RequestParams requst)
        {
            T retutrnResult;
            retutrnResult = GetSync<T>(MDJServerUrl.ServeURL + MDJToolServerApi.CriticalData + MDJServerMethod.GetApiOneEncry, requst);
            return retutrnResult;
        }

        /// <summary>
        /// 调用一个PUT加密请求接口(一个参数,返回  <see cref="Result{T}"/>)。
        /// </summary>
        /// <typeparam name="T">返回参数类型。</typeparam>
        /// <param name="requst">请求参数。</param>
        /// <returns><see cref="Result{T}"/></returns> 
        public static T PutApiOneEncry<T>(RequestParams requst)
        {
            T retutrnResult;
            retutrnResult = PutSync<T>(MDJServerUrl.ServeURL + MDJToolServerApi.CriticalData + MDJServerMethod.PutApiOneEncry, requst);
            return retutrnResult;
        }

        /// <summary>
        /// 调用一个删除加密请求接口(一个参数,返回  <see cref="Result{T}"/>)。
        /// </summary>
        /// <typeparam name="T">返回参数类型。</typeparam>
        /// <param name="requst">请求参数。</param>
        /// <returns><see cref="Result{T}"/></returns> 
        public static T DeleteApiOneEncry<T>(RequestParams requst)
        {
            T retutrnResult;
            retutrnResult = DeleteSync<T>(MDJServerUrl.ServeURL + MDJToolServerApi.CriticalData + MDJServerMethod.DeleteApiOneEncry, requst);
            return retutrnResult;
        }


        /// <summary>
        /// 调用一个请求接口(一个参数,没有返回返回值)。
        /// </summary>
        /// <param name="requst">请求参数。</param>
        public static void PostApi(string url, RequestParams requst)
        {
            // The task is neither returned nor stored, so the method returns before the request
            // completes and callers cannot wait on it or observe its failures.
            var task = Task.Run(() =>
            {
                var client = new CustomHttpClient();
                client.Post<dynamic, dynamic>(url, requst);
            });
        }
        public static T PostAsync2<T>(string url, object obj, Dictionary<string, int> headers = null)
        {
            try
            {
                Dictionary<string, string> heads = new Dictionary<string, string>();
                string sendstr = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                // A blank URL returns default(T) without sending anything.
                if (url == "" || sendstr == "")
                {
                    return default(T);
                }
                
                // SendHtmlStr posts the JSON text with its default form-urlencoded content type;
                // any failure is swallowed by the catch below and yields default(T), whether it is
                // a network error, a non-success status that makes GetResponse throw, or a reply
                // that is not valid JSON for T.
                var retstr = SendHtmlStr(url, sendstr, headList: heads);
                var ret = JsonConvert.DeserializeObject<T>(retstr);
                return ret;
            }
            catch (Exception e)
            {
            }

            return default(T);
        }



        public static T GetAsync<T>(string url)
        {
            var requestParams = new RequestParams();

            var t = Task.Run(() =>
            {
                string str = "";
                string msg = "";
                var client = new CustomHttpClient();


                // The fetch gets at most 2 seconds. If it has not returned by then, str is still "",
                // and deserializing "" yields default(T).
                Task task = new Task(() =>
                {
                    // The out message is discarded; if GetJson throws before the wait ends, Wait
                    // rethrows it as an AggregateException, which is caught below and leaves str
                    // as the empty string.
                    str = client.GetJson(url, requestParams, out msg);
                });
                task.Start();

                try
                {
                    task.Wait(2000);
                }
                catch (Exception ex)
                {
                }

                return JsonConvert.DeserializeObject<T>(str);
            });
            // Blocks the caller for up to about two seconds plus the time spent deserializing.
            return t.Result;

        }
        public static string GetAsync2<T>(string url)
        {
            var strReturn = "";
            try
            {
                var client = new CustomHttpClient(isInitiativeEncryption: false);

                // The static Get is called without RequestParams; any exception is swallowed and
                // leaves the result as the empty string rather than null.
                strReturn = CustomHttpClient.Get<string>(url);
            }
            catch (Exception ex)
            {
            }
            return strReturn;
        }

        private static string SendHtmlStr(object url, object sendStr, string method = "post", string ontentType = "application/x-www-form-urlencoded", Dictionary<string, string> headList = null)
        {
            // url and sendStr are objects turned into strings with Convert.ToString; method is
            // compared case-insensitively, and only a post writes a body.
            System.Net.HttpWebRequest Myrequest = (System.Net.HttpWebRequest)WebRequest.Create(Convert.ToString(url));
            Myrequest.Method = method;
            if (headList != null)
            {
                foreach (var item in headList)
                {
                    Myrequest.Headers.Add(item.Key, item.Value);
                }
            }
            if (method.ToLower() == "post")
            {
                Myrequest.ContentType = ontentType;
                string Parameters = Convert.ToString(sendStr);
                byte[] bt = Encoding.UTF8.GetBytes(Parameters);//需使用UTF8。
                Stream mystream = Myrequest.GetRequestStream();
                mystream.Write(bt, 0, bt.Length);
                mystream.Close();
            }

            // DefaultConnectionLimit is process-wide, so setting it here raises the per-host
            // connection cap for all later requests in the application, not only this one.
            System.Net.ServicePointManager.DefaultConnectionLimit = 512;
            // GetResponse throws a WebException for non-success status codes and network errors;
            // it is not caught here, and the only caller, PostAsync2, catches it.
            WebResponse response = Myrequest.GetResponse();
            Stream receiveStream = response.GetResponseStream();
            StreamReader readStream = new StreamReader(receiveStream, Encoding.UTF8);
            string m_strResult = readStream.ReadToEnd();
            return m_strResult;
        }

        /// <summary>
        /// 可以用form-data格式传输文件和参数
        /// </summary>
        /// <param name="url"></param>
        /// <param name="stream"></param>
        /// <param name="name"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string UploadFile(string url, MemoryStream stream, string name, string fileName)
        {
            // 时间戳，用做boundary
            string timeStamp = DateTime.Now.Ticks.ToString("x");

            // The hex tick count serves as the boundary, and it must match exactly in the content
            // type, the opening line and the closing line.
            HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(url);
            webrequest.ContentType = "multipart/form-data; boundary=" + timeStamp;
            webrequest.Method = "POST";

            // Build up the post message header
            StringBuilder sb = new StringBuilder();
            // The part header is built in order: two dashes plus the boundary, a
            // Content-Disposition line with the form field name and file name, a Content-Type
            // line, and then a blank line that separates the headers from the file bytes.
            sb.Append("--");
            sb.Append(timeStamp);
            sb.Append("\r\n");
            sb.Append("Content-Disposition: form-data; name=\"");
            sb.Append(name);
            sb.Append("\"; filename=\"");
            sb.Append(fileName);
            sb.Append("\"");
            sb.Append("\r\n");
            sb.Append("Content-Type: ");
            sb.Append(GetContentType(fileName)); // 根据文件名获取文件ContentType
            sb.Append("\r\n");
            sb.Append("\r\n");

            string postHeader = sb.ToString();
            byte[] postHeaderBytes = System.Text.Encoding.UTF8.GetBytes(postHeader);

            // Build the trailing boundary string as a byte array
            // ensuring the boundary appears on a line by itself
            byte[] boundaryBytes = System.Text.Encoding.UTF8.GetBytes("\r\n--" + timeStamp + "--\r\n");

            // ContentLength must equal exactly the bytes written below, or HttpWebRequest throws
            // while writing or when the response is requested; for example, a 1,000-byte file, a
            // 150-byte header and a 15-character stamp (closing boundary 2+2+15+2+2 = 23 bytes)
            // give 1,173.
            long length = (int)stream.Length + postHeaderBytes.Length + boundaryBytes.Length;
            webrequest.ContentLength = length;

            Stream requestStream = webrequest.GetRequestStream();

            // Write out our post header to request stream
            requestStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);

            // Write out the file contents
            byte[] buffer = new Byte[Math.Min(4096, (int)stream.Length)];
            // Reading starts at the stream's current Position while the length above counts the
            // whole stream, so the stream must be at its start; an empty stream gives a
            // zero-length buffer, Read returns 0 and the loop ends at once.
            int bytesRead = 0;
            while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) != 0)
                requestStream.Write(buffer, 0, bytesRead);

            // Write out the trailing boundary
            requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);

            // A null result means GetResponse or the read threw, and the error itself is dropped.
            return GetResult(webrequest);
        }

        #region Uplaod
        /// <summary>
        /// 根据文件名获取文件ContentType，放在同一POST请求里一块上传
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        private static string GetContentType(string fileName)
        {
            // Matching is case-sensitive and by suffix only, so "photo.jpg" gives image/jpeg,
            // while "PHOTO.JPG", a null name and any unlisted extension fall back to
            // application/octet-stream.
            string ContentType = "application/octet-stream";
            if (fileName == null)
                return ContentType;

            if (fileName.EndsWith(".txt") || fileName.EndsWith(".sql"))
                ContentType = "text/plain";
            else if (fileName.EndsWith(".xml"))
                ContentType = "text/xml";
            else if (fileName.EndsWith(".html") || fileName.EndsWith(".htm"))
                ContentType = "text/html";
            else if (fileName.EndsWith(".css"))
                ContentType = "text/css";
            else if (fileName.EndsWith(".png"))
                ContentType = "image/png";
            else if (fileName.EndsWith(".jpg"))
                ContentType = "image/jpeg";
            else if (fileName.EndsWith(".jpeg"))
                ContentType = "image/jpeg";
            else if (fileName.EndsWith(".bmp"))
                ContentType = "image/bmp";
            else if (fileName.EndsWith(".gif"))
                ContentType = "image/gif";
            else if (fileName.EndsWith(".zip"))
                ContentType = "application/zip";

            return ContentType;
        }

        private static string GetResult(HttpWebRequest webrequest)
        {
            try
            {
                using (WebResponse webresponse = webrequest.GetResponse())
                {
                    using (Stream responseStream = webresponse.GetResponseStream())
                    {
                        // The reply is decoded with Encoding.Default rather than the UTF-8 that
                        // SendHtmlStr uses; on .NET Framework that is the system ANSI code page.
                        using (StreamReader reader = new StreamReader(responseStream, Encoding.Default))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }
        #endregion
        #endregion
        #endregion


        #region 常用方法

        #region 限流的请求方式

        /// <summary>
        /// 开启API的请求限流策略。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RequestLimitStart()
        {
            // Each call adds another handler, so calling this twice makes every tick reset the
            // counter twice and dispatch twice.
            UpdateReocrdCurrentTimeTimer.Elapsed += UpdateReocrdCurrentTimeTimer_Elapsed;
            // AutoReset set to true makes the timers fire repeatedly instead of once.
            UpdateReocrdCurrentTimeTimer.AutoReset = true;
            UpdateReocrdCurrentTimeTimer.Start();


            TaskTimer.Elapsed += TaskTimer_Elapsed;
            TaskTimer.AutoReset = true;
        }

        /// <summary>
        /// 每秒更新一次currentRequestApiCount的值。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateReocrdCurrentTimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Zeroing opens a fresh window of up to limitRequestCount (40) starts; tasks still
            // running from the previous second are no longer counted, so their later decrements
            // can reach zero, which the clamp in TaskTimer_Elapsed handles.
            currentRequestApiCount = 0;
        }

        /// <summary>
        /// 定时检索apiRequestTaskQueue的值。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TaskTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Task task;
            // At most one task is taken per tick, so a 10 ms interval examines at most about 100
            // queued tasks per second.
            var haveTask = apiRequestTaskQueue.TryDequeue(out task);
            if (haveTask)
            {
                // While under the limit, a task is counted and started; with the limit at 40, the
                // 41st task in a window goes back to the tail and is retried on later ticks until
                // a reset frees room.
                if (currentRequestApiCount < limitRequestCount)
                {
                    lock (currentRequestApiCountLockobject)
                    {
                        currentRequestApiCount++;
                        // Only tasks still in the Created state are started, because Start throws
                        // on a task that is already running or finished.
                        if (task.Status == TaskStatus.Created)
                        {
                            task.Start();
                        }
                        // WhenAll over the single task completes when that task ends in any state,
                        // faulted or cancelled included, and ContinueWith then runs the decrement,
                        // so the counted slot is given back even on failure.
                        var newtask = Task.WhenAll(new[]
                        {
                            task,
                        })
                                .ContinueWith(previous =>
                                {
                                    lock (currentRequestApiCountLockobject)
                                    {
                                        // The clamp keeps the count from going negative when the
                                        // one-second reset has already zeroed it while this task
                                        // was running.
                                        if (currentRequestApiCount > 0)
                                        {
                                            currentRequestApiCount--;
                                        }
                                        else
                                        {
                                            currentRequestApiCount = 0;
                                        }
                                    }
                                });
                    }
                }
                else
                {
                    // Re-enqueuing puts the task behind newer ones, so under load queued requests
                    // are not served in arrival order.
                    apiRequestTaskQueue.Enqueue(task);
                }
            }
        }
        #endregion
        #endregion
    }
}
