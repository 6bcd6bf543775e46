namespace Common.Dto
{
    /// <summary>
    /// 下载文件的类型（VideoHelper.IsFileComplete：type=2 audio 音频文件）
    /// </summary>
    public enum DownBitRateEnum
    {
        audio = 2
    }
}
