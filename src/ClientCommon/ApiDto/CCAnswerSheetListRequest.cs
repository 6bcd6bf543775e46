/*
 * Carries paging values and string filters (class, module, paper type, subject, courseware, source
 * type, answersheetDecidestatus) for requesting a list of answer sheets, with no logic of its own.
 */
namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 评测成绩信息
    /// </summary>
    public class CCAnswerSheetListRequest
    {
        public int pageIndex {
            get; set;
        }
        public int pageSize { get; set; }

        public string classId { get; set; }

        public string modulId { get; set; }

        public string papertypeCode
        {
            get; set;
        }
        public string subjectId { get; set; }
        public string coursewareId { get; set; }
        public string sourceType { get; set; }
        public string answersheetDecidestatus { get; set; }
    }
}
