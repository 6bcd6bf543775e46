/*
 * Hosts downdocument.html in a CrBrowser2 that shows the documents of the course being played and
 * exposes two script objects to the page, one of which gets this form and the Play form. On load
 * it fetches the document list for the Play form's PlayId and ClassId, flattens it into
 * coursewares and serialises it into bindata. The browser is disposed when the form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using LanleVia.Browser;
using LanleVia.Common;
using ClientCommon.Model;
using ClientCommon;
using System.IO.Compression;
using QRCoder;
using System.Collections.Generic;
using System.Linq;
using ClientCommon.ApiDto;
using ClientCommon.Dto;
using ClientCommon.Helper;
using Common.Service;
using Newtonsoft.Json;
using ToastNotifications.WinForm;

namespace LanleVia
{
    /// <summary>
    /// 文档下载窗体
    /// </summary>
    public class DownDocumentFrm : BaseForm
    {
        private PictureBox box;

        public ChromiumWebBrowser webBrowser;

        public CrBrowser2 crBrowser;

        private Play PlayFrm;

        /// <summary>
        /// 播放课件所在课程的文档（页面的文档列表）及其 JSON
        /// </summary>
        public List<CourseWareDocument> coursewares;
        /// <summary>
        /// JSON of coursewares wrapped as {"list": [...]}, set only by LoadCoursewares.
        /// </summary>
        public string bindata;

        /// <summary>
        /// 本窗口发起下载的文档
        /// </summary>
        public List<string> Downloadingcoursewares = new List<string>();

        public DownResService _resService = new DownResService();

        /// <summary>
        /// Each read builds a new NotificationDispatcher bound to this form.
        /// </summary>
        public NotificationDispatcher Dispatcher => new NotificationDispatcher(this);

        /// <summary>
        /// 构造函数初始化
        /// </summary>
        public DownDocumentFrm(Play _play)
        {
            this.PlayFrm = _play;

            InitializeComponent();
        }

        private void DownVideo_Load(object sender, EventArgs e)
        {
            string htmlString = this.ReadRes("downdocument.html");

            this.crBrowser = new CrBrowser2();

            // The page reaches JsTipEvent as the name bowserMessage; that spelling has to match
            // the script in downdocument.html.
            this.crBrowser.RegisterJsObject("bowserMessage", new JsTipEvent());
            this.crBrowser.RegisterJsObject("jsDownDocumentEvent", new JsEvent.JsDownDocumentEvent(this, this.PlayFrm));
            // Runs before Create, so coursewares and bindata are filled before the page starts
            // loading.
            LoadCoursewares();

            this.crBrowser.Create(htmlString);
            // The browser is created before it is added to the panel, then docked to fill it.
            this.panel1.Controls.Add(this.crBrowser);
            this.crBrowser.Dock = DockStyle.Fill;

            GC.Collect();
        }

        private void LoadCoursewares()
        {
            // A null Data leaves list null, which the next line turns into an empty catalog list.
            var list = this.PlayFrm.GetDownDocumentList(new DownDocumentRequest { coursewareId = this.PlayFrm.PlayId, classId = this.PlayFrm.ClassId }).Data;
            // Each catalog contributes its handoutList entries followed by its coursewareHandouts.
            // DocumentType keeps the dot, so "notes.pdf" gives ".pdf" and a name without an
            // extension gives an empty string.
            this.coursewares = (list?.catalogInfos ?? new List<CatalogInfo>()).SelectMany(c => c.handoutList.Concat(c.coursewareHandouts)).Select(f => new CourseWareDocument
            {
                CourseWareId = f.coursewareId, CourseWareName = f.coursewareName, CoursewareType = f.coursewareType, DocumentName = f.cowresourceName,
                DocumentUrl = f.cowresourcePath, DocMd5 = f.cowresourcePathmd5, cowresourceId = f.cowresourceId, DocumentType = Path.GetExtension(f.cowresourceName)
            }).ToList();
            // With no catalogs this produces {"list":[]}.
            this.bindata = JsonConvert.SerializeObject(new { list = this.coursewares });
        }

        private void DownDocumentFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // crBrowser stays null if the form closes before Load has run.
            if (this.crBrowser != null)
            {
                this.crBrowser.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// The panel fills the client area, so the browser docked inside it fills the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.Controls.Add(this.panel1);
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Name = "DownDocumentFrm";
            this.Text = "文档下载";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DownDocumentFrm_FormClosed);
            this.Load += new System.EventHandler(this.DownVideo_Load);
            this.ResumeLayout(false);
        }
    }
}
