/*
 * Holds one courseware's name, its id and three handout URL strings, each kept as a separate
 * property.
 */
namespace ClientCommon.ApiDto
{
    public class CatalogNoteDto
    {
        public string coursewareName { get; set; }
        public string coursewareHandoutwordurl { get; set; }
        public string coursewareHandoutppturl { get; set; }
        public string coursewareHandoutpdfurl { get; set; }
        public string coursewareId { get; set; }
    }
}
