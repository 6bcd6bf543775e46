namespace Common.Model
{
    /// <summary>
    /// 下载的码率类型
    /// </summary>
    public enum DownBitRateEnum
    {
        /// <summary>音频文件</summary>
        audio = 2
    }
}
