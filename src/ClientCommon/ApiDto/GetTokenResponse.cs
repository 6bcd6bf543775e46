/*
 * Pairs a token string with a user id string; both are null by default.
 */
namespace ClientCommon.ApiDto
{
    public class GetTokenResponse
    {
        public string token { get; set; }

        public string userId { get; set; }
    }
}
