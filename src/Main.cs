/*
 * Runs the photo booth program and drives its capture engine. AsyncInvoker wraps a delegate call
 * so another thread can run it, keep its result or its innermost exception, and signal a waiting
 * thread when it is done. ApplicationBootstrap.Main allows only one running copy, loads theme,
 * folders, devices, fonts, language, license state and settings in a fixed order, and then runs
 * the main form. RecordingController extends the WPF video grabber for one PreviewRecorder, which
 * it calls `source`. It copies its own settings and the source's size, crop, flip and rotation
 * flags into the grabber before a preview or a recording starts. It also sends each grabbed frame
 * through the blending, overlay, face detection and drawing code.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;

/// <summary>
/// Holds one pending delegate call. Run does the call and stores either its return value or the
/// exception it threw. When an AutoResetEvent is passed in, Run calls Set on it at the end, so a
/// thread blocked on that event can then read GetResult or GetError. Both values stay null until
/// Run has finished.
/// </summary>
internal sealed class AsyncInvoker {
    readonly Delegate _callback;
    readonly object[] _args;
    readonly System.Threading.AutoResetEvent _semaphore;
    System.Exception _ex;
    object _result;

    /// <summary>
    /// Builds an invoker with no event, so IsAsync returns false and Run signals no thread.
    /// </summary>
    internal AsyncInvoker(Delegate d, object[] args) : this(d, args, null) {
    }

    // This constructor is used when you want to wait for a callback function to complete
    internal AsyncInvoker(Delegate d, object[] args, AutoResetEvent semaphore) {
        // The delegate and its argument array are kept as given and passed to DynamicInvoke
        // unchanged, so the array must match the delegate's parameters.
        _callback = d;
        _args = args;
        this._semaphore = semaphore;
        _ex = null;
        _result = null;
    }

    /// <summary>
    /// Returns true only when an event was supplied. Run uses this to decide whether it must call
    /// Set.
    /// </summary>
    internal bool IsAsync() {
        return _semaphore != null;
    }
    /// <summary>
    /// Null when the call succeeded, or when Run has not run yet.
    /// </summary>
    internal System.Exception GetError() {
        return _ex;
    }
    /// <summary>
    /// Null when the delegate returns void, when it threw, or when Run has not run yet.
    /// </summary>
    internal object GetResult() {
        return _result;
    }
    /// <summary>
    /// No exception escapes Run. Any exception is stored instead, so the thread that runs it is not
    /// torn down by a failing callback.
    /// </summary>
    internal void Run() {
        try {
            // DynamicInvoke wraps any exception the target throws in a TargetInvocationException.
            // GetInnerException removes that wrapper.
            _result = _callback.DynamicInvoke(_args);
        } catch (System.Exception ex) {
            // Store the exception 
            _ex = GetInnerException(ex);
        }
        // Set is called after the result or error has been stored, so a waiter woken by the event
        // sees the final values.
        if (IsAsync())
            // Wake up the blocked thread 
            _semaphore.Set();
    }

    /// <summary>
    /// Follows InnerException while the current exception is a TargetInvocationException. For
    /// example, a TargetInvocationException around another TargetInvocationException around an
    /// IOException gives the IOException. If the chain ends in null, the loop stops and the
    /// original exception is returned.
    /// </summary>
    private System.Exception GetInnerException(System.Exception ex) {
        // Find the innermost exception 
        System.Exception innerEx = ex;
        while (innerEx is TargetInvocationException) {
            innerEx = innerEx.InnerException;
        }
        return innerEx ?? ex;
    }
}
/// <summary>
/// Holds the process entry point. It must run on an STA thread, as Windows Forms requires.
/// </summary>
internal static class ApplicationBootstrap {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args) {

        // The settings path is built by adding a second resolved string onto the base path, so
        // BasePath must be set first.
        BoothScreens.BasePath = StringResolver.LookupString(1204616468);
        BoothScreens.SettingsPath = BoothScreens.BasePath + StringResolver.LookupString(1204616549);
        // The running process is counted too, so a count above one means another copy with the
        // same product name is already running, and this one exits before it opens any window.
        if (Process.GetProcesses().Count(d => d.ProcessName == Application.ProductName) > 1) return;
        // EnableVisualStyles and SetCompatibleTextRenderingDefault must run before any window is
        // created, so they come before the control panel and the main form.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        BoothScreens.InitializeStoragePaths();
        ThemeManager.LoadMode();
        BoothScreens.InitializeFolders();
        BoothScreens.LoadDeviceLists();
        BoothScreens.LoadInstalledFonts();
        // The localized keyword needs the theme mode and language data loaded above. It is stored
        // in lower case.
        BoothScreens.LocalizedKeyword = ThemeManager.GetLocalizedString(20056).ToLower();
        BoothScreens.ApplyLanguage();
        // The remote license state is reset and verification is marked as not pending before
        // settings load, so later checks start from a known state.
        LicenseManager.ResetRemote();
        LicenseManager.verificationPending = false;
        BoothScreens.LoadSettings();
        // The current taskbar state is recorded before it may be switched to auto-hide below.
        KeyboardHook.CaptureTaskbarState();
        // Auto-hide is applied only when the loaded settings ask for it, so LoadSettings must run
        // first.
        if (BoothScreens.HideTaskbar) { KeyboardHook.SetTaskbarState(KeyboardHook.TaskbarState.AutoHide); }
        BoothScreens.ApplyStartupSettings();
        BoothScreens.IsIgnoredName(BoothScreens.StartupName);
        // Only the first argument is used, and only when it names a file that exists. Any other
        // arguments are ignored.
        if (args.Count() > 0) {
            if (System.IO.File.Exists(args[0])) {
                BoothScreens.LaunchedWithFile = true;
                BoothScreens.LaunchFile = args[0];
            }
        }
        // StartIfNotRunning is only called when IsRunning is true, because && stops early. If it
        // then returns true, startup ends here without opening a form.
        if (ProcessGuard.IsRunning && ProcessGuard.StartIfNotRunning()) { return; }
        if (!BoothScreens.SkipControlPanel) { ControlPanelForm.OpenForm(); }
        // Blocks on the main form's message loop until that form closes.
        Application.Run(new BoothForm());
    }
}

/// <summary>
/// Grabber for one PreviewRecorder. Its public fields hold recording and camera settings, and the
/// start methods copy them into the base grabber. Its event handlers pass grabber events back to
/// the source, the logger and the editor window.
/// </summary>
public sealed class RecordingController : VidGrabNoForm.VideoGrabberWPF {
    /// <summary>
    /// Holds the device context from the most recent frame bitmap event. It is updated only while
    /// EnableFrameBitmaps is true.
    /// </summary>
    public IntPtr LastBitmapDc;
    /// <summary>
    /// Selects the AVI compression branch in StartRecordingTo: 0 is native uncompressed, 1 is
    /// non-native uncompressed, and 2 compresses on the fly with the named compressors. It is read
    /// only when source.Rows is 0.
    /// </summary>
    public int RecordingFormat;
    public double FrameRate;
    public double ExtraFrameRate;
    public bool UseAudioInputLevel;
    public int AudioInputLevel;
    public int PanValue;
    public int TiltValue;
    public bool BrightnessEnabled;
    public bool ContrastEnabled;
    public bool HueEnabled;
    public bool SaturationEnabled;
    public bool ExposureEnabled;
    public bool WhiteBalanceEnabled;
    public bool GainEnabled;
    /// <summary>
    /// Static, so one flag turns frame bitmap rendering on or off for every controller.
    /// </summary>
    public static bool EnableFrameBitmaps;
    public bool OverlayEnabled;
    public int OverlayMode;
    public bool IsMuted;
    private readonly PreviewRecorder source;
    public string VideoCompressorName = BoothScreens.DefaultVideoCompressor;
    public string AudioCompressorName = StringResolver.LookupString(1204664955);
    public string AudioFormatFallbackName = string.Empty;
    /// <summary>
    /// Used instead of AudioInputLevel when recording with the fallback audio device and
    /// UseDefaultAudioLevel is true.
    /// </summary>
    public int DefaultAudioInputLevel = 26000;
    public bool UseDefaultAudioLevel = true;
    public string AudioFormatName = string.Empty;
    public string VideoSubtypeName = string.Empty;
    public int AsfProfileIndex = 1;
    public int AsfVideoBitRateKbps = 3000;
    /// <summary>
    /// The -1 values are passed unchanged to the camera and quality setters. Only pan, tilt and
    /// zoom are always sent; the other values are sent only when their Enabled flag is set.
    /// </summary>
    public int ZoomValue = -1;
    public int BrightnessValue = -1;
    public int ContrastValue = -1;
    public int HueValue = -1;
    public int SaturationValue = -1;
    public int ExposureValue = -1;
    public int WhiteBalanceValue = -1;
    public int GainValue = -1;
    public string AudioDeviceFallbackName = string.Empty;
    public string AudioDeviceName = string.Empty;
    /// <summary>
    /// Stores the source and sets the grabber's license string. It then subscribes the private
    /// handlers, which stay attached for the lifetime of the object.
    /// </summary>
    public RecordingController(PreviewRecorder recorder) {
        source = recorder;
        base.LicenseString = StringResolver.LookupString(1204642540);
        base.OnLog += new VidGrabNoForm.OnLogEventHandler(HandleLog);
        base.OnFrameBitmap += new VidGrabNoForm.OnFrameBitmapEventHandler(HandleFrameBitmap);
        base.OnRecordingStarted += new VidGrabNoForm.OnRecordingStartedEventHandler(HandleRecordingStarted);
        base.OnRecordingCompleted += new VidGrabNoForm.OnRecordingCompletedEventHandler(HandleRecordingCompleted);
        base.OnFrameRefresh += new VidGrabNoForm.VideoGrabberWPF.On_WPF_FrameRefreshHandler(HandleFrameRefresh);
        base.OnAudioPeak += new VidGrabNoForm.OnAudioPeakEventHandler(HandleAudioPeak);
    }
    /// <summary>
    /// Builds a multi-line text with one resolved label followed by its current value per line, for
    /// the settings this class holds. Values of -1 show as -1 and empty names show as nothing after
    /// the label.
    /// </summary>
    public string DescribeSettings() {
        var write = new System.Text.StringBuilder();
        write.AppendLine(StringResolver.LookupString(1204638585) + VideoCompressorName);
        write.AppendLine(StringResolver.LookupString(1204638539) + AudioCompressorName);
        write.AppendLine(StringResolver.LookupString(1204638557) + VideoSubtypeName);
        write.AppendLine(StringResolver.LookupString(1204638361) + AsfProfileIndex.ToString());
        write.AppendLine(StringResolver.LookupString(1204638449) + AsfVideoBitRateKbps.ToString());
        write.AppendLine(StringResolver.LookupString(1204664901) + ExposureEnabled.ToString());
        write.AppendLine(StringResolver.LookupString(1204664920) + GainEnabled.ToString());
        write.AppendLine(StringResolver.LookupString(1204664743) + BrightnessEnabled.ToString());
        write.AppendLine(StringResolver.LookupString(1204664764) + ContrastEnabled.ToString());
        write.AppendLine(StringResolver.LookupString(1204664719) + HueEnabled.ToString());
        write.AppendLine(StringResolver.LookupString(1204664733) + SaturationEnabled.ToString());
        write.AppendLine(StringResolver.LookupString(1204664818) + WhiteBalanceEnabled.ToString());
        write.AppendLine(StringResolver.LookupString(1204664777) + PanValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664788) + TiltValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664608) + ZoomValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664620) + ExposureValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664636) + GainValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664584) + BrightnessValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664602) + ContrastValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664682) + HueValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664693) + SaturationValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664647) + WhiteBalanceValue.ToString());
        write.AppendLine(StringResolver.LookupString(1204664667) + IsMuted.ToString());
        write.AppendLine(StringResolver.LookupString(1204664487) + AudioDeviceName);
        write.AppendLine(StringResolver.LookupString(1204664503) + AudioFormatName);
        write.AppendLine(StringResolver.LookupString(1204664464) + UseAudioInputLevel.ToString());
        write.AppendLine(StringResolver.LookupString(1204664555) + AudioInputLevel.ToString());
        write.AppendLine(StringResolver.LookupString(1204664515) + AudioDeviceFallbackName);
        write.AppendLine(StringResolver.LookupString(1204638340) + RecordingFormat.ToString());
        write.AppendLine(StringResolver.LookupString(1204638387) + FrameRate.ToString());
        write.AppendLine(StringResolver.LookupString(1204664530) + ExtraFrameRate.ToString());
        write.AppendLine(StringResolver.LookupString(1204664358) + AudioFormatFallbackName);
        write.AppendLine(StringResolver.LookupString(1204664382) + UseDefaultAudioLevel.ToString());
        write.AppendLine(StringResolver.LookupString(1204664344) + DefaultAudioInputLevel.ToString());
        return write.ToString();
    }
    /// <summary>
    /// Flags the source so that the preview is set up again. StartPreviewWithSettings clears this
    /// flag.
    /// </summary>
    private void HandleRecordingCompleted(object sender, VidGrabNoForm.TOnRecordingCompletedEventArgs e) {
        source.NeedsRefresh = true;
    }
    /// <summary>
    /// Points every image control of the source at the new frame. Frames without a bitmap are
    /// ignored, so the images keep showing the last good frame.
    /// </summary>
    private void HandleFrameRefresh(object sender, VidGrabNoForm.VideoGrabberWPF.TOn_WPF_FrameRefreshArgs e) {
        if (e.BitmapSource != null) {
            foreach (System.Windows.Controls.Image img in source.Images) {
                img.Source = e.BitmapSource;
            }
        }
    }
    /// <summary>
    /// Asks the shared command handler to update its animated items as soon as the recording file
    /// has started.
    /// </summary>
    private void HandleRecordingStarted(object sender, VidGrabNoForm.TOnFileNotificationEventArgs e) {
        BoothScreens.commandHandler.UpdateAnimatedItems();
    }
    /// <summary>
    /// A lost device and a reconnected device both make the source refresh its images. All log
    /// entries are then written out.
    /// </summary>
    private void HandleLog(object sender, VidGrabNoForm.TOnLogEventArgs e) {
        if (e.logType == VidGrabNoForm.TLogType.lgDeviceLost)
            source.RefreshImages();
        else if (e.logType == VidGrabNoForm.TLogType.lgDeviceReconnected)
            source.RefreshImages();
        // Severity is 0 unless the text matches one of two resolved strings, which map to 1 and 2.
        int severity = 0;
        if (e.severity == StringResolver.LookupString(1204606069)) { severity = 1; } else if (e.severity == StringResolver.LookupString(1204606019)) { severity = 2; }
        BoothScreens.WriteLog(0, severity, e.infoMsg);
    }
    /// <summary>
    /// Shows the mean of the left and right peak percentages on the timeline. For example, 40 and
    /// 61 give 50.5, and Math.Round rounds halves to even, so 50 is shown.
    /// </summary>
    private void HandleAudioPeak(object sender, VidGrabNoForm.TOnAudioPeakEventArgs e) {
        Editor.MainWindow.Timeline.SetPercent((int)Math.Round((e.left_Percent + e.right_Percent) / 2d));
    }
    /// <summary>
    /// Success means the file exists after the JPEG capture. When the primary target's Order is 4,
    /// the file is also passed to SaveAsFormat with the BMP format.
    /// </summary>
    public bool CaptureFrameToFile(string fileName) {
        base.CaptureFrameTo(VidGrabNoForm.TFrameCaptureDest.fc_JpegFile, fileName);
        if (System.IO.File.Exists(fileName)) {
            if (DisplayTarget.Primary.Order == 4)
                BoothScreens.SaveAsFormat(fileName, ImageFormat.Bmp);
            return true;
        }
        return false;
    }
    // Start recording to the given file
    public void StartRecordingTo(string file, bool audioPreview) {
        // Marks the source as pending and creates the stroke canvas on first use, sized to the
        // source's primary width and height.
        base.SetQuickDeviceInitialization(true);
        source.IsPending = true;
        if (StrokeRecorder.StrokeBitmap == null) {
            StrokeRecorder.InitializeCanvas(source.PrimaryWidth, source.PrimaryHeight);
        }
        // When an external recorder is in use, it gets the file and audio flag, and none of the
        // grabber settings below are applied.
        if (BoothScreens.UseExternalRecorder) {
            BoothScreens.ExternalRecorder.StartRecording(file, audioPreview);
        } else {
            // The video device, audio device, format, subtype and size are all looked up by name
            // in the grabber's lists.
            base.VideoDevice = base.FindIndexInListByName(base.VideoDevices, source.GetText(), false, true);
            // With audio preview, the main audio device and format names are used. Without it, the
            // fallback names are used.
            if (audioPreview) {
                base.AudioDevice = base.FindIndexInListByName(base.AudioDevices, AudioDeviceName, false, true);
                base.AudioFormat = (VidGrabNoForm.TAudioFormat)base.FindIndexInListByName(base.AudioFormats, AudioFormatName, false, true);
            } else {
                base.AudioDevice = base.FindIndexInListByName(base.AudioDevices, AudioDeviceFallbackName, false, true);
                base.AudioFormat = (VidGrabNoForm.TAudioFormat)base.FindIndexInListByName(base.AudioFormats, AudioFormatFallbackName, false, true);
            }
            base.AudioRecording = true;
            // This frame rate is replaced by 29.97 in the MP4 branch below.
            base.FrameRate = FrameRate;
            base.VideoRenderer = VidGrabNoForm.TVideoRenderer.vr_VMR9;
            base.VideoSubtype = base.FindIndexInListByName(base.VideoSubtypes, VideoSubtypeName, false, true);
            base.FrameGrabber = VidGrabNoForm.TFrameGrabber.fg_BothStreams;
            // Order 4 takes 32-bit RGB frames and every other Order takes 24-bit frames, the same
            // choice made in StartPreviewWithSettings.
            if (DisplayTarget.Primary.Order == 4)
                base.FrameGrabberRGBFormat = VidGrabNoForm.TFrameGrabberRGBFormat.fgf_RGB32;
            else
                base.FrameGrabberRGBFormat = VidGrabNoForm.TFrameGrabberRGBFormat.fgf_RGB24;
            base.VideoSize = base.FindIndexInListByName(base.VideoSizes, source.Caption, false, true);
            // Cropping is turned on by HasSizeOverride, but the crop rectangle is only updated
            // when HasAlternateOverride is true.
            base.Cropping_Enabled = source.HasSizeOverride;
            if (source.HasAlternateOverride())
            {
                // Centres the crop. For example, a maximum width of 1920 with a width of 1280
                // gives X = (1920 − 1280) / 2 = 320. Integer division drops an odd leftover pixel.
                base.Cropping_X = (source.MaxWidth - source.GetWidth(false, false)) / 2;
                base.Cropping_Y = (source.MaxHeight - source.GetHeight(false, false)) / 2;
                base.Cropping_Width = source.GetWidth(false, false);
                base.Cropping_Height = source.GetHeight(false, false);
            }
            // Rows picks the container: 0 is AVI, 1 is ASF, and any other value is MP4.
            if (source.Rows == 0) {
                base.RecordingMethod = VidGrabNoForm.TRecordingMethod.rm_AVI;
                // Values of RecordingFormat other than 0, 1 or 2 leave the compression settings as
                // they were.
                switch (RecordingFormat) {
                    case 0:
                        base.RecordingInNativeFormat = true;
                        base.CompressionMode = VidGrabNoForm.TCompressionMode.cm_NoCompression;
                        break;
                    case 1:
                        base.RecordingInNativeFormat = false;
                        base.CompressionMode = VidGrabNoForm.TCompressionMode.cm_NoCompression;
                        break;
                    case 2:
                        base.CompressionMode = VidGrabNoForm.TCompressionMode.cm_CompressOnTheFly;
                        base.CompressionType = VidGrabNoForm.TCompressionType.ct_AudioVideo;
                        base.VideoCompressor = base.FindIndexInListByName(base.VideoCompressors, VideoCompressorName, false, true);
                        base.AudioCompressor = base.FindIndexInListByName(base.AudioCompressors, AudioCompressorName, false, true);
                        break;
                }
            } else if (source.Rows == 1) {
                base.RecordingInNativeFormat = true;
                base.RecordingMethod = VidGrabNoForm.TRecordingMethod.rm_ASF;
                // The setting is in kilobits per second and the grabber takes bits per second, so
                // the default 3000 becomes 3,000,000.
                base.ASFVideoBitRate = AsfVideoBitRateKbps * 1000;
                // Profile index 0 selects ASF profile version 8, and any other index selects
                // version 9.
                if (AsfProfileIndex == 0) {
                    base.ASFProfileVersion = VidGrabNoForm.TASFProfileVersion.apv_ProfileVersion_8;
                } else {
                    base.ASFProfileVersion = VidGrabNoForm.TASFProfileVersion.apv_ProfileVersion_9;
                }
            } else {
                // MP4 always records at 29.97 fps and compresses only audio, using a compressor
                // chosen by a resolved name.
                base.RecordingMethod = VidGrabNoForm.TRecordingMethod.rm_MP4;
                base.FrameRate = 29.97;
                base.RecordingInNativeFormat = true;
                base.CompressionMode = VidGrabNoForm.TCompressionMode.cm_CompressOnTheFly;
                base.AudioRecording = true;
                base.CompressionType = VidGrabNoForm.TCompressionType.ct_Audio;
                base.AudioCompressor = base.AudioCompressorIndex(StringResolver.LookupString(1204638418));
            }
            // Camera and quality values are sent before the file name, storage path and flip
            // settings are set.
            ApplyCameraControls();
            base.RecordingFileName = file;
            // Output goes to the output folder when that option is on, otherwise to the storage
            // folder.
            if (BoothScreens.UseOutputFolder) {
                base.StoragePath = BoothScreens.GetOutputFolder();
            } else {
                base.StoragePath = BoothScreens.StorageFolder;
            }
            // Flipping at the device is turned off, and flipping is done in software instead, from
            // the source's IsLocked and IsMuted flags.
            base.SetVideoControlMode2(VidGrabNoForm.TVideoControl.vc_FlipHorizontal, false);
            base.SetVideoControlMode2(VidGrabNoForm.TVideoControl.vc_FlipVertical, false);
            base.VideoProcessing_FlipHorizontal = source.IsLocked;
            base.VideoProcessing_FlipVertical = source.IsMuted;
            // Grouping 0, 1 and 2 give 0, 90 and 270 degrees. Any other value keeps the rotation
            // already set on the grabber.
            if (source.Grouping == 0) {
                base.VideoProcessing_Rotation = VidGrabNoForm.TVideoRotation.rt_0_deg;
            } else if (source.Grouping == 1) {
                base.VideoProcessing_Rotation = VidGrabNoForm.TVideoRotation.rt_90_deg;
            } else if (source.Grouping == 2) {
                base.VideoProcessing_Rotation = VidGrabNoForm.TVideoRotation.rt_270_deg;
            }
            // IsHidden is cleared here, so the face detector is set up for the primary frame size
            // only once.
            if (source.IsHidden) {
                source.IsHidden = false;
                FaceDetector.InitializeFrame(DisplayTarget.Primary, source.PrimaryWidth, source.PrimaryHeight);
            }
            // Audio peak events are turned on only when the editor shows its audio meter. The
            // preview turns them off again.
            if (Editor.MainWindow.ShowAudioMeter) {
                base.SetAudioPeakEvent(true);
            }
            base.StartRecording();
            // The input level is set only after StartRecording. With audio preview it uses
            // AudioInputLevel when UseAudioInputLevel is set. Without it, it uses
            // DefaultAudioInputLevel when UseDefaultAudioLevel is set.
            if (audioPreview) {
                if (UseAudioInputLevel) {
                    base.AudioInputLevel = AudioInputLevel;
                }
            } else if (UseDefaultAudioLevel) {
                base.AudioInputLevel = DefaultAudioInputLevel;
            }
        }
    }
    /// <summary>
    /// Selects the grabber's video device from the source's device name. An empty name, or a name
    /// not in the list (index -1), clears the name and refreshes the source's images instead.
    /// </summary>
    public void ResolveVideoDevice() {
        if (source.GetText() == string.Empty) {
            source.RefreshImages();
            return;
        }
        int _Device = base.FindIndexInListByName(base.VideoDevices, source.GetText(), false, true);
        if (_Device == -1) {
            ((DisplayTarget)source).SetText(string.Empty);
            source.RefreshImages();
            return;
        }
        // IsDrawn is set only when a device was found.
        source.IsDrawn = true;
        base.VideoDevice = _Device;
    }
    /// <summary>
    /// Pan, tilt and zoom are always sent, and each other control is sent only when its Enabled
    /// flag is set. An exception from any call ends the block quietly, so the controls after it
    /// keep their old values.
    /// </summary>
    public void ApplyCameraControls() {
        try {
            base.SetCameraControl(VidGrabNoForm.TCameraControl.cc_Pan, false, false, PanValue);
            base.SetCameraControl(VidGrabNoForm.TCameraControl.cc_Tilt, false, false, TiltValue);
            base.SetCameraControl(VidGrabNoForm.TCameraControl.cc_Zoom, false, false, ZoomValue);
            if (ExposureEnabled)
                base.SetCameraControl(VidGrabNoForm.TCameraControl.cc_Exposure, false, false, ExposureValue);
            if (GainEnabled)
                base.SetVideoQuality(VidGrabNoForm.TVideoQuality.vq_Gain, false, false, GainValue);
            if (BrightnessEnabled)
                base.SetVideoQuality(VidGrabNoForm.TVideoQuality.vq_Brightness, false, false, BrightnessValue);
            if (ContrastEnabled)
                base.SetVideoQuality(VidGrabNoForm.TVideoQuality.vq_Contrast, false, false, ContrastValue);
            if (HueEnabled)
                base.SetVideoQuality(VidGrabNoForm.TVideoQuality.vq_Hue, false, false, HueValue);
            if (SaturationEnabled)
                base.SetVideoQuality(VidGrabNoForm.TVideoQuality.vq_Saturation, false, false, SaturationValue);
            if (WhiteBalanceEnabled)
                base.SetVideoQuality(VidGrabNoForm.TVideoQuality.vq_WhiteBalance, false, false, WhiteBalanceValue);
        } catch { }
    }

    // Setup Live Video Preview.
    public void StartPreviewWithSettings() {
        // Unlike a recording, the preview grabs only the preview stream and takes its video size
        // from the source's PendingText rather than its Caption.
        base.SetQuickDeviceInitialization(true);
        base.VideoDevice = base.FindIndexInListByName(base.VideoDevices, source.GetText(), false, true);
        base.FrameGrabber = VidGrabNoForm.TFrameGrabber.fg_PreviewStream;
        base.VideoRenderer = VidGrabNoForm.TVideoRenderer.vr_VMR9;
        if (DisplayTarget.Primary.Order == 4)
            base.FrameGrabberRGBFormat = VidGrabNoForm.TFrameGrabberRGBFormat.fgf_RGB32;
        else
            base.FrameGrabberRGBFormat = VidGrabNoForm.TFrameGrabberRGBFormat.fgf_RGB24;
        base.VideoSize = base.FindIndexInListByName(base.VideoSizes, source.PendingText, false, true);
        ApplyCameraControls();
        // A primary source stores its primary width and height and crops by its primary override.
        // Any other source uses the secondary size, maximum size and override.
        if (source.IsPrimary) {
            source.PrimaryWidth = source.GetAlternateWidth(false, true);
            source.PrimaryHeight = source.GetAlternateHeight(false, true);
            if (source.HasAlternateOverride())
            {
                base.Cropping_Enabled = true;
                // The crop is centred in the same way as in StartRecordingTo. When there is no
                // override, cropping is turned off instead of keeping a crop from before.
                base.Cropping_X = (source.MaxWidth - source.GetAlternateWidth(false, false)) / 2;
                base.Cropping_Y = (source.MaxHeight - source.GetAlternateHeight(false, false)) / 2;
                base.Cropping_Width = source.GetAlternateWidth(false, false);
                base.Cropping_Height = source.GetAlternateHeight(false, false);
            } else {
                base.Cropping_Enabled = false;
            }
        } else {
            source.SecondaryWidth = source.GetSecondaryAlternateWidth(false, true);
            source.SecondaryHeight = source.GetSecondaryAlternateHeight(false, true);
            if (source.HasSecondaryOverride())
            {
                base.Cropping_Enabled = true;
                base.Cropping_X = (source.SecondaryMaxWidth - source.GetSecondaryAlternateWidth(false, false)) / 2;
                base.Cropping_Y = (source.SecondaryMaxHeight - source.GetSecondaryAlternateHeight(false, false)) / 2;
                base.Cropping_Width = source.GetSecondaryAlternateWidth(false, false);
                base.Cropping_Height = source.GetSecondaryAlternateHeight(false, false);
            } else {
                base.Cropping_Enabled = false;
            }
        }
        base.SetVideoControlMode2(VidGrabNoForm.TVideoControl.vc_FlipHorizontal, false);
        base.SetVideoControlMode2(VidGrabNoForm.TVideoControl.vc_FlipVertical, false);
        base.VideoProcessing_FlipHorizontal = source.IsLocked;
        base.VideoProcessing_FlipVertical = source.IsMuted;
        if (source.Grouping == 0) {
            base.VideoProcessing_Rotation = VidGrabNoForm.TVideoRotation.rt_0_deg;
        } else if (source.Grouping == 1) {
            base.VideoProcessing_Rotation = VidGrabNoForm.TVideoRotation.rt_90_deg;
        } else if (source.Grouping == 2) {
            base.VideoProcessing_Rotation = VidGrabNoForm.TVideoRotation.rt_270_deg;
        }
        // The face detector is set up with the width and height stored for this source's role, and
        // only if it is already ready.
        if (FaceDetector.IsReady) {
            if (source.IsPrimary) {
                FaceDetector.InitializeFrame(DisplayTarget.Primary, source.PrimaryWidth, source.PrimaryHeight);
            } else {
                FaceDetector.InitializeFrame(DisplayTarget.Primary, source.SecondaryWidth, source.SecondaryHeight);
            }
        }
        // Peak events are off during preview, so the audio meter only moves while recording.
        base.SetAudioPeakEvent(false);
        base.StartPreview();
        // Clears the refresh flag that HandleRecordingCompleted sets.
        source.NeedsRefresh = false;
    }
    // Picture-in-picture layout of the additional cameras
    public void ApplyPictureInPictureLayout() {
        if (BoothScreens.PictureInPictureEnabled) {
            double tmp_Width, tmp_Height;
            switch (BoothScreens.PictureInPictureLayout) {
                default:
                    break;
                // One inset in a half-width, half-height box in the bottom-right corner. For a
                // 1280×720 frame the box is 640×360, and an inset of that size is placed at (640,
                // 360).
                case 0:
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[1].Slot,
                        (double)DisplayTarget.Primaries[1].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[1].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    break;
                // One inset in a half-width, full-height box, against the right edge and centred
                // vertically.
                case 1:
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[1].Slot,
                        (double)DisplayTarget.Primaries[1].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[1].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), (int)(source.Phase - tmp_Height) / 2,
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    break;
                // One inset in a full-width, half-height box, centred horizontally at the bottom.
                case 2:
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[1].Slot,
                        (double)DisplayTarget.Primaries[1].Phase,
                        (double)(source.Slot),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[1].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width) / 2, (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    break;
                // Two half-size insets down the right edge: camera 1 at the top and camera 2 at
                // the bottom.
                case 3:
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[1].Slot,
                        (double)DisplayTarget.Primaries[1].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[1].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), 0,
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[2].Slot,
                        (double)DisplayTarget.Primaries[2].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[2].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    break;
                // Two half-size insets along the bottom: camera 1 on the left and camera 2 on the
                // right.
                case 4:
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[1].Slot,
                        (double)DisplayTarget.Primaries[1].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[1].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        0, (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[2].Slot,
                        (double)DisplayTarget.Primaries[2].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[2].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    break;
                // Three insets in a right-hand column, each fitted to half the width and a third
                // of the height: top, middle and bottom.
                case 5:
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[1].Slot,
                        (double)DisplayTarget.Primaries[1].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase / 3),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[1].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), 0,
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[2].Slot,
                        (double)DisplayTarget.Primaries[2].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase / 3),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[2].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), (int)(source.Phase - tmp_Height) / 2,
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[3].Slot,
                        (double)DisplayTarget.Primaries[3].Phase,
                        (double)(source.Slot / 2),
                        (double)(source.Phase / 3),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[3].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    break;
                // Three insets along the bottom, each fitted to a third of the width and half the
                // height: left, centre and right.
                case 6:
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[1].Slot,
                        (double)DisplayTarget.Primaries[1].Phase,
                        (double)(source.Slot / 3),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[1].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        0, (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[2].Slot,
                        (double)DisplayTarget.Primaries[2].Phase,
                        (double)(source.Slot / 3),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[2].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width) / 2, (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    BoothScreens.FitSize(
                        (double)DisplayTarget.Primaries[3].Slot,
                        (double)DisplayTarget.Primaries[3].Phase,
                        (double)(source.Slot / 3),
                        (double)(source.Phase / 2),
                        out tmp_Width,
                        out tmp_Height
                    );
                    base.Mixer_SetupPIPFromSource(
                        DisplayTarget.Primaries[3].grabber.UniqueID,
                        0, 0, 0, 0,
                        true,
                        (int)(source.Slot - tmp_Width), (int)(source.Phase - tmp_Height),
                        (int)tmp_Width, (int)tmp_Height, true
                    );
                    break;
            }
        }
    }
    // Stop Video Grabbing
    public void StopIfRunning() {
        // Stops only when the grabber is not already down. It then pumps messages while waiting,
        // so the UI thread keeps working as the stop completes.
        if (base.CurrentState != VidGrabNoForm.TCurrentState.cs_Down) {
            base.Stop();
            BoothScreens.WaitWithMessagePump();
        }
    }
    //bitmap delegate
    public void RenderFrame(IntPtr bitmap, IntPtr hdc, int bitmapWidth, int bitmapHeight) {
        // Only the frames of the source that is both the primary and the current target are
        // processed. All other frames pass through unchanged.
        if (source != DisplayTarget.Primary) { return; }
        if (source != DisplayTarget.Current) return;
        // Saves the frame size in Slot and Phase, which ApplyPictureInPictureLayout uses to size
        // and place the insets.
        source.Slot = bitmapWidth;
        source.Phase = bitmapHeight;
        if (source.IsLoaded) CaptureEngine.RenderBlend(bitmap, bitmapWidth, bitmapHeight, false, DisplayTarget.Primary.Order);
        // Everything below draws straight onto the frame's device context. The Graphics object is
        // disposed when drawing ends.
        using (Graphics grp = Graphics.FromHdcInternal(hdc)) {
            // For queued sources, either the quad mask is applied, or the overlay image is
            // stretched over the whole frame.
            if (source.IsQueued) {
                if (source.ShouldShowOverlay()) { QuadMaskRenderer.ApplyMask(bitmap, bitmapWidth, bitmapHeight, grp); }
                else { grp.DrawImage(BoothScreens.OverlayImage, new Rectangle(0, 0, bitmapWidth, bitmapHeight)); }
            }
            // Face detection runs on the raw bitmap, and then a ready detector also draws its
            // results on the context.
            if (source.IsReady) FaceDetector.DetectFacesFromPointer(bitmap);
            if (FaceDetector.IsReady) FaceDetector.DetectAndDrawFromPointer(hdc, bitmap);
            // Strokes and editor regions are drawn last, so they appear above the overlay and the
            // face marks.
            StrokeRecorder.Render(grp, bitmapWidth, bitmapHeight);
            Editor.MainWindow.DrawRegions(grp, bitmapWidth, bitmapHeight);
        }
    }

    /// <summary>
    /// Reads the frame bitmap info structure from the event's pointer, keeps its device context and
    /// renders the frame. It does this only while the static EnableFrameBitmaps flag is on.
    /// </summary>
    private void HandleFrameBitmap(object sender, VidGrabNoForm.TOnFrameBitmapEventArgs e) {

        if (EnableFrameBitmaps == true) {
            VidGrabNoForm.TFrameBitmapInfo fbi = (VidGrabNoForm.TFrameBitmapInfo)Marshal.PtrToStructure(e.bitmapInfo, typeof(VidGrabNoForm.TFrameBitmapInfo));
            this.LastBitmapDc = fbi.bitmapDC;
            RenderFrame(fbi.bitmapDataPtr, fbi.bitmapDC, fbi.bitmapWidth, fbi.bitmapHeight);
        }

    }
}
