/*
 * Holds six string properties with public getters and setters and no logic; each one stays null
 * until something assigns it.
 */
namespace ClientCommon.ApiDto
{
    public class CheckGrayResponse
    {
        public string updateType { get; set; }

        public string cltverAddress { get; set; }

        public string cltverPackagetype { get; set; }

        public string cltverItertype { get; set; }

        public string cltverCode { get; set; }

        public string cltverMemo { get; set; }
    }
}
