using System.Collections.Generic;
using System.Threading.Tasks;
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
        private string handleCreatedHtml;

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
        /// 浏览器扩展所在目录
        /// </summary>
        public string LoadExtensionsPath { get; set; }

        /// <summary>
        /// 句柄创建后再创建浏览器：之前调用的 Create 等到句柄创建后装入页面
        /// </summary>
        public void AddHandleCreatedJs()
        {
            handleCreatedHtml = string.Empty;
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!string.IsNullOrEmpty(handleCreatedHtml))
            {
                string html = handleCreatedHtml;
                handleCreatedHtml = null;
                Create(html);
            }
        }

        /// <summary>
        /// 页面中 id 为 elementId 的元素的 html
        /// </summary>
        public async Task<string> GetSourceAsync(string elementId)
        {
            return System.Convert.ToString(await EvaluateScript("(document.getElementById(" + Newtonsoft.Json.JsonConvert.SerializeObject(elementId) + ") || {}).outerHTML", "", System.TimeSpan.FromSeconds(5)));
        }

        /// <summary>
        /// 创建浏览器并装入 html 页面
        /// </summary>
        public void Create(string html)
        {
            if (handleCreatedHtml != null && !IsHandleCreated)
            {
                handleCreatedHtml = html;
                return;
            }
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
