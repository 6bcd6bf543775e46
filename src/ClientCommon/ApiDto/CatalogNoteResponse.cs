/*
 * Wraps a list of catalog note groups in one data property.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class CatalogNoteResponse
    {
        public List<CatalogNote> data { get; set; }
    }
}
