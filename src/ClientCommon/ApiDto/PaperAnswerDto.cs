/*
 * Wraps one PaperAnswerData value under a settable property named data.
 */
namespace ClientCommon.ApiDto
{         
    public class PaperAnswerDto
    {      

        public PaperAnswerData data { get; set; }
    }
}
