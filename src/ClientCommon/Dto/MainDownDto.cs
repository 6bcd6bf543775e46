/*
 * Groups string fields for one courseware item and its document, including fileUrl and
 * DocumentMd5; every unset field reads as null.
 */
namespace ClientCommon.Dto
{
    public class MainDownDto
    {
        public string coursewareId { get; set; }
        public string vid { get; set; }
        public string classId { get; set; }
        public string coursewareName { get; set; }
        public string fileUrl { get; set; }
        public string catalogName { get; set; }
        public string CourseWareType { get; set; }
        public string DocumentMd5 { get; set; }
        public string DocumentName { get; set; }
    }
}
