/*
 * Gives forms a common base that paints through an off-screen buffer, pops up the window's system
 * menu and carries out the chosen command, switches between maximized and normal state with no
 * border, and scales child controls to the screen DPI. DPI scaling runs through a static ratio,
 * DPI divided by 96, shared by every instance. InitializeComponentOverwriteDpi stores the desktop
 * ratio, then SetDpi walks the control tree twice: first it records each control's font size by
 * name, then it scales fonts, sizes and locations from those records. SetDpi reads the ratio when
 * it runs, so a GetDpi or changeDpivalue call made elsewhere changes what later scaling uses.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using LanleVia.Common;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LanleVia.Drag
{
    //可拖动窗体接口
    public class FormBase : Form
    {
        #region 字段

        /// <summary>
        /// Scale factor equal to horizontal DPI divided by 96, so 1.0 at 96 DPI and 1.5 at 144 DPI;
        /// being static, a write from any form changes the value that every form's next SetDpi
        /// uses.
        /// </summary>
        protected static decimal Dpivalue;

        protected Form startingForm = null;

        #endregion

        #region 构造函数

        public FormBase()
        {
            // UserPaint with AllPaintingInWmPaint makes the form draw itself without a separate
            // background erase, the double-buffer flags draw into an off-screen buffer first to
            // cut flicker, and ResizeRedraw repaints the whole form on every resize.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer | ControlStyles.StandardDoubleClick | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        #endregion

        #region 方法

        /// <summary>
        /// Packs two 16-bit values into one int the way Win32 message parameters carry them:
        /// lowPart is cast to ushort so a negative value fills only the low 16 bits, and highPart
        /// lands in the upper 16 bits. Example: MakeLong(10, 20) gives 20 * 65536 + 10 = 1310730,
        /// and MakeLong(-1, 0) gives 65535.
        /// </summary>
        protected static int MakeLong(short lowPart, short highPart)
        {
            return (int)(((ushort)lowPart) | (uint)(highPart << 16));
        }

        public void ShowSystemMenu(Point pos)
        {
            // With bRevert false this returns the window's own system menu (restore, move, size,
            // close and similar), not a reset copy.
            IntPtr menu = GetSystemMenu(Handle, false);
            // TPM_RETURNCMD makes the call return the chosen item's command id instead of sending
            // it to the window; pos is taken in screen coordinates and the call returns only once
            // the menu has closed.
            int cmd = TrackPopupMenuEx(menu, TrackPopupMenuFlags.TPM_LEFTALIGN | TrackPopupMenuFlags.TPM_RETURNCMD, pos.X, pos.Y, Handle, IntPtr.Zero);
            // A result of 0 means the menu was dismissed without a choice, so nothing is posted.
            if (0 != cmd)
            {
                // Posting WM_SYSCOMMAND with the chosen id lets the window's normal system-command
                // handling carry out the action after the menu is gone.
                PostMessage(Handle, (int)Msgs.WM_SYSCOMMAND, new IntPtr(cmd), IntPtr.Zero);
            }
        }

        private void SetWindowRegion(IntPtr hwnd, int left, int top, int right, int bottom)
        {
            Rectangle rectangle;
            if (this.WindowState == FormWindowState.Maximized)
            {
                base.FormBorderStyle = FormBorderStyle.None;
                rectangle = Screen.GetWorkingArea(this);
            }
            else
            {
                base.FormBorderStyle = FormBorderStyle.None;
                rectangle = new Rectangle(0, 0, base.ClientSize.Width, base.ClientSize.Height);
            }
            int bottomEdge = rectangle.Bottom - bottom;
            int rightEdge = rectangle.Right - right;
            IntPtr ptr = CreateRectRgn(left, top, rightEdge, bottomEdge);
            GetWindowRgn(hwnd, ptr);
            IntPtr ptr2 = IntPtr.Zero;
            uint dataSize = GetRegionData(ptr, 0, IntPtr.Zero);
            if (dataSize > 0)
            {
                ptr2 = Marshal.AllocHGlobal((int)dataSize);
                GetRegionData(ptr, dataSize, ptr2);
                RGNDATAHEADER structure = (RGNDATAHEADER)Marshal.PtrToStructure(ptr2, typeof(RGNDATAHEADER));
                IntPtr ptr3 = IntPtr.Add(ptr2, structure.dwSize);
                for (int i = 0; i < structure.nCount; i++)
                {
                    checked
                    {
                        RECT rect = (RECT)Marshal.PtrToStructure(ptr3, typeof(RECT));
                        // Each rectangle is clamped to start at 0 or more and to end at or before
                        // the region's right and bottom edges.
                        rect.Left = Math.Max(0, rect.Left);
                        rect.Top = Math.Max(0, rect.Top);
                        rect.Right = Math.Min(rightEdge, rect.Right);
                        rect.Bottom = Math.Min(bottomEdge, rect.Bottom);
                        Marshal.StructureToPtr(rect, ptr3, false);
                        ptr3 = IntPtr.Add(ptr3, Marshal.SizeOf(typeof(RECT)));
                    }
                }
                IntPtr clippedRegion = ExtCreateRegion(IntPtr.Zero, dataSize, ptr2);
                SetWindowRgn(hwnd, clippedRegion, true);
                DeleteObject(clippedRegion);
            }
            else
            {
                if (GetWindowRgn(hwnd, ptr) == 0)
                {
                    SetWindowRgn(hwnd, ptr, true);
                }
            }
            Marshal.FreeHGlobal(ptr2);
            DeleteObject(ptr);
        }

        /// <summary>
        /// Goes to Maximized only from Normal; from Maximized or Minimized it returns to Normal,
        /// and the border style is forced to None in both directions. The returned value is the
        /// state after the change.
        /// </summary>
        public FormWindowState ToggleMaximize()
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = FormBorderStyle.None;
                this.Refresh();
            }
            return this.WindowState;
        }

        protected void SetIsStarting(bool isStarting)
        {
        }

        #endregion

        #region DPI支持
        /// <summary>
        /// Measures DPI on a Graphics for the whole screen (a zero window handle), not for this
        /// form, and stores the ratio in the shared static field as well as returning it. Example:
        /// 120 DPI gives 120 / 96 = 1.25.
        /// </summary>
        public static decimal GetDpi()
        {

            using (Graphics graphics1 = Graphics.FromHwnd(IntPtr.Zero))
            {
                Dpivalue = (decimal)graphics1.DpiX / 96;
            }
            return Dpivalue;
        }

        /// <summary>
        /// 获取当前实际DPI值
        /// </summary>
        /// <returns></returns>
        public decimal GetRealDpivalue()
        {
            // Measures on this form's own Graphics and keeps the result local, so unlike GetDpi
            // and changeDpivalue it leaves the shared ratio untouched.
            decimal dpivalue;
            using (Graphics graphics1 = this.CreateGraphics())
            {
                dpivalue = (decimal)graphics1.DpiX / 96;
            }
            return dpivalue;
        }

        /// <summary>
        /// 获取当前实际DPI值
        /// </summary>
        /// <returns></returns>
        public decimal changeDpivalue()
        {
            // Same measurement as GetRealDpivalue, but the ratio is also written to the shared
            // static field, so the next SetDpi on any form uses this form's DPI.
            using (Graphics graphics1 = this.CreateGraphics())
            {
                Dpivalue = (decimal)graphics1.DpiX / 96;
            }
            return Dpivalue;
        }


        /// <summary>
        /// 适配DPI并且绑定设计器InitializeComponent方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeComponentOverwriteDpi()
        {
            // The desktop ratio is stored first because SetDpi reads only the static field.
            Dpivalue = GetDpi();
            SetDpi();
            // Setting TopMost and clearing it again brings the window to the top of the z-order
            // without leaving it pinned above other windows.
            TopMost = true;
            TopMost = false;
        }



        /// <summary>
        /// 适配DPI（控件根据实际DPI值进行平铺展开，缩放）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDpi()
        {
            // Form layout is held off until every control has been resized and moved, so anchoring
            // and docking are not recomputed after each single change.
            SuspendLayout();
            List<ControlDataConfig> controlDataConfigs = new List<ControlDataConfig>();
            //记录控件最原始的数据
            LoopControl(this, ref controlDataConfigs);
            LoopControl(this, Dpivalue, controlDataConfigs);
            // The form's own client area is scaled here because the tree walk only resizes the
            // children of the control it is given, never that control itself.
            ClientSize = DpiChangeSize(ClientSize, Dpivalue);
            // The form font is scaled from its current size, not from the recorded one; by this
            // point the children already carry their own scaled fonts from the walk.
            Font = new Font(Font.FontFamily, (float)((decimal)Font.Size * Dpivalue));
            ResumeLayout();
        }

        /// <summary>
        /// 循环控件设置DPI值（控件根据实际DPI值进行平铺展开，缩放）
        /// </summary>
        /// <param name="control"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoopControl(Control control, decimal dpivalue, List<ControlDataConfig> controlDataConfigs)
        {
            // Each recursive call suspends the form's layout again and resumes it at its end; the
            // calls nest inside SetDpi's own suspend, so the form lays out only after SetDpi
            // resumes it.
            SuspendLayout();
            List<Control> list = new List<Control>();
            // The loop walks a fixed copy of the children taken before any of them is changed.
            list.AddRange(control.Controls.Cast<Control>());  //重新读取控件
            for (int i = 0; i < list.Count; i++)
            {
                Control control1 = list[i];
                // Records are matched by Name and Find returns the first match, so controls
                // sharing a name all take the font size recorded for the first of them.
                ControlDataConfig controlDataConfig = controlDataConfigs.Find(new Predicate<ControlDataConfig>(delegate (ControlDataConfig x) {
                    return x.Name == control1.Name;
                }));
                if (controlDataConfig != null)
                {
                    // Scaling from the recorded size, not the current one, gives original size
                    // times ratio even if the font already changed through an inherited parent
                    // font. Example: a recorded 9pt font at ratio 1.5 becomes 13.5pt, with its
                    // style kept.
                    control1.Font = new Font(control1.Font.FontFamily, (float)((decimal)controlDataConfig.FontSize * dpivalue), control1.Font.Style);
                }
                // The control's own layout waits while it and its children are scaled, so anchored
                // and docked children are not stretched by its new size before they are scaled.
                control1.SuspendLayout();
                #region 根据不同控件的不同方面进行相应设置
                // A nested form is resized by client area and only in Normal state, so a maximized
                // or minimized child form keeps its size.
                if (control1 is Form)
                {
                    #region 窗体
                    Form form = (Form)control1;
                    if (form.WindowState == FormWindowState.Normal)
                    {
                        form.ClientSize = DpiChangeSize(form.ClientSize, dpivalue);
                    }
                    #endregion
                }
                else if (!control1.AutoSize)
                {
                    // Only controls without AutoSize get an explicit size; AutoSize ones size
                    // themselves from their scaled font, and their location is still scaled below.
                    // Example: a 75 px width at ratio 1.25 is 93.75 and becomes 93.
                    control1.Size = DpiChangeSize(control1.Size, dpivalue);
                }
                #endregion
                // Depth-first: the whole subtree is scaled before this control's own layout
                // resumes and before it is moved.
                LoopControl(control1, dpivalue, controlDataConfigs);
                control1.ResumeLayout();
                control1.Location = DpiChangePoint(control1.Location, dpivalue);
            }
            ResumeLayout();
        }

        /// <summary>
        /// 循环控件获取控件初始化数据
        /// </summary>
        /// <param name="control"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoopControl(Control control, ref List<ControlDataConfig> controlDataConfigs)
        {
            SuspendLayout();
            //读取当前控件初始化数据
            if (controlDataConfigs.Find(new Predicate<ControlDataConfig>(delegate (ControlDataConfig x) {
                return x.Name == control.Name;
            })) == null)
            {
                // Each name is recorded once, on first sight in depth-first order starting with
                // the control passed in; Size is stored too, but the scaling pass reads only
                // FontSize.
                controlDataConfigs.Add(new ControlDataConfig { Name = control.Name, Size = control.Size, FontSize = control.Font.Size });
            }
            List<Control> list = new List<Control>();
            list.AddRange(control.Controls.Cast<Control>());//重新读取控件
            for (int i = 0; i < list.Count; i++)
            {
                Control control1 = list[i];
                // Recursion covers nested containers, so every descendant is recorded, not only
                // direct children.
                LoopControl(control1, ref controlDataConfigs);//再次循环控件
            }
            ResumeLayout();
        }

        /// <summary>
        /// 改变控件大小
        /// </summary>
        /// <param name="size"></param>
        /// <param name="dpivalue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Size DpiChangeSize(Size size, decimal dpivalue)
        {
            // Sizes are truncated toward zero rather than rounded, so a scaled size can come out
            // up to one pixel smaller than the exact product.
            return new Size((int)((decimal)(size.Width) * dpivalue),
               (int)((decimal)(size.Height) * dpivalue)
               );
        }


        /// <summary>
        /// 控件位置改变
        /// </summary>
        /// <param name="point"></param>
        /// <param name="dpivalue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point DpiChangePoint(Point point, decimal dpivalue)
        {
            // Math.Round on decimal rounds halves to the even neighbour: X = 5 at ratio 1.5 gives
            // 7.5 and becomes 8, while X = 3 gives 4.5 and becomes 4.
            return new Point((int)Math.Round((decimal)point.X * dpivalue), (int)Math.Round((decimal)point.Y * dpivalue));
        }
        /// <summary>
        /// 改变控件位置大小
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="dpivalue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle DpiChangeRectangle(Rectangle rectangle, decimal dpivalue)
        {
            return new Rectangle((int)Math.Round((decimal)rectangle.X * dpivalue), (int)Math.Round((decimal)rectangle.Y * dpivalue), (int)Math.Round((decimal)rectangle.Width * dpivalue), (int)Math.Round((decimal)rectangle.Height * dpivalue));
        }
        /// <summary>
        /// 字体大小改变
        /// </summary>
        /// <param name="value"></param>
        /// <param name="dpivalue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int DpiChangeInt(int value, decimal dpivalue)
        {
            return (int)(((decimal)value) * dpivalue);
        }


        /// <summary>
        /// 改变容器位置大小
        /// </summary>
        /// <param name="padding"></param>
        /// <param name="dpivalue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Padding DpiChangePadding(Padding padding, decimal dpivalue)
        {
            return new Padding(DpiChangeInt(padding.Left, dpivalue), DpiChangeInt(padding.Top, dpivalue), DpiChangeInt(padding.Right, dpivalue), DpiChangeInt(padding.Bottom, dpivalue));
        }
        #endregion
        /// <summary>
        /// 令牌失效后退出窗体操作
        /// </summary>
        public void SetTokenLoseEfficacyAction(Form form)
        {
        }

        #region Win32

        private enum Msgs
        {
            WM_SYSCOMMAND = 0x0112
        }

        /// <summary>
        /// TPM_LEFTALIGN is zero, so it only spells out the default of placing the menu's left edge
        /// at the given x.
        /// </summary>
        [Flags]
        private enum TrackPopupMenuFlags : uint
        {
            TPM_LEFTALIGN = 0x0000,
            TPM_RETURNCMD = 0x0100
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RGNDATAHEADER
        {
            public int dwSize;
            public int iType;
            public int nCount;
            public int nRgnSize;
            public RECT rcBound;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern int TrackPopupMenuEx(IntPtr hmenu, TrackPopupMenuFlags fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        [DllImport("user32.dll")]
        private static extern int GetWindowRgn(IntPtr hWnd, IntPtr hRgn);

        [DllImport("gdi32.dll")]
        private static extern uint GetRegionData(IntPtr hRgn, uint nCount, IntPtr lpRgnData);

        [DllImport("gdi32.dll")]
        private static extern IntPtr ExtCreateRegion(IntPtr lpXform, uint nCount, IntPtr lpRgnData);

        [DllImport("user32.dll")]
        private static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        #endregion
    }
}
