/*
 * A response envelope holding a code, a message and a list of catalog entries, each pairing a
 * project id with a catalog id and name.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class OldClassListResponse
    {
        public string Code { get; set; }
        public string Msg { get; set; }
        public List<OldClassListResponseDto> Data { get; set; }
    }

    public class OldClassListResponseDto
    {
        public string ProjectId { get; set; }

        public string CatalogId { get; set; }

        public string CatalogName { get; set; }
    }
}
