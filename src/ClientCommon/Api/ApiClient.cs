using ClientCommon.ApiDto;
using ClientCommon.Log;
using ClientCommon.Model;
using Common.Model;
using LanleVia.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ClientCommon.Api
{
    /// <summary>
    /// 接口请求：路径为“接口类/请求类”（接口类之外的请求为“命名空间/请求类”），返回 data 的类型为 TResponse
    /// </summary>
    public abstract class ApiRequest<TResponse>
    {
        /// <summary>
        /// Examples: CaptchaApi.captcha gets the path "CaptchaApi/captcha". A request class that is
        /// not nested in a type uses its full namespace, so LanleVia.ccAnswerSheetList gets
        /// "LanleVia/ccAnswerSheetList". Renaming a class or its container changes the URL.
        /// </summary>
        public virtual string Path => (GetType().DeclaringType?.Name ?? GetType().Namespace) + "/" + GetType().Name;

        public virtual HttpMethod Method => HttpMethod.Post;

        public abstract object Params { get; }
    }

    /// <summary>
    /// 带参数的接口请求
    /// </summary>
    public class ApiRequest<TParams, TResponse> : ApiRequest<TResponse> where TParams : new()
    {
        /// <summary>
        /// TParams needs a parameterless constructor, so the parameters start out non-null. With
        /// TParams = object the JSON body is "{}".
        /// </summary>
        public TParams Requestparams { get; set; } = new TParams();

        public override object Params => Requestparams;
    }

    /// <summary>
    /// 接口客户端：以 JSON 向 App.config 的 apiUrl 发送请求，请求头 token 为登录所得的令牌；
    /// 返回 {code, msg, data}，网络异常时 Code 为 NetworkErrorCode
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// 网络连接异常
        /// </summary>
        public const int NetworkErrorCode = 30000;

        public static ApiClient Instance { get; } = new ApiClient();

        private readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private static string BaseUrl => ConfigurationManager.AppSettings["apiUrl"];

        /// <summary>
        /// 发送请求；服务端答复令牌失效时执行 TokenLoseEfficacyV1.LoseEfficacyAction
        /// </summary>
        public Task<ApiResult<T>> RequestPostAsync<T>(ApiRequest<T> request)
        {
            return SendAsync(request, true);
        }

        /// <summary>
        /// 发送请求，结果全部交给调用方处理
        /// </summary>
        public Task<ApiResult<T>> RequestPostCallBackAsync<T>(ApiRequest<T> request)
        {
            return SendAsync(request, false);
        }

        /// <summary>
        /// 已登录时在后台发送，完成后启动 done
        /// </summary>
        public void RequestPostByUserState<T>(ApiRequest<T> request, Thread done = null)
        {
            if (GlobalVariable.CurrentUser == null)
            {
                return;
            }
            // The continuation runs whether the request succeeded, failed or was cancelled. A
            // Thread can only be started once, so each call needs a new, unstarted one.
            RequestPostAsync(request).ContinueWith(task => done?.Start());
        }

        /// <summary>
        /// 请求图片（参数在查询串中），图片以 Base64 放在 data.image
        /// </summary>
        public async Task<ApiResult<T>> RequestToImageAsync<T>(ApiRequest<T> request)
        {
            // Properties whose value is null are left out. Names and values are percent-escaped,
            // so {token:"a b"} becomes "token=a%20b".
            var query = string.Join("&", JObject.FromObject(request.Params).Properties().Where(p => p.Value.Type != JTokenType.Null)
                .Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(p.Value.ToString())));
            var message = new HttpRequestMessage(request.Method, BaseUrl + request.Path + "?" + query);
            return await SendAsync<T>(message, false, bytes => new JObject { ["code"] = 0, ["data"] = new JObject { ["image"] = Convert.ToBase64String(bytes) } }).ConfigureAwait(false);
        }

        /// <summary>
        /// 以 multipart/form-data 上传文件
        /// </summary>
        public Task<ApiResult<T>> RequestFormPostAsync<T>(ScreenCatchFileDto file, string url)
        {
            var form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(file.MemoryStream.ToArray()), file.Name, file.FileName);
            // The url is used as given, without BaseUrl. Expired tokens are still reported.
            return SendAsync<T>(new HttpRequestMessage(HttpMethod.Post, url) { Content = form }, true, null);
        }

        private async Task<ApiResult<T>> SendAsync<T>(ApiRequest<T> request, bool checkToken)
        {
            var message = new HttpRequestMessage(request.Method, BaseUrl + request.Path)
            {
                Content = new StringContent(JsonConvert.SerializeObject(request.Params), Encoding.UTF8, "application/json")
            };
            // The login token is stored after the reply so that every later request carries it in
            // the token header.
            var result = await SendAsync<T>(message, checkToken, null).ConfigureAwait(false);
            // 登录所得的令牌用于之后的请求
            if (result.Data is loginResponse login && login.token != null)
            {
                GlobalVariable.CurrentUser = new UserDataModel { UserId = login.userId, Token = login.token };
            }
            else if (result.Data is WeChatLoginStatusResponseDto scan && scan.token != null)
            {
                GlobalVariable.CurrentUser = new UserDataModel { UserId = scan.userId, Token = scan.token };
            }
            return result;
        }

        /// <summary>
        /// The token header is added only when a token is known. A non-success status returns that
        /// HTTP code with the raw body as msg. Connection failures, the 30 s timeout
        /// (TaskCanceledException) and malformed JSON all return NetworkErrorCode instead of
        /// throwing.
        /// </summary>
        private async Task<ApiResult<T>> SendAsync<T>(HttpRequestMessage message, bool checkToken, Func<byte[], JObject> image)
        {
            if (GlobalVariable.CurrentUser?.token != null)
            {
                message.Headers.Add("token", GlobalVariable.CurrentUser.token);
            }
            try
            {
                using (var response = await client.SendAsync(message).ConfigureAwait(false))
                {
                    // The body is read before the status check so that error replies keep their
                    // text in msg.
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        return new ApiResult<T> { Code = (int)response.StatusCode, msg = Encoding.UTF8.GetString(body) };
                    }
                    var result = image != null && response.Content.Headers.ContentType?.MediaType?.StartsWith("image/") == true
                        ? image(body).ToObject<ApiResult<T>>()
                        : JsonConvert.DeserializeObject<ApiResult<T>>(Encoding.UTF8.GetString(body));
                    // Only callers that pass checkToken react to an expired token.
                    // RequestPostCallBackAsync and RequestToImageAsync leave that to the caller.
                    if (checkToken && result.Code == ErrorCode.GLOBAL_ERROR_TOKEN_EXPIRED.Code)
                    {
                        TokenLoseEfficacyV1.LoseEfficacyAction?.Invoke();
                    }
                    return result;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is JsonException)
            {
                Logger.Error("请求 {} 失败 {}", message.RequestUri, e.Message);
                return new ApiResult<T> { Code = NetworkErrorCode, msg = "网络连接异常" };
            }
        }
    }
}
