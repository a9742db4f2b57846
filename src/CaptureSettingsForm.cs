using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using VidGrab;

// The options window: the helpers that load the camera, device, folder, output, sound, language and text settings
// (the rest is loaded by the constructor, CaptureSettingsForm.Designer.cs), the handlers, and OK, which writes every
// setting back where it was read from and saves the preferences (BoothScreens.WriteReport).
public sealed partial class CaptureSettingsForm : System.Windows.Forms.Form
{
    private int cameraIndex;

    private bool autoStartInitial;

    private System.Windows.Forms.TextBox subjectEntryBox;

    private System.Windows.Forms.TextBox bodyEntryBox;

    private int initialLanguageId = BoothScreens.LanguageId;

    private bool languageChanged;

    // The webcams (DisplayTarget.Primaries) in the camera list; the one shown first is the current primary camera
    private void LoadCameraSettings()
    {
        cameraComboBox.Items.Clear();
        for (int x = 0; x < DisplayTarget.Primaries.Count; x++)
        {
            cameraComboBox.Items.Add((x + 1).ToString() + ":  " + DisplayTarget.Primaries[x].GetText());
            if (DisplayTarget.Primaries[x] == DisplayTarget.Primary)
            {
                cameraIndex = x;
            }
        }
        if (cameraIndex < cameraComboBox.Items.Count)
        {
            cameraComboBox.SelectedIndex = cameraIndex;
        }
        LoadCameraControls();
    }

    private void LoadCameraControls()
    {
        RecordingController grabber = DisplayTarget.Primaries[cameraIndex].grabber;
        brightnessBox.Checked = grabber.BrightnessEnabled;
        contrastBox.Checked = grabber.ContrastEnabled;
    }

    // The devices, sizes, formats and frame rates the camera's device offers, with the camera's own choices selected
    private void LoadDeviceLists()
    {
        RecordingController grabber = DisplayTarget.Primaries[cameraIndex].grabber;
        BoothScreens.FillComboBox(videoDeviceComboBox, CaptureDevice.VideoDevices, CaptureDevice.VideoDevice, true);
        try
        {
            videoDeviceComboBox.Text = DisplayTarget.Primaries[cameraIndex].GetText();
            CaptureDevice.VideoDevice = videoDeviceComboBox.SelectedIndex;
        }
        catch
        {
        }
        BoothScreens.FillComboBox(audioDeviceComboBox, CaptureDevice.AudioDevices, CaptureDevice.AudioDevice, true);
        try
        {
            audioDeviceComboBox.Text = grabber.AudioDeviceName;
            CaptureDevice.AudioDevice = audioDeviceComboBox.SelectedIndex;
        }
        catch
        {
        }
        LoadVideoFormatSelections();
        SelectPrimaryAudioFormat();
        SelectSecondaryAudioFormat();
        try
        {
            PopulateSecondNumberCombo();
        }
        catch
        {
        }
        try
        {
            ApplyCameraControls();
            ApplyVideoQualities();
        }
        catch
        {
        }
    }

    private void ApplyVideoQualities()
    {
        RecordingController grabber = DisplayTarget.Primaries[cameraIndex].grabber;
        ClampVideoQualityToTrackBar(brightnessTrackBar, TVideoQuality.vq_Brightness, ref grabber.BrightnessValue);
        brightnessTrackBar.Value = grabber.BrightnessValue;
        ClampVideoQualityToTrackBar(contrastTrackBar, TVideoQuality.vq_Contrast, ref grabber.ContrastValue);
        contrastTrackBar.Value = grabber.ContrastValue;
        brightnessTrackBar.Enabled = brightnessBox.Checked;
        contrastTrackBar.Enabled = contrastBox.Checked;
    }

    private void LoadFolderSettings()
    {
        outputFolderBox.Text = BoothScreens.GetOutputFolder();
        imageFolderBox.Text = CaptureSettings.ImageDirectoryOverride;
        videoFolderBox.Text = CaptureSettings.VideoDirectoryOverride;
        organisePhotosBox.Checked = BoothScreens.organisePhotos;
        saveVideoLocalBox.Checked = BoothScreens.saveVideoLocal;
        videoLocationBox.Text = BoothScreens.videoLocation;
    }

    private void LoadOutputSettings()
    {
        LoadRecordingSettings();
        convertResizeBox.Checked = BoothScreens.ConvertResize;
        convertWidthBox.Text = BoothScreens.ConvertWidth.ToString();
        convertHeightBox.Text = BoothScreens.ConvertHeight.ToString();
        printAndSaveBox.Checked = BoothScreens.printAndSave;
        quickImageWriteBox.Checked = BoothScreens.quickImageWrite;
        syncOptionBox.Checked = BoothScreens.SyncPrimaries;
        relayOptionBox.Checked = BoothScreens.UseRelayBoard;
        itemGrid.Rows.Clear();
        for (int x = 0; x < BoothScreens.optionRecords.Count; x++)
        {
            itemGrid.Rows.Add(BoothScreens.optionRecords[x].Code.ToString(), BoothScreens.optionRecords[x].Title, BoothScreens.optionRecords[x].Value);
            itemGrid.Rows[x].Cells[1].ToolTipText = BoothScreens.optionRecords[x].Description;
        }
    }

