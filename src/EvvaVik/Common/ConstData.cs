namespace EvvaVik.Common
{
    public static class ConstData
    {
        /// <summary>
        /// 摄像头默认帧率
        /// </summary>
        public const int CameraDefaultFPS = 15;
    }
}
