/*
 * Stores a Count and an OpenTime for each UserId and Version string, as a [Serializable] property
 * bag with no logic of its own.
 */
using System;

namespace ClientCommon.Model
{
    /// <summary>
    /// 提示信息
    /// </summary>
    [Serializable]
    public class TipModel
    {
        private string _UserId;
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private string _Version;
        /// <summary>
        /// 保持步调一致版本号
        /// </summary>
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// Count starts at 0 and has no bounds; any increment or reset is left to callers.
        /// </summary>
        private int _Count;
        /// <summary>
        /// 提示次数
        /// </summary>
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }

        /// <summary>
        /// Until assigned, OpenTime is DateTime.MinValue.
        /// </summary>
        private DateTime _OpenTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }

    }
}
