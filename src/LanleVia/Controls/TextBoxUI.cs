using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LanleVia.Controls
{
	/// <summary>
	/// 圆角输入框：内嵌无边框的 TextBox，自绘圆角背景和边框
	/// </summary>
	public class TextBoxUI : UserControl
	{
		/// <summary>
		/// The inner box has no border. The rounded frame is drawn in OnPaint, and the box's back
		/// colour follows Background so it blends into the fill.
		/// </summary>
		private readonly TextBox textBox = new TextBox();

		private Color _background = Color.White;

		private Color _borderColor = Color.Gray;

		private int _radius;

		private Padding _textMargin;

		public TextBoxUI()
		{
			// UserPaint with double buffering lets OnPaint draw the whole face without flicker,
			// and ResizeRedraw repaints the frame on every resize.
			base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
			// Transparent, so the parent shows through in the corners outside the rounded path.
			this.BackColor = Color.Transparent;
			this.textBox.BorderStyle = BorderStyle.None;
			this.textBox.BackColor = this._background;
			base.Controls.Add(this.textBox);
		}

		/// <summary>
		/// 背景色
		/// </summary>
		public Color Background
		{
			get { return this._background; }
			set { this._background = value; this.textBox.BackColor = value; base.Invalidate(); }
		}

		/// <summary>
		/// 边框色
		/// </summary>
		public Color BorderColor
		{
			get { return this._borderColor; }
			set { this._borderColor = value; base.Invalidate(); }
		}

		/// <summary>
		/// 密码字符（'\0' 为明文）
		/// </summary>
		public char PasswordChar
		{
			get { return this.textBox.PasswordChar; }
			set { this.textBox.PasswordChar = value; }
		}

		/// <summary>
		/// 圆角半径
		/// </summary>
		public int Radius
		{
			get { return this._radius; }
			set { this._radius = value; base.Invalidate(); }
		}

		/// <summary>
		/// 文字与边框的间距
		/// </summary>
		public Padding TextMargin
		{
			get { return this._textMargin; }
			// Calls PerformLayout rather than Invalidate, because the margin moves and resizes the
			// inner box in OnLayout.
			set { this._textMargin = value; base.PerformLayout(); }
		}

		/// <summary>
		/// 输入的文字
		/// </summary>
		[Browsable(true)]
		public override string Text
		{
			get { return this.textBox.Text; }
			set { this.textBox.Text = value; }
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// The box is as wide as the control minus both horizontal margins and is centred
			// vertically. For example, a height of 40 with a box height of 20 gives a top of 10.
			this.textBox.Width = base.Width - this._textMargin.Horizontal;
			this.textBox.Location = new Point(this._textMargin.Left, (base.Height - this.textBox.Height) / 2);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// One pixel smaller, so the right and bottom border lines fall inside the control.
			Rectangle rect = new Rectangle(0, 0, base.Width - 1, base.Height - 1);
			// Diameter of each corner arc. A radius of 0 still gives 1, so AddArc always gets a
			// positive size.
			int d = Math.Max(1, this._radius * 2);
			using (GraphicsPath path = new GraphicsPath())
			using (SolidBrush brush = new SolidBrush(this._background))
			using (Pen pen = new Pen(this._borderColor))
			{
				path.AddArc(rect.X, rect.Y, d, d, 180f, 90f);
				path.AddArc(rect.Right - d, rect.Y, d, d, 270f, 90f);
				path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0f, 90f);
				path.AddArc(rect.X, rect.Bottom - d, d, d, 90f, 90f);
				path.CloseFigure();
				e.Graphics.FillPath(brush, path);
				e.Graphics.DrawPath(pen, path);
			}
		}
	}
}
