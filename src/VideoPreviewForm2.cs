using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VidGrab;

public sealed class VideoPreviewForm2 : Form
{
	public static bool OverlayEnabled;
	private static bool isDragging;
	private static int currentIndex;
	private              int                 dragStartX;
	private              int                 dragStartY;
	private              int                 cornerStartX;
	private              int                 cornerStartY;
	private              int                 selectedCorner;
	private readonly     int                 videoSize;
	private              bool                isDrawing;
	private              bool                isReloading;
	private readonly     bool                useCamera          = true;
	private              string[]            maskFiles;
	private readonly     string              baseTitle          = ThemeManager.GetLocalizedString(1201) + StringResolver.LookupString(1204587807);
	private              IContainer          components;
	public  VideoGrabber CameraView;
	private Button           helpButton;
	private Button           closeButton;
	private Button           previousButton;
	private Button           nextButton;
	private CheckBox         maskCheckBox;
	private Timer            reloadTimer;
	private Label            infoLabel;
	private Button           browseButton;
	private Label            maskInfoLabel;
	private PictureBox       previewPictureBox;

	public VideoPreviewForm2(int videoSizeIndex)
	{
		InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		DisplayTarget.SelectAlternateDisplay();
		if (DisplayTarget.Current == DisplayTarget.Primary)
		{
			previewPictureBox.Visible = false;
		}
		else
		{
			CameraView.Visible = false;
			useCamera         = false;
		}
		OverlayEnabled            = true;
		videoSize            = videoSizeIndex;
		maskCheckBox.Visible    = !BoothScreens.IsMaskLocked;
	}

	private void VideoPreviewForm2_Load(object sender, EventArgs e)
	{
		// A non-zero grouping switches to portrait. The form gives 160 px of width to height and
		// the view becomes 480x640.
		if (DisplayTarget.Current.Grouping != 0)
		{
			Location = new Point(Left + 80, Top - 80);
			Size = new Size(Width - 160, Height + 160);
			CameraView.Size = new Size(480, 640);
		}
		previewPictureBox.Location = new Point(CameraView.Left, CameraView.Top);
		previewPictureBox.Size     = CameraView.Size;
		maskFiles          = Directory.GetFiles(BoothScreens.MaskFolder, StringResolver.LookupString(1204617134), SearchOption.TopDirectoryOnly);
		if (useCamera)
		{
			if (DisplayTarget.Primary.Order == 4)
			{
				CameraView.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_RGB32;
			}
			else
			{
				CameraView.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_RGB24;
			}
			CameraView.VideoDevice = CameraView.FindIndexInListByName(CameraView.VideoDevices, DisplayTarget.Primary.GetText(), false, true);
			CameraView.VideoSize   = videoSize;
			CameraView.VideoProcessing_FlipHorizontal = DisplayTarget.Primary.IsLocked;
			CameraView.VideoProcessing_FlipVertical   = DisplayTarget.Primary.IsMuted;
			// Groupings outside 0..2 keep the rotation set in InitializeComponent.
			if (DisplayTarget.Primary.Grouping == 0)
			{
				CameraView.VideoProcessing_Rotation = TVideoRotation.rt_0_deg;
			}
			else if (DisplayTarget.Primary.Grouping == 1)
			{
				CameraView.VideoProcessing_Rotation = TVideoRotation.rt_90_deg;
			}
			else if (DisplayTarget.Primary.Grouping == 2)
			{
				CameraView.VideoProcessing_Rotation = TVideoRotation.rt_270_deg;
			}
		}
		RequestReload();
	}

	/// <summary>
	/// Draws the quad edges 0-1-2-3-0 and a 10 px dot centred on each corner.
	/// </summary>
	public static void DrawCornerMarkers(Graphics graphics)
	{
		if (OverlayEnabled)
		{
			graphics.DrawLine(Pens.Red, QuadMaskRenderer.cornerPoints[0].X, QuadMaskRenderer.cornerPoints[0].Y, QuadMaskRenderer.cornerPoints[1].X, QuadMaskRenderer.cornerPoints[1].Y);
			graphics.DrawLine(Pens.Red, QuadMaskRenderer.cornerPoints[1].X, QuadMaskRenderer.cornerPoints[1].Y, QuadMaskRenderer.cornerPoints[2].X, QuadMaskRenderer.cornerPoints[2].Y);
			graphics.DrawLine(Pens.Red, QuadMaskRenderer.cornerPoints[2].X, QuadMaskRenderer.cornerPoints[2].Y, QuadMaskRenderer.cornerPoints[3].X, QuadMaskRenderer.cornerPoints[3].Y);
			graphics.DrawLine(Pens.Red, QuadMaskRenderer.cornerPoints[0].X, QuadMaskRenderer.cornerPoints[0].Y, QuadMaskRenderer.cornerPoints[3].X, QuadMaskRenderer.cornerPoints[3].Y);
			graphics.FillEllipse(Brushes.Red, QuadMaskRenderer.cornerPoints[0].X - 5, QuadMaskRenderer.cornerPoints[0].Y - 5, 10, 10);
			graphics.FillEllipse(Brushes.Red, QuadMaskRenderer.cornerPoints[1].X - 5, QuadMaskRenderer.cornerPoints[1].Y - 5, 10, 10);
			graphics.FillEllipse(Brushes.Red, QuadMaskRenderer.cornerPoints[2].X - 5, QuadMaskRenderer.cornerPoints[2].Y - 5, 10, 10);
			graphics.FillEllipse(Brushes.Red, QuadMaskRenderer.cornerPoints[3].X - 5, QuadMaskRenderer.cornerPoints[3].Y - 5, 10, 10);
		}
	}

