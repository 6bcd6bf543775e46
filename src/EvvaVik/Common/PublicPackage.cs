using EvvaVik.Controls;

namespace EvvaVik.Common
{
    public static class PublicPackage
    {
        /// <summary>
        /// 关闭摄像头（isCloseCamera 为 false 时不关闭）
        /// </summary>
        public static void StopOS(bool isCloseCamera)
        {
            if (isCloseCamera)
            {
                CameraImageViewModel.Current.StopCamera();
            }
        }
    }
}
