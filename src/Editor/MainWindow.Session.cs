using System;
using System.Linq;

namespace Editor
{
    public sealed partial class MainWindow
    {
        private void ApplyCommand(Command command, string value)
        {
            pendingCancel = true;

            switch (command.CommandCode)
            {

                case CommandId.SetBackground:
                    DisplayTarget.Current.TryAssignFile(value);
                    break;
                case CommandId.SetOverlay:
                    if (value != ExtraInfo)
                    {
                        ExtraInfo = value;
                        BoothScreens.RefreshOverlay(false, false, false, 0, 0);
                    }
                    break;
                case CommandId.SetExtraText:
                    ExtraText = value;
                    break;
                case CommandId.SetFrameFile:
                    if (!BoothScreens.IsEditorMode)
                    {
                        for (int i = 0; i < ItemCount; i++)
                        {
                            if (Elements[i] is BannerItem && Elements[i].Slot == 1)
                            {
                                Elements[i].SetFrameIndex(0);
                                RepeatCount = System.Convert.ToInt32(System.IO.Path.GetFileNameWithoutExtension(value));
                                BoothScreens.CopyFile(BoothScreens.TempFolder + StringResolver.LookupString(1204580435).Substring(1) + RepeatCount + System.IO.Path.GetExtension(LastFile), LastFile, true);
                                Elements[i].Refresh();
                            }
                        }
                    }
                    break;
            }

            if (command is LeftBoundedPanel && !BoothScreens.IsEditorMode)
            {
                if (value.ToLower().Contains(StringResolver.LookupString(1204582100)))
                {
                    FaceDetector.Overlays.Clear();
                }
                else if (!FaceDetector.RemoveOverlay(value))
                {
                    bool hasBanner = false;
                    for (int i = 0; i < ItemCount; i++)
                    {
                        if (Elements[i] is BannerItem && Elements[i].Slot == 1)
                        {
                            hasBanner = true;
                            break;
                        }
                    }
                    FaceDetector.AddOverlay(value, hasBanner, SecondaryLayoutMode == 2 || CaptureSettings.ClearOnExit);
                }

                if (FaceDetector.CurrentFrame != null)
                {
                    for (int i = 0; i < ItemCount; i++)
                    {
                        if (Elements[i] is BannerItem && Elements[i].Slot == 1)
                        {

                            if (BoothScreens.ThumbnailWidth > 0)
                            {
                                FaceDetector.DetectAndSaveFile(ThumbnailPath);
                            }
                            else
                            {
                                FaceDetector.DetectAndSaveFile(ArchivePath);
                            }

                            BoothScreens.CopyFile(BoothScreens.LastPhotoFile, LastFile, true);

                            if (BoothScreens.ThumbnailWidth > 0)
                            {
                                System.IO.File.Copy(BoothScreens.LastPhotoFile, BoothScreens.TempFolder + StringResolver.LookupString(1204580435) + 0 + System.IO.Path.GetExtension(SourcePath), true);
                            }

                            WriteThumbnail(LastFile, GetPageIndex());
                            
                            Elements[i].Refresh();
                        }
                    }
                }
            }

            RestartPoll();
            ReleaseDragCapture();
        }

        public void RestartPoll()
        {
            if (!BoothScreens.IsEditorMode && PollTimer.IsEnabled)
            {
                StopCaptureTimer();
                PollTimer.Start();
            }
        }

        private void SetPendingKind(MediaKind kind)
        {
            if (BoothScreens.IsEditorMode)
            {
                if (SelectedItem is Marker)
                {
                    PositionHandles();
                }
            }
            else
            {
                HoveredItem = kind;
            }
        }

        private void OnFirstActionClick(object sender, System.EventArgs e)
        {
            if (!BoothScreens.IsEditorMode)
            {
                if ((Category == StringResolver.LookupString(1204576476)) && (!BoothScreens.StageFlagA || (Mode == 3)))
                {
                    ProcessStageSix();
                }
                else if ((Category == StringResolver.LookupString(1204576355)) && (!BoothScreens.StageFlagC))
                {
                    ProcessStageSix();
                }
                else if ((Category == StringResolver.LookupString(1204576273)) && (!BoothScreens.StageFlagB))
                {
                    ProcessStageSix();
                }
                else
                {
                    ProcessStageSix();
                }
            }
        }

        private void OnSecondActionClick(object sender, System.EventArgs e)
        {
            if (!BoothScreens.IsEditorMode)
            {
                if ((Category == StringResolver.LookupString(1204576476)) && (!BoothScreens.StageFlagA || (Mode == 3)))
                {
                    ProcessStageFour();
                    return;
                }
                else if ((Category == StringResolver.LookupString(1204576355)) && (!BoothScreens.StageFlagC))
                {
                    ProcessStageFour();
                    return;
                }
                else if ((Category == StringResolver.LookupString(1204576273)) && (!BoothScreens.StageFlagB))
                {
                    ProcessStageFour();
                    return;
                }

                ProcessStageFour();
                return;
            }
        }

