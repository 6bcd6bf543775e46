namespace EvvaVik.Common
{
    /// <summary>
    /// 摄像头分辨率变换
    /// </summary>
    public class CameraResolutionRatio
    {
        
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 是否是当前的摄像头大小
        /// </summary>
        public string IsCheck { get; set; }

        /// <summary>
        /// 摄像头帧率
        /// </summary>
        public int FrameRate { get; set; }

        /// <summary>
        /// 展示信息
        /// </summary>
        public string ShowInformation { get; set; } 


    }
}
