using ClientCommon.Dto;
using ClientCommon.Utils.bll;
using Dapper;
using System.Linq;

namespace Common.Data
{
    /// <summary>
    /// 下载的文档（bs_downdocument 表），按课件Id或“课件Id_MD5”查找
    /// </summary>
    public class DownDocumentSQL
    {
        private const string ByKey = "CourseWareId=@key OR CourseWareId || '_' || DocMd5=@key";

        public DownCalalogDocument Get(string key)
        {
            return DbHelper.DbSQLite.Query<DownCalalogDocument>("SELECT * FROM bs_downdocument WHERE " + ByKey, new { key }).FirstOrDefault();
        }

        /// <summary>
        /// 保存（同一课件的同一文档覆盖）
        /// </summary>
        public bool Save(DownCalalogDocument d)
        {
            string sql = @"INSERT OR REPLACE INTO bs_downdocument(CourseWareId, CourseWare, DocName, DocMd5, DocType, Status, IsCatalog, Url, IsLoadPackage, IsLoadCatalogPackage, IsDownloading, TargetFile, SetupFile, EditTime) VALUES (@CourseWareId, @CourseWare, @DocName, @DocMd5, @DocType, @Status, @IsCatalog, @Url, @IsLoadPackage, @IsLoadCatalogPackage, @IsDownloading, @TargetFile, @SetupFile, @EditTime)";
            return DbHelper.DbSQLite.Execute(sql, new { d.CourseWareId, d.CourseWare, d.DocName, DocMd5 = d.DocMd5 ?? "", d.DocType, d.Status, d.IsCatalog, d.Url, d.IsLoadPackage, d.IsLoadCatalogPackage, d.IsDownloading, d.TargetFile, d.SetupFile, d.EditTime }) == 1;
        }

        public int Delete(string key)
        {
            return DbHelper.DbSQLite.Execute("DELETE FROM bs_downdocument WHERE " + ByKey, new { key });
        }
    }

    /// <summary>
    /// 文档的播放记录（bs_playershow 表）
    /// </summary>
    public class PlayerShowSQL
    {
        public PlayerShow Get(string coursewareId)
        {
            return DbHelper.DbSQLite.Query<PlayerShow>("SELECT * FROM bs_playershow WHERE CoursewareId=@coursewareId", new { coursewareId }).FirstOrDefault();
        }

        public bool Save(PlayerShow p)
        {
            string sql = @"INSERT OR REPLACE INTO bs_playershow(CoursewareId, CoursewareName, Path, ParseSetting, IsCatalog, TargetFile, Edittime, DocMd5, CWStatus, Platform) VALUES (@CoursewareId, @CoursewareName, @Path, @ParseSetting, @IsCatalog, @TargetFile, @Edittime, @DocMd5, @CWStatus, @Platform)";
            return DbHelper.DbSQLite.Execute(sql, p) == 1;
        }
    }
}
