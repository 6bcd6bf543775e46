using System;
using System.IO;
using System.Windows.Forms;

namespace LanleVia.Common
{
    /// <summary>
    /// 窗体基类：承载浏览器的侧窗口（下载视频、下载文档、记录、图片预览）
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// 侧窗口消息循环
        /// </summary>
        public event Action<Action<Message>> OnSideWindowLoop;

        /// <summary>
        /// 读取程序目录 html 下的页面
        /// </summary>
        public string ReadRes(string name)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html", name));
        }

        /// <summary>
        /// 浏览器初始化完成
        /// </summary>
        public void OnSideWindowReload()
        {
        }
    }
}
