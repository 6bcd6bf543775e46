using System;
using System.Windows.Forms;

namespace EvvaVik.Common
{
    /// <summary>
    /// 程序的页面
    /// </summary>
    public enum Pages
    {
        Classpage,
        LivePlay
    }

    public partial class MainBase
    {
        /// <summary>
        /// 已打开的页面（按 Pages 排列，页面创建时按类名登记）
        /// </summary>
        protected static Form[] pagelist = new Form[Enum.GetValues(typeof(Pages)).Length];

        /// <summary>
        /// 健康设置菜单
        /// </summary>
        protected ToolStripMenuItem ToolStripHealth = new ToolStripMenuItem();

        /// <summary>
        /// 提示窗口的所属窗体（本窗体）
        /// </summary>
        protected Form skinWindow1
        {
            get { return this; }
        }

        /// <summary>
        /// 关闭摄像头
        /// </summary>
        protected static void StopOS(bool isCloseCamera)
        {
            PublicPackage.StopOS(isCloseCamera);
        }

        /// <summary>
        /// 显示页面
        /// </summary>
        protected static void ShowPage(Form page, bool isTopMost)
        {
            if (page != null)
            {
                page.TopMost = isTopMost;
                page.Show();
            }
        }
    }
}
