using System;
using System.IO;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using LanleVia.Browser;
using LanleVia.Common;
using ClientCommon.Model;
using ClientCommon;
using ClientCommon.Model.ReplenishExam;
using ClientCommon.Model.Prescription;
using System.IO.Compression;
using QRCoder;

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

            this.crBrowser.Create(htmlString);
            // The browser is created before it is added to the panel, then docked to fill it.
            this.panel1.Controls.Add(this.crBrowser);
            this.crBrowser.Dock = DockStyle.Fill;

            GC.Collect();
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

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.Controls.Add(this.panel1);
            this.Name = "DownDocumentFrm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DownDocumentFrm_FormClosed);
            this.Load += new System.EventHandler(this.DownVideo_Load);
            this.ResumeLayout(false);
        }
    }
}