    // How the camera records: the file kind (DisplayTarget.Rows: AVI, WMV, MP4) and, for AVI, native, plain or compressed
    private void LoadRecordingSettings()
    {
        RecordingController grabber = DisplayTarget.Primaries[cameraIndex].grabber;
        switch (DisplayTarget.Primaries[cameraIndex].Rows)
        {
            case 0: aviRadio.Checked = true; break;
            case 1: asfRadio.Checked = true; break;
            default: mp4Radio.Checked = true; break;
        }
        switch (grabber.RecordingFormat)
        {
            case 0: nativeRadio.Checked = true; break;
            case 1: uncompressedRadio.Checked = true; break;
            default: compressedRadio.Checked = true; break;
        }
        asfBitRateBox.Text = grabber.AsfVideoBitRateKbps.ToString();
    }

    private void LoadSoundSettings()
    {
        restoreVolumeBox.Checked = BoothScreens.restoreDefaultVolume;
        LoadAudioLevel();
    }

    private void LoadAudioLevel()
    {
        RecordingController grabber = DisplayTarget.Primaries[cameraIndex].grabber;
        muteBox.Checked = grabber.IsMuted;
        audioLevelBox.Checked = grabber.UseAudioInputLevel;
        audioLevelTextBox.Text = grabber.AudioInputLevel.ToString();
    }

    // The text boxes follow the writing direction of the program's language
    private void LoadLanguageOptions()
    {
        RightToLeft direction = ImageLoader.IsRightToLeftLanguage() ? RightToLeft.Yes : RightToLeft.No;
        subjectBox.RightToLeft = direction;
        bodyBox.RightToLeft = direction;
        termsBox.RightToLeft = direction;
        linesBox.RightToLeft = direction;
        eventNameBox.RightToLeft = direction;
    }

    // On-screen keyboard and the phone carriers (RecordList: name ÿ digits ÿ gateway)
    private void LoadTextOptions()
    {
        softTouchKeyBox.Checked = BoothScreens.softTouchKey;
        softTapKeyBox.Checked = BoothScreens.softTapKey;
        listGrid.Rows.Clear();
        for (int x = 0; x < RecordList.Records.Count; x++)
        {
            string[] fields = RecordList.Records[x].Split('ÿ');
            listGrid.Rows.Add();
            for (int y = 0; y < fields.Length && y < listGrid.Columns.Count; y++)
            {
                listGrid.Rows[x].Cells[y].Value = fields[y];
            }
        }
    }

    private void UpdatePresetControls()
    {
        presetPanel.Visible = presetRadio.Checked;
        presetComboBox.Enabled = presetRadio.Checked;
    }

    // The third live-view mode is a level 3 option
    private void UpdateModeControls()
    {
        if (thirdModeRadio.Checked && !BoothScreens.IsLicensedFor(3, !isInitialLoad, true))
        {
            firstModeRadio.Checked = true;
        }
    }

    private void UpdateEmailControls()
    {
        bool enabled = autoSendEmailBox.Checked;
        recipientsBox.Enabled = enabled;
        subjectBox.Enabled = enabled;
        bodyBox.Enabled = enabled;
        noRetryRadio.Enabled = enabled;
        retryRadio.Enabled = enabled;
        attachmentBox.Enabled = enabled;
        sendingBox.Enabled = enabled;
        fallbackBox.Enabled = enabled;
    }

    private void UpdateDetectionControls()
    {
        detectionSoundBox.Enabled = detectFacesBox.Checked;
        detectionFolderBox.Enabled = detectFacesBox.Checked;
        detectionIntervalBox.Enabled = detectFacesBox.Checked;
        detectionFileBox.Enabled = detectFacesBox.Checked && detectionSoundBox.Checked;
    }

    // The device does not offer the camera's video size: the default size is used and a warning shown
    private void ResetPrimarySize()
    {
        DisplayTarget.Primaries[cameraIndex].IsEnabled = primarySizeWarning.Visible = DisplayTarget.Primaries[cameraIndex].Caption != string.Empty && primarySizeComboBox.Items.Count > 1;
    }

    private void ResetSecondarySize()
    {
        DisplayTarget.Primaries[cameraIndex].IsVisible = secondarySizeWarning.Visible = DisplayTarget.Primaries[cameraIndex].Detail != string.Empty && secondarySizeComboBox.Items.Count > 1;
    }

