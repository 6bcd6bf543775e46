using System.Collections.Generic;

namespace ClientCommon.Dto
{
    /// <summary>
    /// Batches several api calls into one request that shares a single TOKEN.
    /// </summary>
    public class RequestParams
    {
        public List<ApiDto> apis { get; set; }
        /// <summary>
        /// token
        /// </summary>
        public string TOKEN { get; set; }
        /// <summary>
        /// storage 本地缓存 cookis 客户端提供的参数
        /// </summary>
        public string ctype { get; set; }
        /// <summary>
        /// 参数（JSON）
        /// </summary>
        public string Params { get; set; }
        /// <summary>
        /// 参数名
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// params is typed as object, so any serializable shape can be passed per api.
    /// </summary>
    public class ApiDto
    {
        /// <summary>
        /// api
        /// </summary>
        public string api { get; set; }
        /// <summary>
        /// api 参数
        /// </summary>
        public object @params { get; set; }
    }
}
