/*
 * Pairs an integer count with a list of paper answer sheets.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class AnswerSheetReponse
    {
        public int count { get; set; }
        public List<PaperAnswerSheet> data { get; set; }
    }
}
