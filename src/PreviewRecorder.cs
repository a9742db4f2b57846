/*
 * Drives a live camera preview and recording through a RecordingController as one kind of
 * DisplayTarget. Photo capture, starting to record, pausing, resuming and stopping the preview are
 * handed directly to the controller. Stopping can instead go to an external recorder, and it then
 * pumps messages before returning. SetMediaKind chooses whether the preview uses Caption or Detail
 * and at which size. It restarts the preview only when the controller's state, the frame size or a
 * refresh flag requires it.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

public sealed class PreviewRecorder : DisplayTarget
{
	[SpecialName]
	public override bool IsSourceAvailable()
	{
		// A source counts as available when bwk is positive, limits are exceeded, or changes are
		// pending.
		return BoothScreens.bwk > 0 || this.ExceedsLimits() || BoothScreens.HasPendingChanges();
	}

	public override bool TakePhoto(string x = "")
	{
		return this.grabber.CaptureFrameToFile(x);
	}

	public override void ApplyText(string x, bool y)
	{
		base.ApplyText(string.Empty, false);
		this.grabber.StartRecordingTo(x, y);
	}

	public override void CancelPending()
	{
		base.CancelPending();
		// Whichever recorder is active is stopped, and then the wait pumps messages before control
		// returns to the caller.
		if (BoothScreens.UseExternalRecorder)
		{
			BoothScreens.ExternalRecorder.StopCapture();
		}
		else
		{
			this.grabber.StopRecording();
		}
		BoothScreens.WaitWithMessagePump();
	}

	public override void ResetState()
	{
		base.ResetState();
		this.grabber.StopIfRunning();
	}

	public override void SetMediaKind(string x, MediaKind y)
	{
		// Nothing happens when bra is set and brc is not, while this target is pending, or while a
		// photo is pending and the controller is already previewing.
		if (!(BoothScreens.bra & !BoothScreens.brc))
		{
			if (!this.IsPending)
			{
				if (!(Editor.MainWindow.PhotoPending && this.grabber.CurrentState == VidGrabNoForm.TCurrentState.cs_Preview))
				{
					// With no text set, the images are refreshed instead of configuring the
					// preview.
					if (this.GetText() == string.Empty)
					{
						this.RefreshImages();
					}
					else
					{
						string text = string.Empty;
						// Chooses either Caption with IsPrimary true or Detail with IsPrimary
						// false. In editor mode the category decides. Otherwise video, question
						// and karaoke take Caption and photo takes Detail. Any other kind falls
						// back to Caption if videos or GIFs are on, else to Detail if photos are
						// on, else the text stays empty.
						if (BoothScreens.IsEditorMode)
						{
							if (Editor.MainWindow.Category == StringResolver.LookupString(1204567403))
							{
								text = this.Detail;
								this.IsPrimary = false;
							}
							else
							{
								if (BoothScreens.VideosEnabled || BoothScreens.GifsEnabled)
								{
									text = this.Caption;
									this.IsPrimary = true;
								}
								else
								{
									text = this.Detail;
									this.IsPrimary = false;
								}
							}
						}
						else
						{
							if (Editor.MainWindow.CurrentKind == MediaKind.Video || Editor.MainWindow.CurrentKind == MediaKind.Question || Editor.MainWindow.CurrentKind == MediaKind.Karaoke)
							{
								text = this.Caption;
								this.IsPrimary = true;
							}
							else
							{
								if (Editor.MainWindow.CurrentKind == MediaKind.Photo)
								{
									text = this.Detail;
									this.IsPrimary = false;
								}
								else
								{
									if (BoothScreens.VideosEnabled || BoothScreens.GifsEnabled)
									{
										text = this.Caption;
										this.IsPrimary = true;
									}
									else
									{
										if (BoothScreens.PhotosEnabled)
										{
											text = this.Detail;
											this.IsPrimary = false;
										}
									}
								}
							}
						}
						this.PendingText = text;
						if (BoothScreens.IsEditorMode && Editor.MainWindow.Category != StringResolver.LookupString(1204576615))
						{
							this.grabber.SetImageOverlay_Enabled(0, false);
						}
						bool flag12;
						if (this.IsPrimary)
						{
							this.PrimaryWidth = this.GetWidth(false, true);
							this.PrimaryHeight = this.GetHeight(false, true);
							// The size counts as changed when the chosen side's computed width or
							// height differs from the controller's video size; for example,
							// 640x480 against a 480x480 frame sets the flag.
							flag12 = (this.PrimaryWidth != this.grabber.VideoWidth || this.PrimaryHeight != this.grabber.VideoHeight);
						}
						else
						{
							this.SecondaryWidth = this.GetSecondaryWidth(false, true);
							this.SecondaryHeight = this.GetSecondaryHeight(false, true);
							flag12 = (this.SecondaryWidth != this.grabber.VideoWidth || this.SecondaryHeight != this.grabber.VideoHeight);
						}
						this.IsDrawn = true;
						// All remaining work is skipped only when the preview is already running
						// at the right size and no refresh is requested.
						if (!(this.grabber.CurrentState == VidGrabNoForm.TCurrentState.cs_Preview && !flag12 && !this.NeedsRefresh))
						{
							bool flag14 = !BoothScreens.KeepPreviewRunning || flag12;
							if (flag14)
							{
								this.OnRefresh();
								BoothScreens.WaitWithMessagePump();
							}
							BoothScreens.RefreshOverlay(true, false, false, 0, 0);
							if (this.IsPrimary)
							{
								StrokeRecorder.InitializeCanvas(this.PrimaryWidth, this.PrimaryHeight);
							}
							else
							{
								StrokeRecorder.InitializeCanvas(this.SecondaryWidth, this.SecondaryHeight);
							}
							// The preview is restarted when it is not kept running, the size
							// changed, or the controller is no longer in preview.
							bool flag16 = !BoothScreens.KeepPreviewRunning || flag12 || this.grabber.CurrentState != VidGrabNoForm.TCurrentState.cs_Preview;
							if (flag16)
							{
								this.grabber.StartPreviewWithSettings();
							}
						}
					}
				}
			}
		}
	}

	public override void OnLoaded()
	{
		this.grabber.PausePreview();
	}

	public override void OnClosed()
	{
		this.grabber.ResumePreview();
	}

	public override void OnRefresh()
	{
		this.grabber.StopPreview();
	}

	public PreviewRecorder(int x) : base(x)
	{
		this.Caption = StringResolver.LookupString(1204583267);
		this.Detail = StringResolver.LookupString(1204583267);
		this.WidthOverride = (this.HeightOverride = (this.SecondaryWidthOverride = (this.SecondaryHeightOverride = 480)));
		this.grabber = new RecordingController(this);
	}

	public RecordingController grabber;
}
