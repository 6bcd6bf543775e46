using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanleVia.Common
{
    public static class Win32
    {
        public const uint PM_REMOVE = 0x0001;

        [DllImport("user32.dll", EntryPoint = "PeekMessage")]
        public static extern bool _PeekMessage(out Message lpMsg, int hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);
    }
}
