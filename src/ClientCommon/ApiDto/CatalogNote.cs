/*
 * Groups one catalog's courseware handout entries under that catalog's string name and id.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class CatalogNote
    {
        public string catalogName { get; set; }
        public string catalogId { get; set; }
        public List<CatalogNoteDto> coursewareHandouts { get; set; }
    }
}
