/*
 * Pairs an int count with a paperQuestion list; nothing here ties count to data.Count.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class paperQuestionResponse
    {
        public int count { get; set; }

        public List<paperQuestion> data { get; set; }
    }
}
