namespace ClientCommon.Dto
{
    /// <summary>
    /// Holds player SDK settings. VideoDriverWay is a string, so a value such as "1" must be parsed
    /// before it can be compared with the renderer modes listed below.
    /// </summary>
    public class PlayerSdkConfigDto
    {

        /// <summary>
        /// SDK版本名称
        /// </summary>
        public string SDKVersionName { get; set; }
        /// <summary>
        /// 视频渲染方式（默认VideoDriverWay_Html）
        /// VideoDriverWay_Html = 1 //Html的方式硬解(兼容性好，可能会有苹果在线播放问题）
        /// VideoDriverWay_DirectX = 2 //DirectX的方式硬解（目前沿用原播放器模式解码，兼容性也还行）
        /// VideoDriverWay_OpenGL = 3;  //OpenGL的方式硬解（暂未实现）
        /// 例：
        /// VideoDriverWay = 1
        /// </summary>
        public string VideoDriverWay { get; set; }
    }
}
