/*
 * Represents one catalog with a name, an id and its coursewares, and is marked Serializable like
 * CatalogResponse, which lists it.
 */
using System;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    [Serializable]
    public class catalogDto
    {
        public string catalogName { get; set; }
        public string catalogId { get; set; }
        public List<coursewareDto> coursewares { get; set; }
        /// <summary>
        /// 课程过往周期
        /// </summary>
        public string catalogPastperiod { get; set; }
    }
}
