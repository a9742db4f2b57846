using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

// Event settings: the helpers that enable the controls a setting depends on, the licence gates, the section
// labels at the left of the "Screens" page, and OK, which writes every setting the constructor loaded back to
// BoothScreens, Editor.MainWindow, ImageAnimator, ReportMailer and RecordNavigator, then saves the event file.
public sealed partial class AppWindow : Form
{
    private bool isLoaded;

    private int tickCount;

    private int savedLeft;

    private LoadingForm progressWindow;

    private ResultForm settingsForm;

    private void OnWindowLoad(object sender, EventArgs e)
    {
        this.OnWindowResize(null, null);
        this.OnSectionLabelClick(this.rowLabels.Count > 0 ? this.rowLabels[0] : null, null);
        this.UpdateControls();
    }

    // The section list at the left of the screens page follows the window's size
    private void OnWindowResize(object sender, EventArgs e)
    {
        if (this.screensTabPage == null || this.sectionTabControl == null)
        {
            return;
        }
        this.sectionTabControl.Width = Math.Max(100, this.screensTabPage.ClientSize.Width - this.sectionTabControl.Left - 4);
        this.sectionTabControl.Height = Math.Max(100, this.screensTabPage.ClientSize.Height - this.sectionTabControl.Top - 4);
    }

    // A click on a section label shows its page
    private void OnSectionLabelClick(object sender, EventArgs e)
    {
        Label label = sender as Label;
        if (label == null)
        {
            return;
        }
        this.sectionTabControl.SelectedIndex = (int)label.Tag;
        for (int lup = 0; lup < this.rowLabels.Count; lup++)
        {
            this.rowLabels[lup].Font = new System.Drawing.Font(this.rowLabels[lup].Font, this.rowLabels[lup] == label ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
        }
    }

    // The background video can be converted when it exists and no conversion runs
    private bool CanStart()
    {
        if (BoothScreens.IsConverting)
        {
            return false;
        }
        if (!File.Exists(BoothScreens.SourceVideoPath))
        {
            Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(6065) + "\r\n" + BoothScreens.SourceVideoPath, false, true, false);
            return false;
        }
        BoothScreens.IsConverting = true;
        MediaConverter.IsCompleted = false;
        MediaConverter.ProgressPercent = 0;
        return true;
    }

    // A choice of a licence level: kept when the licence allows it, else the fallback choice is made
    private bool ConfirmChoice(RadioButton choice, RadioButton fallback, int level)
    {
        if (!choice.Checked)
        {
            return false;
        }
        if (!this.isLoaded || BoothScreens.IsLicensedFor(level, true, true))
        {
            return true;
        }
        fallback.Checked = true;
        return false;
    }

    private bool ConfirmChoice(CheckBox box, int level)
    {
        if (!box.Checked)
        {
            return false;
        }
        if (!this.isLoaded || BoothScreens.IsLicensedFor(level, true, true))
        {
            return true;
        }
        box.Checked = false;
        return false;
    }

    private void OnLevelTwoChanged(object sender, EventArgs e)
    {
        this.ConfirmOption(sender, 2);
    }

    private void OnLevelThreeChanged(object sender, EventArgs e)
    {
        this.ConfirmOption(sender, 3);
    }

    // Radio buttons fall back on the first choice of their group
    private void ConfirmOption(object sender, int level)
    {
        CheckBox box = sender as CheckBox;
        if (box != null)
        {
            this.ConfirmChoice(box, level);
            return;
        }
        RadioButton radio = sender as RadioButton;
        if (radio != null)
        {
            foreach (Control control in radio.Parent.Controls)
            {
                if (control is RadioButton)
                {
                    this.ConfirmChoice(radio, (RadioButton)control, level);
                    break;
                }
            }
        }
    }

    private void OnSectionChanged(object sender, EventArgs e)
    {
        if (this.isLoaded)
        {
            this.UpdateControls();
        }
    }

    private void UpdateControls()
    {
        this.EnableRandomPhotoPlaces();
        this.EnableVideoControls();
        this.EnableSpeed();
        this.EnableLimits();
        this.EnableRecipients();
        this.EnableOptionValues();
        this.EnableFlagList();
        this.EnableRepeatCount();
        this.EnableStampText();
        this.EnableOutputFolder();
        this.EnableVideoControls(false);
        this.EnableVideoControls(true);
    }

