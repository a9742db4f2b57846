using System;
using System.Windows.Forms;
using WMPLib;
using AxWMPLib;
using System.Drawing;
using MRG.Controls.UI;
using Microsoft.VisualBasic;
using System.IO;
using System.Windows.Input;
using VidGrab;
using System.Collections.Generic;
using TextBox = System.Windows.Forms.TextBox;
using CheckBox = System.Windows.Forms.CheckBox;
using System.Drawing.Printing;
using Xceed.Wpf.Toolkit;
using RadioButton = System.Windows.Forms.RadioButton;
using WindowsInput;
using WindowsInput.Native;
using Ookii.Dialogs.WinForms;
using ComboBox = System.Windows.Forms.ComboBox;
using Control = System.Windows.Forms.Control;
using Microsoft.WindowsAPICodePack.Shell;
using Size = System.Drawing.Size;
using System.Management;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

public sealed partial class CaptureSettingsForm : System.Windows.Forms.Form
{
    private List<System.Windows.Forms.TextBox> entryTextBoxes = new List<System.Windows.Forms.TextBox>();
    private List<System.Windows.Forms.Label> entryLabels = new List<System.Windows.Forms.Label>();

    private bool isInitialLoad = true;
    public CaptureSettingsForm()
    {
        InitializeComponent();

        ThemeManager.ApplyDarkTheme(this);

        listGrid.Columns[0].HeaderText = ThemeManager.GetLocalizedString(4488);
        listGrid.Columns[1].HeaderText = ThemeManager.GetLocalizedString(4489);
        listGrid.Columns[2].HeaderText = ThemeManager.GetLocalizedString(4490);

        toolTip.SetToolTip(maxWidthBox, ThemeManager.GetLocalizedString(4295));
        toolTip.SetToolTip(maxHeightBox, ThemeManager.GetLocalizedString(4295));
        toolTip.SetToolTip(secondaryMaxWidthBox, ThemeManager.GetLocalizedString(4255));
        toolTip.SetToolTip(secondaryMaxHeightBox, ThemeManager.GetLocalizedString(4255));

        System.Windows.Forms.ControlExtension.Draggable(dragPanel, true);

        presetPanel.Location = new System.Drawing.Point(sourcePanel.Left + 1, sourcePanel.Top + 45);
        if (BoothScreens.SourceMode == 1)
        {
            customSourceRadio.Checked = true;
        }
        else
        {
            presetRadio.Checked = true;
        }

        WebcamPreview.FillComboBox(presetComboBox);

        UpdatePresetControls();
        if (ThemeManager.IsDarkTheme)
        {
            backColorPanel.BackColor = System.Drawing.Color.White;
            foreColorPanel.BackColor = System.Drawing.Color.White;
        }

        mainTabControl.TabPages[0].Text = ThemeManager.GetLocalizedString(4002);
        mainTabControl.TabPages[1].Text = ThemeManager.GetLocalizedString(4200);
        mainTabControl.TabPages[2].Text = ThemeManager.GetLocalizedString(4150);
        mainTabControl.TabPages[3].Text = ThemeManager.GetLocalizedString(4300);
        mainTabControl.TabPages[4].Text = ThemeManager.GetLocalizedString(4350);
        mainTabControl.TabPages[5].Text = ThemeManager.GetLocalizedString(4400);
        mainTabControl.TabPages[6].Text = ThemeManager.GetLocalizedString(4450);
        mainTabControl.TabPages[7].Text = ThemeManager.GetLocalizedString(4500);
        mainTabControl.TabPages[8].Text = ThemeManager.GetLocalizedString(4549);
        mainTabControl.TabPages[9].Text = ThemeManager.GetLocalizedString(4600);
        mainTabControl.TabPages[10].Text = ThemeManager.GetLocalizedString(5800);

        itemGrid.Columns[1].HeaderText = ThemeManager.GetLocalizedString(4161);
        itemGrid.Columns[2].HeaderText = ThemeManager.GetLocalizedString(4162);

        generalTabControl.TabPages[0].Text = ThemeManager.GetLocalizedString(4130);
        generalTabControl.TabPages[1].Text = ThemeManager.GetLocalizedString(4001);
        generalTabControl.TabPages[2].Text = ThemeManager.GetLocalizedString(4100);
        generalTabControl.TabPages[3].Text = ThemeManager.GetLocalizedString(4199);
        generalTabControl.TabPages[4].Text = ThemeManager.GetLocalizedString(4249);

        sectionTabControl.TabPages[0].Text = ThemeManager.GetLocalizedString(4451);
        sectionTabControl.TabPages[1].Text = ThemeManager.GetLocalizedString(4459);
        sectionTabControl.TabPages[2].Text = ThemeManager.GetLocalizedString(4471);
        sectionTabControl.TabPages[3].Text = ThemeManager.GetLocalizedString(4486);
        sectionTabControl.TabPages[4].Text = ThemeManager.GetLocalizedString(4487);
        foreach (object key in Enum.GetValues(typeof(VirtualKeyCode)))
        {
            keyComboOne.Items.Add(key.ToString());
            keyComboTwo.Items.Add(key.ToString());
            keyComboThree.Items.Add(key.ToString());
            keyComboFour.Items.Add(key.ToString());
            keyComboFive.Items.Add(key.ToString());
            keyComboSix.Items.Add(key.ToString());
        }

        startDelayBox.Text = BoothScreens.StartDelay.ToString();
        screenWidthBox.Text = BoothScreens.ScreenWidth.ToString();
        screenHeightBox.Text = BoothScreens.ScreenHeight.ToString();
        startDelayEnabledBox.Checked = BoothScreens.StartDelayEnabled;
        hideCursorBox.Checked = BoothScreens.HideCursor;
        noteLabel.Text = ThemeManager.GetLocalizedString(4220); ;
        hintLabel.Text = ThemeManager.GetLocalizedString(4221); ;

        if (BoothScreens.LayoutName == StringResolver.LookupString(1204583433))
        {
            standardLayoutRadio.Checked = true;
        }
        else
        {
            customLayoutRadio.Checked = true;
        }
        layoutLockBox.Checked = BoothScreens.LayoutLocked;

        if (!BoothScreens.HasFeature(2, false, true))
        {
            autoSendEmailBox.ForeColor = System.Drawing.Color.DimGray;
            extraOptionBox.ForeColor = System.Drawing.Color.DimGray;
            scheduleOptionBox.ForeColor = System.Drawing.Color.DimGray;
            scheduleDailyRadio.ForeColor = System.Drawing.Color.DimGray;
            rotatePrintersBox.ForeColor = System.Drawing.Color.DimGray;
            scheduleWeeklyRadio.ForeColor = System.Drawing.Color.DimGray;
            scheduleCustomRadio.ForeColor = System.Drawing.Color.DimGray;
            fourthOptionBox.ForeColor = System.Drawing.Color.DimGray;
            networkOptionBox.ForeColor = System.Drawing.Color.DimGray;
            logErrorsBox.ForeColor = System.Drawing.Color.DimGray;
            linkOptionBox.ForeColor = System.Drawing.Color.DimGray;
            syncOptionBox.ForeColor = System.Drawing.Color.DimGray;
            relayOptionBox.ForeColor = System.Drawing.Color.DimGray;
            logEventsBox.ForeColor = System.Drawing.Color.DimGray;
            outputModeOneBox.ForeColor = System.Drawing.Color.DimGray;
            outputModeTwoBox.ForeColor = System.Drawing.Color.DimGray;
        }

        if (!BoothScreens.HasFeature(3, false, true))
        {
            thirdModeRadio.ForeColor = System.Drawing.Color.DimGray;
            modeOnRadio.ForeColor = System.Drawing.Color.DimGray;
            altModeOnRadio.ForeColor = System.Drawing.Color.DimGray;
            hotkeysEnabledBox.ForeColor = System.Drawing.Color.DimGray;
            recordingBox.ForeColor = System.Drawing.Color.DimGray;
            cloudOptionBox.ForeColor = System.Drawing.Color.DimGray;
            watermarkBox.ForeColor = System.Drawing.Color.DimGray;
            styleOneRadio.ForeColor = System.Drawing.Color.DimGray;
            styleTwoRadio.ForeColor = System.Drawing.Color.DimGray;
            styleThreeRadio.ForeColor = System.Drawing.Color.DimGray;
            watermarkBox.ForeColor = System.Drawing.Color.DimGray;
            overlayBox.ForeColor = System.Drawing.Color.DimGray;

            browseButton.ForeColor = ThemeManager.GetTextColor();
            testButton.ForeColor = ThemeManager.GetTextColor();
            editButton.ForeColor = ThemeManager.GetTextColor();
        }
        quantizeBox.Checked = ImageAnimator.UseQuantize;
        threadBox.Checked = ImageAnimator.RunInThread;
        qualityBox.Text = ImageAnimator.QualityPercent.ToString();
        frameDelayBox.Text = ImageAnimator.FrameDelaySeconds.ToString();

        if (ImageAnimator.ReuseSourceFrames)
        {
            reuseFramesRadio.Checked = true;
        }
        else
        {
            newFramesRadio.Checked = true;
        }
        watermarkBox.Checked = BoothScreens.WatermarkEnabled;
        watermarkTextBox.Text = BoothScreens.WatermarkText;
        watermarkShadowBox.Checked = BoothScreens.WatermarkShadow;
        lightThemeBox.Checked = !ThemeManager.IsDarkTheme;
        autoSaveBox.Checked = BoothScreens.AutoSave;
        logEventsBox.Checked = BoothScreens.LogEvents;
        logErrorsBox.Checked = BoothScreens.LogErrors;
        logVerboseBox.Checked = BoothScreens.LogVerbose;
        autoUpdateBox.Checked = BoothScreens.AutoUpdate;
        overlayBox.Checked = BoothScreens.OverlayEnabled;
        overlayTextBox.Text = BoothScreens.OverlayText;
        overlayFileBox.Text = BoothScreens.OverlayFile;
        LoadCameraSettings();
        LoadDeviceLists();
        LoadVideoCompressor();
        LoadAudioCompressor();
        LoadPrinterLists();
        if (BoothScreens.GetOutputFolder() == null || BoothScreens.GetOutputFolder() == String.Empty)
        {
            BoothScreens.SetBaseFolder(BoothScreens.DefaultFolder);
        }

        LoadFolderSettings();
        LoadOutputSettings();
        LoadSoundSettings();

        switch (BoothScreens.ModeSelection)
        {
            case 0: firstModeRadio.Checked = true; break;
            case 1: secondModeRadio.Checked = true; break;
            case 2: thirdModeRadio.Checked = true; break;
        }

        mirrorBox.Checked = BoothScreens.MirrorPreview;
        showGuideBox.Checked = BoothScreens.ShowGuide;
        showGridBox.Checked = BoothScreens.ShowGrid;

        UpdateModeControls();

        maxItemsBox.Text = BoothScreens.MaxItems.ToString();
        soundEnabledBox.Checked = BoothScreens.SoundEnabled;
        repeatCountBox.Text = BoothScreens.RepeatCount.ToString();

        switch (BoothScreens.Alignment)
        {
            case 0: alignLeftRadio.Checked = true; break;
            case 1: alignCenterRadio.Checked = true; break;
            case 2: alignRightRadio.Checked = true; break;
        }

        switch (BoothScreens.OrderMode)
        {
            case 0: orderFirstRadio.Checked = true; break;
            case 1: orderSecondRadio.Checked = true; break;
            case 2: orderThirdRadio.Checked = true; break;
        }

        rotatePrintersBox.Checked = PrintJob.rotatePrinters;
        switch (PrintJob.rotationMode)
        {
            case 0: rotateSequentialRadio.Checked = true; break;
            case 1: rotateAlternateRadio.Checked = true; break;
            case 2: rotateRandomRadio.Checked = true; break;
        }

        switch (BoothScreens.StartupMode)
        {
            case 0: startNormalRadio.Checked = true; break;
            case 1: startMinimizedRadio.Checked = true; break;
            case 2: startMaximizedRadio.Checked = true; break;
            case 3: startFullScreenRadio.Checked = true; break;
            case 4: startKioskRadio.Checked = true; break;
            case 5: startHiddenRadio.Checked = true; break;
        }

        if (BoothScreens.AutoStart)
        {
            autoStartOnRadio.Checked = true;
        }
        else
        {
            autoStartOffRadio.Checked = true;
        }

        checkUpdatesBox.Checked = BoothScreens.CheckUpdates;
        guardRunningBox.Checked = ProcessGuard.IsRunning;
        runAsAdminBox.Checked = ProcessGuard.RunAsAdmin;
        preventSleepBox.Checked = BoothScreens.PreventSleep;
        outputModeOneBox.Checked = (BoothScreens.OutputMode == 1);
        outputModeTwoBox.Checked = (BoothScreens.OutputMode == 2);

        licensePanel.Visible = BoothScreens.AccessCode != string.Empty;
        if (BoothScreens.OnlineMode)
        {
            onlineRadio.Checked = true;
        }
        else
        {
            offlineRadio.Checked = true;
        }

        serverBox.Text = BoothScreens.ServerName;
        remoteEnabledBox.Checked = BoothScreens.RemoteEnabled;
        remoteViewBox.Checked = BoothScreens.RemoteView;
        remoteControlBox.Checked = BoothScreens.RemoteControl;
        remoteUploadBox.Checked = BoothScreens.RemoteUpload;
        remoteNotifyBox.Checked = BoothScreens.RemoteNotify;
        remoteLogBox.Checked = BoothScreens.RemoteLog;

        if (BoothScreens.AccessCode != string.Empty)
        {
            accountLabel.Text = statusLabel.Text = StringResolver.LookupString(1204628359);
        }

        uploadEnabledBox.Checked = BoothScreens.UploadEnabled;
        localRootBox.Text = UploadQueue.localRoot;
        pathBox.Text = UploadQueue.remoteRoot;
        userNameBox.Text = UploadQueue.userName;
        passwordBox.Text = UploadQueue.password;
        if (UploadQueue.useSftp)
        {
            timeoutBox.Text = UploadQueue.idleTimeoutSeconds.ToString();
        }
        else
        {
            timeoutBox.Text = UploadQueue.connectTimeoutSeconds.ToString();
        }
        deferUploadsBox.Checked = UploadQueue.deferUploads;
        pollBox.Checked = UploadQueue.pollEnabled;
        uploadOnStartBox.Checked = BoothScreens.UploadOnStart;
        sftpBox.Checked = UploadQueue.useSftp;
        senderNameBox.Text = ReportMailer.SenderDisplayName;
        smtpHostBox.Text = ReportMailer.SmtpHost;

        smtpTimeoutBox.Text = ReportMailer.TimeoutMinutes.ToString();
        smtpPortBox.Text = ReportMailer.SmtpPort.ToString();

        sslBox.Checked = ReportMailer.UseSsl;
        senderAddressBox.Text = ReportMailer.SenderAddress;
        smtpPasswordBox.Text = ReportMailer.SmtpPassword;

        customTextsBox.Checked = BoothScreens.UseCustomText;
        boldTextBox.Checked = BoothScreens.BoldText;
        italicTextBox.Checked = BoothScreens.ItalicText;
        shadowTextBox.Checked = BoothScreens.ShadowText;

        if (File.Exists(BoothScreens.TermsFile))
        {
            termsBox.Text = File.ReadAllText(BoothScreens.TermsFile);
            clearTermsButton.Enabled = true;
        }
        else if (BoothScreens.TermsText != string.Empty)
        {
            termsBox.Text = BoothScreens.TermsText;
            clearTermsButton.Enabled = true;
        }
        else
        {
            clearTermsButton.Enabled = false;
        }

        showTermsBox.Checked = BoothScreens.ShowTerms;
        requireTermsBox.Checked = BoothScreens.RequireTerms;
        printTermsBox.Checked = BoothScreens.PrintTerms;
        BoothScreens.IsIgnoredName(BoothScreens.LanguageName);
        for (int x = 0; x < BoothScreens.Languages.Count; x++)
        {
            languageComboBox.Items.Add(BoothScreens.Languages[x]);
            if (BoothScreens.LanguageName == BoothScreens.Languages[x].Name)
            {
                languageComboBox.SelectedIndex = x;
            }
        }
        RebuildEntryControls();
        LoadLanguageOptions();
        LoadTextOptions();

        intervalBox.Text = BoothScreens.Interval.ToString();
        durationBox.Text = BoothScreens.Duration.ToString();

        if (BoothScreens.RepeatMode == 0)
        {
            repeatNoneRadio.Checked = true;
        }
        else if (BoothScreens.RepeatMode == 1)
        {
            repeatDailyRadio.Checked = true;
        }
        else if (BoothScreens.RepeatMode == 2)
        {
            repeatWeeklyRadio.Checked = true;
        }
        else
        {
            repeatOtherRadio.Checked = true;
        }

        if (BoothScreens.ScheduleMode == 0)
        {
            scheduleNoneRadio.Checked = true;
        }
        else if (BoothScreens.ScheduleMode == 1)
        {
            scheduleDailyRadio.Checked = true;
        }
        else if (BoothScreens.ScheduleMode == 2)
        {
            scheduleWeeklyRadio.Checked = true;
        }
        else
        {
            scheduleCustomRadio.Checked = true;
        }

        scheduleDatePicker.Value = new DateTime(BoothScreens.ScheduleYear, BoothScreens.ScheduleMonth, BoothScreens.ScheduleDay);
        scheduleTimePicker.Value = new DateTime(BoothScreens.ScheduleYear, BoothScreens.ScheduleMonth, BoothScreens.ScheduleDay, BoothScreens.ScheduleHour, BoothScreens.ScheduleMinute, 0);

        eventNameBox.Text = BoothScreens.EventName;
        autoCloseBox.Checked = BoothScreens.AutoClose;
        autoRestartBox.Checked = BoothScreens.AutoRestart;

        restartHourBox.Text = BoothScreens.RestartHour.ToString();
        restartMinuteBox.Text = BoothScreens.RestartMinute.ToString();

        volumeTrackBar.Value = BoothScreens.Volume;
        idleTrackBar.Value = BoothScreens.IdleTimeout;
        shuffleBox.Checked = BoothScreens.Shuffle;
        loopBox.Checked = BoothScreens.Loop;
        sortEnabledBox.Checked = BoothScreens.SortEnabled;
        opacityTrackBar.Value = (int)(BoothScreens.Opacity * 100);
        keepBox.Checked = BoothScreens.KeepItems;
        tagBox.Checked = BoothScreens.TagItems;

        autoStartInitial = BoothScreens.AutoStart;
        recipientsBox.Text = ReportMailer.PrimaryRecipients;
        subjectBox.Text = BoothScreens.GetEntryText(140);
        bodyBox.Text = BoothScreens.GetEntryText(141);

        if (ReportMailer.RetryCount == 0)
        {
            noRetryRadio.Checked = true;
        }
        else
        {
            retryRadio.Checked = true;
        }

        attachmentBox.Checked = ReportMailer.IncludeAttachment;
        sendingBox.Checked = ReportMailer.IsSending;
        fallbackBox.Text = ReportMailer.FallbackIndex.ToString();
        autoSendEmailBox.Checked = ReportMailer.AutoSendEnabled;
        UpdateEmailControls();

        hotkeyDelayBox.Text = BoothScreens.HotkeyDelay.ToString();
        hotkeysEnabledBox.Checked = BoothScreens.HotkeysEnabled;
        keyRepeatBox.Checked = BoothScreens.KeyRepeat;
        keyRepeatDelayBox.Text = BoothScreens.KeyRepeatDelay.ToString();

        showPreviewBox.Checked = CaptureSettings.ShowPreview;
        showOverlayBox.Checked = CaptureSettings.ShowOverlay;
        if (CaptureSettings.UseHighQuality)
        {
            modeOnRadio.Checked = true;
        }
        else
        {
            modeOffRadio.Checked = true;
        }

        if (CaptureSettings.SaveRawFrames)
        {
            altModeOnRadio.Checked = true;
        }
        else
        {
            altModeOffRadio.Checked = true;
        }

        recordingBox.Checked = CaptureSettings.IsRecording;
        retryCountBox.Text = CaptureSettings.RetryCount.ToString();
        retryDelayBox.Text = CaptureSettings.RetryDelay.ToString();
        baseDirectoryBox.Text = CaptureSettings.BaseDirectory;

        maxWidthBox.Text = DisplayTarget.CaptureProfileTwo.MaxWidth.ToString();
        maxHeightBox.Text = DisplayTarget.CaptureProfileTwo.MaxHeight.ToString();
        sizeOverrideBox.Checked = DisplayTarget.CaptureProfileTwo.HasSizeOverride;
        widthOverrideBox.Text = DisplayTarget.CaptureProfileTwo.WidthOverride.ToString();
        heightOverrideBox.Text = DisplayTarget.CaptureProfileTwo.HeightOverride.ToString();
        secondaryMaxWidthBox.Text = DisplayTarget.CaptureProfileTwo.SecondaryMaxWidth.ToString();
        secondaryMaxHeightBox.Text = DisplayTarget.CaptureProfileTwo.SecondaryMaxHeight.ToString();
        stepDelayControl.Value = CaptureSettings.StepDelay;
        secondarySizeOverrideBox.Checked = DisplayTarget.CaptureProfileTwo.HasSecondarySizeOverride;
        secondaryWidthOverrideBox.Text = DisplayTarget.CaptureProfileTwo.SecondaryWidthOverride.ToString();
        secondaryHeightOverrideBox.Text = DisplayTarget.CaptureProfileTwo.SecondaryHeightOverride.ToString();
        activatedBox.Checked = CaptureSettings.IsActivated;
        thirdOptionBox.Checked = CaptureSettings.SaveSnapshots;
        exportBox.Checked = CaptureSettings.ExportEnabled;

        lockBox.Checked = BoothScreens.LockEnabled;
        levelTrackBar.Value = BoothScreens.confidenceThreshold;
        linesBox.Text = BoothScreens.LineText;
        detectFacesBox.Checked = BoothScreens.DetectFaces;
        detectionSoundBox.Checked = BoothScreens.DetectionSound;
        detectionFileBox.Text = BoothScreens.DetectionFile;
        detectionFolderBox.Text = BoothScreens.DetectionFolder;
        detectionIntervalBox.Value = BoothScreens.DetectionInterval;

        UpdateDetectionControls();

        fourthOptionBox.Checked = BoothScreens.ExtraOutput;
        confirmBox.Checked = BoothScreens.ConfirmDelete;

        themeModeComboBox.Items.Add(ThemeManager.GetLocalizedString(30000));
        themeModeComboBox.Items.Add(ThemeManager.GetLocalizedString(30003));
        themeModeComboBox.Items.Add(ThemeManager.GetLocalizedString(30001));
        themeModeComboBox.Items.Add(ThemeManager.GetLocalizedString(30002));
        themeModeComboBox.SelectedIndex = ThemeManager.CurrentMode;

        showTitleBox.Checked = BoothScreens.ShowTitle;
        showLogoBox.Checked = BoothScreens.ShowLogo;
        showDateBox.Checked = BoothScreens.ShowDate;
        showTimeBox.Checked = BoothScreens.ShowTime;
        showCounterBox.Checked = BoothScreens.ShowCounter;
        showFooterBox.Checked = BoothScreens.ShowFooter;

        if (BoothScreens.StartScreen == 0)
        {
            startScreenRadio.Checked = true;
        }
        else
        {
            resumeScreenRadio.Checked = true;
        }

        for (int x = 0; x < pathGrid.ColumnCount - 1; x++)
        {
            pathGrid.Columns[x].HeaderText = ThemeManager.GetLocalizedString(4577 + x);
        }
        pathGrid.Rows.Clear();
        for (int x = 0; x < BoothScreens.PathRows.Count; x++)
        {
            string[] fields = BoothScreens.PathRows[x].Split('ÿ');

            pathGrid.Rows.Add();
            for (int y = 1; y < pathGrid.Columns.Count; y++)
            {
                pathGrid.Rows[pathGrid.Rows.Count - 1].Cells[y].Value = StringResolver.LookupString(1204580558);
            }
            pathGrid.Rows[pathGrid.Rows.Count - 1].Cells[pathGrid.Columns.Count - 2].Value = string.Empty;

            try
            {
                for (int y = 0; y < fields.Length; y++)
                {
                    pathGrid.Rows[pathGrid.Rows.Count - 1].Cells[y].Value = fields[y];
                }
            }
            catch
            {
            }
        }
        isInitialLoad = false;
    }

