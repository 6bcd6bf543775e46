/*
 * Courseware query filtered by catalog IDs and one class.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 查询教学专辑（课件）请求
    /// </summary>
    public class DocumentCourseWareRequest
    {
        /// <summary>
        /// Stays null unless set.
        /// </summary>
        public List<string> catalogIds { get; set; }

        public string classId { get; set; }
    }
}
