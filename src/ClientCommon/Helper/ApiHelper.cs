/*
 * Wraps the client's backend endpoints in blocking static calls, grouped by login, user centre,
 * catalog, papers, favourites, smart study, live monitoring and class browsing. Most methods
 * follow one pattern. They seed an ApiResult placeholder with Code -1 and fill a request object
 * from the ClientCommon.Api types with Requestparams. An async lambda that calls
 * ApiClient.Instance overwrites the placeholder, and that lambda is handed to TaskHelper.WaitFor
 * before the method returns. A few methods go further: they turn specific codes into exceptions or
 * booleans, unwrap Data, or make a follow-up call to CourseWareHelper. GlobalVariable.CurrentUser
 * and ConstDefine are shared inputs, and several reporting calls go out through
 * RequestPostByUserState or Task.Factory.StartNew without waiting.
 */
using ClientCommon.ApiDto;
using ClientCommon.Dto;
using ClientCommon.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using ClientCommon.Api;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using ClientCommon.Service;
using ClientCommon.Log;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using coursewarePaperParams = ClientCommon.ApiDto.getRelevantInfoParams;
using CoursewarePaperStatisticsRequest = ClientCommon.ApiDto.queryPaperStatusParams;
using JudgeBindingWechatParams = System.Object;
using judgeIsDroplineParams = System.Object;
using uploadTokenParams = System.Object;
using liveAssistRecordSoftListParams = System.Object;

namespace ClientCommon.Helper
{
    public static partial class ApiHelper
    {

        /// <summary>
        /// Builds request parameters without the session token. It passes isHasToken = false, so
        /// the output holds only the non-null top-level fields of value, even when a user is signed
        /// in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RequestParams GetOneParams(object value, string name = "params", string url = "")
        {
            return GetParams(value, name, url, false);
        }

        /// <summary>
        /// Builds request parameters with the session token appended when
        /// GlobalVariable.CurrentUser is set. If nobody is signed in, the result is the same as
        /// GetOneParams, and no error is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RequestParams GetParamsByUser(object value, string name = "params", string url = "")
        {
            return GetParams(value, name, url, true);
        }

        /// <summary>
        /// Flattens any object into a JSON dictionary through a round trip: serialize, deserialize
        /// to Dictionary&lt;string, object&gt;, filter, then serialize again. Only the filtered
        /// dictionary reaches RequestParams.Params, and name goes into RequestParams.Name
        /// unchanged. For example, value new { id = "7", tag = (string)null } with isHasToken true
        /// and a signed-in user yields Params {"id":"7","token":"&lt;user token&gt;"}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RequestParams GetParams(object value, string name, string url, bool isHasToken)
        {
            var requestParam = new RequestParams();
            // Holds only the entries that survive the null filter, plus the optional token. A null
            // value skips the whole block, so this stays empty and Params becomes "{}".
            Dictionary<string, object> newdic = new Dictionary<string, object>();
            var requestBody = "{}";
            if (value != null)
            {
                // value must serialize to a JSON object. An array or a bare scalar cannot be
                // deserialized into Dictionary<string, object>, and Json.NET throws instead of
                // returning.
                requestBody = JsonConvert.SerializeObject(value);
                // Nested objects and arrays come back as JObject or JArray values, so
                // re-serializing them further down keeps their structure. Only the top level is
                // flattened into keys.
                var Dic = JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(requestBody.ToString());
                if (Dic != null)
                {
                    foreach (var item in Dic)
                    {
                        // Drops top-level JSON nulls, so {"a":1,"b":null} becomes {"a":1}. Null
                        // members inside nested objects are kept, because they sit inside a single
                        // JObject value.
                        if (item.Value != null)
                        {
                            newdic.Add(item.Key, item.Value);
                        }
                    }
                }
            }
            // The token is added with Dictionary.Add, so value must not already carry a non-null
            // "token" member. A duplicate key makes Add throw ArgumentException instead of
            // overwriting.
            if (GlobalVariable.CurrentUser != null && isHasToken)
            {
                newdic.Add("token", GlobalVariable.CurrentUser.token);
            }
            // Params holds JSON text, not an object. With a null value and no token it is exactly
            // "{}".
            requestParam.Params = JsonConvert.SerializeObject(newdic);
            requestParam.Name = name;
            return requestParam;
        }

        #region  登录相关接口(有关验证码请求使用同步模式)