    // The text list (BoothScreens.TextEntries) is the one LoadLanguage makes for the chosen language
    private void OnLanguageSelected(object sender, EventArgs e)
    {
        BoothScreens.NamedItem item = languageComboBox.SelectedItem as BoothScreens.NamedItem;
        if (item == null)
        {
            return;
        }
        BoothScreens.LoadLanguage(item.Id);
        if (isInitialLoad)
        {
            return;
        }
        languageChanged = true;
        RebuildEntryControls();
        LoadLanguageOptions();
    }

    private void OnCameraSelected(object sender, EventArgs e)
    {
        if (isInitialLoad || cameraComboBox.SelectedIndex < 0 || cameraComboBox.SelectedIndex == cameraIndex)
        {
            return;
        }
        SaveCameraSettings();
        cameraIndex = cameraComboBox.SelectedIndex;
        LoadCameraControls();
        LoadDeviceLists();
        LoadVideoCompressor();
        LoadAudioCompressor();
        LoadRecordingSettings();
        LoadAudioLevel();
    }

    // Another device: its sizes and formats
    private void OnVideoDeviceSelected(object sender, EventArgs e)
    {
        if (isInitialLoad || videoDeviceComboBox.SelectedIndex < 0)
        {
            return;
        }
        CaptureDevice.VideoDevice = videoDeviceComboBox.SelectedIndex;
        ((DisplayTarget)DisplayTarget.Primaries[cameraIndex]).SetText(videoDeviceComboBox.Text);
        LoadVideoFormatSelections();
        try
        {
            ApplyCameraControls();
            ApplyVideoQualities();
        }
        catch
        {
        }
    }

    private void OnZoomScroll(object sender, EventArgs e)
    {
        try
        {
            CaptureDevice.SetCameraControl(TCameraControl.cc_Zoom, false, false, zoomTrackBar.Value);
        }
        catch
        {
        }
    }

    private void OnBrightnessScroll(object sender, EventArgs e)
    {
        try
        {
            CaptureDevice.SetVideoQuality(TVideoQuality.vq_Brightness, false, false, brightnessTrackBar.Value);
        }
        catch
        {
        }
    }

    private void OnContrastScroll(object sender, EventArgs e)
    {
        try
        {
            CaptureDevice.SetVideoQuality(TVideoQuality.vq_Contrast, false, false, contrastTrackBar.Value);
        }
        catch
        {
        }
    }

    private void OnTestClick(object sender, EventArgs e)
    {
        SaveCameraSettings();
        using (VideoPreviewForm preview = new VideoPreviewForm(cameraIndex))
        {
            preview.ShowDialog(this);
        }
    }

    private void OnSourceModeChanged(object sender, EventArgs e)
    {
        UpdatePresetControls();
    }

    private void OnModeChanged(object sender, EventArgs e)
    {
        UpdateModeControls();
    }

    private void OnAutoSendChanged(object sender, EventArgs e)
    {
        UpdateEmailControls();
    }

    private void OnDetectionChanged(object sender, EventArgs e)
    {
        UpdateDetectionControls();
    }

    // Output to the second and the third screen exclude each other
    private void OnOutputModeChanged(object sender, EventArgs e)
    {
        if (sender == outputModeOneBox && outputModeOneBox.Checked)
        {
            outputModeTwoBox.Checked = false;
        }
        else if (sender == outputModeTwoBox && outputModeTwoBox.Checked)
        {
            outputModeOneBox.Checked = false;
        }
    }

    // Options of licence level 2 and 3: turned on only when the licence allows it
    private void OnLevelTwoOptionChanged(object sender, EventArgs e)
    {
        CheckLicensedOption(sender, 2);
    }

    private void OnLevelThreeOptionChanged(object sender, EventArgs e)
    {
        CheckLicensedOption(sender, 3);
    }

    private void CheckLicensedOption(object sender, int level)
    {
        if (isInitialLoad)
        {
            return;
        }
        CheckBox box = sender as CheckBox;
        if (box != null && box.Checked && !BoothScreens.IsLicensedFor(level, true, true))
        {
            box.Checked = false;
        }
        RadioButton radio = sender as RadioButton;
        if (radio != null && radio.Checked && !BoothScreens.IsLicensedFor(level, true, true))
        {
            if (radio == modeOnRadio)
            {
                modeOffRadio.Checked = true;
            }
            else if (radio == altModeOnRadio)
            {
                altModeOffRadio.Checked = true;
            }
            else if (radio == styleOneRadio || radio == styleTwoRadio || radio == styleThreeRadio)
            {
                styleNoneRadio.Checked = true;
            }
            else
            {
                scheduleNoneRadio.Checked = true;
            }
        }
    }

    private void OnSubjectChanged(object sender, EventArgs e)
    {
        if (!isInitialLoad && subjectEntryBox != null)
        {
            subjectEntryBox.Text = subjectBox.Text;
        }
    }

    private void OnBodyChanged(object sender, EventArgs e)
    {
        if (!isInitialLoad && bodyEntryBox != null)
        {
            bodyEntryBox.Text = bodyBox.Text;
        }
    }

    private void OnEntryScroll(object sender, ScrollEventArgs e)
    {
        entryPanel.Top = -e.NewValue;
    }

