/*
 * Flat record tying a courseware item to its class, module, course and catalog, with an id, a name
 * and a sort number for each level.
 */
namespace ClientCommon.Dto
{
    public class CourseWareRelativeInfo
    {
        public string modulId { get; set; }
        public string courseId { get; set; }
        public string catalogId { get; set; }
        public string modulName { get; set; }
        public string courseName { get; set; }
        public string catalogName { get; set; }
        /// <summary>
        /// Kept as a string, and nothing here parses it as a date.
        /// </summary>
        public string classExpiredate { get; set; }
        public string classPicurl { get; set; }
        public string classId { get; set; }
        public string className { get; set; }
        public string coursewareId { get; set; }
        public string coursewareName { get; set; }
        /// <summary>
        /// Nullable, unlike the other sequence fields, so an unset class sequence stays null
        /// instead of 0.
        /// </summary>
        public int? classCoursewareseq { get; set; }
        public string projectId { get; set; }
        public int modulSeq { get; set; }
        public int courseSeq { get; set; }
        public int catalogSeq { get; set; }
    }

}
