/*
 * A courseware item's id, name, type and handout URLs; the [Serializable] attribute lets
 * serializers that require it process instances.
 */
using System;

namespace ClientCommon.ApiDto
{
    [Serializable]
    public class CoursewareDocument
    {
        public string coursewareHandoutwordurl { get; set; }
        public string coursewareHandoutppturl { get; set; }
        public string coursewareHandoutpdfurl { get; set; }
        public string coursewareName { get; set; }
        public string coursewareDownloadurl { get; set; }
        public string coursewareId { get; set; }
        public string coursewareType { get; set; }
    }
}
