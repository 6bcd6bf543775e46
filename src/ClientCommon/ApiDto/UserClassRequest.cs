/*
 * Holds a list of UserClassDto term entries under one data property.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 学期集合响应
    /// </summary>
    public class UserClassRequest
    {
        public List<UserClassDto> data { get; set; }
    }
}
