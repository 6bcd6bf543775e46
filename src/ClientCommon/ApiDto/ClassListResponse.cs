/*
 * Wraps a list of class entries with a count and a classIds string.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class ClassListResponse
    {
        public List<ClassListDto> data { get; set; }
        public int count { get; set; }
        public string classIds { get; set; }
    }
}