    // Where the random photo goes, only when one is added
    private void EnableRandomPhotoPlaces()
    {
        this.firstPageRadio.Enabled = this.lastPageRadio.Enabled = this.bothPagesRadio.Enabled = this.randomPhotoCheckBox.Checked;
    }

    // The conversion of the background video
    private void EnableVideoControls()
    {
        this.startButton.Enabled = this.sourceComboBox.SelectedIndex >= 0 && File.Exists(BoothScreens.SourceVideoPath);
    }

    // The video files of the montage (false: the first four, true: overlay, soundtrack and settings), each by its switch
    private void EnableVideoControls(bool second)
    {
        if (second)
        {
            this.overlayTextBox.Enabled = this.overlayCheckBox.Checked;
            this.soundtrackTextBox.Enabled = this.soundtrackCheckBox.Checked;
            this.settingsTextBox.Enabled = this.optionCheckBox.Checked;
        }
        else
        {
            this.firstVideoTextBox.Enabled = this.firstVideoCheckBox.Checked;
            this.secondVideoTextBox.Enabled = this.secondVideoCheckBox.Checked;
            this.introTextBox.Enabled = this.introCheckBox.Checked;
            this.outroTextBox.Enabled = this.outroCheckBox.Checked;
        }
    }

    // The slide show speed matters when an animation is made
    private void EnableSpeed()
    {
        this.speedTrackBar.Enabled = this.animationCheckBox.Checked || this.boomerangCheckBox.Checked || this.slideShowCheckBox.Checked;
    }

    // The limits of e-mails, phone messages and photos, each by its switch
    private void EnableLimits()
    {
        this.mostVideoMailsTextBox.Enabled = this.mostVideoMailsCheckBox.Checked;
        this.mostPhotoMailsTextBox.Enabled = this.mostPhotoMailsCheckBox.Checked;
        this.mostMessageMailsTextBox.Enabled = this.mostMessageMailsCheckBox.Checked;
        this.mostPhoneVideosTextBox.Enabled = this.mostPhoneVideosCheckBox.Checked;
        this.mostPhonePhotosTextBox.Enabled = this.mostPhonePhotosCheckBox.Checked;
        this.mostPhoneMessagesTextBox.Enabled = this.mostPhoneMessagesCheckBox.Checked;
        this.mostPhotosTextBox.Enabled = this.mostPhotosCheckBox.Checked;
    }

    // Report recipients are a level 2 option
    private void EnableRecipients()
    {
        this.alwaysSendToTextBox.Enabled = this.alsoSendToTextBox.Enabled = this.sendToGuestCheckBox.Enabled = this.sendCopyCheckBox.Enabled = BoothScreens.IsLicensedFor(2, false, true);
    }

    // The value of an option, when the option is on
    private void EnableOptionValues()
    {
        this.firstOptionValueTextBox.Enabled = !this.firstOptionOffRadio.Checked;
        this.secondOptionValueTextBox.Enabled = !this.secondOptionOffRadio.Checked;
        this.thirdOptionValueTextBox.Enabled = !this.thirdOptionOffRadio.Checked;
    }

    private void EnableFlagList()
    {
        this.flagListBox.Enabled = this.flagCheckBox.Checked;
    }

    private void EnableRepeatCount()
    {
        this.repeatCountTextBox.Enabled = this.repeatCountdownCheckBox.Checked;
    }

    private void EnableStampText()
    {
        this.stampTextBox.Enabled = this.stampTextCheckBox.Checked;
    }

    // The montage folder is chosen when the montage settings are used
    private void EnableOutputFolder()
    {
        this.pathTextBox.Enabled = this.browseButton.Enabled = this.optionCheckBox.Checked;
    }

