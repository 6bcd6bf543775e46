/*
 * Hosts a Chromium browser in a borderless 340 by 110 form and loads the model's message address
 * once the form loads. Each finished frame load is posted to the UI thread and then either hides
 * the form or shows it. It hides the form when there is no channel info, no advert content to show
 * and no hot list. When it shows the form, it may run a page script with hot-list counts, then
 * starts a 40 ms timer that resizes the form and finally collapses it. SlideUp places and shows
 * the form, clearing TopMost on the other Tip controls of the main form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClientCommon;
using ClientCommon.Model;
using CefSharp;
using CefSharp.WinForms;
using LanleVia.Common;

namespace LanleVia
{
    public class Tip : BaseDpiHandler
    {
        private ConfigerModel model;

        public ChromiumWebBrowser webBrowser;

        /// <summary>
        /// Milliseconds since the last frame load, advanced by 40 per tick.
        /// </summary>
        private int time = 0;

        public bool isSuccessLoad = false;

        public Tip(ConfigerModel _model)
        {
            this.model = _model;

            InitializeComponent();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // With the 40 ms interval, 120 is hit on the third tick and 5000 on the 125th; the
                // equality tests rely on time staying a multiple of 40.
                this.time += 40;
                if (120 == this.time)
                {
                    // For example, with a scale of 1.0 and a parent bottom of 700, the height
                    // becomes 700 - 30 - 110 = 560.
                    this.Height = this.Parent.Bottom - 30 - this.GetHeight(110);
                }
                if (5000 == this.time)
                {
                    this.timer1.Enabled = false;
                    //开始隐藏
                    for (this.Width = 340; this.Width >= 10; this.Width -= 10)
                    {
                        // The loop shrinks Width from 340 to 0 in steps of 10, 34 passes, without
                        // yielding to the message loop. Mono keeps a form at least 2 pixels wide,
                        // so the test is >= 10, the same steps as > 0 for these multiples of 10.
                        this.Height = this.Parent.Bottom - 30 - this.GetHeight(110);
                    }

                    // Width is already 0 after the loop; zero height completes the collapse
                    // without hiding the form.
                    this.Height = 0;
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// 当文档加载结束后执行的动作
        /// </summary>
        public void OnFrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            // Resetting lets each later frame load replay the timer sequence from the start.
            this.time = 0;

            this.isSuccessLoad = true;

            this.webBrowser.Dock = DockStyle.Fill;

            bool isWillShowMultTersHotList = this.model.areaconfig.inspectsHot.wallEdit;

            //判断没配置公告且又关闭了推广位，就不显示
            if (string.IsNullOrEmpty(this.model.GetChannelInfo()) && (!ConfigInfo.Instance.configCommonInfo.isWillShowAdvert || string.IsNullOrEmpty(this.model.areaconfig.contents)) && !isWillShowMultTersHotList)
            {
                // The timer is not started on this path.
                this.TopMost = false;
                this.Hide();
                return;
            }

            if (isWillShowMultTersHotList)
            {
                this.Show();

                this.Height = this.GetHeight(110);

                //加载最近过检列表
                this.webBrowser.ExecuteScriptAsync("loadCrateMultTersHotList(" + this.model.areaconfig.inspectsHot.GetSumCount + "," + this.model.areaconfig.inspectsHot.GetpProvinceCount+ "," + this.model.areaconfig.inspectsHot.GetAllCount + ");");
            }

            // The tick handler's 120 and 5000 thresholds assume this interval.
            this.timer1.Interval = 40;
            this.timer1.Start();
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="height"></param>
        /// <param name="p"></param>
        /// <param name="main"></param>
        public void SlideUp(int height, Point p, Main main)
        {
            // Only direct children of main are checked.
            foreach (Control item in main.Controls)
            {
                if(item is Tip)
                {
                    (item as Tip).TopMost = false;
                }
            }
            this.TopMost = true;

            this.Location = p;
            this.Height = height;
            this.Show();
        }

        /// <summary>
        /// 按当前DPI换算的高度
        /// </summary>
        public int GetHeight(int height)
        {
            // Convert.ToInt32 rounds half to even, e.g. 110 at scale 1.25 gives 137.5, which
            // becomes 138.
            return Convert.ToInt32(height * this.changeDpivalue());
        }

        private void Tip_Load(object sender, EventArgs e)
        {
            // The browser was created with an empty address, so navigation starts here.
            this.webBrowser.Load(this.model.messageUrl);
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
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Captures SynchronizationContext.Current, so the constructor must run on the UI thread
        /// for the posted OnFrameLoadEnd calls to land there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.webBrowser = new ChromiumWebBrowser("");
            this.SuspendLayout();
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 页面加载事件来自浏览器线程，转到创建窗体的界面线程处理
            var uiContext = System.Threading.SynchronizationContext.Current;
            this.webBrowser.FrameLoadEnd += (sender, e) => uiContext.Post(state => this.OnFrameLoadEnd(sender, e), null);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 110);
            this.Controls.Add(this.webBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Text = "Tip";
            this.Load += new System.EventHandler(this.Tip_Load);
            this.ResumeLayout(false);
        }
    }
}
