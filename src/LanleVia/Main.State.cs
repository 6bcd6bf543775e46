using System;
using System.Threading.Tasks;
using LanleVia.ViewModel;

namespace LanleVia
{
	public partial class Main
	{
		/// <summary>
		/// 当前登录：Result 为登录用户
		/// </summary>
		public Task<LoginUser> CurrentLogin
		{
			get { return Task.FromResult( LoginUser ); }
		}

		/// <summary>
		/// 课件下载的进度：课件 Id、已收到和总字节数、百分比，出错时 Result 为 error
		/// </summary>
		public event EventHandler<DownMessage> DownProgressEvent;

		/// <summary>
		/// 报告课件下载的进度
		/// </summary>
		internal void OnDownProgress( DownMessage message )
		{
			DownProgressEvent?.Invoke( this , message );
		}

		/// <summary>
		/// 当前打开的班级（班级窗口 Window2 的科目列表）
		/// </summary>
		internal ClassViewModel CurClassControl
		{
			get;
			set;
		}
	}
}
