using Common.Model;
using Dapper;
using System.Linq;

namespace Common.Data
{
    /// <summary>
    /// 系统设置（bs_systemconfig 表中的一行）
    /// </summary>
    public class SystemConfigSQL
    {
        /// <summary>
        /// 读取系统设置；从未保存过时为 null
        /// </summary>
        public SystemConfigModel GetModel()
        {
            return DbHelper.DbSQLite.Query<SystemConfigModel>("SELECT * FROM bs_systemconfig WHERE Id=1").FirstOrDefault();
        }

        /// <summary>
        /// 保存系统设置
        /// </summary>
        public bool Update(SystemConfigModel model)
        {
            string sql = @"INSERT OR REPLACE INTO bs_systemconfig(Id, VideoUrl, FileUrl, UserId, IsStartUp, ShowTip, BitRate, DownCount, DecodeWay, VideoDriverWay, ProjectID, ClassID, Other, DoubleClickZoom, ClickPotin, IsStartGpuAndOpengl, IsStartDriect3d, IsStartFFmepg) VALUES (1, @VideoUrl, @FileUrl, @UserId, @IsStartUp, @ShowTip, @BitRate, @DownCount, @DecodeWay, @VideoDriverWay, @ProjectID, @ClassID, @Other, @DoubleClickZoom, @ClickPotin, @IsStartGpuAndOpengl, @IsStartDriect3d, @IsStartFFmepg)";
            return DbHelper.DbSQLite.Execute(sql, model) == 1;
        }
    }
}
