/*
 * Groups a paper's summary values: question total and duration as ints, the score total as a
 * double, and the name and codes as strings.
 */
namespace ClientCommon.ApiDto
{
    public class paperInfoResponse
    {
        public int questionTotal { get; set; }

        public int examDuration { get; set; }

        public string paperName { get; set; }

        /// <summary>
        /// Because this is a double, fractional score totals are kept.
        /// </summary>
        public double paperScoretotal { get; set; }

        public string papertypeCode { get; set; }

        public string classUniquecode { get; set; }

        public string projectId { get; set; }

        public string projectCode { get; set; }
    }
}
