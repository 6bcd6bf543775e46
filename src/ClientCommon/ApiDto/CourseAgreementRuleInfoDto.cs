/*
 * Holds one course agreement rule as plain settable properties. Every field is a string, including
 * the status flags, so callers compare or parse text rather than booleans.
 */
namespace ClientCommon.ApiDto
{         
    public class CourseAgreementRuleInfoDto
    {      

        public string CourseAgreementRuleId { get; set; }

        /**
         * 协议状态
         * */
        public string AgreeStatus { get; set; }

        public string LookClient { get; set; }

        public string CameraStatus { get; set; }

        /*
         * 协议内容
         * */
        public string AgreementContent { get; set; }

        /*
         * 是否签订协议
         * */
        public string IsSignStatus { get; set; }
    }
}
