/*
 * Builds the settings window for the current event and fills every control from shared static
 * settings held by BoothScreens, Editor.MainWindow, ImageAnimator, RecordNavigator and
 * ReportMailer. The constructor first applies the theme and loads the chosen language, then sets
 * tab captions, radio groups, check boxes and text boxes from those settings. It also fills the
 * folder and record grids and builds a column of clickable labels that stands in for the hidden
 * headers of the section tab control. Licence checks grey out or hide controls for features the
 * licence does not cover. The Enable* helpers run after the controls they depend on have been set,
 * and isLoaded is assigned last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed partial class AppWindow : Form
{
    private readonly List<TextBox> textBoxes = new List<TextBox>();
    private readonly List<Label> captionLabels = new List<Label>();
    /// <summary>
    /// Holds the 18 section labels built in the constructor, in creation order, so a label's
    /// position in this list equals the index stored in its Tag.
    /// </summary>
    private readonly List<Label> rowLabels = new List<Label>();
    private readonly ComboBox comboBox = new ComboBox();
    /// <summary>
    /// Plain string concatenation: no separator is added between the data folder and the looked-up
    /// name.
    /// </summary>
    private string savedPath = BoothScreens.DataFolder + StringResolver.LookupString(1204643478);

    public AppWindow()
    {
        // Must run first, since every control touched below is created by the designer code.
        this.InitializeComponent();
        // The dark theme is applied before the IsDarkTheme check below, so the divider colours set
        // there override whatever the theme gave them.
        ThemeManager.ApplyDarkTheme(this);

        if (ThemeManager.IsDarkTheme)
        {
            // In dark theme the five divider panels are forced to white so they stay visible
            // against the dark background.
            this.screensDividerPanel.BackColor = this.videoLayoutDividerPanel.BackColor = this.videoSizeDividerPanel.BackColor = this.photoLayoutDividerPanel.BackColor = this.photoSizeDividerPanel.BackColor = System.Drawing.Color.White;
        }
        // The language is loaded before any caption lookup in this constructor, so every
        // GetLocalizedString call below comes after it.
        BoothScreens.LoadLanguage(BoothScreens.LanguageId);
        // Tab pages are addressed by position, so this block assumes the designer keeps exactly
        // this order of at least eight pages.
        this.mainTabControl.TabPages[0].Text = ThemeManager.GetLocalizedString(5000);
        this.mainTabControl.TabPages[1].Text = ThemeManager.GetLocalizedString(5100);
        this.mainTabControl.TabPages[2].Text = ThemeManager.GetLocalizedString(5850);
        this.mainTabControl.TabPages[3].Text = ThemeManager.GetLocalizedString(5900);
        this.mainTabControl.TabPages[4].Text = ThemeManager.GetLocalizedString(5950);
        this.mainTabControl.TabPages[5].Text = ThemeManager.GetLocalizedString(6000);
        this.mainTabControl.TabPages[6].Text = ThemeManager.GetLocalizedString(6250);
        this.mainTabControl.TabPages[7].Text = ThemeManager.GetLocalizedString(6300);
        // AllowAll picks one of the two radios in the screens group; since they share a group,
        // checking one clears the other.
        if (Editor.MainWindow.AllowAll)
        {
            this.allScreensRadio.Checked = true;
        }
        else
        {
            this.chosenScreensRadio.Checked = true;
        }
        // Called before randomPhotoCheckBox is set from its stored value on the next line.
        this.EnableRandomPhotoPlaces();
        this.randomPhotoCheckBox.Checked = BoothScreens.brh;
        // Each of these switches maps a stored number to one radio. A value with no matching case
        // checks nothing and leaves the group as the designer set it.
        switch (BoothScreens.bri)
        {
            case 0:
                this.firstPageRadio.Checked = true;
                break;
            case 1:
                this.lastPageRadio.Checked = true;
                break;
            case 2:
                this.bothPagesRadio.Checked = true;
                break;
        }
        switch (BoothScreens.cbj)
        {
            case 0:
                this.noPageTurnRadio.Checked = true;
                break;
            case 1:
                this.slidePageTurnRadio.Checked = true;
                break;
            case 2:
                this.fadePageTurnRadio.Checked = true;
                break;
        }
        switch (Editor.MainWindow.PrimaryLayoutMode)
        {
            case 0:
                this.videoCameraRadio.Checked = true;
                break;
            case 1:
                this.videoScreenRadio.Checked = true;
                break;
            case 2:
                this.videoCustomRadio.Checked = true;
                break;
        }
        switch (Editor.MainWindow.SecondaryLayoutMode)
        {
            case 0:
                this.photoCameraRadio.Checked = true;
                break;
            case 1:
                this.photoScreenRadio.Checked = true;
                break;
            case 2:
                this.photoCustomRadio.Checked = true;
                break;
        }
        // The alternate and fixed sizes are shown as text, so the width and height fields hold the
        // integers' decimal form, such as "1920".
        this.videoOtherSizeCheckBox.Checked = Editor.MainWindow.UsePrimaryAltSize;
        this.videoOtherWidthTextBox.Text = Editor.MainWindow.PrimaryAltWidth.ToString();
        this.videoOtherHeightTextBox.Text = Editor.MainWindow.PrimaryAltHeight.ToString();
        this.videoFixedSizeCheckBox.Checked = Editor.MainWindow.UsePrimaryFixedSize;
        this.videoFixedWidthTextBox.Text = Editor.MainWindow.PrimaryFixedWidth.ToString();
        this.videoFixedHeightTextBox.Text = Editor.MainWindow.PrimaryFixedHeight.ToString();
        this.photoOtherSizeCheckBox.Checked = Editor.MainWindow.UseSecondaryAltSize;
        this.photoOtherWidthTextBox.Text = Editor.MainWindow.SecondaryAltWidth.ToString();
        this.photoOtherHeightTextBox.Text = Editor.MainWindow.SecondaryAltHeight.ToString();
        this.photoFixedSizeCheckBox.Checked = Editor.MainWindow.UseSecondaryFixedSize;
        this.photoFixedWidthTextBox.Text = Editor.MainWindow.SecondaryFixedWidth.ToString();
        this.photoFixedHeightTextBox.Text = Editor.MainWindow.SecondaryFixedHeight.ToString();
        // With licence feature 3 the check box shows the stored folder option. Without it the
        // check box is greyed, the folder panel is hidden, and the stored value is not copied in.
        if (BoothScreens.IsLicensedFor(3, false, true))
        {
            this.useFoldersCheckBox.Checked = BoothScreens.bkj;
        }
        else
        {
            this.useFoldersCheckBox.ForeColor = System.Drawing.Color.DimGray;
            this.foldersPanel.Hide();
        }

        // Sets headers for every column except the last one. Header texts come from consecutive
        // string ids that start at 4577.
        for (int lup = 0; lup < this.folderGrid.ColumnCount - 1; lup++)
        {
            this.folderGrid.Columns[lup].HeaderText = ThemeManager.GetLocalizedString(4577 + lup);
        }
        // Rows are cleared first so the grid reflects only PathRows, one grid row per stored
        // entry.
        this.folderGrid.Rows.Clear();
        for (int lup = 0; lup < BoothScreens.PathRows.Count; lup++)
        {
            // Each stored row is one string whose fields are separated by the 'ÿ' character; field
            // i goes into column i.
            string[] split = BoothScreens.PathRows[lup].Split('ÿ');
            this.folderGrid.Rows.Add();
            // Every cell from column 1 onward is first set to "?", and then the second-to-last
            // column is set to empty. For a 3-field row in a 6-column grid, cells 0–2 hold the
            // fields, cell 3 is "?", cell 4 is empty and cell 5 is "?".
            for (int for2 = 1; for2 < this.folderGrid.Columns.Count; for2++)
            {
                this.folderGrid.Rows[this.folderGrid.Rows.Count - 1].Cells[for2].Value = "?";
            }
            this.folderGrid.Rows[this.folderGrid.Rows.Count - 1].Cells[this.folderGrid.Columns.Count - 2].Value = string.Empty;

            // If a row has more fields than the grid has columns, the indexer throws on the first
            // extra field. The empty catch keeps the fields already written and moves on to the
            // next row.
            try
            {
                for (int for1 = 0; for1 < split.Length; for1++)
                {
                    this.folderGrid.Rows[this.folderGrid.Rows.Count - 1].Cells[for1].Value = split[for1];
                }
            }
            catch
            {
            }
        }

        // Both combo boxes share the first two entries; after those, the record-kind list has one
        // more item and the screen list has two more.
        this.recordKindComboBox.Items.Add(ThemeManager.GetLocalizedString(5915));
        this.recordKindComboBox.Items.Add(ThemeManager.GetLocalizedString(5916));
        this.recordKindComboBox.Items.Add(ThemeManager.GetLocalizedString(5917));
        this.recordScreenComboBox.Items.Add(ThemeManager.GetLocalizedString(5915));
        this.recordScreenComboBox.Items.Add(ThemeManager.GetLocalizedString(5916));
        this.recordScreenComboBox.Items.Add(ThemeManager.GetLocalizedString(5918));
        this.recordScreenComboBox.Items.Add(ThemeManager.GetLocalizedString(5919));

        // Column widths are design sizes multiplied by ControlScale and then truncated, so a scale
        // of 1.5 turns 140 into 210 and 25 into 37.
        this.recordGrid.Columns[0].Width = (int)(25 * BoothScreens.ControlScale);
        this.recordGrid.Columns[1].Width = (int)(140 * BoothScreens.ControlScale);
        this.recordGrid.Columns[2].Width = (int)(140 * BoothScreens.ControlScale);
        this.recordGrid.Columns[3].Width = (int)(50 * BoothScreens.ControlScale);
        this.recordGrid.Columns[4].Width = (int)(50 * BoothScreens.ControlScale);
        this.recordGrid.Columns[5].Width = (int)(120 * BoothScreens.ControlScale);
        this.recordGrid.Columns[6].Width = (int)(100 * BoothScreens.ControlScale);
        this.recordGrid.Columns[7].Width = (int)(30 * BoothScreens.ControlScale);
        this.recordGrid.Columns[8].Width = (int)(70 * BoothScreens.ControlScale);
        // Only the first eight of the nine sized columns get localized headers (ids 5905–5912), so
        // column 8 keeps its designer header.
        for (int lup = 0; lup < 8; lup++)
        {
            this.recordGrid.Columns[lup].HeaderText = ThemeManager.GetLocalizedString(5905 + lup);
        }

        // Adds nine entries, ids 5380 through 5388. The later SelectedIndex assignment from the
        // stored layout index therefore needs a value from -1 to 8, or WinForms throws.
        for (int lup = 5380; lup < 5389; lup++)
        {
            this.layoutComboBox.Items.Add(ThemeManager.GetLocalizedString(lup));
        }
        this.sourceComboBox.Items.Add(ThemeManager.GetLocalizedString(1505));
        this.sourceComboBox.Items.Add(ThemeManager.GetLocalizedString(6066));
        // Runs once with no argument here; it runs again near the end of the constructor with
        // false and then true, after the source selection is restored.
        this.EnableVideoControls();
        
        // Flat buttons with a fixed item size of height 1 collapse the tab strip, so sections are
        // not chosen through visible tab headers. The labels built below are used instead.
        this.sectionTabControl.Appearance = TabAppearance.FlatButtons;
        this.sectionTabControl.ItemSize = new Size(0, 1);
        this.sectionTabControl.SizeMode = TabSizeMode.Fixed;
        // Builds 18 side labels for the screens page, one per section; the Tag holds the index,
        // which lets the shared click handler tell the labels apart.
        for (int lup = 0; lup < 18; lup++)
        {
            Label label = new Label();
            this.rowLabels.Add(label);
            label.Tag = lup;
            label.AutoSize = false;
            label.Height = (int)(20 * BoothScreens.ControlScale);
            label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            if (ThemeManager.IsDarkTheme)
            {
                label.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                label.ForeColor = System.Drawing.Color.Black;
            }
            // Adding the label to the form and then setting Parent moves it onto the screens tab
            // page, which is where it is finally shown.
            this.Controls.Add(label);
            label.Parent = this.screensTabPage;
            // Labels stack downward from the top of the section tab control in steps of 23 scaled
            // pixels. At scale 1, label 3 sits at Top + 69, and each label is 20 pixels tall,
            // which leaves a 3-pixel gap between labels.
            label.Location = new System.Drawing.Point(2, this.sectionTabControl.Top + (int)(lup * 23 * BoothScreens.ControlScale));
            // Each label fills the space from x = 2 to the left edge of the section tab control,
            // and its text is right-aligned against that edge.
            label.Width = this.sectionTabControl.Left - 2;
            label.Click += this.OnSectionLabelClick;
            // Caption ids are not in one sequence: most rise in steps of 50, but indexes 3, 8, 10
            // and 13 use ids from other ranges, so each label needs its own case.
            switch (lup)
            {
                case 0:
                    label.Text = ThemeManager.GetLocalizedString(5150);
                    break;
                case 1:
                    label.Text = ThemeManager.GetLocalizedString(5200);
                    break;
                case 2:
                    label.Text = ThemeManager.GetLocalizedString(5250);
                    break;
                case 3:
                    label.Text = ThemeManager.GetLocalizedString(11004);
                    break;
                case 4:
                    label.Text = ThemeManager.GetLocalizedString(5300);
                    break;
                case 5:
                    label.Text = ThemeManager.GetLocalizedString(5350);
                    break;
                case 6:
                    label.Text = ThemeManager.GetLocalizedString(5400);
                    break;
                case 7:
                    label.Text = ThemeManager.GetLocalizedString(5450);
                    break;
                case 8:
                    label.Text = ThemeManager.GetLocalizedString(11014);
                    break;
                case 9:
                    label.Text = ThemeManager.GetLocalizedString(5500);
                    break;
                case 10:
                    label.Text = ThemeManager.GetLocalizedString(6050);
                    break;
                case 11:
                    label.Text = ThemeManager.GetLocalizedString(5550);
                    break;
                case 12:
                    label.Text = ThemeManager.GetLocalizedString(5600);
                    break;
                case 13:
                    label.Text = ThemeManager.GetLocalizedString(5630);
                    break;
                case 14:
                    label.Text = ThemeManager.GetLocalizedString(5650);
                    break;
                case 15:
                    label.Text = ThemeManager.GetLocalizedString(5700);
                    break;
                case 16:
                    label.Text = ThemeManager.GetLocalizedString(5750);
                    break;
                case 17:
                    label.Text = ThemeManager.GetLocalizedString(5800);
                    break;
            }
        }
        // A positive stored width restores the window width. The resize handler is then called
        // directly with null arguments so the layout is redone for that width.
        if (BoothScreens.bkf > 0)
        {
            this.Width = BoothScreens.bkf;
            this.OnWindowResize(null, null);
        }
        // The caption is the localized title plus the event file name without folder or extension,
        // so "Party.evt" becomes "<title>:  Party".
        this.Text = ThemeManager.GetLocalizedString(4999) + ":  " + Path.GetFileNameWithoutExtension(BoothScreens.EventFile);
        // Without licence feature 2 these controls are only greyed to DimGray; they stay visible
        // and enabled, and their values are still loaded below.
        if (!BoothScreens.IsLicensedFor(2, false, true))
        {
            this.frameCheckBox.ForeColor = this.stampCheckBox.ForeColor = this.messageAfterPhotoCheckBox.ForeColor = this.messageAtEndCheckBox.ForeColor = this.messageAfterVideoCheckBox.ForeColor = this.eventNameCheckBox.ForeColor =
                this.messagesCheckBox.ForeColor = this.fifthTimeoutCheckBox.ForeColor = this.askNameCheckBox.ForeColor = this.logSessionsCheckBox.ForeColor = this.fullScreenCheckBox.ForeColor = this.photosOnlyRadio.ForeColor =
                this.templateRadio.ForeColor = this.fifthTimeoutTextBox.ForeColor = this.videoButtonCheckBox.ForeColor = this.messageButtonCheckBox.ForeColor = this.printButtonCheckBox.ForeColor = this.slidePageTurnRadio.ForeColor =
                this.fadePageTurnRadio.ForeColor = this.firstRecordOnRadio.ForeColor = this.firstRecordRandomRadio.ForeColor = this.secondRecordOnRadio.ForeColor = this.secondRecordRandomRadio.ForeColor = this.fourthRecordOnRadio.ForeColor =
                this.fourthRecordRandomRadio.ForeColor = this.thirdRecordOnRadio.ForeColor = this.thirdRecordRandomRadio.ForeColor = this.messageMailYesRadio.ForeColor = this.mostVideoMailsCheckBox.ForeColor = this.videoMailYesRadio.ForeColor =
                this.mostPhotoMailsCheckBox.ForeColor = this.photoMailYesRadio.ForeColor = this.mostMessageMailsCheckBox.ForeColor = this.photoMailLaterRadio.ForeColor = this.messageMailLaterRadio.ForeColor = this.videoMailLaterRadio.ForeColor =
                this.firstOptionPictureRadio.ForeColor = this.firstOptionVideoRadio.ForeColor = this.firstOptionTextRadio.ForeColor = this.secondOptionTextRadio.ForeColor = this.secondOptionVideoRadio.ForeColor = this.secondOptionPictureRadio.ForeColor =
                this.thirdOptionTextRadio.ForeColor = this.thirdOptionVideoRadio.ForeColor = this.thirdOptionPictureRadio.ForeColor =
                this.photoButtonCheckBox.ForeColor = this.dateCheckBox.ForeColor = System.Drawing.Color.DimGray;
        }
        // Without licence feature 3 the layout, size, button and animation controls are greyed to
        // DimGray. The animations label instead takes the theme's text colour.
        if (!BoothScreens.IsLicensedFor(3, false, true))
        {
            this.videoScreenRadio.ForeColor = this.videoCustomRadio.ForeColor = this.photoScreenRadio.ForeColor = this.photoCustomRadio.ForeColor = this.videoFixedSizeCheckBox.ForeColor = this.videoOtherSizeCheckBox.ForeColor =
                this.photoFixedSizeCheckBox.ForeColor = this.photoOtherSizeCheckBox.ForeColor = this.allScreensRadio.ForeColor = this.randomPhotoCheckBox.ForeColor = this.animationCheckBox.ForeColor = this.boomerangCheckBox.ForeColor =
                this.repeatCountdownCheckBox.ForeColor = this.stampTextCheckBox.ForeColor = this.countdownSoundCheckBox.ForeColor = this.showFourthPictureCheckBox.ForeColor = this.countdownPictureCheckBox.ForeColor = this.emailButtonCheckBox.ForeColor =
                this.gifButtonCheckBox.ForeColor = this.uploadButtonCheckBox.ForeColor = this.phoneButtonCheckBox.ForeColor = this.questionButtonCheckBox.ForeColor = this.backButtonCheckBox.ForeColor = this.homeButtonCheckBox.ForeColor =
                this.voteButtonCheckBox.ForeColor = this.logoCheckBox.ForeColor = this.checkAddressCheckBox.ForeColor = this.slideShowCheckBox.ForeColor = System.Drawing.Color.DimGray;
            this.animationsLabel.ForeColor = ThemeManager.GetTextColor();
        }
        // Animation settings come from ImageAnimator rather than BoothScreens. EnableSpeed is
        // called after both check boxes are set.
        this.animationCheckBox.Checked = ImageAnimator.ReservedFlag;
        this.boomerangCheckBox.Checked = ImageAnimator.AddReverseFrames;
        this.EnableSpeed();
        this.videosCheckBox.Checked = BoothScreens.VideosEnabled;
        this.messageAfterPhotoCheckBox.Checked = BoothScreens.bya;
        this.photosCheckBox.Checked = BoothScreens.PhotosEnabled;
        this.messageAtEndCheckBox.Checked = BoothScreens.byh;
        this.votesCheckBox.Checked = BoothScreens.MessagesEnabled;
        this.questionsCheckBox.Checked = BoothScreens.AudioEnabled;
        this.messagesCheckBox.Checked = BoothScreens.GifsEnabled;
        this.messageAfterVideoCheckBox.Checked = BoothScreens.byf;
        // Numeric settings are written into text boxes as decimal strings; reading them back is
        // handled outside this constructor.
        this.sessionPhotosTextBox.Text = BoothScreens.PhotoCount.ToString();
        this.photoSecondsTextBox.Text = BoothScreens.TimerSeconds.ToString();
        this.videoSecondsTextBox.Text = BoothScreens.bxm.ToString();
        this.sessionVideosTextBox.Text = BoothScreens.byj.ToString();
        this.mostPhotosTextBox.Text = BoothScreens.PhotoCountLimit.ToString();
        this.videoLengthTextBox.Text = BoothScreens.byl.ToString();
        this.playVideoCheckBox.Checked = BoothScreens.VideoSharingEnabled;
        this.showPhotoCheckBox.Checked = BoothScreens.PhotoSharingEnabled;
        this.keepPhotoCheckBox.Checked = BoothScreens.MessageSharingEnabled;
        this.showAnswerCheckBox.Checked = BoothScreens.AudioSharingEnabled;
        this.askNameCheckBox.Checked = BoothScreens.GifSharingEnabled;
        this.showCountCheckBox.Checked = BoothScreens.bzt;
        this.showTimeLeftCheckBox.Checked = BoothScreens.bzu;
        this.showPhotosAfterCheckBox.Checked = BoothScreens.bww;
        this.showVideosAfterCheckBox.Checked = BoothScreens.bwv;
        this.askBeforeCheckBox.Checked = BoothScreens.bjz;
        this.stampTextCheckBox.Checked = BoothScreens.caf;
        this.stampTextBox.Text = BoothScreens.cag;
        this.buttonSizeTextBox.Text = BoothScreens.FirstListIndex.ToString();
        this.buttonGapTextBox.Text = BoothScreens.ModeListIndex.ToString();
        this.buttonColumnsTextBox.Text = BoothScreens.LayerListIndex.ToString();
        this.buttonRowsTextBox.Text = BoothScreens.FourthListIndex.ToString();
        this.photoButtonCheckBox.Checked = BoothScreens.bsl;
        this.videoButtonCheckBox.Checked = BoothScreens.ModeItemOneEnabled;
        this.messageButtonCheckBox.Checked = BoothScreens.ModeItemTwoEnabled;
        this.printButtonCheckBox.Checked = BoothScreens.ModeItemThreeEnabled;
        this.emailButtonCheckBox.Checked = BoothScreens.bsp;
        this.phoneButtonCheckBox.Checked = BoothScreens.LayerItemOneEnabled;
        this.uploadButtonCheckBox.Checked = BoothScreens.LayerItemTwoEnabled;
        this.gifButtonCheckBox.Checked = BoothScreens.LayerItemThreeEnabled;
        this.questionButtonCheckBox.Checked = BoothScreens.bst;
        this.voteButtonCheckBox.Checked = BoothScreens.FourthItemOneEnabled;
        this.homeButtonCheckBox.Checked = BoothScreens.FourthItemTwoEnabled;
        this.backButtonCheckBox.Checked = BoothScreens.FourthItemThreeEnabled;
        this.photoCountdownCheckBox.Checked = BoothScreens.SkipSelection;
        this.enableCheckBox.Checked = BoothScreens.StartScreenEnabled;
        this.repeatCountdownCheckBox.Checked = BoothScreens.bto;
        this.repeatCountTextBox.Text = BoothScreens.btp.ToString();
        this.countdownSoundCheckBox.Checked = BoothScreens.AdvanceKeyEnabled;
        this.countdownPictureCheckBox.Checked = BoothScreens.bho;
        // AdvanceKey is a string and is copied as is, without ToString.
        this.countdownTextBox.Text = BoothScreens.AdvanceKey;
        this.firstTimeoutCheckBox.Checked = BoothScreens.cak;
        this.secondTimeoutCheckBox.Checked = BoothScreens.cal;
        this.thirdTimeoutCheckBox.Checked = BoothScreens.cam;
        this.fourthTimeoutCheckBox.Checked = BoothScreens.can;
        this.fifthTimeoutCheckBox.Checked = BoothScreens.cao;
        this.firstTimeoutTextBox.Text = BoothScreens.cap.ToString();
        this.secondTimeoutTextBox.Text = BoothScreens.caq.ToString();
        this.thirdTimeoutTextBox.Text = BoothScreens.car.ToString();
        this.fourthTimeoutTextBox.Text = BoothScreens.cas.ToString();
        this.fifthTimeoutTextBox.Text = BoothScreens.cat.ToString();
        this.showButtonsCheckBox.Checked = BoothScreens.byn;
        this.showTitleCheckBox.Checked = BoothScreens.bxc;
        this.showFirstPictureCheckBox.Checked = BoothScreens.boa;
        this.showSecondPictureCheckBox.Checked = BoothScreens.bob;
        this.showThirdPictureCheckBox.Checked = BoothScreens.boc;
        this.showFourthPictureCheckBox.Checked = BoothScreens.bod;
        // These three check boxes are the inverse of their flags: each is checked when the
        // corresponding Require or Validate setting is false.
        this.showPhotoCountCheckBox.Checked = !BoothScreens.RequireUserId;
        this.showVideoCountCheckBox.Checked = !BoothScreens.RequirePassword;
        this.showMessageCountCheckBox.Checked = !BoothScreens.ValidateEmail;
        this.buttonSoundCheckBox.Checked = BoothScreens.bxe;
        this.screenSoundCheckBox.Checked = BoothScreens.bxf;
        this.titleTextBox.Text = BoothScreens.bxd;
        this.columnsTextBox.Text = BoothScreens.boi.ToString();
        this.rowsTextBox.Text = BoothScreens.bon.ToString();
        // Mail modes use values 0, 1 and 3; a value of 2 or any other value matches no case, so no
        // radio is checked by this code.
        switch (BoothScreens.VideoMailMode)
        {
            case 0:
                this.videoMailNoRadio.Checked = true;
                break;
            case 1:
                this.videoMailYesRadio.Checked = true;
                break;
            case 3:
                this.videoMailLaterRadio.Checked = true;
                break;
        }
        switch (BoothScreens.PhotoMailMode)
        {
            case 0:
                this.photoMailNoRadio.Checked = true;
                break;
            case 1:
                this.photoMailYesRadio.Checked = true;
                break;
            case 3:
                this.photoMailLaterRadio.Checked = true;
                break;
        }
        switch (BoothScreens.MessageMailMode)
        {
            case 0:
                this.messageMailNoRadio.Checked = true;
                break;
            case 1:
                this.messageMailYesRadio.Checked = true;
                break;
            case 3:
                this.messageMailLaterRadio.Checked = true;
                break;
        }
        this.mostVideoMailsCheckBox.Checked = BoothScreens.VideoMailLimitEnabled;
        this.mostPhotoMailsCheckBox.Checked = BoothScreens.PhotoMailLimitEnabled;
        this.mostMessageMailsCheckBox.Checked = BoothScreens.MessageMailLimitEnabled;
        this.videoAddressCheckBox.Checked = BoothScreens.buq;
        this.photoAddressCheckBox.Checked = BoothScreens.bup;
        this.checkAddressCheckBox.Checked = BoothScreens.bur;
        this.mostVideoMailsTextBox.Text = BoothScreens.VideoMailLimit.ToString();
        this.mostPhotoMailsTextBox.Text = BoothScreens.PhotoMailLimit.ToString();
        this.mostMessageMailsTextBox.Text = BoothScreens.MessageMailLimit.ToString();
        // Upload modes follow the same 0, 1, 3 scheme as the mail modes above.
        switch (BoothScreens.VideoUploadMode)
        {
            case 0:
                this.videoPhoneNoRadio.Checked = true;
                break;
            case 1:
                this.videoPhoneYesRadio.Checked = true;
                break;
            case 3:
                this.videoPhoneLaterRadio.Checked = true;
                break;
        }
        switch (BoothScreens.PhotoUploadMode)
        {
            case 0:
                this.photoPhoneNoRadio.Checked = true;
                break;
            case 1:
                this.photoPhoneYesRadio.Checked = true;
                break;
            case 3:
                this.photoPhoneLaterRadio.Checked = true;
                break;
        }
        switch (BoothScreens.MessageUploadMode)
        {
            case 0:
                this.messagePhoneNoRadio.Checked = true;
                break;
            case 1:
                this.messagePhoneYesRadio.Checked = true;
                break;
            case 3:
                this.messagePhoneLaterRadio.Checked = true;
                break;
        }
        this.mostPhoneVideosCheckBox.Checked = BoothScreens.VideoPhoneLimitEnabled;
        this.mostPhonePhotosCheckBox.Checked = BoothScreens.PhotoPhoneLimitEnabled;
        this.mostPhoneMessagesCheckBox.Checked = BoothScreens.MessageStepLimitEnabled;
        this.videoNumberCheckBox.Checked = BoothScreens.bvc;
        this.photoNumberCheckBox.Checked = BoothScreens.bvb;
        this.messageNumberCheckBox.Checked = BoothScreens.bvd;
        this.mostPhoneVideosTextBox.Text = BoothScreens.VideoPhoneLimit.ToString();
        this.mostPhonePhotosTextBox.Text = BoothScreens.PhotoPhoneLimit.ToString();
        this.mostPhoneMessagesTextBox.Text = BoothScreens.MessageStepLimit.ToString();
        // Only values 0 and 1 select a radio here.
        switch (BoothScreens.bwy)
        {
            case 0:
                this.startAgainRadio.Checked = true;
                break;
            case 1:
                this.waitRadio.Checked = true;
                break;
        }
        this.mostPhotosCheckBox.Checked = BoothScreens.PhotoCountLimitEnabled;
        this.keepFilesCheckBox.Checked = BoothScreens.bxg;
        this.logSessionsCheckBox.Checked = BoothScreens.bxb;
        // Called after the limit check boxes and counts are set, so it sees the restored values.
        this.EnableLimits();
        // Shuffle settings are read from RecordNavigator, not from BoothScreens.
        this.shuffleCheckBox.Checked = RecordNavigator.ShuffleEnabled;
        this.sessionRecordsTextBox.Text = RecordNavigator.ShuffleIndex.ToString();
        // The four record-cycle groups each map 0, 1 and 2 to the off, on and random radios.
        switch (BoothScreens.VideoClipCycle)
        {
            case 0:
                this.firstRecordOffRadio.Checked = true;
                break;
            case 1:
                this.firstRecordOnRadio.Checked = true;
                break;
            case 2:
                this.firstRecordRandomRadio.Checked = true;
                break;
        }
        switch (BoothScreens.VideoPhotoCycle)
        {
            case 0:
                this.secondRecordOffRadio.Checked = true;
                break;
            case 1:
                this.secondRecordOnRadio.Checked = true;
                break;
            case 2:
                this.secondRecordRandomRadio.Checked = true;
                break;
        }
        switch (BoothScreens.PhotoClipCycle)
        {
            case 0:
                this.thirdRecordOffRadio.Checked = true;
                break;
            case 1:
                this.thirdRecordOnRadio.Checked = true;
                break;
            case 2:
                this.thirdRecordRandomRadio.Checked = true;
                break;
        }
        switch (BoothScreens.PhotoPhotoCycle)
        {
            case 0:
                this.fourthRecordOffRadio.Checked = true;
                break;
            case 1:
                this.fourthRecordOnRadio.Checked = true;
                break;
            case 2:
                this.fourthRecordRandomRadio.Checked = true;
                break;
        }
        // Recipient settings come from ReportMailer; EnableRecipients runs after all four
        // recipient controls are filled.
        this.alwaysSendToTextBox.Text = ReportMailer.DefaultRecipient;
        this.alsoSendToTextBox.Text = ReportMailer.ExtraRecipients;
        this.sendToGuestCheckBox.Checked = ReportMailer.IncludeDefaultRecipient;
        this.sendCopyCheckBox.Checked = BoothScreens.caj;
        this.EnableRecipients();
        // Mode 0 selects secondaryRadio and mode 3 selects primaryRadio, so the numbers do not
        // follow the order in which the radios are named.
        switch (Editor.MainWindow.Mode)
        {
            case 0:
                this.secondaryRadio.Checked = true;
                break;
            case 1:
                this.photosOnlyRadio.Checked = true;
                break;
            case 2:
                this.templateRadio.Checked = true;
                break;
            case 3:
                this.primaryRadio.Checked = true;
                break;
        }
        this.fullScreenCheckBox.Checked = BoothScreens.bmy;
        // Each source option maps 0 to off, 1 to text, 2 to picture and 3 to video.
        // EnableOptionValues runs after the radios and their values are restored.
        switch (BoothScreens.FirstSourceMode)
        {
            case 0:
                this.firstOptionOffRadio.Checked = true;
                break;
            case 1:
                this.firstOptionTextRadio.Checked = true;
                break;
            case 2:
                this.firstOptionPictureRadio.Checked = true;
                break;
            case 3:
                this.firstOptionVideoRadio.Checked = true;
                break;
        }
        switch (BoothScreens.SecondSourceMode)
        {
            case 0:
                this.secondOptionOffRadio.Checked = true;
                break;
            case 1:
                this.secondOptionTextRadio.Checked = true;
                break;
            case 2:
                this.secondOptionPictureRadio.Checked = true;
                break;
            case 3:
                this.secondOptionVideoRadio.Checked = true;
                break;
        }
        switch (BoothScreens.ThirdSourceMode)
        {
            case 0:
                this.thirdOptionOffRadio.Checked = true;
                break;
            case 1:
                this.thirdOptionTextRadio.Checked = true;
                break;
            case 2:
                this.thirdOptionPictureRadio.Checked = true;
                break;
            case 3:
                this.thirdOptionVideoRadio.Checked = true;
                break;
        }
        this.firstOptionValueTextBox.Text = BoothScreens.FirstSourceFile;
        this.secondOptionValueTextBox.Text = BoothScreens.SecondSourceFile;
        this.thirdOptionValueTextBox.Text = BoothScreens.ThirdSourceFile;
        this.repeatOptionsCheckBox.Checked = BoothScreens.bom;
        this.EnableOptionValues();
        // The flag list items come from the stored collection in order, so list position i matches
        // character i of the check string used below.
        foreach (string item in BoothScreens.bkw)
        {
            this.flagListBox.Items.Add(item);
        }
        // Any non-zero FlagMode counts as on.
        this.flagCheckBox.Checked = BoothScreens.FlagMode != 0;
        // Character i of the string checks item i when it is "1", so "0101" checks items 1 and 3.
        // If the string is longer than the item list, SetItemChecked throws, and the empty catch
        // stops the loop at that point.
        try
        {
            for (int lup = 0; lup < BoothScreens.blo.Length; lup++)
            {
                if (BoothScreens.blo.Substring(lup, 1) == "1")
                {
                    this.flagListBox.SetItemChecked(lup, true);
                }
            }
        }
        catch
        {
        }
        this.layoutSecondsTextBox.Text = BoothScreens.cbd.ToString();
        // Must fall within the nine entries added earlier, or be -1.
        this.layoutComboBox.SelectedIndex = BoothScreens.cbe;
        this.frameCheckBox.Checked = BoothScreens.cbf;
        this.stampCheckBox.Checked = BoothScreens.cbg;
        this.logoCheckBox.Checked = BoothScreens.cbk;
        this.dateCheckBox.Checked = BoothScreens.cbi;
        this.eventNameCheckBox.Checked = BoothScreens.byg;
        // The flag-list and repeat-count helpers run only after the values they depend on are
        // restored.
        this.EnableFlagList();
        this.EnableRepeatCount();
        // Entry 0 is always the default-language choice, which is why the stored languages start
        // at index 1.
        this.languageComboBox.Items.Add(ThemeManager.GetLocalizedString(30100) + ":  " + BoothScreens.GetLanguageName(BoothScreens.DefaultLanguage));
        // A language id of -1 selects the default entry.
        if (BoothScreens.LanguageId == -1)
        {
            this.languageComboBox.SelectedIndex = 0;
        }
        // The languages are added after the default entry, so a matching language is selected at
        // lup + 1. If no language matches and the id is not -1, nothing is selected.
        for (int lup = 0; lup < BoothScreens.Languages.Count; lup++)
        {
            this.languageComboBox.Items.Add(BoothScreens.Languages[lup]);
            if (BoothScreens.LanguageId == BoothScreens.Languages[lup].Id)
            {
                this.languageComboBox.SelectedIndex = lup + 1;
            }
        }
        this.slideShowCheckBox.Checked = BoothScreens.bia;
        // Volume is stored as a fraction and shown as a whole percentage: 0.75 becomes 75, and the
        // cast drops any fractional part. The result must lie within the track bar's range, or
        // WinForms throws.
        this.speedTrackBar.Value = (int)(BoothScreens.SoundVolume * 100);
        this.EnableStampText();
        this.EnableOutputFolder();
        this.firstVideoCheckBox.Checked = BoothScreens.UseFirstKeyedVideo;
        this.secondVideoCheckBox.Checked = BoothScreens.UseSecondKeyedVideo;
        this.introCheckBox.Checked = BoothScreens.UseIntroVideo;
        this.outroCheckBox.Checked = BoothScreens.UseOutroVideo;
        this.overlayCheckBox.Checked = BoothScreens.UseOverlayVideo;
        this.soundtrackCheckBox.Checked = BoothScreens.UseSoundtrack;
        this.optionCheckBox.Checked = BoothScreens.UseSegmentSettings;
        this.firstVideoTextBox.Text = BoothScreens.FirstKeyedVideoFile;
        this.secondVideoTextBox.Text = BoothScreens.SecondKeyedVideoFile;
        this.introTextBox.Text = BoothScreens.IntroVideoFile;
        this.outroTextBox.Text = BoothScreens.OutroVideoFile;
        // Only the path is shown here, as plain text after the localized caption; it is not placed
        // in an editable box.
        this.sourceFileLabel.Text = ThemeManager.GetLocalizedString(6063) + ":  " + BoothScreens.SourceVideoPath;
        // The source index is restored before the two EnableVideoControls calls, so they see the
        // stored selection.
        this.sourceComboBox.SelectedIndex = BoothScreens.SelectedSourceIndex;
        // Called with false and then true, in that order, after the video check boxes and the
        // source selection are set.
        this.EnableVideoControls(false);
        this.EnableVideoControls(true);
        this.overlayTextBox.Text = BoothScreens.OverlayVideoFile;
        this.soundtrackTextBox.Text = BoothScreens.SoundtrackFile;
        this.settingsTextBox.Text = BoothScreens.SegmentSettings;
        this.pathTextBox.Text = BoothScreens.OutputFolder;
        // Assigned after every control has been filled, so any code that reads this flag sees
        // false for as long as the constructor is still setting values.
        this.isLoaded = true;
    }
}
