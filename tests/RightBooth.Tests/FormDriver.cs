using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

// Drives the program's windows from a test: pumps the message loop, finds controls by their designer names, and
// closes the modal windows (message boxes, result windows) that the program opens on its way.
internal static class FormDriver
{
	public static bool Pump(Func<bool> done, int milliseconds)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < milliseconds)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		return done();
	}

	public static T Find<T>(Control parent, string name) where T : Control
	{
		return (T)parent.Controls.Find(name, true)[0];
	}

	// While it lives, a message-loop timer closes every message box and every open window of the given types;
	// Closed lists the type names of the windows it closed.
	public sealed class ModalCloser : IDisposable
	{
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

		public readonly List<Form> Closed = new List<Form>();

		public ModalCloser(params Type[] kinds)
		{
			this.timer.Tick += delegate
			{
				List<Form> open = new List<Form>();
				foreach (Form form in Application.OpenForms)
				{
					open.Add(form);
				}
				foreach (Form form in open)
				{
					if (form.Visible && (form.GetType().DeclaringType == typeof(MessageBox) || Array.IndexOf(kinds, form.GetType()) >= 0))
					{
						this.Closed.Add(form);
						form.Close();
					}
				}
			};
			this.timer.Start();
		}

		public void Dispose()
		{
			this.timer.Dispose();
		}
	}
}
