/*
 * A reply carrying only a numeric code and a message.
 */
namespace ClientCommon.ApiDto
{
    public class SuggestResponse
    {
        public int Code { get; set; }
        public string Msg { get; set; }
    }
}
