/*
 * Shows a picture inside the element's content canvas, with an overlay picture stacked above it
 * and a shared scale transform that zooms around the centre. The level chooses which entry of
 * DisplayTarget.All hosts the picture, and whether mouse drawing is allowed there. Mouse down and
 * move turn positions on the picture into pixel coordinates of the current target's primary or
 * secondary size and pass them to StrokeRecorder. Flip requests go to the base element only when
 * the variant is drawn; otherwise they are kept in local flags. ResetAndStart hides the picture,
 * and a half-second timer shows it again.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

public sealed class ZoomableImage : DrawableElement
{
	/// <summary>
	/// The display target that holds the picture; SetLevel replaces it and moves the picture there.
	/// </summary>
	public DisplayTarget CurrentVariant;

	/// <summary>
	/// Index into DisplayTarget.All for levels 1 to 4, 0 for the first entry, and -1 when the fifth
	/// entry is used.
	/// </summary>
	public int VariantIndex;

	private int level;

	private readonly Image overlayImage;

	private readonly Image image;

	private bool flipHorizontal;

	private bool flipVertical;

	/// <summary>
	/// Ratio of element size to fitted picture size, refreshed by UpdateFitRatios on mouse down and
	/// left at 1 unless the stretch is Uniform.
	/// </summary>
	private double scaleX;

	private double scaleY;

	private readonly DispatcherTimer showTimer;

	private readonly ScaleTransform scaleTransform;

	/// <summary>
	/// Gates both mouse handlers; SetLevel recomputes it for each level.
	/// </summary>
	public bool panEnabled;

	public bool isOriginalSize;

	public ZoomableImage()
	{
		this.scaleX = 1d;
		this.scaleY = 1d;
		this.showTimer = new DispatcherTimer();
		this.scaleTransform = new ScaleTransform();
		this.panEnabled = true;
		this.isOriginalSize = true;
		this.Mode = LayoutMode.Camera;
		this.image = new Image();
		this.image.MouseDown += new MouseButtonEventHandler(this.Image_MouseDown);
		this.image.MouseMove += new MouseEventHandler(this.Image_MouseMove);
		// A centred origin makes SetScale zoom around the middle of the picture instead of its
		// top-left corner.
		this.image.RenderTransformOrigin = new Point(0.5, 0.5);
		this.image.RenderTransform = this.scaleTransform;
		this.level = 0;
		base.ContentCanvas.Children.Add(this.image);
		this.overlayImage = new Image();
		base.ContentCanvas.Children.Add(this.overlayImage);
		this.ApplyClip(base.ContentCanvas);
		// Reset ends in SetLevel(0), which attaches the picture to a display target, so both
		// pictures must be created before this call.
		this.Reset();
		this.showTimer.Interval = TimeSpan.FromSeconds(0.5d);
		this.showTimer.Tick += new EventHandler(this.ShowTimer_Tick);
	}

	public void RefreshDisplay()
	{
		// Step 0 hides the overlay, step 1 hands over to the variant's OnLoaded, and step 2 loads
		// a resource picture stretched over the element; any other value does nothing.
		switch (BoothScreens.OverlayStep)
		{
			case 0:
				ElementExtensions.Hide(this.overlayImage);
				return;
			case 1:
				this.CurrentVariant.OnLoaded();
				return;
			case 2:
				this.overlayImage.Source = ImageLoader.LoadImage(BoothScreens.resourceFolder + StringResolver.LookupString(1204601357), 0);
				this.overlayImage.Stretch = Stretch.Fill;
				ElementExtensions.Show(this.overlayImage);
				this.RefreshLayout();
				return;
		}
	}

	public override void Activate()
	{
		ElementExtensions.Hide(this.overlayImage);
		this.CurrentVariant.OnClosed();
		// The placeholder replaces the picture only when it is enabled and nothing is running.
		if (BoothScreens.ShowPlaceholder && !BoothScreens.IsRunning)
		{
			this.image.Source = ImageLoader.LoadImage(BoothScreens.resourceFolder + StringResolver.LookupString(1204601357), 0);
			this.image.Stretch = Stretch.Fill;
		}
		base.Activate();
	}

	public override void Release()
	{
		// Detaches the picture from every target, not just the current one.
		foreach (DisplayTarget target in DisplayTarget.All)
		{
			target.RemoveImage(this.image);
		}
		base.Release();
	}

	public void SetScale(double x)
	{
		this.scaleTransform.ScaleX = x;
		this.scaleTransform.ScaleY = x;
	}

	public void ResetAndStart()
	{
		// The picture reappears on the first timer tick, half a second later.
		ElementExtensions.Hide(this.image);
		this.showTimer.Start();
	}

	public override void SetKeepAspectRatio(bool x)
	{
		base.SetKeepAspectRatio(x);
		// The base setting is applied first; when the picture does not exist yet, nothing else is
		// done.
		if (this.image == null)
		{
			return;
		}
		if (x)
		{
			this.image.Stretch = Stretch.Uniform;
		}
		else
		{
			this.image.Stretch = Stretch.Fill;
		}
		this.RefreshLayout();
	}

	private void UpdateFitRatios()
	{
		this.scaleX = 1d;
		this.scaleY = 1d;
		if (this.image.Source != null && this.image.Stretch == Stretch.Uniform)
		{
			double x;
			double y;
			// If FitSize gives 400x200 for a 400x400 element, then scaleX is 1 and scaleY is 2.
			BoothScreens.FitSize(this.image.Source.Width, this.image.Source.Height, base.GetWidth(), base.GetHeight(), out x, out y);
			this.scaleX = base.GetWidth() / x;
			this.scaleY = base.GetHeight() / y;
		}
	}

	public override void SetHeight(double x)
	{
		base.SetHeight(x);
		this.FitChild(this.image);
		this.FitChild(this.overlayImage);
	}

	public override void SetWidth(double x)
	{
		base.SetWidth(x);
		this.FitChild(this.image);
		this.FitChild(this.overlayImage);
	}

	public override string DescribeState()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendLine(base.DescribeState());
		stringBuilder.AppendLine(StringResolver.LookupString(1204601373) + this.GetLevel().ToString());
		if (!this.CurrentVariant.IsDrawn)
		{
			stringBuilder.AppendLine(StringResolver.LookupString(1204601455) + this.flipHorizontal.ToString());
			stringBuilder.AppendLine(StringResolver.LookupString(1204601468) + this.flipVertical.ToString());
		}
		return stringBuilder.ToString();
	}

	public override void SetProperty(string x, string y)
	{
		// Both property names set the level; without the licence check passing, the level is
		// forced to 1. A value that is not a number makes Convert.ToInt32 throw.
		if (x == StringResolver.LookupString(1204601417) || x == StringResolver.LookupString(1204601434))
		{
			if (BoothScreens.IsLicensedFor(3, false, true))
			{
				this.SetLevel(Convert.ToInt32(y));
				return;
			}
			this.SetLevel(1);
		}
		else
		{
			base.SetProperty(x, y);
		}
	}

	public override void ApplyCursor(Cursor x)
	{
		base.ApplyCursor(x);
		if (this.image != null)
		{
			this.ApplyCursor(this.image, x);
		}
	}

	public override void Reset()
	{
		base.Reset();
		this.SetKeepAspectRatio(true);
		this.SetLevel(0);
	}

	public override void SetFlipHorizontal(bool x)
	{
		// When drawn, the flip goes to the base element but is forced off while stroke recording
		// is enabled; otherwise the flag is stored locally and the base stays unflipped.
		if (this.CurrentVariant.IsDrawn)
		{
			if (StrokeRecorder.IsEnabled)
			{
				x = false;
			}
			base.SetFlipHorizontal(x);
			return;
		}
		this.flipHorizontal = x;
		base.SetFlipHorizontal(false);
	}

	public override void SetFlipVertical(bool x)
	{
		if (this.CurrentVariant.IsDrawn)
		{
			if (StrokeRecorder.IsEnabled)
			{
				x = false;
			}
			base.SetFlipVertical(x);
			return;
		}
		this.flipVertical = x;
		base.SetFlipVertical(false);
	}

	// The camera picture is mirrored by the element, or by the capture when the picture is not drawn here
	public override bool IsFlippedHorizontal()
	{
		return base.IsFlippedHorizontal() || this.flipHorizontal;
	}

	public override bool IsFlippedVertical()
	{
		return base.IsFlippedVertical() || this.flipVertical;
	}

	public int GetLevel()
	{
		return this.level;
	}

	/// <summary>
	/// Level 0 picks entry 4 or entry 0 from the media kind and the clear settings. Levels 1 to 4
	/// map to entries 0 to 3; for example, level 3 gives index 2 with panning off. Level 5 and
	/// above uses entry 4, with panning taken from a clear setting.
	/// </summary>
	public void SetLevel(int x)
	{
		this.level = x;
		this.isOriginalSize = true;
		this.VariantIndex = 0;
		if (this.level == 0)
		{
			this.panEnabled = true;
			if (Editor.MainWindow.CurrentKind == MediaKind.Photo)
			{
				if (CaptureSettings.ClearOnExit)
				{
					this.CurrentVariant = DisplayTarget.All[4];
					this.isOriginalSize = false;
					this.VariantIndex = -1;
				}
				else
				{
					this.CurrentVariant = DisplayTarget.All[0];
					this.isOriginalSize = true;
					this.VariantIndex = 0;
				}
			}
			else if (BoothScreens.UseStartOption)
			{
				if (CaptureSettings.ClearOnStart)
				{
					this.CurrentVariant = DisplayTarget.All[4];
					this.isOriginalSize = false;
					this.VariantIndex = -1;
				}
				else
				{
					this.CurrentVariant = DisplayTarget.All[0];
					this.isOriginalSize = true;
					this.VariantIndex = 0;
				}
			}
			else if (CaptureSettings.ClearOnExit)
			{
				this.CurrentVariant = DisplayTarget.All[4];
				this.isOriginalSize = false;
				this.VariantIndex = -1;
			}
			else
			{
				this.CurrentVariant = DisplayTarget.All[0];
				this.isOriginalSize = true;
				this.VariantIndex = 0;
			}
		}
		else if (this.level < 5)
		{
			this.isOriginalSize = true;
			this.VariantIndex = this.level - 1;
			// Only the first target allows drawing among the fixed levels.
			this.panEnabled = this.VariantIndex == 0;
			this.CurrentVariant = DisplayTarget.All[this.VariantIndex];
		}
		else
		{
			this.CurrentVariant = DisplayTarget.All[4];
			this.isOriginalSize = false;
			this.VariantIndex = -1;
			if (Editor.MainWindow.CurrentKind == MediaKind.Photo)
			{
				this.panEnabled = CaptureSettings.ClearOnExit;
			}
			else
			{
				this.panEnabled = CaptureSettings.ClearOnStart;
			}
		}
		// The picture is removed from every target before it is added to the new one, so only one
		// target holds it.
		foreach (DisplayTarget target in DisplayTarget.All)
		{
			target.RemoveImage(this.image);
		}
		this.CurrentVariant.AddImage(this.image);
	}

	private void Image_MouseDown(object x, MouseButtonEventArgs y)
	{
		if (this.panEnabled && !BoothScreens.IsBusy && StrokeRecorder.IsEnabled && y.LeftButton == MouseButtonState.Pressed)
		{
			StrokeRecorder.IsDrawing = true;
			try
			{
				int num;
				int num2;
				// The stroke canvas is rebuilt to the current target's size whenever it is missing
				// or differs in width or height.
				if (DisplayTarget.Current.IsPrimary)
				{
					num = DisplayTarget.Current.PrimaryWidth;
					num2 = DisplayTarget.Current.PrimaryHeight;
					if (StrokeRecorder.StrokeBitmap == null)
					{
						StrokeRecorder.InitializeCanvas(num, num2);
					}
					else if (num != StrokeRecorder.StrokeBitmap.Width || num2 != StrokeRecorder.StrokeBitmap.Height)
					{
						StrokeRecorder.InitializeCanvas(num, num2);
					}
				}
				else
				{
					num = DisplayTarget.Current.SecondaryWidth;
					num2 = DisplayTarget.Current.SecondaryHeight;
					if (StrokeRecorder.StrokeBitmap == null)
					{
						StrokeRecorder.InitializeCanvas(num, num2);
					}
					else if (num != StrokeRecorder.StrokeBitmap.Width || num2 != StrokeRecorder.StrokeBitmap.Height)
					{
						StrokeRecorder.InitializeCanvas(num, num2);
					}
				}
				this.UpdateFitRatios();
				// For example, X 100 on a picture 400 wide, with scaleX 1 and a target 1920 wide,
				// gives pixel 480.
				int num3 = (int)(y.GetPosition(this.image).X * this.scaleX / this.image.Width * (double)num);
				int num4 = (int)(y.GetPosition(this.image).Y * this.scaleY / this.image.Height * (double)num2);
				// The brush width uses the same factor: a slider value of 10 with 1920/400 gives
				// 48.
				StrokeRecorder.BeginStroke(num3, num4, (int)(StrokeRecorder.Surface.SliderValue * (double)num / this.image.Width), StrokeRecorder.Surface.SelectedColor, StrokeRecorder.Surface.SelectedIndex);
				// A second point one pixel down and right is added at once, so the stroke has two
				// points even before the mouse moves.
				StrokeRecorder.AddPoint(num3 + 1, num4 + 1);
			}
			catch
			{
			}
			// The event is marked handled even when an exception was swallowed above.
			y.Handled = true;
		}
	}

	private void Image_MouseMove(object x, MouseEventArgs y)
	{
		// Continues only a stroke begun on mouse down, and reuses the fit ratios computed then.
		if (this.panEnabled && y.LeftButton == MouseButtonState.Pressed && StrokeRecorder.IsDrawing)
		{
			try
			{
				int num;
				int num2;
				if (DisplayTarget.Current.IsPrimary)
				{
					num = DisplayTarget.Current.PrimaryWidth;
					num2 = DisplayTarget.Current.PrimaryHeight;
				}
				else
				{
					num = DisplayTarget.Current.SecondaryWidth;
					num2 = DisplayTarget.Current.SecondaryHeight;
				}
				StrokeRecorder.AddPoint((int)(y.GetPosition(this.image).X * this.scaleX / this.image.Width * (double)num), (int)(y.GetPosition(this.image).Y * this.scaleY / this.image.Height * (double)num2));
			}
			catch
			{
			}
			y.Handled = true;
		}
	}

	private void ShowTimer_Tick(object x, EventArgs y)
	{
		// Stopping first makes the timer fire only once per ResetAndStart.
		this.showTimer.Stop();
		ElementExtensions.Show(this.image);
	}
}
