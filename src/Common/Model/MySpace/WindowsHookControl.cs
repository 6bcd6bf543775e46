using System;
using System.Runtime.InteropServices;

namespace Common.Model.MySpace
{
    /// <summary>
    /// 窗体阴影（DWM）；不是 Windows 时没有阴影
    /// </summary>
    public static class WindowsHookControl
    {
        private const int DWMWA_NCRENDERING_POLICY = 2;
        private const int DWMNCRP_ENABLED = 2;
        private const int DWMNCRP_DISABLED = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct MARGINS
        {
            public int Left, Right, Top, Bottom;
        }

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        public static void SetAeroShadow(IntPtr handle)
        {
            if (!IsWindows)
                return;
            int policy = DWMNCRP_ENABLED;
            DwmSetWindowAttribute(handle, DWMWA_NCRENDERING_POLICY, ref policy, 4);
            var margins = new MARGINS { Left = 1, Right = 1, Top = 1, Bottom = 1 };
            DwmExtendFrameIntoClientArea(handle, ref margins);
        }

        public static void CloseAeroShadow(IntPtr handle)
        {
            if (!IsWindows)
                return;
            int policy = DWMNCRP_DISABLED;
            DwmSetWindowAttribute(handle, DWMWA_NCRENDERING_POLICY, ref policy, 4);
        }

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll")]
        private static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);
    }
}
