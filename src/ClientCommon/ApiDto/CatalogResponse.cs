/*
 * Describes one class and course along with its catalogs, and keeps every identifier and name as a
 * string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    [Serializable]
    public class CatalogResponse
    {
        public string projectId { get; set; }
        public string classId { get; set; }
        public string subjectId { get; set; }
        public string className { get; set; }
        public string modulId { get; set; }
        public string courseModulId { get; set; }
        public string courseId { get; set; }
        public string modulName { get; set; }
        public string courseName { get; set; }
        /// <summary>
        /// The element type catalogDto is also marked Serializable, which formatter-based
        /// serialization of this object needs.
        /// </summary>
        public List<catalogDto> catalogs { get; set; }
        public string classPicurl { get; set; }
    }
}