    private void OnClearTermsClick(object sender, EventArgs e)
    {
        termsBox.Text = string.Empty;
        clearTermsButton.Enabled = false;
    }

    private void OnBrowseClick(object sender, EventArgs e)
    {
        string folder = overlayFileBox.Text != string.Empty ? Path.GetDirectoryName(overlayFileBox.Text) : BoothScreens.OverlayFolder;
        string file = BoothScreens.BrowseForFile(folder, browseButton.Text, StringResolver.LookupString(1204580457));
        if (file != string.Empty)
        {
            overlayFileBox.Text = file;
        }
    }

    private void OnEditClick(object sender, EventArgs e)
    {
        try
        {
            string folder = overlayFileBox.Text != string.Empty ? Path.GetDirectoryName(overlayFileBox.Text) : BoothScreens.OverlayFolder;
            if (Directory.Exists(folder))
            {
                Process.Start(folder);
            }
        }
        catch (Exception ex)
        {
            BoothScreens.WriteLog(6, 1, ex.Message);
        }
    }

    private void OnOutputFolderClick(object sender, EventArgs e)
    {
        string folder = BoothScreens.BrowseForFolder(true);
        if (folder != string.Empty)
        {
            outputFolderBox.Text = folder;
        }
    }

    private void OnOutputFolderLeave(object sender, EventArgs e)
    {
        string folder = BoothScreens.GetOutputFolder();
        BoothScreens.NormalizePathBox(outputFolderBox, ref folder);
    }

    private void OnBaseDirectoryLeave(object sender, EventArgs e)
    {
        string folder = CaptureSettings.BaseDirectory;
        BoothScreens.NormalizePathBox(baseDirectoryBox, ref folder);
    }

