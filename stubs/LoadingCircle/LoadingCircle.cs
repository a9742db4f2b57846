// Stand-in for MRG.Controls.UI.LoadingCircle (a CodeProject spinner control), which can't be had here.
// Written from its callers (LoadingForm, DownloadForm): a Windows Forms control that draws NumberSpoke spokes
// from radius InnerCircleRadius to radius OuterCircleRadius (round caps: a short spoke is a dot) in Color, the lead spoke full and the others fading, and
// turns one spoke every RotationSpeed milliseconds while Active. StylePreset IE7 sets the IE7 look.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
	public class LoadingCircle : Control
	{
		public enum StylePresets
		{
			IE7
		}

		private readonly Timer timer = new Timer();

		private Color color = Color.DarkGray;

		private int innerCircleRadius = 8;

		private int outerCircleRadius = 10;

		private int numberSpoke = 10;

		private int spokeThickness = 4;

		private int progress;

		private bool active;

		public LoadingCircle()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.timer.Interval = 100;
			this.timer.Tick += this.OnTimerTick;
		}

		[DefaultValue(false)]
		public bool Active
		{
			get { return this.active; }
			set
			{
				this.active = value;
				this.timer.Enabled = value;
				this.Invalidate();
			}
		}

		public Color Color
		{
			get { return this.color; }
			set { this.color = value; this.Invalidate(); }
		}

		public int InnerCircleRadius
		{
			get { return this.innerCircleRadius; }
			set { this.innerCircleRadius = Math.Max(0, value); this.Invalidate(); }
		}

		public int OuterCircleRadius
		{
			get { return this.outerCircleRadius; }
			set { this.outerCircleRadius = Math.Max(0, value); this.Invalidate(); }
		}

		public int NumberSpoke
		{
			get { return this.numberSpoke; }
			set { this.numberSpoke = Math.Max(1, value); this.Invalidate(); }
		}

		public int SpokeThickness
		{
			get { return this.spokeThickness; }
			set { this.spokeThickness = Math.Max(1, value); this.Invalidate(); }
		}

		// Milliseconds per step
		public int RotationSpeed
		{
			get { return this.timer.Interval; }
			set { this.timer.Interval = Math.Max(1, value); }
		}

		public StylePresets StylePreset
		{
			set
			{
				if (value == StylePresets.IE7)
				{
					this.NumberSpoke = 24;
					this.SpokeThickness = 4;
					this.InnerCircleRadius = 8;
					this.OuterCircleRadius = 9;
					this.RotationSpeed = 80;
				}
			}
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this.progress = (this.progress + 1) % this.numberSpoke;
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!this.active)
			{
				return;
			}
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			PointF center = new PointF(this.Width / 2f, this.Height / 2f);
			for (int i = 0; i < this.numberSpoke; i++)
			{
				// The lead spoke is full colour, the ones behind it fade out
				int age = (this.progress - i + this.numberSpoke) % this.numberSpoke;
				int alpha = 255 - age * 230 / this.numberSpoke;
				double angle = Math.PI * 2.0 * i / this.numberSpoke;
				PointF inner = new PointF(center.X + (float)(Math.Cos(angle) * this.innerCircleRadius), center.Y + (float)(Math.Sin(angle) * this.innerCircleRadius));
				PointF outer = new PointF(center.X + (float)(Math.Cos(angle) * Math.Max(this.outerCircleRadius, this.innerCircleRadius)), center.Y + (float)(Math.Sin(angle) * Math.Max(this.outerCircleRadius, this.innerCircleRadius)));
				using (Pen pen = new Pen(Color.FromArgb(alpha, this.color), this.spokeThickness))
				{
					pen.StartCap = LineCap.Round;
					pen.EndCap = LineCap.Round;
					e.Graphics.DrawLine(pen, inner, outer);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.timer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
