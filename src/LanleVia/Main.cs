/*
 * Hosts an embedded Chromium browser in a borderless form with a tray icon whose menu exits the
 * application. When the form is first shown with no logged-in user it opens a login window. A
 * successful login stores the user in both LoginUser and GlobalVariable.CurrentUser, shows the
 * form, loads the main page with the user's token, and fetches a notice. ReLogin clears both user
 * fields together so the login check opens a new login window.
 */
using CefSharp;
using CefSharp.WinForms;
using ClientCommon.Model;
using global::Common;
using global::Common.Dto;
using Microsoft.Win32;
using Newtonsoft.Json;
using LanleVia.Browser;
using LanleVia.Common;
using LanleVia.Properties;
using QRCoder;
using System;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ClientCommon.Log;

namespace LanleVia
{
	public partial class Main : MainBase
	{
		/// <summary>
		/// Created in InitializeComponent with an empty address and docked to fill the form;
		/// LoadUrl and ReLoad both act on it.
		/// </summary>
		public ChromiumWebBrowser webBrowser;

		public CrBrowser2 crBrowser;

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

		/// <summary>
		/// 当前登录用户，未登录时为 null
		/// </summary>
		public LoginUser LoginUser
		{
			get;
			private set;
		}

		/// <summary>
		/// 鼠标在其上时不改变窗体大小的面板
		/// </summary>
		public CCWin.SkinControl.SkinPanel sp;

		public Main()
		{
			InitializeComponent( );
			// The form starts with isHide set to true. Code that reads isHide therefore sees the
			// hidden state until something sets it to false.
			isHide = true;
		}

		private void Main_FormClosed( object sender , FormClosedEventArgs e )
		{
			// Hides the tray icon once the form has closed so it does not stay in the notification
			// area.
			this.notifyIcon1.Visible = false;
		}

		private void OnProgramStarted( object state , bool timeout )
		{
		}

		private void UIinitial( )
		{
			this.Version = Application.ProductVersion;
			this.WindowSize( );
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
			UIinitial( );
		}

		private void UpDateTime( )
		{
		}

		private void DoWork( object sender , DoWorkEventArgs e )
		{
		}

		/// <summary>
		/// 从服务器取公告配置，在主界面右下角滑出公告
		/// </summary>
		public void PushTip( )
		{
			ConfigerModel model;
			// Only network and JSON errors are logged and swallowed here; any other exception
			// reaches the caller.
			try
			{
				using (var client = new WebClient { Encoding = Encoding.UTF8 })
				{
					// The path is appended straight after the requestUrl setting, so that setting
					// must end with a slash for the two to join correctly.
					model = JsonConvert.DeserializeObject<ConfigerModel>( client.DownloadString( ConfigurationManager.AppSettings["requestUrl"] + "common/get_notice.php" ) );
				}
			}
			catch (Exception ex) when (ex is WebException || ex is JsonException)
			{
				Logger.Error( "公告获取失败 {}" , ex.Message );
				return;
			}
			// Json.NET returns null when the response body is the JSON literal null, and in that
			// case no notice is shown.
			if (model == null)
			{
				return;
			}
			// 先关闭上一次的公告
			this.Controls.OfType<Tip>( ).FirstOrDefault( )?.Close( );
			// A form must have TopLevel set to false before it can be added to another control's
			// Controls collection.
			var tip = new Tip( model ) { TopLevel = false };
			int h = tip.GetHeight( 110 );
			// Places the tip flush with the right edge and 30 pixels above the bottom edge; with a
			// 1280x800 client area, a tip width of 300 and h = 110, p is (980, 660).
			Point p = new Point( this.ClientSize.Width - tip.Width , this.ClientSize.Height - 30 - h );
			this.Controls.Add( tip );
			tip.BringToFront( );
			tip.SlideUp( h , p , this );
		}

		public void OnFrameLoadEnd( object sender , FrameLoadEndEventArgs e )
		{
		}

		private void OnLoadingStateChanged( object sender , LoadingStateChangedEventArgs args )
		{
		}

		/// <summary>
		/// 打开课程的视频下载窗口。args：课程的 Id（JSON：classId、classTypeId、ctapId、subjectId、modulId、courseModulId、courseId，
		/// 可有目录 catalogId）；窗口属于 Main，用打开着的视频窗口，没有时新建一个
		/// </summary>
		public void DownVideo( string args )
		{
			Play opened = Application.OpenForms.OfType<Play>( ).FirstOrDefault( );
			Play play = opened ?? new Play( "" , "" , "下载视频" );
			// The course is set even on a reused window and replaces whatever course it held
			// before.
			play.CURCOURSE = JsonConvert.DeserializeObject<global::ClientCommon.Dto.VideoDto>( args );
			var window = new DownVideo( play );
			if (opened == null)
			{
				// 为下载窗口新建的视频窗口随它关闭而释放
				window.FormClosed += ( sender , e ) => play.Dispose( );
			}
			// Passing this makes Main the owner of the download window.
			window.Show( this );
		}

		private void OnLoadError( object sender , LoadErrorEventArgs args )
		{
			Logger.Error( "页面加载失败 {} {} {}" , args.FailedUrl , args.ErrorCode , args.ErrorText );
		}

		public void ReLogin( )
		{
			// Both user fields are cleared before the check, so CheckUserLogin finds no user and
			// opens the login window.
			this.LoginUser = null;
			GlobalVariable.CurrentUser = null;
			CheckUserLogin( );
		}