        private void OnIdleCheck(object sender, System.EventArgs e)
        {
            if (!BoothScreens.IsEditorMode && ((Diagram.GetViewState() == ViewState.AutoAdvance)))
            {
                ResumeKeyedDrag();
                OnAdvanceTick(null, null);
            }
        }

        private void MoveFocusToNext(object sender, System.EventArgs e)
        {
            int index;
            int current = 0;

            for (index = 0; index < ItemCount; index++)
            {
                if (Elements[index] == sender)
                {
                    if (Elements[index].Mode == LayoutMode.Action)
                    {
                        return;
                    }

                    current = index;
                    break;
                }
            }

            int next = 0;

            for (int i = current + 1; i < ItemCount; i++)
            {
                if (Elements[i] is FocusableItem && Elements[i].IsVisible)
                {
                    next = i;
                    break;
                }
            }
            
            for (int i = next; i < ItemCount; i++)
            {
                if (Elements[i] is FocusableItem && Elements[i].IsVisible && Elements[i] != sender)
                {
                    ((FocusableItem)Elements[i]).InputBox.Focus();
                    return;
                }
            }
        }

        private string GetFirstEnabledItemText()
        {
            for (int i = 0; i < FirstList.Items.Count; ++i)
            {
                System.Windows.Controls.ListBoxItem item = (System.Windows.Controls.ListBoxItem)FirstList.Items[i];
                if (item.IsEnabled && (item.Tag.ToString() != StringResolver.LookupString(1204582210)))
                {
                    return ThemeManager.GetDisplayName(item.Content.ToString());
                }
            }
            return string.Empty;
        }


        private void ResetState()
        {
            foreach (DisplayTarget display in DisplayTarget.All)
            {
                display.ResetFlags();
            }

            DisplayTarget.Extra.ResetState();

            if (BoothScreens.AutoPlay)
            {
                EndPlayback();
            }
            else
            {
                BeginPlayback();
            }

            ItemIndex = 0;

            BoothScreens.PendingKey = WindowsInput.Native.VirtualKeyCode.NONAME;
            BoothScreens.LoadSettings2();

            PhotoPending = false;

            Speed = BoothScreens.DefaultSpeed;
            IsBusy = false;

            SkipPreviewCheck = false;
            isClosing = false;

            AlternatePath = string.Empty;

            RecordNavigator.Shuffle();
            RecordNavigator.VisitCount = 1;
            RecordNavigator.GoBack();

            sessionStartPending = true;
            Shake = false;

            for (int i = 0; i < 10; ++i)
            {
                BoothScreens.EntryNames[i] = string.Empty;
                BoothScreens.EntryValues[i] = string.Empty;
            }

            Limit = 0;
            Columns = -1;
            Count2 = 0;
            Rows = -1;
            BoothScreens.SessionCount = 0;
            BoothScreens.OverrideLayoutName = string.Empty;

            SetPageIndex(0);

            CurrentPage = 0;
            SearchText = string.Empty;
            Keyword = string.Empty;
            MailCountA = 0;
            MailCountB = 0;
            MailCountC = 0;
            PhoneCountA = 0;
            PhoneCountB = 0;
            MessageStep = 0;
            PhotoIndex = 0;
            ExtraInfo = string.Empty;
            SourceName = string.Empty;
            LastFile = string.Empty;
            EmptyText = string.Empty;

            PrimaryHotspots.Clear();
            Entries.Clear();

            BoothScreens.DeleteTempFiles();

            CurrentKind = MediaKind.Nothing;
            HoveredItem = MediaKind.Nothing;

            for (int x = 0; x < 4; x++)
            {
                if (ZoomImages[x] != null)
                {
                    ZoomImages[x].ResetAndStart();
                }
            }

            for (int x = 0; x < 6; x++)
            {
                if (focusables[x] != null)
                {
                    focusables[x].SetText(string.Empty);
                }
            }

            ResetSlots();
            StrokeRecorder.ClearStrokes();

            FaceDetector.Reset(true);
            FaceDetector.ResetDetector();

            ResolveSelection();

            CanSkip = false;
            CanRetake = false;
            IsLocked = false;
            IsLocked2 = false;
        }

        private void ResetSlots()
        {
            if (inkLayer != null)
            {
                inkLayer.SetState(3);
            }

            for (int x = 0; x < 50; x++)
            {
                if (banners[x] != null)
                {
                    banners[x].SetState(3);
                }
            }
        }

        private void CycleNextPhoto()
        {
            if (CurrentKind == MediaKind.Photo)
            {
                if (BoothScreens.PhotoOverlayPerShot)
                {
                    if (DisplayTarget.Current.IsQueued)
                    {
                        return;
                    }
                }
                else if (Columns == GetPageIndex() && (DisplayTarget.Current.IsQueued))
                {
                    return;
                }

                Columns = GetPageIndex();
            }
            else if (DisplayTarget.Current.IsQueued)
            {
                return;
            }

            if (BoothScreens.PhotoOverlays.Count > 0)
            {
                if (BoothScreens.RandomPhotoOverlay)
                {
                    ExtraInfo = BoothScreens.PhotoOverlays[BoothScreens.RandomBelow(BoothScreens.PhotoOverlays.Count)];
                    BoothScreens.RefreshOverlay(false, false, false, 0, 0);
                }
                else
                {
                    ExtraInfo = BoothScreens.PhotoOverlays[Limit];
                    BoothScreens.RefreshOverlay(false, false, false, 0, 0);
                    Limit++;

                    if (Limit == BoothScreens.PhotoOverlays.Count)
                    {
                        Limit = 0;
                    }
                }
            }
        }