    private void RebuildEntryControls()
    {
        entryPanel.Hide();

        for (int i = 0; i < entryTextBoxes.Count; i++)
        {
            entryTextBoxes[i].Parent = null;
            Controls.Remove(entryTextBoxes[i]);
        }
        entryTextBoxes.Clear();

        for (int i = 0; i < entryLabels.Count; i++)
        {
            entryLabels[i].Parent = null;
            Controls.Remove(entryLabels[i]);
        }
        entryLabels.Clear();

        for (int row = 0; row < BoothScreens.TextEntries.Count; row++)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            System.Windows.Forms.Label titleLabel = new System.Windows.Forms.Label();
            entryLabels.Add(titleLabel);
            titleLabel.AutoSize = false;
            titleLabel.BackColor = System.Drawing.Color.AliceBlue;
            titleLabel.ForeColor = System.Drawing.Color.Black;
            titleLabel.Text = BoothScreens.TextEntries[row].Title;
            Controls.Add(titleLabel);
            titleLabel.Parent = entryPanel;
            titleLabel.Location = new System.Drawing.Point(BoothScreens.ScaleByFactor(3), BoothScreens.ScaleByFactor(3 + row * 82));
            titleLabel.Size = new System.Drawing.Size(BoothScreens.ScaleByFactor(320), BoothScreens.ScaleByFactor(80));

            System.Windows.Forms.TextBox valueBox = new System.Windows.Forms.TextBox();
            entryTextBoxes.Add(valueBox);
            valueBox.RightToLeft = ImageLoader.IsRightToLeft()
                ? System.Windows.Forms.RightToLeft.Yes
                : System.Windows.Forms.RightToLeft.No;
            valueBox.Text = BoothScreens.TextEntries[row].Value;
            if (BoothScreens.TextEntries[row].Id == 140)
            {
                subjectEntryBox = valueBox;
            }
            if (BoothScreens.TextEntries[row].Id == 141)
            {
                bodyEntryBox = valueBox;
            }
            valueBox.BackColor = System.Drawing.Color.White;
            valueBox.ForeColor = System.Drawing.Color.Black;
            valueBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            Controls.Add(valueBox);
            valueBox.Parent = entryPanel;
            valueBox.Location = new System.Drawing.Point(BoothScreens.ScaleByFactor(326), BoothScreens.ScaleByFactor(3 + row * 82));
            valueBox.Multiline = true;
            valueBox.Size = new System.Drawing.Size(BoothScreens.ScaleByFactor(320), BoothScreens.ScaleByFactor(80));

            System.Windows.Forms.Label hintLabel = new System.Windows.Forms.Label();
            entryLabels.Add(hintLabel);
            hintLabel.AutoSize = false;
            hintLabel.BackColor = System.Drawing.Color.LightYellow;
            hintLabel.ForeColor = System.Drawing.Color.Black;
            hintLabel.Text = BoothScreens.TextEntries[row].Hint;
            Controls.Add(hintLabel);
            hintLabel.Parent = entryPanel;
            hintLabel.Location = new System.Drawing.Point(BoothScreens.ScaleByFactor(648), BoothScreens.ScaleByFactor(3 + row * 82));
            hintLabel.Size = new System.Drawing.Size(BoothScreens.ScaleByFactor(200), BoothScreens.ScaleByFactor(80));
        }

