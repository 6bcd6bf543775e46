/*
 * Pairs a Vid string with a long Time; VideoRecordDto extends it.
 */
namespace ClientCommon.Dto
{
    public class VideoTime
    {

        public string Vid
        {
            get;
            set;
        }

        public long Time
        {
            get;
            set;
        }
    }
}
