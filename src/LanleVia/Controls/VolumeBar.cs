/*
 * Draws a vertical level bar. The whole area gets a translucent white track, then a coloured block
 * fills upward from the bottom in proportion to Value's place between Minimum and Maximum. Every
 * setter invalidates the control so it repaints. Value is clamped only when assigned, so a later
 * change to Minimum or Maximum leaves it unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LanleVia.Controls
{
	public class VolumeBar : UserControl
	{
		private int _value;

		private int _maximum;

		private int _minimum;

		private Color _solidBrushColor;

		private IContainer components;

		/// <summary>
		///       <para>
		///         <see cref="P:LanleVia.Controls.VolumeBar.Value" /> 是<see cref="T:LanleVia.Controls.VolumeBar" />显示值的示例. 該值是限制在<see cref="P:LanleVia.Controls.VolumeBar.Minimum" />和<see cref="P:LanleVia.Controls.VolumeBar.Maximum" />的示例范围内.</para>
		///       <para>該值必須大於或等於<see cref="P:LanleVia.Controls.VolumeBar.Minimum" />和,小於或等於<see cref="P:LanleVia.Controls.VolumeBar.Maximum" />
		///         <see cref="P:LanleVia.Controls.VolumeBar.Maximum" />的示例. 如果該值被設置爲比較大或小,則自動調整到最大/最小值</para>
		///     </summary>
		[Description("获取或设置进度栏的当前位置")]
		[Category("扩展属性")]
		public int Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Minimum is checked before Maximum, so if Minimum exceeds Maximum the value ends
				// at Maximum.
				if (value < _minimum)
				{
					value = _minimum;
				}
				if (value > _maximum)
				{
					value = _maximum;
				}
				_value = value;
				Invalidate();
			}
		}

		/// <summary>
		///       <para>獲取或設置控件的最大值</para>
		///     </summary>
		[Category("扩展属性")]
		[Description("获取或设置控件范围的最大值")]
		public int Maximum
		{
			get
			{
				return _maximum;
			}
			set
			{
				_maximum = value;
				Invalidate();
			}
		}

		/// <summary>
		///       <para>獲取或設置控件的最小值</para>
		///     </summary>
		[Category("扩展属性")]
		[Description("获取或设置控件范围的最小值")]
		public int Minimum
		{
			get
			{
				return _minimum;
			}
			set
			{
				_minimum = value;
				Invalidate();
			}
		}

		[Description("进度条颜色")]
		[Category("扩展属性")]
		public Color SolidBrushColor
		{
			get
			{
				return _solidBrushColor;
			}
			set
			{
				_solidBrushColor = value;
				Invalidate();
			}
		}

		public VolumeBar()
		{
			InitializeComponent();
			Maximum = 100;
			Minimum = 0;
			// Opaque stops the system from painting the background, which is why OnPaint clears to
			// BackColor itself.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			SolidBrushColor = Color.FromArgb(252, 40, 96);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int range = Maximum - Minimum;
			int fillHeight = 0;
			// A zero or negative range leaves fillHeight at 0, which avoids dividing by zero.
			if (range > 0)
			{
				// For example, with Minimum 0, Maximum 100, Value 25 and Height 137, 0.25 × 137 =
				// 34.25, which rounds to 34 pixels.
				fillHeight = (int)Math.Round(((float)Value - (float)Minimum) / (float)range * (float)base.Height);
			}
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.Clear(base.BackColor);
			float width = (float)base.Width;
			Color white = Color.White;
			// An alpha of 64 lets BackColor show through the white track.
			using (SolidBrush trackBrush = new SolidBrush(Color.FromArgb(64, white.R, white.G, white.B)))
			{
				graphics.FillRectangle(trackBrush, 0f, 0f, width, (float)base.Height);
			}
			using (SolidBrush solidBrush = new SolidBrush(SolidBrushColor))
			{
				// The top edge is set at Height minus fillHeight so the fill grows from the bottom
				// edge.
				graphics.FillRectangle(solidBrush, 0f, (float)(base.Height - fillHeight), width, (float)fillHeight);
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the default 33×137 size; the constructor adds Opaque and double buffering
		/// afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			base.AutoScaleDimensions = new SizeF(7f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Size = new Size(33, 137);
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, value: true);
			UpdateStyles();
			ResumeLayout(performLayout: false);
		}
	}
}
