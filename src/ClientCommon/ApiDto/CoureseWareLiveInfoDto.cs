/*
 * Holds the details needed to open one courseware item as strings that stay null until set: title,
 * learning address, type codes for live and replay, start state, source and schedule code.
 */
namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 课件详情
    /// </summary>
    public class CoureseWareLiveInfoDto
    {
        /// <summary>
        /// Unlike ClassResponseDataDto, this class has no [Serializable] mark, so runtime binary
        /// formatters reject its instances.
        /// </summary>
        private string _title;//课件标题
        private string _coursewareLiveurl;//课件学习地址
        /// <summary>
        /// Kept separate from playrdMcc, so live and replay requests each read their own type code,
        /// and setting one does not change the other.
        /// </summary>
        private string _coursewareType;//直播请求的课件类型，用于标识请求oc url的类型。
        private string _playrdMcc;//回放的课件类型
        private string _coursewareBeginstate;//课件开始状态
        private string _source;//课件来源
        private string _scheduleId;//直播函授码
        private string _coursewareVideoprividers;

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string coursewareLiveurl
        {
            get { return _coursewareLiveurl; }
            set { _coursewareLiveurl = value; }
        }
        public string coursewareType
        {
            get { return _coursewareType; }
            set { _coursewareType = value; }
        }
        public string playrdMcc
        {
            get { return _playrdMcc; }
            set { _playrdMcc = value; }
        }
        public string coursewareBeginstate
        {
            get { return _coursewareBeginstate; }
            set { _coursewareBeginstate = value; }
        }
        public string source
        {
            get { return _source; }
            set { _source = value; }
        }
        public string scheduleId
        {
            get { return _scheduleId; }
            set { _scheduleId = value; }
        }
        public string coursewareVideoprividers
        {
            get { return _coursewareVideoprividers; }
            set { _coursewareVideoprividers = value; }
        }

    }


}
