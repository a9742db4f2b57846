/*
 * Builds the booth's kiosk screens through the shared commandHandler and supplies helpers for
 * numbers, files, folders, images, colours, fonts and simulated keystrokes. Most screen builders
 * open a screen with ShowItem, add strokes, labels, lists and buttons at computed coordinates,
 * then close with FinishScreen or ResetHistory. They share static layout state (textSize, posX,
 * posY, itemWidth, itemHeight), so each measurement overwrites the last and must be taken just
 * before the element that uses it. The image helpers load a bitmap, transform it, save it through
 * SaveImage, and then block in WaitUntilFileReadable until the written file can be opened
 * exclusively.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ookii.Dialogs.WinForms;
using VidGrab;
using WindowsInput;
using WindowsInput.Native;

public static partial class BoothScreens
{
    // Full screen page with a centred picture, a small icon and a line of text
    private static void DrawTitledScreen(string screenName, string imageName, int textId)
    {
        // Opens the screen before any element is added, because the Add calls that follow place
        // their elements on the screen most recently shown.
        commandHandler.ShowItem(screenName, AnimationKind.Fade, ViewState.FullScreen, backgroundPath, 3d, 0d, true, true, true);
        // The 300x300 picture is centred horizontally: on a 1920-wide screen (1920 - 300) / 2 =
        // 810, so it spans x 810..1110 and y 150..450.
        commandHandler.AddLabelText(CommandId.None, imageFolder + imageName + StringResolver.LookupString(1204580699), (screenWidth - 300d) / 2d, 150d, 300d, 300d, false, 0);
        // The 100x100 icon sits 200 right of the picture's left edge and 200 below its top, so
        // with the 1920 example it covers x 1010..1110 and y 350..450, the picture's lower-right
        // corner.
        commandHandler.AddLabelText(CommandId.None, imageFolder + StringResolver.LookupString(1204571788), (screenWidth - 300d) / 2d + 200d, 350d, 100d, 100d, false, 0);
        textSize = MeasureText(textId, false, MediaKind.Nothing, 0, false);
        // The text row starts halfway down the screen plus 150 and spans the full width less a
        // 40-unit margin on each side; its height comes from the measurement just above.
        commandHandler.AddStroke(CommandId.Title, textId, false, string.Empty, 40d, screenHeight / 2d + 150d, screenWidth - 80d, textSize.Height, 0d, 4, false, MediaKind.Nothing);
        // Clears the history once every element is on the page, so the screen starts with nothing
        // to step back through.
        commandHandler.ResetHistory();
    }

    /// <summary>
    /// Builds the print screen: a name list on the left, and a phone-number entry with a send
    /// button in the centre. It then calls DrawTitledScreen, which opens and fills a second,
    /// separate screen.
    /// </summary>
    public static void ShowPhotoPrintScreen()
    {
        commandHandler.ShowItem(StringResolver.LookupString(1204578252), AnimationKind.Slide, ViewState.FullScreen, backgroundPath, 300d, 0d, true, true, true);
        textSize = MeasureText(182, false, MediaKind.Nothing, 0, false);
        // The list title is given three text heights, and the list below starts at that same
        // offset so the two do not overlap.
        commandHandler.AddStroke(CommandId.ListTitle, 182, false, string.Empty, 50d, 50d, 350d, textSize.Height * 3f, 0d, 0, false, MediaKind.Nothing);
        AddExitButton(true);

        // The list fills the remaining height down to a 50-unit bottom margin, starting just under
        // the three-line title.
        CaptionItem nameList = commandHandler.AddHighlight(CommandId.NameList, 50d, 50f + textSize.Height * 3f, 350d, screenHeight - textSize.Height * 3f - 50d);
        nameList.Items = RecordList.GetNames();
        // Keeps at least eight rows so a short list still fills its box; with three names the list
        // gets 8 rows, with twelve it gets 12.
        if (nameList.Items.Count < 8)
        {
            nameList.SetRowCount(8);
        }
        else
        {
            nameList.SetRowCount(nameList.Items.Count);
        }
        nameList.SetColumnCount(1);
        nameList.SetRowHeight(listRowHeight);
        nameList.SetMargin(4);
        nameList.SetPadding(3);
        nameList.SetScrollable(true);

        textSize = MeasureText(183, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.EntryTitle, 183, false, string.Empty, screenCenterX - 210d, 50d, 420d, textSize.Height * 2f, 0d, 0, false, MediaKind.Nothing);
        // The phone box takes input focus as soon as it is created, so typing goes straight into
        // it without a tap.
        commandHandler.AddText(CommandId.PhoneNumber, screenCenterX - 210d, 50f + textSize.Height * 3f, 350d, textSize.Height, phoneNumberText, 0, 0, 1).HasFocus = true;
        // Placed five text heights down, below the phone box which sits three text heights down.
        commandHandler.AddPanelElement(screenCenterX - 210d, 50f + textSize.Height * 5f, 1d, true);
        // The send button sits 370 right of the entry column's left edge, just past the 350-wide
        // phone box, and is raised 5 units to line up with it.
        AddActionButton(screenCenterX + 160d, 50f + textSize.Height * 3f - 5f, MediaKind.SendToPhone, 189, CommandId.Default, CommandId.Caption);

        // Touch and scrolling are switched on so the name list can be scrolled by hand.
        Editor.MainWindow.Diagram.AllowTouch = true;
        Editor.MainWindow.Diagram.AllowScroll = true;
        FinishScreen(true, true, false, false, 150);
        // Runs after FinishScreen has closed the print screen, so this opens a new screen rather
        // than adding to the one above.
        DrawTitledScreen(StringResolver.LookupString(1204578271), StringResolver.LookupString(1204571759), 184);
    }

    /// <summary>
    /// Lays out ten copy-count buttons in two columns, five rows deep, each with a label to its
    /// right.
    /// </summary>
    public static void ShowCopiesScreen()
    {
        commandHandler.ShowItem(StringResolver.LookupString(1204576344), AnimationKind.None, ViewState.FullScreen, backgroundPath, 60d, 0d, true, true, true);
        textSize = MeasureText(179, false, MediaKind.Nothing, 0, false);
        // The title is measured first, and its height is then reused for the row spacing and for
        // centring every label below.
        commandHandler.AddStroke(CommandId.Title, 179, false, string.Empty, defaultLeft, 50d, textSize.Width, textSize.Height, 0d, 4, false, MediaKind.Nothing);

        // The columns sit at the centre minus 100 and the centre plus 100; rows start below the
        // title and a button's height.
        posX = screenCenterX - 100d;
        posY = 50d + buttonSize + textSize.Height;
        bool secondColumn = false;
        // Index i maps to Print_Copies_(i + 1), so the button order on screen matches the copy
        // count from 1 to 10.
        for (int i = 0; i < 10; i++)
        {
            MediaKind kind = MediaKind.Nothing;
            if (i == 0)
            {
                kind = MediaKind.Print_Copies_1;
            }
            else if (i == 1)
            {
                kind = MediaKind.Print_Copies_2;
            }
            else if (i == 2)
            {
                kind = MediaKind.Print_Copies_3;
            }
            else if (i == 3)
            {
                kind = MediaKind.Print_Copies_4;
            }
            else if (i == 4)
            {
                kind = MediaKind.Print_Copies_5;
            }
            else if (i == 5)
            {
                kind = MediaKind.Print_Copies_6;
            }
            else if (i == 6)
            {
                kind = MediaKind.Print_Copies_7;
            }
            else if (i == 7)
            {
                kind = MediaKind.Print_Copies_8;
            }
            else if (i == 8)
            {
                kind = MediaKind.Print_Copies_9;
            }
            else if (i == 9)
            {
                kind = MediaKind.Print_Copies_10;
            }

            commandHandler.AddDialogButton(CommandId.CopiesButton, buttonImagePath, buttonSkin, kind, posX, posY, buttonSize, buttonSize);
            // Each label is tied to its button through kind and centred vertically on it: with a
            // 100-high button and 30-high text it sits 35 below the button's top.
            commandHandler.AddStroke(CommandId.CopiesLabel, -5, true, string.Empty, posX + buttonSize + 10d, posY + (buttonSize - textSize.Height) / 2d, 100d, textSize.Height, 0d, 3, false, kind);

            // Alternates between columns: after a right-column button, x goes back to the left
            // column and y moves down one row; after a left-column button only x changes.
            if (secondColumn)
            {
                posX = screenCenterX - 100d;
                posY += buttonSize + textSize.Height;
                secondColumn = false;
            }
            else
            {
                secondColumn = true;
                posX = screenCenterX + 100d;
            }
        }

        FinishScreen(true, true, false, false, 150);
        // Reset after FinishScreen, so the copies screen starts with an empty history.
        commandHandler.ResetHistory();
    }

    /// <summary>
    /// Adds ten multi-choice buttons in two mirrored columns to the screen already open; it opens
    /// no screen of its own. A top of 0 means "start three text heights down".
    /// </summary>
    public static void ShowMultiChoiceScreen(int top)
    {
        // posX and posY are the shared layout fields, so a caller that reads them afterwards sees
        // the last button's position.
        posX = screenWidth / 4d - buttonOffset;
        posY = top;
        int column = 0;
        // Overwrites the shared textSize with the size of one resolved string; its width and
        // height then drive both the column mirroring and the row spacing.
        textSize = MeasureString(StringResolver.LookupString(1204571775), 0, false);
        if (posY == 0d)
        {
            posY = textSize.Height * 3f;
        }

        for (int i = 0; i < 10; i++)
        {
            MediaKind kind = MediaKind.Nothing;
            if (i == 0)
            {
                kind = MediaKind.Multi_Choice_1;
            }
            else if (i == 1)
            {
                kind = MediaKind.Multi_Choice_2;
            }
            else if (i == 2)
            {
                kind = MediaKind.Multi_Choice_3;
            }
            else if (i == 3)
            {
                kind = MediaKind.Multi_Choice_4;
            }
            else if (i == 4)
            {
                kind = MediaKind.Multi_Choice_5;
            }
            else if (i == 5)
            {
                kind = MediaKind.Multi_Choice_6;
            }
            else if (i == 6)
            {
                kind = MediaKind.Multi_Choice_7;
            }
            else if (i == 7)
            {
                kind = MediaKind.Multi_Choice_8;
            }
            else if (i == 8)
            {
                kind = MediaKind.Multi_Choice_9;
            }
            else if (i == 9)
            {
                kind = MediaKind.Multi_Choice_10;
            }

            commandHandler.AddDialogButton(CommandId.ChoiceButton, buttonImagePath, buttonSkin, kind, posX, posY, buttonSize, buttonSize);
            commandHandler.AddStroke(CommandId.ChoiceLabel, -4, true, string.Empty, posX + buttonSize + 10d, posY + (buttonSize - textSize.Height) / 2d, screenWidth / 4d, textSize.Height, 0d, 3, false, kind);

            // Column 1 mirrors x across the screen. Example: width 1920, buttonSize 100, text
            // width 200 and a start x of 430 give 1920 - 430 - 100 - 200 = 1190 for the right
            // button.
            column++;
            if (column == 1)
            {
                posX = screenWidth - posX - buttonSize - textSize.Width;
            }
            else if (column == 2)
            {
                column = 0;
                posX = screenWidth / 4d - buttonSize / 2d;
                posY += buttonSize + textSize.Height;
            }
        }
    }

    /// <summary>
    /// Builds the answer screen: a question caption, instructions, a camera preview, the
    /// multi-choice grid and the video, text and skip buttons.
    /// </summary>
    public static void ShowAnswerScreen()
    {
        PrepareScreen();
        commandHandler.ShowItem(StringResolver.LookupString(1204576433), AnimationKind.None, ViewState.FullScreen, backgroundPath, 60d, 0d, true, true, true);
        // When the screen times out, the Next action is taken.
        Editor.MainWindow.Diagram.TimeoutAction = MediaKind.Next;

        textSize = MeasureText(117, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.None, 117, false, string.Empty, 5d, 5d, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);

        textSize = MeasureString(StringResolver.LookupString(1204581028), 0, false);
        posX = 40d;
        posY = defaultTop;
        itemWidth = screenWidth - 80d;
        // itemWidth and itemHeight are stored in the shared fields; nothing below reads them
        // inside this method.
        itemHeight = screenHeight - defaultTop - textSize.Height;
        commandHandler.AddStroke(CommandId.QuestionCaption, -3, false, string.Empty, posX, textSize.Height, itemWidth, textSize.Height * 2f, 0d, 4, false, MediaKind.Nothing);

        // The instructions are measured last, so their height is what sets the grid's top offset
        // passed to ShowMultiChoiceScreen below.
        textSize = MeasureText(42, true, MediaKind.Nothing, 0, true);
        commandHandler.AddStroke(CommandId.Instructions, 42, true, string.Empty, centeredLeft, screenHeight - textSize.Height, textSize.Width, textSize.Height, 0d, 4, false, MediaKind.Nothing);
        // The preview is centred vertically: its top is the screen's vertical centre minus half
        // the preview height.
        commandHandler.AddPanel(CommandId.CameraPreview, previewLeft, screenCenterY - previewHeight / 2d, previewWidth, previewHeight, mirrorPreview, keepAspectRatio);

        // The grid starts three instruction-text heights down. It overwrites textSize with its own
        // measurement before the action buttons are placed.
        ShowMultiChoiceScreen((int)(textSize.Height * 3f));
        AddActionButton(screenCenterX - 400d, -2d, MediaKind.Video_Answer, 154, CommandId.Default, CommandId.Caption);
        AddActionButton(screenCenterX + 80d, -1d, MediaKind.Text_Answer, 155, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 80d - buttonSize, 20d, MediaKind.Skip, 153, CommandId.Default, CommandId.Caption);
        FinishScreen(true, true, true, false, 150);
    }

    /// <summary>
    /// Builds four screens for camera selection, one full-screen page and three overlays, and moves
    /// each to LayerListIndex right after it is shown.
    /// </summary>
    public static void ShowCameraSelectScreens()
    {
        commandHandler.ShowItem(StringResolver.LookupString(1204577942), AnimationKind.Fade, ViewState.FullScreen, backgroundPath, 60d, 0d, true, true, true);
        // Must follow ShowItem, because it moves the screen that has just been created.
        commandHandler.MoveToScreen(LayerListIndex, false);
        textSize = MeasureString(cameraTitle, 0, false);
        commandHandler.AddStroke(CommandId.None, -1, false, cameraTitle, 50d, 50d, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();

        // The overlays have no animation time, and each one gets the same 80x80 camera icon with a
        // different title beside it.
        commandHandler.ShowItem(StringResolver.LookupString(1204578020), AnimationKind.Fade, ViewState.Overlay, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(LayerListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(119, false, MediaKind.Nothing, 0, false);
        // Centres the title on the 80-high icon: with text 30 high, y = 50 + (80 - 30) / 2 = 75.
        commandHandler.AddStroke(CommandId.Title, 119, false, string.Empty, 140d, 50f + (80f - textSize.Height) / 2f, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();

        commandHandler.ShowItem(StringResolver.LookupString(1204578046), AnimationKind.Fade, ViewState.Overlay, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(LayerListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(163, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 163, false, string.Empty, 140d, 50f + (80f - textSize.Height) / 2f, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();

        commandHandler.ShowItem(StringResolver.LookupString(1204578008), AnimationKind.Fade, ViewState.Overlay, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(LayerListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(165, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 165, false, string.Empty, 140d, 50f + (80f - textSize.Height) / 2f, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
    }

    /// <summary>
    /// Same four-screen set as the camera selection, but each screen is moved to FourthListIndex,
    /// and the overlays use different screen names.
    /// </summary>
    public static void ShowCameraPromptScreens()
    {
        commandHandler.ShowItem(StringResolver.LookupString(1204577842), AnimationKind.Fade, ViewState.FullScreen, backgroundPath, 60d, 0d, true, true, true);
        commandHandler.MoveToScreen(FourthListIndex, false);
        textSize = MeasureString(cameraTitle, 0, false);
        commandHandler.AddStroke(CommandId.None, -1, false, cameraTitle, 50d, 50d, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();

        commandHandler.ShowItem(StringResolver.LookupString(1204577792), AnimationKind.Fade, ViewState.Overlay, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(FourthListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(119, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 119, false, string.Empty, 140d, 50f + (80f - textSize.Height) / 2f, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();

        commandHandler.ShowItem(StringResolver.LookupString(1204577818), AnimationKind.Fade, ViewState.Overlay, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(FourthListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(163, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 163, false, string.Empty, 140d, 50f + (80f - textSize.Height) / 2f, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();

        commandHandler.ShowItem(StringResolver.LookupString(1204577908), AnimationKind.Fade, ViewState.Overlay, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(FourthListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(165, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 165, false, string.Empty, 140d, 50f + (80f - textSize.Height) / 2f, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
    }

    /// <summary>
    /// Builds one camera overlay under ModeListIndex using text 165, the same layout as the last
    /// overlay of each set above.
    /// </summary>
    public static void ShowSingleCameraPrompt()
    {
        commandHandler.ShowItem(StringResolver.LookupString(1204577982), AnimationKind.Fade, ViewState.Overlay, backgroundPath, 0d, 0d, true, true, true);
        commandHandler.MoveToScreen(ModeListIndex, false);
        commandHandler.AddLabelText(CommandId.None, cameraIconPath, 50d, 50d, 80d, 80d, false, 0);
        textSize = MeasureText(165, false, MediaKind.Nothing, 0, false);
        commandHandler.AddStroke(CommandId.Title, 165, false, string.Empty, 140d, 50f + (80f - textSize.Height) / 2f, textSize.Width, textSize.Height, 0d, 3, false, MediaKind.Nothing);
        commandHandler.ResetHistory();
    }

    /// <summary>
    /// Builds the review screen: video playback, titles, an exit button, a thumbnail grid and
    /// previous, next and OK buttons.
    /// </summary>
    public static void ShowNavigationScreen()
    {
        PrepareScreen();
        commandHandler.ShowItem(StringResolver.LookupString(1204576501), AnimationKind.Slide, ViewState.FullScreen, backgroundPath, 60d, 0d, true, true, true);
        commandHandler.AddLabelText(CommandId.VideoPlayback, string.Empty, previewLeft, previewTop, playbackWidth, playbackHeight, keepAspectRatio, 1);

        textSize = MeasureText(176, false, MediaKind.Nothing, 0, false);
        // The left title is as wide as the space left of the preview and three text heights tall.
        itemWidth = previewLeft;
        itemHeight = textSize.Height * 3f;
        commandHandler.AddStroke(CommandId.Title, 176, false, string.Empty, 10d, 20d, itemWidth, itemHeight, 0d, 0, false, MediaKind.Nothing);

        textSize = MeasureText(100, true, MediaKind.Nothing, 0, false);
        posX = centeredLeft;
        posY = defaultTop;
        commandHandler.AddStroke(CommandId.Title, 100, true, string.Empty, posX, posY, textSize.Width, textSize.Height, 0d, 4, false, MediaKind.Nothing);
        AddExitButton(false);

        // The grid's size and its row and column counts come from shared fields, so changing the
        // grid layout means changing those fields.
        PageImageGenerator thumbnails = commandHandler.AddGlyph(CommandId.ThumbnailGrid, gridLeft, gridTop, gridWidth, gridHeight);
        thumbnails.SetRowCount(gridRows);
        thumbnails.SetColumnCount(gridColumns);
        thumbnails.SetMargin(25);

        AddActionButton(220d, -2d, MediaKind.Previous_Item, 156, CommandId.Default, CommandId.Caption);
        AddActionButton(600d, -1d, MediaKind.Next_Item, 157, CommandId.Default, CommandId.Caption);
        AddActionButton(screenWidth - 150d - buttonSize, -1d, MediaKind.OK, 66, CommandId.Default, CommandId.Caption);

        // Touch and scrolling are switched on so the thumbnail grid responds to swipes.
        Editor.MainWindow.Diagram.AllowTouch = true;
        Editor.MainWindow.Diagram.AllowScroll = true;
        FinishScreen(true, true, true, false, 150);
    }

    /// <summary>
    /// Returns a value from 0 up to maximum - 1; a maximum of 0 returns 0 and a negative maximum
    /// throws.
    /// </summary>
    public static int RandomBelow(int maximum)
    {
        return random.Next(maximum);
    }

    /// <summary>
    /// The minimum is included and the maximum is not: (3, 6) yields 3, 4 or 5. Throws if minimum
    /// is greater than maximum.
    /// </summary>
    public static int RandomBetween(int minimum, int maximum)
    {
        return random.Next(minimum, maximum);
    }

    /// <summary>
    /// Rounds down to a multiple only when step is 4; for any other step it subtracts just 1 when
    /// the value is off-step. Examples: (10, 4) gives 8, (10, 3) gives 9, (11, 3) gives 10. A step
    /// of 0 throws DivideByZeroException.
    /// </summary>
    public static int RoundDownToStep(int value, int step)
    {
        int remainder = value % step;
        if (remainder != 0)
        {
            if (step == 4)
            {
                value -= remainder;
            }
            else
            {
                value--;
            }
        }
        return value;
    }

    public static int ParseAndSetNumber(TextBox box, int minimum, int step)
    {
        // Reads the box with bounds of minimum and 9999, applies the step rule, then writes the
        // result back so the box shows the value actually used.
        int value = RoundDownToStep(ReadNumber(box, minimum, 9999), step);
        box.Text = value.ToString();
        return value;
    }

    public static bool HasPendingChanges()
    {
        // && binds tighter than ||, so the file-name check applies only to fileChanged; any of the
        // other flags alone makes this true even when there is no file name.
        return eventChanged || screensChanged || mediaChanged || printingChanged || devicesChanged || layoutChanged || fileChanged && eventFileName != string.Empty;
    }

    /// <summary>
    /// Pushes the stored pan, tilt and zoom to the device unconditionally, and every other setting
    /// only when its Enabled flag is set.
    /// </summary>
    public static void ApplyCameraSettings(VideoGrabber grabber)
    {
        // One try covers every call, so the first call that throws skips all the settings after it
        // with no error raised; order matters here.
        try
        {
            grabber.SetCameraControl(TCameraControl.cc_Pan, false, false, DisplayTarget.Options.PanValue);
            grabber.SetCameraControl(TCameraControl.cc_Tilt, false, false, DisplayTarget.Options.TiltValue);
            grabber.SetCameraControl(TCameraControl.cc_Zoom, false, false, DisplayTarget.Options.ZoomValue);
            if (DisplayTarget.Options.ExposureEnabled)
            {
                grabber.SetCameraControl(TCameraControl.cc_Exposure, false, false, DisplayTarget.Options.ExposureValue);
            }
            if (DisplayTarget.Options.GainEnabled)
            {
                grabber.SetVideoQuality(TVideoQuality.vq_Gain, false, false, DisplayTarget.Options.GainValue);
            }
            if (DisplayTarget.Options.BrightnessEnabled)
            {
                grabber.SetVideoQuality(TVideoQuality.vq_Brightness, false, false, DisplayTarget.Options.BrightnessValue);
            }
            if (DisplayTarget.Options.ContrastEnabled)
            {
                grabber.SetVideoQuality(TVideoQuality.vq_Contrast, false, false, DisplayTarget.Options.ContrastValue);
            }
            if (DisplayTarget.Options.HueEnabled)
            {
                grabber.SetVideoQuality(TVideoQuality.vq_Hue, false, false, DisplayTarget.Options.HueValue);
            }
            if (DisplayTarget.Options.SaturationEnabled)
            {
                grabber.SetVideoQuality(TVideoQuality.vq_Saturation, false, false, DisplayTarget.Options.SaturationValue);
            }
            if (DisplayTarget.Options.WhiteBalanceEnabled)
            {
                grabber.SetVideoQuality(TVideoQuality.vq_WhiteBalance, false, false, DisplayTarget.Options.WhiteBalanceValue);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Rebuilds the suggestion list from the history, keeping entries that start with prefix. The
    /// list is hidden here and this method does not show it again.
    /// </summary>
    public static void PopulateFilteredList(ListPanel list, string prefix)
    {
        list.ClearItems();
        ElementExtensions.Hide(list);
        // An empty prefix leaves the list empty.
        if (prefix != string.Empty)
        {
            for (int i = 0; i < history.Count; i++)
            {
                // IndexOf with a string argument compares by the current culture, and a result of
                // 0 means the entry starts with prefix.
                if (history[i].IndexOf(prefix) == 0)
                {
                    list.AddItem(history[i]);
                }
            }
        }
    }

    /// <summary>
    /// Appends an entry only when history is enabled and no exact, case-sensitive match is already
    /// stored, so the history holds no duplicates.
    /// </summary>
    public static void AddToHistory(string entry)
    {
        if (historyEnabled)
        {
            for (int i = 0; i < history.Count; i++)
            {
                if (history[i] == entry)
                {
                    return;
                }
            }
            history.Add(entry);
        }
    }

    /// <summary>
    /// Returns the list itself, not a copy, so a caller's edits change the shared list.
    /// </summary>
    public static List<string> GetActiveList()
    {
        if (useAlternateList)
        {
            return alternateList;
        }
        return mainList;
    }

    /// <summary>
    /// The RangeLabel carries start, end and label into Run on a new thread. The thread is not
    /// marked as background, so it keeps the process alive until Run returns.
    /// </summary>
    public static void StartWorkerThread(string label, int start, int end)
    {
        Thread worker = new Thread(new ThreadStart(new RangeLabel { Start = start, End = end, Label = label }.Run));
        worker.Start();
    }

    /// <summary>
    /// Joins the source file's folder, its name without extension and the suffix, then lowercases
    /// the whole path, folder included.
    /// </summary>
    public static string BuildOutputPath(string fileName, string suffix)
    {
        return (EnsureTrailingSlash(Path.GetDirectoryName(fileName)) + Path.GetFileNameWithoutExtension(fileName) + suffix).ToLower();
    }

    public static string BrowseForFolder(bool validate)
    {
        // The dialog starts at My Computer and lets the user create a new folder.
        VistaFolderBrowserDialog dialog = new VistaFolderBrowserDialog { RootFolder = Environment.SpecialFolder.MyComputer, ShowNewFolderButton = true };
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            string folder = dialog.SelectedPath;
            // Appends the resolved separator string when the chosen path does not already end with
            // it, so callers can append file names directly.
            if (TakeRight(folder, 1) != StringResolver.LookupString(1204564239))
            {
                folder += StringResolver.LookupString(1204564239);
            }
            // With validate set, a folder that fails ValidateFolder gives an empty string, the
            // same result as a cancelled dialog.
            if (validate)
            {
                if (ValidateFolder(folder, true))
                {
                    return folder;
                }
            }
            else
            {
                return folder;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Keeps the UI responsive for about half a second: 50 rounds of DoEvents, each followed by a
    /// 10 ms sleep. Returns at once when skipWait is set.
    /// </summary>
    public static void WaitWithMessagePump()
    {
        if (skipWait)
        {
            return;
        }
        for (int i = 0; i < 50; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Runs DoEvents count times; 0 or a negative count still runs it once, because of the early
    /// return and the do-while.
    /// </summary>
    public static void PumpMessages(int count)
    {
        if (count == 0)
        {
            Application.DoEvents();
            return;
        }
        int i = 0;
        do
        {
            Application.DoEvents();
            i++;
        } while (i < count);
    }

    /// <summary>
    /// Opens and closes the file at once; only an IOException counts as locked. A missing file also
    /// reports true, since FileNotFoundException is an IOException.
    /// </summary>
    public static bool IsFileLocked(string path, FileAccess access)
    {
        try
        {
            new FileStream(path, FileMode.Open, access).Close();
            return false;
        }
        catch (IOException)
        {
            return true;
        }
    }

    /// <summary>
    /// Takes the trimmed box text into fileName when it is empty or names an existing file;
    /// otherwise it shows a message and leaves fileName unchanged.
    /// </summary>
    public static void ValidateFileBox(TextBox box, ref string fileName)
    {
        string path = box.Text.Trim();
        if (path == string.Empty)
        {
            fileName = path;
            return;
        }
        if (File.Exists(path))
        {
            fileName = path;
            return;
        }
        Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(60) + StringResolver.LookupString(1204576752) + path, false, false, false);
    }

    /// <summary>
    /// Changes nothing when ValidateFolder rejects the text; on success an empty box clears both
    /// values, and anything else is stored with a trailing slash.
    /// </summary>
    public static void NormalizePathBox(TextBox box, ref string folder)
    {
        if (ValidateFolder(box.Text, true))
        {
            if (box.Text == string.Empty)
            {
                box.Text = folder = string.Empty;
                return;
            }
            box.Text = folder = EnsureTrailingSlash(box.Text);
        }
    }

    /// <summary>
    /// Tries to open the file for reading with FileShare.None, which fails while any other handle
    /// is open. That makes it the test that writing has finished.
    /// </summary>
    public static bool CanOpenExclusive(string path)
    {
        FileStream stream = null;
        FileInfo file = new FileInfo(path);
        try
        {
            stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
        }
        catch (IOException)
        {
            // The finally block still runs on this path, but stream is null there because the open
            // failed.
            return false;
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }
        }
        return true;
    }

    /// <summary>
    /// Sends one simulated key press chosen by action, and tracks the on/off and current-camera
    /// state between calls in snapCamActive and snapCamKey.
    /// </summary>
    public static void SendKeyAction(MediaKind action, string keyName)
    {
        VirtualKeyCode key;
        if (action == MediaKind.Keypress)
        {
            // If the name does not parse, TryParse leaves key at the enum's default value and that
            // key is still pressed.
            Enum.TryParse<VirtualKeyCode>(keyName, out key);
        }
        else if (action == MediaKind.SnapCamOn)
        {
            // On and Off are skipped when the state already matches, so no key press goes out and
            // the toggle key is not sent twice.
            if (snapCamActive)
            {
                return;
            }
            snapCamActive = true;
            key = VirtualKeyCode.NUMPAD0;
        }
        else if (action == MediaKind.SnapCamOff)
        {
            if (!snapCamActive)
            {
                return;
            }
            snapCamActive = false;
            key = VirtualKeyCode.NUMPAD0;
        }
        else if (action == MediaKind.SnapCamOnOff)
        {
            snapCamActive = !snapCamActive;
            key = VirtualKeyCode.NUMPAD0;
        }
        else if (action == MediaKind.SnapCamNext)
        {
            // Cycles NUMPAD1 up to NUMPAD0 + snapCamCount. With snapCamCount 3 the sequence is 1,
            // 2, 3, then back to 1; NONAME means no camera chosen yet and starts at 1.
            if (snapCamKey == VirtualKeyCode.NONAME || (int)snapCamKey == (int)VirtualKeyCode.NUMPAD0 + snapCamCount)
            {
                snapCamKey = VirtualKeyCode.NUMPAD1;
            }
            else
            {
                snapCamKey = (VirtualKeyCode)((int)snapCamKey + 1);
            }
            key = snapCamKey;
            snapCamActive = true;
        }
        else
        {
            if (snapCamKey == VirtualKeyCode.NONAME || snapCamKey == VirtualKeyCode.NUMPAD1)
            {
                snapCamKey = (VirtualKeyCode)((int)VirtualKeyCode.NUMPAD0 + snapCamCount);
            }
            else
            {
                snapCamKey = (VirtualKeyCode)((int)snapCamKey - 1);
            }
            key = snapCamKey;
            snapCamActive = true;
        }

        commandHandler.RestartPoll();
        // Focuses the input target first, because the simulated key goes to whichever window has
        // focus.
        if (Editor.MainWindow.InputTarget != null)
        {
            Editor.MainWindow.InputTarget.Focus();
        }
        new InputSimulator().Keyboard.KeyPress(key);
    }

    /// <summary>
    /// Holds Ctrl+Win, taps Right or Left, then releases in reverse order. This is the Windows
    /// shortcut for switching virtual desktops. Nothing happens unless IsLicensedFor passes.
    /// </summary>
    public static void SwitchDesktopWithKeys(bool moveRight)
    {
        if (IsLicensedFor(3, true, true))
        {
            InputSimulator simulator = new InputSimulator();
            simulator.Keyboard.KeyDown(VirtualKeyCode.CONTROL);
            simulator.Keyboard.KeyDown(VirtualKeyCode.LWIN);
            if (moveRight)
            {
                simulator.Keyboard.KeyDown(VirtualKeyCode.RIGHT);
                simulator.Keyboard.KeyUp(VirtualKeyCode.RIGHT);
            }
            else
            {
                simulator.Keyboard.KeyDown(VirtualKeyCode.LEFT);
                simulator.Keyboard.KeyUp(VirtualKeyCode.LEFT);
            }
            simulator.Keyboard.KeyUp(VirtualKeyCode.LWIN);
            simulator.Keyboard.KeyUp(VirtualKeyCode.CONTROL);
        }
    }

    /// <summary>
    /// Splits on '#' when the text contains the resolved marker, and on ',' otherwise; with no
    /// separator present the result is a single element.
    /// </summary>
    public static string[] SplitSpecList(string text)
    {
        if (text.Contains(StringResolver.LookupString(1204576744)))
        {
            return text.Split(new char[] { '#' });
        }
        return text.Split(new char[] { ',' });
    }

    public static void SwapInts(ref int first, ref int second)
    {
        int temp = first;
        first = second;
        second = temp;
    }

    public static void SwapDoubles(ref double first, ref double second)
    {
        double temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// Copies the alpha, red, green and blue channels unchanged into a System.Drawing colour.
    /// </summary>
    public static Color ToDrawingColor(System.Windows.Media.Color color)
    {
        return Color.FromArgb(color.A, color.R, color.G, color.B);
    }

    public static System.Windows.Media.Color ToMediaColor(Color color)
    {
        return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
    }

    /// <summary>
    /// Opens the help file at the keyword-index entry for the topic's localized string.
    /// </summary>
    public static void ShowHelpTopic(int topicId)
    {
        Help.ShowHelp(null, helpFilePath, HelpNavigator.KeywordIndex, ThemeManager.GetLocalizedString(topicId));
    }

    /// <summary>
    /// Spins without pausing and returns only once the file can be opened exclusively; skipFileWait
    /// bypasses the wait.
    /// </summary>
    public static void WaitUntilFileReadable(string path)
    {
        if (skipFileWait)
        {
            return;
        }
        do
        {
        } while (!CanOpenExclusive(path));
    }

    /// <summary>
    /// Saves the clipboard image where the user chooses, proposing the first unused numbered name;
    /// returns an empty string when the dialog gives no path.
    /// </summary>
    public static string SaveClipboardImage()
    {
        string folder, savePath;
        int index;
        string fileName;
        Image clipboardImage = Clipboard.GetImage();
        folder = documentsFolder + ThemeManager.GetLocalizedString(20015) + StringResolver.LookupString(1204564239);
        CreateFolder(folder);

        // Counts up from 1 until the name is free: if names 1 and 2 exist in the folder, 3 is
        // offered.
        index = 1;
        while (true)
        {
            fileName = StringResolver.LookupString(1204571719) + index.ToString() + StringResolver.LookupString(1204580699);
            if (!File.Exists(folder + fileName))
            {
                break;
            }
            index++;
        }

        savePath = ShowSaveFileDialog(folder, fileName, StringResolver.LookupString(1204571735));
        if (savePath != string.Empty)
        {
            // Writes the image as PNG to the temporary path first, then copies whatever
            // ResizeIfNeeded returns for it to the chosen path.
            clipboardImage.Save(tempImagePath, ImageFormat.Png);
            File.Copy(ResizeIfNeeded(tempImagePath, true), savePath);
            return savePath;
        }
        return string.Empty;
    }

    /// <summary>
    /// Lowercases the name, then checks it for any of four resolved strings; the check matches
    /// anywhere in the name, not only at the end.
    /// </summary>
    public static bool IsPhotoFileName(string fileName)
    {
        fileName = fileName.ToLower();
        return fileName.Contains(StringResolver.LookupString(1204564247)) || fileName.Contains(StringResolver.LookupString(1204580699)) || fileName.Contains(StringResolver.LookupString(1204582863)) || fileName.Contains(StringResolver.LookupString(1204581219));
    }

    public static bool IsMovieFileName(string fileName)
    {
        fileName = fileName.ToLower();
        return fileName.Contains(StringResolver.LookupString(1204581657)) || fileName.Contains(StringResolver.LookupString(1204581732)) || fileName.Contains(StringResolver.LookupString(1204583832)) || fileName.Contains(StringResolver.LookupString(1204583821));
    }

    public static void DeleteIfExists(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Adds each installed family whose normal face yields a glyph typeface to installedFonts. A
    /// family that throws is skipped, and the loop moves on.
    /// </summary>
    public static void LoadInstalledFonts()
    {
        InstalledFontCollection fonts = new InstalledFontCollection();
        foreach (FontFamily family in fonts.Families)
        {
            try
            {
                System.Windows.Media.FontFamily mediaFamily = new System.Windows.Media.FontFamily(family.Name);
                System.Windows.Media.Typeface typeface = new System.Windows.Media.Typeface(mediaFamily, System.Windows.FontStyles.Normal, System.Windows.FontWeights.Normal, System.Windows.FontStretches.Normal);
                System.Windows.Media.GlyphTypeface glyphTypeface;
                if (typeface.TryGetGlyphTypeface(out glyphTypeface))
                {
                    installedFonts.Add(mediaFamily);
                }
            }
            catch
            {
            }
        }
    }

    public static string GetCultureCode()
    {
        // Takes the first two characters of the culture name, so "en-US" gives "en".
        return TakeLeft(System.Globalization.CultureInfo.CurrentCulture.ToString(), 2);
    }

    /// <summary>
    /// OnLoad makes BitmapImage read all the data during EndInit, which is needed because the
    /// stream is disposed when the using block ends.
    /// </summary>
    public static System.Windows.Media.Imaging.BitmapImage ToBitmapImage(Bitmap bitmap)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            bitmap.Save(stream, ImageFormat.Bmp);
            stream.Position = 0L;
            System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            image.StreamSource = stream;
            image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }

    /// <summary>
    /// Rotates clockwise by 90, 180 or 270; any other angle saves the image unrotated. With
    /// useQuality set it always writes JPEG at the given quality, whatever the file extension.
    /// </summary>
    public static void SaveRotatedImage(string sourcePath, string targetPath, int angle, bool useQuality, int quality)
    {
        using (Bitmap bitmap = LoadBitmap(sourcePath))
        {
            switch (angle)
            {
                case 90:
                    bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 180:
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 270:
                    bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
            if (useQuality)
            {
                ImageCodecInfo encoder = ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
                EncoderParameters parameters = new EncoderParameters(1);
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                bitmap.Save(targetPath, encoder, parameters);
            }
            else
            {
                // Without useQuality, the bitmap is saved in its own format and no quality setting
                // is applied.
                bitmap.Save(targetPath);
            }
            WaitUntilFileReadable(targetPath);
        }
    }

    /// <summary>
    /// Rotate180FlipX amounts to a vertical flip: the image is turned upside down without a
    /// left-right mirror.
    /// </summary>
    public static void SaveRotated180(string sourcePath, string targetPath)
    {
        using (Bitmap bitmap = LoadBitmap(sourcePath))
        {
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            bitmap.Save(targetPath);
            WaitUntilFileReadable(targetPath);
        }
    }

    /// <summary>
    /// Quality applies only to JPEG; other formats ignore it. The method returns only once the file
    /// can be opened exclusively.
    /// </summary>
    public static void SaveImage(Bitmap bitmap, string path, ImageFormat format, long quality)
    {
        if (format == ImageFormat.Jpeg)
        {
            ImageCodecInfo encoder = ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
            bitmap.Save(path, encoder, parameters);
        }
        else
        {
            bitmap.Save(path, format);
        }
        WaitUntilFileReadable(path);
    }

    /// <summary>
    /// Scales the photo to width by height through a temporary bitmap, draws the overlay and any
    /// recorded strokes onto it, and overwrites the source path with JPEG at quality 100. Any
    /// failure is swallowed, so callers get no signal.
    /// </summary>
    public static void ComposeFramedPhoto(string path, int width, int height)
    {
        try
        {
            ScaleImageFile(path, tempBitmapPath, width, height, ImageFormat.Bmp, true, 100L, false);
            using (Bitmap photo = LoadBitmap(tempBitmapPath))
            {
                using (Graphics graphics = Graphics.FromImage(photo))
                {
                    if (DisplayTarget.Current.IsQueued)
                    {
                        // The overlay is first rebuilt at the photo's size for the mask step, then
                        // rebuilt at the secondary size. These two calls must stay paired around
                        // the mask, or later users get the wrong overlay size.
                        if (DisplayTarget.Current.ShouldShowOverlay())
                        {
                            RefreshOverlay(false, true, false, width, height);
                            // Flips the photo vertically just before the mask is applied from it.
                            photo.RotateFlip(RotateFlipType.Rotate180FlipX);
                            QuadMaskRenderer.ApplyMaskFromBitmap(photo, width, height, graphics);
                            RefreshOverlay(false, false, false, DisplayTarget.Current.SecondaryWidth, DisplayTarget.Current.SecondaryHeight);
                        }
                        // Whenever the target is queued, the overlay is stretched over the whole
                        // photo, whether or not the mask step ran.
                        graphics.DrawImage(OverlayImage, new Rectangle(0, 0, width, height));
                    }
                    // Strokes are drawn last, so they sit on top of the overlay.
                    if (StrokeRecorder.HasStrokes())
                    {
                        StrokeRecorder.Render(graphics, width, height);
                    }
                }
                SaveImage(photo, path, ImageFormat.Jpeg, 100L);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Runs in a fixed order: shrink, centre crop, rotate, then mirror or flip, then save. Changing
    /// the order changes which region the crop keeps.
    /// </summary>
    public static void ResizeAndSaveImage(string sourcePath, string targetPath, int maxWidth, int maxHeight, bool crop, int cropWidth, int cropHeight, int rotation, bool mirror, bool flip, ImageFormat format, int quality)
    {
        Bitmap bitmap = LoadBitmap(sourcePath);
        // Resizes only when the image exceeds either limit; smaller images keep their size.
        if (bitmap.Width > maxWidth || bitmap.Height > maxHeight)
        {
            bitmap = ResizeBitmap(bitmap, maxWidth, maxHeight, true);
        }
        if (crop)
        {
            // Crops from the centre: a 1200x800 image cropped to 800x800 starts at x = 200, y = 0.
            bitmap = CropBitmap(bitmap, (bitmap.Width - cropWidth) / 2, (bitmap.Height - cropHeight) / 2, cropWidth, cropHeight);
        }
        // Rotation 1 turns 90 degrees clockwise and 2 turns 270; any other value leaves the image
        // as it is.
        if (rotation != 0)
        {
            if (rotation == 1)
            {
                bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }
            else if (rotation == 2)
            {
                bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
        }
        // Mirror plus flip equals a 180-degree turn; mirror alone is a horizontal flip, and flip
        // alone, through Rotate180FlipX, is a vertical flip.
        if (mirror & flip)
        {
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
        }
        else if (mirror)
        {
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
        }
        else if (flip)
        {
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
        }
        // The int quality widens to the long parameter, and it is used only when the format is
        // JPEG.
        SaveImage(bitmap, targetPath, format, quality);
        bitmap.Dispose();
    }
}
