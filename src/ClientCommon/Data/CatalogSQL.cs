/*
 * Presents catalog operations for adding, checking, deleting, reading and updating catalog models
 * and adding columns, but no method reads its arguments: every boolean method returns true and
 * GetModel returns null.
 */
using System;

namespace ClientCommon.Data
{
    public class CatalogSQL
    {

        public bool Add(Model.CatalogModel model)
        {
            return true;
        }

        public bool Exist(string cataLogId, string userId)
        {
            return true;
        }

        public bool Del(string cataLogId, string classId, string userId)
        {
            return true;
        }

        /// <summary>
        /// Returns null for any ids, so callers must handle a null model.
        /// </summary>
        public Model.CatalogModel GetModel(string cataLogId, string classId, string userId)
        {
            return null;
        }

        public bool Update(Model.CatalogModel model)
        {
            return true;
        }

        public bool AddColumn(string columnName, Type type)
        {
            return true;
        }

        private bool IsExistColumn(string columnName)
        {
            return true;
        }
    }
}
