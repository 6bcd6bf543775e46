using System;
using System.Windows.Forms;

namespace LanleVia.Common.Keyboard
{
    /// <summary>
    /// 键盘对象：窗口句柄的包装
    /// </summary>
    public class Keyboard
    {
        private readonly IntPtr handle;

        private Keyboard(IntPtr handle)
        {
            this.handle = handle;
        }

        public static Keyboard GetKeyboardForIntPtr(IntPtr handle)
        {
            return new Keyboard(handle);
        }

        public static explicit operator IntPtr(Keyboard keyboard)
        {
            return keyboard.handle;
        }
    }

    /// <summary>
    /// 键盘钩子：在消息分发前看到窗口（及其子控件）的按键，处理程序可吞掉按键
    /// </summary>
    public class KeyboardHookLib : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        public struct HookStruct
        {
            public int vkCode;
        }

        public delegate void ProcessKeyHandle(HookStruct hookStruct, out bool handle);

        public event ProcessKeyHandle OnKeyTest;

        private readonly IntPtr window;
        private bool installed;

        public KeyboardHookLib(IntPtr window)
        {
            this.window = window;
        }

        public void Install()
        {
            if (!installed)
            {
                Application.AddMessageFilter(this);
                installed = true;
            }
        }

        public void UnInstall()
        {
            if (installed)
            {
                Application.RemoveMessageFilter(this);
                installed = false;
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || OnKeyTest == null || !BelongsToWindow(m.HWnd))
            {
                return false;
            }
            bool handle;
            OnKeyTest(new HookStruct { vkCode = (int)m.WParam.ToInt64() }, out handle);
            return handle;
        }

        private bool BelongsToWindow(IntPtr hwnd)
        {
            if (window == IntPtr.Zero)
            {
                return true;
            }
            for (var control = Control.FromChildHandle(hwnd); control != null; control = control.Parent)
            {
                if (control.Handle == window)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
