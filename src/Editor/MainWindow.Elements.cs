using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Editor
{
    public sealed partial class MainWindow
    {
        public void RefreshItems()
        {
            int i;
            var array = new bool[5];
            if (BoothScreens.SyncPrimaries)
            {
                int num;
                for (num = 0; num < ItemCount; num++)
                {
                    var sibilings = Elements[num] as ZoomableImage;
                    if (sibilings != null && sibilings.isOriginalSize && sibilings.VariantIndex == 0)
                    {
                        for (var k = 0; k < GetColumnCount(); k++) DisplayTarget.Primaries[k].SetMediaKind(Category, CurrentKind);
                        array[0] = true;
                        break;
                    }
                }
            }
            int j;
            for (j = 0; j < ItemCount; j++)
            {
                var justButton = Elements[j] as ZoomableImage;
                if (justButton != null)
                {
                    if (justButton.GetLevel() == 0)
                    {
                        if (BoothScreens.IsEditorMode || (Category != StringResolver.LookupString(1204576397) && Category != StringResolver.LookupString(1204576480) && Category != StringResolver.LookupString(1204576384)))
                        {
                            justButton.CurrentVariant.SetMediaKind(Category, CurrentKind);
                        }

                        array[justButton.CurrentVariant.Index] = true;
                    }
                    else
                    {
                        justButton.CurrentVariant.SetMediaKind(Category, CurrentKind);
                        array[justButton.CurrentVariant.Index] = true;
                    }
                }
            }

            for (i = 0; i < 5; i++)
                if (!array[i] && !PhotoPending &&
                    !BoothScreens.IsShuttingDown)
                    if (i == 0)
                    {
                        if (Category == StringResolver.LookupString(1204576397))
                        {
                            if (!CaptureSettings.ClearOnStart)
                                DisplayTarget.All[i].ResetState();
                        }
                        else if (!DisplayTarget.Current.IsPending)
                        {
                            DisplayTarget.All[i].ResetState();
                        }
                    }
                    else
                    {
                        DisplayTarget.All[i].ResetState();
                    }

            HideOverlay();
            for (i = 0; i < ItemCount; i++)
            {
                Elements[i].IsAnimated = false;
                if (BoothScreens.IsEditorMode)
                {
                    Elements[i].Activate();
                    continue;
                }

                if (Elements[i].Kind != MediaKind.Nothing || Elements[i] is Command || Elements[i].Mode == LayoutMode.Drawing)
                    Elements[i].ApplyCursor(Cursors.Hand);
                else
                    Elements[i].ApplyCursor(Cursors.Arrow);

                if (Category == StringResolver.LookupString(1204576397) || Category == StringResolver.LookupString(1204576480) ||
                    (Category == StringResolver.LookupString(1204576384) && IsAnswerShown))
                {
                    if (HasVideoItem() && BoothScreens.PrintPageBreak)
                        Elements[i].Activate();
                    else if (Elements[i] is ZoomableImage)
                        Elements[i].Activate();
                    else if (Elements[i].Visibility == Visibility.Visible)
                    {
                        Elements[i].IsAnimated = true;
                        ElementExtensions.Hide(Elements[i]);
                    }
                }
                else
                {
                    Elements[i].Activate();
                }
            }

            if (BoothScreens.IsEditorMode)
            {
                PositionWithinCanvas(FramePanel, BoothScreens.FramePanelPosition.X, BoothScreens.FramePanelPosition.Y);
                PositionWithinCanvas(GridCanvas, BoothScreens.GridPosition.X, BoothScreens.GridPosition.Y);
                PositionWithinCanvas(FirstCanvas, BoothScreens.GridPosition.X, BoothScreens.GridPosition.Y);
                PositionWithinCanvas(BottomPanel,
                    BoothScreens.BottomPanelPosition.X, BoothScreens.BottomPanelPosition.Y);
                if (rulerControl != null) PositionWithinCanvas(rulerControl, BoothScreens.RulerPosition.X, BoothScreens.RulerPosition.Y);
                if (Board != null)
                {
                    PositionWithinCanvas(Board, BoothScreens.BoardPosition.X, BoothScreens.BoardPosition.Y);
                    Board.Redraw();
                }
            }
            else
            {
                if (PendingRedo && Diagram.GetViewState() == ViewState.Video_Time)
                {
                    PollTimer.Interval = TimeSpan.FromSeconds(Diagram.GetVideoTime());
                    if (Diagram.GetVideoTime() > 0.0)
                        PollTimer.Start();
                }

                if (Diagram.GetViewState() == ViewState.Next_Layout_After_Time)
                {
                    var flag2 = false;
                    if (Category == StringResolver.LookupString(1204576476) && BoothScreens.AnswerATimed && PendingRedo)
                        flag2 = true;
                    else if (Category == StringResolver.LookupString(1204576355) && BoothScreens.AnswerBTimed && PendingRedo)
                        flag2 = true;
                    else if (Category == StringResolver.LookupString(1204576301) && BoothScreens.AnswerCTimed && PendingRedo)
                        flag2 = true;
                    else if (Category == StringResolver.LookupString(1204576318) && BoothScreens.AnswerDTimed && PendingRedo)
                        flag2 = true;
                    else if (Category == StringResolver.LookupString(1204576273) && BoothScreens.AnswerETimed && PendingRedo)
                        flag2 = true;
                    else if (Category == StringResolver.LookupString(1204578099) && BoothScreens.IsPhotoModeActive() && BoothScreens.QuestionVideoTimed) flag2 = true;
                    var num2 = Diagram.GetLayoutTime();
                    if (flag2) num2 = Diagram.GetVideoTime();
                    PollTimer.Interval = TimeSpan.FromSeconds(num2);
                    if (num2 > 0.0) PollTimer.Start();
                }

                if (Category == StringResolver.LookupString(1204576593) || Category == StringResolver.LookupString(1204576417))
                {
                    BeginPlayback();
                }
                else if (Category == StringResolver.LookupString(1204576397) || Category == StringResolver.LookupString(1204576480) ||
                         (Category == StringResolver.LookupString(1204576384) && IsAnswerShown))
                {
                    if (BoothScreens.ClipOnLayout == 1) CycleNextClip();
                    if (BoothScreens.PhotoOnLayout == 1) CycleNextPhoto();
                }
                else if (Category == StringResolver.LookupString(1204567403))
                {
                    if (BoothScreens.ClipOnQuestion == 1) CycleNextClip();
                    if (BoothScreens.PhotoOnQuestion == 1) CycleNextPhoto();
                    awaitingNextShot = true;
                    if (CaptureSettings.ClearOnExit)
                    {
                        CaptureSettings.DeleteCaptures();
                        PollTimer.Stop();
                    }

                    BoothScreens.AnswerDelay = TimeSpan.Zero;
                    if (BoothScreens.AnswerSeconds >= Diagram.GetLayoutTime() && Diagram.GetViewState() == ViewState.Next_Layout_After_Time)
                    {
                        PollTimer.Stop();
                        PollTimer.Interval = TimeSpan.FromSeconds(BoothScreens.AnswerSeconds + 0.05);
                        PollTimer.Start();
                    }

                    try
                    {
                        if (BoothScreens.AnswerSeconds == 0.0)
                        {
                            BoothScreens.AnswerDelay = TimeSpan.FromMilliseconds(1.0);
                            var dispatcherTimer = flashTimer;
                            var timeSpan = BoothScreens.AnswerDelay;
                            DelayTimer.Interval = BoothScreens.AnswerDelay;
                            dispatcherTimer.Interval = timeSpan;
                        }
                        else
                        {
                            flashTimer.Interval = TimeSpan.FromSeconds(BoothScreens.AnswerSeconds);
                            if (BoothScreens.AnswerSeconds > 0.1)
                                DelayTimer.Interval = TimeSpan.FromSeconds(BoothScreens.AnswerSeconds - 0.1);
                            else
                                DelayTimer.Interval = TimeSpan.FromSeconds(BoothScreens.AnswerSeconds);
                            BoothScreens.AnswerDelay = CaptureSettings.ClearOnExit
                                ? TimeSpan.FromSeconds(BoothScreens.AnswerSeconds)
                                : TimeSpan.FromSeconds(BoothScreens.AnswerSeconds - 0.2);
                        }
                    }
                    catch
                    {
                    }

                    flashTimer.Start();
                    if (BoothScreens.AutoAdvance)
                    {
                        RetryPending = true;
                        DelayTimer.Start();
                    }
                }
            }

            Diagram.Activate();
            for (var l = 0; l < ItemCount; l++)
            {
                var commandItem = Elements[l] as Command;
                if (commandItem != null)
                {
                    commandItem.SetState(-1);
                    commandItem.RenderThumbnails();
                }
            }

            if (!BoothScreens.IsEditorMode) ActionTimer.Start();
            DisplayTarget.Options.ApplyPictureInPictureLayout();
            var assetTimers = BoothScreens.SpeechEnabled;
            if (assetTimers && !BoothScreens.IsEditorMode) HideTimer.Start();
        }

        private void ShowChildWindow()
        {
            var bytes = new NoticeForm();
            bytes.Show();
        }

        public void SaveImage(string x, BitmapSource y)
        {
            BitmapEncoder bitmapEncoder = null;
            System.Drawing.Imaging.ImageFormat imageFormat = null;
            switch (DisplayTarget.Current.Columns)
            {
                case 0:
                    imageFormat = System.Drawing.Imaging.ImageFormat.Png;
                    bitmapEncoder = new PngBitmapEncoder();
                    break;
                case 1:
                    imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                    bitmapEncoder = new JpegBitmapEncoder();
                    break;
                case 2:
                    imageFormat = System.Drawing.Imaging.ImageFormat.Gif;
                    bitmapEncoder = new GifBitmapEncoder();
                    break;
                case 3:
                    imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                    bitmapEncoder = new BmpBitmapEncoder();
                    break;
            }

            bitmapEncoder.Frames.Add(BitmapFrame.Create(y));
            if (DisplayTarget.Current.Columns == 1) ((JpegBitmapEncoder)bitmapEncoder).QualityLevel = BoothScreens.JpegQuality;
            try
            {
                using (var fileStream = System.IO.File.Create(x))
                {
                    bitmapEncoder.Save(fileStream);
                }

                BoothScreens.WaitUntilFileReadable(x);
            }
            catch (Exception ex)
            {
                StopCaptureTimer();
                OpenFile(ThemeManager.GetLocalizedString(853) + StringResolver.LookupString(1204576752) + BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204579411) + ex.Message + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(854),
                    false);
                return;
            }

            if (DisplayTarget.Current.Columns == 0 || DisplayTarget.Current.Columns == 3) BoothScreens.SaveAsFormat(x, imageFormat);
        }

        private void HandleMouseWheel(object x, MouseWheelEventArgs y)
        {
            if (!BoothScreens.IsEditorMode) return;
            if (BoothScreens.InputBlocked) return;
            if (y.Delta > 0)
            {
                if (BoothScreens.ZoomLevel < 8.0) BoothScreens.ZoomLevel += 0.1;
            }
            else if (BoothScreens.ZoomLevel > 0.2)
            {
                BoothScreens.ZoomLevel -= 0.1;
            }

            ZoomSlider.SetNumber(BoothScreens.ZoomLevel);
            ApplyZoom();
            y.Handled = true;
        }

        private void ApplyZoom()
        {
            Diagram.ApplyZoom(BoothScreens.ZoomLevel);
            UpdateScrollBars(BoothScreens.ZoomLevel);
        }

        private void UpdateScrollBars(double x)
        {
            var num = Diagram.GetWidth() / Width;
            var num2 = Diagram.GetHeight() / Height;
            double num3;
            var flag = true;
            if (num > num2)
            {
                num3 = num;
            }
            else
            {
                num3 = num2;
                flag = false;
            }

            if (x > 1.0)
            {
                if (flag)
                {
                    CanvasScroller.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
                    if (Diagram.GetHeight() * x / num3 > BoothScreens.screenHeight)
                        CanvasScroller.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                    return;
                }

                if (Diagram.GetWidth() * x / num3 > BoothScreens.screenWidth)
                    CanvasScroller.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
                CanvasScroller.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                return;
            }

            CanvasScroller.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            CanvasScroller.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
        }

        public void BringToFront(FrameworkElement x)
        {
            var num = -10000;
            foreach (var child in Diagram.Surface.Children)
            {
                var element = (FrameworkElement)child;
                var num2 = ElementExtensions.GetZIndex(element);
                if (num2 > num) num = num2;
            }

            ElementExtensions.SetZIndex(x, num + 1);
        }

        private void OnElementMouseDown(object x, MouseButtonEventArgs y)
        {
            if (BoothScreens.InputBlocked)
            {
                y.Handled = true;
                return;
            }

            if (StrokeRecorder.IsDrawing) return;
            pendingCancel = false;
            if (x is ImageViewer || x is ButtonItem)
            {
                var element = (DrawableElement)x;
                if (element.Kind >= MediaKind.Multi_Choice_1 && element.Kind <= MediaKind.Multi_Choice_10) ResetVisiblePanels();
                UpdateRelatedPanels((DrawableElement)x, true);
            }
            else
            {
                var command = x as Command;
                if (command != null)
                {
                    command.OnClicked(y);
                    commandClicked = true;
                }
            }

            if (!BoothScreens.IsEditorMode)
            {
                HideOverlay();
                IsDragged = false;
                SelectedBox = (FrameworkElement)x;
                for (var i = 0; i < ItemCount; i++)
                    if (Elements[i] == SelectedBox)
                    {
                        SelectedItem = Elements[i];
                        return;
                    }

                return;
            }

            if (!BoothScreens.IsEditorMode) return;
            ClearMarker();
            isRightClick = y.RightButton == MouseButtonState.Pressed;
            isDoubleClick = y.ClickCount == 2;
            if (x is ButtonItem && !(x is ClockWindow))
            {
                var button = x as ButtonItem;
                if (ActionBar.IsVisible && button != ActionBar.CurrentItem) ActionBar.HideEditor();
                if (ActionBar.IsVisible || isDoubleClick) ActionBar.ShowItem(button);
            }
            else if (x is BrowserPanel)
            {
                var browser = x as BrowserPanel;
                if (ActionBar.IsVisible && browser != ActionBar.CurrentSource) ActionBar.HideEditor();
                if (ActionBar.IsVisible || isDoubleClick) ActionBar.ShowTextSource(browser);
            }
            else
            {
                ActionBar.Hide();
            }

            var clickedMarker = x as Marker;
            if (clickedMarker != null && BoothScreens.IsDefaultLayout())
            {
                activeMarker = clickedMarker;
                activeMarker.Activate();
                markerActive = true;
            }

            if (isDoubleClick)
            {
                pendingCancel = true;
                var command2 = x as Command;
                if (command2 != null)
                {
                    if (Category == StringResolver.LookupString(1204578252))
                    {
                        Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(4492), false, false, false);
                    }
                    else if (!(x is PageImageGenerator))
                    {
                        command2.OnClicked(y);
                        EditorKind type;
                        if (command2 is LeftBoundedPanel)
                            type = EditorKind.Letter;
                        else if (command2 is ArrowElement)
                            type = EditorKind.CountDown;
                        else
                            switch (command2.CommandCode)
                            {
                                case CommandId.Picture_in_Code:
                                    type = EditorKind.TakePic;
                                    break;
                                case CommandId.Video_in_Code:
                                    type = EditorKind.RecVid;
                                    break;
                                case CommandId.Start_Printing_Code:
                                    type = EditorKind.PrintPic;
                                    break;
                                default:
                                    type = EditorKind.None;
                                    break;
                            }
                        var editor = new ItemEditorWindow(command2.Title, type, 0, string.Empty,
                            command2.Text, command2.Option, false, 0.5, true, false);
                        editor.ShowDialog();
                        if (editor.IsAccepted)
                        {
                            if (type == EditorKind.TakePic)
                            {
                                BoothScreens.PhotoCodeText = editor.ResultText;
                                BoothScreens.PhotoCodeOption = editor.ResultOption;
                                BoothScreens.PhotoCodeItems = new List<string>(editor.ResultItems);
                            }
                            else if (type == EditorKind.RecVid)
                            {
                                BoothScreens.VideoCodeText = editor.ResultText;
                                BoothScreens.VideoCodeOption = editor.ResultOption;
                                BoothScreens.VideoCodeItems = new List<string>(editor.ResultItems);
                            }

                            command2.Text = editor.ResultText;
                            command2.SetItems(editor.ResultItems, true);
                            OnActionSelected(0);
                        }
                    }
                }
                else
                {
                    var banner = x as BannerItem;
                    if (banner != null)
                    {
                        if (banner.SourceType == 0)
                        {
                            Mouse.Capture(null);
                            var text = BoothScreens.imageFolder;
                            if (x is Marker) text = BoothScreens.MarkerFolder;
                            var picker =
                                new ImagePickerWindow(text, true, BoothScreens.LastImagePath, true, true, false, true, false,
                                    false, false, true, false, false, 0);
                            if (picker.IsAccepted)
                            {
                                BoothScreens.LastImagePath = picker.CurrentPath;
                                var text2 = BoothScreens.ResizeIfNeeded(picker.SelectedPaths[0], false);
                                if (BoothScreens.ImageScaleMode > 0)
                                    if (BoothScreens.ImageScaleMode == 1 || !text2.Contains(BoothScreens.ScaledFolder))
                                        text2 = BoothScreens.ScaleImage(text2);
                                banner.ScaleMode = BoothScreens.ImageScaleMode;
                                banner.SetFilePath(text2);
                                OnActionSelected(0);
                            }
                        }
                        else if (banner.SourceType == 15)
                        {
                            var text3 = banner.GetFilePath();
                            if (BoothScreens.ShowInputDialog(ThemeManager.GetLocalizedString(1707), ThemeManager.GetLocalizedString(1708), 0, ref text3, true, false) ==
                                System.Windows.Forms.DialogResult.OK)
                            {
                                banner.SetFilePath(text3);
                                OnActionSelected(0);
                            }
                        }
                    }
                    else if (x is ItemEntry && !(x is Arrow2))
                    {
                        var entry = x as ItemEntry;
                        var kind = EditorKind.None;
                        if (entry is Sprite)
                            kind = EditorKind.TextInput;
                        else if (entry is ListBox2)
                            kind = EditorKind.TextInputList;
                        else if (entry is DualBufferSelector) kind = EditorKind.TextOutput;
                        var editor2 = new ItemEditorWindow(entry.Title, kind, entry.MaxLength, entry.Prompt,
                            entry.Text, 0, entry.Multiline, 0.5, entry.IsRequired, entry.IsNumeric);
                        editor2.ShowDialog();
                        if (editor2.IsAccepted)
                        {
                            entry.ClearItems();
                            entry.AddItems(editor2.ResultItems);
                            entry.MaxLength = editor2.ResultMaxLength;
                            entry.Prompt = editor2.ResultPrompt;
                            entry.Text = editor2.ResultText;
                            entry.Multiline = editor2.ResultMultiline;
                            entry.IsRequired = editor2.ResultRequired;
                            entry.IsNumeric = editor2.ResultNumeric;
                            OnActionSelected(0);
                            ((DrawableElement)entry).Refresh();
                        }
                    }
                    else
                    {
                        var preview = x as MediaPreviewControl;
                        if (preview != null && ((DrawableElement)x).SourceType == 0)
                        {
                            var array = BoothScreens.ShowOpenFileDialog(ref BoothScreens.MediaFolder, BoothScreens.MediaFilter, false);
                            if (array != null)
                            {
                                preview.LoadSource(array[0]);
                                preview.SetStretchMode(3);
                                if (preview.CommandCode == CommandId.QR_Code)
                                {
                                    RecordNavigator.CurrentFields[2] = array[0];
                                    RecordNavigator.BuildRecord();
                                }

                                OnActionSelected(0);
                            }
                        }
                    }
                }
            }

            HideOverlay();
            IsDragged = false;
            SelectedBox = (FrameworkElement)x;
            for (var j = 0; j < ItemCount; j++)
                if (Elements[j] == SelectedBox)
                {
                    SelectedItem = Elements[j];
                    Board.Select(Elements[j], false);
                    ElementExtensions.ShowFully(DuplicateButton);
                    ElementExtensions.ShowFully(UngroupButton);
                    ElementExtensions.ShowFully(DeleteButton);
                    ElementExtensions.ShowFully(CancelButton);
                    ElementExtensions.ShowFully(ConfirmButton);
                    break;
                }

            Mouse.Capture(SelectedBox);
            DragState = 1;
            dragX = y.GetPosition(Diagram).X;
            dragY = y.GetPosition(Diagram).Y;
            UpdateCenter();
            if (isDoubleClick)
            {
                ReleaseDragCapture();
                PositionHandles();
            }

            y.Handled = true;
        }

        private void ResetVisiblePanels()
        {
            for (var i = 0; i < ItemCount; i++)
            {
                var viewer = Elements[i] as ImageViewer;
                if (viewer != null && viewer.IsVisible) viewer.ShowImage();
            }
        }

        private void UpdateRelatedPanels(DrawableElement x, bool y)
        {
            if (x.Kind >= MediaKind.Multi_Choice_1 && x.Kind <= MediaKind.Multi_Choice_10) LastAction = x.Kind;
            if (x.Kind == MediaKind.Video_Answer || x.Kind == MediaKind.Text_Answer) RightAction = x.Kind;
            if (x.Kind == MediaKind.Nothing) return;
            for (var i = 0; i < ItemCount; i++)
            {
                var viewer = Elements[i] as ImageViewer;
                if (viewer == null) continue;
                if (x != Elements[i] && !(x is ButtonItem)) continue;
                if (Elements[i].Kind == x.Kind)
                {
                    if (y)
                        viewer.LoadPreviewImage();
                    else
                        viewer.ShowImage();
                }
                else if (y && x.Kind != MediaKind.Next)
                {
                    viewer.ShowImage();
                }
            }
        }

        private void OnElementMouseMove(object x, MouseEventArgs y)
        {
            if (BoothScreens.InputBlocked)
            {
                y.Handled = true;
                return;
            }

            if (StrokeRecorder.IsDrawing) return;
            if (BoothScreens.IsEditorMode)
            {
                if (isRightClick)
                {
                    y.Handled = true;
                    return;
                }

                if (isDoubleClick) return;
            }

            if (DragState != 1) return;
            var x2 = y.GetPosition(Diagram).X;
            var y2 = y.GetPosition(Diagram).Y;
            var num = x2 - dragX;
            dragX = x2;
            var num2 = y2 - dragY;
            dragY = y2;
            if (num != 0.0 || num2 != 0.0)
            {
                IsDragged = true;
                CenterX += num;
                CenterY += num2;
                Board.MoveSelection(num, num2, false);
            }

            y.Handled = true;
        }

        private void OnElementMouseUp(object x, MouseButtonEventArgs y)
        {
            if (BoothScreens.InputBlocked)
            {
                y.Handled = true;
                if (!isRightClick) suppressPopup = false;
                TryShowPopup();
                return;
            }

            if (StrokeRecorder.IsDrawing)
            {
                StrokeRecorder.EndStroke();
                y.Handled = true;
                return;
            }

            if (x is ImageViewer || x is ButtonItem)
            {
                var element = (DrawableElement)x;
                if (element.Kind < MediaKind.Multi_Choice_1 || element.Kind > MediaKind.Multi_Choice_10) UpdateRelatedPanels(element, false);
            }

            if (BoothScreens.IsEditorMode)
            {
                if (isDoubleClick)
                {
                    isDoubleClick = false;
                    return;
                }

                if (isRightClick) holdTimer.Start();
                ReleaseDragCapture();
                OnHandleMouseUp(null, null);
                y.Handled = true;
            }
            else
            {
                if (BoothScreens.PhotoRequested)
                {
                    BoothScreens.PhotoRequested = false;
                    for (var j = 0; j < ItemCount; j++)
                    {
                        if (!(Elements[j] is BannerItem) || Elements[j].SourceType != 12) continue;
                        PrepareTrack();
                        LoadPage(Category, false);
                        IsLookupPending = false;
                        return;
                    }

                    return;
                }

                SelectedBox = (FrameworkElement)x;
                for (var i = 0; i < ItemCount; i++)
                {
                    if (Elements[i] != SelectedBox) continue;
                    if (Elements[i] is OptionPanel || Elements[i] is FocusableItem)
                    {
                        pendingCancel = true;
                        return;
                    }

                    if (Elements[i].IsSelectable && Elements[i].IsClickable)
                    {
                        Board.Select(Elements[i], false);
                        SelectedItem = Elements[i];
                        OnHandleMouseUp(null, null);
                    }

                    if (Elements[i].Kind == MediaKind.Nothing) break;
                    HoveredItem = Elements[i].Kind;
                    TargetName = Elements[i].Target;
                    if (HoveredItem == MediaKind.Language) int.TryParse(Elements[i].LanguageCode, out SelectedLanguage);
                    HandleCommand(true);
                    y.Handled = true;
                    return;
                }
            }
        }

        private void ClearPendingAnswers(bool x)
        {
            for (var i = 0; i < ItemCount; i++)
                if (Elements[i].Mode == LayoutMode.Camera &&
                    (Elements[i].IsFlippedVertical() || Elements[i].IsFlippedHorizontal()))
                {
                    if (x)
                    {
                        Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(1900), false, false, false);
                        x = false;
                    }

                    Elements[i].SetFlipHorizontal(false);
                    Elements[i].SetFlipVertical(false);
                }
        }

        private DrawableElement CreateElement(LayoutMode x, bool y)
        {
            DrawableElement element = null;
            switch (x)
            {
                case LayoutMode.Drawing:
                {
                    if (drawingLayer == null) drawingLayer = new IndicatorShape();
                    element = drawingLayer;
                    ElementExtensions.DimAndDisable(SelectButton);
                    ElementExtensions.DimAndDisable(ApplyButton);
                    StrokeRecorder.IsEnabled = true;
                    ClearPendingAnswers(y);
                    break;
                }
                case LayoutMode.Ink:
                {
                    if (inkLayer == null) inkLayer = new InkAnnotationLayer();
                    element = inkLayer;
                    ElementExtensions.DimAndDisable(Button35);
                    ElementExtensions.DimAndDisable(Button14);
                    break;
                }
                case LayoutMode.Marker:
                {
                    if (markerElement == null)
                    {
                        markerElement = new Marker(Diagram.Surface);
                        markerElement.SetCallback(PositionWithinCanvas);
                    }

                    element = markerElement;
                    break;
                }
                case LayoutMode.Image:
                {
                    if (MaxItems < 50)
                    {
                        if (images[MaxItems] == null) images[MaxItems] = new ImageViewer();
                        element = images[MaxItems];
                        MaxItems++;
                        if (MaxItems == 50)
                        {
                            ElementExtensions.DimAndDisable(GroupButton);
                            ElementExtensions.DimAndDisable(FlipButton);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Banner:
                {
                    if (bannerCount < 50)
                    {
                        if (banners[bannerCount] == null)
                        {
                            banners[bannerCount] = new BannerItem();
                            banners[bannerCount].AddClickHandler(OnFirstActionClick);
                        }

                        element = banners[bannerCount];
                        bannerCount++;
                        if (bannerCount == 50)
                        {
                            ElementExtensions.DimAndDisable(Button33);
                            ElementExtensions.DimAndDisable(Button7);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Progress:
                {
                    if (Timeline == null) Timeline = new ProgressBar2();
                    ShowAudioMeter = true;
                    element = Timeline;
                    ElementExtensions.DimAndDisable(Button41);
                    ElementExtensions.DimAndDisable(Button21);
                    break;
                }
                case LayoutMode.Sprite:
                {
                    if (spriteCount < 4)
                    {
                        if (sprites[spriteCount] == null)
                        {
                            sprites[spriteCount] = new Sprite();
                            sprites[spriteCount].AddClickHandler(OnFirstActionClick);
                        }

                        element = sprites[spriteCount];
                        spriteCount++;
                        if (spriteCount == 4)
                        {
                            ElementExtensions.DimAndDisable(Button25);
                            ElementExtensions.DimAndDisable(Button8);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Playlist:
                {
                    if (playlistCount < 4)
                    {
                        if (playlists[playlistCount] == null) playlists[playlistCount] = new PlaylistPanel();
                        element = playlists[playlistCount];
                        playlistCount++;
                        if (playlistCount == 4)
                        {
                            ElementExtensions.DimAndDisable(Button39);
                            ElementExtensions.DimAndDisable(Button19);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.List:
                {
                    if (listCount < 4)
                    {
                        if (lists[listCount] == null)
                        {
                            lists[listCount] = new ListBox2();
                            lists[listCount].AddSelectionHandler(OnSecondActionClick);
                        }

                        element = lists[listCount];
                        listCount++;
                        if (listCount == 4)
                        {
                            ElementExtensions.DimAndDisable(Button27);
                            ElementExtensions.DimAndDisable(Button10);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Selector:
                {
                    if (selectorCount < 4)
                    {
                        if (selectors[selectorCount] == null) selectors[selectorCount] = new DualBufferSelector(true);
                        element = selectors[selectorCount];
                        selectorCount++;
                        if (selectorCount == 4)
                        {
                            ElementExtensions.DimAndDisable(Button30);
                            ElementExtensions.DimAndDisable(Button6);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Grid:
                {
                    if (gridRenderer == null)
                    {
                        gridRenderer = new GridThumbnailRenderer();
                        gridRenderer.SetCallback(ApplyCommand);
                    }

                    element = gridRenderer;
                    InitializeElement(gridRenderer);
                    break;
                }
                case LayoutMode.PageImage:
                {
                    if (pageImage == null)
                    {
                        pageImage = new PageImageGenerator();
                        pageImage.SetCallback(ApplyCommand);
                    }

                    element = pageImage;
                    InitializeElement(pageImage);
                    break;
                }
                case LayoutMode.BoundedPanel:
                {
                    if (boundedPanel == null)
                    {
                        boundedPanel = new LeftBoundedPanel();
                        boundedPanel.SetCallback(ApplyCommand);
                    }

                    ElementExtensions.DimAndDisable(Button40);
                    ElementExtensions.DimAndDisable(Button15);
                    element = boundedPanel;
                    InitializeElement(boundedPanel);
                    break;
                }
                case LayoutMode.ArrowShape:
                {
                    if (arrowShape == null)
                    {
                        arrowShape = new ArrowElement();
                        arrowShape.SetCallback(ApplyCommand);
                    }

                    ElementExtensions.DimAndDisable(LastButton);
                    ElementExtensions.DimAndDisable(Button23);
                    element = arrowShape;
                    InitializeElement(arrowShape);
                    break;
                }
                case LayoutMode.Caption:
                {
                    if (caption == null)
                    {
                        caption = new CaptionItem();
                        caption.SetCallback(ApplyCommand);
                    }

                    element = caption;
                    InitializeElement(caption);
                    break;
                }
                case LayoutMode.Focusable:
                {
                    if (focusableCount < 6)
                    {
                        if (focusables[focusableCount] == null)
                        {
                            focusables[focusableCount] = new FocusableItem();
                            focusables[focusableCount].AddFocusHandler(MoveFocusToNext);
                        }

                        element = focusables[focusableCount];
                        focusableCount++;
                        keysLocked = true;
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Camera:
                {
                    if (zoomImageCount < GetColumnCount())
                    {
                        if (ZoomImages[zoomImageCount] == null) ZoomImages[zoomImageCount] = new ZoomableImage();
                        element = ZoomImages[zoomImageCount];
                        zoomImageCount++;
                        if (zoomImageCount == GetColumnCount())
                        {
                            ElementExtensions.DimAndDisable(Button48);
                            ElementExtensions.DimAndDisable(Button4);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Clock:
                {
                    if (clockCount < 1)
                    {
                        if (clocks[clockCount] == null) clocks[clockCount] = new ClockWindow();
                        element = clocks[clockCount];
                        clockCount++;
                        if (clockCount == 1)
                        {
                            ElementExtensions.DimAndDisable(CloseButton);
                            ElementExtensions.DimAndDisable(ConfirmButton3);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Keyboard:
                {
                    if (BoothScreens.Keyboard == null) BoothScreens.Keyboard = new VirtualKeyboard();
                    element = BoothScreens.Keyboard;
                    ElementExtensions.DimAndDisable(StretchButton);
                    ElementExtensions.DimAndDisable(MoveButton);
                    break;
                }
                case LayoutMode.Keypad:
                {
                    if (BoothScreens.Keypad == null) BoothScreens.Keypad = new KeypadControl();
                    element = BoothScreens.Keypad;
                    ElementExtensions.DimAndDisable(AlignButton);
                    ElementExtensions.DimAndDisable(ScaleButton);
                    break;
                }
                case LayoutMode.Button:
                {
                    if (buttonCount < 50)
                    {
                        if (buttons[buttonCount] == null) buttons[buttonCount] = new ButtonItem();
                        element = buttons[buttonCount];
                        buttonCount++;
                        if (buttonCount == 50)
                        {
                            ElementExtensions.DimAndDisable(Button24);
                            ElementExtensions.DimAndDisable(Button9);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Media:
                {
                    if (mediaCount < 8)
                    {
                        if (mediaPreviews[mediaCount] == null)
                        {
                            mediaPreviews[mediaCount] = new MediaPreviewControl();
                            mediaPreviews[mediaCount].AddPlaybackEnded(OnSecondActionClick);
                        }

                        element = mediaPreviews[mediaCount];
                        mediaCount++;
                        if (mediaCount == 8)
                        {
                            ElementExtensions.DimAndDisable(Button49);
                            ElementExtensions.DimAndDisable(Button5);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Playback:
                {
                    if (playbackCount < 1)
                    {
                        if (playbacks[playbackCount] == null) playbacks[playbackCount] = new PlaybackController(BackgroundVideo);
                        element = playbacks[playbackCount];
                        playbackCount++;
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Arrow:
                {
                    if (arrowCount < 1)
                    {
                        if (arrows[arrowCount] == null)
                        {
                            arrows[arrowCount] = new Arrow2();
                            arrows[arrowCount].AddClickHandler(OnIdleCheck);
                        }

                        element = arrows[arrowCount];
                        arrowCount++;
                        if (arrowCount == 1)
                        {
                            ElementExtensions.DimAndDisable(Button26);
                            ElementExtensions.DimAndDisable(Button11);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
                case LayoutMode.Browser:
                {
                    if (ViewMode < 4)
                    {
                        if (browsers[ViewMode] == null) browsers[ViewMode] = new BrowserPanel(true);
                        element = browsers[ViewMode];
                        ViewMode++;
                        if (ViewMode == 4)
                        {
                            ElementExtensions.DimAndDisable(FillButton);
                            ElementExtensions.DimAndDisable(RotateButton);
                            ElementExtensions.DimAndDisable(OutlineButton);
                            ElementExtensions.DimAndDisable(MirrorButton);
                        }
                    }
                    else
                    {
                        return null;
                    }

                    break;
                }
            }

            Diagram.Surface.Children.Add(element);
            element.IsModified = false;
            Elements[ItemCount] = element;
            ItemCount++;
            if (element.Adorner.Parent == null)
            {
                OverlayCanvas.Children.Add(element.Adorner);
                element.PreviewMouseDown += OnElementMouseDown;
                element.PreviewMouseMove += OnElementMouseMove;
                element.PreviewMouseUp += OnElementMouseUp;
            }

            element.Reset();
            if (BoothScreens.IsEditorMode) element.ApplyCursor(Cursors.SizeAll);
            BringToFront(element);
            return element;
        }

        private void InitializeElement(Command x)
        {
            x.Prepare();
            x.SetState(-1);
        }
    }
}
