using System;

// The DSLR capture target (DisplayTarget.Extra, index 4): a Canon camera through ControlPanelForm
// (BoothScreens.CameraType == 1) or a Nikon camera through WebcamPreview. Live-view frames (Canon: PreviewBox,
// Nikon: WebcamPreview's timer) go through CaptureSettings.ProcessFrame, which sizes them with this target
// (UpdateFrameSize, the zoom factors), crops, turns, keys and masks them and shows them in its images and
// picture boxes; photos and movies are taken by the camera and downloaded into CaptureSettings.BaseDirectory,
// where the booth window's save timer finds them (CaptureSettings.FindFirstCapture).
public sealed class AdSizingButton : DisplayTarget
{
	public float PrimaryZoomX = 1f;

	public float PrimaryZoomY = 1f;

	public float SecondaryZoomX = 1f;

	public float SecondaryZoomY = 1f;

	public int FrameCount;

	public AdSizingButton(int x) : base(x)
	{
		this.Caption = StringResolver.LookupString(1204583267);
		this.Detail = StringResolver.LookupString(1204583267);
	}

	private static bool IsCanon
	{
		get { return BoothScreens.CameraType == 1; }
	}

	// The camera picture the live view is fitted to before it is cropped: the movie size in video mode, the photo size otherwise
	public int GetOutputWidth()
	{
		return this.IsPrimary ? this.MaxWidth : this.SecondaryMaxWidth;
	}

	public int GetOutputHeight()
	{
		return this.IsPrimary ? this.MaxHeight : this.SecondaryMaxHeight;
	}

	// From the size of the last live-view frame (CaptureSettings): the crop factors of the chosen output size and the frame size after cropping and turning
	public void UpdateFrameSize()
	{
		int frameWidth;
		int frameHeight;
		if (IsCanon)
		{
			frameWidth = this.IsPrimary ? CaptureSettings.PortraitWidth : CaptureSettings.LandscapeWidth;
			frameHeight = this.IsPrimary ? CaptureSettings.PortraitHeight : CaptureSettings.LandscapeHeight;
		}
		else
		{
			frameWidth = this.IsPrimary ? CaptureSettings.PreviewWidth : CaptureSettings.DefaultWidth;
			frameHeight = this.IsPrimary ? CaptureSettings.PreviewHeight : CaptureSettings.DefaultHeight;
		}
		int outputWidth = this.GetOutputWidth();
		int outputHeight = this.GetOutputHeight();
		int fitWidth = frameWidth;
		int fitHeight = frameHeight;
		if (outputWidth > 0 && outputHeight > 0 && (long)frameWidth * outputHeight != (long)frameHeight * outputWidth)
		{
			BoothScreens.FitSize(outputWidth, outputHeight, frameWidth, frameHeight, out fitWidth, out fitHeight);
		}
		float zoomX = 1f;
		float zoomY = 1f;
		int cropWidth = outputWidth;
		int cropHeight = outputHeight;
		if (this.TryGetSize(ref cropWidth, ref cropHeight) && outputWidth > 0 && outputHeight > 0)
		{
			zoomX = Math.Min(1f, (float)cropWidth / (float)outputWidth);
			zoomY = Math.Min(1f, (float)cropHeight / (float)outputHeight);
		}
		int width = (int)((float)fitWidth * zoomX);
		int height = (int)((float)fitHeight * zoomY);
		if (this.Grouping != 0)
		{
			int turned = width;
			width = height;
			height = turned;
		}
		if (this.IsPrimary)
		{
			this.PrimaryZoomX = zoomX;
			this.PrimaryZoomY = zoomY;
			this.PrimaryWidth = width;
			this.PrimaryHeight = height;
		}
		else
		{
			this.SecondaryZoomX = zoomX;
			this.SecondaryZoomY = zoomY;
			this.SecondaryWidth = width;
			this.SecondaryHeight = height;
		}
	}

	// A live-view frame shown by this target
	public void CountFrame()
	{
		this.FrameCount++;
	}

	// Shown on a screen: sizes, overlay and drawing canvas for the media kind, and the live view
	public override void SetMediaKind(string x, MediaKind y)
	{
		if (this.IsPending)
		{
			return;
		}
		this.UpdateFrameSize();
		this.PendingText = this.IsPrimary ? this.Caption : this.Detail;
		this.IsDrawn = true;
		BoothScreens.RefreshOverlay(true, false, false, 0, 0);
		if (this.IsPrimary)
		{
			StrokeRecorder.InitializeCanvas(this.PrimaryWidth, this.PrimaryHeight);
		}
		else
		{
			StrokeRecorder.InitializeCanvas(this.SecondaryWidth, this.SecondaryHeight);
		}
		CaptureSettings.StartCapture(true);
	}

	// The camera takes a picture; it arrives in CaptureSettings.BaseDirectory
	public override bool TakePhoto(string x = "")
	{
		if (IsCanon)
		{
			return ControlPanelForm.TryThirdAction();
		}
		return WebcamPreview.TriggerUpdate();
	}

	// The camera starts a movie; it arrives in CaptureSettings.BaseDirectory once stopped
	public override void ApplyText(string x, bool y)
	{
		this.IsPending = true;
		if (IsCanon)
		{
			ControlPanelForm.TryFourthAction();
		}
		else
		{
			WebcamPreview.SuspendPreview();
		}
	}

	// Stops the movie
	public override void CancelPending()
	{
		bool recording = this.IsPending;
		base.CancelPending();
		if (recording)
		{
			if (IsCanon)
			{
				ControlPanelForm.TryFifthAction();
			}
			else
			{
				WebcamPreview.ResumePreview();
			}
		}
	}

	// Not shown any more: the live view stops (a movie being recorded goes on)
	public override void ResetState()
	{
		base.ResetState();
		if (!this.IsPending)
		{
			if (IsCanon)
			{
				ControlPanelForm.RunSecondAction();
			}
			else
			{
				WebcamPreview.Pause();
			}
		}
	}

	// After a movie: stops it and goes back to the live view
	public void Resume()
	{
		if (this.IsPending)
		{
			this.CancelPending();
		}
		CaptureSettings.StartCapture(true);
	}
}
