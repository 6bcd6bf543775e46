/*
 * Holds one grade record as string ids, name, context and tag; every property defaults to null.
 */
namespace ClientCommon.Dto
{
    public class GradeTreeDto
    {
        public string GradeId { get; set; }
        public string TopGradeId { get; set; }
        public string GradeName { get; set; }
        public string Context { get; set; }
        public string Tag { get; set; }
    }
}
