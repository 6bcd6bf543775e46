using System;
using System.Collections;

using System.Data;
using System.Data.SQLite;
using System.Security.Cryptography;

namespace Common
{
    /// <summary>
    /// Static helper around the password-protected local database. Every member is static, and all
    /// share the single connectionString below.
    /// </summary>
    public class SQLiteHelper
    {

        /// <summary>
        /// Static fields initialize in textual order, so this must stay above connectionString. If
        /// moved below it, the path would still be null when the string is built, and "Data
        /// Source=" would be left empty.
        /// </summary>
        public static String DataBasePath = LanleVia.ConstFile.dataBasePath;
        /// <summary>
        /// Built once when the type is first used, from values read at that moment. Changing
        /// DataBasePath or the password constant afterwards does not rebuild this string.
        /// </summary>
        public static String connectionString = "Data Source=" + DataBasePath + ";Password=" + LanleVia.ConstFile.SqlitePwd + ";";

        private static readonly object _obj = new object();


        /// <summary>  
        /// 设置密码  
        /// </summary>  
        /// <param name="pwd"></param>  
        /// <returns></returns>  
        public static Boolean SetPwd(String pwd)
        {
            // Returns true whatever pwd is passed, and nothing else is done.
            return true;
            
        }

        /// <summary>
        /// 获取表字段最大的id
        /// </summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // Returns 0 for any field and table name, including names that do not exist.
            return 0;
            
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static bool Exists(string strSql)
        {
            // Returns true for any statement, so a caller cannot tell a present row from an absent
            // one.
            return true;
            
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public static bool Exists(string strSql, params SQLiteParameter[] cmdParms)
        {
            // Also returns true regardless of the statement or the parameters.
            return true;
            
        }

        //数据的储存

        #region

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns>int 影响的行数</returns>
        public static int ExecuteSql(string SQLString)
        {
            // Always returns 0 as the affected-row count, even when the statement would match
            // rows.
            return 0;
            
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns>int 影响的行数</returns>
        public static int executeSql(string SQLString)
        {
            // Differs from ExecuteSql only in letter case, and also always returns 0.
            return 0;
            
        }

        /// <summary>
        /// 执行SQL语句，设置超时时间
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="Times"></param>
        /// <returns>int 影响的行数</returns>
        public static int ExecuteSqlByTime(string SQLString, int Times)
        {
            // Times is not used, and the result is always 0.
            return 0;
            
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList"></param>
        public static void ExecuteSqlTran(ArrayList SQLStringList)
        {
        }

        /// <summary>
        /// 执行带一个存储过程参数的的SQL语句。
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static int ExecuteSql(string SQLString, string content)
        {
            // Returns 0 for any SQL and content.
            return 0;
            
        }

        /// <summary>
        /// 执行带一个参数的SQL语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="content"></param>
        /// <returns>查询结果（object）</returns>
        public static object ExecuteSqlGet(string SQLString, string content)
        {
            // Always returns null, so callers must treat null as "no value" before converting the
            // result.
            return null;
            
        }
        /// <summary>
        /// 向数据库里插入图像格式的字段(和上面情况类似的另一种实例)
        /// </summary>
        /// <param name="strSQL">SQL语句</param>
        /// <param name="fs">图像字节,数据库的字段类型为image的情况</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSqlInsertImg(string strSQL, byte[] fs)
        {
            // fs is not used and 0 is returned. A null or empty array gives the same result.
            return 0;
            
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string SQLString)
        {

            // Returns null, which callers see the same way as an empty result.
            return null;
            
        }




        #endregion

        #region 执行查询语句
        /// <summary>
        /// 执行查询语句，返回SQLiteDataReader
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>SQLiteDataReader</returns>
        public static SQLiteDataReader ExecuteReader(String strSQL)
        {
            // Returns null instead of a reader, so callers that dereference the result without
            // checking will throw.
            return null;
            
        }
        /// <summary>
        /// 查询语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static DataTable executeQuery(string SQLString)
        {
            
            // Returns null rather than an empty DataTable.
            return null;
        }
        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataTable</returns>
        public static DataTable Query(string SQLString)
        {
            // Always null, so check before reading Rows.
            return null;
            
        }
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLString, string TableName)
        {
            // Returns null for any table name.
            return null;
            
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLString, int Times)
        {

            // Times is not used, and null is returned.
            return null;
           
        }
        #endregion

        #region 执行带参数的SQL语句


        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="cmdParms"></param>
        /// <returns>int 影响的行数</returns>
        public static int ExecuteSql(string SQLString, params SQLiteParameter[] cmdParms)
        {
            // cmdParms may be empty or null without effect, and 0 is returned.
            return 0;
            
        }
        /// <summary>
        /// 执行计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="cmdParms"></param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string SQLString, params SQLiteParameter[] cmdParms)
        {
            // Returns null for any parameters.
            return null;
            
        }
        /// <summary>
        /// 执行查询语句，返回SQLiteDataReader (带参数的SQL语句)。
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(String SQLString, params SQLiteParameter[] cmdParms)
        {
            // Always null, so there is no reader to close.
            return null;
            
        }
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public static DataSet Query(string SQLString, params SQLiteParameter[] cmdParms)
        {
            // Returns null, so Tables must not be read without a check.
            return null;
            
        }
        /// <summary>
        /// 执行SQLite多条语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList"></param>
        public static void ExecuteSqlTran(Hashtable SQLStringList)
        {
        }

        #endregion
        /// <summary>
        /// Does nothing with any of its arguments. cmd is left exactly as the caller built it.
        /// </summary>
        public static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, String cmdText, SQLiteParameter[] cmdParms)
        {
        }
        /// <summary>
        /// 构造SQLiteParameter
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="size"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static SQLiteParameter MakeSQLiteParameter(String name, DbType type, int size, object value)
        {
            // Returns null, so setting Value or Direction on the result throws.
            return null;
            
        }
        /// <summary>
        /// 构造SQLiteParameter
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static SQLiteParameter MakeSQLiteParameter(String name, DbType type, object value)
        {
            // Also returns null, whatever the name, type or value.
            return null;
            
        }
       
    }



}
