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
        /// 本地数据库连接（Dapper 用时打开、用完关闭）；库文件首次打开时按 schema.sql 建表
        /// </summary>
        public static IDbConnection DbSQLite
        {
            get
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["dataBaseFolder"]);
                string file = Path.Combine(folder, "SqliteDb");
                bool isNew = !File.Exists(file);
                Directory.CreateDirectory(folder);
                var connection = new SQLiteConnection("Data Source=" + file);
                if (isNew)
                {
                    connection.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
                }
                return connection;
            }
        }
    }
}
