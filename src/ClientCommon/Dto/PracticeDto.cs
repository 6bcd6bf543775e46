using ClientCommon.ApiDto;

namespace ClientCommon.Dto
{
    /// <summary>
    /// 作业-练习试卷
    /// </summary>
    public class PracticeDto
    {
        /// <summary>
        /// 答卷
        /// </summary>
        public AnswerSheetReponse answerSheetReponse { get; set; }
        /// <summary>
        /// 试卷
        /// </summary>
        public PaperScore paperScore { get; set; }
    }
}
