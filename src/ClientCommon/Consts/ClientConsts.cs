/*
 * Holds the paper-type status codes as twelve public static string fields in the nested class
 * PapertypeCode; none has an initializer, so each is null unless assigned.
 */
namespace ClientCommon.Consts
{
    public class ClientConsts
    {
        /// <summary>
        /// 试卷类型状态码
        /// </summary>
        public static class PapertypeCode
        {
            /// <summary>
            /// These are mutable fields, not const, so any caller can reassign a code at run time.
            /// </summary>
            public static string ZJLX;
            public static string MKDS;
            public static string YFSJ;
            public static string SCLX;
            public static string ZNLX;
            public static string CTB;
            public static string MRYL;
            public static string STLX;
            public static string LNZT;
            public static string MNST;
            public static string KMCP;
            public static string KHLX;
        }
    }
}
