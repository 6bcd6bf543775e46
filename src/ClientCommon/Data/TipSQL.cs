/*
 * Data layer for TipModel records keyed by user id and version, with add, update, existence and
 * table checks and a single-record fetch. Each method returns false or null without touching
 * SQLite.
 */
using System;
using System.Data.SQLite;
using System.Web;
using ClientCommon.Model;

namespace ClientCommon.Data
{
    /// <summary>
    /// 数据层
    /// </summary>
    public class TipSQL
    {
        /// <summary>
        /// Add returns false, as do both Update overloads, Exist and ExistTable, whatever the
        /// input.
        /// </summary>
        public bool Add(TipModel model)
        {
            return false;
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool Update(TipModel model)
        {
            return false;
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool Update(string UserId, string Version)
        {
            return false;
        }
        /// <summary>
        /// 是否存在数据 
        /// </summary>
        public bool Exist(string UserId, string Version)
        {
            return false;
        }
        /// <summary>
        /// 是否存在表 
        /// </summary>
        public bool ExistTable()
        {
            return false;
        }
        /// <summary>
        /// 获取一条数据
        /// </summary>
        public TipModel GetModel(string UserId, string Version)
        {
            // Returns null for every input, so callers must null-check the TipModel before use.
            return null;
        }
    }
}
