/*
 * VideoPoint pairs a total duration with a list of keyframes. Each keyframes item holds a time
 * split into houts, minutes and seconds, plus a separate keytime, an id, and strings for button
 * text, question path and window heading. Both classes are plain property bags.
 */
using System.Collections.Generic;

namespace ClientCommon.Model
{
    public class VideoPoint
    {
        private double _duration;

        /// <summary>
        /// 视频总时长
        /// </summary>
        public double duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        /// <summary>
        /// 题目打点列表
        /// </summary>
        private List<keyframes> _videokeyframes;

        /// <summary>
        /// The list stays null until assigned, so code that reads it must check for null as well as
        /// for an empty list.
        /// </summary>
        public List<keyframes> videokeyframes
        {
            get { return _videokeyframes; }
            set { _videokeyframes = value; }
        }

    }
    /// <summary>
    /// Lowercase member names are used exactly as written, and renaming one changes the name any
    /// name-based serializer would use for it.
    /// </summary>
    public class keyframes
    {
        /// <summary>
        /// No member derives keytime from houts, minutes and seconds or the reverse. For example, a
        /// point at 1 minute 30 seconds needs minutes = 1, seconds = 30 and keytime = 90, each set
        /// separately.
        /// </summary>
        private int _houts;

        /// <summary>
        /// 时点（时）
        /// </summary>
        public int houts
        {
            get { return _houts; }
            set { _houts = value; }
        }
        private int _minutes;

        /// <summary>
        /// 时点（分）
        /// </summary>
        public int minutes
        {
            get { return _minutes; }
            set { _minutes = value; }
        }
        private int _seconds;

        /// <summary>
        /// 时点（秒）
        /// </summary>
        public int seconds
        {
            get { return _seconds; }
            set { _seconds = value; }
        }
        private string _btnDesc;

        /// <summary>
        /// 按钮文字
        /// </summary>
        public string btnDesc
        {
            get { return _btnDesc; }
            set { _btnDesc = value; }
        }
        private string _btnHref;

        /// <summary>
        /// 题目路径
        /// </summary>
        public string btnHref
        {
            get { return _btnHref; }
            set { _btnHref = value; }
        }
        private string _keycontext;

        /// <summary>
        /// 跳转窗体头部
        /// </summary>
        public string keycontext
        {
            get { return _keycontext; }
            set { _keycontext = value; }
        }
        private int _id;

        /// <summary>
        /// id
        /// </summary>
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _keytime;

        /// <summary>
        /// 时点（秒）
        /// </summary>
        public int keytime
        {
            get { return _keytime; }
            set { _keytime = value; }
        }


    }
}
