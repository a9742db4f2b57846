/*
 * Runs a Windows Forms screen for tuning and testing an overlay blend against live video from one
 * of four sources. Sources one and two are cameras driven by the VideoGrabber control, while
 * sources three and four come through ControlPanelForm and are shown in overlayPreview. Choosing a
 * source copies that source's stored settings from the BoothScreens arrays (index 0 to 3) into the
 * controls, prepares the overlay, checks the template and schedules a preview restart through
 * restartTimer. Frame callbacks run CaptureEngine.RenderBlend while blending is on and collect
 * timing that statsTimer shows. The shared suspendFrames flag pauses blending while settings or
 * the preview change, and settleTimer or a restart clears it again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Editor;
using VidGrab;

public sealed class CaptureForm : Form
{
    /// <summary>
    /// True while source one or two is selected; SetCameraMode sets it, and it decides whether
    /// shots and restarts use the VideoGrabber or the ControlPanelForm path.
    /// </summary>
    private bool useCamera = true;

    /// <summary>
    /// Header of the latest frame, copied out of unmanaged memory in the frame callback; its data
    /// pointer and size are handed to RenderBlend.
    /// </summary>
    private TFrameBitmapInfo frameInfo;

    private Size grabberSize;

    /// <summary>
    /// Set only by UpdateBlending; the frame callback blends frames only while this is true.
    /// </summary>
    private bool blendingEnabled;

    /// <summary>
    /// Action for RestartTimer_Tick to run once frames are idle: 1 closes the form, 2 starts the
    /// preview in stream mode and 3 starts it in the other mode.
    /// </summary>
    private int pendingAction;

    /// <summary>
    /// While true, the frame callback skips blending and clears BoothScreens.FrameBusy. Every
    /// setting change, shot and restart sets it. SettleTimer_Tick, StartCameraPreview,
    /// UpdateBlending and a timed-out capture clear it.
    /// </summary>
    private bool suspendFrames;

    /// <summary>
    /// Counts captureTimer ticks that found no capture file; the wait gives up when it reaches
    /// CaptureSettings.RetryCount * 10.
    /// </summary>
    private int retryTicks;

    /// <summary>
    /// Destination file of the current shot, chosen from the background lists by the selected
    /// source.
    /// </summary>
    private string capturePath;

    /// <summary>
    /// Frames blended since the last ResetStats; StatsTimer_Tick divides totalBlendMs by this
    /// count.
    /// </summary>
    private int frameCount;

    private double totalBlendMs;

    private IContainer components;

    private Button quitButton;

    private CheckBox enableCheckBox;

    private Button overlayButton;

    private Button shotButton;

    private Label automationLabel;

    private Label outputLabel;

    private PictureBox outputImage;

    private Label outputErrorLabel;

    private Label fileNameLabel;

    /// <summary>
    /// Ticks every 10 ms and runs pendingAction only once no frame is being processed.
    /// </summary>
    private Timer restartTimer;

    private PictureBox topImage;

    private Label croppingLabel;

    private Label compressionLabel;

    private NumericUpDown qualityUpDown;

    private NumericUpDown dimUpDown;

    private NumericUpDown mergeUpDown;

    private NumericUpDown borderUpDown;

    private RadioButton cameraOneRadio;

    private RadioButton cameraTwoRadio;

    private Label liveCamLabel;

    public VideoGrabber videoGrabber;

    private Button saveButton;

    /// <summary>
    /// One-shot 10 ms timer started after each setting change; its tick resets the stats and
    /// resumes frame processing.
    /// </summary>
    private Timer settleTimer;

    private NumericUpDown divUpDown;

    private Label divLabel;

    private NumericUpDown mulUpDown;

    private Label mulLabel;

    private NumericUpDown subUpDown;

    private Label subLabel;

    private CheckBox fastPathCheckBox;

    private Label detectionLabel;

    /// <summary>
    /// Ticks once a second to show the average blend time.
    /// </summary>
    private Timer statsTimer;

    private Panel settingsPanel;

    private RadioButton cameraThreeRadio;

    private RadioButton cameraFourRadio;

    private PictureBox overlayPreview;

    /// <summary>
    /// Polls, at the default WinForms interval, for the capture file the ControlPanelForm path
    /// produces.
    /// </summary>
    private Timer captureTimer;

    /// <summary>
    /// Polls every 10 ms until DisplayTarget.Extra reports a width, then enables sources three and
    /// four.
    /// </summary>
    private Timer readyTimer;

    /// <summary>
    /// InitializeComponent must run first so videoGrabber exists before the frame handler is
    /// attached. If the stored overlay file is missing, the first PNG found in the samples folder
    /// replaces it. Checking cameraOneRadio raises its CheckedChanged handler, which loads source
    /// one's settings and schedules a stream-mode preview restart.
    /// </summary>
    public CaptureForm()
    {
        InitializeComponent();
        ThemeManager.ApplyDarkTheme(this);
        DisplayTarget.SelectDefaultDisplay();
        videoGrabber.OnFrameBitmap += VideoGrabber_OnFrameBitmap;
        if (!File.Exists(BoothScreens.OverlayImagePath))
        {
            BoothScreens.OverlayImagePath = BoothScreens.GetFilePaths(BoothScreens.SamplesFolder, "*.png", SearchOption.TopDirectoryOnly, 0)[0];
        }
        topImage.Image = BoothScreens.LoadBitmap(BoothScreens.OverlayImagePath);
        cameraOneRadio.Checked = true;
        CaptureForm_Resize(null, null);
    }

    private void QuitButton_Click(object sender, EventArgs e)
    {
        ScheduleRestart(1);
    }

    /// <summary>
    /// The grabber fills the client area to the right of and below its top-left corner, leaving a
    /// 10 px margin. For example, a 971x624 client with the grabber at (421,118) gives 540x496.
    /// overlayPreview is placed over the same rectangle so sources three and four appear in the
    /// same spot.
    /// </summary>
    private void CaptureForm_Resize(object sender, EventArgs e)
    {
        grabberSize = new Size(ClientSize.Width - videoGrabber.Left - 10, ClientSize.Height - videoGrabber.Top - 10);
        videoGrabber.Size = grabberSize;
        overlayPreview.Location = videoGrabber.Location;
        overlayPreview.Size = videoGrabber.Size;
    }

    /// <summary>
    /// Shows the new capture, rotates the file 180 degrees in place and, when format is 3, saves it
    /// again as BMP. It then repeats the selected source's template match against the new file. On
    /// failure the error label appears and the tuning controls are disabled. The shot path passes
    /// DisplayTarget.Primary.Order, and CaptureTimer_Tick passes 3.
    /// </summary>
    private void ShowCaptureResult(int format)
    {
        // The picture box is loaded before SaveRotated180 rewrites the same file.
        outputImage.Image = BoothScreens.LoadBitmap(capturePath);
        BoothScreens.SaveRotated180(capturePath, capturePath);
        if (format == 3)
        {
            BoothScreens.SaveAsFormat(capturePath, ImageFormat.Bmp);
        }
        if (cameraOneRadio.Checked)
        {
            outputErrorLabel.Visible = !CaptureEngine.TryMatchTemplate(DisplayTarget.Primary, true, DisplayTarget.Primary.GetWidth(false, true), DisplayTarget.Primary.GetHeight(false, true), 0, 0);
        }
        else if (cameraTwoRadio.Checked)
        {
            outputErrorLabel.Visible = !CaptureEngine.TryMatchTemplate(DisplayTarget.Primary, false, DisplayTarget.Primary.GetSecondaryWidth(false, true), DisplayTarget.Primary.GetSecondaryHeight(false, true), 0, 0);
        }
        else if (cameraThreeRadio.Checked)
        {
            outputErrorLabel.Visible = !CaptureEngine.TryMatchTemplate(DisplayTarget.Extra, true, DisplayTarget.Extra.GetWidth(false, true), DisplayTarget.Extra.GetHeight(false, true), DisplayTarget.Extra.PrimaryWidth, DisplayTarget.Extra.PrimaryHeight);
        }
        else if (cameraFourRadio.Checked)
        {
            outputErrorLabel.Visible = !CaptureEngine.TryMatchTemplate(DisplayTarget.Extra, false, DisplayTarget.Extra.GetSecondaryWidth(false, true), DisplayTarget.Extra.GetSecondaryHeight(false, true), DisplayTarget.Extra.SecondaryWidth, DisplayTarget.Extra.SecondaryHeight);
        }
        // Controls are enabled again only when the match succeeded.
        SetControlsEnabled(!outputErrorLabel.Visible);
    }

    private void ShotButton_Click(object sender, EventArgs e)
    {
        // A camera shot needs the grabber in preview state, and a ControlPanelForm shot needs a
        // live ControlPanelForm instance; otherwise a message is shown and nothing changes.
        if ((useCamera && videoGrabber.CurrentState != TCurrentState.cs_Preview) || (!useCamera && !ControlPanelForm.HasInstance()))
        {
            Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(1132), false, false, false);
            return;
        }
        // Frames stay paused and controls stay disabled until ShowCaptureResult or the capture
        // timeout resets them.
        suspendFrames = true;
        SetControlsEnabled(false);
        new SettingsDialog().ShowDialog();
        // Sources one and three use slot 0 and slot 4 of PrimaryBackgrounds. Sources two and four
        // (the final else) use the same slots of SecondaryBackgrounds.
        if (cameraOneRadio.Checked)
        {
            capturePath = BoothScreens.PrimaryBackgrounds[0];
        }
        else if (cameraTwoRadio.Checked)
        {
            capturePath = BoothScreens.SecondaryBackgrounds[0];
        }
        else if (cameraThreeRadio.Checked)
        {
            capturePath = BoothScreens.PrimaryBackgrounds[4];
        }
        else
        {
            capturePath = BoothScreens.SecondaryBackgrounds[4];
        }
        if (useCamera)
        {
            // In camera mode the frame is written straight to capturePath as BMP and checked at
            // once.
            videoGrabber.CaptureFrameTo(TFrameCaptureDest.fc_BmpFile, capturePath);
            ShowCaptureResult(DisplayTarget.Primary.Order);
        }
        else if (CaptureSettings.EnsureDirectory())
        {
            // Old capture files are deleted first so that CaptureTimer_Tick finds only the file
            // produced by this shot.
            CaptureSettings.DeleteCaptures();
            retryTicks = 0;
            ControlPanelForm.TryThirdAction();
            captureTimer.Start();
        }
    }

    /// <summary>
    /// Sets up and starts the camera preview. streamMode is true for pending action 2 (source one)
    /// and false for action 3 (source two), and it picks which size name and which cropping values
    /// are used. The device and video size are chosen by matching names from DisplayTarget.Primary.
    /// </summary>
    private void StartCameraPreview(bool streamMode)
    {
        videoGrabber.SetQuickDeviceInitialization(true);
        videoGrabber.VideoDevice = videoGrabber.FindIndexInListByName(videoGrabber.VideoDevices, DisplayTarget.Primary.GetText(), false, true);
        videoGrabber.SetDisplayAspectRatio(0, TAspectRatio.ar_Box);
        videoGrabber.VideoRenderer = TVideoRenderer.vr_EVR;
        // An Order of 4 selects 32-bit frames and any other value selects 24-bit; the same Order
        // value goes to RenderBlend in the frame callback.
        if (DisplayTarget.Primary.Order == 4)
        {
            videoGrabber.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_RGB32;
        }
        else
        {
            videoGrabber.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_RGB24;
        }
        if (streamMode)
        {
            videoGrabber.VideoSize = videoGrabber.FindIndexInListByName(videoGrabber.VideoSizes, DisplayTarget.Primary.Caption, false, true);
            videoGrabber.Cropping_Enabled = DisplayTarget.Primary.CanShowPrimary();
            if (DisplayTarget.Primary.HasSizeOverride)
            {
                // Cropping is centred: each offset is half of the difference between the full and
                // alternate sizes, using integer division. For example, a 1920 maximum width with
                // a 1440 alternate width gives Cropping_X = 240 and Cropping_Width = 1440.
                videoGrabber.Cropping_X = (DisplayTarget.Primary.MaxWidth - DisplayTarget.Primary.GetAlternateWidth(false, false)) / 2;
                videoGrabber.Cropping_Y = (DisplayTarget.Primary.MaxHeight - DisplayTarget.Primary.GetAlternateHeight(false, false)) / 2;
                videoGrabber.Cropping_Width = DisplayTarget.Primary.GetAlternateWidth(false, false);
                videoGrabber.Cropping_Height = DisplayTarget.Primary.GetAlternateHeight(false, false);
            }
        }
        else
        {
            videoGrabber.VideoSize = videoGrabber.FindIndexInListByName(videoGrabber.VideoSizes, DisplayTarget.Primary.Detail, false, true);
            // Cropping is centred here the same way, but with the secondary sizes. It is turned
            // off when there is neither a fixed secondary size nor an override.
            if (MainWindow.UseSecondaryFixedSize || DisplayTarget.Primary.HasSecondarySizeOverride)
            {
                videoGrabber.Cropping_Enabled = true;
                videoGrabber.Cropping_X = (DisplayTarget.Primary.SecondaryMaxWidth - DisplayTarget.Primary.GetSecondaryAlternateWidth(false, false)) / 2;
                videoGrabber.Cropping_Y = (DisplayTarget.Primary.SecondaryMaxHeight - DisplayTarget.Primary.GetSecondaryAlternateHeight(false, false)) / 2;
                videoGrabber.Cropping_Width = DisplayTarget.Primary.GetSecondaryAlternateWidth(false, false);
                videoGrabber.Cropping_Height = DisplayTarget.Primary.GetSecondaryAlternateHeight(false, false);
            }
            else
            {
                videoGrabber.Cropping_Enabled = false;
            }
        }
        BoothScreens.ApplyCameraSettings(videoGrabber);
        videoGrabber.FrameGrabber = TFrameGrabber.fg_PreviewStream;
        videoGrabber.VideoProcessing_FlipHorizontal = DisplayTarget.Primary.IsLocked;
        videoGrabber.VideoProcessing_FlipVertical = DisplayTarget.Primary.IsMuted;
        // Grouping 0, 1 and 2 select 0, 90 and 270 degrees; any other value leaves the rotation as
        // it was before.
        if (DisplayTarget.Primary.Grouping == 0)
        {
            videoGrabber.VideoProcessing_Rotation = TVideoRotation.rt_0_deg;
        }
        else if (DisplayTarget.Primary.Grouping == 1)
        {
            videoGrabber.VideoProcessing_Rotation = TVideoRotation.rt_90_deg;
        }
        else if (DisplayTarget.Primary.Grouping == 2)
        {
            videoGrabber.VideoProcessing_Rotation = TVideoRotation.rt_270_deg;
        }
        videoGrabber.StartPreview();
        // Cleared only after StartPreview, so frames are blended only once the new preview is set
        // up.
        suspendFrames = false;
    }

    /// <summary>
    /// Runs for each preview frame. BoothScreens.FrameBusy is a shared flag that drops frames
    /// arriving while one is still being processed. RestartTimer_Tick waits for it to be false
    /// before stopping the grabber. When frames are suspended the flag is cleared, so a pending
    /// restart can go ahead.
    /// </summary>
    private void VideoGrabber_OnFrameBitmap(object sender, TOnFrameBitmapEventArgs e)
    {
        if (suspendFrames)
        {
            BoothScreens.FrameBusy = false;
            return;
        }
        if (BoothScreens.FrameBusy)
        {
            return;
        }
        BoothScreens.FrameBusy = true;
        // Copies the frame header from the unmanaged pointer the grabber supplies into a managed
        // struct.
        frameInfo = (TFrameBitmapInfo)Marshal.PtrToStructure(e.bitmapInfo, typeof(TFrameBitmapInfo));
        if (blendingEnabled)
        {
            // Only the RenderBlend call is timed, so the average shown excludes copying the
            // header.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            CaptureEngine.RenderBlend(frameInfo.bitmapDataPtr, frameInfo.bitmapWidth, frameInfo.bitmapHeight, false, DisplayTarget.Primary.Order);
            stopwatch.Stop();
            frameCount++;
            totalBlendMs += stopwatch.Elapsed.TotalMilliseconds;
        }
        BoothScreens.FrameBusy = false;
    }

    /// <summary>
    /// Detaches the ControlPanelForm preview, stops the grabber, removes the frame handler and
    /// disposes the grabber, in that order, so no further frames arrive. Then it stops the timers
    /// and writes the report.
    /// </summary>
    private void CaptureForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        DetachPreview();
        videoGrabber.Stop();
        videoGrabber.OnFrameBitmap -= VideoGrabber_OnFrameBitmap;
        videoGrabber.Dispose();
        statsTimer.Stop();
        readyTimer.Stop();
        BoothScreens.WriteReport();
    }

    private void CaptureForm_Load(object sender, EventArgs e)
    {
        // readyTimer runs only when a ControlPanelForm instance is present; without one, sources
        // three and four stay disabled as the designer set them.
        if (AttachPreview())
        {
            readyTimer.Start();
        }
        grabberSize = new Size(videoGrabber.Width, videoGrabber.Height);
    }

    /// <summary>
    /// When the picker is accepted, the first selected file becomes the overlay and its thumbnail
    /// is reloaded. The selected source's CheckedChanged handler then runs again to prepare the
    /// overlay with the new image; that also reloads the source's settings and schedules a preview
    /// restart.
    /// </summary>
    private void OverlayButton_Click(object sender, EventArgs e)
    {
        ImagePickerWindow imagePicker = new ImagePickerWindow(BoothScreens.OverlayFolder, true, BoothScreens.SettingsFolder, true, true, false, true, false, false, false, true, false, false, 0);
        if (imagePicker.IsAccepted)
        {
            BoothScreens.OverlayImagePath = imagePicker.SelectedPaths[0];
            topImage.Image = BoothScreens.LoadBitmap(BoothScreens.OverlayImagePath);
            if (cameraOneRadio.Checked)
            {
                CameraOneRadio_CheckedChanged(null, null);
            }
            else if (cameraTwoRadio.Checked)
            {
                CameraTwoRadio_CheckedChanged(null, null);
            }
            else if (cameraThreeRadio.Checked)
            {
                CameraThreeRadio_CheckedChanged(null, null);
            }
            else if (cameraFourRadio.Checked)
            {
                CameraFourRadio_CheckedChanged(null, null);
            }
        }
    }

    private void ResetStats()
    {
        totalBlendMs = 0.0;
        frameCount = 0;
    }

    /// <summary>
    /// Applies the enable checkbox. Blending starts only when CaptureEngine has both an overlay and
    /// a source bitmap. If either is missing, the controls are disabled and blendingEnabled keeps
    /// its previous value. Sources three and four also set DisplayTarget.Extra.IsLoaded. Unchecking
    /// clears both flags.
    /// </summary>
    private void UpdateBlending()
    {
        if (enableCheckBox.Checked)
        {
            if (CaptureEngine.OverlayBitmap != null && CaptureEngine.SourceBitmap != null)
            {
                suspendFrames = false;
                if (cameraThreeRadio.Checked || cameraFourRadio.Checked)
                {
                    DisplayTarget.Extra.IsLoaded = true;
                }
                blendingEnabled = true;
            }
            else
            {
                SetControlsEnabled(false);
            }
        }
        else
        {
            DisplayTarget.Extra.IsLoaded = (blendingEnabled = false);
        }
        if (blendingEnabled)
        {
            // The stats timer runs only while Extra is not loaded, because only the camera frame
            // callback adds to frameCount.
            statsTimer.Enabled = !DisplayTarget.Extra.IsLoaded;
            ResetStats();
        }
        else
        {
            detectionLabel.Text = string.Empty;
            statsTimer.Enabled = false;
        }
    }

    private void EnableCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateBlending();
    }

    /// <summary>
    /// Only records the request. The grabber is stopped and restarted later by RestartTimer_Tick,
    /// once no frame is in progress.
    /// </summary>
    private void ScheduleRestart(int action)
    {
        suspendFrames = true;
        pendingAction = action;
        restartTimer.Start();
    }

    /// <summary>
    /// Returns false, and does nothing, when no ControlPanelForm instance exists.
    /// </summary>
    private bool AttachPreview()
    {
        if (ControlPanelForm.HasInstance())
        {
            ControlPanelForm.RunFirstAction();
            DisplayTarget.Extra.AddPictureBox(overlayPreview);
            return true;
        }
        return false;
    }

    private void DetachPreview()
    {
        if (ControlPanelForm.HasInstance())
        {
            ControlPanelForm.RunSecondAction();
            DisplayTarget.Extra.RemovePictureBox(overlayPreview);
        }
    }

    /// <summary>
    /// Returns early while a frame is in progress and tries again 10 ms later. The grabber is
    /// stopped for every action, including the ControlPanelForm sources, which instead attach the
    /// overlayPreview again.
    /// </summary>
    private void RestartTimer_Tick(object sender, EventArgs e)
    {
        if (BoothScreens.FrameBusy)
        {
            return;
        }
        restartTimer.Stop();
        videoGrabber.Stop();
        switch (pendingAction)
        {
            case 1:
                Close();
                break;
            case 2:
                if (useCamera)
                {
                    StartCameraPreview(true);
                }
                else
                {
                    AttachPreview();
                }
                break;
            case 3:
                if (useCamera)
                {
                    StartCameraPreview(false);
                }
                else
                {
                    AttachPreview();
                }
                break;
        }
    }

    /// <summary>
    /// Same pattern as the other tuning handlers: pause frames, store the value at the selected
    /// source's index (0 to 3), reload the engine settings for that index, then let settleTimer
    /// resume frames. The designer limits this value to 1 to 150.
    /// </summary>
    private void QualityUpDown_ValueChanged(object sender, EventArgs e)
    {
        suspendFrames = true;
        int value = (int)qualityUpDown.Value;
        int index;
        if (cameraOneRadio.Checked)
        {
            index = 0;
        }
        else if (cameraTwoRadio.Checked)
        {
            index = 1;
        }
        else if (cameraThreeRadio.Checked)
        {
            index = 2;
        }
        else
        {
            index = 3;
        }
        BoothScreens.KeyTolerances[index] = value;
        CaptureEngine.LoadSettings(index);
        settleTimer.Start();
    }

    /// <summary>
    /// Sources one and two dim their slot 0 background with DisplayTarget.Primary.Order. Sources
    /// three and four dim slot 4 with a fixed value of 3.
    /// </summary>
    private void DimUpDown_ValueChanged(object sender, EventArgs e)
    {
        suspendFrames = true;
        CaptureEngine.DimPercent = (int)dimUpDown.Value;
        if (cameraOneRadio.Checked)
        {
            BoothScreens.KeyDimPercents[0] = CaptureEngine.DimPercent;
            CaptureEngine.LoadSettings(0);
            CaptureEngine.ApplyDimming(BoothScreens.PrimaryBackgrounds[0], DisplayTarget.Primary.Order);
        }
        else if (cameraTwoRadio.Checked)
        {
            BoothScreens.KeyDimPercents[1] = CaptureEngine.DimPercent;
            CaptureEngine.LoadSettings(1);
            CaptureEngine.ApplyDimming(BoothScreens.SecondaryBackgrounds[0], DisplayTarget.Primary.Order);
        }
        else if (cameraThreeRadio.Checked)
        {
            BoothScreens.KeyDimPercents[2] = CaptureEngine.DimPercent;
            CaptureEngine.LoadSettings(2);
            CaptureEngine.ApplyDimming(BoothScreens.PrimaryBackgrounds[4], 3);
        }
        else
        {
            BoothScreens.KeyDimPercents[3] = CaptureEngine.DimPercent;
            CaptureEngine.LoadSettings(3);
            CaptureEngine.ApplyDimming(BoothScreens.SecondaryBackgrounds[4], 3);
        }
        settleTimer.Start();
    }

    /// <summary>
    /// The designer keeps the default NumericUpDown range of 0 to 100 here.
    /// </summary>
    private void MergeUpDown_ValueChanged(object sender, EventArgs e)
    {
        suspendFrames = true;
        CaptureEngine.MergeGap = (int)mergeUpDown.Value;
        if (cameraOneRadio.Checked)
        {
            BoothScreens.KeyMergeGaps[0] = CaptureEngine.MergeGap;
            CaptureEngine.LoadSettings(0);
        }
        else if (cameraTwoRadio.Checked)
        {
            BoothScreens.KeyMergeGaps[1] = CaptureEngine.MergeGap;
            CaptureEngine.LoadSettings(1);
        }
        else if (cameraThreeRadio.Checked)
        {
            BoothScreens.KeyMergeGaps[2] = CaptureEngine.MergeGap;
            CaptureEngine.LoadSettings(2);
        }
        else
        {
            BoothScreens.KeyMergeGaps[3] = CaptureEngine.MergeGap;
            CaptureEngine.LoadSettings(3);
        }
        settleTimer.Start();
    }

    /// <summary>
    /// The designer limits this value to 0 to 10.
    /// </summary>
    private void BorderUpDown_ValueChanged(object sender, EventArgs e)
    {
        suspendFrames = true;
        CaptureEngine.BorderWidth = (int)borderUpDown.Value;
        if (cameraOneRadio.Checked)
        {
            BoothScreens.KeyBorderWidths[0] = CaptureEngine.BorderWidth;
            CaptureEngine.LoadSettings(0);
        }
        else if (cameraTwoRadio.Checked)
        {
            BoothScreens.KeyBorderWidths[1] = CaptureEngine.BorderWidth;
            CaptureEngine.LoadSettings(1);
        }
        else if (cameraThreeRadio.Checked)
        {
            BoothScreens.KeyBorderWidths[2] = CaptureEngine.BorderWidth;
            CaptureEngine.LoadSettings(2);
        }
        else
        {
            BoothScreens.KeyBorderWidths[3] = CaptureEngine.BorderWidth;
            CaptureEngine.LoadSettings(3);
        }
        settleTimer.Start();
    }

    /// <summary>
    /// Only one preview surface is visible at a time: the grabber for cameras, overlayPreview for
    /// the ControlPanelForm sources.
    /// </summary>
    private void SetCameraMode(bool cameraMode)
    {
        useCamera = cameraMode;
        videoGrabber.Visible = cameraMode;
        overlayPreview.Visible = !cameraMode;
    }

    /// <summary>
    /// Also runs when the box is unchecked, so the work is guarded by Checked. Assigning the stored
    /// values can raise the ValueChanged handlers above, which pause frames and start settleTimer.
    /// The preview image is shown only if the template match succeeds; otherwise the error is shown
    /// and the controls are disabled.
    /// </summary>
    private void CameraOneRadio_CheckedChanged(object sender, EventArgs e)
    {
        if (cameraOneRadio.Checked)
        {
            SetCameraMode(true);
            ScheduleRestart(2);
            qualityUpDown.Value = BoothScreens.KeyTolerances[0];
            dimUpDown.Value = BoothScreens.KeyDimPercents[0];
            mergeUpDown.Value = BoothScreens.KeyMergeGaps[0];
            borderUpDown.Value = BoothScreens.KeyBorderWidths[0];
            fastPathCheckBox.Checked = BoothScreens.KeyFastPaths[0];
            divUpDown.Value = BoothScreens.KeyShadowOffsets[0];
            mulUpDown.Value = BoothScreens.KeyShadowStrengths[0];
            subUpDown.Value = BoothScreens.KeyShadowBlurs[0];
            CaptureEngine.LoadSettings(0);
            liveCamLabel.Text = ThemeManager.GetLocalizedString(1113);
            CaptureEngine.PrepareOverlay(DisplayTarget.Primary, BoothScreens.OverlayImagePath, DisplayTarget.Primary.GetWidth(false, true), DisplayTarget.Primary.GetHeight(false, true), true);
            if (CaptureEngine.TryMatchTemplate(DisplayTarget.Primary, true, DisplayTarget.Primary.GetWidth(false, true), DisplayTarget.Primary.GetHeight(false, true), 0, 0))
            {
                ShowPreviewImage(BoothScreens.PrimaryBackgrounds[0]);
            }
            else
            {
                ShowPreviewError(1114);
            }
            UpdateBlending();
        }
    }

    /// <summary>
    /// Mirrors source one using index 1, pending action 3 and the secondary width and height.
    /// </summary>
    private void CameraTwoRadio_CheckedChanged(object sender, EventArgs e)
    {
        if (cameraTwoRadio.Checked)
        {
            SetCameraMode(true);
            ScheduleRestart(3);
            qualityUpDown.Value = BoothScreens.KeyTolerances[1];
            dimUpDown.Value = BoothScreens.KeyDimPercents[1];
            mergeUpDown.Value = BoothScreens.KeyMergeGaps[1];
            borderUpDown.Value = BoothScreens.KeyBorderWidths[1];
            fastPathCheckBox.Checked = BoothScreens.KeyFastPaths[1];
            divUpDown.Value = BoothScreens.KeyShadowOffsets[1];
            mulUpDown.Value = BoothScreens.KeyShadowStrengths[1];
            subUpDown.Value = BoothScreens.KeyShadowBlurs[1];
            CaptureEngine.LoadSettings(1);
            liveCamLabel.Text = ThemeManager.GetLocalizedString(1115);
            CaptureEngine.PrepareOverlay(DisplayTarget.Primary, BoothScreens.OverlayImagePath, DisplayTarget.Primary.GetSecondaryWidth(false, true), DisplayTarget.Primary.GetSecondaryHeight(false, true), true);
            if (CaptureEngine.TryMatchTemplate(DisplayTarget.Primary, false, DisplayTarget.Primary.GetSecondaryWidth(false, true), DisplayTarget.Primary.GetSecondaryHeight(false, true), 0, 0))
            {
                ShowPreviewImage(BoothScreens.SecondaryBackgrounds[0]);
            }
            else
            {
                ShowPreviewError(1116);
            }
            UpdateBlending();
        }
    }

    private void SaveButton_Click(object sender, EventArgs e)
    {
        BoothScreens.ShowHelpTopic(9001);
    }

    /// <summary>
    /// One-shot timer: resetting the stats here keeps frames blended under the old settings out of
    /// the next average.
    /// </summary>
    private void SettleTimer_Tick(object sender, EventArgs e)
    {
        ResetStats();
        settleTimer.Stop();
        suspendFrames = false;
    }

    private void DivUpDown_ValueChanged(object sender, EventArgs e)
    {
        suspendFrames = true;
        int value = (int)divUpDown.Value;
        if (cameraOneRadio.Checked)
        {
            BoothScreens.KeyShadowOffsets[0] = value;
            CaptureEngine.LoadSettings(0);
        }
        else if (cameraTwoRadio.Checked)
        {
            BoothScreens.KeyShadowOffsets[1] = value;
            CaptureEngine.LoadSettings(1);
        }
        else if (cameraThreeRadio.Checked)
        {
            BoothScreens.KeyShadowOffsets[2] = value;
            CaptureEngine.LoadSettings(2);
        }
        else
        {
            BoothScreens.KeyShadowOffsets[3] = value;
            CaptureEngine.LoadSettings(3);
        }
        settleTimer.Start();
    }

    private void MulUpDown_ValueChanged(object sender, EventArgs e)
    {
        suspendFrames = true;
        int value = (int)mulUpDown.Value;
        if (cameraOneRadio.Checked)
        {
            BoothScreens.KeyShadowStrengths[0] = value;
            CaptureEngine.LoadSettings(0);
        }
        else if (cameraTwoRadio.Checked)
        {
            BoothScreens.KeyShadowStrengths[1] = value;
            CaptureEngine.LoadSettings(1);
        }
        else if (cameraThreeRadio.Checked)
        {
            BoothScreens.KeyShadowStrengths[2] = value;
            CaptureEngine.LoadSettings(2);
        }
        else
        {
            BoothScreens.KeyShadowStrengths[3] = value;
            CaptureEngine.LoadSettings(3);
        }
        settleTimer.Start();
    }

    private void SubUpDown_ValueChanged(object sender, EventArgs e)
    {
        suspendFrames = true;
        int value = (int)subUpDown.Value;
        if (cameraOneRadio.Checked)
        {
            BoothScreens.KeyShadowBlurs[0] = value;
            CaptureEngine.LoadSettings(0);
        }
        else if (cameraTwoRadio.Checked)
        {
            BoothScreens.KeyShadowBlurs[1] = value;
            CaptureEngine.LoadSettings(1);
        }
        else if (cameraThreeRadio.Checked)
        {
            BoothScreens.KeyShadowBlurs[2] = value;
            CaptureEngine.LoadSettings(2);
        }
        else
        {
            BoothScreens.KeyShadowBlurs[3] = value;
            CaptureEngine.LoadSettings(3);
        }
        settleTimer.Start();
    }

    /// <summary>
    /// Shows the average blend time, totalBlendMs / frameCount. For example, 500 ms over 50 frames
    /// gives 10 ms.
    /// </summary>
    private void StatsTimer_Tick(object sender, EventArgs e)
    {
        detectionLabel.Text = ThemeManager.GetLocalizedString(1129) + string.Format("{0} ms", totalBlendMs / (double)frameCount) + ". ";
    }

    /// <summary>
    /// Unlike the other tuning handlers, this one neither pauses frames nor calls LoadSettings. It
    /// stores the flag for the selected source and hides the settings panel while the box is
    /// checked.
    /// </summary>
    private void FastPathCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        CaptureEngine.UseFastPath = fastPathCheckBox.Checked;
        if (cameraOneRadio.Checked)
        {
            BoothScreens.KeyFastPaths[0] = CaptureEngine.UseFastPath;
        }
        else if (cameraTwoRadio.Checked)
        {
            BoothScreens.KeyFastPaths[1] = CaptureEngine.UseFastPath;
        }
        else if (cameraThreeRadio.Checked)
        {
            BoothScreens.KeyFastPaths[2] = CaptureEngine.UseFastPath;
        }
        else
        {
            BoothScreens.KeyFastPaths[3] = CaptureEngine.UseFastPath;
        }
        ResetStats();
        settingsPanel.Visible = !fastPathCheckBox.Checked;
    }

    /// <summary>
    /// Like source one, but it uses ControlPanelForm with index 2 and pending action 2, and sets
    /// DisplayTarget.Extra.IsPrimary. Without a ControlPanelForm instance, no overlay is prepared
    /// and only an error is shown.
    /// </summary>
    private void CameraThreeRadio_CheckedChanged(object sender, EventArgs e)
    {
        if (cameraThreeRadio.Checked)
        {
            SetCameraMode(false);
            ScheduleRestart(2);
            DisplayTarget.Extra.IsPrimary = true;
            qualityUpDown.Value = BoothScreens.KeyTolerances[2];
            dimUpDown.Value = BoothScreens.KeyDimPercents[2];
            mergeUpDown.Value = BoothScreens.KeyMergeGaps[2];
            borderUpDown.Value = BoothScreens.KeyBorderWidths[2];
            fastPathCheckBox.Checked = BoothScreens.KeyFastPaths[2];
            divUpDown.Value = BoothScreens.KeyShadowOffsets[2];
            mulUpDown.Value = BoothScreens.KeyShadowStrengths[2];
            subUpDown.Value = BoothScreens.KeyShadowBlurs[2];
            CaptureEngine.LoadSettings(2);
            liveCamLabel.Text = ThemeManager.GetLocalizedString(1130);
            if (ControlPanelForm.HasInstance())
            {
                CaptureEngine.PrepareOverlay(DisplayTarget.Extra, BoothScreens.OverlayImagePath, DisplayTarget.Extra.PrimaryWidth, DisplayTarget.Extra.PrimaryHeight, true);
                if (CaptureEngine.TryMatchTemplate(DisplayTarget.Extra, true, DisplayTarget.Extra.GetWidth(false, true), DisplayTarget.Extra.GetHeight(false, true), DisplayTarget.Extra.PrimaryWidth, DisplayTarget.Extra.PrimaryHeight))
                {
                    ShowPreviewImage(BoothScreens.PrimaryBackgrounds[4]);
                }
                else
                {
                    ShowPreviewError(1114);
                }
            }
            else
            {
                ShowPreviewError(4290);
            }
            UpdateBlending();
        }
    }

    /// <summary>
    /// The chained assignments give the fast-path box, the settings panel, the quality box, the
    /// automation label and the enable box the same enabled state.
    /// </summary>
    private void SetControlsEnabled(bool enabled)
    {
        CheckBox checkBox = enableCheckBox;
        Label label = automationLabel;
        NumericUpDown numericUpDown = qualityUpDown;
        bool labelEnabled;
        bool panelEnabled = (fastPathCheckBox.Enabled = (settingsPanel.Enabled = enabled));
        numericUpDown.Enabled = panelEnabled;
        label.Enabled = (labelEnabled = panelEnabled);
        checkBox.Enabled = labelEnabled;
    }

    private void ShowPreviewImage(string path)
    {
        // A copy rotated 180 degrees is written to the temp folder under the same file name, and
        // that copy is what is shown.
        string text = BoothScreens.TempFolder + Path.GetFileName(path);
        BoothScreens.SaveRotated180(path, text);
        outputImage.Image = BoothScreens.LoadBitmap(text);
        outputErrorLabel.Hide();
        SetControlsEnabled(true);
    }

    private void ShowPreviewError(int messageId)
    {
        outputErrorLabel.Text = ThemeManager.GetLocalizedString(messageId);
        outputErrorLabel.Show();
        outputImage.Image = null;
        SetControlsEnabled(false);
    }

    /// <summary>
    /// Mirrors source three using index 3, pending action 3, IsPrimary set to false and the
    /// secondary sizes.
    /// </summary>
    private void CameraFourRadio_CheckedChanged(object sender, EventArgs e)
    {
        if (cameraFourRadio.Checked)
        {
            SetCameraMode(false);
            ScheduleRestart(3);
            DisplayTarget.Extra.IsPrimary = false;
            qualityUpDown.Value = BoothScreens.KeyTolerances[3];
            dimUpDown.Value = BoothScreens.KeyDimPercents[3];
            mergeUpDown.Value = BoothScreens.KeyMergeGaps[3];
            borderUpDown.Value = BoothScreens.KeyBorderWidths[3];
            fastPathCheckBox.Checked = BoothScreens.KeyFastPaths[3];
            divUpDown.Value = BoothScreens.KeyShadowOffsets[3];
            mulUpDown.Value = BoothScreens.KeyShadowStrengths[3];
            subUpDown.Value = BoothScreens.KeyShadowBlurs[3];
            CaptureEngine.LoadSettings(3);
            liveCamLabel.Text = ThemeManager.GetLocalizedString(1131);
            if (ControlPanelForm.HasInstance())
            {
                CaptureEngine.PrepareOverlay(DisplayTarget.Extra, BoothScreens.OverlayImagePath, DisplayTarget.Extra.SecondaryWidth, DisplayTarget.Extra.SecondaryHeight, true);
                if (CaptureEngine.TryMatchTemplate(DisplayTarget.Extra, false, DisplayTarget.Extra.GetSecondaryWidth(false, true), DisplayTarget.Extra.GetSecondaryHeight(false, true), DisplayTarget.Extra.SecondaryWidth, DisplayTarget.Extra.SecondaryHeight))
                {
                    ShowPreviewImage(BoothScreens.SecondaryBackgrounds[4]);
                }
                else
                {
                    ShowPreviewError(1116);
                }
            }
            else
            {
                ShowPreviewError(4290);
            }
            UpdateBlending();
        }
    }

    /// <summary>
    /// FindFirstCapture returns an empty string while no file exists yet. When a file is found, it
    /// is resized with Extra's rotation and flips into capturePath + "temp.bmp". It is then scaled
    /// to the target size into capturePath and checked with format 3. For example, a capturePath of
    /// "bg.bmp" gives an intermediate "bg.bmptemp.bmp".
    /// </summary>
    private void CaptureTimer_Tick(object sender, EventArgs e)
    {
        string text = CaptureSettings.FindFirstCapture();
        if (text != string.Empty)
        {
            BoothScreens.CaptureInProgress = false;
            captureTimer.Stop();
            if (DisplayTarget.Extra.IsPrimary)
            {
                int width = DisplayTarget.Extra.MaxWidth;
                int height = DisplayTarget.Extra.MaxHeight;
                // width and height start at the maximum size; TryGetPrimarySize may replace them,
                // and its result says whether they are passed on as an override.
                bool hasSize = DisplayTarget.Extra.TryGetPrimarySize(ref width, ref height);
                BoothScreens.ResizeAndSaveImage(text, capturePath + "temp.bmp", DisplayTarget.Extra.MaxWidth, DisplayTarget.Extra.MaxHeight, hasSize, width, height, DisplayTarget.Extra.Grouping, DisplayTarget.Extra.IsLocked, DisplayTarget.Extra.IsMuted, ImageFormat.Bmp, 100);
                BoothScreens.SaveAsFormat(capturePath + "temp.bmp", ImageFormat.Bmp);
                BoothScreens.ScaleImageFile(capturePath + "temp.bmp", capturePath, DisplayTarget.Extra.PrimaryWidth, DisplayTarget.Extra.PrimaryHeight, ImageFormat.Bmp, false, 100L, false);
                BoothScreens.SaveAsFormat(capturePath, ImageFormat.Bmp);
            }
            else
            {
                int width = DisplayTarget.Extra.SecondaryMaxWidth;
                int height = DisplayTarget.Extra.SecondaryMaxHeight;
                bool hasSize = DisplayTarget.Extra.TryGetSecondarySize(ref width, ref height);
                BoothScreens.ResizeAndSaveImage(text, capturePath + "temp.bmp", DisplayTarget.Extra.SecondaryMaxWidth, DisplayTarget.Extra.SecondaryMaxHeight, hasSize, width, height, DisplayTarget.Extra.Grouping, DisplayTarget.Extra.IsLocked, DisplayTarget.Extra.IsMuted, ImageFormat.Bmp, 100);
                BoothScreens.SaveAsFormat(capturePath + "temp.bmp", ImageFormat.Bmp);
                BoothScreens.ScaleImageFile(capturePath + "temp.bmp", capturePath, DisplayTarget.Extra.SecondaryWidth, DisplayTarget.Extra.SecondaryHeight, ImageFormat.Bmp, false, 100L, false);
                BoothScreens.SaveAsFormat(capturePath, ImageFormat.Bmp);
            }
            ShowCaptureResult(3);
            return;
        }
        retryTicks++;
        // The comparison is exact equality, so the timeout fires once. With the default 100 ms
        // interval and RetryCount 3, it fires on tick 30, after about three seconds.
        if (retryTicks != CaptureSettings.RetryCount * 10)
        {
            return;
        }
        captureTimer.Stop();
        Dialogs2.ShowMessage(CaptureSettings.Caption, false, false, false);
        BoothScreens.CaptureInProgress = false;
        suspendFrames = false;
        // After a timeout, frames resume and the controls follow the error label's current state.
        SetControlsEnabled(!outputErrorLabel.Visible);
    }

    private void ReadyTimer_Tick(object sender, EventArgs e)
    {
        // A width of 0 means ControlPanelForm has not reported a size yet.
        if (DisplayTarget.Extra.PrimaryWidth != 0)
        {
            readyTimer.Stop();
            cameraThreeRadio.Enabled = (cameraFourRadio.Enabled = true);
        }
    }

    /// <summary>
    /// A user click on any source radio unchecks the enable box, so blending for the new source
    /// stays off until it is enabled again.
    /// </summary>
    private void CameraRadio_Click(object sender, EventArgs e)
    {
        enableCheckBox.Checked = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: it creates the controls and wires the event handlers. Interval values are
    /// 10 ms for restartTimer, settleTimer and readyTimer and 1000 ms for statsTimer, and
    /// captureTimer keeps the default. Sources three and four start disabled, and the div, mul and
    /// sub boxes start hidden.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CaptureForm));
        quitButton = new Button();
        enableCheckBox = new CheckBox();
        overlayButton = new Button();
        shotButton = new Button();
        automationLabel = new Label();
        outputLabel = new Label();
        outputImage = new PictureBox();
        outputErrorLabel = new Label();
        fileNameLabel = new Label();
        restartTimer = new Timer(components);
        topImage = new PictureBox();
        croppingLabel = new Label();
        compressionLabel = new Label();
        qualityUpDown = new NumericUpDown();
        dimUpDown = new NumericUpDown();
        mergeUpDown = new NumericUpDown();
        borderUpDown = new NumericUpDown();
        cameraOneRadio = new RadioButton();
        cameraTwoRadio = new RadioButton();
        liveCamLabel = new Label();
        videoGrabber = new VideoGrabber();
        saveButton = new Button();
        settleTimer = new Timer(components);
        divUpDown = new NumericUpDown();
        divLabel = new Label();
        mulUpDown = new NumericUpDown();
        mulLabel = new Label();
        subUpDown = new NumericUpDown();
        subLabel = new Label();
        fastPathCheckBox = new CheckBox();
        detectionLabel = new Label();
        statsTimer = new Timer(components);
        settingsPanel = new Panel();
        cameraThreeRadio = new RadioButton();
        cameraFourRadio = new RadioButton();
        overlayPreview = new PictureBox();
        captureTimer = new Timer(components);
        readyTimer = new Timer(components);
        ((System.ComponentModel.ISupportInitialize)outputImage).BeginInit();
        ((System.ComponentModel.ISupportInitialize)topImage).BeginInit();
        ((System.ComponentModel.ISupportInitialize)qualityUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dimUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)mergeUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)borderUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)divUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)mulUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)subUpDown).BeginInit();
        settingsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)overlayPreview).BeginInit();
        SuspendLayout();
        quitButton.BackColor = Color.Silver;
        quitButton.Cursor = Cursors.Default;
        quitButton.FlatAppearance.BorderSize = 0;
        quitButton.FlatStyle = FlatStyle.Flat;
        quitButton.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        quitButton.ForeColor = Color.Black;
        quitButton.Location = new Point(14, 576);
        quitButton.Name = "quitButton";
        quitButton.Size = new Size(80, 32);
        quitButton.TabIndex = 164;
        quitButton.Tag = "QUIT";
        quitButton.Text = "QUIT";
        quitButton.UseVisualStyleBackColor = false;
        quitButton.Click += QuitButton_Click;
        enableCheckBox.BackColor = Color.Transparent;
        enableCheckBox.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        enableCheckBox.ForeColor = Color.Black;
        enableCheckBox.Location = new Point(423, 47);
        enableCheckBox.Name = "bScreenshots";
        enableCheckBox.Size = new Size(111, 37);
        enableCheckBox.TabIndex = 177;
        enableCheckBox.Tag = "Iis...";
        enableCheckBox.Text = "Enable !";
        enableCheckBox.TextAlign = ContentAlignment.MiddleCenter;
        enableCheckBox.UseVisualStyleBackColor = false;
        enableCheckBox.CheckedChanged += EnableCheckBox_CheckedChanged;
        overlayButton.BackColor = Color.Silver;
        overlayButton.Cursor = Cursors.Default;
        overlayButton.FlatAppearance.BorderSize = 0;
        overlayButton.FlatStyle = FlatStyle.Flat;
        overlayButton.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        overlayButton.ForeColor = Color.Black;
        overlayButton.Location = new Point(108, 537);
        overlayButton.Name = "btnLoadSettings";
        overlayButton.Size = new Size(106, 32);
        overlayButton.TabIndex = 178;
        overlayButton.Tag = "Pmb...";
        overlayButton.Text = "Overlay";
        overlayButton.UseVisualStyleBackColor = false;
        overlayButton.Click += OverlayButton_Click;
        shotButton.BackColor = Color.Silver;
        shotButton.Cursor = Cursors.Default;
        shotButton.FlatAppearance.BorderSize = 0;
        shotButton.FlatStyle = FlatStyle.Flat;
        shotButton.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        shotButton.ForeColor = Color.Black;
        shotButton.Location = new Point(322, 246);
        shotButton.Name = "shotButton";
        shotButton.Size = new Size(95, 63);
        shotButton.TabIndex = 179;
        shotButton.Tag = "Eun...";
        shotButton.Text = "SHOT !";
        shotButton.UseVisualStyleBackColor = false;
        shotButton.Click += ShotButton_Click;
        automationLabel.BackColor = Color.Transparent;
        automationLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        automationLabel.ForeColor = Color.Black;
        automationLabel.Location = new Point(533, 40);
        automationLabel.Name = "bAutomation";
        automationLabel.Size = new Size(101, 21);
        automationLabel.TabIndex = 213;
        automationLabel.Tag = "Ban...";
        automationLabel.Text = "Automation";
        automationLabel.TextAlign = ContentAlignment.TopRight;
        outputLabel.BackColor = Color.Transparent;
        outputLabel.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        outputLabel.ForeColor = Color.Black;
        outputLabel.Location = new Point(7, 6);
        outputLabel.Name = "outputLabel";
        outputLabel.Size = new Size(407, 222);
        outputLabel.TabIndex = 216;
        outputLabel.Tag = "Uoh...";
        outputImage.BackColor = Color.Transparent;
        outputImage.Location = new Point(8, 329);
        outputImage.Name = "outputImage";
        outputImage.Size = new Size(409, 202);
        outputImage.SizeMode = PictureBoxSizeMode.Zoom;
        outputImage.TabIndex = 217;
        outputImage.TabStop = false;
        outputErrorLabel.BackColor = Color.MistyRose;
        outputErrorLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        outputErrorLabel.ForeColor = Color.Black;
        outputErrorLabel.Location = new Point(62, 399);
        outputErrorLabel.Name = "outputErrorLabel";
        outputErrorLabel.Size = new Size(300, 58);
        outputErrorLabel.TabIndex = 219;
        outputErrorLabel.TextAlign = ContentAlignment.MiddleCenter;
        fileNameLabel.BackColor = Color.Transparent;
        fileNameLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        fileNameLabel.ForeColor = Color.Black;
        fileNameLabel.Location = new Point(5, 54);
        fileNameLabel.Name = "fileNameLabel";
        fileNameLabel.Size = new Size(105, 21);
        fileNameLabel.TabIndex = 222;
        fileNameLabel.Tag = "Pnb...";
        fileNameLabel.Text = "File Name";
        fileNameLabel.TextAlign = ContentAlignment.TopRight;
        restartTimer.Interval = 10;
        restartTimer.Tick += RestartTimer_Tick;
        topImage.Location = new Point(229, 537);
        topImage.Name = "topImage";
        topImage.Size = new Size(188, 83);
        topImage.SizeMode = PictureBoxSizeMode.Zoom;
        topImage.TabIndex = 241;
        topImage.TabStop = false;
        croppingLabel.BackColor = Color.Transparent;
        croppingLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        croppingLabel.ForeColor = Color.Black;
        croppingLabel.Location = new Point(8, 29);
        croppingLabel.Name = "bActiveInputLabel";
        croppingLabel.Size = new Size(101, 21);
        croppingLabel.TabIndex = 243;
        croppingLabel.Tag = "Qoi...";
        croppingLabel.Text = "Cropping :";
        croppingLabel.TextAlign = ContentAlignment.TopRight;
        compressionLabel.BackColor = Color.Transparent;
        compressionLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        compressionLabel.ForeColor = Color.Black;
        compressionLabel.Location = new Point(8, 3);
        compressionLabel.Name = "bOutputLabel";
        compressionLabel.Size = new Size(101, 21);
        compressionLabel.TabIndex = 246;
        compressionLabel.Tag = "Qoj...";
        compressionLabel.Text = "Compression :";
        compressionLabel.TextAlign = ContentAlignment.TopRight;
        qualityUpDown.BackColor = Color.White;
        qualityUpDown.BorderStyle = BorderStyle.FixedSingle;
        qualityUpDown.ForeColor = Color.Black;
        qualityUpDown.Location = new Point(638, 38);
        qualityUpDown.Maximum = new decimal(new int[4] { 150, 0, 0, 0 });
        qualityUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
        qualityUpDown.Name = "jpgOutputquality";
        qualityUpDown.Size = new Size(54, 23);
        qualityUpDown.TabIndex = 252;
        qualityUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
        qualityUpDown.ValueChanged += QualityUpDown_ValueChanged;
        dimUpDown.BackColor = Color.White;
        dimUpDown.ForeColor = Color.Black;
        dimUpDown.Location = new Point(116, 52);
        dimUpDown.Name = "heightO";
        dimUpDown.Size = new Size(54, 23);
        dimUpDown.TabIndex = 253;
        dimUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
        dimUpDown.ValueChanged += DimUpDown_ValueChanged;
        mergeUpDown.BackColor = Color.White;
        mergeUpDown.ForeColor = Color.Black;
        mergeUpDown.Location = new Point(116, 27);
        mergeUpDown.Name = "yO";
        mergeUpDown.Size = new Size(54, 23);
        mergeUpDown.TabIndex = 254;
        mergeUpDown.ValueChanged += MergeUpDown_ValueChanged;
        borderUpDown.BackColor = Color.White;
        borderUpDown.BorderStyle = BorderStyle.FixedSingle;
        borderUpDown.ForeColor = Color.Black;
        borderUpDown.Location = new Point(116, 1);
        borderUpDown.Maximum = new decimal(new int[4] { 10, 0, 0, 0 });
        borderUpDown.Name = "bmpOutputquality";
        borderUpDown.Size = new Size(54, 23);
        borderUpDown.TabIndex = 255;
        borderUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
        borderUpDown.ValueChanged += BorderUpDown_ValueChanged;
        cameraOneRadio.AutoSize = true;
        cameraOneRadio.BackColor = Color.Transparent;
        cameraOneRadio.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        cameraOneRadio.ForeColor = Color.Black;
        cameraOneRadio.Location = new Point(10, 231);
        cameraOneRadio.Name = "rbViewCUSBCAM1";
        cameraOneRadio.Size = new Size(250, 19);
        cameraOneRadio.TabIndex = 257;
        cameraOneRadio.TabStop = true;
        cameraOneRadio.Tag = "Qzk...";
        cameraOneRadio.Text = "Display Camera 1 and output picture";
        cameraOneRadio.UseVisualStyleBackColor = false;
        cameraOneRadio.CheckedChanged += CameraOneRadio_CheckedChanged;
        cameraOneRadio.Click += CameraRadio_Click;
        cameraTwoRadio.AutoSize = true;
        cameraTwoRadio.BackColor = Color.Transparent;
        cameraTwoRadio.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        cameraTwoRadio.ForeColor = Color.Black;
        cameraTwoRadio.Location = new Point(10, 256);
        cameraTwoRadio.Name = "rbViewCUSBCAM2";
        cameraTwoRadio.Size = new Size(237, 19);
        cameraTwoRadio.TabIndex = 258;
        cameraTwoRadio.TabStop = true;
        cameraTwoRadio.Tag = "Qzl...";
        cameraTwoRadio.Text = "Display Camera 2 and output picture";
        cameraTwoRadio.UseVisualStyleBackColor = false;
        cameraTwoRadio.CheckedChanged += CameraTwoRadio_CheckedChanged;
        cameraTwoRadio.Click += CameraRadio_Click;
        liveCamLabel.BackColor = Color.Transparent;
        liveCamLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        liveCamLabel.ForeColor = Color.Black;
        liveCamLabel.Location = new Point(422, 6);
        liveCamLabel.Name = "liveCamLabel";
        liveCamLabel.Size = new Size(545, 28);
        liveCamLabel.TabIndex = 259;
        liveCamLabel.TextAlign = ContentAlignment.MiddleCenter;
        videoGrabber.AdjustOverlayAspectRatio = true;
        videoGrabber.AdjustPixelAspectRatio = true;
        videoGrabber.Aero = TAero.ae_Default;
        videoGrabber.AnalogVideoStandard = -1;
        videoGrabber.ApplicationPriority = TApplicationPriority.ap_default;
        videoGrabber.ASFAudioBitRate = -1;
        videoGrabber.ASFAudioChannels = -1;
        videoGrabber.ASFBufferWindow = -1;
        videoGrabber.ASFDeinterlaceMode = TASFDeinterlaceMode.adm_NotInterlaced;
        videoGrabber.ASFDirectStreamingKeepClientsConnected = false;
        videoGrabber.ASFFixedFrameRate = true;
        videoGrabber.ASFMediaServerPublishingPoint = string.Empty;
        videoGrabber.ASFMediaServerRemovePublishingPointAfterDisconnect = false;
        videoGrabber.ASFMediaServerTemplatePublishingPoint = string.Empty;
        videoGrabber.ASFNetworkMaxUsers = 5;
        videoGrabber.ASFNetworkPort = 0;
        videoGrabber.ASFProfile = -1;
        videoGrabber.ASFProfileFromCustomFile = string.Empty;
        videoGrabber.ASFProfileVersion = TASFProfileVersion.apv_ProfileVersion_8;
        videoGrabber.ASFVideoBitRate = -1;
        videoGrabber.ASFVideoFrameRate = 0.0;
        videoGrabber.ASFVideoHeight = -1;
        videoGrabber.ASFVideoMaxKeyFrameSpacing = -1;
        videoGrabber.ASFVideoQuality = -1;
        videoGrabber.ASFVideoWidth = -1;
        videoGrabber.AspectRatioToUse = -1.0;
        videoGrabber.AssociateAudioAndVideoDevices = false;
        videoGrabber.AudioBalance = 0;
        videoGrabber.AudioChannelRenderMode = TAudioChannelRenderMode.acrm_Normal;
        videoGrabber.AudioCompressor = 0;
        videoGrabber.AudioDevice = -1;
        videoGrabber.AudioDeviceRendering = false;
        videoGrabber.AudioFormat = TAudioFormat.af_default;
        videoGrabber.AudioInput = -1;
        videoGrabber.AudioInputBalance = 0;
        videoGrabber.AudioInputLevel = 65535;
        videoGrabber.AudioInputMono = false;
        videoGrabber.AudioPeakEvent = false;
        videoGrabber.AudioRecording = false;
        videoGrabber.AudioRenderer = -1;
        videoGrabber.AudioSource = TAudioSource.as_Default;
        videoGrabber.AudioStreamNumber = -1;
        videoGrabber.AudioSyncAdjustment = 0;
        videoGrabber.AudioSyncAdjustmentEnabled = false;
        videoGrabber.AudioVolume = 32767;
        videoGrabber.AutoConnectRelatedPins = true;
        videoGrabber.AutoFileName = TAutoFileName.fn_Sequential;
        videoGrabber.AutoFileNameDateTimeFormat = "yyMMddHHmmss";
        videoGrabber.AutoFileNameMinDigits = 6;
        videoGrabber.AutoFilePrefix = "Image";
        videoGrabber.AutoFileSuffix = string.Empty;
        videoGrabber.AutoRefreshPreview = false;
        videoGrabber.AutoStartPlayer = true;
        videoGrabber.AVIDurationUpdated = true;
        videoGrabber.AVIFormatOpenDML = true;
        videoGrabber.AVIFormatOpenDMLCompatibilityIndex = true;
        videoGrabber.BackColor = Color.DarkGray;
        videoGrabber.BackgroundColor = 0;
        videoGrabber.BufferCount = -1;
        videoGrabber.BurstCount = 3;
        videoGrabber.BurstInterval = 0;
        videoGrabber.BurstMode = false;
        videoGrabber.BurstType = TFrameCaptureDest.fc_TBitmap;
        videoGrabber.BusyCursor = TCursors.cr_HourGlass;
        videoGrabber.CameraControlSettings = true;
        videoGrabber.CaptureFileExt = string.Empty;
        videoGrabber.ColorKey = 1048592;
        videoGrabber.ColorKeyEnabled = false;
        videoGrabber.CompressionMode = TCompressionMode.cm_NoCompression;
        videoGrabber.CompressionType = TCompressionType.ct_Video;
        videoGrabber.Cropping_Enabled = false;
        videoGrabber.Cropping_Height = 120;
        videoGrabber.Cropping_Outbounds = true;
        videoGrabber.Cropping_Width = 160;
        videoGrabber.Cropping_X = 0;
        videoGrabber.Cropping_Y = 0;
        videoGrabber.Cropping_Zoom = 1.0;
        videoGrabber.Display_Active = true;
        videoGrabber.Display_AlphaBlendEnabled = false;
        videoGrabber.Display_AlphaBlendValue = 180;
        videoGrabber.Display_AspectRatio = TAspectRatio.ar_Stretch;
        videoGrabber.Display_AutoSize = false;
        videoGrabber.Display_Embedded = true;
        videoGrabber.Display_FullScreen = false;
        videoGrabber.Display_Height = 240;
        videoGrabber.Display_Left = 10;
        videoGrabber.Display_Monitor = 0;
        videoGrabber.Display_MouseMovesWindow = true;
        videoGrabber.Display_PanScanRatio = 50;
        videoGrabber.Display_StayOnTop = false;
        videoGrabber.Display_Top = 10;
        videoGrabber.Display_TransparentColorEnabled = false;
        videoGrabber.Display_TransparentColorValue = 255;
        videoGrabber.Display_VideoPortEnabled = true;
        videoGrabber.Display_Visible = true;
        videoGrabber.Display_Width = 320;
        videoGrabber.DoubleBuffered = false;
        videoGrabber.DroppedFramesPollingInterval = -1;
        videoGrabber.DualDisplay_Active = false;
        videoGrabber.DualDisplay_AlphaBlendEnabled = false;
        videoGrabber.DualDisplay_AlphaBlendValue = 180;
        videoGrabber.DualDisplay_AspectRatio = TAspectRatio.ar_Stretch;
        videoGrabber.DualDisplay_AutoSize = false;
        videoGrabber.DualDisplay_Embedded = false;
        videoGrabber.DualDisplay_FullScreen = false;
        videoGrabber.DualDisplay_Height = 240;
        videoGrabber.DualDisplay_Left = 20;
        videoGrabber.DualDisplay_Monitor = 0;
        videoGrabber.DualDisplay_MouseMovesWindow = true;
        videoGrabber.DualDisplay_PanScanRatio = 50;
        videoGrabber.DualDisplay_StayOnTop = false;
        videoGrabber.DualDisplay_Top = 400;
        videoGrabber.DualDisplay_TransparentColorEnabled = false;
        videoGrabber.DualDisplay_TransparentColorValue = 255;
        videoGrabber.DualDisplay_VideoPortEnabled = false;
        videoGrabber.DualDisplay_Visible = true;
        videoGrabber.DualDisplay_Width = 320;
        videoGrabber.DVDateTimeEnabled = true;
        videoGrabber.DVDiscontinuityMinimumInterval = 3;
        videoGrabber.DVDTitle = 0;
        videoGrabber.DVEncoder_VideoFormat = TDVVideoFormat.dvf_DVSD;
        videoGrabber.DVEncoder_VideoResolution = TDVSize.dv_Full;
        videoGrabber.DVEncoder_VideoStandard = TDVVideoStandard.dvs_Default;
        videoGrabber.DVRecordingInNativeFormatSeparatesStreams = false;
        videoGrabber.DVReduceFrameRate = false;
        videoGrabber.DVRgb219 = false;
        videoGrabber.DVTimeCodeEnabled = true;
        videoGrabber.EventNotificationSynchrone = true;
        videoGrabber.ExtraDLLPath = string.Empty;
        videoGrabber.FixFlickerOrBlackCapture = false;
        videoGrabber.FrameCaptureHeight = -1;
        videoGrabber.FrameCaptureWidth = -1;
        videoGrabber.FrameCaptureWithoutOverlay = false;
        videoGrabber.FrameCaptureZoomSize = 100;
        videoGrabber.FrameGrabber = TFrameGrabber.fg_BothStreams;
        videoGrabber.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_Default;
        videoGrabber.FrameNumberStartsFromZero = false;
        videoGrabber.FrameRate = 0.0;
        videoGrabber.FrameRateDivider = 0;
        videoGrabber.HoldRecording = false;
        videoGrabber.ImageOverlay_AlphaBlend = false;
        videoGrabber.ImageOverlay_AlphaBlendValue = 180;
        videoGrabber.ImageOverlay_ChromaKey = false;
        videoGrabber.ImageOverlay_ChromaKeyLeewayPercent = 25;
        videoGrabber.ImageOverlay_ChromaKeyRGBColor = 0;
        videoGrabber.ImageOverlay_Height = -1;
        videoGrabber.ImageOverlay_LeftLocation = 10;
        videoGrabber.ImageOverlay_RotationAngle = 0.0;
        videoGrabber.ImageOverlay_StretchToVideoSize = false;
        videoGrabber.ImageOverlay_TargetDisplay = -1;
        videoGrabber.ImageOverlay_TopLocation = 10;
        videoGrabber.ImageOverlay_Transparent = false;
        videoGrabber.ImageOverlay_TransparentColorValue = 0;
        videoGrabber.ImageOverlay_UseTransparentColor = false;
        videoGrabber.ImageOverlay_VideoAlignment = TVideoAlignment.oa_LeftTop;
        videoGrabber.ImageOverlay_Width = -1;
        videoGrabber.ImageOverlayEnabled = false;
        videoGrabber.ImageOverlaySelector = 0;
        videoGrabber.IPCameraURL = string.Empty;
        videoGrabber.JPEGPerformance = TJPEGPerformance.jpBestQuality;
        videoGrabber.JPEGProgressiveDisplay = false;
        videoGrabber.JPEGQuality = 100;
        videoGrabber.LicenseString = "Key:LICENSE_KEY_PLACEHOLDER/Name:LICENSEE_PLACEHOLDER";
        videoGrabber.Location = new Point(421, 118);
        videoGrabber.LogoDisplayed = false;
        videoGrabber.LogoLayout = TLogoLayout.lg_Stretched;
        videoGrabber.Margin = new Padding(5);
        videoGrabber.MixAudioSamples_CurrentSourceLevel = 100;
        videoGrabber.MixAudioSamples_ExternalSourceLevel = 100;
        videoGrabber.Mixer_MosaicColumns = 1;
        videoGrabber.Mixer_MosaicLines = 1;
        videoGrabber.MotionDetector_CompareBlue = true;
        videoGrabber.MotionDetector_CompareGreen = true;
        videoGrabber.MotionDetector_CompareRed = true;
        videoGrabber.MotionDetector_Enabled = false;
        videoGrabber.MotionDetector_GreyScale = false;
        videoGrabber.MotionDetector_Grid = "64x64";
        videoGrabber.MotionDetector_MaxDetectionsPerSecond = 0.0;
        videoGrabber.MotionDetector_ReduceCPULoad = 1;
        videoGrabber.MotionDetector_ReduceVideoNoise = false;
        videoGrabber.MotionDetector_Triggered = false;
        videoGrabber.MouseWheelEventEnabled = true;
        videoGrabber.MpegStreamType = TMpegStreamType.mpst_Default;
        videoGrabber.MultiplexedInputEmulation = true;
        videoGrabber.MultiplexedRole = TMultiplexedRole.mr_NotMultiplexed;
        videoGrabber.MultiplexedStabilizationDelay = 100;
        videoGrabber.MultiplexedSwitchDelay = 0;
        videoGrabber.Multiplexer = -1;
        videoGrabber.MuteAudioRendering = false;
        videoGrabber.Name = "cameraView";
        videoGrabber.NetworkStreaming = TNetworkStreaming.ns_Disabled;
        videoGrabber.NetworkStreamingType = TNetworkStreamingType.nst_AudioVideoStreaming;
        videoGrabber.NormalCursor = TCursors.cr_Default;
        videoGrabber.NotificationMethod = TNotificationMethod.nm_Thread;
        videoGrabber.NotificationPriority = TThreadPriority.tpNormal;
        videoGrabber.NotificationSleepTime = -1;
        videoGrabber.OnFrameBitmapEventSynchrone = false;
        videoGrabber.OpenURLAsync = true;
        videoGrabber.OverlayAfterTransform = false;
        videoGrabber.OwnerObject = null;
        videoGrabber.PlayerAudioRendering = true;
        videoGrabber.PlayerDuration = 1L;
        videoGrabber.PlayerDVSize = TDVSize.dv_Full;
        videoGrabber.PlayerFastSeekSpeedRatio = 4;
        videoGrabber.PlayerFileName = string.Empty;
        videoGrabber.PlayerForcedCodec = string.Empty;
        videoGrabber.PlayerFramePosition = 1L;
        videoGrabber.PlayerRefreshPausedDisplay = false;
        videoGrabber.PlayerRefreshPausedDisplayFrameRate = 0.0;
        videoGrabber.PlayerSpeedRatio = 1.0;
        videoGrabber.PlayerTimePosition = 0L;
        videoGrabber.PlayerTrackBarSynchrone = false;
        videoGrabber.PlaylistIndex = 0;
        videoGrabber.PreallocCapFileCopiedAfterRecording = true;
        videoGrabber.PreallocCapFileEnabled = false;
        videoGrabber.PreallocCapFileName = string.Empty;
        videoGrabber.PreallocCapFileSizeInMB = 100;
        videoGrabber.PreviewZoomSize = 100;
        videoGrabber.QuickDeviceInitialization = false;
        videoGrabber.RawAudioSampleCapture = false;
        videoGrabber.RawCaptureAsyncEvent = true;
        videoGrabber.RawSampleCaptureLocation = TRawSampleCaptureLocation.rl_SourceFormat;
        videoGrabber.RawVideoSampleCapture = false;
        videoGrabber.RecordingAudioBitRate = -1;
        videoGrabber.RecordingBacktimedFramesCount = 0;
        videoGrabber.RecordingCanPause = false;
        videoGrabber.RecordingFileName = string.Empty;
        videoGrabber.RecordingInNativeFormat = true;
        videoGrabber.RecordingMethod = TRecordingMethod.rm_AVI;
        videoGrabber.RecordingOnMotion_Enabled = false;
        videoGrabber.RecordingOnMotion_MotionThreshold = 0.0;
        videoGrabber.RecordingOnMotion_NoMotionPauseDelayMs = 5000;
        videoGrabber.RecordingPauseCreatesNewFile = false;
        videoGrabber.RecordingSize = TRecordingSize.rs_Default;
        videoGrabber.RecordingTimer = TRecordingTimer.rt_Disabled;
        videoGrabber.RecordingTimerInterval = 0;
        videoGrabber.RecordingVideoBitRate = -1;
        videoGrabber.Reencoding_IncludeAudioStream = true;
        videoGrabber.Reencoding_IncludeVideoStream = true;
        videoGrabber.Reencoding_Method = TRecordingMethod.rm_ASF;
        videoGrabber.Reencoding_NewVideoClip = string.Empty;
        videoGrabber.Reencoding_SourceVideoClip = string.Empty;
        videoGrabber.Reencoding_StartFrame = -1L;
        videoGrabber.Reencoding_StartTime = -1L;
        videoGrabber.Reencoding_StopFrame = -1L;
        videoGrabber.Reencoding_StopTime = -1L;
        videoGrabber.Reencoding_UseAudioCompressor = false;
        videoGrabber.Reencoding_UseFrameGrabber = true;
        videoGrabber.Reencoding_UseVideoCompressor = false;
        videoGrabber.Reencoding_WMVOutput = false;
        videoGrabber.ScreenRecordingLayeredWindows = false;
        videoGrabber.ScreenRecordingMonitor = 0;
        videoGrabber.ScreenRecordingNonVisibleWindows = false;
        videoGrabber.ScreenRecordingThroughClipboard = false;
        videoGrabber.ScreenRecordingWithCursor = true;
        videoGrabber.SendToDV_DeviceIndex = -1;
        videoGrabber.Size = new Size(463, 343);
        videoGrabber.SpeakerBalance = 0;
        videoGrabber.SpeakerControl = false;
        videoGrabber.SpeakerVolume = 65535;
        videoGrabber.StoragePath = string.Empty;
        videoGrabber.StoreDeviceSettingsInRegistry = true;
        videoGrabber.SyncCommands = true;
        videoGrabber.SynchronizationRole = TSynchronizationRole.sr_Master;
        videoGrabber.Synchronized = false;
        videoGrabber.SyncPreview = TSyncPreview.sp_Auto;
        videoGrabber.TabIndex = 260;
        videoGrabber.TextOverlay_Align = TTextOverlayAlign.tf_Left;
        videoGrabber.TextOverlay_AlphaBlend = false;
        videoGrabber.TextOverlay_AlphaBlendValue = 180;
        videoGrabber.TextOverlay_BkColor = 16777215;
        videoGrabber.TextOverlay_Enabled = false;
        videoGrabber.TextOverlay_FontColor = 16776960;
        videoGrabber.TextOverlay_FontSize = 12;
        videoGrabber.TextOverlay_GradientColor = 8388608;
        videoGrabber.TextOverlay_GradientMode = TTextOverlayGradientMode.gm_Disabled;
        videoGrabber.TextOverlay_HighResFont = true;
        videoGrabber.TextOverlay_Left = 0;
        videoGrabber.TextOverlay_Orientation = TTextOrientation.to_Horizontal;
        videoGrabber.TextOverlay_Right = -1;
        videoGrabber.TextOverlay_Scrolling = false;
        videoGrabber.TextOverlay_ScrollingSpeed = 1;
        videoGrabber.TextOverlay_Selector = 0;
        videoGrabber.TextOverlay_Shadow = true;
        videoGrabber.TextOverlay_ShadowColor = 0;
        videoGrabber.TextOverlay_ShadowDirection = TCardinalDirection.cd_Center;
        videoGrabber.TextOverlay_String = "Cam 1 or Cam 2 or Usb Cam 1 or Usb Cam 2";
        videoGrabber.TextOverlay_TargetDisplay = -1;
        videoGrabber.TextOverlay_Top = 0;
        videoGrabber.TextOverlay_Transparent = true;
        videoGrabber.TextOverlay_VideoAlignment = TVideoAlignment.oa_LeftTop;
        videoGrabber.ThirdPartyDeinterlacer = string.Empty;
        videoGrabber.TranslateMouseCoordinates = true;
        videoGrabber.TunerFrequency = -1;
        videoGrabber.TunerMode = TTunerMode.tm_TVTuner;
        videoGrabber.TVChannel = 0;
        videoGrabber.TVCountryCode = 0;
        videoGrabber.TVTunerInputType = TTunerInputType.TC_Cable;
        videoGrabber.TVUseFrequencyOverrides = false;
        videoGrabber.UseClock = true;
        videoGrabber.VCRHorizontalLocking = false;
        videoGrabber.Version = "7.9.4.9 (build 3535)";
        videoGrabber.VideoCompression_DataRate = -1;
        videoGrabber.VideoCompression_KeyFrameRate = 15;
        videoGrabber.VideoCompression_PFramesPerKeyFrame = 0;
        videoGrabber.VideoCompression_Quality = 1.0;
        videoGrabber.VideoCompression_WindowSize = -1;
        videoGrabber.VideoCompressor = 0;
        videoGrabber.VideoControlSettings = true;
        videoGrabber.VideoCursor = TCursors.cr_Default;
        videoGrabber.VideoDelay = 0L;
        videoGrabber.VideoDevice = -1;
        videoGrabber.VideoFormat = -1;
        videoGrabber.VideoFromImages_BitmapsSortedBy = TFileSort.fs_TimeModified;
        videoGrabber.VideoFromImages_RepeatIndefinitely = false;
        videoGrabber.VideoFromImages_SourceDirectory = "d:\\temp\\ImagesAVI";
        videoGrabber.VideoFromImages_TemporaryFile = "d:\\temp\\test.avi";
        videoGrabber.VideoInput = -1;
        videoGrabber.VideoProcessing_Brightness = 0;
        videoGrabber.VideoProcessing_Contrast = 0;
        videoGrabber.VideoProcessing_Deinterlacing = TVideoDeinterlacing.di_Disabled;
        videoGrabber.VideoProcessing_FlipHorizontal = false;
        videoGrabber.VideoProcessing_FlipVertical = false;
        videoGrabber.VideoProcessing_GrayScale = false;
        videoGrabber.VideoProcessing_Hue = 0;
        videoGrabber.VideoProcessing_InvertColors = false;
        videoGrabber.VideoProcessing_Pixellization = 1;
        videoGrabber.VideoProcessing_Rotation = TVideoRotation.rt_0_deg;
        videoGrabber.VideoProcessing_RotationCustomAngle = 45.5;
        videoGrabber.VideoProcessing_Saturation = 0;
        videoGrabber.VideoQualitySettings = true;
        videoGrabber.VideoRenderer = TVideoRenderer.vr_AutoSelect;
        videoGrabber.VideoRendererExternal = TVideoRendererExternal.vre_None;
        videoGrabber.VideoRendererExternalIndex = -1;
        videoGrabber.VideoRendererPriority = TVideoRendererPriority.vrp_Auto;
        videoGrabber.VideoSize = -1;
        videoGrabber.VideoSource = TVideoSource.vs_VideoCaptureDevice;
        videoGrabber.VideoSource_FileOrURL = string.Empty;
        videoGrabber.VideoSource_FileOrURL_StartTime = -1L;
        videoGrabber.VideoSource_FileOrURL_StopTime = -1L;
        videoGrabber.VideoStreamNumber = -1;
        videoGrabber.VideoSubtype = -1;
        videoGrabber.VideoVisibleWhenStopped = false;
        videoGrabber.VirtualAudioStreamControl = -1;
        videoGrabber.VirtualVideoStreamControl = -1;
        videoGrabber.VuMeter = TVuMeter.vu_Disabled;
        videoGrabber.WebcamStillCaptureButton = TWebcamStillCaptureButton.wb_Disabled;
        videoGrabber.ZoomCoeff = 1000;
        videoGrabber.ZoomXCenter = 0;
        videoGrabber.ZoomYCenter = 0;
        saveButton.BackColor = Color.Silver;
        saveButton.Cursor = Cursors.Default;
        saveButton.FlatAppearance.BorderSize = 0;
        saveButton.FlatStyle = FlatStyle.Flat;
        saveButton.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        saveButton.ForeColor = Color.Black;
        saveButton.Location = new Point(14, 537);
        saveButton.Name = "btnSaveSettings";
        saveButton.Size = new Size(80, 32);
        saveButton.TabIndex = 261;
        saveButton.Tag = "op...";
        saveButton.Text = "SAVE";
        saveButton.UseVisualStyleBackColor = false;
        saveButton.Click += SaveButton_Click;
        settleTimer.Interval = 10;
        settleTimer.Tick += SettleTimer_Tick;
        divUpDown.BackColor = Color.White;
        divUpDown.ForeColor = Color.Black;
        divUpDown.Location = new Point(213, 1);
        divUpDown.Maximum = new decimal(new int[4] { 150, 0, 0, 0 });
        divUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
        divUpDown.Name = "bDiv";
        divUpDown.Size = new Size(54, 23);
        divUpDown.TabIndex = 263;
        divUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
        divUpDown.Visible = false;
        divUpDown.ValueChanged += DivUpDown_ValueChanged;
        divLabel.BackColor = Color.Transparent;
        divLabel.ForeColor = Color.Black;
        divLabel.Location = new Point(177, 3);
        divLabel.Name = "bDiv2";
        divLabel.Size = new Size(33, 15);
        divLabel.TabIndex = 262;
        divLabel.Tag = "";
        divLabel.Text = "Div :";
        divLabel.TextAlign = ContentAlignment.TopRight;
        divLabel.Visible = false;
        mulUpDown.BackColor = Color.White;
        mulUpDown.ForeColor = Color.Black;
        mulUpDown.Location = new Point(213, 27);
        mulUpDown.Maximum = new decimal(new int[4] { 150, 0, 0, 0 });
        mulUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
        mulUpDown.Name = "bWMul";
        mulUpDown.Size = new Size(54, 23);
        mulUpDown.TabIndex = 265;
        mulUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
        mulUpDown.Visible = false;
        mulUpDown.ValueChanged += MulUpDown_ValueChanged;
        mulLabel.BackColor = Color.Transparent;
        mulLabel.ForeColor = Color.Black;
        mulLabel.Location = new Point(177, 29);
        mulLabel.Name = "bWSum";
        mulLabel.Size = new Size(33, 15);
        mulLabel.TabIndex = 264;
        mulLabel.Tag = "";
        mulLabel.Text = "Mul :";
        mulLabel.TextAlign = ContentAlignment.TopRight;
        mulLabel.Visible = false;
        subUpDown.BackColor = Color.White;
        subUpDown.ForeColor = Color.Black;
        subUpDown.Location = new Point(213, 52);
        subUpDown.Maximum = new decimal(new int[4] { 150, 0, 0, 0 });
        subUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
        subUpDown.Name = "bWSub";
        subUpDown.Size = new Size(54, 23);
        subUpDown.TabIndex = 267;
        subUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
        subUpDown.Visible = false;
        subUpDown.ValueChanged += SubUpDown_ValueChanged;
        subLabel.BackColor = Color.Transparent;
        subLabel.ForeColor = Color.Black;
        subLabel.Location = new Point(177, 54);
        subLabel.Name = "bWDiv";
        subLabel.Size = new Size(33, 15);
        subLabel.TabIndex = 266;
        subLabel.Tag = "";
        subLabel.Text = "Sub :";
        subLabel.TextAlign = ContentAlignment.TopRight;
        subLabel.Visible = false;
        fastPathCheckBox.BackColor = Color.Transparent;
        fastPathCheckBox.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        fastPathCheckBox.ForeColor = Color.Black;
        fastPathCheckBox.Location = new Point(593, 64);
        fastPathCheckBox.Name = "bDateTimeStamp";
        fastPathCheckBox.Size = new Size(98, 18);
        fastPathCheckBox.TabIndex = 268;
        fastPathCheckBox.Tag = "Qzs...";
        fastPathCheckBox.Text = "Date/Time";
        fastPathCheckBox.UseVisualStyleBackColor = false;
        fastPathCheckBox.CheckedChanged += FastPathCheckBox_CheckedChanged;
        detectionLabel.BackColor = Color.Transparent;
        detectionLabel.ForeColor = Color.Black;
        detectionLabel.Location = new Point(421, 96);
        detectionLabel.Name = "outputDetectionLabel";
        detectionLabel.Size = new Size(274, 15);
        detectionLabel.TabIndex = 269;
        detectionLabel.Tag = "";
        detectionLabel.TextAlign = ContentAlignment.MiddleLeft;
        statsTimer.Interval = 1000;
        statsTimer.Tick += StatsTimer_Tick;
        settingsPanel.Controls.Add(compressionLabel);
        settingsPanel.Controls.Add(fileNameLabel);
        settingsPanel.Controls.Add(croppingLabel);
        settingsPanel.Controls.Add(subUpDown);
        settingsPanel.Controls.Add(dimUpDown);
        settingsPanel.Controls.Add(subLabel);
        settingsPanel.Controls.Add(mergeUpDown);
        settingsPanel.Controls.Add(mulUpDown);
        settingsPanel.Controls.Add(borderUpDown);
        settingsPanel.Controls.Add(mulLabel);
        settingsPanel.Controls.Add(divLabel);
        settingsPanel.Controls.Add(divUpDown);
        settingsPanel.Location = new Point(696, 37);
        settingsPanel.Name = "p0";
        settingsPanel.Size = new Size(271, 78);
        settingsPanel.TabIndex = 270;
        cameraThreeRadio.AutoSize = true;
        cameraThreeRadio.BackColor = Color.Transparent;
        cameraThreeRadio.Enabled = false;
        cameraThreeRadio.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        cameraThreeRadio.ForeColor = Color.Black;
        cameraThreeRadio.Location = new Point(10, 281);
        cameraThreeRadio.Name = "rbViewCUSBCAM3";
        cameraThreeRadio.Size = new Size(232, 19);
        cameraThreeRadio.TabIndex = 271;
        cameraThreeRadio.TabStop = true;
        cameraThreeRadio.Tag = "QzI...";
        cameraThreeRadio.Text = "Display Camera 3 and output picture";
        cameraThreeRadio.UseVisualStyleBackColor = false;
        cameraThreeRadio.Visible = true;
        cameraThreeRadio.CheckedChanged += CameraThreeRadio_CheckedChanged;
        cameraThreeRadio.Click += CameraRadio_Click;
        cameraFourRadio.AutoSize = true;
        cameraFourRadio.BackColor = Color.Transparent;
        cameraFourRadio.Enabled = false;
        cameraFourRadio.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        cameraFourRadio.ForeColor = Color.Black;
        cameraFourRadio.Location = new Point(10, 306);
        cameraFourRadio.Name = "rbViewCUSBCAM4";
        cameraFourRadio.Size = new Size(219, 19);
        cameraFourRadio.TabIndex = 272;
        cameraFourRadio.TabStop = true;
        cameraFourRadio.Tag = "QzW...";
        cameraFourRadio.Text = "Display Camera 4 and output picture";
        cameraFourRadio.UseVisualStyleBackColor = false;
        cameraFourRadio.CheckedChanged += CameraFourRadio_CheckedChanged;
        cameraFourRadio.Click += CameraRadio_Click;
        overlayPreview.Enabled = false;
        overlayPreview.Location = new Point(442, 136);
        overlayPreview.Name = "overlayPreview";
        overlayPreview.Size = new Size(53, 43);
        overlayPreview.SizeMode = PictureBoxSizeMode.Zoom;
        overlayPreview.TabIndex = 273;
        overlayPreview.TabStop = false;
        overlayPreview.Visible = false;
        captureTimer.Tick += CaptureTimer_Tick;
        readyTimer.Interval = 10;
        readyTimer.Tick += ReadyTimer_Tick;
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = Color.White;
        ClientSize = new Size(971, 624);
        Controls.Add(overlayPreview);
        Controls.Add(cameraFourRadio);
        Controls.Add(cameraThreeRadio);
        Controls.Add(videoGrabber);
        Controls.Add(detectionLabel);
        Controls.Add(fastPathCheckBox);
        Controls.Add(saveButton);
        Controls.Add(liveCamLabel);
        Controls.Add(cameraTwoRadio);
        Controls.Add(cameraOneRadio);
        Controls.Add(qualityUpDown);
        Controls.Add(topImage);
        Controls.Add(outputLabel);
        Controls.Add(automationLabel);
        Controls.Add(shotButton);
        Controls.Add(overlayButton);
        Controls.Add(enableCheckBox);
        Controls.Add(quitButton);
        Controls.Add(outputErrorLabel);
        Controls.Add(outputImage);
        Controls.Add(settingsPanel);
        Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        MinimumSize = new Size(866, 663);
        Name = "btnSaveSettings";
        StartPosition = FormStartPosition.CenterScreen;
        Tag = "Tyl...";
        FormClosing += CaptureForm_FormClosing;
        base.Load += CaptureForm_Load;
        base.Resize += CaptureForm_Resize;
        ((System.ComponentModel.ISupportInitialize)outputImage).EndInit();
        ((System.ComponentModel.ISupportInitialize)topImage).EndInit();
        ((System.ComponentModel.ISupportInitialize)qualityUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)dimUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)mergeUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)borderUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)divUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)mulUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)subUpDown).EndInit();
        settingsPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)overlayPreview).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
