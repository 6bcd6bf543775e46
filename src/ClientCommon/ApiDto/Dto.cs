/*
 * Plain data holders for a transcript result: a top-level response with sheet totals, duration,
 * dates and summed question and score figures, plus a list of per-question-type rows that repeat
 * those totals, rates and scores with a second Obj-prefixed set.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class CommonTranscriptResponse
    {
        /// <summary>
        /// Held as a string, unlike the int sub totals, so callers must convert it before doing
        /// arithmetic.
        /// </summary>
        public string answersheetTotal { get; set; }
        public long answersheetDurationtime { get; set; }
        /// <summary>
        /// Dates stay as strings and nothing here parses them, so their format is whatever the
        /// source supplies.
        /// </summary>
        public string answersheetRecorddate { get; set; }
        public string answersheetModifieddate { get; set; }
        public int subQuestiontotal { get; set; }
        public int subAnswerquestiontotal { get; set; }
        public double subQuestionscore { get; set; }
        public double subAnswerscore { get; set; }
        public int subToestimatequestiontotal { get; set; }
        public List<CommonTranscriptDto> uasList { get; set; }
        public string cusObjRightRate { get; set; }
    }

    public class CommonTranscriptDto
    {
        public string uasQuestiontype { get; set; }
        public int uasQuestiontotal { get; set; }
        public int uasAnswerquestiontotal { get; set; }
        public int uasRightquestiontotal { get; set; }
        /// <summary>
        /// No range is enforced on this rate.
        /// </summary>
        public double uasRightrate { get; set; }
        public double uasQuestionscore { get; set; }
        public double uasAnswerscore { get; set; }
        public string uasModifieddate { get; set; }
        public string papersubjectId { get; set; }
        public int uasObjquestiontotal { get; set; }
        public int uasObjanswerquestiontotal { get; set; }
        public int uasObjrightquestiontotal { get; set; }
        public double uasObjRightrate { get; set; }
        public double uasObjquestionscore { get; set; }
        public double uasObjanswerscore { get; set; }
        public string papersubjectName { get; set; }
    }
}
