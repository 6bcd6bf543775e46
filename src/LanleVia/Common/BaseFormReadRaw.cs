/*
 * Clips a borderless WinForms form to a rounded rectangle and can rescale the form's own layout
 * for display scaling. The Radius setter, OnShown and OnSizeChanged all call SetRadius. SetRadius
 * rebuilds the window region from the current Width and Height, and it does nothing unless
 * FormBorderStyle is None. For scaling, a derived form calls InitializeComponentOverwriteDpi. That
 * reads the screen DPI as a percentage, walks the control tree recording the current geometry of
 * supported controls, multiplies those values and writes them back. Every coordinate passes
 * through DpiChangeInt, so all of them are scaled and truncated the same way.
 */
using LanleVia.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanleVia.Common
{
    /// <summary>
    /// 用于FormBorderStyle为None的Form窗体
    /// 仅最大化时没有圆角 已修正
    /// 最小化恢复时 窗体无效果 已修正
    /// 最大化恢复时 窗体无效果（恢复时本质是窗口状态国企 一瞬间从最大化变成正常 WindowState这个值影响） 已修正
    /// </summary>
    public class BaseFormReadRaw : Form
    {
        /// <summary>
        /// Size of the corner ellipse in pixels, used as both its width and its height; it is kept
        /// so the region can be rebuilt after each resize.
        /// </summary>
        private int _radius;

        [Description("圆角角度")]
        [DefaultValue(true)]
        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                // Stored before SetRadius runs, because SetRadius reads _radius rather than the
                // incoming value.
                _radius = value;
                SetRadius();
            }
        }

        private void SetRadius()
        {
            // The check uses the border style at call time, so a Radius set before the style
            // becomes None has no effect until the next resize or show.
            if (this.FormBorderStyle != FormBorderStyle.None)
            {
                return;
            }

            // A maximized window gets square corners (radius 0); restoring fires SizeChanged
            // again, and the stored radius comes back.
            SetFormRoundRectRegion(this, this.WindowState == FormWindowState.Maximized ? 0 : _radius);
        }

        /// <summary>
        /// The region is sized in absolute pixels, so every size change must rebuild it. That
        /// includes maximize, restore and the resize done in SetDpi; otherwise the old clip would
        /// stay.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetRadius();
        }

        /// <summary>
        /// Applied again once the form is visible and its final size and window state are in
        /// effect.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            SetRadius();
        }

        public static void SetFormRoundRectRegion(Form form, int rgnRadius)
        {
            // Spans the whole window from (0,0) to Width and Height, with rgnRadius as both
            // ellipse dimensions, so the corners are circular arcs.
            int hRgn = Win32.CreateRoundRectRgn(0, 0, form.Width, form.Height, rgnRadius, rgnRadius);
            // The final true asks the window to redraw with the new region.
            Win32.SetWindowRgn(form.Handle, hRgn, true);
        }

        #region DPI处理

        /// <summary>
        /// 获取缩放
        /// </summary>
        /// <returns></returns>
        public static decimal GetDpi()
        {
            // A Graphics for the null window handle reports the desktop's DPI, not this form's.
            Graphics currentGraphics = Graphics.FromHwnd(IntPtr.Zero);
            // Converts DPI to a percentage of the 96 baseline. For example, DpiX 144 gives 150 and
            // 120 gives 125. Rounding to two decimals keeps fractions such as 104.17 from DpiX
            // 100.
            return decimal.Parse(Math.Round(((currentGraphics.DpiX / 96) * 100), 2).ToString());
        }

        /// <summary>
        /// 获得dpi值  
        /// </summary>
        /// <returns></returns>
        public decimal changeDpivalue()
        {
            return GetDpi();
        }
        /// <summary>
        /// 自动写入设置dpi
        /// </summary>
        public void InitializeComponentOverwriteDpi()
        {
            // Each call scales from the current sizes, so calling it twice compounds the scale:
            // 150% applied twice gives 225%.
            SetDpi();
        }

        /// <summary>
        /// 设置与DPI相关
        /// </summary>
        private void SetDpi()
        {
            var dpivalue = changeDpivalue();

            // Scales only strictly between 100 and 200 percent: 125 and 150 proceed, while 100 and
            // 200 return unchanged.
            if (dpivalue <= 100 || dpivalue >= 200) return;

            // Suspended so layout logic does not react to each intermediate change while controls
            // are moved one at a time.
            this.SuspendLayout();
            List<ControlDataConfig> controlDataConfigs = new List<ControlDataConfig>();
            // 窗体本身也要处理
            var controlDataBaseConfig = new ControlDataBaseConfig()
            {
                LabelName = this.Name,
                Size = new Size(DpiChangeInt(this.Width, dpivalue),DpiChangeInt(this.Height, dpivalue)),
                FontInfo = this.Font,
                MinimumSizeInfo = new Size(DpiChangeInt(this.MinimumSize.Width, dpivalue), DpiChangeInt(this.MinimumSize.Height, dpivalue)),
                MinimumSize = this.MinimumSize
            };

            // Runs before the form is resized, so the recorded values are the unscaled ones.
            LoopControl(this, ref controlDataConfigs);
            //窗体设置大小要在空间设置大小之前 否则窗体会限制控件大小
            this.Size = controlDataBaseConfig.Size;
            // Only Size was scaled into the form's config; this MinimumSize is the captured value,
            // and the scaled copy sits in MinimumSizeInfo.
            this.MinimumSize = controlDataBaseConfig.MinimumSize;
            if (controlDataConfigs != null && controlDataConfigs.Count() > 0)
            {
                // Each entry's recorded values are first scaled in place on ControlData, then
                // written to the live control by one of three branches.
                foreach (ControlDataConfig controlDataConfig in controlDataConfigs)
                {
                    //控件基础设置
                    controlDataConfig.ControlData.Size = DpiChangeSize(controlDataConfig.ControlData.Size, dpivalue);
                    controlDataConfig.ControlData.Location = DpiChangePoint(controlDataConfig.ControlData.Location, dpivalue);
                    controlDataConfig.ControlData.MinimumSize = DpiChangeSize(controlDataConfig.ControlData.MinimumSize, dpivalue);
                    // Bounds was captured from the same location and size and is scaled
                    // identically, so assigning it later agrees with Size and Location.
                    controlDataConfig.ControlData.Bounds = DpiChangeRectangle(controlDataConfig.ControlData.Bounds, dpivalue);
                    controlDataConfig.ControlData.Padding = DpiChangePadding(controlDataConfig.ControlData.Padding, dpivalue);

                    if(controlDataConfig.ControlData.Tag!=null)
                    {
                        // Icon controls also get their icon dimensions scaled, but only Location
                        // and Size reach the live control; MinimumSize, Bounds and Padding are not
                        // applied.
                        if(ICP.Entity.IconControl.isIconControl(controlDataConfig.ControlData) )
                        {
                            // The cast requires ControlData to have been built as
                            // IconControlDataConfig, which the PictureBox branch of LoopControl
                            // does for the IconControl type.
                            var iconControlDataConfig = (IconControlDataConfig)controlDataConfig.ControlData;
                            iconControlDataConfig.IconBgSize = DpiChangeSize(iconControlDataConfig.IconBgSize, dpivalue);
                            iconControlDataConfig.IconBgSizeShow = DpiChangeSize(iconControlDataConfig.IconBgSizeShow, dpivalue);
                            iconControlDataConfig.MaxSize = DpiChangeSize(iconControlDataConfig.MaxSize, dpivalue);
                            iconControlDataConfig.MinSize = DpiChangeSize(iconControlDataConfig.MinSize, dpivalue);
                            iconControlDataConfig.IconSize = DpiChangeSize(iconControlDataConfig.IconSize, dpivalue);

                            controlDataConfig.Control.Location = iconControlDataConfig.Location;
                            controlDataConfig.Control.Size = iconControlDataConfig.Size;
                            controlDataConfig.Control.Refresh();
                            continue;
                        }

                        if (controlDataConfig.ControlData.Tag is WindowCreateType)
                        {
                            // Panels tagged DpiControl likewise receive only Location and Size.
                            if ((WindowCreateType)controlDataConfig.ControlData.Tag == WindowCreateType.DpiControl)
                            {
                                controlDataConfig.Control.Location = controlDataConfig.ControlData.Location;
                                controlDataConfig.Control.Size = controlDataConfig.ControlData.Size;
                                controlDataConfig.Control.Refresh();
                                continue;
                            }
                        }
                    }
                    // General case: all five scaled values are applied, with Bounds repeating
                    // Location and Size.
                    controlDataConfig.Control.Size = controlDataConfig.ControlData.Size;
                    controlDataConfig.Control.Location = controlDataConfig.ControlData.Location;
                    controlDataConfig.Control.MinimumSize = controlDataConfig.ControlData.MinimumSize;
                    controlDataConfig.Control.Bounds = controlDataConfig.ControlData.Bounds;
                    controlDataConfig.Control.Padding = controlDataConfig.ControlData.Padding;
                    
                    controlDataConfig.Control.Refresh();
                }
            }

            // false resumes layout without forcing an immediate layout pass.
            this.ResumeLayout(false);

            // Reassigned after layout resumes, with the same captured value as before.
            this.MinimumSize = controlDataBaseConfig.MinimumSize;
            this.Refresh();

        }
        /// <summary>
        /// 遍历控件
        /// </summary>
        /// <param name="control"></param>
        private void LoopControl(Control control, decimal dpivalue, List<ControlDataConfig> controlDataConfigs)
        {
            if (controlDataConfigs == null)
                return;
           
            //控件本身处理
            foreach (var x in controlDataConfigs.Where(item => item.ControlData.LabelName == control.Name))
            {
                x.Control.Size = DpiChangeSize(x.ControlData.Size, dpivalue);
                x.Control.Location = DpiChangePoint(x.ControlData.Location, dpivalue);
                x.Control.MinimumSize = DpiChangeSize(x.ControlData.MinimumSize, dpivalue);
                x.Control.Bounds = DpiChangeRectangle(x.ControlData.Bounds, dpivalue);
                x.Control.Padding = DpiChangePadding(x.ControlData.Padding, dpivalue);
            }
        }

        private void LoopControl(Control control, ref List<ControlDataConfig> controlDataConfigs)
        {
            // Controls with no children end the recursion.
            if(control.Controls.Count==0)
            {
                return;
            }

            foreach (Control c in control.Controls)
            {
                if(c is PictureBox)
                {
                    // Matches on the exact runtime type name. The control is recorded once, with
                    // its Attribute as Tag, and continue skips both the general branch and
                    // recursion into its children.
                    if(c.GetType().Name== "IconControl")
                    {
                        controlDataConfigs.Add(new ControlDataConfig
                        {
                            Control = c,
                            ControlData = new IconControlDataConfig
                            {
                                //  Tag 说明本身是Control控件
                                Tag = ((ICP.Entity.IComponentControl)c).Attribute,
                                Size = c.Size,
                                Location = c.Location,
                                MinimumSize = c.MinimumSize,
                                Bounds = c.Bounds,
                                Padding = c.Padding,
                              
                            }

                        });
                        continue;
                    }
                }
                if (c is Panel)
                {
                    if (c.Tag != null)
                    {
                        if (c.Tag is string)
                        {
                            //DPI的字符串是进度条的轨道
                            if ((string)c.Tag == "ProgressBarDPI")
                            {
                                // Panels with this tag are skipped entirely, children included,
                                // because continue also bypasses the recursive call.
                                continue;
                            }
                        }
                        else if (c.Tag is WindowCreateType)
                        {
                            if ((WindowCreateType)c.Tag == WindowCreateType.DpiControl)
                            {
                                // Being a Panel, this control also reaches the general branch
                                // below and gets a second entry without a Tag. Both entries scale
                                // from the same captured values.
                                controlDataConfigs.Add(new ControlDataConfig
                                {
                                    Control = c,
                                    ControlData = new ControlDataBaseConfig
                                    {
                                        // Tag 说明本身是Control控件
                                        Tag = (WindowCreateType)c.Tag,
                                        // c.Tag 说明本身Control控件的拥有者
                                        Owner = c.Parent,
                                        Size = c.Size,
                                        Location = c.Location,
                                        MinimumSize = c.MinimumSize,
                                        Bounds = c.Bounds,
                                        Padding = c.Padding,
                                    }

                                });
                            }
                        }
                    }
                }

                // Only these kinds are recorded; others, such as a ComboBox, keep their geometry,
                // but their children are still visited by the recursion below.
                if (c is Label || c is Button || c is TextBox || c is LinkLabel || c is PictureBox || c is Panel || c is ICP.Entity.IComponentControl)
                {
                    controlDataConfigs.Add(new ControlDataConfig
                    {
                        Control = c,
                        ControlData = new ControlDataBaseConfig
                        {
                            LabelName = c.Name,
                            Size = c.Size,
                            Location = c.Location,
                            MinimumSize = c.MinimumSize,
                            Bounds = c.Bounds,
                            Padding = c.Padding,
                            FontInfo = c.Font
                        }

                    });
                }
                //递归处理
                LoopControl(c,ref controlDataConfigs);
            }
        }


        private Size DpiChangeSize(Size size, decimal dpivalue)
        {
            // Width and height are scaled independently with the same percentage.
            return new Size(DpiChangeInt(size.Width, dpivalue), DpiChangeInt(size.Height, dpivalue));
        }
        private Point DpiChangePoint(Point point, decimal dpivalue)
        {
            return new Point(DpiChangeInt(point.X, dpivalue), DpiChangeInt(point.Y, dpivalue));
        }

        private Rectangle DpiChangeRectangle(Rectangle rectangle, decimal dpivalue)
        {
            // Each edge value is truncated separately, so the result can differ by a pixel from
            // scaling the right and bottom coordinates.
            return new Rectangle(
                DpiChangeInt(rectangle.X, dpivalue),
                DpiChangeInt(rectangle.Y, dpivalue),
                DpiChangeInt(rectangle.Width, dpivalue),
                DpiChangeInt(rectangle.Height, dpivalue));
        }
        private int DpiChangeInt(int value, decimal dpivalue)
        {
            // Multiplies before dividing, in decimal, then the int cast truncates toward zero. For
            // example, 75 at 125% is 93.75, giving 93, and -10 at 150% gives -15.
            return (int)(value * dpivalue / 100);
        }
        /// <summary>
        /// 受节点影响 不能直接赋值padding（唯一赋值是属性的set内）
        /// 要走OnPaddingSizeChanged调用 （只要有调用方法 那么就是直接赋值的）
        /// </summary>
        /// <param name="padding"></param>
        /// <param name="dpivalue"></param>
        /// <returns></returns>
        private Padding DpiChangePadding(Padding padding, decimal dpivalue)
        {
            // Each side is scaled and truncated on its own, e.g. Padding 3 at 150% becomes 4.
            return new Padding(DpiChangeInt(padding.Left, dpivalue), DpiChangeInt(padding.Top, dpivalue), DpiChangeInt(padding.Right, dpivalue), DpiChangeInt(padding.Bottom, dpivalue));
        }


        /// <summary>
        /// 变更字体大小
        /// </summary>
        /// <param name="font"></param>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        public static Font ChangeFontSize(Font font, float fontSize)
        {
            // Copies family, style, unit, GDI charset and vertical flag unchanged; fontSize is
            // interpreted in the source font's Unit.
            return new Font(font.FontFamily, fontSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
        }


        #endregion
    }
}
