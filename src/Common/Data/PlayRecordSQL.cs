using ClientCommon.Model;
using Dapper;
using System.Collections.Generic;
using System.Linq;

namespace Common.Data
{
    /// <summary>
    /// 待上传的播放记录（bs_playrecord 表）
    /// </summary>
    public class PlayRecordSQL
    {
        /// <summary>
        /// 保存一条播放记录
        /// </summary>
        public bool Add(PlayRecordModel model)
        {
            string sql = @"INSERT INTO bs_playrecord(NewGuid, UserId, pojectId, classId, modulId, catalogId, courseId, coursewareId, playrdIP, playrdStarttime, playrdDevice, playrdDevicename, playrdDeviceos, playrdDeviceversion, playrdMcc, playrdDuration, playrdOfflinestatus) VALUES (@NewGuid, @UserId, @pojectId, @classId, @modulId, @catalogId, @courseId, @coursewareId, @playrdIP, @playrdStarttime, @playrdDevice, @playrdDevicename, @playrdDeviceos, @playrdDeviceversion, @playrdMcc, @playrdDuration, @playrdOfflinestatus)";
            return DbHelper.DbSQLite.Execute(sql, model) == 1;
        }

        /// <summary>
        /// 用户的播放记录
        /// </summary>
        public List<PlayRecordModel> GetList(string userId)
        {
            return DbHelper.DbSQLite.Query<PlayRecordModel>("SELECT * FROM bs_playrecord WHERE UserId=@userId", new { userId }).ToList();
        }

        /// <summary>
        /// 删除播放记录
        /// </summary>
        public int Delete(IEnumerable<string> newGuids)
        {
            return DbHelper.DbSQLite.Execute("DELETE FROM bs_playrecord WHERE NewGuid IN @newGuids", new { newGuids });
        }
    }
}
