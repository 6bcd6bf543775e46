namespace SD.Common
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// 转为 float，null 为 0
        /// </summary>
        public static float ToFloat(this double? value)
        {
            return (float)(value ?? 0);
        }
    }
}
