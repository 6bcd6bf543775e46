/*
 * Holds one record that ties a ChapterId and a Vid to a PointInfo string, a CreateTime and a
 * UserId, as plain get/set properties with no checks. It is marked [Serializable], so its private
 * fields can go through .NET runtime serialization.
 */
using System;

namespace ClientCommon.Model
{
    /// <summary>
    /// 播放打点信息
    /// </summary>
    [Serializable]
    public class PointRecordModel
    {
        /// <summary>
        /// Each property reads and writes its own backing field directly; string fields start as
        /// null and no value is validated.
        /// </summary>
        private string _ChapterId;
        /// <summary>
        /// 课节ID
        /// </summary>
        public string ChapterId
        {
            get { return _ChapterId; }
            set { _ChapterId = value; }
        }

        private string _Vid;
        /// <summary>
        /// 视频ID
        /// </summary>
        public string Vid
        {
            get { return _Vid; }
            set { _Vid = value; }
        }

        private string _PointInfo;
        /// <summary>
        /// 打点信息
        /// </summary>
        public string PointInfo
        {
            get { return _PointInfo; }
            set { _PointInfo = value; }
        }

        /// <summary>
        /// Until assigned, this is DateTime.MinValue.
        /// </summary>
        private DateTime _CreateTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private string _UserId;
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
    }
}
