/*
 * Scales a skinned form and its whole control tree by the system DPI factor, which is vertical DPI
 * divided by 96. InitializeComponentOverwriteDpi shows the form briefly, runs SetDpi, hides it
 * again, and picks a start position from the scaled minimum size. SetDpi reads the factor from the
 * native helper, or from GDI when that gives zero, and stores it in the static Dpivalue. It then
 * resizes the form and walks every child through LoopControl, whose DpiChange helpers multiply
 * each coordinate by the factor and round it to an int. SetTokenLoseEfficacyAction installs the
 * callback kept in TokenLoseEfficacyV1.LoseEfficacyAction, which shows the expiry message and
 * closes either the WPF main window or the given form.
 */
using LanleVia.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LanleVia.Common
{
    /// <summary>
    /// 主要实现Dpi缩放处理；
    /// </summary>
    public partial class BaseDpiHandler : CCWin.CCSkinMain
    {
        /// <summary>
        /// 当前DPI缩放比例
        /// </summary>
        protected static decimal Dpivalue = new decimal();
        private Properties.Resources resources;
        /// <summary>
        /// SetDpi sets this to the scaled MinimumSize. At factor 1 it stays 0x0, so
        /// InitializeComponentOverwriteDpi chooses CenterScreen.
        /// </summary>
        public Size ScaledMinimumSize;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseDpiHandler()
        {
        }

        /// <summary>
        /// 按指定字号生成字体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Font ChangeFontSize(Font font, float fontSize)
        {
            // Name and style are copied into a new Font measured in points, and the passed font is
            // left unchanged.
            return new Font(font.Name, fontSize, font.Style, GraphicsUnit.Point, ((byte)(134)));
        }
        /// <summary>
        /// 获取系统DPI缩放比例
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal GetDpi()
        {
            // A Graphics made for the zero window handle reports the screen DPI, and it is
            // disposed once DpiY has been read.
            Graphics currentGraphics = Graphics.FromHwnd(IntPtr.Zero);
            // Example: a DpiY of 120 gives 1.25. Decimal division keeps that value exact.
            decimal dpivalue = (decimal)currentGraphics.DpiY / 96;  //这个数值是按照100%缩放的，放大1.5倍就会变成144，这个函数是系统自带的，参考链接： https://msdn.microsoft.com/zh-cn/library/system.drawing.graphics.dpix(v=vs.110).aspx
            currentGraphics.Dispose();
            return dpivalue;
        }
        /// <summary>
        /// 检测DPI是否得当，并且返回具体数值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal changeDpivalue()
        {
            // The native reading is tried first. A zero result falls back to the GDI reading.
            decimal dpivalue = Dpivalue = Helpers.NativeMethods.GetDpi();
            // Both branches also write the static Dpivalue, which the ref overload of LoopControl
            // reads later.
            if (dpivalue == 0)
            {
                dpivalue = Dpivalue = GetDpi();
            }
            return dpivalue;
        }
        /// <summary>
        /// 返回按照DPI率处理过的界面结果
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeComponentOverwriteDpi()
        {
            // Showing the form creates its handle before SetDpi resizes it. Hide afterwards leaves
            // it invisible.
            Show();
            CenterToParent();
            StartPosition = FormStartPosition.WindowsDefaultBounds;
            SetDpi();
            Hide();
            // Forms whose ScaledMinimumSize is wider than 1600 after
            // scaling centre on their parent, and all others centre on the screen.
            StartPosition = ScaledMinimumSize.Width > 1600 ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// 处理dpi
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDpi()
        {
            // Uses the same fallback as changeDpivalue, and the factor is read again here rather
            // than reused.
            decimal dpivalue = Dpivalue = Helpers.NativeMethods.GetDpi();
            if (dpivalue == 0)
            {
                dpivalue = Dpivalue = GetDpi();
            }
            // A factor of 1 means 100% scaling, so nothing is touched. This also leaves
            // ScaledMinimumSize at its default.
            if (dpivalue == 1)
                return;
            // Example: at 1.5 an 800x600 form becomes 1200x900, and a Location of (100,50) becomes
            // (150,75).
            Size = DpiChangeSize(Size, dpivalue);
            // The scaled value goes both to MinimumSize and to ScaledMinimumSize, which is later
            // compared with 1600.
            ScaledMinimumSize = MinimumSize = DpiChangeSize(MinimumSize, dpivalue);
            Location = DpiChangePoint(Location, dpivalue);
            StartPosition = FormStartPosition.WindowsDefaultBounds;
            // The child list is copied with ToList, so the recursion can change child collections
            // without breaking this loop. Null is passed, so no DataGridView is skipped.
            foreach (var control in Controls.Cast<Control>().ToList())
                LoopControl(control, dpivalue, null);
            Refresh();
        }
        /// <summary>
        /// 递归遍历处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoopControl(Control control, decimal dpivalue, List<ControlDataConfig> controlDataConfigs)
        {
            // A control that matches a DataGridView entry is left unscaled, together with its
            // whole subtree.
            if (controlDataConfigs != null && controlDataConfigs.Any(x => x.DataGridView == control))
                return;
            control.Size = DpiChangeSize(control.Size, dpivalue);
            // A MaximumSize of 0x0 means no limit, and it stays 0x0 after scaling.
            control.MaximumSize = DpiChangeSize(control.MaximumSize, dpivalue);
            control.MinimumSize = DpiChangeSize(control.MinimumSize, dpivalue);
            control.Location = DpiChangePoint(control.Location, dpivalue);
            if (control.GetType() == typeof(PictureBox))
            {
                PictureBox pictureControl = (PictureBox)control;
                if (pictureControl.Image != null)
                {
                    // The resource name lives in the image's Tag. The bitmap is reloaded by that
                    // name, and the Tag is set again on the new image so a later pass can find it.
                    string imageName = pictureControl.Image.Tag?.ToString() ?? "";
                    pictureControl.Image = GetDpiImage(imageName);
                    if (pictureControl.Image != null)
                        pictureControl.Image.Tag = imageName;
                }
            }
            // Zoom fits the reloaded image inside the scaled box while keeping its aspect ratio.
            if (control.GetType() == typeof(PictureBox))
            {
                PictureBox pictureControl = (PictureBox)control;
                if (pictureControl.Image != null)
                    pictureControl.SizeMode = PictureBoxSizeMode.Zoom;
            }
            control.Padding = DpiChangePadding(control.Padding, dpivalue);
            if (control.GetType().Name == "ClientPanel")
                control.Controls.RemoveAt(control.Controls.Count - 1);
            foreach (var item in control.Controls.Cast<Control>().ToList())
                LoopControl(item, dpivalue, controlDataConfigs);
        }
        /// <summary>
        /// 递归遍历处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoopControl(Control control, ref List<ControlDataConfig> controlDataConfigs)
        {
            // Reads the static Dpivalue, so SetDpi or changeDpivalue must run first. Until then
            // the value is zero, and every size would become 0x0.
            control.Size = DpiChangeSize(control.Size, Dpivalue);

            control.Padding = DpiChangePadding(control.Padding, Dpivalue);
            // For a DataGridView the parent is resized as well. The grid is added to
            // controlDataConfigs only once, and the other overload then skips it.
            if (control.GetType().Name == "DataGridView")
            {
                DataGridView dataGridViewControl = (DataGridView)control;
                Control controlParent = dataGridViewControl.Parent;
                controlParent.Size = DpiChangeSize(controlParent.Size, Dpivalue);
                if (!controlDataConfigs.Any(x => x.DataGridView == dataGridViewControl))
                    controlDataConfigs.Add(new ControlDataConfig(dataGridViewControl));
            }
            foreach (var item in control.Controls.Cast<Control>().ToList())
                LoopControl(item, ref controlDataConfigs);
        }
        #region 进行dpi 转换
        /// <summary>
        /// 转化为dpi后的范围大小
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Size DpiChangeSize(Size size, decimal dpivalue)
        {
            // Convert.ToInt32 rounds halves to even, so a width of 10 at 1.25 (12.5) gives 12, not
            // 13.
            return new System.Drawing.Size(Convert.ToInt32(size.Width * dpivalue), Convert.ToInt32(size.Height * dpivalue));
        }
        /// <summary>
        /// 转换为dpi后的点的大小
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point DpiChangePoint(Point point, decimal dpivalue)
        {
            return new System.Drawing.Point(Convert.ToInt32(point.X * dpivalue), Convert.ToInt32(point.Y * dpivalue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle DpiChangeRectangle(Rectangle rectangle, decimal dpivalue)
        {
            return new System.Drawing.Rectangle(Convert.ToInt32(rectangle.X * dpivalue), Convert.ToInt32(rectangle.Y * dpivalue), Convert.ToInt32(rectangle.Width * dpivalue), Convert.ToInt32(rectangle.Height * dpivalue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int DpiChangeInt(int value, decimal dpivalue)
        {
            return Convert.ToInt32(value * dpivalue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Padding DpiChangePadding(Padding padding, decimal dpivalue)
        {
            // Each edge is scaled and rounded on its own. For example, a padding of 3 at 1.5 (4.5)
            // becomes 4.
            return new Padding(Convert.ToInt32(padding.Left * dpivalue), Convert.ToInt32(padding.Top * dpivalue), Convert.ToInt32(padding.Right * dpivalue), Convert.ToInt32(padding.Bottom * dpivalue));
        }
        /// <summary>
        /// 根据DPI获取显示图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetDpiImage(string imageResourceName)
        {
            // GetObject returns null when no resource has that name. The cast throws if the object
            // is not a Bitmap.
            return (Bitmap)Properties.Resources.ResourceManager.GetObject(imageResourceName);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTokenLoseEfficacyAction(Form form)
        {
            // With no form, the callback closes the WPF main window and shows the expiry message
            // through UIHandle, which is passed true.
            if (form == null)
                TokenLoseEfficacyV1.LoseEfficacyAction = () =>
                {
                    UIHandle(() =>
                    {
                        System.Windows.Application.Current.MainWindow.Close();
                        ClientMessageBox.MessageBoxShow(VersionOperation.E.TokenExpiredValue);
                    }, true);
                };
            else
                TokenLoseEfficacyV1.LoseEfficacyAction = () =>
                {
                    // The form is checked before BeginInvoke, which needs a live handle. It is
                    // checked again inside, because the form may be disposed before the queued
                    // delegate runs.
                    if (form.IsDisposed || form.Disposing)
                        return;
                    else
                        form.BeginInvoke((EventHandler)delegate
                        {
                            if (form.IsDisposed || form.Disposing)
                                return;
                            try
                            {
                                // Top-level controls are disposed one by one on the form's thread. If one is
                                // already disposing, the remaining ones are left.
                                foreach (Control control in form.Controls.Cast<Control>().ToList())
                                {
                                    if (control.Disposing)
                                        break;
                                    else
                                        control.Dispose();
                                }
                            }
                            catch (ObjectDisposedException ex)
                            {
                            }
                            // ObjectDisposedException from the disposal loop is swallowed, so the
                            // user is still told that the session expired and the form still
                            // closes. The message comes first: when the form is the program's main
                            // window, closing it ends the message loop the message would need.
                            ClientMessageBox.MessageBoxShow(VersionOperation.E.TokenExpiredValue);
                            // Open modal windows (the video window) are closed first. The form closes when
                            // none is modal any more, outside their message loops, where closing it ends the program.
                            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                                dialog.Close();
                            // close is declared before it is assigned, so the handler can remove
                            // itself from Application.Idle.
                            EventHandler close = null;
                            close = (sender, e) =>
                            {
                                // Idle fires again and again. While any modal form is still open,
                                // the handler returns and waits for the next idle.
                                if (Application.OpenForms.Cast<Form>().Any(f => f.Modal))
                                    return;
                                Application.Idle -= close;
                                form.Close();
                            };
                            Application.Idle += close;
                        });
                };
        }
    }
}
