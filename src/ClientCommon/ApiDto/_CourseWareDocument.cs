/*
 * Plain data carrier with three settable string properties, each null until assigned.
 */
namespace ClientCommon.ApiDto
{
    public class _CourseWareDocument
    {
        public string coursewareId { get; set; }
        public string coursewareName { get; set; }

        public string coursewareDownloadurl { get; set; }
    }
}
