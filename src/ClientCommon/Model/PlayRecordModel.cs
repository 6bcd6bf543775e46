using ClientCommon.ApiDto;
using System;

namespace ClientCommon.Model
{
    /// <summary>
    /// 播放列表数据实体
    /// </summary>
    [Serializable]
    public class PlayRecordModel : PlayRecordDto
    {
        /// <summary>
        /// 临时唯一标识 以免删除相同记录
        /// </summary>
        public string NewGuid { get; set; }

        /// <summary>
        /// 所属用户
        /// </summary>
        public string UserId { get; set; }
    }
}
