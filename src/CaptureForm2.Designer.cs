using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VidGrab;

public sealed class CaptureForm2 : Form
{
    private IContainer components;

    public VideoGrabber Grabber;

    [DllImport("user32.dll", EntryPoint = "SetParent", SetLastError = true)]
    private static extern IntPtr SetParent(IntPtr child, IntPtr newParent);

    public CaptureForm2()
    {
        InitializeComponent();
    }

    public void EmbedInWindow(IntPtr parentHandle)
    {
        SetParent(Handle, parentHandle);
        Hide();
    }

    public void StopCapture()
    {
        Grabber.StopRecording();
        Hide();
    }

    public void StartRecording(string fileName, bool usePrimaryAudio)
    {
        Grabber.SetQuickDeviceInitialization(true);
        Grabber.Display_AspectRatio = TAspectRatio.ar_Stretch;
        Grabber.VideoDevice = Grabber.FindIndexInListByName(Grabber.VideoDevices, DisplayTarget.Primary.GetText(), false, true);
        if (usePrimaryAudio)
        {
            VideoGrabber videoGrabber = Grabber;
            int AudioDevice = Grabber.FindIndexInListByName(Grabber.AudioDevices, DisplayTarget.Options.AudioDeviceName, false, true);
            videoGrabber.AudioDevice = AudioDevice;
            VideoGrabber videoGrabber2 = Grabber;
            TAudioFormat AudioFormat = (TAudioFormat)Grabber.FindIndexInListByName(Grabber.AudioFormats, DisplayTarget.Options.AudioFormatName, false, true);
            videoGrabber2.AudioFormat = AudioFormat;
        }
        else
        {
            VideoGrabber videoGrabber = Grabber;
            int AudioDevice = Grabber.FindIndexInListByName(Grabber.AudioDevices, DisplayTarget.Options.AudioDeviceFallbackName, false, true);
            videoGrabber.AudioDevice = AudioDevice;
            VideoGrabber videoGrabber2 = Grabber;
            TAudioFormat AudioFormat = (TAudioFormat)Grabber.FindIndexInListByName(Grabber.AudioFormats, DisplayTarget.Options.AudioFormatFallbackName, false, true);
            videoGrabber2.AudioFormat = AudioFormat;
        }

        Grabber.AudioRecording = true;
        Grabber.FrameRate = DisplayTarget.Options.FrameRate;
        Grabber.VideoSubtype = Grabber.FindIndexInListByName(Grabber.VideoSubtypes, DisplayTarget.Options.VideoSubtypeName, false, true);
        if (DisplayTarget.Primary.Order == 4)
        {
            Grabber.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_RGB32;
        }
        else
        {
            Grabber.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_RGB24;
        }

        Grabber.VideoSize = Grabber.FindIndexInListByName(Grabber.VideoSizes, DisplayTarget.Primary.Caption, false, true);
        Grabber.Cropping_Enabled = DisplayTarget.Primary.HasSizeOverride;
        if (DisplayTarget.Primary.HasSizeOverride)
        {
            Grabber.Cropping_X = (DisplayTarget.Primary.MaxWidth - DisplayTarget.Primary.GetAlternateWidth(false, false)) / 2;
            Grabber.Cropping_Y = (DisplayTarget.Primary.MaxHeight - DisplayTarget.Primary.GetAlternateHeight(false, false)) / 2;
            Grabber.Cropping_Width = DisplayTarget.Primary.GetWidth(true, true);
            Grabber.Cropping_Height = DisplayTarget.Primary.GetHeight(true, true);
        }

        if (DisplayTarget.Primary.Rows == 0)
        {
            Grabber.RecordingMethod = TRecordingMethod.rm_AVI;
            switch (DisplayTarget.Options.RecordingFormat)
            {
                case 0:
                    Grabber.RecordingInNativeFormat = true;
                    Grabber.CompressionMode = TCompressionMode.cm_NoCompression;
                    break;
                case 1:
                    Grabber.RecordingInNativeFormat = false;
                    Grabber.CompressionMode = TCompressionMode.cm_NoCompression;
                    break;
                case 2:
                    Grabber.CompressionMode = TCompressionMode.cm_CompressOnTheFly;
                    Grabber.CompressionType = TCompressionType.ct_AudioVideo;
                    Grabber.VideoCompressor = Grabber.FindIndexInListByName(Grabber.VideoCompressors, DisplayTarget.Options.VideoCompressorName, false, true);
                    Grabber.AudioCompressor = Grabber.FindIndexInListByName(Grabber.AudioCompressors, DisplayTarget.Options.AudioCompressorName, false, true);
                    break;
            }
        }
        else
        {
            Grabber.RecordingInNativeFormat = true;
            Grabber.RecordingMethod = TRecordingMethod.rm_ASF;
            Grabber.ASFVideoBitRate = DisplayTarget.Options.AsfVideoBitRateKbps * 1000;
            if (DisplayTarget.Options.AsfProfileIndex == 0)
            {
                Grabber.ASFProfileVersion = TASFProfileVersion.apv_ProfileVersion_8;
            }
            else
            {
                Grabber.ASFProfileVersion = TASFProfileVersion.apv_ProfileVersion_9;
            }
        }

        try
        {
            if (DisplayTarget.Options.ExposureEnabled)
            {
                Grabber.SetCameraControl(TCameraControl.cc_Exposure, false, false, DisplayTarget.Options.ExposureValue);
            }

            if (DisplayTarget.Options.GainEnabled)
            {
                Grabber.SetVideoQuality(TVideoQuality.vq_Gain, false, false, DisplayTarget.Options.GainValue);
            }

            if (DisplayTarget.Options.BrightnessEnabled)
            {
                Grabber.SetVideoQuality(TVideoQuality.vq_Brightness, false, false, DisplayTarget.Options.BrightnessValue);
            }

            if (DisplayTarget.Options.ContrastEnabled)
            {
                Grabber.SetVideoQuality(TVideoQuality.vq_Contrast, false, false, DisplayTarget.Options.ContrastValue);
            }

            if (DisplayTarget.Options.HueEnabled)
            {
                Grabber.SetVideoQuality(TVideoQuality.vq_Hue, false, false, DisplayTarget.Options.HueValue);
            }

            if (DisplayTarget.Options.SaturationEnabled)
            {
                Grabber.SetVideoQuality(TVideoQuality.vq_Saturation, false, false, DisplayTarget.Options.SaturationValue);
            }

            if (DisplayTarget.Options.WhiteBalanceEnabled)
            {
                Grabber.SetVideoQuality(TVideoQuality.vq_WhiteBalance, false, false, DisplayTarget.Options.WhiteBalanceValue);
            }
        }
        catch
        {
        }

        Grabber.RecordingFileName = fileName;
        if (BoothScreens.UseOutputFolder)
        {
            Grabber.StoragePath = BoothScreens.GetOutputFolder();
        }
        else
        {
            Grabber.StoragePath = BoothScreens.StorageFolder;
        }

        Grabber.SetVideoControlMode2(TVideoControl.vc_FlipHorizontal, false);
        Grabber.SetVideoControlMode2(TVideoControl.vc_FlipVertical, false);
        if (DisplayTarget.Primary.IsLocked)
        {
            Grabber.VideoProcessing_FlipHorizontal = true;
        }

        if (DisplayTarget.Primary.IsMuted)
        {
            Grabber.VideoProcessing_FlipVertical = true;
        }

        Grabber.StartRecording();
        if (usePrimaryAudio)
        {
            if (DisplayTarget.Options.UseAudioInputLevel)
            {
                Grabber.AudioInputLevel = DisplayTarget.Options.AudioInputLevel;
            }
        }
        else if (DisplayTarget.Options.UseDefaultAudioLevel)
        {
            Grabber.AudioInputLevel = DisplayTarget.Options.DefaultAudioInputLevel;
        }

        ZoomableImage image = Editor.MainWindow.ZoomImages[0];
        double width;
        double height;
        double left = image.Left + image.GetBorderWidth();
        double top = image.Top + image.GetBorderWidth();
        width = image.Width - image.GetBorderWidth() * 2.0;
        height = image.Height - image.GetBorderWidth() * 2.0;
        if (image.HasPadding())
        {
            left += image.GetPadding();
            top += image.GetPadding();
            width -= image.GetPadding() * 2.0;
            height -= image.GetPadding() * 2.0;
        }

        if (image.GetKeepAspectRatio())
        {
            BoothScreens.FitSize(DisplayTarget.Primary.MaxWidth, DisplayTarget.Primary.MaxHeight, width, height, out var fittedWidth, out var fittedHeight);
            left += (width - fittedWidth) / 2.0;
            top += (height - fittedHeight) / 2.0;
            width = fittedWidth;
            height = fittedHeight;
        }

        double scaleX = BoothScreens.screenWidth / Editor.MainWindow.Diagram.Width;
        double scaleY = BoothScreens.screenHeight / Editor.MainWindow.Diagram.Height;

        left *= scaleX;
        top *= scaleY;
        width *= scaleX;
        height *= scaleY;
        Location = new Point((int)left, (int)top);
        base.Size = new Size((int)width, (int)height);
        Show();
    }

