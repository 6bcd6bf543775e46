/*
 * Input for fetching project information, carrying projectId and projectSeocode as plain strings.
 */
namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 获取项目信息入参
    /// </summary>
    public class ProjectInfoRequest
    {
        public string projectId { get; set; }
        public string projectSeocode { get; set; }
    }
}
