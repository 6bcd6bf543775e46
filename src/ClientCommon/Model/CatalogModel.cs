/*
 * Plain settable holder for a catalog entry's identifiers, name and sort position.
 */
namespace ClientCommon.Model
{
    public class CatalogModel
    {

        public string CataLogId { get; set; }
        public string CourseId { get; set; }
        public string ModuleId { get; set; }
        public string ClassId { get; set; }
        public string CatalogName { get; set; }
        public string UserId { get; set; }
        public string Other { get; set; }
        /// <summary>
        /// Only integer property; the identifiers are all strings.
        /// </summary>
        public int SortId { get; set; }
        public string CourseModulId { get; set; }
    }
}