	/// <summary>
	/// Runs for every camera frame. It skips frames while a reload is pending, and isDrawing tells
	/// reloadTimer_Tick to wait until the frame is finished.
	/// </summary>
	private void CameraView_OnFrameBitmap(object sender, TOnFrameBitmapEventArgs e)
	{
		if (isReloading)
		{
			return;
		}
		isDrawing = true;
		var frameInfo = (TFrameBitmapInfo) Marshal.PtrToStructure(e.bitmapInfo, typeof(TFrameBitmapInfo));
		// The Graphics wraps the frame's own device context, so drawing lands in the delivered
		// frame. It is disposed before the handler returns.
		var frameGraphics  = Graphics.FromHdcInternal(frameInfo.bitmapDC);
		if (QuadMaskRenderer.maskEnabled && !BoothScreens.IsMaskLocked)
		{
			QuadMaskRenderer.ApplyMask(frameInfo.bitmapDataPtr, frameInfo.bitmapWidth, frameInfo.bitmapHeight, frameGraphics);
			DrawCornerMarkers(frameGraphics);
		}
		else
		{
			// When the mask is off or locked, the overlay image is stretched to the full frame
			// size instead.
			frameGraphics.DrawImage(BoothScreens.OverlayImage, new Rectangle(0, 0, frameInfo.bitmapWidth, frameInfo.bitmapHeight));
		}
		frameGraphics.Dispose();
		isDrawing = false;
	}

	/// <summary>
	/// The timer ticks every 10 ms. It stays running while a frame is being drawn, so the reload
	/// runs on the first tick after drawing ends.
	/// </summary>
	private void reloadTimer_Tick(object sender, EventArgs e)
	{
		if (isDrawing)
		{
			return;
		}
		reloadTimer.Stop();
		if (DisplayTarget.Current.Grouping == 0)
		{
			QuadMaskRenderer.CreateBitmap(640, 480, DisplayTarget.Current.Order);
		}
		else
		{
			QuadMaskRenderer.CreateBitmap(480, 640, DisplayTarget.Current.Order);
		}
		// currentIndex is static, so it can carry over from an earlier form or wrap past an empty
		// list. With no mask files it ends at 0 and no file is loaded.
		if (currentIndex < 0 || currentIndex >= maskFiles.Length)
		{
			currentIndex = 0;
		}
		if (maskFiles.Length > 0)
		{
			Editor.MainWindow.MaskFileName = maskFiles[currentIndex];
			QuadMaskRenderer.LoadCorners(Editor.MainWindow.MaskFileName);
		}
		BoothScreens.RefreshOverlay(false, true, false, 0, 0);
		maskCheckBox.Checked = QuadMaskRenderer.maskEnabled;
		if (maskCheckBox.Checked)
		{
			QuadMaskRenderer.BuildMask(DisplayTarget.Current);
		}
		// This is cleared only after the bitmap, corners and mask are rebuilt, so frames never
		// draw with half-reloaded state.
		isReloading = false;
		if (useCamera)
		{
			CameraView.SetQuickDeviceInitialization(true);
			BoothScreens.ApplyCameraSettings(CameraView);
			CameraView.StartPreview();
		}
		else
		{
			ControlPanelForm.RunFirstAction();
			DisplayTarget.Extra.AddPictureBox(previewPictureBox);
		}
	}

	/// <summary>
	/// isReloading is set before the timer starts so the frame handler stops drawing at once.
	/// </summary>
	private void RequestReload()
	{
		isReloading = true;
		reloadTimer.Start();
	}

	private void nextButton_Click(object sender, EventArgs e)
	{
		currentIndex++;
		// With an empty list, next and previous leave the index at 1 or -1, and the tick resets it
		// to 0.
		if (currentIndex == maskFiles.Length)
		{
			currentIndex = 0;
		}
		RequestReload();
	}

	private void previousButton_Click(object sender, EventArgs e)
	{
		currentIndex--;
		if (currentIndex == -1)
		{
			currentIndex = maskFiles.Length - 1;
		}
		RequestReload();
	}

	private void VideoPreviewForm2_MouseDown(object sender, MouseEventArgs e)
	{
		// selectedCorner is set by hovering in MouseMove, and -1 means no corner is under the
		// pointer.
		if (QuadMaskRenderer.maskEnabled && selectedCorner > -1)
		{
			cornerStartX = QuadMaskRenderer.cornerPoints[selectedCorner].X;
			cornerStartY = QuadMaskRenderer.cornerPoints[selectedCorner].Y;
			dragStartX = e.X        - CameraView.Left;
			dragStartY = e.Y        - CameraView.Top;
			isDragging = true;
		}
	}

	private void VideoPreviewForm2_MouseMove(object sender, MouseEventArgs e)
	{
		if (isDragging)
		{
			// The new corner is its start position plus the mouse travel, clamped inside the view.
			// Example: a corner at (100,50) with the drag started at (110,60) and the mouse now at
			// (130,40) moves to (120,30).
			var newX = cornerStartX + e.X - CameraView.Left - dragStartX;
			var newY  = cornerStartY + e.Y - CameraView.Top - dragStartY;
			if (newX < 0)
			{
				newX = 0;
			}
			if (newX >= CameraView.Width)
			{
				newX = CameraView.Width - 1;
			}
			if (newY < 0)
			{
				newY = 0;
			}
			if (newY >= CameraView.Height)
			{
				newY = CameraView.Height - 1;
			}
			QuadMaskRenderer.cornerPoints[selectedCorner].X = newX;
			QuadMaskRenderer.cornerPoints[selectedCorner].Y = newY;
			Text          = baseTitle + StringResolver.LookupString(1204617146) + newX + StringResolver.LookupString(1204617091) + newY;
			return;
		}
		if (QuadMaskRenderer.maskEnabled)
		{
			for (var corner = 0; corner < 4; corner++)
			{
				// A corner is hit when the pointer is under 5 px from it on both axes. The first
				// match in order 0..3 wins.
				if (Math.Abs(e.X - CameraView.Left - QuadMaskRenderer.cornerPoints[corner].X) >= 5 || Math.Abs(e.Y - CameraView.Top - QuadMaskRenderer.cornerPoints[corner].Y) >= 5)
				{
					continue;
				}
				Text    = baseTitle + StringResolver.LookupString(1204617146) + QuadMaskRenderer.cornerPoints[corner].X + StringResolver.LookupString(1204617091) + QuadMaskRenderer.cornerPoints[corner].Y;
				selectedCorner     = corner;
				CameraView.Cursor = Cursors.SizeAll;
				return;
			}
			selectedCorner     = -1;
			CameraView.Cursor = Cursors.Default;
		}
		Text = baseTitle;
	}

