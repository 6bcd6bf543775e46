using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanleVia
{
    public static class Program
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public static Main mainForm
        {
            // This looks up the open Main form on each read; it is null when none is open.
            get { return Application.OpenForms.OfType<Main>().FirstOrDefault(); }
        }

        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run returns when the Main form closes.
            Application.Run(new Main());
        }

        /// <summary>
        /// 消息框在屏幕上的位置
        /// </summary>
        public static class ScreenConfig
        {
            /// <summary>
            /// 使窗体在其所在屏幕的工作区居中的位置
            /// </summary>
            public static Point GetPoint(Form form)
            {
                Rectangle area = Screen.FromControl(form).WorkingArea;
                // Integer division is used. A 1920x1040 area at 0,0 with an 800x600 form gives
                // (560, 220). A form larger than the area gets a negative offset.
                return new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
            }
        }
    }
}