        /// <summary>
        /// 获取验证码以及验证码ID
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<captchaResponse> GetCaptCha()
        {
            // Code -1 is the placeholder the caller gets back whenever the lambda below has not
            // replaced response. Callers that test for Code 0 therefore treat it as a failure. The
            // same seed opens almost every method in this class.
            ApiResult<captchaResponse> response = new ApiResult<captchaResponse>() { Code = -1 };
            var request = new CaptchaApi.captcha
            {
                Requestparams = new captchaParams()
            };

            // The captcha request runs inside an unstarted Task passed to TaskHelper.WaitFor. The
            // async lambda writes the result into the captured response local rather than
            // returning it, which is why response is declared outside the lambda.
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取验证码TOKEN
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<captchaTokenResponse> GetCaptChaToken()
        {
            ApiResult<captchaTokenResponse> response = new ApiResult<captchaTokenResponse>() { Code = -1 };
            // No Requestparams is assigned here, so the request carries whatever default the
            // captchaToken type sets itself.
            var request = new CaptchaApi.captchaToken
            {
            };

            // The returned result keeps Code -1 unless the lambda replaced it. No status code is
            // inspected here, so the caller must check Code and Data.
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult SendPhoneCode(string phone)
        {
            // Sends only the phone number. The overload below adds the captcha token and typed
            // code, but both share the same throttling rule.
            ApiResult response = new ApiResult() { Code = -1 };
            var request = new LoginApi.sendphonecode
            {
                Requestparams = new sendphonecodeParams
                {
                    phone = phone,
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));

            // Code 20001 is turned into a BusinessException carrying a user-facing message, so
            // callers must catch it. Every other code, including the -1 placeholder, is returned
            // for the caller to inspect.
            if (response.Code == 20001)
            {
                throw new BusinessException("发送验证码太过频繁，请稍后再试");
            }
            return response;
        }

        /// <summary>
        /// 发送短信登录验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="captchaToken"></param>
        /// <param name="captchacode"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult SendPhoneCode(string phone, string captchaToken, string captchacode)
        {
            // Same endpoint as the single-argument overload, but it also carries captchaToken and
            // captchacode. The response is handled the same way.
            ApiResult response = new ApiResult() { Code = -1 };
            var request = new LoginApi.sendphonecode()
            {
                Requestparams = new sendphonecodeParams
                {
                    phone = phone,
                    captchaToken = captchaToken,
                    captchacode = captchacode
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));

            // Same throttling rule as the other overload: 20001 throws and every other code is
            // returned as is.
            if (response.Code == 20001)
            {
                throw new BusinessException("发送验证码太过频繁，请稍后再试");
            }
            return response;
        }

        /// <summary>
        /// 加载验证码
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap LoadImg(string token)
        {
            // Fetches the captcha image for a token and returns it as a Bitmap. Any path that does
            // not produce an image ends in a BusinessException, so callers never receive null.
            var request = new CaptchaApi.captchaImage
            {
                Requestparams = new captchaParams { token = token }
            };
            Bitmap bitmap = null;
            TaskHelper.WaitFor(new Task(async () =>
            {
                // ContinueWith runs whether the image request succeeded, faulted or was cancelled.
                // The status check below picks the successful case before touching task.Result.
                bitmap = await ApiClient.Instance.RequestToImageAsync(request).ContinueWith(task =>
                 {
                     // Only RanToCompletion reads task.Result. Faulted and cancelled requests fall
                     // through to the throw, so task.Result is never read on them.
                     if (task.Status == TaskStatus.RanToCompletion)
                     {
                         // A missing Data or a null image field counts as a failed fetch and falls
                         // through to the throw.
                         if (task.Result.Data?.image != null)
                         {
                             // The image field is Base64 text. Invalid Base64 makes
                             // Convert.FromBase64String throw FormatException. The MemoryStream is
                             // left open because an Image created by Image.FromStream needs its
                             // source stream for as long as the image is used.
                             MemoryStream stream = new MemoryStream(Convert.FromBase64String(task.Result.Data.image));
                             // The as cast yields null when the decoded image is not a Bitmap. The
                             // null check after WaitFor then turns that into the same
                             // BusinessException.
                             return Image.FromStream(stream) as Bitmap;
                         }
                     }
                     throw new BusinessException("请求验证码失败");
                 });
            }));
            // The guard after WaitFor covers every case in which the continuation's value never
            // reached bitmap, for example when the cast produced null.
            if (bitmap != null)
            {
                return bitmap;
            }
            throw new BusinessException("请求验证码失败");
        }

        /// <summary>
        /// 加载验证码
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Stream LoadImageSream(string token)
        {
            // Same fetch as LoadImg, but it returns the raw decoded bytes as a stream instead of
            // building a Bitmap, which leaves image decoding to the caller.
            var request = new CaptchaApi.captchaImage
            {
                Requestparams = new captchaParams { token = token }
            };
            Stream imageStream = null;
            TaskHelper.WaitFor(new Task(async () =>
            {
                imageStream = await ApiClient.Instance.RequestToImageAsync(request).ContinueWith(task =>
                {
                    if (task.Status == TaskStatus.RanToCompletion)
                    {
                        if (task.Result.Data?.image != null)
                        {
                            // The new MemoryStream starts at position 0, ready to read. The caller
                            // takes ownership of it and is responsible for disposing it.
                            return new MemoryStream(Convert.FromBase64String(task.Result.Data.image));
                        }
                    }
                    throw new BusinessException("请求验证码失败");
                });
            }));
            // A null stream at this point means no decoded image came back, so the same
            // BusinessException is thrown instead of returning null.
            if (imageStream != null)
            {
                return imageStream;
            }
            throw new BusinessException("请求验证码失败");
        }


        /// <summary>
        /// 账号密码登录
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="UserPwd"></param>
        /// <param name="token"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<loginResponse> Login(string UserName, string UserPwd, string token, string code)
        {
            ApiResult<loginResponse> response = new ApiResult<loginResponse>() { Code = -1 };
            // The client version is read once and placed in the request, so the server can see
            // which build is logging in.
            var clientVersion = GetClientVersion();
            // The password is passed through DesEncrypt.Encrypt with ConstDefine.AESKey before it
            // goes into the request, so loginParams carries only the encrypted form. The terminal
            // type, client version and public IP are filled in here as well.
            var request = new LoginApi.login
            {
                Requestparams = new loginParams
                {
                    userName = UserName,
                    password = DesEncrypt.Encrypt(UserPwd, ConstDefine.AESKey),
                    logintoken = token,
                    logincode = code,
                    terminalType = ConstDefine.terminalType,
                    clientVersion = clientVersion,
                    networkIp = AccessInfoService.GetPublicIp()                   
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            // The login response's isEndHaveOpen flag is trusted only when it is false. When it is
            // true, the flag is checked again with CourseWareHelper.CheckCloseEndVideoLimit.
            if (response.Data != null && response.Data.isEndHaveOpen)
            {
                ApiResult<CheckCoursewareLimitDto> limit = CourseWareHelper.CheckCloseEndVideoLimit();
                // The login flag is overwritten only when the follow-up check returns Code 0 with
                // Data. For example, login true with limit Code 0 and IsEndHaveOpen false gives
                // false. Login true with limit Code -1 stays true.
                if (limit.Code == 0 && limit.Data != null)
                {
                    response.Data.isEndHaveOpen = limit.Data.IsEndHaveOpen;
                }
            }
            return response;
        }

        /// <summary>
        /// 手机登录
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="phonecode"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<loginResponse> PhoneLogin(string phone, string phonecode)
        {
            ApiResult<loginResponse> response = new ApiResult<loginResponse>() { Code = -1 };
            var clientVersion = GetClientVersion();
            // Phone login mirrors Login's request and recheck. The only difference is the
            // credentials: a phone number and an SMS code in place of a user name, encrypted
            // password and captcha pair.
            var request = new LoginApi.phoneLogin
            {
                Requestparams = new phoneLoginParams
                {
                    phone = phone,
                    phonecode = phonecode,
                    terminalType = ConstDefine.terminalType,
                    clientVersion = clientVersion,
                    networkIp = AccessInfoService.GetPublicIp()
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            // Same recheck as Login: a true isEndHaveOpen is replaced by CheckCloseEndVideoLimit's
            // value only when that call returns Code 0 with Data.
            if (response.Data != null && response.Data.isEndHaveOpen)
            {
                ApiResult<CheckCoursewareLimitDto> limit = CourseWareHelper.CheckCloseEndVideoLimit();
                if (limit.Code == 0 && limit.Data != null)
                {
                    response.Data.isEndHaveOpen = limit.Data.IsEndHaveOpen;
                }
            }

            return response;
        }

        /// <summary>
        /// Copies each field of the offline login record into the request one by one. OffLinecookie
        /// maps to offlineCookie. logmodel must not be null, because its members are read directly.
        /// The server's reply is not returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveUserOffLineLoginLog(UserOffLineLoginLogModel logmodel)
        {
            var request = new LoginApi.saveOffLineLoginLog
            {
                Requestparams = new saveOffLineLoginLogParams
                {
                    clueTerminalHardware = logmodel.clueTerminalHardware,
                    computerSystemEnum = logmodel.computerSystemEnum,
                    computerSystemVersion = logmodel.computerSystemVersion,
                    ip = logmodel.ip,
                    java = logmodel.java,
                    macAddress = logmodel.macAddress,
                    networkType = logmodel.networkType,
                    quaberexVersion = logmodel.quaberexVersion,
                    offlineCookie = logmodel.OffLinecookie,
                    saveStatus = logmodel.saveStatus,
                    terminalFactory = logmodel.terminalFactory,
                    userId = logmodel.userId
                }
            };
            // The lambda awaits the post without capturing its result, so this method returns
            // nothing to the caller.
            TaskHelper.WaitFor(new Task(async () => { await ApiClient.Instance.RequestPostAsync(request); }));

        }

        /// <summary>
        /// 获取微信登录二维码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<WeChatLoginResponDto> GetWeChatQrCode(string linkType, string behaviorNewExtension)
        {
            ApiResult<WeChatLoginResponDto> response = new ApiResult<WeChatLoginResponDto>() { Code = -1 };
            // Requests a login QR code through RequestPostCallBackAsync rather than
            // RequestPostAsync, the same entry point used by the scan-status poll and Heart.
            // linkType and behaviorNewExtension are forwarded unchanged.
            var request = new LoginApi.coachListQRCode
            {
                Requestparams = new NewCoachParams
                {
                    linkType = linkType,
                    behaviorNewExtension = behaviorNewExtension,
                }
            };

            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostCallBackAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取微信二维码扫描状态
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<WeChatLoginStatusResponseDto> GetWechatQrCodeStatus(string caseId, string linkType)
        {
            ApiResult<WeChatLoginStatusResponseDto> response = new ApiResult<WeChatLoginStatusResponseDto>() { Code = -1 };
            // Asks for the scan state of one QR session, identified by caseId and linkType. Each
            // call is a single request, and the result is returned without inspection.
            var request = new LoginApi.coachQRCodeScanningStatus
            {
                Requestparams = new coachQRCodeScanningStatusParams
                {
                    caseId = caseId,
                    linkType = linkType,
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostCallBackAsync(request); }));
            return response;
        }

        /// <summary>
        /// 判断是否绑定微信
        /// </summary>
        /// <returns>是否绑定微信</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBidingWeChat()
        {
            // The parameter object is a plain new object(), because JudgeBindingWechatParams
            // aliases System.Object in this file, so the request carries no fields.
            ApiResult<WeChatLoginStatusResponseDto> response = new ApiResult<WeChatLoginStatusResponseDto>() { Code = -1 };
            var request = new LoginApi.judgeBindingWechat
            {
                Requestparams = new JudgeBindingWechatParams { }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            // Only an exact "N" in linkResult returns false. A missing Data (including the -1
            // placeholder case), a null linkResult or any other text all return true.
            if (response.Data?.linkResult == "N")
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> Heart()
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            var clientVersion = GetClientVersion();
            // Builds the heartbeat from the terminal type, client version and public IP, plus the
            // numeric value of TimeManager.StudyStatus as text. For example, a status whose
            // underlying value is 2 is sent as "2".
            var request = new LoginApi.heart
            {
                Requestparams = new heartParams
                {
                    terminalType = ConstDefine.terminalType,
                    clientVersion = clientVersion,
                    networkIp = AccessInfoService.GetPublicIp(),
                    status = ((int)TimeManager.StudyStatus).ToString()
                }
            };
            // Heartbeats go through RequestPostCallBackAsync, like the WeChat QR calls, rather
            // than RequestPostAsync.
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostCallBackAsync(request); }));

            // Four outcomes become SocketExceptionEx at ERROR level: 30000 (network), and the
            // three ErrorCode entries for matching site parameters, an unsupported coach and a
            // matching hardware id. They are tested in this order. Any other code, including the
            // -1 placeholder, is returned normally.
            if (response.Code == 30000)
            {
                throw new SocketExceptionEx("网络连接异常", ExceptionLevel.ERROR);
            }
            else if (response.Code == ErrorCode.GLOBAL_ERROR_USERLOGIN_SITEPARAM_IDENTICAL.Code)
            {
                throw new SocketExceptionEx(ErrorCode.GLOBAL_ERROR_USERLOGIN_SITEPARAM_IDENTICAL.Msg, ExceptionLevel.ERROR);
            }
            else if (response.Code == ErrorCode.GLOBAL_ERROR_COACH_NOT_SUPPORT.Code)
            {
                throw new SocketExceptionEx(ErrorCode.GLOBAL_ERROR_COACH_NOT_SUPPORT.Msg, ExceptionLevel.ERROR);
            }
            else if (response.Code == ErrorCode.GLOBAL_ERROR_HARDWARE_ID_IDENTICAL.Code)
            {
                throw new SocketExceptionEx(ErrorCode.GLOBAL_ERROR_HARDWARE_ID_IDENTICAL.Msg, ExceptionLevel.ERROR);
            }

            return response;
        }

        /// <summary>
        /// 判断是否掉线
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool JudgeIsDropline()
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // judgeIsDroplineParams aliases System.Object, so the request body carries no fields.
            var request = new LoginApi.judgeIsDropline
            {
                Requestparams = new judgeIsDroplineParams
                {

                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));

            // Returns false only for Code 5002. Every other outcome returns true, including
            // success, other errors and the untouched -1 placeholder.
            if (response.Code == 5002)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region（用户中心 个人相关API）

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="form"></param>
        /// <param name="token"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<userinfoResponse> UserInfo(this Form form, string token)
        {
            // Both UserInfo overloads build the same request, with the token and newExtension =
            // "Y". This one can also be called as an extension method on a Form.
            ApiResult<userinfoResponse> response = new ApiResult<userinfoResponse>() { Code = -1 };
            var request = new UserCenterApi.userinfo
            {
                Requestparams = new userinfoParams() { token = token, newExtension = "Y" }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="token"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<userinfoResponse> UserInfo(string token)
        {
            // The plain overload for callers without a Form. The request and result handling match
            // the extension form above.
            ApiResult<userinfoResponse> response = new ApiResult<userinfoResponse>() { Code = -1 };
            var request = new UserCenterApi.userinfo
            {
                Requestparams = new userinfoParams() { token = token, newExtension = "Y" }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取视频知识点
        /// </summary>
        /// <param name="form"></param>
        /// <param name="coursewareId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<keyframeResponse> GetVideoPoint(this Form form, string coursewareId, string coursewareSourceid = "")
        {
            ApiResult<keyframeResponse> response = new ApiResult<keyframeResponse>() { Code = -1 };
            // Fetches the keyframe (knowledge point) data of a courseware. coursewareSourceid
            // defaults to "" when the caller has no source id.
            var request = new UserCenterApi.keyframe
            {
                Requestparams = new keyframeParams { coursewareId = coursewareId, coursewareSourceid = coursewareSourceid }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取试卷信息
        /// </summary>
        /// <param name="form"></param>
        /// <param name="paperId"></param>
        /// <param name="paperGainStatus"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<paperInfoResponse> GetPaperInfo(this Form form, string paperId, string paperGainStatus = "")
        {
            ApiResult<paperInfoResponse> response = new ApiResult<paperInfoResponse>() { Code = -1 };
            // Besides the paper id and the optional gain status, each paper-info request also
            // carries the client version from GetClientVersion.
            var request = new UserCenterApi.paperInfo
            {
                Requestparams = new paperInfoParams
                {
                    paperId = paperId,
                    paperGainStatus = paperGainStatus,
                    clientVersion = GetClientVersion()
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取试卷题卡
        /// </summary>
        /// <param name="form"></param>
        /// <param name="paperId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<paperQuestionResponse> GetPaperQuestionCard(this Form form, string paperId)
        {
            ApiResult<paperQuestionResponse> response = new ApiResult<paperQuestionResponse>() { Code = -1 };
            // Fetches the answer card of one paper by its id only. The response is returned
            // without checking.
            var request = new UserCenterApi.paperQuestionCard
            {
                Requestparams = new paperQuestionParams
                {
                    paperId = paperId,
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取试卷题目列表
        /// </summary>
        /// <param name="form"></param>
        /// <param name="questionIds"></param>
        /// <param name="paperId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<QuestionListResponse> GetPaperQuestionList(this Form form, string questionIds, string paperId)
        {
            ApiResult<QuestionListResponse> response = new ApiResult<QuestionListResponse>() { Code = -1 };
            // questionIds is a single string, so the caller chooses how several ids are joined.
            // The paper id is sent alongside it.
            var request = new UserCenterApi.paperQuestionList
            {
                Requestparams = new QuestionListParams
                {
                    questionIds = questionIds,
                    paperId = paperId,
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 提交试卷答案
        /// </summary>
        /// <param name="form"></param>
        /// <param name="paperAnswer"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> SubmitAnswer(this Form form, PaperAnswer paperAnswer)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // The caller's PaperAnswer object is used directly as Requestparams, without
            // rebuilding it field by field.
            var request = new UserCenterApi.paperAnswer()
            {
                Requestparams = paperAnswer
            };

            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取试卷答题简要
        /// </summary>
        /// <param name="form"></param>
        /// <param name="answersheetId"></param>
        /// <param name="answersheetdetailDecidestatus"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<AnswerBriefResponse> PaperAnswerBrief(this Form form, string answersheetId, string answersheetdetailDecidestatus = "")
        {
            ApiResult<AnswerBriefResponse> response = new ApiResult<AnswerBriefResponse>() { Code = -1 };
            // answersheetdetailDecidestatus defaults to "", so callers can ask for the brief
            // without a status filter value.
            var request = new UserCenterApi.paperAnswerBrief
            {
                Requestparams = new paperAnswerBriefParams
                {
                    answersheetId = answersheetId,
                    answersheetdetailDecidestatus = answersheetdetailDecidestatus
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取试卷成绩
        /// </summary>
        /// <param name="form"></param>
        /// <param name="paperIds"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<PaperScore> PaperScore(this Form form, string paperIds, string sourceType = "SYVABEX")
        {
            ApiResult<PaperScore> response = new ApiResult<PaperScore>() { Code = -1 };
            // sourceType defaults to the same literal used by PaperAnswer and PaperAuthenication.
            // paperIds is one string carrying the ids.
            var request = new UserCenterApi.paperScore
            {
                Requestparams = new paperScoreParams
                {
                    paperIds = paperIds,
                    sourceType = sourceType
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取试卷解析
        /// </summary>
        /// <param name="form"></param>
        /// <param name="answerSheetRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<AnswerSheetReponse> GetAnswerSheet(this Form form, AnswerSheetRequest answerSheetRequest)
        {
            ApiResult<AnswerSheetReponse> response = new ApiResult<AnswerSheetReponse>() { Code = -1 };
            // The caller-built AnswerSheetRequest is used directly as the parameter object.
            var request = new UserCenterApi.paperAnswerSheet
            {
                Requestparams = answerSheetRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取试题解析
        /// </summary>
        /// <param name="form"></param>
        /// <param name="questionIds"></param>
        /// <param name="structType">Y表示复合题的子题结构  M表示复合结构</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<QuestionParse> GetQuestionParse(this Form form, string questionIds, string structType = "")
        {
            ApiResult<QuestionParse> response = new ApiResult<QuestionParse>() { Code = -1 };
            // structType defaults to "" when the caller does not pick one of the documented
            // values.
            var request = new UserCenterApi.paper_question_parse
            {
                Requestparams = new paper_question_parseParams
                {
                    questionIds = questionIds,
                    structType = structType
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取班级到期时间
        /// </summary>
        /// <param name="classIds"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<GradeExpireReponse> GetGradeExpireTime(List<string> classIds)
        {
            ApiResult<GradeExpireReponse> response = new ApiResult<GradeExpireReponse>() { Code = -1 };
            // classIds is serialized into a JSON string and placed in one field, so the server
            // receives text, not an array. For example, ["c1","c2"] is sent as the string
            // ["c1","c2"], and a null list becomes the text "null".
            var request = new UserCenterApi.GradeExpireList()
            {
                Requestparams = new GradeExpireParams
                {
                    classIdTypes = JsonConvert.SerializeObject(classIds)
                }
            };
            TaskHelper.WaitFor(new Task(async () =>
            {
                response = await ApiClient.Instance.RequestPostAsync(request);
            }));
            return response;
        }


        /// <summary>
        /// 获取班级到期时间
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<GradeExpireReponse> GetGradeExpireTime()
        {
            ApiResult<GradeExpireReponse> response = new ApiResult<GradeExpireReponse>() { Code = -1 };
            // The parameterless overload calls a different endpoint (GradeExpire instead of
            // GradeExpireList) with an empty parameter object, so no class ids are sent.
            var request = new UserCenterApi.GradeExpire()
            {
                Requestparams = new UserCenter.GradeExpire.GradeExpireParams() { }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }
        #endregion

        #region (首页相关接口)

        /// <summary>
        /// 课件目录信息查询
        /// </summary>
        /// <param name="form"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CatalogResponse> GetCatalog(this Form form, CatalogRequest request)
        {
            ApiResult<CatalogResponse> response = new ApiResult<CatalogResponse>() { Code = -1 };
            // The caller's CatalogRequest is wrapped without changes. The local named
            // Requestparams is the wrapper request, not its parameters.
            var Requestparams = new CatalogApi.catalog
            {
                Requestparams = request
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(Requestparams); }));
            return response;
        }

        /// <summary>
        /// 课件目录信息查询
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CatalogResponse> GetCatalog(this Form form, string classId, string classTypeId, string ctapId, string subjectId,
            string modulId, string coursemodulId, string courseId, string coursewareId)
        {
            ApiResult<CatalogResponse> response = new ApiResult<CatalogResponse>() { Code = -1 };
            // Copies the eight ids into a CatalogRequest and sends it through the same catalog
            // endpoint as the other overload.
            CatalogRequest request = new CatalogRequest()
            {
                ClassId = classId,
                ClassTypeId = classTypeId,
                CtapId = ctapId,
                SubjectId = subjectId,
                ModulId = modulId,
                CoursemodulId = coursemodulId,
                CourseId = courseId,
                CoursewareId = coursewareId,
            };
            var Requestparams = new CatalogApi.catalog
            {
                Requestparams = request
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(Requestparams); }));
            return response;
        }

        /// <summary>
        /// 获取课件文档查看URL
        /// </summary>
        /// <param name="form"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<DocumentImgResponse> GetDocumentImg(this Form form, string filePath)
        {
            ApiResult<DocumentImgResponse> response = new ApiResult<DocumentImgResponse>() { Code = -1 };
            // Sends the file path for document conversion and returns the server's
            // DocumentImgResponse as is.
            var request = new CourseWareDocumentConvertApi.PdfDocumentConvert
            {
                Requestparams = new DocumentImgRequest { filePath = filePath }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 课件文档列表
        /// </summary>
        /// <param name="form"></param>
        /// <param name="documentCourseWareRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<DownDocumentReponse> GetCourseWareNote(this Form form, DocumentCourseWareRequest documentCourseWareRequest)
        {
            ApiResult<DownDocumentReponse> response = new ApiResult<DownDocumentReponse>() { Code = -1 };
            // Sends the caller's request for the courseware document list and returns the result
            // unchecked.
            var request = new DownLoadApi.DownListApi
            {
                Requestparams = documentCourseWareRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 课件视频
        /// </summary>
        /// <param name="form"></param>
        /// <param name="catalogId"></param>
        /// <param name="classId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CatalogVideoResponse> GetCourseWareVideo(this Form form, string catalogId, string classId)
        {
            ApiResult<CatalogVideoResponse> response = new ApiResult<CatalogVideoResponse>() { Code = -1 };
            CatalogVideoRequest request = new CatalogVideoRequest() { CatalogId = catalogId };
            // ClassId is set only when classId is non-empty. A null or "" value leaves the
            // property at whatever CatalogVideoRequest starts with.
            if (!string.IsNullOrEmpty(classId))
            {
                request.ClassId = classId;
            }
            var Requestparams = new CatalogApi.catalogVideo
            {
                Requestparams = request
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(Requestparams); }));
            return response;
        }

        /// <summary>
        /// 文档上传记录
        /// </summary>
        /// <param name="downRequest"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> UploadDownRecord(DownRequest downRequest)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // Unlike the play-record uploads below, this one waits through TaskHelper.WaitFor and
            // returns the ApiResult.
            var request = new DownLoadApi.UploadDownApi
            {
                Requestparams = downRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 视频播放记录上传
        /// </summary>
        /// <param name="playRecordRequest"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UploadPlayRecord(PlayRecordRequest playRecordRequest)
        {
            var request = new DownLoadApi.UploadVideolineApi
            {
                Requestparams = playRecordRequest
            };
            // Handed to RequestPostByUserState without WaitFor, so this method returns without a
            // result. Whether and when the record is sent is decided inside ApiClient.
            ApiClient.Instance.RequestPostByUserState(request);
        }

        /// <summary>
        /// 上报试题试卷播放记录
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="coursewareId"></param>
        /// <param name="playrdMcc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UploadPaperRecord(string classId, string coursewareId, string playrdMcc)
        {
            // The parameters are an anonymous object holding classId, coursewareId and playrdMcc,
            // passed through unchanged.
            var request = new DownLoadApi.UploadPaperLineApi()
            {
                Requestparams = new { classId = classId, coursewareId = coursewareId, playrdMcc = playrdMcc }
            };
            // A Thread is built here but not started. It is passed to RequestPostByUserState, and
            // its only work is the "UploadPaperLineApi done" log line.
            ApiClient.Instance.RequestPostByUserState(request, new Thread(() =>
            {
                Logger.Info("UploadPaperLineApi done");
            }));
        }
        #endregion

        #region 视频登录相关接口
        /// <param name="coursewareId"></param>
        /// <param name="classId"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CourseWareRelativeInfo> GetCourseWareRelativeInfo(string coursewareId, string classId)
        {
            ApiResult<CourseWareRelativeInfo> response = new ApiResult<CourseWareRelativeInfo>() { Code = -1 };
            // Queries the courseware's related info for a class and returns the response
            // unchecked.
            var request = new CoursewareInfo.getRelevantInfo
            {
                Requestparams = new getRelevantInfoParams { coursewareId = coursewareId, classId = classId }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 视频播放过程中点击答题卡 列出所有题目和计算是否行完成率可看PaperModel里writePaper
        /// </summary>
        /// <param name="paperId"></param>
        /// <param name="coursewareId"></param>
        /// <param name="classId"></param>
        /// <param name="sourceType">来源类型</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<PaperAnswerData> PaperAnswer(string paperId, string coursewareId, string classId, string sourceType = "SYVABEX")
        {
            ApiResult<PaperAnswerData> response = new ApiResult<PaperAnswerData>() { Code = -1 };
            // The parameters are assigned one by one, and sourceType is included with its default
            // when the caller omits it.
            paperAnswerParams paperAnswer = new paperAnswerParams();
            paperAnswer.paperId = paperId;
            paperAnswer.coursewareId = coursewareId;
            paperAnswer.classId = classId;
            paperAnswer.sourceType = sourceType;
            var request = new PaperApi.paperAnswer
            {
                Requestparams = paperAnswer
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 批量获取试卷信息
        /// </summary>
        /// <param name="paperIds"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<PaperMultiInfoDto> PaperMultiInfo(string paperIds)
        {
            ApiResult<PaperMultiInfoDto> response = new ApiResult<PaperMultiInfoDto>() { Code = -1 };
            // paperIds is one string, so the caller chooses how several ids are joined for the
            // batch request.
            var request = new PaperApi.paperMultiInfo
            {
                Requestparams = new paperMultiInfoParams
                {
                    paperIds = paperIds
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        #endregion

        #region 章节学习API接口

        /// <summary>
        /// 获取班级班型列表
        /// </summary>
        /// <param name="form"></param>
        /// <param name="classListRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<ClassListResponse> GetNewUserClassList(this Form form, ClassListRequest classListRequest)
        {
            ApiResult<ClassListResponse> response = new ApiResult<ClassListResponse>() { Code = -1 };
            // Passes the caller's class list request through unchanged.
            var request = new ClassLessonDetailApi.getNewUserClassList
            {
                Requestparams = classListRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 文档课件列表（课件笔记）
        /// </summary>
        /// <param name="form"></param>
        /// <param name="documentRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<DownDocumentReponse> GetDownDocumentList(this Form form, DownDocumentRequest documentRequest)
        {
            ApiResult<DownDocumentReponse> response = new ApiResult<DownDocumentReponse>() { Code = -1 };
            // Passes the caller's document request through unchanged.
            var request = new ClassLessonDetailApi.downLoadListApi
            {
                Requestparams = documentRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取点击视频链接
        /// </summary>
        /// <param name="form"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<DotVideoResponse> GetDotVideoUrl(this Form form, DotVideoRequest request)
        {
            ApiResult<DotVideoResponse> response = new ApiResult<DotVideoResponse>() { Code = -1 };
            // Passes the caller's dot-video request through unchanged.
            var Requestparams = new DownLoadApi.vedioLinkApi
            {
                Requestparams = request
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(Requestparams); }));
            return response;
        }

        /// <summary>
        /// 获取班期信息
        /// </summary>
        /// <param name="classId">班级id</param>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<ClassPeriodDto> GetClassPeriod(string classId, string userId)
        {
            ApiResult<ClassPeriodDto> response = new ApiResult<ClassPeriodDto>() { Code = -1 };
            // Both the class id and the user id are supplied by the caller. The current user is
            // not read here.
            var request = new OtherApi.classPeriodApi
            {
                Requestparams = new classPeriodParams
                {
                    classId = classId,
                    userId = userId
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }
        #endregion

        #region 收藏接口

        /// <summary>
        ///收藏问题
        /// </summary>
        /// <param name="form"></param>
        /// <param name="collectAddRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> CollectAdd(this Form form, CollectAddRequest collectAddRequest)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // Adds a favourite from the caller-built request and returns the raw result.
            var request = new CollectQuestionApi.CollectAddApi
            {
                Requestparams = collectAddRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;


        }

        /// <summary>
        ///取消收藏问题
        /// </summary>
        /// <param name="form"></param>
        /// <param name="collectCancelRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> CollectCancel(this Form form, CollectCancelRequest collectCancelRequest)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // Removes a favourite. It mirrors CollectAdd with a cancel request.
            var request = new CollectQuestionApi.CollectCancelApi
            {
                Requestparams = collectCancelRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;


        }

        /// <summary>
        /// 题目收藏状态批量查询
        /// </summary>
        /// <param name="form"></param>
        /// <param name="collectStatusRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CollectBatchqueryResponse> CollectStatus(this Form form, CollectBatchqueryRequest collectStatusRequest)
        {
            ApiResult<CollectBatchqueryResponse> response = new ApiResult<CollectBatchqueryResponse>() { Code = -1 };
            // Queries the favourite state of several questions in one call. The response type is
            // CollectBatchqueryResponse.
            var request = new CollectQuestionApi.CollectBatchqueryApi
            {
                Requestparams = collectStatusRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// （收藏）题目列表
        /// </summary>
        /// <param name="form"></param>
        /// <param name="collectListRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> CollectList(this Form form, CollectListRequest collectListRequest)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // Returns ApiResult<object>, so callers must convert Data themselves.
            // CollectQuestionList below uses a different endpoint and has a typed response.
            var request = new CollectQuestionApi.CollectListApi
            {
                Requestparams = collectListRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// （收藏）题目列表
        /// </summary>
        /// <param name="form"></param>
        /// <param name="collectQuestionListRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CollectQuestionListResponse> CollectQuestionList(this Form form, CollectQuestionListRequest collectQuestionListRequest)
        {
            ApiResult<CollectQuestionListResponse> response = new ApiResult<CollectQuestionListResponse>() { Code = -1 };
            // Typed list call on the CollectListData endpoint, which returns
            // CollectQuestionListResponse.
            var request = new CollectQuestionApi.CollectListData
            {
                Requestparams = collectQuestionListRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }
        #endregion

        #region 智能学习API接口

        /// <summary>
        /// 智能学习项目查询
        /// </summary>
        /// <param name="form"></param>
        /// <param name="projectInfoRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<ProjectInfoResponse> Projectinfo(this Form form, ProjectInfoRequest projectInfoRequest)
        {
            ApiResult<ProjectInfoResponse> response = new ApiResult<ProjectInfoResponse>() { Code = -1 };
            // Passes the caller's project query through unchanged.
            var request = new WisdomLearningApi.projectinfo
            {
                Requestparams = projectInfoRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 班级开启智习
        /// </summary>
        /// <param name="form"></param>
        /// <param name="classId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> WisdomEnable(this Form form, string classId)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // The literal is larger than int.MaxValue (200103101002 > 2147483647), so var makes
            // typeValue a long. RunType.Live swaps in the other literal, and every other run type
            // keeps this one.
            var typeValue = 200103101002;
            if (ConstDefine.RunType == RunType.Live)
            {
                typeValue = 200108101002;
            }

            var request = new WisdomLearningApi.wisdomEnable
            {
                Requestparams = new wisdomEnableParams
                {
                    classId = classId,
                    type = typeValue
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 班级开启智习
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> WisdomEnable(string classId)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // Same run-type switch and request as the Form overload. Both overloads must be
            // changed together to stay in step.
            var typeValue = 200103101002;
            if (ConstDefine.RunType == RunType.Live)
            {
                typeValue = 200108101002;
            }
            var request = new WisdomLearningApi.wisdomEnable
            {
                Requestparams = new wisdomEnableParams
                {
                    classId = classId,
                    type = typeValue
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 查询试卷提交状态
        /// </summary>
        /// <param name="form"></param>
        /// <param name="coursewareId"></param>
        /// <param name="classId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> QueryPaperStatus(this Form form, string coursewareId, string classId, string modulId)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // Sends courseware, class and module ids to ask for the paper submission status. The
            // response stays untyped.
            var request = new WisdomLearningApi.queryPaperStatus
            {
                Requestparams = new queryPaperStatusParams
                {
                    coursewareId = coursewareId,
                    classId = classId,
                    modulId = modulId
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 课件是否有智习试卷
        /// </summary>
        /// <param name="form"></param>
        /// <param name="coursewareId"></param>
        /// <param name="classId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> CoursewarePaper(this Form form, string coursewareId, string classId)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // coursewarePaperParams aliases getRelevantInfoParams, so this call reuses the
            // parameter type of GetCourseWareRelativeInfo with the same two ids.
            var request = new WisdomLearningApi.coursewarePaper
            {
                Requestparams = new coursewarePaperParams
                {
                    coursewareId = coursewareId,
                    classId = classId
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 提交考试
        /// </summary>
        /// <param name="form"></param>
        /// <param name="wisdomPaperAnswer"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<object> WisdomSubmitAnswer(this Form form, WisdomPaperAnswer wisdomPaperAnswer)
        {
            ApiResult<object> response = new ApiResult<object>() { Code = -1 };
            // Submits the caller's WisdomPaperAnswer object directly as the parameters.
            var request = new WisdomLearningApi.wisdomAnswerResult
            {
                Requestparams = wisdomPaperAnswer
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取成绩单
        /// </summary>
        /// <param name="form"></param>
        /// <param name="collectStatusRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CommonTranscriptResponse> CommonTranscript(this Form form, CommonTranscriptRequest collectStatusRequest)
        {
            ApiResult<CommonTranscriptResponse> response = new ApiResult<CommonTranscriptResponse>() { Code = -1 };
            // Passes the caller's transcript request through unchanged. The parameter name does
            // not affect the request.
            var request = new WisdomLearningApi.commonTranscript
            {
                Requestparams = collectStatusRequest
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 课件智习统计
        /// </summary>
        /// <param name="form"></param>
        /// <param name="coursewareId"></param>
        /// <param name="classId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CoursewarePaperStatisticsResponse> CoursewarePaperStatistics(this Form form, string coursewareId, string classId, string modulId)
        {
            ApiResult<CoursewarePaperStatisticsResponse> response = new ApiResult<CoursewarePaperStatisticsResponse>() { Code = -1 };
            // CoursewarePaperStatisticsRequest aliases queryPaperStatusParams, so this sends the
            // same three ids as QueryPaperStatus to the statistics endpoint.
            var request = new WisdomLearningApi.coursewarePaperStatistics
            {
                Requestparams = new CoursewarePaperStatisticsRequest
                {
                    coursewareId = coursewareId,
                    classId = classId,
                    modulId = modulId
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }


        /// <summary>
        /// （新版）智能学习课后作业
        /// </summary>
        /// <param name="form"></param>
        /// <param name="ccAnswerSheetListRequest"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CCAnswerSheetListReponse> GetCCAnswerSheetList(this Form form, CCAnswerSheetListRequest ccAnswerSheetListRequest)
        {
            ApiResult<CCAnswerSheetListReponse> response = new ApiResult<CCAnswerSheetListReponse>() { Code = -1 };
            // Passes the caller's request through to the ccAnswerSheetList endpoint of LanleVia.
            var request = new LanleVia.ccAnswerSheetList
            {
                Requestparams = ccAnswerSheetListRequest
            };
            TaskHelper.WaitFor(new Task(async () =>
            {
                response = await ApiClient.Instance.RequestPostAsync(request);
            }));
            return response;
        }

        #endregion

        #region 课件试卷统计

        /// <summary>
        /// 获取课件试卷统计数
        /// </summary>
        /// <param name="coursewareId"></param>
        /// <param name="paperId"></param>
        /// <param name="classId"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<PaperAuthenicationDto> PaperAuthenication(string coursewareId, string paperId, string classId, string sourceType = "SYVABEX")
        {

            ApiResult<PaperAuthenicationDto> resposne = new ApiResult<PaperAuthenicationDto>() { Code = -1 };

            // Fills the parameters field by field, with sourceType defaulting to the literal
            // shared with PaperAnswer and PaperScore.
            paperAuthenicationParams request = new paperAuthenicationParams();
            request.coursewareId = coursewareId;
            request.paperId = paperId;
            request.classId = classId;
            request.sourceType = sourceType;

            var query = new PaperApi.paperAuthenication()
            {
                Requestparams = request
            };
            // An expression lambda assigns the captured resposne, which works the same as the
            // block-bodied lambdas elsewhere.
            TaskHelper.WaitFor(new Task(async () => resposne = await ApiClient.Instance.RequestPostAsync(query)));

            return resposne;

        }


        /// <summary>
        /// 获取班期模块信息
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<List<UserClassModuleDto>> UserClassModulesData(string classId)
        {

            ApiResult<List<UserClassModuleDto>> resposne = new ApiResult<List<UserClassModuleDto>>() { Code = -1 };

            // Requestparams = { ... } without new sets classId on the object the request type
            // already holds. userClassModules must create Requestparams itself, or a
            // NullReferenceException is thrown here.
            var query = new ClassLessonSelectiveCourseApi.userClassModules()
            {
                Requestparams =
                {
                    classId = classId,

                }
            };
            TaskHelper.WaitFor(new Task(async () => resposne = await ApiClient.Instance.RequestPostAsync(query)));

            return resposne;

        }

        #endregion


        /// <summary>
        /// 获取协议规则
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CourseAgreementRuleInfoDto> GetCourseAgreementRuleInfo(string classId)
        {

            ApiResult<CourseAgreementRuleInfoDto> resposne = new ApiResult<CourseAgreementRuleInfoDto>() { Code = -1 };

            // Same nested-initializer form: negotiatedRule must already hold a non-null
            // Requestparams for classId to be set.
            var query = new UserCenterApi.negotiatedRule()
            {
                Requestparams =
                {
                    classId = classId
                }
            };
            TaskHelper.WaitFor(new Task(async () => resposne = await ApiClient.Instance.RequestPostAsync(query)));

            return resposne;

        }

        #region 录制直播相关
        /// <summary>
        /// 获取公共的上传Token
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUploadToken()
        {
            ApiResult<FileUploadTokenDto> response = new ApiResult<FileUploadTokenDto>() { Code = -1 };
            // uploadTokenParams aliases System.Object, so the request body has no fields.
            var request = new FileUploadApi.uploadToken
            {
                Requestparams = new uploadTokenParams()
                {

                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            // Returns only the token string. A missing Data, including the -1 placeholder case,
            // yields null.
            return response.Data?.UploadToken;
        }

        /// <summary>
        /// 上传截图到文件服务
        /// </summary>
        /// <param name="url"></param>
        /// <param name="stream"></param>
        /// <param name="name"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LiveUploadCameraImageToFileServer(string url, MemoryStream stream, string name, string fileName)
        {
            // Packs the caller's stream with its form field name and file name. The stream is not
            // disposed here, so the caller still owns it.
            var imgValueModel = new ScreenCatchFileDto() { MemoryStream = stream, Name = name, FileName = fileName };

            // Here the Task comes from RequestFormPostAsync itself rather than from a wrapped
            // lambda.
            var responseTask = ApiClient.Instance.RequestFormPostAsync<object>(imgValueModel, url);
            TaskHelper.WaitFor(responseTask);

            // Reading Result after WaitFor gives the finished value. If the task faulted, Result
            // throws an AggregateException.
            var response = responseTask.Result;

            // Returns "" for a null response, and otherwise the numeric code as text, for example
            // Code 0 gives "0".
            if (response == null) { return ""; }
            return response.Code.ToString();
        }

        /// <summary>
        /// 上报记录，截屏监控
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="coursewareId"></param>
        /// <param name="monitorimageUrl"></param>
        /// <param name="livewebUrl"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LiveUploadImagePic(string classId, string coursewareId, string monitorimageUrl, string livewebUrl)
        {
            var response = new ApiResult<object>() { Code = -1 };
            // Reports the monitoring image URL and live web URL for a class and courseware.
            var request = new LiveApi.liveMonitorData
            {
                Requestparams = new liveMonitorDataParam()
                {
                    classId = classId,
                    coursewareId = coursewareId,
                    monitorimageUrl = monitorimageUrl,
                    livewebUrl = livewebUrl
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));

        }

        /// <summary>
        /// 获取直播相关信息
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="coursewareId"></param>
        /// <param name="referer"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CoureseWareLiveInfoDto> GetLiveInfo(string classId, string coursewareId, string referer)
        {
            ApiResult<CoureseWareLiveInfoDto> response = new ApiResult<CoureseWareLiveInfoDto>() { Code = -1 };
            // Besides the class and courseware ids and the referer, each request also carries the
            // client version and public IP.
            var request = new LiveApi.liveAssistGetInfo
            {
                Requestparams = new liveAssistGetInfoParams
                {
                    classId = classId,
                    coursewareId = coursewareId,
                    clientVersion = GetClientVersion(),
                    referer = referer,
                    networkIp = AccessInfoService.GetPublicIp()
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }

        /// <summary>
        /// 获取可疑录播软件列表
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<RecordSoftListDto> GetRecordSoftList()
        {
            ApiResult<RecordSoftListReponse> response = new ApiResult<RecordSoftListReponse>() { Code = -1 };
            // liveAssistRecordSoftListParams aliases System.Object, so no fields are sent.
            var request = new LiveApi.liveAssistRecordSoftListAPi
            {
                Requestparams = new liveAssistRecordSoftListParams()
            };
            //注意此处必须使用异步
            TaskHelper.WaitFor(new Task(async () =>
            {
                response = await ApiClient.Instance.RequestPostAsync(request);
            }));
            // Returns the list, or null when Data is missing. Callers must handle null separately
            // from an empty list.
            return response.Data?.RecordSoftList;
        }

        /// <summary>
        /// Logs an abnormal-study event with the user, class, course and software details, adding
        /// the public IP taken when the request is built. It returns before the post completes and
        /// gives the caller no result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AbnormalStudyLog(string abnormalType, string userId, string userName, string userYoulunum, string classId, string className, string courseId,
            string courseName, string computerSystemVersion, string clientVersion, string softwareName)
        {
            var request = new AbnormalStudyLogApi.abnormalStudyLogApi
            {
                Requestparams = new AbnormalStudyLogParams
                {
                    abnormalType = abnormalType,
                    userId = userId,
                    userName = userName,
                    userYoulunum = userYoulunum,
                    classId = classId,
                    className = className,
                    courseId = courseId,
                    courseName = courseName,
                    computerSystemVersion = computerSystemVersion,
                    clientVersion = clientVersion,
                    softwareName = softwareName,
                    networkIp = AccessInfoService.GetPublicIp()
                }
            };

            // StartNew with an async lambda returns a Task wrapping the inner post task. Neither
            // is awaited, so the method returns right away.
            Task.Factory.StartNew(async () => await ApiClient.Instance.RequestPostAsync(request));
        }

        #endregion

        #region 系统设置相关API

        /// <summary>
        /// 获取班级科目
        /// </summary>
        /// <param name="classId"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ClassSubjectReponse GetClassSubject(string classId)
        {
            ApiResult<ClassSubjectReponse> response = new ApiResult<ClassSubjectReponse>() { Code = -1 };
            // Requests the subject menu for a class and returns only Data.
            var request = new ClassLessonDetailApi.getClassSubjectMenuData
            {
                Requestparams = new getClassSubjectMenuDataParams() { classId = classId }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            // Returns null when Data is missing, including the -1 placeholder case.
            return response.Data;
        }
        #endregion

        /// <summary>
        /// 获取班级模块
        /// </summary>
        /// <param name="classId"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassModulsResponseDto> GetClassModuls(string classId, string subjectId, string classTypeId, string ctapId, string electiveShowStatus = "Y")
        {
            ApiResult<List<ClassModulsResponseDto>> response = new ApiResult<List<ClassModulsResponseDto>>() { Code = -1 };
            // The five values go into one dictionary with Add. Each key appears once, and null
            // values are allowed as dictionary values.
            Dictionary<string, string> modulInfo = new Dictionary<string, string>();
            modulInfo.Add("classId", classId);
            modulInfo.Add("subjectId", subjectId);
            modulInfo.Add("classTypeId", classTypeId);
            modulInfo.Add("ctapId", ctapId);
            modulInfo.Add("electiveShowStatus", electiveShowStatus);
            // The body is a list holding exactly one module dictionary, plus templetMark "CTAP".
            // Callers cannot ask for several modules in one call through this method.
            var request = new ClassLessonDetailApi.getClassModulsData
            {
                Requestparams = new
                {
                    modulInfoList = new List<Dictionary<string, string>>
                    {
                        modulInfo
                    },
                    templetMark = "CTAP"
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassCourseResponseDto> GetClassCouses(string classId, string classTypeId, string ctapId, string subjectId, string modulId, string electiveShowStatus = "Y")
        {
            ApiResult<List<ClassCourseResponseDto>> response = new ApiResult<List<ClassCourseResponseDto>>() { Code = -1 };

            // step "2" is sent as a string, along with templetMark "CTAP". The other
            // class-browsing calls use "3" and "4".
            ClassCourseInfo classCourseInfo = new ClassCourseInfo
            {
                classId = classId,
                subjectId = subjectId,
                classTypeId = classTypeId,
                ctapId = ctapId,
                modulId = modulId,
                step = "2",
                electiveShowStatus = electiveShowStatus
            };
            var request = new ClassLessonDetailApi.getClassModulsInfo
            {
                Requestparams = new
                {
                    classCourseInfo = classCourseInfo,
                    templetMark = "CTAP"
                }
            };

            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassModulsExtendResponseDto> GetClassModlusExtend(string classId, string pypId, string classTypeId, string ctapId, string subjectId, string electiveShowStatus = "Y")
        {
            ApiResult<List<ClassModulsExtendResponseDto>> response = new ApiResult<List<ClassModulsExtendResponseDto>>() { Code = -1 };
            // Same kind of key/value map as GetClassModuls, but this one adds pypId.
            Dictionary<string, string> modulInfo = new Dictionary<string, string>();
            modulInfo.Add("ctapId", ctapId);
            modulInfo.Add("subjectId", subjectId);
            modulInfo.Add("classId", classId);
            modulInfo.Add("classTypeId", classTypeId);
            modulInfo.Add("pypId", pypId);
            modulInfo.Add("electiveShowStatus", electiveShowStatus);

            // Unlike GetClassModuls, the dictionary is assigned directly to classInfoList without
            // a list around it.
            var request = new ClassLessonDrillExtendApi.getMosaicAchievementModulsData
            {
                Requestparams = new
                {
                    classInfoList = modulInfo
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassModulsLockExpendResponseDto> GetClassLockModlusExtend(string classId, string classTypeId, object modulInfoList)
        {
            ApiResult<List<ClassModulsLockExpendResponseDto>> response = new ApiResult<List<ClassModulsLockExpendResponseDto>>() { Code = -1 };

            // modulInfoList is typed object and passed through as is, so its shape is decided by
            // the caller.
            var request = new LockLessonNewApi.getChapterAvalModules
            {
                Requestparams = new
                {
                    classId = classId,
                    classTypeId = classTypeId,
                    modulInfoList = modulInfoList
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassCourseExpendResponseDto> GetClassCourseExpend(string classTypeId, string pypId, string classId, string ctapId, string subjectId, string modulId, string electiveShowStatus = "Y")
        {
            ApiResult<List<ClassCourseExpendResponseDto>> response = new ApiResult<List<ClassCourseExpendResponseDto>>() { Code = -1 };

            // The module map here carries ctapId, subjectId, classId, classTypeId, modulId and
            // pypId.
            Dictionary<string, string> modulInfo = new Dictionary<string, string>();
            modulInfo.Add("ctapId", ctapId);
            modulInfo.Add("subjectId", subjectId);
            modulInfo.Add("classId", classId);
            modulInfo.Add("classTypeId", classTypeId);
            modulInfo.Add("modulId", modulId);
            modulInfo.Add("pypId", pypId);
            // The map is sent under the single key modulInfo.
            var request = new ClassLessonDrillExtendApi.getClassCourseExtendData
            {
                Requestparams = new
                {
                    modulInfo = modulInfo
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassCatalogsResponseDto> GetClassCatalogs(string classTypeId, string classId, string ctapId, string subjectId, string modulId, string courseModulId, string courseId, string electiveShowStatus = "N", string courseElectiveStatus = "N")
        {
            ApiResult<List<ClassCatalogsResponseDto>> response = new ApiResult<List<ClassCatalogsResponseDto>>() { Code = -1 };
            // Catalog listing defaults electiveShowStatus to "N", unlike the module and course
            // calls that default to "Y". The step value is "3".
            ClassCatalogInfo classCatalogInfo = new ClassCatalogInfo
            {
                classId = classId,
                classTypeId = classTypeId,
                ctapId = ctapId,
                subjectId = subjectId,
                modulId = modulId,
                courseId = courseId,
                step = "3",
                coursemodulId = courseModulId,
                electiveShowStatus = electiveShowStatus,
                courseElectiveStatus = courseElectiveStatus
            };

            var request = new ClassLessonDetailApi.getClassCourseCatlogList
            {
                Requestparams = new
                {
                    classCatalogInfo = classCatalogInfo
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassCourseWareResponseDto> GetClassCourseWareList(string classTypeId, string classId, string ctapId, string subjectId, string modulId, string courseModulId, string courseId, string catalogId, string electiveShowStatus = "Y", string courseElectiveStatus = "N", string catalogElectiveStatus = "N")
        {
            ApiResult<List<ClassCourseWareResponseDto>> response = new ApiResult<List<ClassCourseWareResponseDto>>() { Code = -1 };
            // Courseware listing adds catalogId and step "4". electiveShowStatus defaults to "Y",
            // while the course and catalog elective flags default to "N".
            ClassCourseWareInfo classCourseWareInfo = new ClassCourseWareInfo
            {
                classId = classId,
                classTypeId = classTypeId,
                ctapId = ctapId,
                subjectId = subjectId,
                modulId = modulId,
                courseId = courseId,
                catalogId = catalogId,
                step = "4",
                coursemodulId = courseModulId,
                electiveShowStatus = electiveShowStatus,
                courseElectiveStatus = courseElectiveStatus,
                catalogElectiveStatus = catalogElectiveStatus
            };
            var request = new ClassLessonDetailApi.getClassCourseWareList
            {
                Requestparams = new
                {
                    classCourseWareInfo = classCourseWareInfo
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassCourseWareExtendResponseDto> GetClassCourseWareExpendList(string classTypeId, string pypId, string classId, string ctapId, string subjectId, string modulId, string courseId, object coursewareInfos, string electiveShowStatus = "Y")
        {
            ApiResult<List<ClassCourseWareExtendResponseDto>> response = new ApiResult<List<ClassCourseWareExtendResponseDto>>() { Code = -1 };
            // Parameters are nested under courseware. coursewareInfos is an object passed through
            // unchanged, so its shape is decided by the caller.
            var request = new ClassLessonDrillExtendApi.getChapterIdCoursewareExtendData
            {
                Requestparams = new
                {
                    courseware = new
                    {
                        classId = classId,
                        ctapId = ctapId,
                        subjectId = subjectId,
                        classTypeId = classTypeId,
                        modulId = modulId,
                        courseId = courseId,
                        pypId = pypId,
                        coursewareInfos = coursewareInfos,
                        electiveShowStatus = electiveShowStatus
                    }
                }

            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ClassCourseWareIntelligenStudyResponseDto> GetCourseWareIntelligentStydys(string classId, List<string> coursewareIds)
        {
            // A null or empty id list returns an empty list without any request. Once a request is
            // sent, the result can still be null when Data is missing.
            if (coursewareIds == null || coursewareIds.Count == 0)
            {
                return new List<ClassCourseWareIntelligenStudyResponseDto>();
            }

            ApiResult<List<ClassCourseWareIntelligenStudyResponseDto>> response = new ApiResult<List<ClassCourseWareIntelligenStudyResponseDto>>() { Code = -1 };
            var request = new ClassLessonDrillExtendApi.newLoginAddnewCoursewareStudyStateMark
            {
                Requestparams = new
                {
                    classId = classId,
                    coursewareIds = coursewareIds,
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ClassResponseDto GetClassList()
        {
            ApiResult<ClassResponseDto> response = new ApiResult<ClassResponseDto>() { Code = -1 };

            // Reads GlobalVariable.CurrentUser.id directly, so a user must be signed in, or a
            // NullReferenceException is thrown. Step is the string "4" here.
            var request = new UserCenterApi.newUserClassList
            {
                Requestparams = new
                {
                    Step = "4",
                    userId = GlobalVariable.CurrentUser.id,
                    terminalType = ConstDefine.terminalType
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ClassDto GetClassInfo(string classId, string coursewareId, string ctapId)
        {
            ApiResult<ClassDto> response = new ApiResult<ClassDto>() { Code = -1 };

            // Also needs a signed-in user for CurrentUser.id. Step is the integer 1 here, while
            // GetClassList sends a string.
            var request = new UserCenterApi.classInfo
            {
                Requestparams = new
                {
                    Step = 1,
                    userId = GlobalVariable.CurrentUser.id,
                    terminalType = ConstDefine.terminalType,
                    classId = classId,
                    coursewareId = coursewareId,
                    ctapId = ctapId
                }
            };
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response.Data;
        }

        /// <summary>
        /// 课件下载行为 记录接口
        /// </summary>
        /// <param name="modulId">考试模块id</param>
        /// <param name="courseId">课程Id</param>
        /// <param name="catalogId">目录Id</param>
        /// <param name="coursewareId">课件Id</param>
        /// <param name="classId">班级Id</param>
        /// <param name="cowresourceId">课件下载活动</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CoursewareDownLogSave(string modulId, string courseId, string catalogId, string coursewareId, string classId, string cowresourceId = "")
        {
            // The result is typed as a string, and only Data is returned. That means null when
            // nothing was filled in, and cowresourceId defaults to "".
            var apiResult = new ApiResult<string> { Code = -1 };
            var request = new CoursewareDownApi.saveDownLog
            {
                Requestparams = new CoursewareDownRequest
                {
                    modulId = modulId,
                    courseId = courseId,
                    catalogId = catalogId,
                    coursewareId = coursewareId,
                    classId = classId,
                    cowresourceId = cowresourceId
                }
            };
            TaskHelper.WaitFor(new Task(async () => apiResult = await ApiClient.Instance.RequestPostAsync(request)));
            return apiResult.Data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoginPusehBehavior(string userId, string clueUsername, string clueMobile, string clueLoginid, string clueEndnameorigin, string clueEndname,
            string clueOpenid, string clueUnionid, string clueNickname, string clueHeadimgurl, string xcx_AppID)
        {
            // Copies each login-behaviour field into the request DTO unchanged.
            var request = new BehaviorPushApi.LoginPusehBehavior
            {
                Requestparams = new LoginBehaviorPusehRequestDto()
                {
                    userId = userId,
                    clueUsername = clueUsername,
                    clueMobile = clueMobile,
                    clueLoginid = clueLoginid,
                    clueEndnameorigin = clueEndnameorigin,
                    clueEndname = clueEndname,
                    clueOpenid = clueOpenid,
                    clueUnionid = clueUnionid,
                    clueNickname = clueNickname,
                    clueHeadimgurl = clueHeadimgurl,
                    xcx_AppID = xcx_AppID
                }
            };

            // Sent through RequestPostByUserState without waiting, like UploadPlayRecord, so no
            // result reaches the caller.
            ApiClient.Instance.RequestPostByUserState(request);
        }
    }
}
