/*
 * Plain data holders for video responses: a token response wrapping a VideoTokenInfo payload, a
 * single video's title and id, and a list response carrying several VideoInfo entries. Both
 * response types carry a numeric code, a status string and a message alongside their data.
 */
using System.Collections.Generic;

namespace LanleVia.PlayerSDK.Tormezo
{
    public class VideoTokenResponse
    {
        private int _code;

        /// <summary>
        /// Plain int, so it reads 0 when the value was never set.
        /// </summary>
        public int Code 
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _status;

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _message;

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Stays null until a payload is assigned, so readers should check it before use.
        /// </summary>
        private VideoTokenInfo _data;

        public VideoTokenInfo Data
        {
            get { return _data; }
            set { _data = value; }
        }

    }
    public class VideoInfo
    {
        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _vid;

        public string Vid
        {
            get { return _vid; }
            set { _vid = value; }
        }
    }
    public class VideoListResponse
    {
        /// <summary>
        /// A public field rather than a property, unlike every other member here. It defaults to
        /// null, not to an empty list.
        /// </summary>
        public List<VideoInfo> Data;
        private int _code;

        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _status;

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _message;

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
