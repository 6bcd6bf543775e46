/*
 * Shows one image file in a full-window KpImageViewer. The constructor stores the file path and
 * index, and the Load handler sizes the window to 80% of the primary screen, centres it, loads the
 * bitmap and publishes it through CurrDocImgFrm.CurrImgBmp.
 */
namespace LanleVia.PlayFrm
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Data;
	using global::System.Drawing;
	using global::System.Linq;
	using global::System.Text;
	using global::System.Threading.Tasks;
	using global::System.Windows.Forms;
	using global::KaiwaProjects;
	using global::LanleVia.Common;

	public class DocumentImgFrm : BaseForm
	{
		private string imgUrl;

		private int index;

		private global::System.ComponentModel.IContainer components;

		private global::KaiwaProjects.KpImageViewer ImageViewer1;

		public string ImgUrl
		{
			get
			{
				return this.imgUrl;
			}
			set
			{
				this.imgUrl = value;
			}
		}

		public int Index
		{
			get
			{
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}

		public DocumentImgFrm(string url, int index)
		{
			this.InitializeComponent();
			this.ImgUrl = url;
			this.Index = index;
		}

		private void DocumentImg_Load(object sender, EventArgs e)
		{
			Rectangle rectangle = Screen.PrimaryScreen.WorkingArea;
			int width = Screen.PrimaryScreen.Bounds.Width;
			int height = Screen.PrimaryScreen.Bounds.Height;
			// Multiplying before dividing keeps integer precision; a 1920x1080 screen gives
			// 1536x864.
			int formWidth = width * 80 / 100;
			int formHeight = height * 80 / 100;
			this.Size = new Size(formWidth, formHeight);
			// Size comes from full screen bounds but centring uses the working area. For a
			// 1920x1040 working area that is x = 960 - 768 = 192 and y = 520 - 432 = 88.
			this.Location = new Point(rectangle.Width / 2 - formWidth / 2, rectangle.Height / 2 - formHeight / 2);
			// The Bitmap constructor throws if the path is missing or not a readable image.
			this.ImageViewer1.Image = new Bitmap(this.ImgUrl);
			CurrDocImgFrm.CurrImgBmp = this.ImageViewer1.Image;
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
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::LanleVia.PlayFrm.DocumentImgFrm));
			this.ImageViewer1 = new global::KaiwaProjects.KpImageViewer();
			this.SuspendLayout();
			this.ImageViewer1.BackColor = global::System.Drawing.Color.Black;
			this.ImageViewer1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.ImageViewer1.Location = new global::System.Drawing.Point(0, 0);
			this.ImageViewer1.Name = "ImageViewer1";
			this.ImageViewer1.Size = new global::System.Drawing.Size(1024, 540);
			this.ImageViewer1.TabIndex = 0;
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(8f, 15f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(1024, 540);
			this.Controls.Add(this.ImageViewer1);
			this.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			this.Name = "DocumentImgFrm";
			this.Text = "图像预览 - 鼠标滚轮缩放";
			this.Load += new global::System.EventHandler(this.DocumentImg_Load);
			this.ResumeLayout(false);
		}
	}
}
