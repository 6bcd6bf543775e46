/*
 * Handles CefSharp keyboard events for a ChromiumWebBrowser hosted in WPF. On key-up it checks
 * whether Control is held and, for Ctrl+C or Ctrl+X, posts the matching Win32 copy or cut message
 * to the host window handle. It lets every pre-key event reach the page.
 */
using CefSharp.Wpf;
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace LanleVia.Common
{
    using CefSharp;
    using System.Windows.Interop;
    public class KeyboardHandler : CefSharp.IKeyboardHandler
    {

        public bool OnPreKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut)
        {

            // Returning false lets every pre-key event go on to the page.
            return false;
        }

        /// <summary>
        /// Only key-up events are examined, and true is returned for every key event, reporting it
        /// to CefSharp as handled.
        /// </summary>
        public bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
        {
            if (type == KeyType.KeyUp)
            {
                var control = browserControl as ChromiumWebBrowser;
                if (control != null)
                {
                    var msgType = 0;
                    // Invoke runs the lambda synchronously on the WPF control's dispatcher thread,
                    // which PresentationSource.FromVisual and IsMouseOver require.
                    control.Dispatcher.Invoke(() =>
                    {
                        HwndSource hwnd = PresentationSource.FromVisual(control) as HwndSource;
                        // Any nonzero GetAsyncKeyState result is taken as Control being held. Key
                        // code 67 gives 1, 90 or 122 gives 2, 88 gives 3, and anything else gives
                        // 0. Messages are posted only for 1 and 3.
                        msgType = (GetAsyncKeyState((int)System.Windows.Forms.Keys.ControlKey) != 0 && windowsKeyCode == 67) ? 1 :
                         (GetAsyncKeyState((int)System.Windows.Forms.Keys.ControlKey) != 0 && (windowsKeyCode == 90 || windowsKeyCode == 122)) ? 2 :
                         (GetAsyncKeyState((int)System.Windows.Forms.Keys.ControlKey) != 0 && windowsKeyCode == 88) ? 3 : 0;
                        hwnd = PresentationSource.FromVisual(control) as HwndSource;
                        if (msgType == 1)
                        {
                            var state = (control.IsMouseOver) ? System.Windows.Forms.PreProcessControlState.MessageNeeded : System.Windows.Forms.PreProcessControlState.MessageNotNeeded;
                            // 0x0301 is the Win32 copy message WM_COPY used for the Ctrl+C case
                            // here, addressed to the host window handle.
                            System.Windows.Forms.Message msg = System.Windows.Forms.Message.Create(hwnd.Handle, 0x0301, IntPtr.Zero, hwnd.Handle);
                            if (PostMessage(msg.HWnd, msg.Msg, msg.WParam, msg.LParam) == 0)
                            {
                            }
                            else
                            {
                            }
                        }
                        if (msgType == 3)
                        {
                            var state = (control.IsMouseOver) ? System.Windows.Forms.PreProcessControlState.MessageNeeded : System.Windows.Forms.PreProcessControlState.MessageNotNeeded;
                            // 0x0300 is the Win32 cut message WM_CUT, used for the Ctrl+X case.
                            System.Windows.Forms.Message msg = System.Windows.Forms.Message.Create(hwnd.Handle, 0x0300, IntPtr.Zero, hwnd.Handle);
                            if (PostMessage(msg.HWnd, msg.Msg, msg.WParam, msg.LParam) == 0)
                            {
                            }
                            else
                            {
                            }
                        }
                    });
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the live key state at call time, independent of the message queue, so Control is
        /// seen even though this event reports another key.
        /// </summary>
        [DllImport("user32")]
        private static extern short GetAsyncKeyState(int vKey);

        /// <summary>
        /// PostMessage queues the message and returns without waiting for it to be processed; zero
        /// means it could not be posted.
        /// </summary>
        [DllImport("user32")]
        private static extern int PostMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

    }
}