        private void CycleNextClip()
        {
            if (CurrentKind == MediaKind.Photo)
            {
                if (BoothScreens.BackgroundPerShot)
                {
                    if (DisplayTarget.Current.IsQueued)
                    {
                        return;
                    }
                }
                else if (Rows == GetPageIndex() && (DisplayTarget.Current.IsQueued))
                {
                    return;
                }

                Rows = GetPageIndex();
            }
            else if (DisplayTarget.Current.IsQueued)
            {
                return;
            }

            if (BoothScreens.BackgroundFiles.Count > 0)
            {
                if (BoothScreens.RandomBackground)
                {
                    DisplayTarget.Current.TryAssignFile(BoothScreens.BackgroundFiles[BoothScreens.RandomBelow(BoothScreens.BackgroundFiles.Count)]);
                }
                else
                {
                    DisplayTarget.Current.TryAssignFile(BoothScreens.BackgroundFiles[Count2]);
                    Count2++;

                    if (Count2 == BoothScreens.BackgroundFiles.Count)
                    {
                        Count2 = 0;
                    }
                }
            }
        }

        private void ClearLists()
        {
            BackScreens.Clear();
            BackFiles.Clear();
            BackPages.Clear();
            BackRecords.Clear();
            BackKinds.Clear();
            RecordNavigator.PreviousIndex = 0;
        }

        private void DeleteTempFiles()
        {
            if (BoothScreens.SessionsUsed == BoothScreens.SessionLimit)
            {
                hasPendingFailure = true;
                BoothScreens.SessionText1 = string.Empty;
                BoothScreens.SessionText2 = string.Empty;
                BoothScreens.SessionText3 = string.Empty;
                BoothScreens.SessionText4 = string.Empty;
                System.IO.File.Delete(BoothScreens.SessionFile1);
                System.IO.File.Delete(BoothScreens.SessionFile2);
                RecordNavigator.Shuffle();
            }
        }

        private void OnSessionEnd()
        {
            if (LicenseManager.IsRestricted())
            {
                restrictedMode = true;
            }

            ClearLists();
            DeleteTempFiles();
            ResetSelection();
        }

        public void ApplyScale()
        {
            for (int x = 0; x < ItemCount; x++)
            {
                if (Elements[x] is ZoomableImage)
                {
                    if (BoothScreens.IsEditorMode)
                    {
                        ((ZoomableImage)Elements[x]).SetScale(1);
                    }
                    else if (CurrentKind == MediaKind.Photo || IsPhotoMode())
                    {
                        ((ZoomableImage)Elements[x]).SetScale(1);
                    }
                    else
                    {

                        ((ZoomableImage)Elements[x]).SetScale(BoothScreens.ZoomLevel);
                    }
                }
            }
        }

        public bool FocusTopmostWindow()
        {
            try
            {
                double top = 100000;
                int x = -1;

                for (int i = 0; i < ItemCount; ++i)
                {
                    if (Elements[i] is FocusableItem && Elements[i].IsVisible && Elements[i].Top < top)
                    {
                        top = Elements[i].Top;
                        x = i;
                    }
                }

                if (x > -1)
                {
                    ((FocusableItem)Elements[x]).InputBox.Focus();
                    return true;
                }
            }
            catch
            { }

            return false;
        }

        public void RefreshItemsOfKind(MediaKind kind)
        {
            for (int i = 0; i < ItemCount; ++i)
            {
                if (Elements[i].Kind == kind)
                {
                    Board.Refresh(Elements[i]);
                }
            }
        }

        private void ReleaseKeyboardState()
        {
            if (BoothScreens.NumpadHeld)
            {
                BoothScreens.NumpadHeld = false;
                new WindowsInput.InputSimulator().Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.NUMPAD0);
            }

            BoothScreens.PendingKey = WindowsInput.Native.VirtualKeyCode.NONAME;
        }

        private void CloneItem(DrawableElement source)
        {
            FocusableItem copy = this.AddText(source.CommandCode, source.Left, source.Top, source.GetWidth(), source.GetHeight(), source.GetFontFamily(), (int)source.GetFontSize(), source.GetTextAlignment(), 1);

            copy.SetForeColor(source.GetForeColor());
            copy.SetText(source.GetText());
            copy.SetBackgroundColor(source.GetBackgroundColor());
            copy.SetWidth(source.GetWidth());
            copy.SetBorderColor(source.GetBorderColor());
            copy.SetFilePath(source.GetFilePath());
            copy.SetState(source.GetState());
            copy.SetLabel(source.GetLabel());

            source.CommandCode = CommandId.None;
            source.WasCloned = true;

            SaveCurrentState();

            OpenNumberedFile(StoredIndex);
        }

