/*
 * Sets up the video playback form: a title strip on top, a control bar at the bottom, a 380-pixel
 * web page docked right and the player's panel filling the rest. The page gets two script objects
 * that hold a reference to this form.
 */
using ClientCommon;
using LanleVia.Common;
using System.Windows;
using System.Windows.Forms;
using System.Timers;
using Newtonsoft.Json.Linq;
using System.Drawing.Imaging;
using LanleVia.PlayerSDK.Event;
using LanleVia.PlayerSDK;
using System.Windows.Controls;

namespace LanleVia
{
    /// <summary>
    /// 视频播放窗体：播放器（VideoUserControl）与播放页面（注册 JsPlayEvent、JsExamEvent）
    /// </summary>
    public partial class Play : MainBase
    {
        /// <summary>
        /// 播放页面
        /// </summary>
        public CefSharp.WinForms.ChromiumWebBrowser webBrowser;

        /// <summary>
        /// 播放器
        /// </summary>
        private VideoUserControl videoUserControl;

        private System.Windows.Forms.Panel videoPanel;
        private System.Windows.Forms.Panel controlBar;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Button playButton;
        private System.Windows.Forms.TrackBar progressBar;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.ComboBox speedBox;
        private LanleVia.Controls.VolumeBar volumeBar;
        private System.Windows.Forms.Timer playTimer;

        /// <summary>
        /// 播放视频 vid：flashvars 为服务端给出的播放地址，title 为窗口标题
        /// </summary>
        public Play(string flashvars, string vid, string title)
        {
            // InitializeComponent creates webBrowser, so it must run before the RegisterJsObject
            // calls below.
            InitializeComponent();
            this.flashvars = flashvars;
            this.VideoId = vid;
            this.Text = title;
            this.titleLabel.Text = title;
            this.webBrowser.RegisterJsObject("jsPlayEvent", new JsEvent.JsPlayEvent(this));
            this.webBrowser.RegisterJsObject("jsExamEvent", new JsEvent.JsExamEvent(this));
        }

        /// <summary>
        /// Docking lays out the last-added control first, so titleLabel and controlBar take the
        /// full width, then webBrowser claims the right side and videoPanel fills what is left.
        /// speedBox is set to index 1 ("1.0") before its handler is attached, so setup does not
        /// fire it.
        /// </summary>
        private void InitializeComponent()
        {
            this.videoUserControl = new VideoUserControl(ClientCommon.Model.GlobalVariable.CurrentUser?.UserName ?? "");
            this.webBrowser = new CefSharp.WinForms.ChromiumWebBrowser("");
            this.videoPanel = new System.Windows.Forms.Panel();
            this.controlBar = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.playButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.TrackBar();
            this.timeLabel = new System.Windows.Forms.Label();
            this.speedBox = new System.Windows.Forms.ComboBox();
            this.volumeBar = new LanleVia.Controls.VolumeBar();
            this.playTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Height = 32;
            this.titleLabel.BackColor = System.Drawing.Color.FromArgb(40, 44, 52);
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Right;
            this.webBrowser.Width = 380;
            this.webBrowser.Name = "webBrowser";
            // 
            // controlBar
            // 
            this.controlBar.Dock = DockStyle.Bottom;
            this.controlBar.Height = 48;
            this.controlBar.BackColor = System.Drawing.Color.FromArgb(40, 44, 52);
            this.playButton.Text = "暂停";
            this.playButton.Dock = DockStyle.Left;
            this.playButton.Width = 64;
            this.playButton.ForeColor = System.Drawing.Color.White;
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            this.timeLabel.Dock = DockStyle.Right;
            this.timeLabel.Width = 110;
            this.timeLabel.ForeColor = System.Drawing.Color.White;
            this.timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.timeLabel.Text = "00:00 / 00:00";
            this.speedBox.Dock = DockStyle.Right;
            this.speedBox.Width = 70;
            this.speedBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.speedBox.Items.AddRange(new object[] { "0.5", "1.0", "1.25", "1.5", "2.0" });
            this.speedBox.SelectedIndex = 1;
            this.speedBox.SelectedIndexChanged += new System.EventHandler(this.speedBox_SelectedIndexChanged);
            this.volumeBar.Dock = DockStyle.Right;
            this.volumeBar.Width = 16;
            this.volumeBar.Value = 80;
            this.volumeBar.MouseDown += new MouseEventHandler(this.volumeBar_MouseDown);
            this.progressBar.Dock = DockStyle.Fill;
            this.progressBar.TickStyle = TickStyle.None;
            this.progressBar.Maximum = 0;
            this.progressBar.Scroll += new System.EventHandler(this.progressBar_Scroll);
            this.controlBar.Controls.Add(this.progressBar);
            this.controlBar.Controls.Add(this.playButton);
            this.controlBar.Controls.Add(this.speedBox);
            this.controlBar.Controls.Add(this.timeLabel);
            this.controlBar.Controls.Add(this.volumeBar);
            // 
            // videoPanel
            // 
            this.videoPanel.Dock = DockStyle.Fill;
            this.videoPanel.Controls.Add(this.videoUserControl.playWindow);
            // 
            // playTimer
            // 
            this.playTimer.Interval = 500;
            this.playTimer.Tick += new System.EventHandler(this.playTimer_Tick);
            // 
            // Play
            // 
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.Controls.Add(this.videoPanel);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.controlBar);
            this.Controls.Add(this.titleLabel);
            this.Name = "Play";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Play_Load);
            this.FormClosing += new FormClosingEventHandler(this.Play_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
