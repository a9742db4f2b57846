/*
 * Builds every booth screen in one fixed pass: each screen is opened with commandHandler.ShowItem,
 * filled with text strokes, inputs, grids, panels and buttons, then closed with FinishScreen, or
 * with ResetHistory for the screens that take no FinishScreen call. Layout runs through shared
 * static fields (posX, posY, textSize, itemWidth, itemHeight, photoWidth, photoHeight and the
 * screen size), which each step overwrites and a later step often reads, so the order of
 * statements carries meaning. Portrait mode swaps in a 1080 by 1920 canvas for the whole pass and
 * puts the saved size back at the end. ProgressSplash.ProgressValue goes up from 5 to 100 as the
 * screens are built. A questionnaire run also writes one record and one set of copied files for
 * each question.
 */
using System.Linq;

public static partial class BoothScreens {
    /// <summary>
    /// forCapture picks the display target and the theme source: true uses the capture device setup
    /// and ApplyTheme, false uses the current target with a plain white default look. The same
    /// value is later passed to VerifyRatio for the print template.
    /// </summary>
    public static void BuildScreen(bool forCapture) {
        // These three flags are set before anything else and cleared only at the very end, so they
        // stay set for the whole build.
        screensInitialised = true;
        isBuilding = true;
        suppressEvents = true;
        // Portrait builds against a fixed 1080 by 1920 canvas. The current size is stashed first
        // and restored at the end of the method, so the next build starts from the configured size
        // and not from the portrait one.
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            savedScreenWidth = screenWidth;
            savedScreenHeight = screenHeight;
            screenWidth = 1080d;
            screenHeight = 1920d;
            extraOptionEnabled = false;
            multiLanguage = false;
        }
        // Applies in every mode and overrides the portrait assignment just above, so multiLanguage
        // ends up as the negation of IsSingleModeActive.
        multiLanguage = !IsSingleModeActive();
        // The centre values are taken after any portrait swap, so in portrait they are 540 and
        // 960. Many of the x positions below are offsets from screenCenterX.
        screenCenterX = screenWidth / 2d;
        screenCenterY = screenHeight / 2d;
        ShowProgressText(ThemeManager.GetLocalizedString(388), false);
        ResetScreens();
        RecordNavigator.CurrentId = string.Empty;
        // A capture build picks its output from CaptureSetupForm.IsDeviceMode (Primary when true,
        // Extra otherwise). A non-capture build keeps the current target and resets the title,
        // background, caption and menu image to defaults instead of calling ApplyTheme.
        if (forCapture) {
            if (CaptureSetupForm.IsDeviceMode) {
                displayTarget = DisplayTarget.Primary;
            } else {
                displayTarget = DisplayTarget.Extra;
            }
            ApplyTheme();
        } else {
            displayTarget = DisplayTarget.Current;
            titleText = GetText(134);
            FixedBackgroundColor = System.Windows.Media.Colors.White;
            backgroundFile = string.Empty;
            defaultCaption = StringResolver.LookupString(1204576780);
            menuButtonImage = StringResolver.LookupString(1204572084);
        }
        // The preset, layout and event folder are loaded before any text is measured or placed, so
        // the defaultTop, defaultLeft, preview and grid values that follow are read after these
        // calls.
        Editor.OptionsDialog.ApplyPreset();
        PrepareLayout();
        LoadEventFolder(EventFolder);
        // Each of the four language lists is cleared and then refilled item by item from the main
        // window's lists, so a rebuild never keeps stale entries. Count<string>() is the LINQ
        // extension, which is why System.Linq is imported.
        language1Texts.Clear();
        for (int i = 0; i < Editor.MainWindow.Language1Texts.Count<string>(); i++) {
            language1Texts.Add(Editor.MainWindow.Language1Texts[i]);
        }
        language2Texts.Clear();
        for (int i = 0; i < Editor.MainWindow.Language2Texts.Count<string>(); i++) {
            language2Texts.Add(Editor.MainWindow.Language2Texts[i]);
        }
        language3Texts.Clear();
        for (int i = 0; i < Editor.MainWindow.Language3Texts.Count<string>(); i++) {
            language3Texts.Add(Editor.MainWindow.Language3Texts[i]);
        }
        language4Texts.Clear();
        for (int i = 0; i < Editor.MainWindow.Language4Texts.Count<string>(); i++) {
            language4Texts.Add(Editor.MainWindow.Language4Texts[i]);
        }
        // A relative background file name is joined to a fixed folder prefix, while an absolute
        // one is used as it is. Every ShowItem call below passes the resulting backgroundPath.
        if (backgroundIsAbsolute) {
            backgroundPath = backgroundFile;
        } else {
            backgroundPath = StringResolver.LookupString(1204582061) + backgroundFile;
        }
        // The fifth ShowItem argument for this first screen is 60, or 8 in portrait mode.
        int showSeconds = 60;
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            showSeconds = 8;
        }
        commandHandler.ShowItem(StringResolver.LookupString(1204576761), AnimationKind.None, ViewState.Normal, backgroundPath, (double)showSeconds, 0d, true, true, true);
        // Set right after the screen is opened, as on the other screens below that assign
        // Diagram.Kind.
        Editor.MainWindow.Diagram.Kind = MediaKind.Next;
        // Portrait fills this screen with a three-entry list box in an 810 by 1440 box at (135,
        // 240). The textSize measured just before is left for the next measurement to overwrite.
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            posY = defaultTop;
            textSize = MeasureString(StringResolver.LookupString(1204581028), textAngle, false);
            commandHandler.AddListBox(new System.Collections.Generic.List<string>(){StringResolver.LookupString(1204572128), StringResolver.LookupString(1204572141), StringResolver.LookupString(1204572154)}, 135d, 240d, 810d, 1440d, true, 0, 1d, 4d);
        } else {
            if (ChoiceForm.CurrentState != AppMode.Simple) {
                AddHomeButton(CommandId.None, false);
            }
            // The title is measured at angle 0 and placed at (defaultLeft, defaultTop). Its height
            // is kept in titleHeight because textSize is measured again for the second stroke,
            // which sits directly below the title at defaultTop plus that height.
            textSize = MeasureString(titleText, 0, false);
            posY = defaultTop;
            commandHandler.AddStroke(CommandId.None, -1, false, titleText, defaultLeft, posY, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
            double titleHeight = textSize.Height;
            textSize = MeasureText(0, true, MediaKind.Nothing, 0, false);
            // Simple mode gets only the title. Every other mode gets this second stroke and, from
            // the check above, a home button.
            if (ChoiceForm.CurrentState != AppMode.Simple) {
                commandHandler.AddStroke(CommandId.Title, 0, true, string.Empty, defaultLeft, defaultTop + titleHeight, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
            }
        }
        AddLanguageButtons();
        // Closes the start screen. The terms screen follows, and its text comes from a file.
        FinishScreen(true, true, true, false, 150);
        string text = string.Empty;
        // An empty TermsFile falls back to defaultTermsFile. File.ReadAllText loads the whole file
        // into memory and throws if the file cannot be read.
        if (TermsFile == string.Empty) {
            text = defaultTermsFile;
        } else {
            text = TermsFile;
        }
        text = System.IO.File.ReadAllText(text);
        ProgressSplash.ProgressValue = 5;
        commandHandler.ShowItem(StringResolver.LookupString(1204576709), AnimationKind.Slide, ViewState.Normal, backgroundPath, 300d, 0d, true, true, true);
        // The terms text fills a box 100 from the left, top and right edges and 400 high. With the
        // portrait width of 1080 that box is 880 wide.
        commandHandler.AddStroke(CommandId.Caption, -99, false, text, 100d, 100d, screenWidth - 200d, 400d, 18d, 4, false, MediaKind.Nothing);
        // Both buttons are placed from the screen centre: with screenCenterX at 540 the first goes
        // at x 290 and the second at x 710. On most screens here the first action button passes -2
        // as its y and the buttons after it pass -1.
        AddActionButton(screenCenterX - 250d, -2d, MediaKind.Disagree, 69, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX + 170d, -1d, MediaKind.Agree, 70, CommandId.Default, CommandId.Caption);
        FinishScreen(true, true, false, false, 150);
        ProgressSplash.ProgressValue = 10;
        commandHandler.ShowItem(StringResolver.LookupString(1204576723), AnimationKind.Slide, ViewState.Normal, backgroundPath, 300d, 0d, true, true, true);
        // The contact form stacks three label and input pairs in one column 700 wide, centred by
        // subtracting 350 from screenCenterX. All rows are spaced in multiples of one measured
        // text height h. With h = 40 the rows land at y 30, 70, 130, 170, 230 and 270.
        textSize = MeasureText(75, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.NameLabel, 75, false, string.Empty, screenCenterX - 350d, 30d, 700d, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        // textSize.Height is added to float literals here, so the y is computed in float and then
        // widened to double. The last AddText argument is 1 on these inputs and 999 on the longer
        // comment and answer boxes further down.
        commandHandler.AddText(CommandId.NameInput, screenCenterX - 350d, (double)(30f + textSize.Height), 700d, (double)textSize.Height, inputStyle, 0, 0, 1);
        commandHandler.AddStroke(CommandId.PhoneLabel, 123, false, string.Empty, screenCenterX - 350d, 30d + textSize.Height * 2.5, 700d, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.AddText(CommandId.PhoneInput, screenCenterX - 350d, 30d + textSize.Height * 3.5, 700d, (double)textSize.Height, inputStyle, 0, 0, 1);
        commandHandler.AddStroke(CommandId.EmailLabel, 76, false, string.Empty, screenCenterX - 350d, (double)(30f + textSize.Height * 5f), 700d, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.AddText(CommandId.EmailInput, screenCenterX - 350d, (double)(30f + textSize.Height * 6f), 700d, (double)textSize.Height, inputStyle, 0, 0, 1);
        AddActionButton(screenCenterX + 170d, -2d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        // Keyboard and timeout are switched on for this screen before FinishScreen is called. The
        // same pair of assignments appears before FinishScreen on every screen that has text
        // inputs or a grid.
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, true, false, true, 150);
        ProgressSplash.ProgressValue = 15;
        commandHandler.ShowItem(StringResolver.LookupString(1204576550), AnimationKind.Slide, ViewState.Normal, backgroundPath, 300d, 0d, true, true, true);
        textSize = MeasureText(100, true, MediaKind.Nothing, 0, false);
        // The stroke is pinned to the bottom edge at screenHeight minus its own height.
        commandHandler.AddStroke(CommandId.Title, 100, true, string.Empty, centeredLeft, screenHeight - textSize.Height, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        // The menu lays out ten entries in two columns and five rows. The left column starts at a
        // quarter of the screen width minus half a button. With a width of 1920 and buttonSize at
        // 150, that gives x 405.
        posX = screenWidth / 4d - buttonSize / 2d;
        posY = 40d;
        int column = 0;
        // Maps j = 0 to 9 onto Menu_Item_1 to Menu_Item_10. The label id for each entry is 124 +
        // j, so the entries use ids 124 to 133.
        for (int j = 0; j < 10; j++) {
            MediaKind menuItem = MediaKind.Nothing;
            if (j == 0) {
                menuItem = MediaKind.Menu_Item_1;
            } else if (j == 1) {
                menuItem = MediaKind.Menu_Item_2;
            } else if (j == 2) {
                menuItem = MediaKind.Menu_Item_3;
            } else if (j == 3) {
                menuItem = MediaKind.Menu_Item_4;
            } else if (j == 4) {
                menuItem = MediaKind.Menu_Item_5;
            } else if (j == 5) {
                menuItem = MediaKind.Menu_Item_6;
            } else if (j == 6) {
                menuItem = MediaKind.Menu_Item_7;
            } else if (j == 7) {
                menuItem = MediaKind.Menu_Item_8;
            } else if (j == 8) {
                menuItem = MediaKind.Menu_Item_9;
            } else if (j == 9) {
                menuItem = MediaKind.Menu_Item_10;
            }
            commandHandler.AddDialogButton(CommandId.MenuButton, menuButtonImage, string.Empty, menuItem, posX, posY, buttonSize, buttonSize);
            textSize = MeasureText(124 + j, false, menuItem, 0, false);
            // The label sits 10 to the right of its button and is centred on the button's height:
            // posY + (buttonSize − h) / 2.
            commandHandler.AddStroke(CommandId.MenuItemLabel, 124 + j, false, string.Empty, posX + buttonSize + 10d, posY + (buttonSize - textSize.Height) / 2d, (double)textSize.Width, (double)textSize.Height, 0d, 3, false, menuItem);
            // After the first entry of a row, posX is mirrored to the right side, leaving room for
            // the button and its measured label. With a width of 1920, posX at 405, buttonSize at
            // 150 and a label width of 300, that gives 1920 − 405 − 150 − 300 = 1065. After the
            // second entry, the column resets to the left start and posY moves down by one button
            // plus one label height.
            column++;
            if (column == 1) {
                posX = screenWidth - posX - buttonSize - textSize.Width;
            } else if (column == 2) {
                column = 0;
                posX = screenWidth / 4d - buttonSize / 2d;
                posY += buttonSize + textSize.Height;
            }
        }
        FinishScreen(true, true, false, false, 150);
        ProgressSplash.ProgressValue = 20;
        commandHandler.ShowItem(StringResolver.LookupString(1204576567), AnimationKind.Slide, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        // Apart from portrait mode, the mode choice screen gets a home button at the top.
        if (ChoiceForm.CurrentState != AppMode.Portrait) {
            AddHomeButton(CommandId.None, false);
        }
        textSize = MeasureText(6, true, MediaKind.Nothing, 0, false);
        posY = defaultTop;
        commandHandler.AddStroke(CommandId.Title, 6, true, string.Empty, defaultLeft, posY, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        // posX and posY are set before each AddActionButton call that passes -1 for both
        // coordinates. The buttons form a two by two block starting 1.5 button-plus-text heights
        // above the bottom edge, with a second row one button plus buttonSpacing lower. The
        // Karaoke button is then placed on its own at (10, 50).
        posX = screenCenterX - 460d;
        posY = screenHeight - (buttonSize + textSize.Height) * 1.5;
        AddActionButton(-1d, -1d, MediaKind.Video, 60, CommandId.StartVideo, CommandId.VideoCaption);
        posX = screenCenterX + 100d;
        // Caption 61 is used only when PhotoCount is exactly 1, and caption 62 is used for any
        // other count.
        int photoCaptionId = 62;
        if (PhotoCount == 1) {
            photoCaptionId = 61;
        }
        AddActionButton(-1d, -1d, MediaKind.Photo, photoCaptionId, CommandId.StartPhoto, CommandId.PhotoCaption);
        posX = screenCenterX - 460d;
        posY += buttonSize + buttonSpacing;
        AddActionButton(-1d, -1d, MediaKind.Message, 63, CommandId.StartMessage, CommandId.MessageCaption);
        posX = screenCenterX + 100d;
        AddActionButton(-1d, -1d, MediaKind.Question, 64, CommandId.StartQuestion, CommandId.QuestionCaption);
        posX = 10d;
        posY = 50d;
        AddActionButton(-1d, -1d, MediaKind.Karaoke, 150, CommandId.StartKaraoke, CommandId.KaraokeCaption);
        FinishScreen(true, true, false, false, 150);
        ProgressSplash.ProgressValue = 25;
        commandHandler.ShowItem(StringResolver.LookupString(1204576526), AnimationKind.Slide, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        AddHomeButton(CommandId.Decoration, false);
        textSize = MeasureText(160, false, MediaKind.Nothing, 0, false);
        // The header text block is as wide as previewLeft and three text lines high, anchored at
        // (10, 20).
        itemWidth = previewLeft;
        itemHeight = textSize.Height * 3f;
        commandHandler.AddStroke(CommandId.Title, 160, false, string.Empty, 10d, 20d, itemWidth, itemHeight, 0d, 0, false, MediaKind.Nothing);
        textSize = MeasureText(100, true, MediaKind.Nothing, 0, false);
        posX = centeredLeft;
        posY = defaultTop;
        commandHandler.AddStroke(CommandId.Title, 100, true, string.Empty, posX, posY, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        // PrepareThumbnails runs before the grid is added, and the grid then takes its bounds from
        // gridLeft, gridTop, gridWidth and gridHeight and its shape from gridColumns and gridRows.
        // The photo grid screen below repeats this same sequence.
        PrepareThumbnails(false);
        GridThumbnailRenderer videoGrid = commandHandler.AddSticker(CommandId.VideoGrid, gridLeft, gridTop, gridWidth, gridHeight);
        videoGrid.SetColumnCount(gridColumns);
        videoGrid.SetRowCount(gridRows);
        videoGrid.SetSpacing(25);
        // Previous and Next sit at fixed x positions 220 and 600, while OK is aligned so that its
        // right edge is 150 in from the right side of the screen.
        AddActionButton(220d, -2d, MediaKind.Previous_Item, 156, CommandId.Default, CommandId.Caption);
        AddActionButton(600d, -1d, MediaKind.Next_Item, 157, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        // Adds the paging caption after the navigation buttons, the same way the photo grid screen
        // and the list screen do.
        AddPagingCaption();
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, true, true, false, 150);
        ProgressSplash.ProgressValue = 30;
        commandHandler.ShowItem(StringResolver.LookupString(1204576615), AnimationKind.Slide, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        AddHomeButton(CommandId.Decoration, false);
        textSize = MeasureText(161, false, MediaKind.Nothing, 0, false);
        itemWidth = previewLeft;
        itemHeight = textSize.Height * 3f;
        commandHandler.AddStroke(CommandId.Title, 161, false, string.Empty, 10d, 20d, itemWidth, itemHeight, 0d, 0, false, MediaKind.Nothing);
        textSize = MeasureText(100, true, MediaKind.Nothing, 0, false);
        posX = centeredLeft;
        posY = defaultTop;
        commandHandler.AddStroke(CommandId.Title, 100, true, string.Empty, posX, posY, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        PrepareThumbnails(false);
        GridThumbnailRenderer photoGrid = commandHandler.AddSticker(CommandId.PhotoGrid, gridLeft, gridTop, gridWidth, gridHeight);
        photoGrid.SetColumnCount(gridColumns);
        photoGrid.SetRowCount(gridRows);
        photoGrid.SetSpacing(25);
        AddActionButton(220d, -2d, MediaKind.Previous_Item, 156, CommandId.Default, CommandId.Caption);
        AddActionButton(600d, -1d, MediaKind.Next_Item, 157, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        AddPagingCaption();
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, true, true, false, 150);
        ProgressSplash.ProgressValue = 35;
        commandHandler.ShowItem(StringResolver.LookupString(1204576636), AnimationKind.Slide, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        textSize = MeasureText(162, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 162, false, string.Empty, centeredLeft, 10d, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        // Called with true here and with false for the two grid screens above.
        PrepareThumbnails(true);
        // The list starts just below the heading at 10 + h and runs down to leave three text
        // heights free at the bottom, where the footer stroke is placed two heights up. It is
        // preloaded with presetItems only in Vote mode and is set to 6 columns in a single row.
        CaptionItem captionList = commandHandler.AddHighlight(CommandId.ItemList, gridLeft, (double)(10f + textSize.Height), gridWidth, screenHeight - textSize.Height * 3f - 10d);
        if (ChoiceForm.CurrentState == AppMode.Vote) {
            for (int k = 0; k < presetItems.Count<string>(); k++) {
                captionList.Items.Add(presetItems[k]);
            }
        }
        captionList.SetColumnCount(6);
        captionList.SetRowCount(1);
        captionList.SetSpacing(25);
        textSize = MeasureText(100, true, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 100, true, string.Empty, centeredLeft, screenHeight - textSize.Height * 2f, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddActionButton(220d, -2d, MediaKind.Previous_Item, 158, CommandId.Default, CommandId.Caption);
        AddActionButton(600d, -1d, MediaKind.Next_Item, 159, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        AddPagingCaption();
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, true, true, false, 150);
        ProgressSplash.ProgressValue = 40;
        // Portrait again swaps the stroke for a three-entry list box and passes true to
        // AddHomeButton, while the other modes use false and an angled title 50 below defaultTop.
        commandHandler.ShowItem(StringResolver.LookupString(1204576593), AnimationKind.Fade, ViewState.Normal, backgroundPath, 2d, 0d, true, true, true);
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            AddHomeButton(CommandId.None, true);
            commandHandler.AddListBox(new System.Collections.Generic.List<string>(){StringResolver.LookupString(1204572103), StringResolver.LookupString(1204572116), StringResolver.LookupString(1204571937)}, 140d, 400d, 800d, 800d, true, 0, 1d, 4d);
        } else {
            AddHomeButton(CommandId.None, false);
            textSize = MeasureText(79, false, MediaKind.Nothing, textAngle, false);
            commandHandler.AddStroke(CommandId.Title, 79, false, string.Empty, defaultLeft, defaultTop + 50d, (double)textSize.Width, (double)textSize.Height, (double)textAngle, 4, false, MediaKind.Nothing);
        }
        FinishScreen(true, false, true, false, 150);
        ProgressSplash.ProgressValue = 45;
        commandHandler.ShowItem(StringResolver.LookupString(1204576417), AnimationKind.Fade, ViewState.LiveCamera, backgroundPath, 0d, 0d, true, true, true);
        AddHomeButton(CommandId.None, ChoiceForm.CurrentState == AppMode.Portrait);
        // The live camera overlay text is measured at 200, or at 400 in portrait. It is then
        // centred vertically in the preview using previewTop + (previewHeight − h) / 2, and it
        // spans the preview's full width.
        int fontSize = 200;
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            fontSize = 400;
        }
        textSize = MeasureString(StringResolver.LookupString(1204579056), fontSize, false);
        // element is reused through the rest of the build to hold whichever element was added last
        // that needs more settings.
        DrawableElement element = commandHandler.AddArrow(CommandId.Decoration, 3, previewLeft, previewTop + (previewHeight - textSize.Height) / 2d, previewWidth, (double)textSize.Height, (double)fontSize);
        element.SetFadeIn(0.2);
        element.SetFadeOut(0.3);
        element.SetFontSize(38);
        FinishScreen(true, false, true, false, 150);
        ProgressSplash.ProgressValue = 50;
        commandHandler.ShowItem(StringResolver.LookupString(1204576397), AnimationKind.None, ViewState.LiveCamera, backgroundPath, 0d, 0d, true, true, true);
        Editor.MainWindow.Diagram.Kind = MediaKind.Next;
        commandHandler.AddPanel(CommandId.None, previewLeft, previewTop, previewWidth, previewHeight, mirrorPreview, true);
        textSize = MeasureText(80, false, MediaKind.Nothing, textAngle, false);
        posY = screenHeight - textSize.Height * 2f;
        element = commandHandler.AddStroke(CommandId.Title, 80, false, string.Empty, defaultLeft, posY, (double)textSize.Width, (double)textSize.Height, (double)textAngle, 4, false, MediaKind.Nothing);
        // The countdown number is measured from countdownSeconds and right-aligned to the
        // preview's top-right corner, with x = previewLeft + previewWidth − its width.
        textSize = MeasureString(countdownSeconds.ToString(), textAngle, false);
        element = commandHandler.AddArrow(CommandId.Decoration, countdownSeconds, previewLeft + previewWidth - textSize.Width, previewTop, (double)textSize.Width, (double)textSize.Height, (double)textAngle);
        element.SetFontSize(18);
        textSize = MeasureText(54, true, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 54, true, string.Empty, defaultLeft, screenHeight - textSize.Height, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddLanguageButtons();
        FinishScreen(true, false, true, false, 150);
        ProgressSplash.ProgressValue = 55;
        commandHandler.ShowItem(StringResolver.LookupString(1204576480), AnimationKind.None, ViewState.Playback, backgroundPath, 0d, 0d, true, true, true);
        Editor.MainWindow.Diagram.Kind = MediaKind.Next;
        // This screen shows two panes of equal size centred on the quarter and three-quarter marks
        // of the width. With a width of 1920 and previewWidth at 800, the panes start at x 80 and
        // x 1040.
        commandHandler.AddPanel(CommandId.None, screenWidth / 4d - previewWidth / 2d, previewTop, previewWidth, previewHeight, mirrorPreview, true);
        commandHandler.AddCaption(CommandId.SecondPreview, screenWidth * 3d / 4d - previewWidth / 2d, previewTop, previewWidth, previewHeight, string.Empty, mirrorPreview);
        textSize = MeasureText(143, false, MediaKind.Nothing, textAngle, false);
        posY = defaultTop;
        commandHandler.AddStroke(CommandId.Title, 143, false, string.Empty, centeredLeft, posY, (double)textSize.Width, (double)textSize.Height, (double)textAngle, 4, false, MediaKind.Nothing);
        // The countdown measurement here is overwritten straight away by the next line, so the
        // footer uses the size from MeasureText.
        textSize = MeasureString(countdownSeconds.ToString(), textAngle, false);
        textSize = MeasureText(54, true, MediaKind.Nothing, 0, true);
        commandHandler.AddStroke(CommandId.Title, 54, true, string.Empty, defaultLeft, screenHeight - textSize.Height, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddLanguageButtons();
        FinishScreen(true, false, true, false, 150);
        ProgressSplash.ProgressValue = 60;
        // displaySeconds becomes the fifth ShowItem argument for the next screen. photoDelay is a
        // shared field and keeps the value set here after the build. Both values go up in
        // portrait, from 2 to 3 and from 0.5 to 1.5.
        double displaySeconds = 2d;
        photoDelay = 0.5;
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            displaySeconds = 3d;
            photoDelay = 1.5;
        }
        commandHandler.ShowItem(StringResolver.LookupString(1204567403), AnimationKind.Fade, ViewState.Normal, backgroundPath, displaySeconds, 0d, true, true, true);
        Editor.MainWindow.Diagram.SetFlashEnabled(true);
        Editor.MainWindow.Diagram.SetBackgroundImage(imageFolder + StringResolver.LookupString(1204571950));
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            textSize = MeasureString(StringResolver.LookupString(1204581028), textAngle, false);
            commandHandler.AddListBox(new System.Collections.Generic.List<string>(){StringResolver.LookupString(1204571967), StringResolver.LookupString(1204571915), StringResolver.LookupString(1204571926)}, 135d, 240d, 810d, 1440d, true, 0, 1d, 4d);
            // In portrait the photo panel is placed at y = −photoHeight − 50, which puts it
            // entirely above the top of the screen. The other modes place it at photoTop.
            commandHandler.AddPanel(CommandId.None, photoLeft, -photoHeight - 50d, photoWidth, photoHeight, mirrorPreview, true);
        } else {
            commandHandler.AddPanel(CommandId.None, photoLeft, photoTop, photoWidth, photoHeight, mirrorPreview, true);
            textSize = MeasureText(135, false, MediaKind.Nothing, textAngle, false);
            posY = screenHeight / 2d;
            commandHandler.AddStroke(CommandId.None, 135, false, string.Empty, defaultLeft, posY, (double)textSize.Width, (double)textSize.Height, (double)textAngle, 4, false, MediaKind.Nothing);
        }
        FinishScreen(true, false, true, false, 150);
        ProgressSplash.ProgressValue = 65;
        // These helpers add their own screens at this point in the sequence, between the progress
        // updates at 65 and 72.
        ShowAnswerScreen();
        ProgressSplash.ProgressValue = 70;
        ShowNavigationScreen();
        ProgressSplash.ProgressValue = 72;
        commandHandler.ShowItem(StringResolver.LookupString(1204576457), AnimationKind.None, ViewState.Normal, backgroundPath, 300d, 0d, true, true, true);
        textSize = MeasureText(77, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Decoration, 77, false, string.Empty, 100d, 50d, (double)textSize.Width, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        // The comment box takes the full width minus 100 on each side and is 300 high. The name
        // and phone rows are then placed from y 350 using the text height measured from id 77.
        commandHandler.AddText(CommandId.CommentInput, 100d, (double)(50f + textSize.Height), screenWidth - 200d, 300d, inputStyle, 0, 0, 999);
        commandHandler.AddStroke(CommandId.NameLabel, 75, false, string.Empty, 100d, (double)(350f + textSize.Height), (double)textSize.Width, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.AddText(CommandId.NameInput, 100d, (double)(350f + textSize.Height * 2f), 600d, (double)textSize.Height, inputStyle, 0, 0, 1);
        commandHandler.AddStroke(CommandId.PhoneLabel, 123, false, string.Empty, 100d, (double)(350f + textSize.Height * 3f), (double)textSize.Width, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.AddText(CommandId.PhoneInput, 100d, (double)(350f + textSize.Height * 4f), 600d, (double)textSize.Height, inputStyle, 0, 0, 1);
        AddActionButton(screenCenterX + 170d, -2d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, false, false, true, 150);
        ProgressSplash.ProgressValue = 75;
        commandHandler.ShowItem(StringResolver.LookupString(1204576384), AnimationKind.None, ViewState.LiveCamera, backgroundPath, 0d, 0d, true, true, true);
        Editor.MainWindow.Diagram.Kind = MediaKind.Next;
        // Every element tied to the camera part of this screen uses CommandId.QuestionGroup, while
        // the typed-answer label and input use CommandId.AnswerGroup. The OK button's last
        // argument is AnswerGroup, where the other OK buttons here pass Caption.
        commandHandler.AddPanel(CommandId.QuestionGroup, previewLeft, previewTop, previewWidth, previewHeight, mirrorPreview, true);
        textSize = MeasureText(80, false, MediaKind.Nothing, 0, false);
        element = commandHandler.AddStroke(CommandId.QuestionGroup, 80, false, string.Empty, previewLeft, previewTop + previewHeight - textSize.Height, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        textSize = MeasureString(countdownSeconds.ToString(), textAngle, false);
        element = commandHandler.AddArrow(CommandId.QuestionGroup, countdownSeconds, previewLeft + previewWidth - textSize.Width, previewTop, (double)textSize.Width, (double)textSize.Height, (double)textAngle);
        element.SetFontSize(18);
        textSize = MeasureText(42, true, MediaKind.Nothing, 0, false);
        // The second measurement replaces the first. Its height sets the question caption box,
        // which starts one line below defaultTop and stops two lines above the bottom.
        textSize = MeasureString(StringResolver.LookupString(1204572001), 0, false);
        posX = 40d;
        posY = defaultTop + textSize.Height;
        itemWidth = screenWidth - 80d;
        itemHeight = screenHeight - defaultTop - textSize.Height * 2f;
        commandHandler.AddStroke(CommandId.QuestionCaption, -3, false, string.Empty, posX, posY, itemWidth, itemHeight, 0d, 4, false, MediaKind.Nothing);
        textSize = MeasureText(54, true, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.QuestionGroup, 54, true, string.Empty, defaultLeft, screenHeight - textSize.Height, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        textSize = MeasureText(109, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.AnswerGroup, 109, false, string.Empty, 100d, 50d, (double)textSize.Width, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.AddText(CommandId.AnswerInput, 100d, (double)(50f + textSize.Height), screenWidth - 200d, 300d, inputStyle, 0, 0, 999);
        AddActionButton(screenCenterX + 170d, -2d, MediaKind.OK, 66, CommandId.Default, CommandId.AnswerGroup);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, false, true, true, 150);
        // A questionnaire gets one record for each line of questionText. Splitting an empty text
        // on '\n' still gives one empty entry, so at least one record is written.
        // RecordNavigator.ResetState runs first, so the numbering starts at 1.
        if (ChoiceForm.CurrentState == AppMode.Questionnaire) {
            questionText = questionText.Replace(StringResolver.LookupString(1204576752), StringResolver.LookupString(1204580427));
            string[] questions = questionText.Split(new char[]{'\n'});
            RecordNavigator.ResetState();
            for (int l = 0; l < questions.Count<string>(); l++) {
                RecordNavigator.RecordCounter = l + 1;
                System.Collections.Generic.List<string> records = RecordNavigator.Records;
                // The record is built by joining 14 parts. FieldSeparator appears at positions 1,
                // 3, 4, 6, 8, 9 and 10 and at 12, so the parts back to back at 3–4 and 8–10 leave
                // empty fields between them. Position 0 holds the one-based number and position 2
                // holds the question text.
                string[] fields = new string[14];
                fields[0] = (l + 1).ToString();
                fields[1] = FieldSeparator;
                fields[2] = questions[l];
                fields[3] = FieldSeparator;
                fields[4] = FieldSeparator;
                fields[5] = StringResolver.LookupString(1204572010);
                fields[6] = FieldSeparator;
                fields[7] = StringResolver.LookupString(1204583238);
                fields[8] = FieldSeparator;
                fields[9] = FieldSeparator;
                fields[10] = FieldSeparator;
                fields[11] = StringResolver.LookupString(1204580558);
                fields[12] = FieldSeparator;
                fields[13] = StringResolver.LookupString(1204572021);
                records.Add(string.Concat(fields));
                // For each question, two files under each of two folder prefixes are copied to
                // names that put RecordCounter between the prefix and the suffix. For record 3 the
                // copy is named prefix + "3" + suffix. The true argument makes File.Copy overwrite
                // copies left from an earlier build.
                text = EventFolder + StringResolver.LookupString(1204582136);
                System.IO.File.Copy(text + StringResolver.LookupString(1204581949), text + RecordNavigator.RecordCounter.ToString() + StringResolver.LookupString(1204581949), true);
                System.IO.File.Copy(text + StringResolver.LookupString(1204582229), text + RecordNavigator.RecordCounter.ToString() + StringResolver.LookupString(1204582229), true);
                text = EventFolder + StringResolver.LookupString(1204582087);
                System.IO.File.Copy(text + StringResolver.LookupString(1204581949), text + RecordNavigator.RecordCounter.ToString() + StringResolver.LookupString(1204581949), true);
                System.IO.File.Copy(text + StringResolver.LookupString(1204582229), text + RecordNavigator.RecordCounter.ToString() + StringResolver.LookupString(1204582229), true);
            }
        }
        ProgressSplash.ProgressValue = 80;
        // This is the first screen with 60 as its sixth ShowItem argument, and the review screens
        // after it do the same. The playback caption is set to LayerIndex 1.
        commandHandler.ShowItem(StringResolver.LookupString(1204576476), AnimationKind.None, ViewState.Playback, backgroundPath, 0d, 60d, true, true, true);
        element = commandHandler.AddCaption(CommandId.PlaybackView, previewLeft, previewTop, previewWidth, previewHeight, string.Empty, mirrorPreview);
        element.LayerIndex = 1;
        textSize = MeasureText(81, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 81, false, string.Empty, defaultLeft, defaultTop, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddActionButton(screenCenterX - 250d, -2d, MediaKind.Redo, 71, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX + 170d, -1d, MediaKind.Keep, 72, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        // Keyboard is on but timeout is off for this review screen, and for the three review
        // screens that follow.
        Editor.MainWindow.Diagram.TimeoutEnabled = false;
        FinishScreen(true, false, true, false, 150);
        ProgressSplash.ProgressValue = 85;
        // FitSize writes new values into photoWidth and photoHeight through its out parameters. It
        // fits the secondary display size into 90% of the screen width and 9/20 of the height.
        // Everything after this point, including the thumbnails and the printed cards, uses the
        // new size, while the photo panels above used the old one.
        FitSize((double)displayTarget.GetSecondaryWidth(false, true), (double)displayTarget.GetSecondaryHeight(false, true), screenWidth * 0.9, screenHeight * 9d / 20d, out photoWidth, out photoHeight);
        commandHandler.ShowItem(StringResolver.LookupString(1204576301), AnimationKind.None, ViewState.Normal, backgroundPath, 4d, 60d, true, true, true);
        // The main photo is centred horizontally at y 20 on layer 1. Portrait puts a list box
        // under it, while the other modes put a label below it at y 20·scaleFactor + photoHeight +
        // h.
        element = commandHandler.AddLabelText(CommandId.PhotoPreview, string.Empty, (screenWidth - photoWidth) / 2d, 20d, photoWidth, photoHeight, mirrorPreview, 1);
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            commandHandler.AddListBox(new System.Collections.Generic.List<string>(){StringResolver.LookupString(1204571968), StringResolver.LookupString(1204571980), StringResolver.LookupString(1204571991)}, 140d, 760d, 800d, 800d, true, 0, 1d, 4d);
        } else {
            textSize = MeasureText(82, false, MediaKind.Nothing, 0, false);
            commandHandler.AddStroke(CommandId.PreviewLabel, 82, false, string.Empty, centeredLeft, 20f * scaleFactor + photoHeight + textSize.Height, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        }
        // Outside portrait mode, two columns of five third-size thumbnails frame the main photo.
        // The left x centres a thumbnail in the left margin: with a width of 1920 and photoWidth
        // at 900, that is ((510 − 300) / 2) = 105, and the right column starts at 1920 − 105 − 300
        // = 1515. The left thumbnails use layers 2 to 6 and the right ones use 7 to 11.
        if (ChoiceForm.CurrentState != AppMode.Portrait) {
            int thumbCount = 5;
            double thumbX = ((screenWidth - photoWidth) / 2d - photoWidth / 3d) / 2d;
            double thumbY = 20f * scaleFactor;
            for (int m = 0; m < thumbCount; m++) {
                element = commandHandler.AddLabelText(CommandId.None, string.Empty, thumbX, thumbY, photoWidth / 3d, photoHeight / 3d, mirrorPreview, 2 + m);
                // (int)photoHeight / 3 truncates the height and then divides as integers, so a
                // photoHeight of 506.25 adds 168 on top of the 20·scaleFactor gap.
                thumbY = thumbY + 20f * scaleFactor + (int)photoHeight / 3;
            }
            thumbX = screenWidth - thumbX - photoWidth / 3d;
            thumbY = 20f * scaleFactor;
            for (int n = 0; n < thumbCount; n++) {
                element = commandHandler.AddLabelText(CommandId.None, string.Empty, thumbX, thumbY, photoWidth / 3d, photoHeight / 3d, mirrorPreview, 7 + n);
                thumbY = thumbY + 20f * scaleFactor + (int)photoHeight / 3;
            }
        }
        AddActionButton(screenCenterX - 250d, -2d, MediaKind.Redo, 71, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX + 170d, -1d, MediaKind.Keep, 72, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = false;
        FinishScreen(true, false, true, false, 150);
        commandHandler.ShowItem(StringResolver.LookupString(1204576318), AnimationKind.None, ViewState.Normal, backgroundPath, 4d, 60d, true, true, true);
        textSize = MeasureText(83, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 83, false, string.Empty, 100d, 100d, (double)textSize.Width, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.AddText(CommandId.MessageText, 100d, (double)(100f + textSize.Height * 2f), screenWidth - 200d, 400d, inputStyle, 0, 0, 1);
        AddActionButton(screenCenterX - 250d, -2d, MediaKind.Redo, 71, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX + 170d, -1d, MediaKind.Keep, 72, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = false;
        FinishScreen(true, false, true, false, 150);
        commandHandler.ShowItem(StringResolver.LookupString(1204576273), AnimationKind.None, ViewState.Normal, backgroundPath, 4d, 60d, true, true, true);
        // The drawing box and the playback caption take the same preview rectangle. The caption is
        // set to LayerIndex 1.
        commandHandler.AddText(CommandId.DrawingBox, previewLeft, previewTop, previewWidth, previewHeight, inputStyle, 0, 0, 1);
        element = commandHandler.AddCaption(CommandId.PlaybackView, previewLeft, previewTop, previewWidth, previewHeight, string.Empty, mirrorPreview);
        element.LayerIndex = 1;
        textSize = MeasureText(108, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 108, false, string.Empty, defaultLeft, defaultTop, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddActionButton(screenCenterX - 250d, -2d, MediaKind.Redo, 71, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX + 170d, -1d, MediaKind.Keep, 72, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = false;
        FinishScreen(true, false, true, false, 150);
        commandHandler.ShowItem(StringResolver.LookupString(1204576355), AnimationKind.None, ViewState.Playback, backgroundPath, 0d, 60d, true, true, true);
        element = commandHandler.AddCaption(CommandId.PlaybackView, previewLeft, previewTop, previewWidth, previewHeight, string.Empty, mirrorPreview);
        element.LayerIndex = 1;
        textSize = MeasureText(151, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 151, false, string.Empty, defaultLeft, defaultTop, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddActionButton(screenCenterX - 250d, -2d, MediaKind.Redo, 71, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX + 170d, -1d, MediaKind.Keep, 72, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = false;
        FinishScreen(true, false, true, false, 150);
        commandHandler.ShowItem(StringResolver.LookupString(1204578099), AnimationKind.None, ViewState.Normal, backgroundPath, 3d, 60d, true, true, true);
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            commandHandler.AddListBox(new System.Collections.Generic.List<string>(){StringResolver.LookupString(1204571810), StringResolver.LookupString(1204571824), StringResolver.LookupString(1204571838)}, 140d, 400d, 800d, 800d, true, 0, 1d, 4d);
        } else {
            textSize = MeasureText(91, false, MediaKind.Nothing, textAngle, false);
            commandHandler.AddStroke(CommandId.Title, 91, false, string.Empty, centeredLeft, screenHeight / 3d, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        }
        // The confirm label sits two text heights below the one-third line. It uses the height
        // measured from id 96, not the one measured for the title above it.
        textSize = MeasureText(96, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.ConfirmLabel, 96, false, string.Empty, centeredLeft, screenHeight / 3d + textSize.Height * 2f, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddActionButton(screenCenterX - 250d, -2d, MediaKind.No, 67, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX + 170d, -1d, MediaKind.Yes, 68, CommandId.Default, CommandId.Caption);
        FinishScreen(true, false, true, false, 150);
        // This screen and the next two are not closed with FinishScreen. Each ends with
        // commandHandler.ResetHistory instead.
        commandHandler.ShowItem(StringResolver.LookupString(1204578074), AnimationKind.Fade, ViewState.Hidden, backgroundPath, 0d, 0d, true, true, true);
        // The 200 by 200 icon is centred horizontally. Its y of (screenHeight − 400) / 2 puts its
        // centre 100 above the middle of the screen: with a height of 1080 it spans 340 to 540.
        // The label then goes at the middle of the screen plus 150.
        commandHandler.AddLabelText(CommandId.None, imageFolder + StringResolver.LookupString(1204571788), (screenWidth - 200d) / 2d, (screenHeight - 400d) / 2d, 200d, 200d, false, 0);
        textSize = MeasureText(84, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 84, false, string.Empty, centeredLeft, screenHeight / 2d + 150d, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
        ProgressSplash.ProgressValue = 90;
        commandHandler.ShowItem(StringResolver.LookupString(1204578149), AnimationKind.Fade, ViewState.Normal, backgroundPath, 3d, 0d, true, true, true);
        textSize = MeasureText(85, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 85, false, string.Empty, 40d, 40d, screenWidth - 80d, screenHeight - 80d, 0d, 4, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
        commandHandler.ShowItem(StringResolver.LookupString(1204578161), AnimationKind.Fade, ViewState.Hidden, backgroundPath, 0d, 0d, true, true, true);
        textSize = MeasureText(137, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 137, false, string.Empty, centeredLeft, screenHeight / 2d, (double)textSize.Width, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
        commandHandler.ShowItem(StringResolver.LookupString(1204564441), AnimationKind.None, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        // The y offset and height of this caption come from textSize as it was last measured on
        // the previous screen, from id 137. AddLabel is called before ResetHistory closes the
        // screen.
        commandHandler.AddStroke(CommandId.Caption, 120, false, string.Empty, 100d, screenHeight / 3d + textSize.Height * 2f, screenWidth - 200d, (double)textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddActionButton(screenCenterX + 170d, -2d, MediaKind.Yes, 68, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX - 250d, -1d, MediaKind.No, 67, CommandId.Default, CommandId.Caption);
        commandHandler.AddLabel();
        commandHandler.ResetHistory();
        commandHandler.ShowItem(StringResolver.LookupString(1204578219), AnimationKind.None, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        // The playback view is centred in the left half of the screen: with screenCenterX at 960
        // and previewWidth at 800, x is 80. The first button's y centres a column three
        // button-plus-spacing steps tall: with a height of 1080, buttonSize at 150 and
        // buttonSpacing at 30, that is (1080 − 540) / 2 = 270.
        element = commandHandler.AddCaption(CommandId.PlaybackView, (screenCenterX - previewWidth) / 2d, (screenHeight - previewHeight) / 2d, previewWidth, previewHeight, string.Empty, mirrorPreview);
        element.LayerIndex = 1;
        AddActionButton(screenCenterX, (screenHeight - (buttonSize + buttonSpacing) * 3d) / 2d, MediaKind.MailOption, 121, CommandId.Default, CommandId.Caption);
        // The next two buttons pass -1 for x and compute y from the shared posY plus one button
        // and one spacing, using whatever posY holds when the call is made.
        AddActionButton(-1d, posY + buttonSize + buttonSpacing, MediaKind.SendToPhoneOption, 185, CommandId.Default, CommandId.Caption);
        AddActionButton(-1d, posY + buttonSize + buttonSpacing, MediaKind.OK, 74, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, false, true, false, 150);
        commandHandler.ShowItem(StringResolver.LookupString(1204578239), AnimationKind.None, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        // The large label covers the top right quarter of the screen at layer 12. The ten cards
        // below use layers 2 to 11.
        element = commandHandler.AddLabelText(CommandId.None, string.Empty, screenCenterX, 10d, screenCenterX - 20d, screenCenterY - 30d, false, 12);
        double cardX = 60d;
        double cardY = 60d;
        // The cards are laid out in two rows of five, each card two-fifths of the photo size.
        // cardStep spreads a row across the left half of the screen. After card index 4 the x goes
        // back to 50 (the first row started at 60) and y moves down one card height plus 20.
        // Even-numbered cards get a rotation from RandomBetween(0, 20) and odd ones from
        // RandomBetween(−20, 0).
        double cardStep = (screenCenterX - 50d - photoWidth * 2d / 5d) / 5d;
        for (int card = 0; card < 10; card++) {
            element = commandHandler.AddLabelText(CommandId.None, string.Empty, cardX, cardY, photoWidth * 2d / 5d, photoHeight * 2d / 5d, false, 2 + card);
            if (card % 2 == 0) {
                element.SetRotation((double)RandomBetween(0, 20));
            } else {
                element.SetRotation((double)RandomBetween(-20, 0));
            }
            if (card == 4) {
                cardX = 50d;
                cardY += photoHeight * 2d / 5d + 20d;
            } else {
                cardX += cardStep;
            }
        }
        ProgressSplash.ProgressValue = 95;
        // The buttons stack in a column starting 20 below the screen centre. Later ones step down
        // from posY by one button and three quarters of the spacing.
        AddActionButton(screenCenterX - 140d, screenCenterY + 20d, MediaKind.Print, 73, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX - 140d, posY + buttonSize + buttonSpacing * 3d / 4d, MediaKind.MailOption, 121, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX - 140d, posY + buttonSize + buttonSpacing * 3d / 4d, MediaKind.SendToPhoneOption, 185, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX - 140d, posY + buttonSize + buttonSpacing * 3d / 4d, MediaKind.OK, 74, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, false, true, false, 150);
        commandHandler.ShowItem(StringResolver.LookupString(1204578195), AnimationKind.None, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        // printText is drawn in the left half of the screen, inset 50 on each side. The three
        // buttons are then placed the same way as on the playback screen above.
        commandHandler.AddStroke(CommandId.MessageText, -1, false, printText, 50d, 50d, screenCenterX - 100d, screenHeight - 100d, 0d, 0, false, MediaKind.Nothing);
        AddActionButton(screenCenterX, (screenHeight - (buttonSize + buttonSpacing) * 3d) / 2d, MediaKind.MailOption, 121, CommandId.Default, CommandId.Caption);
        AddActionButton(-1d, posY + buttonSize + buttonSpacing, MediaKind.SendToPhoneOption, 185, CommandId.Default, CommandId.Caption);
        AddActionButton(-1d, posY + buttonSize + buttonSpacing, MediaKind.OK, 74, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, false, true, false, 150);
        commandHandler.ShowItem(StringResolver.LookupString(1204578281), AnimationKind.Slide, ViewState.Normal, backgroundPath, 300d, 0d, true, true, true);
        textSize = MeasureText(142, false, MediaKind.Nothing, 0, false);
        // The email row reuses the contact form column, with its rows moved to 30 + 4h and 30 +
        // 5h.
        commandHandler.AddStroke(CommandId.EmailLabel, 142, false, string.Empty, screenCenterX - 350d, (double)(30f + textSize.Height * 4f), 700d, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.AddText(CommandId.EmailInput, screenCenterX - 350d, (double)(30f + textSize.Height * 5f), 700d, (double)textSize.Height, inputStyle, 0, 0, 1);
        AddActionButton(screenCenterX + 170d, -2d, MediaKind.SendMail, 188, CommandId.Default, CommandId.Caption);
        Editor.MainWindow.Diagram.KeyboardEnabled = true;
        Editor.MainWindow.Diagram.TimeoutEnabled = true;
        FinishScreen(true, true, false, true, 150);
        // These three screens come from helpers rather than inline code.
        DrawTitledScreen(StringResolver.LookupString(1204578301), StringResolver.LookupString(1204571803), 152);
        DrawTitledScreen(StringResolver.LookupString(1204576374), StringResolver.LookupString(1204571882), 78);
        ShowPhotoPrintScreen();
        ProgressSplash.ProgressValue = 98;
        // The printer is set up using the first name in PrintJob.printerNames. The paper width and
        // height are divided by 100 before they are handed to the diagram as its page size.
        PrintJob.InitPrinter(PrintJob.printerNames[0], 0, string.Empty);
        double pageWidth = (double)PrintJob.paperWidth / 100d;
        double pageHeight = (double)PrintJob.paperHeight / 100d;
        Editor.MainWindow.Diagram.SetPageWidth(pageWidth);
        Editor.MainWindow.Diagram.SetPageHeight(pageHeight);
        // This screen is put into print mode with a white background and no border, and
        // RefreshLayout runs before the template is loaded.
        commandHandler.ShowItem(StringResolver.LookupString(1204576325), AnimationKind.Fade, ViewState.Hidden, backgroundPath, 0d, 0d, true, true, true);
        Editor.MainWindow.Diagram.SetPrintMode(true);
        Editor.MainWindow.Diagram.SetBackgroundColor(System.Windows.Media.Colors.White);
        Editor.MainWindow.Diagram.SetBorderWidth(0);
        Editor.MainWindow.Diagram.SetBackgroundColor(System.Windows.Media.Colors.White);
        Editor.MainWindow.Diagram.RefreshLayout();
        // A template path is built only when none is set yet. It starts from the templates folder
        // and a name based on this screen, then gets a suffix for PhotoCount from 1 to 10. Any
        // other count gets no suffix.
        if (printTemplatePath == string.Empty) {
            printTemplatePath = TemplatesFolder + ThemeManager.ReverseLookupName(StringResolver.LookupString(1204576325)) + StringResolver.LookupString(1204571897);
            int count = PhotoCount;
            switch (count) {
            case 1:
                printTemplatePath += StringResolver.LookupString(1204571845);
                break;
            case 2:
                printTemplatePath += StringResolver.LookupString(1204571855);
                break;
            case 3:
                printTemplatePath += StringResolver.LookupString(1204571865);
                break;
            case 4:
                printTemplatePath += StringResolver.LookupString(1204571683);
                break;
            case 5:
                printTemplatePath += StringResolver.LookupString(1204571693);
                break;
            case 6:
                printTemplatePath += StringResolver.LookupString(1204571705);
                break;
            case 7:
                printTemplatePath += StringResolver.LookupString(1204571651);
                break;
            case 8:
                printTemplatePath += StringResolver.LookupString(1204571663);
                break;
            case 9:
                printTemplatePath += StringResolver.LookupString(1204571673);
                break;
            case 10:
                printTemplatePath += StringResolver.LookupString(1204571749);
                break;
            }
            // The template's spec file is split into parts. The first two parts give the aspect
            // ratio, and if the fourth part converts to true the ratio is inverted. If the fourth
            // part is missing or not a boolean, the catch keeps the unswapped ratio.
            string[] specParts = SplitSpecList(System.IO.File.ReadAllText(printTemplatePath + StringResolver.LookupString(1204580836)));
            double aspectRatio = ParseDouble(specParts[0]) / ParseDouble(specParts[1]);
            try {
                if (System.Convert.ToBoolean(specParts[3])) {
                    aspectRatio = ParseDouble(specParts[1]) / ParseDouble(specParts[0]);
                }
            } catch {
            }
            double printPageWidth = (double)PrintJob.paperWidth / 100d;
            double printPageHeight = (double)PrintJob.paperHeight / 100d;
            Editor.MainWindow.Diagram.SetPageWidth(printPageWidth);
            Editor.MainWindow.Diagram.SetPageHeight(printPageHeight);
            // The longer side is fixed at 2000 and the other side follows the page proportions.
            // For a ratio above 1 with a 6 by 4 page, printWidth is 2000 and printHeight is
            // 2000·6/4 = 3000. Any other ratio gives printWidth 3000 and printHeight 2000.
            if (aspectRatio > 1d) {
                printWidth = 2000d;
                printHeight = 2000d * printPageWidth / printPageHeight;
            } else {
                printWidth = 2000d * printPageWidth / printPageHeight;
                printHeight = 2000d;
            }
            printTemplatePath += StringResolver.LookupString(1204564247);
        }
        ResetPrintLayout();
        // The print layout is reset first, then VerifyRatio checks the template at index 1 against
        // the chosen print size and the forCapture flag.
        commandHandler.VerifyRatio(printTemplatePath, 1, forCapture, printWidth, printHeight);
        commandHandler.ResetHistory();
        ShowCopiesScreen();
        commandHandler.ShowItem(StringResolver.LookupString(1204578112), AnimationKind.Fade, ViewState.Normal, backgroundPath, 60d, 0d, true, true, true);
        // Each of these three screens calls MoveToScreen(ModeListIndex, false) right after being
        // opened.
        commandHandler.MoveToScreen(ModeListIndex, false);
        textSize = MeasureString(busyText, 0, false);
        commandHandler.AddStroke(CommandId.None, -1, false, busyText, 50d, 50d, (double)textSize.Width, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
        commandHandler.ShowItem(StringResolver.LookupString(1204578126), AnimationKind.Fade, ViewState.Hidden, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(ModeListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(119, false, MediaKind.Nothing, 0, false);
        // The label starts at x 140, which is 10 past the 80-wide icon at x 50. Its y centres it
        // on the icon: 50 + (80 − h) / 2.
        commandHandler.AddStroke(CommandId.Title, 119, false, string.Empty, 140d, (double)(50f + (80f - textSize.Height) / 2f), (double)textSize.Width, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
        commandHandler.ShowItem(StringResolver.LookupString(1204577958), AnimationKind.Fade, ViewState.Hidden, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(ModeListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(163, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 163, false, string.Empty, 140d, (double)(50f + (80f - textSize.Height) / 2f), (double)textSize.Width, (double)textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
        // The camera selection and prompt screens are added last, before FinishBuild.
        ShowSingleCameraPrompt();
        ShowCameraSelectScreens();
        ShowCameraPromptScreens();
        ProgressSplash.ProgressValue = 100;
        FinishBuild();
        // The build flags are cleared only after FinishBuild, and the cursor is set back to the
        // default.
        isBuilding = false;
        suppressEvents = false;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        // Restores the size that was stashed at the start of a portrait build and recomputes the
        // centres from it. Other modes never changed the size, so they need no restore.
        if (ChoiceForm.CurrentState == AppMode.Portrait) {
            screenWidth = savedScreenWidth;
            screenHeight = savedScreenHeight;
            screenCenterX = screenWidth / 2d;
            screenCenterY = screenHeight / 2d;
        }
    }
}