        private void CaptureSnapshot(string fileName, double dpi)
        {
            double scale = dpi / 96;

            System.Windows.Media.Imaging.RenderTargetBitmap bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(
            (int)(scale * (((DrawableElement)Diagram).GetWidth() + 1)), (int)(scale * (((DrawableElement)Diagram).GetHeight() + 1)),
            scale * 96, scale * 96, System.Windows.Media.PixelFormats.Default);

            bmp.Render(Diagram);

            this.SaveImage(fileName, bmp);
        }

        private void LoadFile(string file, bool reloading)
        {
            string line;

            DrawableElement current = null;
            StrokeRecorder.IsEnabled = false;
            DisplayTarget.SelectDisplayForMedia(CurrentKind);
            Visible2 = false;

            System.IO.StreamReader reader = System.IO.File.OpenText(file);

            try
            {
                if (!reloading)
                {
                    ((DrawableElement)Diagram).Reset();
                }

                while ((line = reader.ReadLine()) != null)
                {
                    if (line != string.Empty)
                    {
                        string[] parts = line.Split(BoothScreens.keyValueSeparator, 2);

                        if (parts[0].ToLower() == StringResolver.LookupString(1204581922))
                        {
                            BoothScreens.FileVersion = System.Convert.ToInt32(parts[1]);
                        }
                        else if (parts[0] == StringResolver.LookupString(1204581936))
                        {
                            LayoutMode mode = (LayoutMode)System.Convert.ToInt32(parts[1]);

                            if (mode == LayoutMode.Screen)
                            {
                                current = Diagram;
                            }
                            else
                            {
                                current = this.CreateElement(mode, false);
                            }
                        }
                        else if (current != null)
                        {
                            current.SetProperty(parts[0], parts[1]);
                        }
                    }
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

            HotspotsEnabled = false;

            for (int i = 0; i < 199; ++i)
            {
                if (Elements[i] != null && Elements[i].IsHotspot)
                {
                    HotspotsEnabled = true;
                }
                if (Elements[i] as BannerItem != null)
                {
                    ((BannerItem)Elements[i]).SetState(0);
                }
                else if (Elements[i] as InkAnnotationLayer != null)
                {
                    ((InkAnnotationLayer)Elements[i]).SetState(0);
                }
            }

            if (!BoothScreens.suppressEvents)
            {
                if (Category == StringResolver.LookupString(1204578281) || Category == StringResolver.LookupString(1204576457))
                {
                    bool needsKeyboard = true;

                    for (int i = 0; i < ItemCount; ++i)
                    {
                        if (Elements[i] is VirtualKeyboard)
                        {
                            needsKeyboard = false;
                            break;
                        }
                    }

                    if (needsKeyboard)
                    {
                        AddToolElement((BoothScreens.screenWidth - VirtualKeyboard.KeyboardWidth()) / 2d, BoothScreens.screenHeight - VirtualKeyboard.KeyboardHeight() - 150d, 1d, false);
                    }
                }

                if (Category == StringResolver.LookupString(1204576526) || Category == StringResolver.LookupString(1204576636) || Category == StringResolver.LookupString(1204576615))
                {
                    Diagram.IsFixed = true;

                    for (int i = 0; i < ItemCount; ++i)
                    {
                        if (Elements[i].Kind == MediaKind.More)
                        {
                            return;
                        }
                    }

                    BoothScreens.AddMoreButton();
                    AdvanceHistory();
                    OpenNumberedFile(1);
                }
                if (Category == StringResolver.LookupString(1204576723) || Category == StringResolver.LookupString(1204576457) || Category == StringResolver.LookupString(1204576384) || Category == StringResolver.LookupString(1204578281))
                {
                    Diagram.IsFixed = true;
                    Diagram.IsProtected = true;
                }
                if (Category == StringResolver.LookupString(1204578219) || Category == StringResolver.LookupString(1204578239) || Category == StringResolver.LookupString(1204578195))
                {
                    bool needsOption = true;

                    for (int i = 0; i < ItemCount; ++i)
                    {
                        if (Elements[i].Kind == MediaKind.SendToPhoneOption)
                        {
                            needsOption = false;
                            break;
                        }
                    }

                    if (needsOption)
                    {
                        BoothScreens.AddActionButton(5, 5, MediaKind.SendToPhoneOption, 185, CommandId.None, CommandId.SendToPhone);
                        AdvanceHistory();
                        OpenNumberedFile(1);
                    }

                    Diagram.IsFixed = true;
                    Diagram.IsProtected = true;
                }
            }
        }

        public void SetAllItemsState(int state)
        {
            for (int i = 0; i < ItemCount; ++i)
            {
                Elements[i].SetState(state);
            }
        }

        private void SetToolTips()
        {
            ConfirmButton.ToolTip = ThemeManager.GetLocalizedString(738);
            CancelButton.ToolTip = ThemeManager.GetLocalizedString(737);
            DeleteButton.ToolTip = ThemeManager.GetLocalizedString(732);
            DuplicateButton.ToolTip = ThemeManager.GetLocalizedString(733);
            UngroupButton.ToolTip = ThemeManager.GetLocalizedString(734);
            PasteSelectionButton.ToolTip = ThemeManager.GetLocalizedString(735);
            PrevButton.ToolTip = ThemeManager.GetLocalizedString(1563);
            NextButton.ToolTip = ThemeManager.GetLocalizedString(3015);
            AddItemButton.ToolTip = ThemeManager.GetLocalizedString(726);
            RemoveItemButton.ToolTip = ThemeManager.GetLocalizedString(727);
            Button2.ToolTip = ThemeManager.GetLocalizedString(751);
            Button4.ToolTip = ThemeManager.GetLocalizedString(61);

            Button5.ToolTip = ThemeManager.GetLocalizedString(753);
            Button6.ToolTip = ThemeManager.GetLocalizedString(754);

            Button7.ToolTip = ThemeManager.GetLocalizedString(755);
            Button8.ToolTip = ThemeManager.GetLocalizedString(756);
            Button9.ToolTip = ThemeManager.GetLocalizedString(757);
            Button10.ToolTip = ThemeManager.GetLocalizedString(758);
            Button11.ToolTip = ThemeManager.GetLocalizedString(759);

            ApplyButton.ToolTip = ThemeManager.GetLocalizedString(761);
            Button14.ToolTip = ThemeManager.GetLocalizedString(762);
            Button15.ToolTip = ThemeManager.GetLocalizedString(763);
            MoveButton.ToolTip = ThemeManager.GetLocalizedString(764);

            ScaleButton.ToolTip = ThemeManager.GetLocalizedString(772);
            RotateButton.ToolTip = ThemeManager.GetLocalizedString(765);

            Button19.ToolTip = ThemeManager.GetLocalizedString(768);
            MirrorButton.ToolTip = ThemeManager.GetLocalizedString(770);
            FlipButton.ToolTip = ThemeManager.GetLocalizedString(766);
            ConfirmButton3.ToolTip = ThemeManager.GetLocalizedString(760);
            Button21.ToolTip = ThemeManager.GetLocalizedString(769);
            LastButton.ToolTip = ThemeManager.GetLocalizedString(771);
        }

        public void OpenDocument(string name)
        {
            BoothScreens.IsLoadingLayout = true;
            name += StringResolver.LookupString(1204576661);

            if (System.IO.File.Exists(name))
            {
                if (BoothScreens.suppressEvents)
                {
                    ResetCanvas();
                    LoadFile(name, false);
                    return;
                }

                if (BoothScreens.IsEditorMode)
                {
                    ResetCanvas();
                    HideAllElements();
                    LoadFile(name, false);
                    this.RefreshScreen();

                    SaveAsNewButton.ToolTip = ThemeManager.GetLocalizedString(715);
                    ExportLevelButton.ToolTip = ThemeManager.GetLocalizedString(716);
                    ElementExtensions.Show(HintCheck);
                    ElementExtensions.Show(LockCheck);

                    if (Category == StringResolver.LookupString(1204576325))
                    {
                        SaveAsNewButton.ToolTip = ThemeManager.GetLocalizedString(717);
                        ExportLevelButton.ToolTip = ThemeManager.GetLocalizedString(718);
                        ElementExtensions.Hide(HintCheck);
                        ElementExtensions.Hide(LockCheck);
                        ElementExtensions.DimAndDisable(Button48);
                        ElementExtensions.DimAndDisable(Button4);
                        ElementExtensions.DimAndDisable(Button49);
                        ElementExtensions.DimAndDisable(Button5);
                        ElementExtensions.DimAndDisable(Button30);
                        ElementExtensions.DimAndDisable(Button6);
                        ElementExtensions.DimAndDisable(Button26);
                        ElementExtensions.DimAndDisable(Button11);
                        ElementExtensions.DimAndDisable(CloseButton);
                        ElementExtensions.DimAndDisable(ConfirmButton3);
                        ElementExtensions.DimAndDisable(SelectButton);
                        ElementExtensions.DimAndDisable(ApplyButton);
                        ElementExtensions.DimAndDisable(Button35);
                        ElementExtensions.DimAndDisable(Button14);
                        ElementExtensions.DimAndDisable(FillButton);
                        ElementExtensions.DimAndDisable(RotateButton);
                        ElementExtensions.DimAndDisable(Button39);
                        ElementExtensions.DimAndDisable(Button19);
                        ElementExtensions.DimAndDisable(OutlineButton);
                        ElementExtensions.DimAndDisable(MirrorButton);
                        ElementExtensions.DimAndDisable(StretchButton);
                        ElementExtensions.DimAndDisable(MoveButton);
                        ElementExtensions.DimAndDisable(AlignButton);
                        ElementExtensions.DimAndDisable(ScaleButton);
                        ElementExtensions.DimAndDisable(Button40);
                        ElementExtensions.DimAndDisable(Button15);
                        ElementExtensions.DimAndDisable(LastButton);
                        ElementExtensions.DimAndDisable(Button23);
                        ElementExtensions.DimAndDisable(GroupButton);
                        ElementExtensions.DimAndDisable(FlipButton);
                    }
                    else if (!Diagram.IsFullScreen)
                    {
                        ElementExtensions.Hide(HintCheck);
                    }

                    if (Category != StringResolver.LookupString(1204576397) && Category != StringResolver.LookupString(1204576480))
                    {
                        ElementExtensions.DimAndDisable(Button41);
                        ElementExtensions.DimAndDisable(Button21);
                    }
                }
                else
                {
                    if (Category == StringResolver.LookupString(1204576325))
                    {
                        if (BoothScreens.OverrideLayoutName != string.Empty)
                        {
                            name = BoothScreens.BuildOutputPath(BoothScreens.OverrideLayoutName, StringResolver.LookupString(1204576661));
                        }
                    }

                    ResetCanvas();
                    LoadFile(name, false);
                    this.RefreshScreen();
                }

                if (Category == StringResolver.LookupString(1204578074))
                {
                    Diagram.SetViewState(ViewState.Zero);
                }

                BoothScreens.IsLoadingLayout = false;
            }

            if (StrokeRecorder.IsEnabled)
            {
                ClearPendingAnswers(false);
            }

            ApplyZoom();
            RefreshHandleVisibility();
            UpdateNavigationButtons();
            documentLoading = false;
        }

        public bool IsPhotoMode()
        {
            return ((Category == StringResolver.LookupString(1204576397)) || (Category == StringResolver.LookupString(1204576480)) || (Category == StringResolver.LookupString(1204576384)));
        }

        private void OpenNumberedFile(int number)
        {
            OpenDocument(BoothScreens.EventFolder + ResolveFileKey(Category) + StringResolver.LookupString(1204582051) + number);
            SaveStepCounter();
        }

        private void SaveProject()
        {
            if (Board.IsCanvasTarget)
            {
                if (Diagram.IsDefined)
                {
                    string basePath = BoothScreens.EventFolder + Category;
                    BoothScreens.CopyFile(basePath + StringResolver.LookupString(1204581949), BoothScreens.SettingsFolder + StringResolver.LookupString(1204581900), true);
                    BoothScreens.CopyFile(basePath + StringResolver.LookupString(1204581986), BoothScreens.SettingsFolder + StringResolver.LookupString(1204582000), true);
                    BoothScreens.CopyFile(basePath + StringResolver.LookupString(1204582229), BoothScreens.SettingsFolder + StringResolver.LookupString(1204581957), true);
                    Busy = true;
                    ElementExtensions.ShowFully(PasteSelectionButton);
                }
                else
                {
                    this.OpenFile(ThemeManager.GetLocalizedString(855), false);
                }
            }
            else
            {
                for (int i = 0; i < Board.Selection.Count; ++i)
                {
                    if (Board.Selection[i].CommandCode != CommandId.None)
                    {
                        this.OpenFile(ThemeManager.GetLocalizedString(856), false);
                        return;
                    }
                }

                System.IO.File.WriteAllText(DataFilePath, SerializeLayout(true));
                Busy = false;
                ElementExtensions.ShowFully(PasteSelectionButton);
            }
        }

        private void PrepareReload()
        {
            RefreshHandleVisibility();
            DisplayTarget.ResetDisplays(false);
            BoothScreens.WaitWithMessagePump();
        }

        private void ReloadSaved()
        {
            if (Busy)
            {
                this.SaveAsNewPreset(true, string.Empty, 0);
            }
            else
            {
                if (System.IO.File.Exists(DataFilePath))
                {
                    PrepareReload();
                    LoadFile(DataFilePath, true);
                    RefreshAfterLoad();
                }
            }
        }

        private void RefreshAfterLoad()
        {
            AdvanceHistory();
            NavigateTo(Category);
        }

        private void SaveListOrders()
        {
            BoothScreens.FirstListOrder.Clear();
            for (int i = 0; i < FirstList.Items.Count; ++i)
            {
                BoothScreens.FirstListOrder.Add(ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)FirstList.Items[i]).Content.ToString()));
            }

