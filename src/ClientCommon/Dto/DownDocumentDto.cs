/*
 * Groups one courseware name with its direct documents and with its catalog groups, each held in a
 * separate list.
 */
using System.Collections.Generic;

namespace ClientCommon.Dto
{
    /// <summary>
    /// Neither list is created here, so both are null until assigned.
    /// </summary>
    public class DownDocumentDto
    {

        /// <summary>
        /// 课件名称
        /// </summary>
        public string CourseWareName { get; set; }

        /// <summary>
        /// 课件下的文件
        /// </summary>
        public List<CourseWareDocument> courseWareDocuments { get; set; }


        /// <summary>
        /// 课件栏目文件
        /// </summary>
        public List<DownCalalogDocument> downCalalogDocuments { get; set; }


    }
}