	private void VideoPreviewForm2_MouseUp(object sender, MouseEventArgs e)
	{
		if (!isDragging)
		{
			return;
		}
		isDragging = false;
		// Corners are saved before the reload because the reload loads them back from the mask
		// file.
		QuadMaskRenderer.SaveCorners();
		RequestReload();
	}

	private void browseButton_Click(object sender, EventArgs e)
	{
		var picker = new Editor.ImagePickerWindow(BoothScreens.PickerOwner, false, BoothScreens.MaskFolder, true, false, false, true, false, false, false, true, false, false, 0);
		if (!picker.IsAccepted)
		{
			return;
		}
		for (var index = 0; index < maskFiles.Length; index++)
		{
			// Matching is by file name only, ignoring case, against the list read at load. A file
			// outside that list changes nothing.
			if (Path.GetFileName(maskFiles[index]).ToLower() != Path.GetFileName(picker.SelectedPaths[0]).ToLower())
			{
				continue;
			}
			currentIndex = index;
			RequestReload();
			break;
		}
	}

	private void maskCheckBox_Click(object sender, EventArgs e)
	{
		QuadMaskRenderer.SaveCorners();
		RequestReload();
	}

	private void helpButton_Click(object sender, EventArgs e)
	{
		BoothScreens.ShowHelpTopic(9010);
	}

