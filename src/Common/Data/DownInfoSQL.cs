/*
 * Stores and reads per-user download records in the bs_downinfo table through Dapper, running
 * record queries on DbHelper.DownInfo and schema changes on DbHelper.DbSQLite. Add inserts a whole
 * model and Update rewrites one record's ids; both, like Del, are keyed by DownGuid. Exist reports
 * whether a matching record is already present, and the two GetModelList overloads list a user's
 * records, optionally filtered. Schema growth goes through IsExistColumn, which probes a column by
 * selecting it, then AddColumn, which maps a CLR type to a SQLite column type before altering the
 * table.
 */
using Common.Model;
using Dapper;
using Latitude.Utils;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace Common.Data
{
    public class DownInfoSQL
    {
        /// <summary>
        /// 插入一条下载记录
        /// </summary>
        public bool Add(DownInfoModel model)
        {
            LogEx.DEBUG("DownInfoSQL", "插入数据");
            // Every parameter name matches a DownInfoModel property, so Dapper binds each value
            // from the model. LenthOfProgramme is the column that UpdateColumnTypeByversion34000
            // adds when it is absent.
            string sql = @"INSERT INTO bs_downinfo(DownGuid, UserID,ClassID,CourseID, CoursewareId,SubjectId,ModuleId, CourseModuleId, CatalogId, CtapId, Title,CoursewareTitle, CatalogName, LocalCoursewareId, Context, SectionId, CtapStatus, SortOrder, IsRead, IsFind, CourseType, Size, StudyProgress, IsMust, Status,FromType,ClassTypeId,ClassProgress,LocalPath,LenthOfProgramme) VALUES                        (     @DownGuid,  @UserID,  @ClassID,  @CourseID,  @CoursewareId, @SubjectId, @ModuleId, @CourseModuleId, @CatalogId, @CtapId, @Title, @CoursewareTitle, @CatalogName,@LocalCoursewareId, @Context, @SectionId, @CtapStatus, @SortOrder, @IsRead, @IsFind, @CourseType, @Size, @StudyProgress, @IsMust, @Status,@FromType,@ClassTypeId,@ClassProgress,@LocalPath,@LenthOfProgramme)";
            int i = DbHelper.DownInfo.Execute(sql, model);
            // Reports success only when exactly one row was written.
            return (i == 1);
        }

        /// <summary>
        /// 跟新一条下载记录
        /// </summary>
        public bool Update(string downGuid, string subjectId, string moduleId, string courseId, string courseModuleId, string catalogId, string ctapId, string classTypeId)
        {
            LogEx.DEBUG("DownInfoSQL", "跟新数据");
            // Along with the new ids, every '?' is stripped from the stored CoursewareTitle, so
            // "Unit?1?" becomes "Unit1".
            string sql = @"UPDATE bs_downinfo set SubjectId=@SubjectId,ModuleId=@ModuleId,CourseId=@CourseId, CourseModuleId=@CourseModuleId,CatalogId=@CatalogId,CtapId=@CtapId,ClassTypeId=@ClassTypeId,CoursewareTitle=REPLACE(CoursewareTitle,'?','') where DownGuid=@downGuid";
            int i = DbHelper.DownInfo.Execute(sql, new { downGuid, CourseId = courseId, SubjectId = subjectId, ModuleId = moduleId, CourseModuleId = courseModuleId, CatalogId = catalogId, CtapId = ctapId, ClassTypeId = classTypeId });
            // Returns false when no row has this DownGuid, and also when more than one does.
            return (i == 1);
        }

        /// <summary>
        /// 杜绝相同的下载记录被重复下载
        /// 判断该记录是否存在
        /// </summary>
        public bool Exist(string CoursewareId, string ClassId, string UserId, int Type)
        {
            // A match also needs IsPack to equal Type, so the same courseware for the same user
            // and class can be recorded once per IsPack value.
            string sql = @"SELECT COUNT(0) FROM bs_downinfo WHERE CoursewareId=@CoursewareId AND ClassID=@ClassID AND UserID=@UserID AND IsPack=@Type";
            int i = DbHelper.DownInfo.ExecuteScalar<int>(sql, new { CoursewareId, ClassID = ClassId, UserID = UserId, Type = Type });
            // Any count above zero counts as existing.
            return (i > 0);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        public bool Del(string DownGuid)
        {
            string sql = @"DELETE FROM bs_downinfo WHERE DownGuid=@DownGuid";
            int i = DbHelper.DownInfo.Execute(sql, new { DownGuid });
            return (i == 1);
        }

        /// <summary>
        /// 获取全部下载记录
        /// </summary>
        public List<DownInfoModel> GetModelList(string UserId)
        {
            string sql = "SELECT * FROM bs_downinfo WHERE UserID=@UserID";
            return DbHelper.DownInfo.Query<DownInfoModel>(sql, new { UserID = UserId })?.ToList();
        }

        /// <summary>
        /// 根据条件获取下载记录
        /// </summary>
        /// <param name="UserId">学员编号</param>
        /// <param name="classId">班级编号</param>
        /// <param name="catalogName">教学目录</param>
        public List<DownInfoModel> GetModelList(string UserId, string classId, string catalogName)
        {
            string sql = string.Format("SELECT * FROM bs_downinfo WHERE UserID=@UserId AND ClassID=@ClassId");
            // The two course-type names filter on CourseType instead of CatalogName. A null, empty
            // or "全部" catalogName adds no filter, so every record of the user in that class is
            // returned.
            if(catalogName=="必修" || catalogName=="选修") {
                sql += " AND CourseType=@CatalogName";
            } else if(!string.IsNullOrEmpty(catalogName) && !"全部".Equals(catalogName)) {
                sql += " AND CatalogName=@CatalogName";
            }
            sql += " ORDER BY title";
            return DbHelper.DownInfo.Query<DownInfoModel>(sql, new { UserId, classId, catalogName })?.ToList();
        }

        /// <summary>
        /// 添加列
        /// </summary>
        public bool AddColumn(string columnName, Type type)
        {
            bool flag = false;
            if (!IsExistColumn(columnName))
            {
                // The name is bracketed and any ']' in it is doubled, so "a]b" becomes [a]]b] and
                // stays a single identifier.
                string sql = "Alter Table bs_downinfo Add Column [{0}] {1}";
                string columnType = "";
                // Only these four CLR types are mapped. Any other type returns false and leaves
                // the table unchanged.
                if (type == typeof(int))
                {
                    columnType = "INT";
                }
                else if (type == typeof(Int64))
                {
                    columnType = "INTEGER";
                }
                else if (type == typeof(string))
                {
                    columnType = "TEXT";
                }
                else if (type == typeof(DateTime))
                {
                    columnType = "TIMESTAMP";
                }
                else
                {
                    return flag;
                }
                DbHelper.DbSQLite.Execute(string.Format(sql, columnName?.Replace("]", "]]"), columnType));
                flag = true;
            }
            // Also false when the column already exists, so the method does nothing on a second
            // call.
            return flag;
        }

        /// <summary>
        /// 判断列名是否存在
        /// </summary>
        private bool IsExistColumn(string columnName)
        {
            // A column counts as existing when selecting it succeeds. Any exception, including one
            // from a missing table, is read as the column being absent.
            string query = "Select [{0}] From bs_downinfo Limit 1";
            try
            {
                DbHelper.DbSQLite.Execute(string.Format(query, columnName?.Replace("]", "]]")));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the INT column LenthOfProgramme when the probe finds it missing. Once the column
        /// exists, calling this again has no effect.
        /// </summary>
        public void UpdateColumnTypeByversion34000()
        {
            if (!IsExistColumn("LenthOfProgramme"))
            {
                AddColumn("LenthOfProgramme", typeof(int));
            }
        }
    }
}
