using Dapper;
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Common.Data
{
    /// <summary>
    /// 本地数据库（SQLite）连接；库文件 SqliteDb 所在目录取自配置项 dataBaseFolder
    /// </summary>
    public class DbHelper
    {
        /// <summary>
        /// 下载记录所用连接
        /// </summary>
        public static IDbConnection DownInfo => DbSQLite;

        /// <summary>
        /// 本库文件已按 schema.sql 建表（每个文件每次运行一次，缺的表才建）
        /// </summary>
        private static string createdFile;

        /// <summary>
        /// 本地数据库连接（Dapper 用时打开、用完关闭）；每次运行首次打开时按 schema.sql 建缺少的表
        /// </summary>
        public static IDbConnection DbSQLite
        {
            get
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["dataBaseFolder"]);
                string file = Path.Combine(folder, "SqliteDb");
                Directory.CreateDirectory(folder);
                var connection = new SQLiteConnection("Data Source=" + file);
                if (createdFile != file || !File.Exists(file))
                {
                    connection.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
                    createdFile = file;
                }
                return connection;
            }
        }
    }
}
