/*
 * Wraps a list of CoursewareDocumentDto items under data, which stays null until set.
 */
namespace ClientCommon.Dto
{
    using System.Collections.Generic;

    public class MoreDocumentDto
    {
        public List<CoursewareDocumentDto> data { get; set; }
    }
}
