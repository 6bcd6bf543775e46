/*
 * Wraps a list of keyframe items as data; the list stays null unless it is assigned.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class keyframeResponse
    {
        public List<keyframe> data { get; set; }
    }
}
