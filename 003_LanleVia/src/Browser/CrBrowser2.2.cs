using System.Collections.Generic;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;

namespace LanleVia.Browser
{
    /// <summary>
    /// 浏览器控件：先登记页面脚本对象，再用 Create 装入页面
    /// </summary>
    public partial class CrBrowser2
    {
        private readonly Dictionary<string, object> jsObjects = new Dictionary<string, object>();

        public CrBrowser2()
        {
        }

        /// <summary>
        /// 登记页面脚本可按名字调用的对象
        /// </summary>
        public void RegisterJsObject(string name, object objectToBind)
        {
            jsObjects[name] = objectToBind;
            browser?.RegisterJsObject(name, objectToBind);
        }

        /// <summary>
        /// 创建浏览器并装入 html 页面
        /// </summary>
        public void Create(string html)
        {
            this.browser = new ChromiumWebBrowser("") { Dock = DockStyle.Fill };
            foreach (var item in jsObjects)
            {
                this.browser.RegisterJsObject(item.Key, item.Value);
            }
            this.Controls.Add(this.browser);
            this.browser.LoadHtml(html);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                browser?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
