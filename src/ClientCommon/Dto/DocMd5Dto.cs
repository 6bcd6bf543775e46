/*
 * Pairs a document's MD5 string with a path.
 */
namespace ClientCommon.Dto
{
       public class DocMd5Dto
        {
            public string DocMd5 { get; set; }
            public string Path { get; set; }
        }
}
