namespace LanleVia.Dto
{
    /// <summary>
    /// 远程更新配置（CommonHelper.ParseRemoteXml）
    /// </summary>
    public class AutoUpdateServiceDto
    {
    }
}
