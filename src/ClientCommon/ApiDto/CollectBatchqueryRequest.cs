/*
 * Filter fields for a batch lookup of collected items, held as plain settable string properties
 * with no logic of their own.
 */
using Newtonsoft.Json;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 批量查询收藏信息
    /// </summary>
    public class CollectBatchqueryRequest
    {
        public string collectContenttype { get; set; }
        /// <summary>
        /// Every content value for the batch travels in this one string, not in a list.
        /// </summary>
        public string collectContents { get; set; }
        public string classUniquecode { get; set; }
        public string sourceType { get; set; }
        public string projectCode { get; set; }
        public string projectId { get; set; }
        public string collectRemark { get; set; }
    }
}