    private void OnPathGridCellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex != pathGrid.Columns.Count - 1)
        {
            return;
        }
        string folder = BoothScreens.BrowseForFolder(true);
        if (folder != string.Empty)
        {
            if (e.RowIndex >= pathGrid.Rows.Count - 1 && pathGrid.AllowUserToAddRows)
            {
                pathGrid.Rows.Add();
            }
            pathGrid.Rows[e.RowIndex].Cells[1].Value = folder;
        }
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        SaveSettings();
        BoothScreens.WriteReport();
        DialogResult = DialogResult.OK;
        Close();
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (DialogResult != DialogResult.OK && languageChanged)
        {
            BoothScreens.LoadLanguage(initialLanguageId);
        }
    }

    // The settings of the camera being shown (its device, sizes, formats, controls and recording) back to it
    private void SaveCameraSettings()
    {
        PreviewRecorder target = DisplayTarget.Primaries[cameraIndex];
        RecordingController grabber = target.grabber;
        if (videoDeviceComboBox.SelectedIndex >= 0)
        {
            ((DisplayTarget)target).SetText(videoDeviceComboBox.Text);
        }
        grabber.AudioDeviceName = audioDeviceComboBox.SelectedIndex >= 0 ? audioDeviceComboBox.Text : string.Empty;
        target.Caption = primarySizeComboBox.SelectedIndex > 0 ? primarySizeComboBox.Text : string.Empty;
        target.Detail = secondarySizeComboBox.SelectedIndex > 0 ? secondarySizeComboBox.Text : string.Empty;
        if (subtypeComboBox.SelectedIndex >= 0)
        {
            grabber.VideoSubtypeName = subtypeComboBox.Text;
        }
        if (primaryAudioComboBox.SelectedIndex >= 0)
        {
            grabber.AudioFormatName = primaryAudioComboBox.Text;
        }
        if (secondaryAudioComboBox.SelectedIndex >= 0)
        {
            grabber.AudioFormatFallbackName = secondaryAudioComboBox.Text;
        }
        if (numberComboBox.SelectedIndex >= 0)
        {
            grabber.FrameRate = numberComboBox.SelectedIndex;
        }
        if (secondNumberComboBox.SelectedIndex >= 0)
        {
            grabber.ExtraFrameRate = secondNumberComboBox.SelectedIndex;
        }
        try
        {
            if (CaptureDevice.IsCameraControlSettingAvailable(TCameraControl.cc_Zoom))
            {
                grabber.ZoomValue = zoomTrackBar.Value;
            }
        }
        catch
        {
        }
        grabber.BrightnessEnabled = brightnessBox.Checked;
        if (brightnessBox.Checked)
        {
            grabber.BrightnessValue = brightnessTrackBar.Value;
        }
        grabber.ContrastEnabled = contrastBox.Checked;
        if (contrastBox.Checked)
        {
            grabber.ContrastValue = contrastTrackBar.Value;
        }
        grabber.VideoCompressorName = videoCompressorComboBox.Text;
        grabber.AudioCompressorName = audioCompressorComboBox.Text;
        target.Rows = aviRadio.Checked ? 0 : (asfRadio.Checked ? 1 : 2);
        grabber.RecordingFormat = nativeRadio.Checked ? 0 : (uncompressedRadio.Checked ? 1 : 2);
        grabber.AsfVideoBitRateKbps = BoothScreens.ReadNumber(asfBitRateBox, 100, 100000);
        grabber.IsMuted = muteBox.Checked;
        grabber.UseAudioInputLevel = audioLevelBox.Checked;
        grabber.AudioInputLevel = BoothScreens.ReadNumber(audioLevelTextBox, 0, 65535);
    }

    private void SaveSettings()
    {
        BoothScreens.SourceMode = customSourceRadio.Checked ? 1 : 0;
        if (presetRadio.Checked && presetComboBox.SelectedIndex >= 0)
        {
            WebcamPreview.Connect(presetComboBox.SelectedItem.ToString());
        }

        BoothScreens.StartDelay = BoothScreens.ReadNumber(startDelayBox, 0, 3600);
        BoothScreens.screenWidth = BoothScreens.ReadNumber(screenWidthBox, 100, 20000);
        BoothScreens.screenHeight = BoothScreens.ReadNumber(screenHeightBox, 100, 20000);
        BoothScreens.StartDelayEnabled = startDelayEnabledBox.Checked;
        BoothScreens.HideCursor = hideCursorBox.Checked;
        if (standardLayoutRadio.Checked)
        {
            BoothScreens.LayoutName = StringResolver.LookupString(1204583433);
        }
        else if (BoothScreens.LayoutName == StringResolver.LookupString(1204583433))
        {
            BoothScreens.LayoutName = string.Empty;
        }
        BoothScreens.LayoutLocked = layoutLockBox.Checked;

        ImageAnimator.UseQuantize = quantizeBox.Checked;
        ImageAnimator.RunInThread = threadBox.Checked;
        ImageAnimator.QualityPercent = BoothScreens.ReadNumber(qualityBox, 1, 100);
        double frameDelay = BoothScreens.ParseDouble(frameDelayBox.Text);
        if (frameDelay > 0.0)
        {
            ImageAnimator.FrameDelaySeconds = frameDelay;
        }
        ImageAnimator.ReuseSourceFrames = reuseFramesRadio.Checked;
        BoothScreens.WatermarkEnabled = watermarkBox.Checked;
        BoothScreens.WatermarkText = watermarkTextBox.Text;
        BoothScreens.WatermarkShadow = watermarkShadowBox.Checked;
        ThemeManager.IsDarkTheme = !lightThemeBox.Checked;
        BoothScreens.AutoSave = autoSaveBox.Checked;
        BoothScreens.LogEvents = logEventsBox.Checked;
        BoothScreens.LogErrors = logErrorsBox.Checked;
        BoothScreens.LogVerbose = logVerboseBox.Checked;
        BoothScreens.AutoUpdate = autoUpdateBox.Checked;
        BoothScreens.OverlayEnabled = overlayBox.Checked;
        BoothScreens.OverlayText = overlayTextBox.Text;
        BoothScreens.OverlayFile = overlayFileBox.Text;

        SaveCameraSettings();
        PrintJob.printerNames[0] = printerComboBoxOne.SelectedIndex > 0 ? printerComboBoxOne.Text : string.Empty;
        PrintJob.printerNames[1] = printerComboBoxTwo.SelectedIndex > 0 ? printerComboBoxTwo.Text : string.Empty;
        PrintJob.printerNames[2] = printerComboBoxThree.SelectedIndex > 0 ? printerComboBoxThree.Text : string.Empty;
        PrintJob.printerNames[3] = printerComboBoxFour.SelectedIndex > 0 ? printerComboBoxFour.Text : string.Empty;

        if (outputFolderBox.Text != BoothScreens.GetOutputFolder() && BoothScreens.ValidateFolder(outputFolderBox.Text, false))
        {
            BoothScreens.SetBaseFolder(BoothScreens.EnsureTrailingSlash(outputFolderBox.Text));
        }
        CaptureSettings.ImageDirectoryOverride = imageFolderBox.Text;
        CaptureSettings.VideoDirectoryOverride = videoFolderBox.Text;
        BoothScreens.organisePhotos = organisePhotosBox.Checked;
        BoothScreens.saveVideoLocal = saveVideoLocalBox.Checked;
        BoothScreens.videoLocation = videoLocationBox.Text;

        BoothScreens.ConvertResize = convertResizeBox.Checked;
        BoothScreens.ConvertWidth = BoothScreens.ReadNumber(convertWidthBox, 0, 10000);
        BoothScreens.ConvertHeight = BoothScreens.ReadNumber(convertHeightBox, 0, 10000);
        BoothScreens.printAndSave = printAndSaveBox.Checked;
        BoothScreens.quickImageWrite = quickImageWriteBox.Checked;
        BoothScreens.SyncPrimaries = syncOptionBox.Checked;
        BoothScreens.UseRelayBoard = relayOptionBox.Checked;
        for (int x = 0; x < itemGrid.Rows.Count && x < BoothScreens.optionRecords.Count; x++)
        {
            object value = itemGrid.Rows[x].Cells[2].Value;
            BoothScreens.optionRecords[x].Value = value == null ? string.Empty : value.ToString();
        }
        BoothScreens.restoreDefaultVolume = restoreVolumeBox.Checked;

        if (firstModeRadio.Checked)
        {
            BoothScreens.ModeSelection = 0;
        }
        else if (secondModeRadio.Checked)
        {
            BoothScreens.ModeSelection = 1;
        }
        else if (thirdModeRadio.Checked)
        {
            BoothScreens.ModeSelection = 2;
        }
        BoothScreens.mirrorPreview = mirrorBox.Checked;
        BoothScreens.ShowGuide = showGuideBox.Checked;
        BoothScreens.ShowGrid = showGridBox.Checked;

        BoothScreens.MaxItems = BoothScreens.ReadNumber(maxItemsBox, 0, 100000);
        BoothScreens.SoundEnabled = soundEnabledBox.Checked;
        BoothScreens.RepeatCount = BoothScreens.ReadNumber(repeatCountBox, 0, 100000);
        BoothScreens.Alignment = alignLeftRadio.Checked ? 0 : (alignCenterRadio.Checked ? 1 : (alignRightRadio.Checked ? 2 : BoothScreens.Alignment));
        BoothScreens.OrderMode = orderFirstRadio.Checked ? 0 : (orderSecondRadio.Checked ? 1 : (orderThirdRadio.Checked ? 2 : BoothScreens.OrderMode));
        PrintJob.rotatePrinters = rotatePrintersBox.Checked;
        PrintJob.rotationMode = rotateSequentialRadio.Checked ? 0 : (rotateAlternateRadio.Checked ? 1 : (rotateRandomRadio.Checked ? 2 : PrintJob.rotationMode));

        RadioButton[] startModes = new RadioButton[] { startNormalRadio, startMinimizedRadio, startMaximizedRadio, startFullScreenRadio, startKioskRadio, startHiddenRadio };
        for (int x = 0; x < startModes.Length; x++)
        {
            if (startModes[x].Checked)
            {
                BoothScreens.StartupMode = x;
            }
        }
        BoothScreens.AutoStart = autoStartOnRadio.Checked;
        BoothScreens.CheckUpdates = checkUpdatesBox.Checked;
        ProcessGuard.IsRunning = guardRunningBox.Checked;
        ProcessGuard.RunAsAdmin = runAsAdminBox.Checked;
        BoothScreens.PreventSleep = preventSleepBox.Checked;
        BoothScreens.OutputMode = outputModeOneBox.Checked ? 1 : (outputModeTwoBox.Checked ? 2 : 0);

        BoothScreens.OnlineMode = onlineRadio.Checked;
        BoothScreens.ServerName = serverBox.Text;
        BoothScreens.RemoteEnabled = remoteEnabledBox.Checked;
        BoothScreens.RemoteView = remoteViewBox.Checked;
        BoothScreens.RemoteControl = remoteControlBox.Checked;
        BoothScreens.RemoteUpload = remoteUploadBox.Checked;
        BoothScreens.RemoteNotify = remoteNotifyBox.Checked;
        BoothScreens.RemoteLog = remoteLogBox.Checked;

        BoothScreens.UploadEnabled = uploadEnabledBox.Checked;
        UploadQueue.localRoot = localRootBox.Text;
        UploadQueue.remoteRoot = pathBox.Text;
        UploadQueue.userName = userNameBox.Text;
        UploadQueue.password = passwordBox.Text;
        UploadQueue.useSftp = sftpBox.Checked;
        if (UploadQueue.useSftp)
        {
            UploadQueue.idleTimeoutSeconds = BoothScreens.ReadNumber(timeoutBox, 1, 3600);
        }
        else
        {
            UploadQueue.connectTimeoutSeconds = BoothScreens.ReadNumber(timeoutBox, 1, 3600);
        }
        UploadQueue.deferUploads = deferUploadsBox.Checked;
        UploadQueue.pollEnabled = pollBox.Checked;
        BoothScreens.UploadOnStart = uploadOnStartBox.Checked;

        ReportMailer.SenderDisplayName = senderNameBox.Text;
        ReportMailer.SmtpHost = smtpHostBox.Text;
        ReportMailer.TimeoutMinutes = BoothScreens.ReadNumber(smtpTimeoutBox, 1, 1440);
        ReportMailer.SmtpPort = BoothScreens.ReadNumber(smtpPortBox, 1, 65535);
        ReportMailer.UseSsl = sslBox.Checked;
        ReportMailer.SenderAddress = senderAddressBox.Text;
        ReportMailer.SmtpPassword = smtpPasswordBox.Text;

        BoothScreens.UseCustomText = customTextsBox.Checked;
        BoothScreens.BoldText = boldTextBox.Checked;
        BoothScreens.ItalicText = italicTextBox.Checked;
        BoothScreens.ShadowText = shadowTextBox.Checked;
        BoothScreens.TermsText = termsBox.Text;
        if (File.Exists(BoothScreens.TermsFile))
        {
            try
            {
                File.WriteAllText(BoothScreens.TermsFile, termsBox.Text);
            }
            catch (Exception ex)
            {
                BoothScreens.WriteLog(6, 2, ex.Message);
            }
        }
        BoothScreens.ShowTerms = showTermsBox.Checked;
        BoothScreens.RequireTerms = requireTermsBox.Checked;
        BoothScreens.PrintTerms = printTermsBox.Checked;
        BoothScreens.NamedItem language = languageComboBox.SelectedItem as BoothScreens.NamedItem;
        if (language != null && languageChanged)
        {
            BoothScreens.LanguageId = language.Id;
            BoothScreens.eventChanged = true;
        }
        for (int x = 0; x < entryTextBoxes.Count && x < BoothScreens.TextEntries.Count; x++)
        {
            if (entryTextBoxes[x].Text != BoothScreens.TextEntries[x].Value)
            {
                BoothScreens.eventChanged = true;
                BoothScreens.TextEntries[x].Value = entryTextBoxes[x].Text;
                BoothScreens.TextOverrides[BoothScreens.FindTextOverride(BoothScreens.TextEntries[x].Id)].CustomText = entryTextBoxes[x].Text;
            }
        }

        BoothScreens.Interval = BoothScreens.ReadNumber(intervalBox, 0, 100000);
        BoothScreens.Duration = BoothScreens.ReadNumber(durationBox, 0, 100000);
        BoothScreens.RepeatMode = repeatNoneRadio.Checked ? 0 : (repeatDailyRadio.Checked ? 1 : (repeatWeeklyRadio.Checked ? 2 : 3));
        BoothScreens.ScheduleMode = scheduleNoneRadio.Checked ? 0 : (scheduleDailyRadio.Checked ? 1 : (scheduleWeeklyRadio.Checked ? 2 : 3));
        BoothScreens.ScheduleYear = scheduleDatePicker.Value.Year;
        BoothScreens.ScheduleMonth = scheduleDatePicker.Value.Month;
        BoothScreens.ScheduleDay = scheduleDatePicker.Value.Day;
        BoothScreens.ScheduleHour = scheduleTimePicker.Value.Hour;
        BoothScreens.ScheduleMinute = scheduleTimePicker.Value.Minute;
        BoothScreens.EventName = eventNameBox.Text;
        BoothScreens.AutoClose = autoCloseBox.Checked;
        BoothScreens.AutoRestart = autoRestartBox.Checked;
        BoothScreens.RestartHour = BoothScreens.ReadNumber(restartHourBox, 0, 23);
        BoothScreens.RestartMinute = BoothScreens.ReadNumber(restartMinuteBox, 0, 59);

        BoothScreens.Volume = volumeTrackBar.Value;
        BoothScreens.IdleTimeout = idleTrackBar.Value;
        BoothScreens.Shuffle = shuffleBox.Checked;
        BoothScreens.Loop = loopBox.Checked;
        BoothScreens.SortEnabled = sortEnabledBox.Checked;
        BoothScreens.Opacity = opacityTrackBar.Value / 100.0;
        BoothScreens.KeepItems = keepBox.Checked;
        BoothScreens.TagItems = tagBox.Checked;

        ReportMailer.PrimaryRecipients = recipientsBox.Text;
        if (subjectBox.Text != BoothScreens.GetText(140))
        {
            BoothScreens.TextOverrides[BoothScreens.FindTextOverride(140)].CustomText = subjectBox.Text;
        }
        if (bodyBox.Text != BoothScreens.GetText(141))
        {
            BoothScreens.TextOverrides[BoothScreens.FindTextOverride(141)].CustomText = bodyBox.Text;
        }
        ReportMailer.RetryCount = retryRadio.Checked ? Math.Max(ReportMailer.RetryCount, 1) : 0;
        ReportMailer.IncludeAttachment = attachmentBox.Checked;
        ReportMailer.IsSending = sendingBox.Checked;
        ReportMailer.FallbackIndex = BoothScreens.ReadNumber(fallbackBox, 0, 100);
        ReportMailer.AutoSendEnabled = autoSendEmailBox.Checked;

        BoothScreens.HotkeyDelay = BoothScreens.ReadNumber(hotkeyDelayBox, 0, 100000);
        BoothScreens.HotkeysEnabled = hotkeysEnabledBox.Checked;
        BoothScreens.KeyRepeat = keyRepeatBox.Checked;
        BoothScreens.KeyRepeatDelay = BoothScreens.ReadNumber(keyRepeatDelayBox, 0, 100000);
        BoothScreens.softTouchKey = softTouchKeyBox.Checked;
        BoothScreens.softTapKey = softTapKeyBox.Checked;
        RecordList.Records.Clear();
        for (int x = 0; x < listGrid.Rows.Count; x++)
        {
            if (!listGrid.Rows[x].IsNewRow)
            {
                RecordList.Records.Add(JoinCells(listGrid.Rows[x], listGrid.Columns.Count));
            }
        }

        CaptureSettings.ShowPreview = showPreviewBox.Checked;
        CaptureSettings.ShowOverlay = showOverlayBox.Checked;
        CaptureSettings.UseHighQuality = modeOnRadio.Checked;
        CaptureSettings.SaveRawFrames = altModeOnRadio.Checked;
        CaptureSettings.IsRecording = recordingBox.Checked;
        CaptureSettings.RetryCount = BoothScreens.ReadNumber(retryCountBox, 0, 1000);
        CaptureSettings.RetryDelay = BoothScreens.ReadNumber(retryDelayBox, 0, 100000);
        if (baseDirectoryBox.Text != CaptureSettings.BaseDirectory)
        {
            CaptureSettings.SetBaseDirectory(baseDirectoryBox.Text);
        }
        DisplayTarget.Extra.MaxWidth = BoothScreens.ReadNumber(maxWidthBox, 16, 20000);
        DisplayTarget.Extra.MaxHeight = BoothScreens.ReadNumber(maxHeightBox, 16, 20000);
        DisplayTarget.Extra.HasSizeOverride = sizeOverrideBox.Checked;
        DisplayTarget.Extra.WidthOverride = BoothScreens.ReadNumber(widthOverrideBox, 16, 20000);
        DisplayTarget.Extra.HeightOverride = BoothScreens.ReadNumber(heightOverrideBox, 16, 20000);
        DisplayTarget.Extra.SecondaryMaxWidth = BoothScreens.ReadNumber(secondaryMaxWidthBox, 16, 20000);
        DisplayTarget.Extra.SecondaryMaxHeight = BoothScreens.ReadNumber(secondaryMaxHeightBox, 16, 20000);
        CaptureSettings.StepDelay = (int)stepDelayControl.Value;
        DisplayTarget.Extra.HasSecondarySizeOverride = secondarySizeOverrideBox.Checked;
        DisplayTarget.Extra.SecondaryWidthOverride = BoothScreens.ReadNumber(secondaryWidthOverrideBox, 16, 20000);
        DisplayTarget.Extra.SecondaryHeightOverride = BoothScreens.ReadNumber(secondaryHeightOverrideBox, 16, 20000);
        CaptureSettings.IsActivated = activatedBox.Checked;
        CaptureSettings.SaveSnapshots = thirdOptionBox.Checked;
        CaptureSettings.ExportEnabled = exportBox.Checked;

        BoothScreens.SpeechEnabled = lockBox.Checked;
        BoothScreens.confidenceThreshold = levelTrackBar.Value;
        BoothScreens.LineText = linesBox.Text;
        BoothScreens.FaceDetectionEnabled = detectFacesBox.Checked;
        BoothScreens.DetectionSound = detectionSoundBox.Checked;
        BoothScreens.DetectionFile = detectionFileBox.Text;
        BoothScreens.DetectionFolder = detectionFolderBox.Text;
        BoothScreens.DetectionInterval = (int)detectionIntervalBox.Value;
        BoothScreens.ExtraOutput = fourthOptionBox.Checked;
        BoothScreens.ConfirmDelete = confirmBox.Checked;
        if (themeModeComboBox.SelectedIndex >= 0 && themeModeComboBox.SelectedIndex != ThemeManager.CurrentMode)
        {
            ThemeManager.SaveMode(themeModeComboBox.SelectedIndex);
            ThemeManager.LoadLocalizedStrings();
        }
        BoothScreens.ShowTitle = showTitleBox.Checked;
        BoothScreens.ShowLogo = showLogoBox.Checked;
        BoothScreens.ShowDate = showDateBox.Checked;
        BoothScreens.ShowTime = showTimeBox.Checked;
        BoothScreens.ShowCounter = showCounterBox.Checked;
        BoothScreens.ShowFooter = showFooterBox.Checked;
        BoothScreens.StartScreen = startScreenRadio.Checked ? 0 : 1;
        BoothScreens.PathRows.Clear();
        for (int x = 0; x < pathGrid.Rows.Count; x++)
        {
            if (!pathGrid.Rows[x].IsNewRow)
            {
                BoothScreens.PathRows.Add(JoinCells(pathGrid.Rows[x], pathGrid.Columns.Count - 1));
            }
        }
    }

    // A grid row as one setting line: its cells joined with the field separator
    private static string JoinCells(DataGridViewRow row, int count)
    {
        string[] fields = new string[count];
        for (int y = 0; y < count; y++)
        {
            object value = row.Cells[y].Value;
            fields[y] = value == null ? string.Empty : value.ToString();
        }
        return string.Join("ÿ", fields);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
