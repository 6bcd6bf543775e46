/*
 * Response wrapper pairing each class id with its expiry date, alongside a count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace ClientCommon.ApiDto
{
    [Serializable]
    public class GradeExpireReponse
    {
        public List<GradeExpire> data { get; set; }
        public int count { get; set; }
    }

    [Serializable]
    public class GradeExpire
    {
        public string classId { get; set; }
        /// <summary>
        /// The date stays an unparsed string.
        /// </summary>
        public string studentclassExpiredate { get; set; }
    }
}
