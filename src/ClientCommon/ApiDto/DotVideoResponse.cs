/*
 * Carries one string value, a video address, with no other state.
 */
namespace ClientCommon.ApiDto
{
    public class DotVideoResponse
    {
        public string videoAddress { get; set; }
    }

}
