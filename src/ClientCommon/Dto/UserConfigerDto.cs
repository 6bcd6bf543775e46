/*
 * Carries a user id with two integer download counts; no bounds are enforced on either.
 */
namespace ClientCommon.Dto
{
    public class UserConfigerDto
    {

        public string UserId
        {
            get;
            set;
        }

        public int VideoDownCount
        {
            get;
            set;
        }

        public int FileDownCount
        {
            get;
            set;
        }
    }
}
