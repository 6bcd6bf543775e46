/*
 * Hosts a Chromium page built from the "downvideo.html" resource inside a WinForms form, with a
 * black picture box covering it until loading finishes. The constructor keeps the Play form it
 * receives. On Load, a CrBrowser2 gets a script object named "bowserMessage" that wraps this form
 * and that Play form, then the page is created and the browser is docked into panel1. When loading
 * stops, the cover box is hidden.
 */
using CefSharp;
using CefSharp.WinForms;
using LanleVia.Browser;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LanleVia
{
	public class DownVideo : global::LanleVia.Common.BaseForm
	{
		private global::System.Windows.Forms.PictureBox box;

		public global::CefSharp.WinForms.ChromiumWebBrowser webBrowser;

		public global::LanleVia.Browser.CrBrowser2 crBrowser;

		/// <summary>
		/// Play form from the constructor, passed to the script object when the form loads.
		/// </summary>
		private Play PlayFrm;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Panel panel1;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DownVideo(Play play)
		{
			this.components = null;
			// Turned off before InitializeComponent so browser callbacks can touch controls off
			// the UI thread; this is process-wide and affects every form.
			global::System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
			this.InitializeComponent();
			this.PlayFrm = play;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DownVideo_Load(object sender, global::System.EventArgs e)
		{
			this.crBrowser = new global::LanleVia.Browser.CrBrowser2();
			// The script object is registered before Create is called.
			this.crBrowser.RegisterJsObject("bowserMessage", new global::LanleVia.JsEvent.JsDownVideoEvent(this, this.PlayFrm));
			this.crBrowser.Create(this.ReadRes("downvideo.html"));
			this.webBrowser = this.crBrowser.GetBrowser();
			this.webBrowser.LoadingStateChanged += new global::System.EventHandler<global::CefSharp.LoadingStateChangedEventArgs>(this.OnLoadingStateChanged);
			// The box was added to panel1 first and so sits at index 0, drawn above the browser
			// added here; that keeps the page hidden until OnLoadingStateChanged hides the box.
			this.panel1.Controls.Add(this.crBrowser);
			this.crBrowser.Dock = global::System.Windows.Forms.DockStyle.Fill;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLoadingStateChanged(object sender, global::CefSharp.LoadingStateChangedEventArgs args)
		{
			// LoadingStateChanged fires on a CefSharp thread, not the UI thread; hiding the box
			// here relies on the cross-thread check being switched off in the constructor.
			if (!args.IsLoading)
			{
				// Hidden once the page stops loading, uncovering the browser; it is never shown
				// again.
				this.box.Visible = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DownVideo_FormClosed(object sender, global::System.Windows.Forms.FormClosedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DownVideo_FormClosing(object sender, global::System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the browser fields are not.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The box image is read from the form resources under "box.Image".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::LanleVia.DownVideo));
			this.panel1 = new global::System.Windows.Forms.Panel();
			this.box = new global::System.Windows.Forms.PictureBox();
			((global::System.ComponentModel.ISupportInitialize)this.box).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.panel1.Controls.Add(this.box);
			this.panel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.panel1.Name = "panel1";
			this.panel1.Size = new global::System.Drawing.Size(800, 450);
			this.panel1.TabIndex = 5;
			this.box.BackColor = global::System.Drawing.Color.Black;
			this.box.Image = (global::System.Drawing.Image)resources.GetObject("box.Image");
			this.box.Location = new global::System.Drawing.Point(0, 5);
			this.box.Name = "box";
			this.box.Size = new global::System.Drawing.Size(800, 450);
			this.box.TabIndex = 0;
			this.box.TabStop = false;
			this.ClientSize = new global::System.Drawing.Size(800, 450);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.Name = "DownVideo";
			this.ShowIcon = false;
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "下载视频";
			this.Load += new global::System.EventHandler(this.DownVideo_Load);
			this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.DownVideo_FormClosing);
			this.FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(this.DownVideo_FormClosed);
			((global::System.ComponentModel.ISupportInitialize)this.box).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