        entryPanel.Height = entryTextBoxes[entryTextBoxes.Count - 1].Top + BoothScreens.ScaleByFactor(84);
        customTextsBox.Checked = BoothScreens.UseCustomText;
        entryScrollBar.Maximum = entryPanel.Height;
        entryScrollBar.LargeChange = 320;
        entryPanel.Show();
        Cursor = System.Windows.Forms.Cursors.Default;
    }

    private void ApplyCameraControls()
    {
        if (CaptureDevice.IsCameraControlSettingAvailable(TCameraControl.cc_Zoom))
        {
            ClampCameraControlToTrackBar(zoomTrackBar, TCameraControl.cc_Zoom,
                ref DisplayTarget.Primaries[cameraIndex].grabber.Zoom);
            try
            {
                CaptureDevice.SetCameraControl(TCameraControl.cc_Zoom, false, false,
                    DisplayTarget.Primaries[cameraIndex].grabber.Zoom);
                zoomTrackBar.Value = DisplayTarget.Primaries[cameraIndex].grabber.Zoom;
            }
            catch
            {
                int x = CaptureDevice.CameraControlValue(TCameraControl.cc_Zoom);
                if (x < zoomTrackBar.Minimum)
                {
                    x = zoomTrackBar.Minimum;
                }
                if (x > zoomTrackBar.Maximum)
                {
                    x = zoomTrackBar.Maximum;
                }
                zoomTrackBar.Value = x;
                DisplayTarget.Primaries[cameraIndex].grabber.Zoom = zoomTrackBar.Value;
            }
        }

        if (CaptureDevice.IsCameraControlSettingAvailable(TCameraControl.cc_Pan))
        {
            try
            {
                CaptureDevice.SetCameraControl(TCameraControl.cc_Pan, false, false,
                    DisplayTarget.Primaries[cameraIndex].grabber.Pan);
            }
            catch
            {
                DisplayTarget.Primaries[cameraIndex].grabber.Pan = CaptureDevice.CameraControlValue(TCameraControl.cc_Pan);
            }
        }

        if (CaptureDevice.IsCameraControlSettingAvailable(TCameraControl.cc_Tilt))
        {
            try
            {
                CaptureDevice.SetCameraControl(TCameraControl.cc_Tilt, false, false,
                    DisplayTarget.Primaries[cameraIndex].grabber.Tilt);
            }
            catch
            {
                DisplayTarget.Primaries[cameraIndex].grabber.Tilt = CaptureDevice.CameraControlValue(TCameraControl.cc_Tilt);
            }
        }
    }

    private void ClampCameraControlToTrackBar(System.Windows.Forms.TrackBar trackBar, VidGrab.TCameraControl control, ref int value)
    {
        int min = CaptureDevice.CameraControlMin(control);
        int max = CaptureDevice.CameraControlMax(control);

        trackBar.Minimum = min;
        trackBar.Maximum = max;

        if (value < min)
        {
            value = min;
        }

        if (value > max)
        {
            value = max;
        }
    }

    private void ClampVideoQualityToTrackBar(System.Windows.Forms.TrackBar trackBar, TVideoQuality quality, ref int value)
    {
        int min = CaptureDevice.VideoQualityMin(quality);
        int max = CaptureDevice.VideoQualityMax(quality);

        trackBar.Minimum = min;
        trackBar.Maximum = max;

        if (value < min)
        {
            value = min;
        }

        if (value > max)
        {
            value = max;
        }
    }

    private void LoadVideoFormatSelections()
    {
        BoothScreens.FillComboBox(primarySizeComboBox, CaptureDevice.VideoSizes, CaptureDevice.VideoSize, true);
        primarySizeComboBox.Items.Insert(0, ThemeManager.GetLocalizedString(30100));

        BoothScreens.FillComboBox(secondarySizeComboBox, CaptureDevice.VideoSizes, CaptureDevice.VideoSize, true);
        secondarySizeComboBox.Items.Insert(0, StringResolver.LookupString(1204628374));

        BoothScreens.FillComboBox(subtypeComboBox, CaptureDevice.VideoSubtypes, CaptureDevice.VideoSubtype, true);

        try
        {
            bool foundPrimary = false;
            bool foundSecondary = false;
            for (int x = 0; x < primarySizeComboBox.Items.Count; x++)
            {
                if (primarySizeComboBox.Items[x].ToString() == DisplayTarget.Primaries[cameraIndex].Caption)
                {
                    primarySizeComboBox.SelectedIndex = x;
                    DisplayTarget.Primaries[cameraIndex].IsEnabled = primarySizeWarning.Visible = false;
                    foundPrimary = true;
                }

                if (secondarySizeComboBox.Items[x].ToString() == DisplayTarget.Primaries[cameraIndex].Detail)
                {
                    secondarySizeComboBox.SelectedIndex = x;
                    DisplayTarget.Primaries[cameraIndex].IsVisible = secondarySizeWarning.Visible = false;
                    foundSecondary = true;
                }
            }

            if (!foundPrimary)
            {
                primarySizeComboBox.SelectedIndex = 0;
                ResetPrimarySize();
            }
            if (!foundSecondary)
            {
                secondarySizeComboBox.SelectedIndex = 0;
                ResetSecondarySize();
            }
        }
        catch
        {
        }

        try
        {
            bool found = false;
            for (int x = 0; x < subtypeComboBox.Items.Count; x++)
            {
                if (subtypeComboBox.Items[x].ToString() == DisplayTarget.Primaries[cameraIndex].grabber.VideoSubtype)
                {
                    subtypeComboBox.SelectedIndex = x;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                subtypeComboBox.SelectedIndex = 0;
                DisplayTarget.Primaries[cameraIndex].grabber.VideoSubtype = subtypeComboBox.Text;
            }
        }
        catch
        {
        }
    }

    private void SelectPrimaryAudioFormat()
    {
        BoothScreens.FillComboBox(primaryAudioComboBox, CaptureDevice.AudioFormats, (int)CaptureDevice.AudioFormat, false);

        try
        {
            bool found = false;
            for (int x = 0; x < primaryAudioComboBox.Items.Count; x++)
            {
                if (primaryAudioComboBox.Items[x].ToString() == DisplayTarget.Primaries[cameraIndex].grabber.AudioFormatPrimary)
                {
                    primaryAudioComboBox.SelectedIndex = x;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                primaryAudioComboBox.SelectedIndex = 0;
                DisplayTarget.Primaries[cameraIndex].grabber.AudioFormatPrimary = primaryAudioComboBox.Text;
            }
        }
        catch
        {
        }
    }

    private void SelectSecondaryAudioFormat()
    {
        BoothScreens.FillComboBox(secondaryAudioComboBox, CaptureDevice.AudioFormats, (int)CaptureDevice.AudioFormat, false);

        try
        {
            bool found = false;
            for (int x = 0; x < secondaryAudioComboBox.Items.Count; x++)
            {
                if (secondaryAudioComboBox.Items[x].ToString() == DisplayTarget.Primaries[cameraIndex].grabber.AudioFormatSecondary)
                {
                    secondaryAudioComboBox.SelectedIndex = x;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                secondaryAudioComboBox.SelectedIndex = 0;
                DisplayTarget.Primaries[cameraIndex].grabber.AudioFormatSecondary = secondaryAudioComboBox.Text;
            }
        }
        catch
        {
        }
    }

    private void PopulateNumberCombo()
    {
        numberComboBox.Items.Clear();
        for (int x = 0; x < 31; x++)
        {
            numberComboBox.Items.Add(x);
        }
        numberComboBox.SelectedIndex = (int)DisplayTarget.Primaries[cameraIndex].grabber.NumberValue;
    }

    private void PopulateSecondNumberCombo()
    {
        secondNumberComboBox.Items.Clear();
        secondNumberComboBox.Items.Add(ThemeManager.GetLocalizedString(3209));
        for (int x = 1; x < 31; x++)
        {
            secondNumberComboBox.Items.Add(x);
        }

        secondNumberComboBox.SelectedIndex = (int)DisplayTarget.Primaries[cameraIndex].grabber.SecondNumberValue;
        PopulateNumberCombo();
    }

    private void LoadVideoCompressor()
    {
        BoothScreens.FillComboBox(videoCompressorComboBox, CaptureDevice.VideoCompressors, CaptureDevice.VideoCompressor, true);
        videoCompressorComboBox.Text = DisplayTarget.Primaries[cameraIndex].grabber.VideoCompressor;
        DisplayTarget.Primaries[cameraIndex].grabber.VideoCompressor = videoCompressorComboBox.Text;
    }

    private void LoadAudioCompressor()
    {
        BoothScreens.FillComboBox(audioCompressorComboBox, CaptureDevice.AudioCompressors, CaptureDevice.AudioCompressor, true);
        audioCompressorComboBox.Text = DisplayTarget.Primaries[cameraIndex].grabber.AudioCompressor;
        DisplayTarget.Primaries[cameraIndex].grabber.AudioCompressor = audioCompressorComboBox.Text;
    }

    private void LoadPrinterLists()
    {
        printerComboBoxOne.Items.Clear();
        printerComboBoxTwo.Items.Clear();
        printerComboBoxThree.Items.Clear();
        printerComboBoxFour.Items.Clear();

        printerComboBoxOne.Items.Add(PrintJob.NoPrinter);
        printerComboBoxTwo.Items.Add(PrintJob.NoPrinter);
        printerComboBoxThree.Items.Add(PrintJob.NoPrinter);
        printerComboBoxFour.Items.Add(PrintJob.NoPrinter);

        try
        {
            foreach (string x in PrinterSettings.InstalledPrinters)
            {
                printerComboBoxOne.Items.Add(x);
                printerComboBoxTwo.Items.Add(x);
                printerComboBoxThree.Items.Add(x);
                printerComboBoxFour.Items.Add(x);
            }

            if (PrintJob.printerNames[0] == String.Empty)
            {
                printerComboBoxOne.SelectedIndex = 0;
                printerStatusLabelOne.Text = string.Empty;
            }
            else
            {
                printerComboBoxOne.Text = PrintJob.printerNames[0];
                PrintJob.printerNames[0] = printerComboBoxOne.Text;
            }

            if (PrintJob.printerNames[1] == String.Empty)
            {
                printerComboBoxTwo.SelectedIndex = 0;
                printerStatusLabelTwo.Text = string.Empty;
            }
            else
            {
                printerComboBoxTwo.Text = PrintJob.printerNames[1];
                PrintJob.printerNames[1] = printerComboBoxTwo.Text;
            }

            if (PrintJob.printerNames[2] == String.Empty)
            {
                printerComboBoxThree.SelectedIndex = 0;
                printerStatusLabelThree.Text = string.Empty;
            }
            else
            {
                printerComboBoxThree.Text = PrintJob.printerNames[2];
                PrintJob.printerNames[2] = printerComboBoxThree.Text;
            }

            if (PrintJob.printerNames[3] == String.Empty)
            {
                printerComboBoxFour.SelectedIndex = 0;
                printerStatusLabelFour.Text = string.Empty;
            }
            else
            {
                printerComboBoxFour.Text = PrintJob.printerNames[3];
                PrintJob.printerNames[3] = printerComboBoxFour.Text;
            }
        }
        catch
        {
            printerStatusLabelOne.Text = ThemeManager.GetLocalizedString(1264);
        }
    }
}
