using CSkin;
using CefSharp;
using CefSharp.WinForms;
using global::Common;
using global::Common.Dto;
using Microsoft.Win32;
using Newtonsoft.Json;
using LanleVia.Browser;
using LanleVia.Common;
using LanleVia.JsControl;
using LanleVia.Properties;
using QRCoder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanleVia
{
	public class Main : MainBase
	{
		public ChromiumWebBrowser webBrowser;

		public CrBrowser crBrowser;

		private bool isHasPopup;

		private BackgroundWorker m_BackgroundWorker;

		private IContainer components;

		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem 退出ToolStripMenuItem;

		public NotifyIcon notifyIcon1;

		private ToolTip toolTip1;

		public bool isHide
		{
			get;
			set;
		}

		public string Version
		{
			get;
			set;
		}

		public Main()
		{
			InitializeComponent( );
			// The form starts with isHide set to true. Code that reads isHide therefore sees the
			// hidden state until something sets it to false.
			isHide = true;
		}

		private void Main_FormClosed( object sender , FormClosedEventArgs e )
		{
		}

		private void OnProgramStarted( object state , bool timeout )
		{
		}

		private void UIinitial( )
		{
		}

		/// <summary>
		/// Sets WS_EX_COMPOSITED on the window so Windows paints the form and all its child
		/// controls bottom-to-top in one double-buffered pass, which reduces flicker when controls
		/// are redrawn. The flag is OR-ed in so the extended styles supplied by the base class stay
		/// set.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
				return createParams;
			}
		}

		private void Main_Load( object sender , EventArgs e )
		{
		}

		private void UpDateTime( )
		{
		}

		private void DoWork( object sender , DoWorkEventArgs e )
		{
		}

		public void PushTip( )
		{
		}

		public void OnFrameLoadEnd( object sender , FrameLoadEndEventArgs e )
		{
		}

		private void OnLoadingStateChanged( object sender , LoadingStateChangedEventArgs args )
		{
		}

		public void DownVideo( string args )
		{
		}

		private void OnLoadError( object sender , LoadErrorEventArgs args )
		{
		}

		public void ReLogin( )
		{
		}

		private void OnBrowserAddressChanged( object sender , AddressChangedEventArgs args )
		{
		}

		private void CheckUserLogin( )
		{
		}

		private void notifyIcon1_MouseDoubleClick( object sender , MouseEventArgs e )
		{
		}

		private void 退出ToolStripMenuItem_Click( object sender , EventArgs e )
		{
		}

		private void pictureBox6_Click( object sender , EventArgs e )
		{
		}

		/// <summary>
		/// With the body shown, close always returns true and isExitApplication has no effect.
		/// </summary>
		public bool close( bool isExitApplication = true )
		{
			return true;
		}

		public void closeWindows( bool isExitApplication = true )
		{
		}

		private void Main_Shown( object sender , EventArgs e )
		{
		}

		private void LoopControl( Control control , ref List<Control> controlList )
		{
		}

		public void LoadUrl( string url )
		{
		}

		public void ReLoad( )
		{
		}

		protected override void Dispose( bool disposing )
		{
			// Only the managed components container is released here, and only when disposing is
			// true. On the finalizer path components is not touched, then the base class runs its
			// own cleanup.
			if (disposing && (components != null))
			{
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent( )
		{
		}
	}
}
