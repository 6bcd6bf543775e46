/*
 * Describes one question entry with string ids and type, plus an int sequence that defaults to 0.
 */
namespace ClientCommon.ApiDto
{
    public class paperQuestion
    {
        public string paperquestiondetailId { get; set; }

        public string questionId { get; set; }

        public string questionType { get; set; }

        public int paperquestiondetailSeq { get; set; }

        public string papersubjectId { get; set; }
    }
}