    private void OnFolderGridCellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex != this.folderGrid.Columns.Count - 1)
        {
            return;
        }
        string folder = BoothScreens.BrowseForFolder(true);
        if (folder != string.Empty)
        {
            if (e.RowIndex >= this.folderGrid.Rows.Count - 1 && this.folderGrid.AllowUserToAddRows)
            {
                this.folderGrid.Rows.Add();
            }
            this.folderGrid.Rows[e.RowIndex].Cells[1].Value = folder;
        }
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        this.SaveSettings();
        BoothScreens.SaveEvent();
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    private void OnWindowClosing(object sender, FormClosingEventArgs e)
    {
        if (BoothScreens.IsConverting && this.pollTimer.Enabled)
        {
            e.Cancel = true;
            return;
        }
        BoothScreens.bkf = this.Width;
    }

    private static int ReadNumber(TextBox box, int minimum, int maximum)
    {
        return BoothScreens.ReadNumber(box, minimum, maximum);
    }

    private void SaveSettings()
    {
        Editor.MainWindow.AllowAll = this.allScreensRadio.Checked;
        BoothScreens.brh = this.randomPhotoCheckBox.Checked;
        BoothScreens.bri = this.firstPageRadio.Checked ? 0 : (this.lastPageRadio.Checked ? 1 : (this.bothPagesRadio.Checked ? 2 : BoothScreens.bri));
        BoothScreens.cbj = this.noPageTurnRadio.Checked ? 0 : (this.slidePageTurnRadio.Checked ? 1 : (this.fadePageTurnRadio.Checked ? 2 : BoothScreens.cbj));
        Editor.MainWindow.PrimaryLayoutMode = this.videoCameraRadio.Checked ? 0 : (this.videoScreenRadio.Checked ? 1 : (this.videoCustomRadio.Checked ? 2 : Editor.MainWindow.PrimaryLayoutMode));
        Editor.MainWindow.SecondaryLayoutMode = this.photoCameraRadio.Checked ? 0 : (this.photoScreenRadio.Checked ? 1 : (this.photoCustomRadio.Checked ? 2 : Editor.MainWindow.SecondaryLayoutMode));
        Editor.MainWindow.UsePrimaryAltSize = this.videoOtherSizeCheckBox.Checked;
        Editor.MainWindow.PrimaryAltWidth = ReadNumber(this.videoOtherWidthTextBox, 16, 20000);
        Editor.MainWindow.PrimaryAltHeight = ReadNumber(this.videoOtherHeightTextBox, 16, 20000);
        Editor.MainWindow.UsePrimaryFixedSize = this.videoFixedSizeCheckBox.Checked;
        Editor.MainWindow.PrimaryFixedWidth = ReadNumber(this.videoFixedWidthTextBox, 16, 20000);
        Editor.MainWindow.PrimaryFixedHeight = ReadNumber(this.videoFixedHeightTextBox, 16, 20000);
        Editor.MainWindow.UseSecondaryAltSize = this.photoOtherSizeCheckBox.Checked;
        Editor.MainWindow.SecondaryAltWidth = ReadNumber(this.photoOtherWidthTextBox, 16, 20000);
        Editor.MainWindow.SecondaryAltHeight = ReadNumber(this.photoOtherHeightTextBox, 16, 20000);
        Editor.MainWindow.UseSecondaryFixedSize = this.photoFixedSizeCheckBox.Checked;
        Editor.MainWindow.SecondaryFixedWidth = ReadNumber(this.photoFixedWidthTextBox, 16, 20000);
        Editor.MainWindow.SecondaryFixedHeight = ReadNumber(this.photoFixedHeightTextBox, 16, 20000);
        if (BoothScreens.IsLicensedFor(3, false, true))
        {
            BoothScreens.bkj = this.useFoldersCheckBox.Checked;
        }
        BoothScreens.PathRows.Clear();
        for (int lup = 0; lup < this.folderGrid.Rows.Count; lup++)
        {
            if (this.folderGrid.Rows[lup].IsNewRow)
            {
                continue;
            }
            string[] split = new string[this.folderGrid.Columns.Count - 1];
            for (int for1 = 0; for1 < split.Length; for1++)
            {
                object value = this.folderGrid.Rows[lup].Cells[for1].Value;
                split[for1] = value == null ? string.Empty : value.ToString();
            }
            BoothScreens.PathRows.Add(string.Join("ÿ", split));
        }

        ImageAnimator.ReservedFlag = this.animationCheckBox.Checked;
        ImageAnimator.AddReverseFrames = this.boomerangCheckBox.Checked;
        BoothScreens.VideosEnabled = this.videosCheckBox.Checked;
        BoothScreens.bya = this.messageAfterPhotoCheckBox.Checked;
        BoothScreens.PhotosEnabled = this.photosCheckBox.Checked;
        BoothScreens.byh = this.messageAtEndCheckBox.Checked;
        BoothScreens.MessagesEnabled = this.votesCheckBox.Checked;
        BoothScreens.AudioEnabled = this.questionsCheckBox.Checked;
        BoothScreens.GifsEnabled = this.messagesCheckBox.Checked;
        BoothScreens.byf = this.messageAfterVideoCheckBox.Checked;
        BoothScreens.PhotoCount = ReadNumber(this.sessionPhotosTextBox, 1, 1000);
        BoothScreens.TimerSeconds = ReadNumber(this.photoSecondsTextBox, 0, 100000);
        BoothScreens.bxm = ReadNumber(this.videoSecondsTextBox, 0, 100000);
        BoothScreens.byj = ReadNumber(this.sessionVideosTextBox, 0, 100000);
        BoothScreens.PhotoCountLimit = ReadNumber(this.mostPhotosTextBox, 0, 100000);
        BoothScreens.byl = ReadNumber(this.videoLengthTextBox, 0, 100000);
        BoothScreens.VideoSharingEnabled = this.playVideoCheckBox.Checked;
        BoothScreens.PhotoSharingEnabled = this.showPhotoCheckBox.Checked;
        BoothScreens.MessageSharingEnabled = this.keepPhotoCheckBox.Checked;
        BoothScreens.AudioSharingEnabled = this.showAnswerCheckBox.Checked;
        BoothScreens.GifSharingEnabled = this.askNameCheckBox.Checked;
        BoothScreens.bzt = this.showCountCheckBox.Checked;
        BoothScreens.bzu = this.showTimeLeftCheckBox.Checked;
        BoothScreens.bww = this.showPhotosAfterCheckBox.Checked;
        BoothScreens.bwv = this.showVideosAfterCheckBox.Checked;
        BoothScreens.bjz = this.askBeforeCheckBox.Checked;
        BoothScreens.caf = this.stampTextCheckBox.Checked;
        BoothScreens.cag = this.stampTextBox.Text;
        BoothScreens.FirstListIndex = ReadNumber(this.buttonSizeTextBox, 0, 100000);
        BoothScreens.ModeListIndex = ReadNumber(this.buttonGapTextBox, 0, 100000);
        BoothScreens.LayerListIndex = ReadNumber(this.buttonColumnsTextBox, 0, 100000);
        BoothScreens.FourthListIndex = ReadNumber(this.buttonRowsTextBox, 0, 100000);
        BoothScreens.bsl = this.photoButtonCheckBox.Checked;
        BoothScreens.ModeItemOneEnabled = this.videoButtonCheckBox.Checked;
        BoothScreens.ModeItemTwoEnabled = this.messageButtonCheckBox.Checked;
        BoothScreens.ModeItemThreeEnabled = this.printButtonCheckBox.Checked;
        BoothScreens.bsp = this.emailButtonCheckBox.Checked;
        BoothScreens.LayerItemOneEnabled = this.phoneButtonCheckBox.Checked;
        BoothScreens.LayerItemTwoEnabled = this.uploadButtonCheckBox.Checked;
        BoothScreens.LayerItemThreeEnabled = this.gifButtonCheckBox.Checked;
        BoothScreens.bst = this.questionButtonCheckBox.Checked;
        BoothScreens.FourthItemOneEnabled = this.voteButtonCheckBox.Checked;
        BoothScreens.FourthItemTwoEnabled = this.homeButtonCheckBox.Checked;
        BoothScreens.FourthItemThreeEnabled = this.backButtonCheckBox.Checked;
        BoothScreens.SkipSelection = this.photoCountdownCheckBox.Checked;
        BoothScreens.StartScreenEnabled = this.enableCheckBox.Checked;
        BoothScreens.bto = this.repeatCountdownCheckBox.Checked;
        BoothScreens.btp = ReadNumber(this.repeatCountTextBox, 1, 100);
        BoothScreens.AdvanceKeyEnabled = this.countdownSoundCheckBox.Checked;
        BoothScreens.bho = this.countdownPictureCheckBox.Checked;
        BoothScreens.AdvanceKey = this.countdownTextBox.Text;
        BoothScreens.cak = this.firstTimeoutCheckBox.Checked;
        BoothScreens.cal = this.secondTimeoutCheckBox.Checked;
        BoothScreens.cam = this.thirdTimeoutCheckBox.Checked;
        BoothScreens.can = this.fourthTimeoutCheckBox.Checked;
        BoothScreens.cao = this.fifthTimeoutCheckBox.Checked;
        BoothScreens.cap = ReadNumber(this.firstTimeoutTextBox, 0, 1000);
        BoothScreens.caq = ReadNumber(this.secondTimeoutTextBox, 0, 1000);
        BoothScreens.car = ReadNumber(this.thirdTimeoutTextBox, 0, 1000);
        BoothScreens.cas = ReadNumber(this.fourthTimeoutTextBox, 0, 1000);
        BoothScreens.cat = ReadNumber(this.fifthTimeoutTextBox, 0, 1000);
        BoothScreens.byn = this.showButtonsCheckBox.Checked;
        BoothScreens.bxc = this.showTitleCheckBox.Checked;
        BoothScreens.boa = this.showFirstPictureCheckBox.Checked;
        BoothScreens.bob = this.showSecondPictureCheckBox.Checked;
        BoothScreens.boc = this.showThirdPictureCheckBox.Checked;
        BoothScreens.bod = this.showFourthPictureCheckBox.Checked;
        BoothScreens.RequireUserId = !this.showPhotoCountCheckBox.Checked;
        BoothScreens.RequirePassword = !this.showVideoCountCheckBox.Checked;
        BoothScreens.ValidateEmail = !this.showMessageCountCheckBox.Checked;
        BoothScreens.bxe = this.buttonSoundCheckBox.Checked;
        BoothScreens.bxf = this.screenSoundCheckBox.Checked;
        BoothScreens.bxd = this.titleTextBox.Text;
        BoothScreens.boi = ReadNumber(this.columnsTextBox, 1, 100);
        BoothScreens.bon = ReadNumber(this.rowsTextBox, 1, 100);

        BoothScreens.VideoMailMode = this.videoMailNoRadio.Checked ? 0 : (this.videoMailYesRadio.Checked ? 1 : (this.videoMailLaterRadio.Checked ? 3 : BoothScreens.VideoMailMode));
        BoothScreens.PhotoMailMode = this.photoMailNoRadio.Checked ? 0 : (this.photoMailYesRadio.Checked ? 1 : (this.photoMailLaterRadio.Checked ? 3 : BoothScreens.PhotoMailMode));
        BoothScreens.MessageMailMode = this.messageMailNoRadio.Checked ? 0 : (this.messageMailYesRadio.Checked ? 1 : (this.messageMailLaterRadio.Checked ? 3 : BoothScreens.MessageMailMode));
        BoothScreens.VideoMailLimitEnabled = this.mostVideoMailsCheckBox.Checked;
        BoothScreens.PhotoMailLimitEnabled = this.mostPhotoMailsCheckBox.Checked;
        BoothScreens.MessageMailLimitEnabled = this.mostMessageMailsCheckBox.Checked;
        BoothScreens.buq = this.videoAddressCheckBox.Checked;
        BoothScreens.bup = this.photoAddressCheckBox.Checked;
        BoothScreens.bur = this.checkAddressCheckBox.Checked;
        BoothScreens.VideoMailLimit = ReadNumber(this.mostVideoMailsTextBox, 1, 100000);
        BoothScreens.PhotoMailLimit = ReadNumber(this.mostPhotoMailsTextBox, 1, 100000);
        BoothScreens.MessageMailLimit = ReadNumber(this.mostMessageMailsTextBox, 1, 100000);
        BoothScreens.VideoUploadMode = this.videoPhoneNoRadio.Checked ? 0 : (this.videoPhoneYesRadio.Checked ? 1 : (this.videoPhoneLaterRadio.Checked ? 3 : BoothScreens.VideoUploadMode));
        BoothScreens.PhotoUploadMode = this.photoPhoneNoRadio.Checked ? 0 : (this.photoPhoneYesRadio.Checked ? 1 : (this.photoPhoneLaterRadio.Checked ? 3 : BoothScreens.PhotoUploadMode));
        BoothScreens.MessageUploadMode = this.messagePhoneNoRadio.Checked ? 0 : (this.messagePhoneYesRadio.Checked ? 1 : (this.messagePhoneLaterRadio.Checked ? 3 : BoothScreens.MessageUploadMode));
        BoothScreens.VideoPhoneLimitEnabled = this.mostPhoneVideosCheckBox.Checked;
        BoothScreens.PhotoPhoneLimitEnabled = this.mostPhonePhotosCheckBox.Checked;
        BoothScreens.MessageStepLimitEnabled = this.mostPhoneMessagesCheckBox.Checked;
        BoothScreens.bvc = this.videoNumberCheckBox.Checked;
        BoothScreens.bvb = this.photoNumberCheckBox.Checked;
        BoothScreens.bvd = this.messageNumberCheckBox.Checked;
        BoothScreens.VideoPhoneLimit = ReadNumber(this.mostPhoneVideosTextBox, 1, 100000);
        BoothScreens.PhotoPhoneLimit = ReadNumber(this.mostPhonePhotosTextBox, 1, 100000);
        BoothScreens.MessageStepLimit = ReadNumber(this.mostPhoneMessagesTextBox, 1, 100000);
        BoothScreens.bwy = this.startAgainRadio.Checked ? 0 : (this.waitRadio.Checked ? 1 : BoothScreens.bwy);
        BoothScreens.PhotoCountLimitEnabled = this.mostPhotosCheckBox.Checked;
        BoothScreens.bxg = this.keepFilesCheckBox.Checked;
        BoothScreens.bxb = this.logSessionsCheckBox.Checked;
        RecordNavigator.ShuffleEnabled = this.shuffleCheckBox.Checked;
        RecordNavigator.ShuffleIndex = ReadNumber(this.sessionRecordsTextBox, 0, 100000);
        BoothScreens.VideoClipCycle = this.firstRecordOffRadio.Checked ? 0 : (this.firstRecordOnRadio.Checked ? 1 : (this.firstRecordRandomRadio.Checked ? 2 : BoothScreens.VideoClipCycle));
        BoothScreens.VideoPhotoCycle = this.secondRecordOffRadio.Checked ? 0 : (this.secondRecordOnRadio.Checked ? 1 : (this.secondRecordRandomRadio.Checked ? 2 : BoothScreens.VideoPhotoCycle));
        BoothScreens.PhotoClipCycle = this.thirdRecordOffRadio.Checked ? 0 : (this.thirdRecordOnRadio.Checked ? 1 : (this.thirdRecordRandomRadio.Checked ? 2 : BoothScreens.PhotoClipCycle));
        BoothScreens.PhotoPhotoCycle = this.fourthRecordOffRadio.Checked ? 0 : (this.fourthRecordOnRadio.Checked ? 1 : (this.fourthRecordRandomRadio.Checked ? 2 : BoothScreens.PhotoPhotoCycle));
        ReportMailer.DefaultRecipient = this.alwaysSendToTextBox.Text;
        ReportMailer.ExtraRecipients = this.alsoSendToTextBox.Text;
        ReportMailer.IncludeDefaultRecipient = this.sendToGuestCheckBox.Checked;
        BoothScreens.caj = this.sendCopyCheckBox.Checked;

        if (this.secondaryRadio.Checked)
        {
            Editor.MainWindow.Mode = 0;
        }
        else if (this.photosOnlyRadio.Checked)
        {
            Editor.MainWindow.Mode = 1;
        }
        else if (this.templateRadio.Checked)
        {
            Editor.MainWindow.Mode = 2;
        }
        else if (this.primaryRadio.Checked)
        {
            Editor.MainWindow.Mode = 3;
        }
        BoothScreens.bmy = this.fullScreenCheckBox.Checked;
        BoothScreens.FirstSourceMode = this.firstOptionOffRadio.Checked ? 0 : (this.firstOptionTextRadio.Checked ? 1 : (this.firstOptionPictureRadio.Checked ? 2 : (this.firstOptionVideoRadio.Checked ? 3 : BoothScreens.FirstSourceMode)));
        BoothScreens.SecondSourceMode = this.secondOptionOffRadio.Checked ? 0 : (this.secondOptionTextRadio.Checked ? 1 : (this.secondOptionPictureRadio.Checked ? 2 : (this.secondOptionVideoRadio.Checked ? 3 : BoothScreens.SecondSourceMode)));
        BoothScreens.ThirdSourceMode = this.thirdOptionOffRadio.Checked ? 0 : (this.thirdOptionTextRadio.Checked ? 1 : (this.thirdOptionPictureRadio.Checked ? 2 : (this.thirdOptionVideoRadio.Checked ? 3 : BoothScreens.ThirdSourceMode)));
        BoothScreens.FirstSourceFile = this.firstOptionValueTextBox.Text;
        BoothScreens.SecondSourceFile = this.secondOptionValueTextBox.Text;
        BoothScreens.ThirdSourceFile = this.thirdOptionValueTextBox.Text;
        BoothScreens.bom = this.repeatOptionsCheckBox.Checked;
        char[] flags = new char[this.flagListBox.Items.Count];
        for (int lup = 0; lup < flags.Length; lup++)
        {
            flags[lup] = this.flagListBox.GetItemChecked(lup) ? '1' : '0';
        }
        if (flags.Length > 0)
        {
            BoothScreens.blo = new string(flags);
        }
        BoothScreens.cbd = BoothScreens.ParseDouble(this.layoutSecondsTextBox.Text);
        BoothScreens.cbe = this.layoutComboBox.SelectedIndex;
        BoothScreens.cbf = this.frameCheckBox.Checked;
        BoothScreens.cbg = this.stampCheckBox.Checked;
        BoothScreens.cbk = this.logoCheckBox.Checked;
        BoothScreens.cbi = this.dateCheckBox.Checked;
        BoothScreens.byg = this.eventNameCheckBox.Checked;
        int language = this.languageComboBox.SelectedIndex <= 0 || this.languageComboBox.SelectedIndex > BoothScreens.Languages.Count ? -1 : BoothScreens.Languages[this.languageComboBox.SelectedIndex - 1].Id;
        if (language != BoothScreens.LanguageId)
        {
            BoothScreens.LanguageId = language;
            BoothScreens.LoadLanguage(BoothScreens.LanguageId);
        }
        BoothScreens.bia = this.slideShowCheckBox.Checked;
        BoothScreens.SoundVolume = this.speedTrackBar.Value / 100.0;
        BoothScreens.UseFirstKeyedVideo = this.firstVideoCheckBox.Checked;
        BoothScreens.UseSecondKeyedVideo = this.secondVideoCheckBox.Checked;
        BoothScreens.UseIntroVideo = this.introCheckBox.Checked;
        BoothScreens.UseOutroVideo = this.outroCheckBox.Checked;
        BoothScreens.UseOverlayVideo = this.overlayCheckBox.Checked;
        BoothScreens.UseSoundtrack = this.soundtrackCheckBox.Checked;
        BoothScreens.UseSegmentSettings = this.optionCheckBox.Checked;
        BoothScreens.FirstKeyedVideoFile = this.firstVideoTextBox.Text;
        BoothScreens.SecondKeyedVideoFile = this.secondVideoTextBox.Text;
        BoothScreens.IntroVideoFile = this.introTextBox.Text;
        BoothScreens.OutroVideoFile = this.outroTextBox.Text;
        BoothScreens.SelectedSourceIndex = this.sourceComboBox.SelectedIndex;
        BoothScreens.OverlayVideoFile = this.overlayTextBox.Text;
        BoothScreens.SoundtrackFile = this.soundtrackTextBox.Text;
        BoothScreens.SegmentSettings = this.settingsTextBox.Text;
        BoothScreens.OutputFolder = this.pathTextBox.Text;
        if (BoothScreens.OutputFolder != string.Empty)
        {
            BoothScreens.ReloadOutputFolder(true);
        }
        BoothScreens.bkf = this.Width;
    }
}
