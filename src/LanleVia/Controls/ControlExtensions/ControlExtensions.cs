/*
 * Lets a control act as a drag handle for a form. Pressing the mouse stores the screen cursor
 * position, and each left-button move shifts the form by the cursor's change since the stored
 * point.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LanleVia.Controls.ControlExtensions
{
	public static class ControlExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetMove(this Control control, Form form)
		{
			Point lastPoint = default(Point);
			control.MouseDown += delegate(object sender, MouseEventArgs e)
			{
				lastPoint = Control.MousePosition;
			};
			control.MouseMove += delegate(object sender, MouseEventArgs e)
			{
				if (Control.MouseButtons == MouseButtons.Left)
				{
					Point mousePosition = Control.MousePosition;
					// For example, if the cursor goes from (100,50) to (110,45), the form moves by
					// (+10,-5).
					form.Location = new Point(mousePosition.X - lastPoint.X + form.Location.X, mousePosition.Y - lastPoint.Y + form.Location.Y);
					lastPoint = mousePosition;
				}
			};
		}
	}
}
