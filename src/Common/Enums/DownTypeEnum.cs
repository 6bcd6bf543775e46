namespace Common.Enums
{
    /// <summary>
    /// 下载类型
    /// </summary>
    public enum DownTypeEnum
    {
        /// <summary>课件</summary>
        CourseWare = 1
    }
}
