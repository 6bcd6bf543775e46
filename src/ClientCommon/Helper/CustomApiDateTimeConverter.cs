using Newtonsoft.Json.Converters;

namespace ClientCommon.Helper
{
    /// <summary>
    /// 接口日期格式 yyyy-MM-dd HH:mm:ss
    /// </summary>
    public class CustomApiDateTimeConverter : IsoDateTimeConverter
    {
        public CustomApiDateTimeConverter()
        {
            // Applies to both writing and reading, so incoming dates must match this pattern
            // exactly, with no T or zone.
            DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        }
    }
}
