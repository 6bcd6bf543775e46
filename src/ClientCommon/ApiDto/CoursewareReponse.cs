/*
 * Response wrapper carrying its CoursewareDocument items in one data list.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class CoursewareReponse
    {
        public List<CoursewareDocument> data { get; set; }
    }
}
