/*
 * Extends VideoTime, pairing its Vid and Time with a user id.
 */
namespace ClientCommon.Dto
{
    public class VideoRecordDto : VideoTime
    {

        public string UserId
        {
            get;
            set;
        }
    }
}