            BoothScreens.ModeListOrder.Clear();
            for (int x = 0; x < ModeList.Items.Count; ++x)
            {
                BoothScreens.ModeListOrder.Add(ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)ModeList.Items[x]).Content.ToString()));
            }

            BoothScreens.LayerListOrder.Clear();
            for (int x = 0; x < LayerList.Items.Count; ++x)
            {
                BoothScreens.LayerListOrder.Add(ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)LayerList.Items[x]).Content.ToString()));
            }

            BoothScreens.FourthListOrder.Clear();
            for (int x = 0; x < FourthList.Items.Count; ++x)
            {
                BoothScreens.FourthListOrder.Add(ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)FourthList.Items[x]).Content.ToString()));
            }
        }

        private void RestoreActivation()
        {
            if (IsWaiting)
            {
                IsWaiting = false;
                DisplayTarget.Extra.Resume();
                this.Activate();
            }
        }

        public void ShutDownSession(bool resetAll)
        {
            ReleaseKeyboardState();
            StopAnimations();
            FaceDetector.ResetDetector();
            RestoreActivation();
            ResetSlots();
            ResetCanvas();
            BoothScreens.MonitorOne.Pause();
            BoothScreens.MonitorTwo.Pause();
            BoothScreens.MonitorThree.Pause();
            SaveListOrders();
            IdleTimer2.Stop();
            refreshTimer.Stop();
            HideTimer.Stop();
            ExitTimer.Stop();
            PauseTimer.Stop();
            PollTimer.Stop();
            StopTimer();
            SaveTimer.Stop();
            flashTimer.Stop();
            RetryTimer.Stop();
            DelayTimer.Stop();
            ElementExtensions.Hide(HeaderBanner);
            ActionTimer.Stop();
            ProbeTimer.Stop();
            DisplayTarget.ResetDisplays(resetAll);

            if (!BoothScreens.FastShutdown)
            {
                BoothScreens.PumpMessages(50);
            }

            if (BoothScreens.ErrorDialogInstance != null)
            {
                BoothScreens.ErrorDialogInstance.Close();
            }

            if (BoothScreens.PendingCommand == string.Empty)
            {
                BoothScreens.DeleteIfExists(BoothScreens.CommandFile);
            }
            else
            {
                System.IO.File.WriteAllText(BoothScreens.CommandFile, BoothScreens.PendingCommand);
            }

            KeyboardHook.Stop();
            ReportMailer.StartResend();
            SpeechInput.StopRecognition();
            IsLookupPending = false;
        }

        private bool ListContains(System.Windows.Controls.ListBox list, string text)
        {
            text = text.ToLower();
            for (int i = 0; i < list.Items.Count; ++i)
            {
                if ((text == ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)list.Items[i]).Content.ToString()).ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        private bool ValidateName(string name)
        {
            name = name.Trim();

            if (name == string.Empty)
            {
                this.OpenFile(ThemeManager.GetLocalizedString(859), false);
                return false;
            }

            try
            {
                System.IO.File.WriteAllText(BoothScreens.SettingsFolder + name + StringResolver.LookupString(1204576661), string.Empty);
            }
            catch
            {
                this.OpenFile(name + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(860), false);
                return false;
            }

            bool exists = false;

            if (name.ToLower().IndexOf(StringResolver.LookupString(1204582136)) == 0)
            {
                exists = true;
            }
            else if (name.ToLower().IndexOf(StringResolver.LookupString(1204582087)) == 0)
            {
                exists = true;
            }

            if (!exists)
            {
                exists = this.ListContains(FirstList, name);
            }

            if (!exists)
            {
                exists = this.ListContains(ModeList, name);
            }

            if (!exists)
            {
                exists = this.ListContains(LayerList, name);
            }

            if (!exists)
            {
                exists = this.ListContains(FourthList, name);
            }

            if (exists)
            {
                this.OpenFile(name + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(861), false);
                return false;
            }

            return true;
        }

        public void MoveToScreen(int screen, bool fullScreen)
        {
            //  Check for a valid monitor and load its working area dimensions.

            if (screen < 1 || screen > System.Windows.Forms.Screen.AllScreens.Count())
            {
                screen = 1;
            }

            System.Drawing.Rectangle area = System.Windows.Forms.Screen.AllScreens[screen - 1].WorkingArea;
            Diagram.IsFullScreen = fullScreen;

            if (area.Width > 0)
            {
                Diagram.SetWidth(area.Width);
            }

            if (area.Height > 0)
            {
                Diagram.SetHeight(area.Height);
            }
        }

        private bool SaveAsNewPreset(bool copyDefaults, string name, int position)
        {
            if (name == string.Empty)
            {
                int number = 1;

                while (true)
                {
                    if (System.IO.File.Exists(BoothScreens.EventFolder + ThemeManager.GetLocalizedString(751) + StringResolver.LookupString(1204564566) + number + StringResolver.LookupString(1204582229)))
                    {
                        number++;
                    }
                    else
                    {
                        break;
                    }
                }

                name = ThemeManager.GetLocalizedString(751) + StringResolver.LookupString(1204564566) + number;

                if (BoothScreens.ShowInputDialog(ThemeManager.GetLocalizedString(862), ThemeManager.GetLocalizedString(863), 15, ref name, true, false) != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
            }

            if (ValidateName(name))
            {
                if (copyDefaults)
                {
                    string defaultPath = BoothScreens.SettingsFolder + StringResolver.LookupString(1204581978);
                    BoothScreens.CopyFile(defaultPath + StringResolver.LookupString(1204581949), BoothScreens.EventFolder + name + StringResolver.LookupString(1204581949), true);
                    BoothScreens.CopyFile(defaultPath + StringResolver.LookupString(1204581986), BoothScreens.EventFolder + name + StringResolver.LookupString(1204581986), true);
                    BoothScreens.CopyFile(defaultPath + StringResolver.LookupString(1204582229), BoothScreens.EventFolder + name + StringResolver.LookupString(1204582229), true);
                }

                int index = this.AddListItem(ActiveList, name, true, true, position);

                if (!copyDefaults)
                {
                    this.ShowItem(name, AnimationKind.None, ViewState.Timer, string.Empty, 60, 0, true, true, true);
                }

                Diagram.IsDefined = true;

                this.MoveToScreen(ActiveTarget, BoothScreens.AutoStart);

                AdvanceHistory();

                if (!copyDefaults)
                {
                    if (BoothScreens.AutoStart)
                    {
                        BoothScreens.PrepareScreen();
                        BoothScreens.FinishScreen(true, true, true, false, 150);
                    }
                }

                ActiveList.SelectedIndex = index;

                UpdateControlVisibility();
                ResizeLists();

                return true;
            }

            return false;
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!IdleTimer.IsEnabled)
            {
                ReleaseDragCapture();
                Diagram.Overlay.Release();

                if (BoothScreens.IsEditorMode)
                {
                    BoothScreens.ExitDesignMode();
                }

                ShutDownSession(false);
                this.Hide();
                BoothScreens.MonitorOne.Resume();
                BoothScreens.MonitorTwo.Resume();
                BoothScreens.MonitorThree.Resume();
                BoothScreens.EditorOpen = false;
                this.Title = string.Empty;
                e.Cancel = true;
            }
        }

        public DrawableElement GetNthOfKind(int slot, int occurrence)
        {
            int found = 0;

            for (int i = 0; i < ItemCount; ++i)
            {
                if (Elements[i].Slot == slot)
                {
                    found++;

                    if (found == occurrence)
                    {
                        return Elements[i];
                    }
                }
            }

            return null;
        }

        private void ApplyOptionsFor(DrawableElement element, int stage)
        {
            for (int i = 0; i < SelectedParts.Count() - 1; ++i)
            {
                string[] parts = SelectedParts[i].Split(BoothScreens.keyValueSeparator, 2);

                if (parts.Count() == 2)
                {
                    switch (stage)
                    {

                        case 1:
                            if (!BoothScreens.GlobalKeys.Contains(parts[0]))
                            {
                                continue;
                            }

                            element.SetProperty(parts[0], parts[1]);
                            break;

                        case 2:
                            if (!BoothScreens.StyleKeys.Contains(parts[0]) || element.Kind != SelectedKind || element.Mode != SelectedLayer || element.CommandCode != SelectedMode)
                            {
                                continue;
                            }

                            ButtonItem styleButton = element as ButtonItem;

                            if (styleButton != null)
                            {
                                if (styleButton.TextIndex != SelectedIndex)
                                {
                                    continue;
                                }

                                element.SetProperty(parts[0], parts[1]);
                            }
                            else
                            {
                                element.SetProperty(parts[0], parts[1]);
                            }

                            break;

                        case 3:
                            if (!BoothScreens.SizeKeys.Contains(parts[0]) || element.Kind != SelectedKind || element.Mode != SelectedLayer || element.CommandCode != SelectedMode)
                            {
                                continue;
                            }

                            ButtonItem sizeButton = element as ButtonItem;

                            if (sizeButton != null)
                            {
                                if (sizeButton.TextIndex != SelectedIndex)
                                {
                                    continue;
                                }

                                element.SetProperty(parts[0], parts[1]);
                            }
                            else
                            {
                                element.SetProperty(parts[0], parts[1]);
                            }

                            break;

                        case 4:
                            if ((element is Marker || element is ImageViewer) && parts[0] == StringResolver.LookupString(1204581800))
                            {
                                element.SetProperty(parts[0], parts[1]);
                                continue;
                            }
                            if (BoothScreens.StyleKeys.Contains(parts[0]) || BoothScreens.SizeKeys.Contains(parts[0]) || BoothScreens.OptionalKeys.Contains(parts[0]) || BoothScreens.PositionKeys.Contains(parts[0]))
                            {
                                continue;
                            }

                            element.SetProperty(parts[0], parts[1]);

                            break;

                        case 5:
                            if (!BoothScreens.OptionalKeys.Contains(parts[0]))
                            {
                                continue;
                            }

                            if (parts[0] == StringResolver.LookupString(1204581815))
                            {
                                if (BoothScreens.CopyFirstOption)
                                {
                                    element.SetProperty(parts[0], parts[1]);
                                }
                            }
                            else if (parts[0] == StringResolver.LookupString(1204581766))
                            {
                                if (BoothScreens.CopySecondOption)
                                {
                                    element.SetProperty(parts[0], parts[1]);
                                }
                            }
                            else
                            {
                                if (BoothScreens.CopyOtherOptions)
                                {
                                    element.SetProperty(parts[0], parts[1]);
                                }
                            }

                            break;
                    }
                }
            }
        }
    }
}