	private void VideoPreviewForm2_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (useCamera)
		{
			CameraView.Stop();
		}
		else
		{
			ControlPanelForm.RunSecondAction();
			DisplayTarget.Extra.ClearPictureBoxes();
		}
		QuadMaskRenderer.SaveCorners();
		DisplayTarget.Extra.IsQueued = false;
		// OverlayEnabled is static, so it is cleared here and set again by the next form's
		// constructor.
		OverlayEnabled = false;
	}

	private void maskCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		// Setting Checked in code raises CheckedChanged but not Click, so the tick syncs
		// maskEnabled without starting another reload.
		QuadMaskRenderer.maskEnabled    = maskCheckBox.Checked;
		maskInfoLabel.Visible = QuadMaskRenderer.maskEnabled && !BoothScreens.IsMaskLocked;
	}

	private void closeButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new Container();
		var resources = new ComponentResourceManager(typeof (VideoPreviewForm2));
		this.CameraView = new VideoGrabber();
		this.helpButton = new Button();
		this.closeButton = new Button();
		this.nextButton = new Button();
		this.previousButton = new Button();
		this.maskCheckBox = new CheckBox();
		this.reloadTimer = new Timer(this.components);
		this.infoLabel = new Label();
		this.browseButton = new Button();
		this.maskInfoLabel = new Label();
		this.previewPictureBox = new PictureBox();
		((ISupportInitialize)this.previewPictureBox).BeginInit();
		this.SuspendLayout();
		this.CameraView.AdjustOverlayAspectRatio  = true;
		this.CameraView.AdjustPixelAspectRatio    = true;
		this.CameraView.Aero                      = TAero.ae_Default;
		this.CameraView.AnalogVideoStandard       = -1;
		this.CameraView.ApplicationPriority       = TApplicationPriority.ap_default;
		this.CameraView.ASFAudioBitRate           = -1;
		this.CameraView.ASFAudioChannels          = -1;
		this.CameraView.ASFBufferWindow           = -1;
		this.CameraView.ASFDeinterlaceMode        = TASFDeinterlaceMode.adm_NotInterlaced;
		this.CameraView.ASFDirectStreamingKeepClientsConnected = false;
		this.CameraView.ASFFixedFrameRate         = true;
		this.CameraView.ASFMediaServerPublishingPoint          = string.Empty;
		this.CameraView.ASFMediaServerRemovePublishingPointAfterDisconnect = false;
		this.CameraView.ASFMediaServerTemplatePublishingPoint  = string.Empty;
		this.CameraView.ASFNetworkMaxUsers        = 5;
		this.CameraView.ASFNetworkPort            = 0;
		this.CameraView.ASFProfile                = -1;
		this.CameraView.ASFProfileFromCustomFile  = string.Empty;
		this.CameraView.ASFProfileVersion         = TASFProfileVersion.apv_ProfileVersion_8;
		this.CameraView.ASFVideoBitRate           = -1;
		this.CameraView.ASFVideoFrameRate         = 0.0;
		this.CameraView.ASFVideoHeight            = -1;
		this.CameraView.ASFVideoMaxKeyFrameSpacing = -1;
		this.CameraView.ASFVideoQuality           = -1;
		this.CameraView.ASFVideoWidth             = -1;
		this.CameraView.AspectRatioToUse          = -1.0;
		this.CameraView.AssociateAudioAndVideoDevices = false;
		this.CameraView.AudioBalance              = 0;
		this.CameraView.AudioChannelRenderMode    = TAudioChannelRenderMode.acrm_Normal;
		this.CameraView.AudioCompressor           = 0;
		this.CameraView.AudioDevice               = -1;
		this.CameraView.AudioDeviceRendering      = false;
		this.CameraView.AudioFormat               = TAudioFormat.af_default;
		this.CameraView.AudioInput                = -1;
		this.CameraView.AudioInputBalance         = 0;
		this.CameraView.AudioInputLevel           = 65535;
		this.CameraView.AudioInputMono            = false;
		this.CameraView.AudioPeakEvent            = false;
		this.CameraView.AudioRecording            = false;
		this.CameraView.AudioRenderer             = -1;
		this.CameraView.AudioSource               = TAudioSource.as_Default;
		this.CameraView.AudioStreamNumber         = -1;
		this.CameraView.AudioSyncAdjustment       = 0;
		this.CameraView.AudioSyncAdjustmentEnabled = false;
		this.CameraView.AudioVolume               = 32767;
		this.CameraView.AutoConnectRelatedPins    = true;
		this.CameraView.AutoFileName              = TAutoFileName.fn_Sequential;
		this.CameraView.AutoFileNameDateTimeFormat = StringResolver.LookupString(1204590454);
		this.CameraView.AutoFileNameMinDigits     = 6;
		this.CameraView.AutoFilePrefix            = StringResolver.LookupString(1204590414);
		this.CameraView.AutoFileSuffix            = string.Empty;
		this.CameraView.AutoRefreshPreview        = false;
		this.CameraView.AutoStartPlayer           = true;
		this.CameraView.AVIDurationUpdated        = true;
		this.CameraView.AVIFormatOpenDML          = true;
		this.CameraView.AVIFormatOpenDMLCompatibilityIndex = true;
		this.CameraView.BackColor                 = Color.DarkGray;
		this.CameraView.BackgroundColor           = 0;
		this.CameraView.BufferCount               = -1;
		this.CameraView.BurstCount                = 3;
		this.CameraView.BurstInterval             = 0;
		this.CameraView.BurstMode                 = false;
		this.CameraView.BurstType                 = TFrameCaptureDest.fc_TBitmap;
		this.CameraView.BusyCursor                = TCursors.cr_HourGlass;
		this.CameraView.CameraControlSettings     = true;
		this.CameraView.CaptureFileExt            = string.Empty;
		this.CameraView.ColorKey                  = 1048592;
		this.CameraView.ColorKeyEnabled           = false;
		this.CameraView.CompressionMode           = TCompressionMode.cm_NoCompression;
		this.CameraView.CompressionType           = TCompressionType.ct_Video;
		this.CameraView.Cropping_Enabled          = false;
		this.CameraView.Cropping_Height           = 120;
		this.CameraView.Cropping_Outbounds        = true;
		this.CameraView.Cropping_Width            = 160;
		this.CameraView.Cropping_X                = 0;
		this.CameraView.Cropping_Y                = 0;
		this.CameraView.Cropping_Zoom             = 1.0;
		this.CameraView.Display_Active            = true;
		this.CameraView.Display_AlphaBlendEnabled = false;
		this.CameraView.Display_AlphaBlendValue   = 180;
		this.CameraView.Display_AspectRatio       = TAspectRatio.ar_Stretch;
		this.CameraView.Display_AutoSize          = false;
		this.CameraView.Display_Embedded          = true;
		this.CameraView.Display_FullScreen        = false;
		this.CameraView.Display_Height            = 240;
		this.CameraView.Display_Left              = 10;
		this.CameraView.Display_Monitor           = 0;
		this.CameraView.Display_MouseMovesWindow  = true;
		this.CameraView.Display_PanScanRatio      = 50;
		this.CameraView.Display_StayOnTop         = false;
		this.CameraView.Display_Top               = 10;
		this.CameraView.Display_TransparentColorEnabled = false;
		this.CameraView.Display_TransparentColorValue = 255;
		this.CameraView.Display_VideoPortEnabled  = true;
		this.CameraView.Display_Visible           = true;
		this.CameraView.Display_Width             = 320;
		this.CameraView.DoubleBuffered            = false;
		this.CameraView.DroppedFramesPollingInterval = -1;
		this.CameraView.DualDisplay_Active        = false;
		this.CameraView.DualDisplay_AlphaBlendEnabled = false;
		this.CameraView.DualDisplay_AlphaBlendValue = 180;
		this.CameraView.DualDisplay_AspectRatio   = TAspectRatio.ar_Stretch;
		this.CameraView.DualDisplay_AutoSize      = false;
		this.CameraView.DualDisplay_Embedded      = false;
		this.CameraView.DualDisplay_FullScreen    = false;
		this.CameraView.DualDisplay_Height        = 240;
		this.CameraView.DualDisplay_Left          = 20;
		this.CameraView.DualDisplay_Monitor       = 0;
		this.CameraView.DualDisplay_MouseMovesWindow = true;
		this.CameraView.DualDisplay_PanScanRatio  = 50;
		this.CameraView.DualDisplay_StayOnTop     = false;
		this.CameraView.DualDisplay_Top           = 400;
		this.CameraView.DualDisplay_TransparentColorEnabled = false;
		this.CameraView.DualDisplay_TransparentColorValue = 255;
		this.CameraView.DualDisplay_VideoPortEnabled = false;
		this.CameraView.DualDisplay_Visible       = true;
		this.CameraView.DualDisplay_Width         = 320;
		this.CameraView.DVDateTimeEnabled         = true;
		this.CameraView.DVDiscontinuityMinimumInterval = 3;
		this.CameraView.DVDTitle                  = 0;
		this.CameraView.DVEncoder_VideoFormat     = TDVVideoFormat.dvf_DVSD;
		this.CameraView.DVEncoder_VideoResolution = TDVSize.dv_Full;
		this.CameraView.DVEncoder_VideoStandard   = TDVVideoStandard.dvs_Default;
		this.CameraView.DVRecordingInNativeFormatSeparatesStreams = false;
		this.CameraView.DVReduceFrameRate         = false;
		this.CameraView.DVRgb219                  = false;
		this.CameraView.DVTimeCodeEnabled         = true;
		this.CameraView.Enabled                   = false;
		this.CameraView.EventNotificationSynchrone = true;
		this.CameraView.ExtraDLLPath              = string.Empty;
		this.CameraView.FixFlickerOrBlackCapture  = false;
		this.CameraView.FrameCaptureHeight        = -1;
		this.CameraView.FrameCaptureWidth         = -1;
		this.CameraView.FrameCaptureWithoutOverlay = false;
		this.CameraView.FrameCaptureZoomSize      = 100;
		this.CameraView.FrameGrabber              = TFrameGrabber.fg_BothStreams;
		this.CameraView.FrameGrabberRGBFormat     = TFrameGrabberRGBFormat.fgf_Default;
		this.CameraView.FrameNumberStartsFromZero = false;
		this.CameraView.FrameRate                 = 0.0;
		this.CameraView.FrameRateDivider          = 0;
		this.CameraView.HoldRecording             = false;
		this.CameraView.ImageOverlay_AlphaBlend   = false;
		this.CameraView.ImageOverlay_AlphaBlendValue = 180;
		this.CameraView.ImageOverlay_ChromaKey    = false;
		this.CameraView.ImageOverlay_ChromaKeyLeewayPercent = 25;
		this.CameraView.ImageOverlay_ChromaKeyRGBColor = 0;
		this.CameraView.ImageOverlay_Height       = -1;
		this.CameraView.ImageOverlay_LeftLocation = 10;
		this.CameraView.ImageOverlay_RotationAngle = 0.0;
		this.CameraView.ImageOverlay_StretchToVideoSize = false;
		this.CameraView.ImageOverlay_TargetDisplay = -1;
		this.CameraView.ImageOverlay_TopLocation  = 10;
		this.CameraView.ImageOverlay_Transparent  = false;
		this.CameraView.ImageOverlay_TransparentColorValue = 0;
		this.CameraView.ImageOverlay_UseTransparentColor = false;
		this.CameraView.ImageOverlay_VideoAlignment = TVideoAlignment.oa_LeftTop;
		this.CameraView.ImageOverlay_Width        = -1;
		this.CameraView.ImageOverlayEnabled       = false;
		this.CameraView.ImageOverlaySelector      = 0;
		this.CameraView.IPCameraURL               = string.Empty;
		this.CameraView.JPEGPerformance           = TJPEGPerformance.jpBestQuality;
		this.CameraView.JPEGProgressiveDisplay    = false;
		this.CameraView.JPEGQuality               = 100;
		this.CameraView.LicenseString             = StringResolver.LookupString(1204590423);
		this.CameraView.Location                  = new Point(131, 8);
		this.CameraView.LogoDisplayed             = false;
		this.CameraView.LogoLayout                = TLogoLayout.lg_Stretched;
		this.CameraView.Margin                    = new Padding(5);
		this.CameraView.MixAudioSamples_CurrentSourceLevel = 100;
		this.CameraView.MixAudioSamples_ExternalSourceLevel = 100;
		this.CameraView.Mixer_MosaicColumns       = 1;
		this.CameraView.Mixer_MosaicLines         = 1;
		this.CameraView.MotionDetector_CompareBlue = true;
		this.CameraView.MotionDetector_CompareGreen = true;
		this.CameraView.MotionDetector_CompareRed = true;
		this.CameraView.MotionDetector_Enabled    = false;
		this.CameraView.MotionDetector_GreyScale  = false;
		this.CameraView.MotionDetector_Grid       = StringResolver.LookupString(1204590241);
		this.CameraView.MotionDetector_MaxDetectionsPerSecond = 0.0;
		this.CameraView.MotionDetector_ReduceCPULoad = 1;
		this.CameraView.MotionDetector_ReduceVideoNoise = false;
		this.CameraView.MotionDetector_Triggered  = false;
		this.CameraView.MouseWheelEventEnabled    = true;
		this.CameraView.MpegStreamType            = TMpegStreamType.mpst_Default;
		this.CameraView.MultiplexedInputEmulation = true;
		this.CameraView.MultiplexedRole           = TMultiplexedRole.mr_NotMultiplexed;
		this.CameraView.MultiplexedStabilizationDelay = 100;
		this.CameraView.MultiplexedSwitchDelay    = 0;
		this.CameraView.Multiplexer               = -1;
		this.CameraView.MuteAudioRendering        = false;
		this.CameraView.Name                      = StringResolver.LookupString(1204590223);
		this.CameraView.NetworkStreaming          = TNetworkStreaming.ns_Disabled;
		this.CameraView.NetworkStreamingType      = TNetworkStreamingType.nst_AudioVideoStreaming;
		this.CameraView.NormalCursor              = TCursors.cr_Default;
		this.CameraView.NotificationMethod        = TNotificationMethod.nm_Thread;
		this.CameraView.NotificationPriority      = TThreadPriority.tpNormal;
		this.CameraView.NotificationSleepTime     = -1;
		this.CameraView.OnFrameBitmapEventSynchrone = false;
		this.CameraView.OpenURLAsync              = true;
		this.CameraView.OverlayAfterTransform     = false;
		this.CameraView.OwnerObject               = null;
		this.CameraView.PlayerAudioRendering      = true;
		this.CameraView.PlayerDuration            = 1L;
		this.CameraView.PlayerDVSize              = TDVSize.dv_Full;
		this.CameraView.PlayerFastSeekSpeedRatio  = 4;
		this.CameraView.PlayerFileName            = string.Empty;
		this.CameraView.PlayerForcedCodec         = string.Empty;
		this.CameraView.PlayerFramePosition       = 1L;
		this.CameraView.PlayerRefreshPausedDisplay = false;
		this.CameraView.PlayerRefreshPausedDisplayFrameRate = 0.0;
		this.CameraView.PlayerSpeedRatio          = 1.0;
		this.CameraView.PlayerTimePosition        = 0L;
		this.CameraView.PlayerTrackBarSynchrone   = false;
		this.CameraView.PlaylistIndex             = 0;
		this.CameraView.PreallocCapFileCopiedAfterRecording = true;
		this.CameraView.PreallocCapFileEnabled    = false;
		this.CameraView.PreallocCapFileName       = string.Empty;
		this.CameraView.PreallocCapFileSizeInMB   = 100;
		this.CameraView.PreviewZoomSize           = 100;
		this.CameraView.QuickDeviceInitialization = false;
		this.CameraView.RawAudioSampleCapture     = false;
		this.CameraView.RawCaptureAsyncEvent      = true;
		this.CameraView.RawSampleCaptureLocation  = TRawSampleCaptureLocation.rl_SourceFormat;
		this.CameraView.RawVideoSampleCapture     = false;
		this.CameraView.RecordingAudioBitRate     = -1;
		this.CameraView.RecordingBacktimedFramesCount = 0;
		this.CameraView.RecordingCanPause         = false;
		this.CameraView.RecordingFileName         = string.Empty;
		this.CameraView.RecordingInNativeFormat   = true;
		this.CameraView.RecordingMethod           = TRecordingMethod.rm_AVI;
		this.CameraView.RecordingOnMotion_Enabled = false;
		this.CameraView.RecordingOnMotion_MotionThreshold = 0.0;
		this.CameraView.RecordingOnMotion_NoMotionPauseDelayMs = 5000;
		this.CameraView.RecordingPauseCreatesNewFile = false;
		this.CameraView.RecordingSize             = TRecordingSize.rs_Default;
		this.CameraView.RecordingTimer            = TRecordingTimer.rt_Disabled;
		this.CameraView.RecordingTimerInterval    = 0;
		this.CameraView.RecordingVideoBitRate     = -1;
		this.CameraView.Reencoding_IncludeAudioStream = true;
		this.CameraView.Reencoding_IncludeVideoStream = true;
		this.CameraView.Reencoding_Method         = TRecordingMethod.rm_ASF;
		this.CameraView.Reencoding_NewVideoClip   = string.Empty;
		this.CameraView.Reencoding_SourceVideoClip = string.Empty;
		this.CameraView.Reencoding_StartFrame     = -1L;
		this.CameraView.Reencoding_StartTime      = -1L;
		this.CameraView.Reencoding_StopFrame      = -1L;
		this.CameraView.Reencoding_StopTime       = -1L;
		this.CameraView.Reencoding_UseAudioCompressor = false;
		this.CameraView.Reencoding_UseFrameGrabber = true;
		this.CameraView.Reencoding_UseVideoCompressor = false;
		this.CameraView.Reencoding_WMVOutput      = false;
		this.CameraView.ScreenRecordingLayeredWindows = false;
		this.CameraView.ScreenRecordingMonitor    = 0;
		this.CameraView.ScreenRecordingNonVisibleWindows = false;
		this.CameraView.ScreenRecordingThroughClipboard = false;
		this.CameraView.ScreenRecordingWithCursor = true;
		this.CameraView.SendToDV_DeviceIndex      = -1;
		this.CameraView.Size                      = new Size(640, 480);
		this.CameraView.SpeakerBalance            = 0;
		this.CameraView.SpeakerControl            = false;
		this.CameraView.SpeakerVolume             = 65535;
		this.CameraView.StoragePath               = string.Empty;
		this.CameraView.StoreDeviceSettingsInRegistry = true;
		this.CameraView.SyncCommands              = true;
		this.CameraView.SynchronizationRole       = TSynchronizationRole.sr_Master;
		this.CameraView.Synchronized              = false;
		this.CameraView.SyncPreview               = TSyncPreview.sp_Auto;
		this.CameraView.TabIndex                  = 149;
		this.CameraView.TextOverlay_Align         = TTextOverlayAlign.tf_Left;
		this.CameraView.TextOverlay_AlphaBlend    = false;
		this.CameraView.TextOverlay_AlphaBlendValue = 180;
		this.CameraView.TextOverlay_BkColor       = 16777215;
		this.CameraView.TextOverlay_Enabled       = false;
		this.CameraView.TextOverlay_FontColor     = 16776960;
		this.CameraView.TextOverlay_FontSize      = 12;
		this.CameraView.TextOverlay_GradientColor = 8388608;
		this.CameraView.TextOverlay_GradientMode  = TTextOverlayGradientMode.gm_Disabled;
		this.CameraView.TextOverlay_HighResFont   = true;
		this.CameraView.TextOverlay_Left          = 0;
		this.CameraView.TextOverlay_Orientation   = TTextOrientation.to_Horizontal;
		this.CameraView.TextOverlay_Right         = -1;
		this.CameraView.TextOverlay_Scrolling     = false;
		this.CameraView.TextOverlay_ScrollingSpeed = 1;
		this.CameraView.TextOverlay_Selector      = 0;
		this.CameraView.TextOverlay_Shadow        = true;
		this.CameraView.TextOverlay_ShadowColor   = 0;
		this.CameraView.TextOverlay_ShadowDirection = TCardinalDirection.cd_Center;
		this.CameraView.TextOverlay_String        = resources.GetString(StringResolver.LookupString(1204590234));
		this.CameraView.TextOverlay_TargetDisplay = -1;
		this.CameraView.TextOverlay_Top           = 0;
		this.CameraView.TextOverlay_Transparent   = true;
		this.CameraView.TextOverlay_VideoAlignment = TVideoAlignment.oa_LeftTop;
		this.CameraView.ThirdPartyDeinterlacer    = string.Empty;
		this.CameraView.TranslateMouseCoordinates = true;
		this.CameraView.TunerFrequency            = -1;
		this.CameraView.TunerMode                 = TTunerMode.tm_TVTuner;
		this.CameraView.TVChannel                 = 0;
		this.CameraView.TVCountryCode             = 0;
		this.CameraView.TVTunerInputType          = TTunerInputType.TC_Cable;
		this.CameraView.TVUseFrequencyOverrides   = false;
		this.CameraView.UseClock                  = true;
		this.CameraView.VCRHorizontalLocking      = false;
		this.CameraView.Version                   = StringResolver.LookupString(1204590328);
		this.CameraView.VideoCompression_DataRate = -1;
		this.CameraView.VideoCompression_KeyFrameRate = 15;
		this.CameraView.VideoCompression_PFramesPerKeyFrame = 0;
		this.CameraView.VideoCompression_Quality  = 1.0;
		this.CameraView.VideoCompression_WindowSize = -1;
		this.CameraView.VideoCompressor           = 0;
		this.CameraView.VideoControlSettings      = true;
		this.CameraView.VideoCursor               = TCursors.cr_Default;
		this.CameraView.VideoDelay                = 0L;
		this.CameraView.VideoDevice               = -1;
		this.CameraView.VideoFormat               = -1;
		this.CameraView.VideoFromImages_BitmapsSortedBy = TFileSort.fs_TimeModified;
		this.CameraView.VideoFromImages_RepeatIndefinitely = false;
		this.CameraView.VideoFromImages_SourceDirectory = StringResolver.LookupString(1204590131);
		this.CameraView.VideoFromImages_TemporaryFile = StringResolver.LookupString(1204590109);
		this.CameraView.VideoInput                = -1;
		this.CameraView.VideoProcessing_Brightness = 0;
		this.CameraView.VideoProcessing_Contrast  = 0;
		this.CameraView.VideoProcessing_Deinterlacing = TVideoDeinterlacing.di_Disabled;
		this.CameraView.VideoProcessing_FlipHorizontal = false;
		this.CameraView.VideoProcessing_FlipVertical = false;
		this.CameraView.VideoProcessing_GrayScale = false;
		this.CameraView.VideoProcessing_Hue       = 0;
		this.CameraView.VideoProcessing_InvertColors = false;
		this.CameraView.VideoProcessing_Pixellization = 1;
		this.CameraView.VideoProcessing_Rotation  = TVideoRotation.rt_0_deg;
		this.CameraView.VideoProcessing_RotationCustomAngle = 45.5;
		this.CameraView.VideoProcessing_Saturation = 0;
		this.CameraView.VideoQualitySettings      = true;
		this.CameraView.VideoRenderer             = TVideoRenderer.vr_AutoSelect;
		this.CameraView.VideoRendererExternal     = TVideoRendererExternal.vre_None;
		this.CameraView.VideoRendererExternalIndex = -1;
		this.CameraView.VideoRendererPriority     = TVideoRendererPriority.vrp_Auto;
		this.CameraView.VideoSize                 = -1;
		this.CameraView.VideoSource               = TVideoSource.vs_VideoCaptureDevice;
		this.CameraView.VideoSource_FileOrURL     = string.Empty;
		this.CameraView.VideoSource_FileOrURL_StartTime = -1L;
		this.CameraView.VideoSource_FileOrURL_StopTime = -1L;
		this.CameraView.VideoStreamNumber         = -1;
		this.CameraView.VideoSubtype              = -1;
		this.CameraView.VideoVisibleWhenStopped   = false;
		this.CameraView.VirtualAudioStreamControl = -1;
		this.CameraView.VirtualVideoStreamControl = -1;
		this.CameraView.VuMeter                   = TVuMeter.vu_Disabled;
		this.CameraView.WebcamStillCaptureButton  = TWebcamStillCaptureButton.wb_Disabled;
		this.CameraView.ZoomCoeff                 = 1000;
		this.CameraView.ZoomXCenter               = 0;
		this.CameraView.ZoomYCenter               = 0;
		this.CameraView.OnFrameBitmap            += CameraView_OnFrameBitmap;
		this.helpButton.BackColor                 = Color.Silver;
		this.helpButton.Cursor                    = Cursors.Default;
		this.helpButton.FlatAppearance.BorderSize = 0;
		this.helpButton.FlatStyle                 = FlatStyle.Flat;
		this.helpButton.Font                      = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.helpButton.ForeColor                 = Color.Black;
		this.helpButton.Location                  = new Point(23, 347);
		this.helpButton.Name                      = StringResolver.LookupString(1204617101);
		this.helpButton.Size                      = new Size(82, 35);
		this.helpButton.TabIndex                  = 151;
		this.helpButton.Tag                       = StringResolver.LookupString(1204579047);
		this.helpButton.UseVisualStyleBackColor   = false;
		this.helpButton.Click                    += helpButton_Click;
		this.closeButton.BackColor                 = Color.Silver;
		this.closeButton.Cursor                    = Cursors.Default;
		this.closeButton.FlatAppearance.BorderSize = 0;
		this.closeButton.FlatStyle                 = FlatStyle.Flat;
		this.closeButton.Font                      = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.closeButton.ForeColor                 = Color.Black;
		this.closeButton.Location                  = new Point(23, 427);
		this.closeButton.Name                      = StringResolver.LookupString(1204567459);
		this.closeButton.Size                      = new Size(82, 35);
		this.closeButton.TabIndex                  = 152;
		this.closeButton.Tag                       = StringResolver.LookupString(1204577231);
		this.closeButton.UseVisualStyleBackColor   = false;
		this.closeButton.Click                    += closeButton_Click;
		this.nextButton.BackColor                 = Color.Silver;
		this.nextButton.Cursor                    = Cursors.Default;
		this.nextButton.FlatAppearance.BorderSize = 0;
		this.nextButton.FlatStyle                 = FlatStyle.Flat;
		this.nextButton.Font                      = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.nextButton.ForeColor                 = Color.Black;
		this.nextButton.Location                  = new Point(48, 123);
		this.nextButton.Name                      = StringResolver.LookupString(1204567612);
		this.nextButton.Size                      = new Size(35, 35);
		this.nextButton.TabIndex                  = 153;
		this.nextButton.Text                      = StringResolver.LookupString(1204557524);
		this.nextButton.UseVisualStyleBackColor   = false;
		this.nextButton.Click                    += nextButton_Click;
		this.previousButton.BackColor                 = Color.Silver;
		this.previousButton.Cursor                    = Cursors.Default;
		this.previousButton.FlatAppearance.BorderSize = 0;
		this.previousButton.FlatStyle                 = FlatStyle.Flat;
		this.previousButton.Font                      = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.previousButton.ForeColor                 = Color.Black;
		this.previousButton.Location                  = new Point(8, 123);
		this.previousButton.Name                      = StringResolver.LookupString(1204567659);
		this.previousButton.Size                      = new Size(35, 35);
		this.previousButton.TabIndex                  = 154;
		this.previousButton.Text                      = StringResolver.LookupString(1204557361);
		this.previousButton.UseVisualStyleBackColor   = false;
		this.previousButton.Click                    += previousButton_Click;
		this.maskCheckBox.BackColor                 = Color.Transparent;
		this.maskCheckBox.Font                      = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.maskCheckBox.ForeColor                 = Color.Black;
		this.maskCheckBox.Location                  = new Point(8, 165);
		this.maskCheckBox.Name                      = StringResolver.LookupString(1204617116);
		this.maskCheckBox.Size                      = new Size(114, 59);
		this.maskCheckBox.TabIndex                  = 155;
		this.maskCheckBox.Tag                       = StringResolver.LookupString(1204617194);
		this.maskCheckBox.Text                      = StringResolver.LookupString(1204617205);
		this.maskCheckBox.UseVisualStyleBackColor   = false;
		this.maskCheckBox.CheckedChanged           += maskCheckBox_CheckedChanged;
		this.maskCheckBox.Click                    += maskCheckBox_Click;
		this.reloadTimer.Interval                  = 10;
		this.reloadTimer.Tick                     += reloadTimer_Tick;
		this.infoLabel.Font                      = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.infoLabel.ForeColor                 = Color.Black;
		this.infoLabel.Location                  = new Point(5, 76);
		this.infoLabel.Name                      = StringResolver.LookupString(1204559010);
		this.infoLabel.Size                      = new Size(118, 44);
		this.infoLabel.TabIndex                  = 157;
		this.infoLabel.Tag                       = StringResolver.LookupString(1204617160);
		this.infoLabel.Text                      = StringResolver.LookupString(1204617171);
		this.infoLabel.TextAlign                 = ContentAlignment.BottomLeft;
		this.browseButton.BackColor                 = Color.Silver;
		this.browseButton.Cursor                    = Cursors.Default;
		this.browseButton.FlatAppearance.BorderSize = 0;
		this.browseButton.FlatStyle                 = FlatStyle.Flat;
		this.browseButton.Font                      = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.browseButton.ForeColor                 = Color.Black;
		this.browseButton.Location                  = new Point(87, 123);
		this.browseButton.Name                      = StringResolver.LookupString(1204567534);
		this.browseButton.Size                      = new Size(35, 35);
		this.browseButton.TabIndex                  = 158;
		this.browseButton.Text                      = StringResolver.LookupString(1204617000);
		this.browseButton.UseVisualStyleBackColor   = false;
		this.browseButton.Click                    += browseButton_Click;
		this.maskInfoLabel.BackColor                 = Color.FromArgb(192, 255, 192);
		this.maskInfoLabel.Font                      = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.maskInfoLabel.ForeColor                 = Color.Black;
		this.maskInfoLabel.Location                  = new Point(8, 227);
		this.maskInfoLabel.Name                      = StringResolver.LookupString(1204567638);
		this.maskInfoLabel.Size                      = new Size(114, 92);
		this.maskInfoLabel.TabIndex                  = 159;
		this.maskInfoLabel.Tag                       = StringResolver.LookupString(1204617010);
		this.maskInfoLabel.TextAlign                 = ContentAlignment.MiddleCenter;
		this.maskInfoLabel.Visible                   = false;
		this.previewPictureBox.Enabled                   = false;
		this.previewPictureBox.Location                  = new Point(19, 33);
		this.previewPictureBox.Name                      = StringResolver.LookupString(1204589925);
		this.previewPictureBox.Size                      = new Size(53, 43);
		this.previewPictureBox.SizeMode                  = PictureBoxSizeMode.StretchImage;
		this.previewPictureBox.TabIndex                  = 160;
		this.previewPictureBox.TabStop                   = false;
		base.AcceptButton                  = this.closeButton;
		this.AutoScaleDimensions           = new SizeF(96f, 96f);
		this.AutoScaleMode                 = AutoScaleMode.Dpi;
		this.BackColor                     = Color.White;
		base.ClientSize                    = new Size(779, 496);
		base.Controls.Add(this.previewPictureBox);
		base.Controls.Add(this.maskInfoLabel);
		base.Controls.Add(this.browseButton);
		base.Controls.Add(this.infoLabel);
		base.Controls.Add(this.maskCheckBox);
		base.Controls.Add(this.previousButton);
		base.Controls.Add(this.nextButton);
		base.Controls.Add(this.closeButton);
		base.Controls.Add(this.helpButton);
		base.Controls.Add(this.CameraView);
		this.Font                          = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		base.FormBorderStyle               = FormBorderStyle.FixedSingle;
		base.Icon                          = (Icon)resources.GetObject(StringResolver.LookupString(1204577014));
		base.MaximizeBox                   = false;
		base.Name                          = StringResolver.LookupString(1204617021);
		base.SizeGripStyle                 = SizeGripStyle.Hide;
		base.StartPosition                 = FormStartPosition.CenterScreen;
		this.Tag                           = StringResolver.LookupString(1204617194);
		base.FormClosing                  += VideoPreviewForm2_FormClosing;
		base.Load                         += VideoPreviewForm2_Load;
		base.MouseDown                    += VideoPreviewForm2_MouseDown;
		base.MouseMove                    += VideoPreviewForm2_MouseMove;
		base.MouseUp                      += VideoPreviewForm2_MouseUp;
		((ISupportInitialize)this.previewPictureBox).EndInit();
		this.ResumeLayout(false);
	}
}