		private void OnBrowserAddressChanged( object sender , AddressChangedEventArgs args )
		{
		}

		private void CheckUserLogin( )
		{
			// Both Main_Shown and ReLogin go through this check, so a login window opens only
			// while no user is stored.
			if (this.LoginUser == null)
			{
				var login = new LoginNormal( false , this );
				// 令牌失效时关闭主界面并提示
				login.SetTokenLoseEfficacyAction( this );
				login.Show( this );
			}
		}

		/// <summary>
		/// 登录成功：保存用户，显示主界面并打开首页
		/// </summary>
		public void UpdateLoginStateAndDisplayUser( LoginUser user )
		{
			this.LoginUser = user;
			// The numeric Id is stored as text, and the token is copied for code that reads
			// GlobalVariable.
			GlobalVariable.CurrentUser = new global::Common.Model.UserDataModel { UserId = user.Id.ToString( ) , UserName = user.UserName , UserTel = user.Phone , Token = user.Token };
			this.isHide = false;
			this.Text = "示例客户端 - " + (user.Name ?? user.UserName);
			this.notifyIcon1.Text = this.Text;
			this.Show( );
			this.WindowState = FormWindowState.Normal;
			this.Activate( );
			// The token is escaped so that reserved characters survive in the query; for example
			// "a+b" becomes "a%2Bb", and a null token becomes an empty value.
			LoadUrl( ConfigurationManager.AppSettings["mainUrl"] + "?token=" + Uri.EscapeDataString( user.Token ?? "" ) );
			PushTip( );
		}

		private void notifyIcon1_MouseDoubleClick( object sender , MouseEventArgs e )
		{
			this.Show( );
			this.WindowState = FormWindowState.Normal;
			this.Activate( );
		}

		private void 退出ToolStripMenuItem_Click( object sender , EventArgs e )
		{
			close( );
		}

		private void pictureBox6_Click( object sender , EventArgs e )
		{
		}

		/// <summary>
		/// Closes the window, and with isExitApplication ends the application too; always returns
		/// true.
		/// </summary>
		public bool close( bool isExitApplication = true )
		{
			this.notifyIcon1.Visible = false;
			// Hiding the icon before Close keeps it from lingering even if the close is cancelled;
			// Application.Exit then closes any remaining forms.
			this.Close( );
			if (isExitApplication)
			{
				Application.Exit( );
			}
			return true;
		}

		public void closeWindows( bool isExitApplication = true )
		{
			close( isExitApplication );
		}

		private void Main_Shown( object sender , EventArgs e )
		{
			CheckUserLogin( );
		}

		private void LoopControl( Control control , ref List<Control> controlList )
		{
		}

		public void LoadUrl( string url )
		{
			this.webBrowser.Load( url );
		}

		public void ReLoad( )
		{
			this.webBrowser.Reload( );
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

		/// <summary>
		/// Builds the browser, tray icon, menu and worker, and wires their events; the browser
		/// starts at an empty address until LoadUrl is called.
		/// </summary>
		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container( );
			this.webBrowser = new ChromiumWebBrowser( "" );
			this.notifyIcon1 = new NotifyIcon( this.components );
			this.contextMenuStrip1 = new ContextMenuStrip( this.components );
			this.退出ToolStripMenuItem = new ToolStripMenuItem( );
			this.toolTip1 = new ToolTip( this.components );
			this.m_BackgroundWorker = new BackgroundWorker( );
			this.contextMenuStrip1.SuspendLayout( );
			this.SuspendLayout( );
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = DockStyle.Fill;
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.MenuHandler = new MenuHandler( );
			this.webBrowser.LoadHandler = new LoadHandler( );
			this.webBrowser.JsDialogHandler = new JsDialogHandler( );
			this.webBrowser.LifeSpanHandler = new LifeSpanHandler( );
			this.webBrowser.FrameLoadEnd += new EventHandler<FrameLoadEndEventArgs>( this.OnFrameLoadEnd );
			this.webBrowser.LoadingStateChanged += new EventHandler<LoadingStateChangedEventArgs>( this.OnLoadingStateChanged );
			this.webBrowser.LoadError += new EventHandler<LoadErrorEventArgs>( this.OnLoadError );
			this.webBrowser.AddressChanged += new EventHandler<AddressChangedEventArgs>( this.OnBrowserAddressChanged );
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
			this.notifyIcon1.Icon = SystemIcons.Application;
			this.notifyIcon1.Text = "示例客户端";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDoubleClick += new MouseEventHandler( this.notifyIcon1_MouseDoubleClick );
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange( new ToolStripItem[] { this.退出ToolStripMenuItem } );
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// 退出ToolStripMenuItem
			// 
			this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
			this.退出ToolStripMenuItem.Text = "退出";
			this.退出ToolStripMenuItem.Click += new EventHandler( this.退出ToolStripMenuItem_Click );
			// 
			// m_BackgroundWorker
			// 
			this.m_BackgroundWorker.DoWork += new DoWorkEventHandler( this.DoWork );
			// 
			// Main
			// 
			this.ClientSize = new Size( 1280 , 800 );
			this.Controls.Add( this.webBrowser );
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "Main";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "示例客户端";
			this.FormClosed += new FormClosedEventHandler( this.Main_FormClosed );
			this.Load += new EventHandler( this.Main_Load );
			this.Shown += new EventHandler( this.Main_Shown );
			this.contextMenuStrip1.ResumeLayout( false );
			this.ResumeLayout( false );
		}
	}
}
