/*
 * Describes one module's name, study advice, update text, sort position and study state as
 * settable values. Unlike the neighbouring DTOs it has no [Serializable] mark, so runtime binary
 * formatters reject its instances.
 */
namespace ClientCommon.ApiDto
{
    public class ClassModulsResponseDto
    {
        private string _modulId; //模块ID,
        private string _modulName;//模块名称,
        private string _moduleStudyAdvice;//学习建议,
        private string _moduleUpdateTimeDesc;//模块更新时间描述,
        /// <summary>
        /// Defaults to 0 when unset, and nothing here sorts modules, so ordering by this value is
        /// up to the caller.
        /// </summary>
        private int _modulSeq;//模块排序

        /// <summary>
        /// Stored as free text, so comparisons against the listed states must match case and
        /// spelling exactly.
        /// </summary>
        private string _studyStatus; //模块学习状态,waiting：模块未收到；blocked：学习中；passed：学习完成

        public string modulId
        {
            get { return _modulId; }
            set { _modulId = value; }
        }
        public string modulName
        {
            get { return _modulName; }
            set { _modulName = value; }
        }
        public string moduleStudyAdvice
        {
            get { return _moduleStudyAdvice; }
            set { _moduleStudyAdvice = value; }
        }
        public string moduleUpdateTimeDesc
        {
            get { return _moduleUpdateTimeDesc; }
            set { _moduleUpdateTimeDesc = value; }
        }
        public int modulSeq
        {
            get { return _modulSeq; }
            set { _modulSeq = value; }
        }
        public string studyStatus
        {
            get { return _studyStatus; }
            set { _studyStatus = value; }
        }
    }
}
