/*
 * Holds string identifiers for a class and a courseware, plus a courseware online URL.
 */
namespace ClientCommon.ApiDto
{
    public class DotVideoRequest
    {
        public string classId { get; set; }
        public string coursewareId { get; set; }
        public string playrdNeed { get; set; }
        public string coursewareOnlineurl { get; set; }
    }

}
