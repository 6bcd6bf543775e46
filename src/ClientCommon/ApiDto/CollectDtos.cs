/*
 * Plain data holders for collection results: one response lists question types with their amounts,
 * the other pairs a count with its item list.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class CollectListResponse
    {
        public List<CollectListDto> data { get; set; }
    }

    public class CollectListDto
    {
        public string questionType { get; set; }
        public int questionTypeAmount { get; set; }
    }

    public class CollectQuestionListResponse
    {
        public int count { get; set; }
        public List<CollectQuestionListDto> data { get; set; }
    }
}
