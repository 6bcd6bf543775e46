/*
 * Holds a user's id, login name, mobile, nickname, avatar and userYoulunum, all as strings with
 * public setters and no checks.
 */
namespace ClientCommon.ApiDto
{
    public class userinfoResponse
    {
        public string userId { get; set; }

        public string userLoginname { get; set; }

        public string userMobile { get; set; }

        public string userNickname { get; set; }

        public string userAvatar { get; set; }

        public string userYoulunum { get; set; }
    }
}
