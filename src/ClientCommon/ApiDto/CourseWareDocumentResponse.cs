/*
 * Wraps a list of courseware catalogs, each pairing an id and a name with CatalogInfo entries;
 * lists stay null until assigned.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class CourseWareDocumentResponse
    {
        public List<CourseWareDocumentDto> data { get; set; }
    }

    public class CourseWareDocumentDto
    {
        public string catalogId { get; set; }
        public string catalogName { get; set; }
        public List<CatalogInfo> catalogInfos { get; set; }
    }

}