    private void Grabber_OnRecordingCompleted(object sender, TOnRecordingCompletedEventArgs e)
    {
        DisplayTarget.Primary.NeedsRefresh = true;
    }

    private void Grabber_OnRecordingStarted(object sender, TOnFileNotificationEventArgs e)
    {
        BoothScreens.commandHandler.UpdateAnimatedItems();
    }

    private void Grabber_OnLog(object sender, TOnLogEventArgs e)
    {
        if (e.logType == TLogType.lgDeviceLost)
        {
            DisplayTarget.Primary.RefreshImages();
        }

        int ps = 0;
        if (e.severity == StringResolver.LookupString(1204606069))
        {
            ps = 1;
        }
        else if (e.severity == StringResolver.LookupString(1204606019))
        {
            ps = 2;
        }

        BoothScreens.WriteLog(0, ps, e.infoMsg);
    }

    private void CaptureForm2_KeyUp(object sender, KeyEventArgs e)
    {
        BoothScreens.commandHandler.HandleKey(e.KeyData.ToString());
    }

    private void CaptureForm2_MouseUp(object sender, MouseEventArgs e)
    {
        BoothScreens.commandHandler.HandleCornerClick(e.X, e.Y);
    }

    private void Grabber_OnFrameBitmap(object sender, TOnFrameBitmapEventArgs e)
    {
        if (RecordingController.EnableFrameBitmaps)
        {
            TFrameBitmapInfo tFrameBitmapInfo = (TFrameBitmapInfo)Marshal.PtrToStructure(e.bitmapInfo, typeof(TFrameBitmapInfo));
            DisplayTarget.Options.RenderFrame(tFrameBitmapInfo.bitmapDataPtr, tFrameBitmapInfo.bitmapDC, tFrameBitmapInfo.bitmapWidth, tFrameBitmapInfo.bitmapHeight);
        }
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
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CaptureForm2));
        Grabber = new VideoGrabber();
        SuspendLayout();
        Grabber.AdjustOverlayAspectRatio = true;
        Grabber.AdjustPixelAspectRatio = true;
        Grabber.Aero = TAero.ae_Default;
        Grabber.AnalogVideoStandard = -1;
        Grabber.ApplicationPriority = TApplicationPriority.ap_default;
        Grabber.ASFAudioBitRate = -1;
        Grabber.ASFAudioChannels = -1;
        Grabber.ASFBufferWindow = -1;
        Grabber.ASFDeinterlaceMode = TASFDeinterlaceMode.adm_NotInterlaced;
        Grabber.ASFDirectStreamingKeepClientsConnected = false;
        Grabber.ASFFixedFrameRate = true;
        Grabber.ASFMediaServerPublishingPoint = string.Empty;
        Grabber.ASFMediaServerRemovePublishingPointAfterDisconnect = false;
        Grabber.ASFMediaServerTemplatePublishingPoint = string.Empty;
        Grabber.ASFNetworkMaxUsers = 5;
        Grabber.ASFNetworkPort = 0;
        Grabber.ASFProfile = -1;
        Grabber.ASFProfileFromCustomFile = string.Empty;
        Grabber.ASFProfileVersion = TASFProfileVersion.apv_ProfileVersion_8;
        Grabber.ASFVideoBitRate = -1;
        Grabber.ASFVideoFrameRate = 0.0;
        Grabber.ASFVideoHeight = -1;
        Grabber.ASFVideoMaxKeyFrameSpacing = -1;
        Grabber.ASFVideoQuality = -1;
        Grabber.ASFVideoWidth = -1;
        Grabber.AspectRatioToUse = -1.0;
        Grabber.AssociateAudioAndVideoDevices = false;
        Grabber.AudioBalance = 0;
        Grabber.AudioChannelRenderMode = TAudioChannelRenderMode.acrm_Normal;
        Grabber.AudioCompressor = 0;
        Grabber.AudioDevice = -1;
        Grabber.AudioDeviceRendering = false;
        Grabber.AudioFormat = TAudioFormat.af_default;
        Grabber.AudioInput = -1;
        Grabber.AudioInputBalance = 0;
        Grabber.AudioInputLevel = 65535;
        Grabber.AudioInputMono = false;
        Grabber.AudioPeakEvent = false;
        Grabber.AudioRecording = false;
        Grabber.AudioRenderer = -1;
        Grabber.AudioSource = TAudioSource.as_Default;
        Grabber.AudioStreamNumber = -1;
        Grabber.AudioSyncAdjustment = 0;
        Grabber.AudioSyncAdjustmentEnabled = false;
        Grabber.AudioVolume = 32767;
        Grabber.AutoConnectRelatedPins = true;
        Grabber.AutoFileName = TAutoFileName.fn_Sequential;
        Grabber.AutoFileNameDateTimeFormat = StringResolver.LookupString(1204590454);
        Grabber.AutoFileNameMinDigits = 6;
        Grabber.AutoFilePrefix = StringResolver.LookupString(1204590414);
        Grabber.AutoFileSuffix = string.Empty;
        Grabber.AutoRefreshPreview = false;
        Grabber.AutoStartPlayer = true;
        Grabber.AVIDurationUpdated = true;
        Grabber.AVIFormatOpenDML = true;
        Grabber.AVIFormatOpenDMLCompatibilityIndex = true;
        Grabber.BackColor = Color.DarkGray;
        Grabber.BackgroundColor = 0;
        Grabber.BufferCount = -1;
        Grabber.BurstCount = 3;
        Grabber.BurstInterval = 0;
        Grabber.BurstMode = false;
        Grabber.BurstType = TFrameCaptureDest.fc_TBitmap;
        Grabber.BusyCursor = TCursors.cr_HourGlass;
        Grabber.CameraControlSettings = true;
        Grabber.CaptureFileExt = string.Empty;
        Grabber.ColorKey = 1048592;
        Grabber.ColorKeyEnabled = false;
        Grabber.CompressionMode = TCompressionMode.cm_NoCompression;
        Grabber.CompressionType = TCompressionType.ct_Video;
        Grabber.Cropping_Enabled = false;
        Grabber.Cropping_Height = 120;
        Grabber.Cropping_Outbounds = true;
        Grabber.Cropping_Width = 160;
        Grabber.Cropping_X = 0;
        Grabber.Cropping_Y = 0;
        Grabber.Cropping_Zoom = 1.0;
        Grabber.Display_Active = true;
        Grabber.Display_AlphaBlendEnabled = false;
        Grabber.Display_AlphaBlendValue = 180;
        Grabber.Display_AspectRatio = TAspectRatio.ar_Stretch;
        Grabber.Display_AutoSize = false;
        Grabber.Display_Embedded = true;
        Grabber.Display_FullScreen = false;
        Grabber.Display_Height = 240;
        Grabber.Display_Left = 10;
        Grabber.Display_Monitor = 0;
        Grabber.Display_MouseMovesWindow = true;
        Grabber.Display_PanScanRatio = 50;
        Grabber.Display_StayOnTop = false;
        Grabber.Display_Top = 10;
        Grabber.Display_TransparentColorEnabled = false;
        Grabber.Display_TransparentColorValue = 255;
        Grabber.Display_VideoPortEnabled = true;
        Grabber.Display_Visible = true;
        Grabber.Display_Width = 320;
        Grabber.Dock = DockStyle.Fill;
        Grabber.DoubleBuffered = false;
        Grabber.DroppedFramesPollingInterval = -1;
        Grabber.DualDisplay_Active = false;
        Grabber.DualDisplay_AlphaBlendEnabled = false;
        Grabber.DualDisplay_AlphaBlendValue = 180;
        Grabber.DualDisplay_AspectRatio = TAspectRatio.ar_Stretch;
        Grabber.DualDisplay_AutoSize = false;
        Grabber.DualDisplay_Embedded = false;
        Grabber.DualDisplay_FullScreen = false;
        Grabber.DualDisplay_Height = 240;
        Grabber.DualDisplay_Left = 20;
        Grabber.DualDisplay_Monitor = 0;
        Grabber.DualDisplay_MouseMovesWindow = true;
        Grabber.DualDisplay_PanScanRatio = 50;
        Grabber.DualDisplay_StayOnTop = false;
        Grabber.DualDisplay_Top = 400;
        Grabber.DualDisplay_TransparentColorEnabled = false;
        Grabber.DualDisplay_TransparentColorValue = 255;
        Grabber.DualDisplay_VideoPortEnabled = false;
        Grabber.DualDisplay_Visible = true;
        Grabber.DualDisplay_Width = 320;
        Grabber.DVDateTimeEnabled = true;
        Grabber.DVDiscontinuityMinimumInterval = 3;
        Grabber.DVDTitle = 0;
        Grabber.DVEncoder_VideoFormat = TDVVideoFormat.dvf_DVSD;
        Grabber.DVEncoder_VideoResolution = TDVSize.dv_Full;
        Grabber.DVEncoder_VideoStandard = TDVVideoStandard.dvs_Default;
        Grabber.DVRecordingInNativeFormatSeparatesStreams = false;
        Grabber.DVReduceFrameRate = false;
        Grabber.DVRgb219 = false;
        Grabber.DVTimeCodeEnabled = true;
        Grabber.Enabled = false;
        Grabber.EventNotificationSynchrone = true;
        Grabber.ExtraDLLPath = string.Empty;
        Grabber.FixFlickerOrBlackCapture = false;
        Grabber.FrameCaptureHeight = -1;
        Grabber.FrameCaptureWidth = -1;
        Grabber.FrameCaptureWithoutOverlay = false;
        Grabber.FrameCaptureZoomSize = 100;
        Grabber.FrameGrabber = TFrameGrabber.fg_BothStreams;
        Grabber.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_Default;
        Grabber.FrameNumberStartsFromZero = false;
        Grabber.FrameRate = 0.0;
        Grabber.FrameRateDivider = 0;
        Grabber.HoldRecording = false;
        Grabber.ImageOverlay_AlphaBlend = false;
        Grabber.ImageOverlay_AlphaBlendValue = 180;
        Grabber.ImageOverlay_ChromaKey = false;
        Grabber.ImageOverlay_ChromaKeyLeewayPercent = 25;
        Grabber.ImageOverlay_ChromaKeyRGBColor = 0;
        Grabber.ImageOverlay_Height = -1;
        Grabber.ImageOverlay_LeftLocation = 10;
        Grabber.ImageOverlay_RotationAngle = 0.0;
        Grabber.ImageOverlay_StretchToVideoSize = false;
        Grabber.ImageOverlay_TargetDisplay = -1;
        Grabber.ImageOverlay_TopLocation = 10;
        Grabber.ImageOverlay_Transparent = false;
        Grabber.ImageOverlay_TransparentColorValue = 0;
        Grabber.ImageOverlay_UseTransparentColor = false;
        Grabber.ImageOverlay_VideoAlignment = TVideoAlignment.oa_LeftTop;
        Grabber.ImageOverlay_Width = -1;
        Grabber.ImageOverlayEnabled = false;
        Grabber.ImageOverlaySelector = 0;
        Grabber.IPCameraURL = string.Empty;
        Grabber.JPEGPerformance = TJPEGPerformance.jpBestQuality;
        Grabber.JPEGProgressiveDisplay = false;
        Grabber.JPEGQuality = 100;
        Grabber.LicenseString = StringResolver.LookupString(1204590423);
        Grabber.Location = new Point(0, 0);
        Grabber.LogoDisplayed = false;
        Grabber.LogoLayout = TLogoLayout.lg_Stretched;
        Grabber.Margin = new Padding(4);
        Grabber.MixAudioSamples_CurrentSourceLevel = 100;
        Grabber.MixAudioSamples_ExternalSourceLevel = 100;
        Grabber.Mixer_MosaicColumns = 1;
        Grabber.Mixer_MosaicLines = 1;
        Grabber.MotionDetector_CompareBlue = true;
        Grabber.MotionDetector_CompareGreen = true;
        Grabber.MotionDetector_CompareRed = true;
        Grabber.MotionDetector_Enabled = false;
        Grabber.MotionDetector_GreyScale = false;
        Grabber.MotionDetector_Grid = StringResolver.LookupString(1204590241);
        Grabber.MotionDetector_MaxDetectionsPerSecond = 0.0;
        Grabber.MotionDetector_ReduceCPULoad = 1;
        Grabber.MotionDetector_ReduceVideoNoise = false;
        Grabber.MotionDetector_Triggered = false;
        Grabber.MouseWheelEventEnabled = true;
        Grabber.MpegStreamType = TMpegStreamType.mpst_Default;
        Grabber.MultiplexedInputEmulation = true;
        Grabber.MultiplexedRole = TMultiplexedRole.mr_NotMultiplexed;
        Grabber.MultiplexedStabilizationDelay = 100;
        Grabber.MultiplexedSwitchDelay = 0;
        Grabber.Multiplexer = -1;
        Grabber.MuteAudioRendering = false;
        Grabber.Name = StringResolver.LookupString(1204590223);
        Grabber.NetworkStreaming = TNetworkStreaming.ns_Disabled;
        Grabber.NetworkStreamingType = TNetworkStreamingType.nst_AudioVideoStreaming;
        Grabber.NormalCursor = TCursors.cr_Default;
        Grabber.NotificationMethod = TNotificationMethod.nm_Thread;
        Grabber.NotificationPriority = TThreadPriority.tpNormal;
        Grabber.NotificationSleepTime = -1;
        Grabber.OnFrameBitmapEventSynchrone = false;
        Grabber.OpenURLAsync = true;
        Grabber.OverlayAfterTransform = false;
        Grabber.OwnerObject = null;
        Grabber.PlayerAudioRendering = true;
        Grabber.PlayerDuration = 1L;
        Grabber.PlayerDVSize = TDVSize.dv_Full;
        Grabber.PlayerFastSeekSpeedRatio = 4;
        Grabber.PlayerFileName = string.Empty;
        Grabber.PlayerForcedCodec = string.Empty;
        Grabber.PlayerFramePosition = 1L;
        Grabber.PlayerRefreshPausedDisplay = false;
        Grabber.PlayerRefreshPausedDisplayFrameRate = 0.0;
        Grabber.PlayerSpeedRatio = 1.0;
        Grabber.PlayerTimePosition = 0L;
        Grabber.PlayerTrackBarSynchrone = false;
        Grabber.PlaylistIndex = 0;
        Grabber.PreallocCapFileCopiedAfterRecording = true;
        Grabber.PreallocCapFileEnabled = false;
        Grabber.PreallocCapFileName = string.Empty;
        Grabber.PreallocCapFileSizeInMB = 100;
        Grabber.PreviewZoomSize = 100;
        Grabber.QuickDeviceInitialization = false;
        Grabber.RawAudioSampleCapture = false;
        Grabber.RawCaptureAsyncEvent = true;
        Grabber.RawSampleCaptureLocation = TRawSampleCaptureLocation.rl_SourceFormat;
        Grabber.RawVideoSampleCapture = false;
        Grabber.RecordingAudioBitRate = -1;
        Grabber.RecordingBacktimedFramesCount = 0;
        Grabber.RecordingCanPause = false;
        Grabber.RecordingFileName = string.Empty;
        Grabber.RecordingInNativeFormat = true;
        Grabber.RecordingMethod = TRecordingMethod.rm_AVI;
        Grabber.RecordingOnMotion_Enabled = false;
        Grabber.RecordingOnMotion_MotionThreshold = 0.0;
        Grabber.RecordingOnMotion_NoMotionPauseDelayMs = 5000;
        Grabber.RecordingPauseCreatesNewFile = false;
        Grabber.RecordingSize = TRecordingSize.rs_Default;
        Grabber.RecordingTimer = TRecordingTimer.rt_Disabled;
        Grabber.RecordingTimerInterval = 0;
        Grabber.RecordingVideoBitRate = -1;
        Grabber.Reencoding_IncludeAudioStream = true;
        Grabber.Reencoding_IncludeVideoStream = true;
        Grabber.Reencoding_Method = TRecordingMethod.rm_ASF;
        Grabber.Reencoding_NewVideoClip = string.Empty;
        Grabber.Reencoding_SourceVideoClip = string.Empty;
        Grabber.Reencoding_StartFrame = -1L;
        Grabber.Reencoding_StartTime = -1L;
        Grabber.Reencoding_StopFrame = -1L;
        Grabber.Reencoding_StopTime = -1L;
        Grabber.Reencoding_UseAudioCompressor = false;
        Grabber.Reencoding_UseFrameGrabber = true;
        Grabber.Reencoding_UseVideoCompressor = false;
        Grabber.Reencoding_WMVOutput = false;
        Grabber.ScreenRecordingLayeredWindows = false;
        Grabber.ScreenRecordingMonitor = 0;
        Grabber.ScreenRecordingNonVisibleWindows = false;
        Grabber.ScreenRecordingThroughClipboard = false;
        Grabber.ScreenRecordingWithCursor = true;
        Grabber.SendToDV_DeviceIndex = -1;
        Grabber.Size = new Size(477, 376);
        Grabber.SpeakerBalance = 0;
        Grabber.SpeakerControl = false;
        Grabber.SpeakerVolume = 65535;
        Grabber.StoragePath = string.Empty;
        Grabber.StoreDeviceSettingsInRegistry = true;
        Grabber.SyncCommands = true;
        Grabber.SynchronizationRole = TSynchronizationRole.sr_Master;
        Grabber.Synchronized = false;
        Grabber.SyncPreview = TSyncPreview.sp_Auto;
        Grabber.TabIndex = 149;
        Grabber.TextOverlay_Align = TTextOverlayAlign.tf_Left;
        Grabber.TextOverlay_AlphaBlend = false;
        Grabber.TextOverlay_AlphaBlendValue = 180;
        Grabber.TextOverlay_BkColor = 16777215;
        Grabber.TextOverlay_Enabled = false;
        Grabber.TextOverlay_FontColor = 16776960;
        Grabber.TextOverlay_FontSize = 12;
        Grabber.TextOverlay_GradientColor = 8388608;
        Grabber.TextOverlay_GradientMode = TTextOverlayGradientMode.gm_Disabled;
        Grabber.TextOverlay_HighResFont = true;
        Grabber.TextOverlay_Left = 0;
        Grabber.TextOverlay_Orientation = TTextOrientation.to_Horizontal;
        Grabber.TextOverlay_Right = -1;
        Grabber.TextOverlay_Scrolling = false;
        Grabber.TextOverlay_ScrollingSpeed = 1;
        Grabber.TextOverlay_Selector = 0;
        Grabber.TextOverlay_Shadow = true;
        Grabber.TextOverlay_ShadowColor = 0;
        Grabber.TextOverlay_ShadowDirection = TCardinalDirection.cd_Center;
        Grabber.TextOverlay_String = componentResourceManager.GetString(StringResolver.LookupString(1204590234));
        Grabber.TextOverlay_TargetDisplay = -1;
        Grabber.TextOverlay_Top = 0;
        Grabber.TextOverlay_Transparent = true;
        Grabber.TextOverlay_VideoAlignment = TVideoAlignment.oa_LeftTop;
        Grabber.ThirdPartyDeinterlacer = string.Empty;
        Grabber.TranslateMouseCoordinates = true;
        Grabber.TunerFrequency = -1;
        Grabber.TunerMode = TTunerMode.tm_TVTuner;
        Grabber.TVChannel = 0;
        Grabber.TVCountryCode = 0;
        Grabber.TVTunerInputType = TTunerInputType.TC_Cable;
        Grabber.TVUseFrequencyOverrides = false;
        Grabber.UseClock = true;
        Grabber.VCRHorizontalLocking = false;
        Grabber.Version = StringResolver.LookupString(1204590328);
        Grabber.VideoCompression_DataRate = -1;
        Grabber.VideoCompression_KeyFrameRate = 15;
        Grabber.VideoCompression_PFramesPerKeyFrame = 0;
        Grabber.VideoCompression_Quality = 1.0;
        Grabber.VideoCompression_WindowSize = -1;
        Grabber.VideoCompressor = 0;
        Grabber.VideoControlSettings = true;
        Grabber.VideoCursor = TCursors.cr_Default;
        Grabber.VideoDelay = 0L;
        Grabber.VideoDevice = -1;
        Grabber.VideoFormat = -1;
        Grabber.VideoFromImages_BitmapsSortedBy = TFileSort.fs_TimeModified;
        Grabber.VideoFromImages_RepeatIndefinitely = false;
        Grabber.VideoFromImages_SourceDirectory = StringResolver.LookupString(1204590131);
        Grabber.VideoFromImages_TemporaryFile = StringResolver.LookupString(1204590109);
        Grabber.VideoInput = -1;
        Grabber.VideoProcessing_Brightness = 0;
        Grabber.VideoProcessing_Contrast = 0;
        Grabber.VideoProcessing_Deinterlacing = TVideoDeinterlacing.di_Disabled;
        Grabber.VideoProcessing_FlipHorizontal = false;
        Grabber.VideoProcessing_FlipVertical = false;
        Grabber.VideoProcessing_GrayScale = false;
        Grabber.VideoProcessing_Hue = 0;
        Grabber.VideoProcessing_InvertColors = false;
        Grabber.VideoProcessing_Pixellization = 1;
        Grabber.VideoProcessing_Rotation = TVideoRotation.rt_0_deg;
        Grabber.VideoProcessing_RotationCustomAngle = 45.5;
        Grabber.VideoProcessing_Saturation = 0;
        Grabber.VideoQualitySettings = true;
        Grabber.VideoRenderer = TVideoRenderer.vr_AutoSelect;
        Grabber.VideoRendererExternal = TVideoRendererExternal.vre_None;
        Grabber.VideoRendererExternalIndex = -1;
        Grabber.VideoRendererPriority = TVideoRendererPriority.vrp_Auto;
        Grabber.VideoSize = -1;
        Grabber.VideoSource = TVideoSource.vs_VideoCaptureDevice;
        Grabber.VideoSource_FileOrURL = string.Empty;
        Grabber.VideoSource_FileOrURL_StartTime = -1L;
        Grabber.VideoSource_FileOrURL_StopTime = -1L;
        Grabber.VideoStreamNumber = -1;
        Grabber.VideoSubtype = -1;
        Grabber.VideoVisibleWhenStopped = false;
        Grabber.VirtualAudioStreamControl = -1;
        Grabber.VirtualVideoStreamControl = -1;
        Grabber.VuMeter = TVuMeter.vu_Disabled;
        Grabber.WebcamStillCaptureButton = TWebcamStillCaptureButton.wb_Disabled;
        Grabber.ZoomCoeff = 1000;
        Grabber.ZoomXCenter = 0;
        Grabber.ZoomYCenter = 0;
        Grabber.OnFrameBitmap += Grabber_OnFrameBitmap;
        Grabber.OnLog += Grabber_OnLog;
        Grabber.OnRecordingCompleted += Grabber_OnRecordingCompleted;
        Grabber.OnRecordingStarted += Grabber_OnRecordingStarted;
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(477, 376);
        Controls.Add(Grabber);
        FormBorderStyle = FormBorderStyle.None;
        Name = StringResolver.LookupString(1204640600);
        KeyUp += CaptureForm2_KeyUp;
        MouseUp += CaptureForm2_MouseUp;
        ResumeLayout(false);
    }
}
