/*
 * Response wrapper listing DocumentImg entries, each pairing a page index with a URL.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class DocumentImgResponse
    {
        public List<DocumentImg> data { get; set; }
    }

    [System.Serializable]
    public class DocumentImg
    {
        /// <summary>
        /// Held as a string.
        /// </summary>
        public string pageIndex { get; set; }

        public string url { get; set; }
    }
}
