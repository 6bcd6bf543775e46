namespace ClientCommon.Dto
{
   /// <summary>
   /// Carries the user id, secret key and read token the player uses to authenticate playback; all
   /// three are plain strings with no checks here.
   /// </summary>
   public class PlayAuthenticationDto
    {
        /// <summary>
        /// userId
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// secretkey
        /// </summary>
        public string secretkey { get; set; }

        /// <summary>
        /// readToken
        /// </summary>
        public string readToken { get; set; }
    }
}
