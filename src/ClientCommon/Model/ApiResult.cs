using Newtonsoft.Json;

namespace ClientCommon.Model
{
    /// <summary>
    /// 数据类型为自定义实体的接口约定
    /// </summary>
    public class ApiResult<T>:ApiResult
    {
        /// <summary>
        /// Stays default(T) when nothing assigns it, e.g. null for reference types.
        /// </summary>
        public T data { get; set; }

        /// <summary>
        /// 返回数据（即 data）
        /// </summary>
        [JsonIgnore]
        public T Data { get => data; set => data = value; }

        //错误提示
        public string errorTip { get; set; }
    }
    /// <summary>
    /// Every field is a string, so result must be compared as the text "1" or "0", not as a number.
    /// </summary>
    public class ApiResult
    {
        /// <summary>
        /// 业务名
        /// </summary>
        public string api { get; set; }
        /// <summary>
        /// 调用结果:1-成功0-失败
        /// </summary>
        public string result { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string msg {get;set;}
        /// <summary>
        /// 会话ID,用于连接请求响应
        /// </summary>
        public string gid {get;set;}
        /// <summary>
        /// 请求序号
        /// </summary>
        public string seqno {get;set;}
        /// <summary>
        /// 时间戳长度13位,不是10位
        /// </summary>
        public string timestamp { get; set; }
        /// <summary>
        /// 状态码:0-成功
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 状态码（同 Code）
        /// </summary>
        internal int code => Code;
    }
}
