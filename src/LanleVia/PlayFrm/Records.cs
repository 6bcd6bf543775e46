/*
 * Shows a record in one of two modes picked by showpart when the form loads. With showpart null or
 * empty, ShowContent builds a browser over records.html and registers a script object tied to this
 * form and its Play form. Otherwise it shows the bitmap in CurrDocImgFrm.CurrImgBmp, which
 * DocumentImgFrm stores when it loads, so that form must have loaded first for an image to appear.
 * Closing the form disposes whichever browser exists.
 */
namespace LanleVia.PlayFrm
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Data;
	using global::System.Drawing;
	using global::System.IO;
	using global::System.Linq;
	using global::System.Windows.Forms;
	using global::CefSharp;
	using global::CefSharp.WinForms;
	using global::LanleVia.Browser;
	using global::LanleVia.Common;

	/// <summary>
	/// Shows a record, either as a browser page or as the current document image, chosen by
	/// showpart.
	/// </summary>
	public class Records : BaseForm
	{
		private global::System.Windows.Forms.PictureBox box;

		/// <summary>
		/// Created only in browser mode; stays null in image mode and after the form closes.
		/// </summary>
		public CrBrowser2 crBrowser;

		public ChromiumWebBrowser webBrowser;

		/// <summary>
		/// Null until a page finishes loading while showpart is non-empty; then holds the main
		/// frame's address.
		/// </summary>
		public string Url;

		private Play PlayFrm;

		/// <summary>
		/// Read once by ShowContent during Load, so changing it afterwards does not switch modes.
		/// </summary>
		public string showpart;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Panel panel1;

		public Records(Play play)
		{
			this.Url = null;
			this.showpart = null;
			this.PlayFrm = play;
			this.InitializeComponent();
		}

		/// <summary>
		/// A null or empty _showpart gives the same browser mode as the one-argument constructor.
		/// </summary>
		public Records(Play play, string _showpart)
		{
			this.Url = null;
			this.showpart = null;
			this.PlayFrm = play;
			this.InitializeComponent();
			this.showpart = _showpart;
		}

		private void Records_Load(object sender, EventArgs e)
		{
			this.ShowContent();
		}

		private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs args)
		{
			if (!args.IsLoading)
			{
				// Only a non-empty showpart asks for page source once a load finishes.
				if (this.showpart != null && this.showpart != string.Empty)
				{
					this.Url = args.Browser.MainFrame.Url;
					this.crBrowser.GetSourceAsync(this.showpart);
				}
			}
		}

		private void Records_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Nulls each browser after disposing so a second close does not dispose it again.
			if (this.crBrowser != null)
			{
				this.crBrowser.Dispose();
				this.crBrowser = null;
			}
			if (this.webBrowser != null)
			{
				this.webBrowser.Dispose();
				this.webBrowser = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::LanleVia.PlayFrm.Records));
			this.panel1 = new global::System.Windows.Forms.Panel();
			this.box = new global::System.Windows.Forms.PictureBox();
			((global::System.ComponentModel.ISupportInitialize)this.box).BeginInit();
			this.SuspendLayout();
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = global::System.Drawing.Color.Black;
			this.panel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new global::System.Drawing.Point(0, 0);
			this.panel1.Margin = new global::System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new global::System.Drawing.Size(1024, 540);
			this.panel1.TabIndex = 0;
			this.box.BackColor = global::System.Drawing.Color.Black;
			this.box.Location = new global::System.Drawing.Point(0, 0);
			this.box.Name = "box";
			this.box.Size = new global::System.Drawing.Size(0, 0);
			this.box.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.box.TabIndex = 1;
			this.box.TabStop = false;
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(1024, 540);
			this.Controls.Add(this.box);
			this.Controls.Add(this.panel1);
			this.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			this.Name = "Records";
			this.Text = "Records";
			this.FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(this.Records_FormClosed);
			this.Load += new global::System.EventHandler(this.Records_Load);
			((global::System.ComponentModel.ISupportInitialize)this.box).EndInit();
			this.ResumeLayout(false);
		}

		private void ShowContent()
		{
			if (this.showpart == null || this.showpart == string.Empty)
			{
				// Browser mode drops the image panel and fills the form with a new browser
				// instead.
				this.Controls.Remove(this.panel1);
				this.crBrowser = new CrBrowser2();
				this.crBrowser.AddHandleCreatedJs();
				this.crBrowser.LoadExtensionsPath = Path.Combine(ClientInit.GetAppPath(), "ChromeExtensions");
				// The script object is registered before Create builds the page from records.html.
				this.crBrowser.RegisterJsObject("jsRecordEvent", new JsEvent.JsRecordEvent(this, this.PlayFrm));
				this.crBrowser.Create(this.ReadRes("records.html"));
				this.Controls.Add(this.crBrowser);
				this.crBrowser.Dock = DockStyle.Fill;
				return;
			}
			// Image mode moves the auto-sized box into the scrolling panel so large images can
			// scroll.
			this.box.Image = CurrDocImgFrm.CurrImgBmp;
			this.panel1.Controls.Add(this.box);
		}
	}
}
