using System.Collections.Generic;

namespace System.Windows.Forms
{
	// Lets the user move a control inside its parent with the left mouse button (the options window's panel).
	public static class ControlExtension
	{
		private static readonly Dictionary<Control, System.Drawing.Point> dragStarts = new Dictionary<Control, System.Drawing.Point>();

		public static void Draggable(this Control control, bool enable)
		{
			if (enable)
			{
				control.MouseDown += OnMouseDown;
				control.MouseMove += OnMouseMove;
				control.MouseUp += OnMouseUp;
			}
		}

		private static void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				dragStarts[(Control)sender] = e.Location;
			}
		}

		private static void OnMouseMove(object sender, MouseEventArgs e)
		{
			Control control = (Control)sender;
			System.Drawing.Point start;
			if (dragStarts.TryGetValue(control, out start))
			{
				control.Left += e.X - start.X;
				control.Top += e.Y - start.Y;
			}
		}

		private static void OnMouseUp(object sender, MouseEventArgs e)
		{
			dragStarts.Remove((Control)sender);
		}
	}
}
