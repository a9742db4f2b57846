using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Editor
{
    public sealed partial class MainWindow : Window
    {
        public void ApplyDisplayMode(bool editorMode, bool customBounds, int left, int top, int width, int height)
        {
            BoothScreens.UseCustomBounds = customBounds;
            ViewportLeft = left;
            ViewportTop = top;
            ViewportWidth = width;
            ViewportHeight = height;
            IsFirstPlacement = true;
            ClearLists();
            KeyIndex = 0;
            BoothScreens.IsEditorMode = editorMode;
            ApplyHandleBrushes();
            if (editorMode)
            {
                Topmost = false;
                ApplyOptionStates();
                ShowEditPanels();
                ShowOverlay();
                ElementExtensions.SetBounds(ModeList, ElementExtensions.GetLeft(FirstList), ElementExtensions.GetTop(FirstList), FirstList.Width, FirstList.Height);
                ElementExtensions.SetBounds(LayerList, ElementExtensions.GetLeft(FirstList), ElementExtensions.GetTop(FirstList), FirstList.Width, FirstList.Height);
                ElementExtensions.SetBounds(FourthList, ElementExtensions.GetLeft(FirstList), ElementExtensions.GetTop(FirstList), FirstList.Width, FirstList.Height);
                ListSelector.SelectedIndex = 0;
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }
            else
            {
                BoothScreens.StartFile = BoothScreens.OriginalEventFile = BoothScreens.EventFile;
                Topmost = BoothScreens.AlwaysOnTop;
                hasPendingFailure = true;
                ShowEditPanels();
                ShowOverlay();
                RemoveTransientControls();
                if (BoothScreens.CursorMode == 4)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                }

                else
                {
                    this.Cursor = System.Windows.Input.Cursors.None;
                }

                BoothScreens.IdleTicks = 0;
                HoldCounter = 0;
                ProbeTimer.Start();
                KeyboardHook.Start();
                BoothScreens.ZoomLevel = 1;
                ApplyZoom();
            }

            ItemEntry.ResetAll();
            for (int index = 0; index < Elements.Length; index++)
            {
                if (Elements[index] != null)
                {
                    ItemEntry entry = Elements[index] as ItemEntry;
                    if (entry != null)
                    {
                        if (entry is Arrow2)
                        {
                            entry.OrderIndex = 0;
                        }
                        else
                        {
                            entry.OrderIndex = -1;
                        }
                    }
                }
            }

            RebuildOptionLists(string.Empty);
            if (!editorMode)
            {
                OnStopMonitorTick(null, null);
            }

            if (BoothScreens.FirstListIndex <= System.Linq.Enumerable.Count(System.Windows.Forms.Screen.AllScreens))
            {
                this.PositionOnScreen(BoothScreens.FirstListIndex);
            }
            else
            {
                this.PositionOnScreen(1);
            }

            if (BoothScreens.UseCustomBounds)
            {
                RemoveTransientControls();
                if (!BoothScreens.UseCustomBackground)
                {
                    if (ThemeManager.IsDarkTheme)
                    {
                        this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(26, 26, 26));
                        DragArea.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(26, 26, 26));
                    }
                    else
                    {
                        this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Silver);
                        DragArea.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Silver);
                    }
                }

                Show();
                return;
            }

            if (BoothScreens.IsEditorMode)
            {
                if (!BoothScreens.UseCustomBackground)
                {
                    this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.DarkSlateGray);
                    DragArea.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.DarkSlateGray);
                }
            }
            else if (!BoothScreens.UseCustomBackground)
            {
                this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                DragArea.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            }

            KeySequence = BoothScreens.KeySequenceText.ToCharArray();
            Show();
            if (BoothScreens.StartupAction == 1)
            {
                PackProject();
                return;
            }

            if (BoothScreens.StartupAction == 2)
            {
                ExtractArchive();
                return;
            }

            if (BoothScreens.ImportOnStartup)
            {
                ImportProject();
            }
        }

        void PositionOnScreen(int screenNumber)
        {
            System.Drawing.Rectangle area = System.Windows.Forms.Screen.AllScreens[screenNumber - 1].WorkingArea;
            WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            if (IsFirstPlacement)
            {
                BaseLeft = area.Left;
                BaseTop = area.Top;
                BaseWidth = area.Width;
                BaseHeight = area.Height;
            }

            BoothScreens.screenWidth = area.Width;
            BoothScreens.screenHeight = area.Height;
            if (BoothScreens.UseCustomBounds)
            {
                this.Left = ViewportLeft;
                this.Top = ViewportTop;
                this.Width = ViewportWidth;
                this.Height = ViewportHeight;
            }
            else
            {
                this.Left = BaseLeft;
                this.Top = BaseTop;
                this.Width = BaseWidth;
                this.Height = BaseHeight;
            }

            LayoutCanvases();
            if (IsFirstPlacement && BoothScreens.FirstListIndex > 1)
            {
                ResetSelection();
                IsFirstPlacement = false;
            }

            if (BoothScreens.IsEditorMode)
            {
                this.PositionWithinCanvas(FramePanel, BoothScreens.FramePanelPosition.X, BoothScreens.FramePanelPosition.Y);
                this.PositionWithinCanvas(ActionBar, BoothScreens.ActionBarPosition.X, BoothScreens.ActionBarPosition.Y);
                this.PositionWithinCanvas(Board, BoothScreens.BoardPosition.X, BoothScreens.BoardPosition.Y);
                this.PositionWithinCanvas(GridCanvas, BoothScreens.GridPosition.X, BoothScreens.GridPosition.Y);
                this.PositionWithinCanvas(FirstCanvas, BoothScreens.GridPosition.X, BoothScreens.GridPosition.Y);
                this.PositionWithinCanvas(BottomPanel, BoothScreens.BottomPanelPosition.X, BoothScreens.BottomPanelPosition.Y);
                this.PositionWithinCanvas(rulerControl, BoothScreens.RulerPosition.X, BoothScreens.RulerPosition.Y);
                ElementExtensions.SetVisible(SelectButton, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(ApplyButton, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(Button40, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(Button15, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(Button39, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(Button19, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(Button41, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(Button21, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(StretchButton, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(MoveButton, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(AlignButton, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(ScaleButton, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(GroupButton, BoothScreens.ShowAdvancedTools && BoothScreens.AllowGrouping);
                ElementExtensions.SetVisible(FlipButton, BoothScreens.ShowAdvancedTools && BoothScreens.AllowGrouping);
                ElementExtensions.SetVisible(LastButton, BoothScreens.ShowAdvancedTools);
                ElementExtensions.SetVisible(Button23, BoothScreens.ShowAdvancedTools);
            }
        }

        void UpdateControlVisibility()
        {
            if (!BoothScreens.IsEditorMode)
            {
                return;
            }

            if (ActiveList.SelectedIndex == -1)
            {
                ElementExtensions.DimAndDisable(ConfirmButton2);
                ElementExtensions.DimAndDisable(PopupCheck);
                ElementExtensions.Hide(PageLabel);
                ElementExtensions.Hide(PageSpinner);
                ElementExtensions.Hide(OptionPanel);
                ElementExtensions.Hide(SkipButton);
                ElementExtensions.Hide(EmailCheck);
                ElementExtensions.Hide(PhoneCheck);
                ElementExtensions.Hide(Board);
                ElementExtensions.Hide(rulerControl);
                ElementExtensions.DimAndDisable(Button48);
                ElementExtensions.DimAndDisable(Button4);
                ElementExtensions.DimAndDisable(Button49);
                ElementExtensions.DimAndDisable(Button5);
                ElementExtensions.DimAndDisable(Button33);
                ElementExtensions.DimAndDisable(Button7);
                ElementExtensions.DimAndDisable(Button24);
                ElementExtensions.DimAndDisable(Button9);
                ElementExtensions.DimAndDisable(StretchButton);
                ElementExtensions.DimAndDisable(MoveButton);
                ElementExtensions.DimAndDisable(AlignButton);
                ElementExtensions.DimAndDisable(ScaleButton);
                if (BoothScreens.IsLicensedFor(2, false, true))
                {
                    ElementExtensions.DimAndDisable(Button30);
                    ElementExtensions.DimAndDisable(Button6);
                    ElementExtensions.DimAndDisable(Button25);
                    ElementExtensions.DimAndDisable(Button8);
                    ElementExtensions.DimAndDisable(Button27);
                    ElementExtensions.DimAndDisable(Button10);
                    ElementExtensions.DimAndDisable(CloseButton);
                    ElementExtensions.DimAndDisable(ConfirmButton3);
                    ElementExtensions.DimAndDisable(SelectButton);
                    ElementExtensions.DimAndDisable(ApplyButton);
                }

                if (BoothScreens.IsLicensedFor(3, false, true))
                {
                    ElementExtensions.DimAndDisable(FillButton);
                    ElementExtensions.DimAndDisable(RotateButton);
                    ElementExtensions.DimAndDisable(Button35);
                    ElementExtensions.DimAndDisable(Button14);
                    ElementExtensions.DimAndDisable(OutlineButton);
                    ElementExtensions.DimAndDisable(MirrorButton);
                    ElementExtensions.DimAndDisable(Button40);
                    ElementExtensions.DimAndDisable(Button15);
                    ElementExtensions.DimAndDisable(Button39);
                    ElementExtensions.DimAndDisable(Button19);
                    ElementExtensions.DimAndDisable(Button41);
                    ElementExtensions.DimAndDisable(Button21);
                    ElementExtensions.DimAndDisable(GroupButton);
                    ElementExtensions.DimAndDisable(FlipButton);
                    ElementExtensions.DimAndDisable(LastButton);
                    ElementExtensions.DimAndDisable(Button23);
                }

                ElementExtensions.DimAndDisable(Button26);
                ElementExtensions.DimAndDisable(Button11);
                ElementExtensions.DimAndDisable(AddItemButton);
                ElementExtensions.DimAndDisable(RemoveItemButton);
                ResetCanvas();
                return;
            }

            ElementExtensions.ShowFully(ConfirmButton2);
            ElementExtensions.ShowFully(PopupCheck);
        }

        void ResetSelection()
        {
            if (isResetting)
            {
                return;
            }

            isResetting = true;
            ResetState();
            for (int index = 0; index < ActiveList.Items.Count; index++)
            {
                if (((System.Windows.Controls.ListBoxItem)ActiveList.Items[index]).IsEnabled)
                {
                    ActiveList.SelectedIndex = -1;
                    ActiveList.SelectedIndex = index;
                    break;
                }
            }

            UpdateControlVisibility();
            if (LicenseManager.IsRestricted() && (!BoothScreens.IsEditorMode || BoothScreens.IsEditorMode && BoothScreens.UseCustomBounds))
            {
                overlayHidden = false;
                ImageLoader.Place(guideRect, Diagram.GetWidth(), Diagram.GetHeight());
            }
            else if (LicenseManager.licenseCount > 1)
            {
                overlayHidden = false;
                BoothScreens.StatusMessage = ThemeManager.GetLocalizedString(10008);
                ImageLoader.Place(guideRect, Diagram.GetWidth(), Diagram.GetHeight());
            }
            else
            {
                ElementExtensions.Hide(guideRect);
            }

            BoothScreens.RefreshOverlay(false, false, false, 0, 0);
            isResetting = false;
        }

        void OnSelectionToggled(object sender, System.Windows.RoutedEventArgs e)
        {
            if (PopupCheck.IsChecked.Value)
            {
                if (Board.Entries.Count == 0)
                {
                    Board.Populate(Diagram);
                }

                ElementVisibility.Refresh(Board);
            }
            else
            {
                ElementExtensions.Hide(Board);
            }
        }

        void BeginDrag(System.Windows.Controls.Label label, System.Windows.Controls.Canvas canvas, System.Windows.Input.MouseButtonEventArgs e)
        {
            ElementVisibility.Show(canvas);
            System.Windows.Input.Mouse.Capture(label);
            DragState = 3;
            savedLeft = ElementExtensions.GetLeft(canvas);
            savedTop = ElementExtensions.GetTop(canvas);
            dragStartX = e.GetPosition(DragArea).X;
            dragStartY = e.GetPosition(DragArea).Y;
            e.Handled = true;
        }

        void ContinueDrag(System.Windows.Controls.Canvas canvas, System.Windows.Input.MouseEventArgs e)
        {
            if (DragState == 3)
            {
                double currentX = e.GetPosition(DragArea).X;
                double currentY = e.GetPosition(DragArea).Y;
                savedLeft += currentX - dragStartX;
                savedTop += currentY - dragStartY;
                ElementExtensions.SetPosition(canvas, savedLeft, savedTop);
                dragStartX = currentX;
                dragStartY = currentY;
                e.Handled = true;
            }
        }

        void EndDrag(System.Windows.Input.MouseButtonEventArgs e)
        {
            ReleaseDragCapture();
            e.Handled = true;
        }

        void OnLabelMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.BeginDrag(FrameLabel, FramePanel, e);
        }

        void OnCanvasMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.ContinueDrag(FramePanel, e);
        }

        void OnMouseUpSavePosition(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.EndDrag(e);
            BoothScreens.FramePanelPosition.X = savedLeft;
            BoothScreens.FramePanelPosition.Y = savedTop;
        }

        public void ShowItem(string category, AnimationKind animation, ViewState view, string background, double horizontal, double vertical, bool horizontalEnabled, bool verticalEnabled, bool option)
        {
            ElementExtensions.Hide(PreviewHostElement);
            NavigateTo(category);
            if (BoothScreens.UseFixedBackground)
            {
                Diagram.SetBackgroundType(0);
                Diagram.SetBackgroundColor(BoothScreens.FixedBackgroundColor);
            }
            else if (background == "")
            {
                if (ChoiceForm.CurrentState == AppMode.Kiosk)
                {
                    Diagram.SetBackgroundType(0);
                    Diagram.SetBackgroundColor(System.Windows.Media.Colors.Black);
                }
                else
                {
                    Diagram.SetBackgroundType(1);
                }
            }
            else
            {
                if (BoothScreens.TakeLeft(background, 1) == StringResolver.LookupString(1204582061))
                {
                    Diagram.SetBackgroundType(0);
                    Diagram.SetBackgroundImage(background.Substring(1));
                }
                else
                {
                    Diagram.SetBackgroundType(2);
                    Diagram.SetBackgroundImage(background);
                }

                Diagram.SetBackgroundColor(BoothScreens.FixedBackgroundColor);
            }

            Diagram.Kind = MediaKind.Nothing;
            Diagram.SetFirstToggle(horizontalEnabled);
            Diagram.SetSecondToggle(verticalEnabled);
            Diagram.SetThirdToggle(option);
            Diagram.SetViewState(view);
            Diagram.SetViewMode(animation);
            Diagram.SetLayoutTime(horizontal);
            Diagram.SetVideoTime(vertical);
            Diagram.IsInitialized = true;
            StrokeRecorder.IsEnabled = false;
        }

        public void DisposeItems()
        {
            StopCaptureTimer();
            ((DrawableElement)Diagram).Release();
            for (int index = 0; index < 199; index++)
            {
                if (Elements[index] != null)
                {
                    Elements[index].Release();
                    BrowserPanel browser = Elements[index] as BrowserPanel;
                    if (browser != null)
                    {
                        browser.NavigateHome();
                    }
                    else
                    {
                        DualBufferSelector selector = Elements[index] as DualBufferSelector;
                        if (selector != null)
                        {
                            selector.ReleaseBoth();
                        }
                    }
                }
            }
        }

        public void ResetCanvas()
        {
            if (!BoothScreens.isBuilding)
            {
                StopCaptureTimer();
                RefreshHandleVisibility();
                DisposeItems();
            }

            Diagram.Surface.Children.Clear();
            Diagram.SetBackgroundType(0);
            int zero = 0;
            focusableCount = zero;
            selectorCount = zero;
            ViewMode = zero;
            listCount = zero;
            arrowCount = zero;
            playbackCount = zero;
            mediaCount = zero;
            buttonCount = zero;
            bannerCount = zero;
            zoomImageCount = zero;
            playlistCount = zero;
            spriteCount = zero;
            clockCount = zero;
            MaxItems = zero;
            ItemCount = zero;
            DisplayTarget.ClearAllTargets();
        }

        string SerializeLayout(bool selectedOnly)
        {
            int elementIndex;
            string result = string.Empty;
            foreach (object child in Diagram.Surface.Children)
            {
                ((System.Windows.FrameworkElement)child).Tag = 0;
            }

            {
                int entryIndex, orderIndex;
                System.Collections.Generic.List<System.Windows.FrameworkElement> ordered = new System.Collections.Generic.List<System.Windows.FrameworkElement>();
                {
                    System.Windows.FrameworkElement lowest = null;
                    while (true)
                    {
                        bool found;
                        int lowestZ = 10000000;
                        found = false;
                        foreach (System.Windows.FrameworkElement element in Diagram.Surface.Children)
                        {
                            if (System.Convert.ToInt32(element.Tag) == 0 && System.Windows.Controls.Panel.GetZIndex((System.Windows.UIElement)element) < lowestZ)
                            {
                                lowestZ = System.Windows.Controls.Panel.GetZIndex((System.Windows.UIElement)element);
                                lowest = element;
                                found = true;
                            }
                        }

                        if (!found)
                        {
                            break;
                        }

                        ordered.Add(lowest);
                        lowest.Tag = 1;
                    }

                    if (!selectedOnly)
                    {
                        result = StringResolver.LookupString(1204582069);
                        result += ((DrawableElement)Diagram).DescribeState() + StringResolver.LookupString(1204576752);
                    }

                    for (orderIndex = 0; orderIndex < ordered.Count; orderIndex++)
                    {
                        for (elementIndex = 0; elementIndex < ItemCount; elementIndex++)
                        {
                            if (Elements[elementIndex] == ordered[orderIndex])
                            {
                                if (selectedOnly)
                                {
                                    for (entryIndex = 0; entryIndex < Board.Entries.Count; entryIndex++)
                                    {
                                        if (Board.Entries[entryIndex].CommandCode == CommandId.None && Elements[elementIndex] == Board.Entries[entryIndex])
                                        {
                                            result += Elements[elementIndex].DescribeState();
                                        }
                                    }
                                }
                                else if (!Elements[elementIndex].ExcludeOnce)
                                {
                                    result += Elements[elementIndex].DescribeState();
                                }

                                Elements[elementIndex].ExcludeOnce = false;
                            }
                        }
                    }

                    return result;
                }
            }
        }

        void OnListSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (isRefreshing)
            {
                return;
            }

            System.Windows.Controls.ListBox list = sender as System.Windows.Controls.ListBox;
            if (list.SelectedItem == null)
            {
                ResetSelection();
                return;
            }

            string name = ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)list.SelectedItem).Content.ToString());
            if (name == StringResolver.LookupString(1204578051))
            {
                list.SelectedIndex = lastSelectedIndex;
                return;
            }

            SkipHistory = true;
            NavigateTo(name);
            lastSelectedIndex = list.SelectedIndex;
            if (BoothScreens.IsEditorMode)
            {
                if (Diagram.IsEditable)
                {
                    ElementExtensions.ShowFully(AddItemButton);
                    ElementExtensions.ShowFully(RemoveItemButton);
                    return;
                }

                ElementExtensions.DimAndDisable(AddItemButton);
                ElementExtensions.DimAndDisable(RemoveItemButton);
            }
        }

        public void SaveSnapshot(string path, int format, int quality)
        {
            System.Windows.Media.Imaging.RenderTargetBitmap bitmap = new System.Windows.Media.Imaging.RenderTargetBitmap((int)Diagram.ActualWidth, (int)Diagram.ActualHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            bitmap.Render(Diagram);
            System.Windows.Media.Imaging.BitmapEncoder encoder;
            if (format == 0)
            {
                encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                ((System.Windows.Media.Imaging.JpegBitmapEncoder)encoder).QualityLevel = quality;
            }
            else
            {
                encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            }

            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(System.Windows.Media.Imaging.BitmapFrame.Create(bitmap)));
            using (System.IO.FileStream stream = System.IO.File.Create(path))
            {
                encoder.Save(stream);
            }
        }

        public void RenderToImage(System.Windows.Controls.Image target)
        {
            Diagram.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            Diagram.Arrange(new System.Windows.Rect(new System.Windows.Size(BoothScreens.screenWidth, BoothScreens.screenHeight)));
            System.Windows.Media.DrawingContext context;
            double dpi;
            System.Windows.Media.Imaging.RenderTargetBitmap bitmap;
            System.Windows.Media.DrawingVisual visual;
            System.Windows.Media.VisualBrush brush;
            System.Windows.Rect bounds = System.Windows.Media.VisualTreeHelper.GetDescendantBounds(Diagram);
            dpi = 96;
            bitmap = new System.Windows.Media.Imaging.RenderTargetBitmap((int)bounds.Width, (int)bounds.Height, dpi, dpi, System.Windows.Media.PixelFormats.Default);
            visual = new System.Windows.Media.DrawingVisual();
            context = visual.RenderOpen();
            try
            {
                brush = new System.Windows.Media.VisualBrush(Diagram);
                context.DrawRectangle(brush, null, new System.Windows.Rect(default(System.Windows.Point), bounds.Size));
            }
            finally
            {
                if (context != null)
                {
                    ((IDisposable)context).Dispose();
                }
            }

            bitmap.Render(visual);
            target.Source = bitmap;
        }

        void HideAllElements()
        {
            ElementExtensions.ShowFully(Button48);
            ElementExtensions.ShowFully(Button4);
            ElementExtensions.ShowFully(Button49);
            ElementExtensions.ShowFully(Button5);
            ElementExtensions.ShowFully(Button33);
            ElementExtensions.ShowFully(Button7);
            ElementExtensions.ShowFully(Button24);
            ElementExtensions.ShowFully(Button9);
            ElementExtensions.ShowFully(StretchButton);
            ElementExtensions.ShowFully(MoveButton);
            ElementExtensions.ShowFully(AlignButton);
            ElementExtensions.ShowFully(ScaleButton);
            if (BoothScreens.IsLicensedFor(2, false, true))
            {
                ElementExtensions.ShowFully(Button30);
                ElementExtensions.ShowFully(Button6);
                ElementExtensions.ShowFully(Button25);
                ElementExtensions.ShowFully(Button8);
                ElementExtensions.ShowFully(Button27);
                ElementExtensions.ShowFully(Button10);
                ElementExtensions.ShowFully(CloseButton);
                ElementExtensions.ShowFully(ConfirmButton3);
                ElementExtensions.ShowFully(SelectButton);
                ElementExtensions.ShowFully(ApplyButton);
            }

            if (BoothScreens.IsLicensedFor(3, false, true))
            {
                ElementExtensions.ShowFully(FillButton);
                ElementExtensions.ShowFully(RotateButton);
                ElementExtensions.ShowFully(Button35);
                ElementExtensions.ShowFully(Button14);
                ElementExtensions.ShowFully(OutlineButton);
                ElementExtensions.ShowFully(MirrorButton);
                ElementExtensions.ShowFully(Button40);
                ElementExtensions.ShowFully(Button15);
                ElementExtensions.ShowFully(Button39);
                ElementExtensions.ShowFully(Button19);
                ElementExtensions.ShowFully(Button41);
                ElementExtensions.ShowFully(Button21);
                ElementExtensions.ShowFully(GroupButton);
                ElementExtensions.ShowFully(FlipButton);
                ElementExtensions.ShowFully(LastButton);
                ElementExtensions.ShowFully(Button23);
            }

            ElementExtensions.ShowFully(Button26);
            ElementExtensions.ShowFully(Button11);
        }

        public void ReloadState(bool release)
        {
            ResetCanvas();
            ((DrawableElement)Diagram).Reset();
            StoredIndex = System.Convert.ToInt32(System.IO.File.ReadAllText(string.Concat(BoothScreens.EventFolder, ResolveFileKey(Category), StringResolver.LookupString(1204582229))));
            OpenDocument(string.Concat(BoothScreens.EventFolder, ResolveFileKey(Category), StringResolver.LookupString(1204582051), StoredIndex.ToString()));
            if (release)
            {
                SaveAndRelease();
            }
        }

        public void ExportPage(string category, string fileName, int quality, bool restore)
        {
            Initialized = true;
            string previousCategory = Category;
            if (category != Category)
            {
                Category = category;
                ReloadState(true);
            }

            this.CaptureSnapshot(fileName, quality);
            if (!BoothScreens.IsEditorMode && BoothScreens.AutoExportPages)
            {
                string exportPath = BoothScreens.GetOutputFolder() + this.BuildLogName(ThemeManager.GetLocalizedString(852), 0) + StringResolver.LookupString(1204582023);
                LogEntry(exportPath);
                int columns = DisplayTarget.Current.Columns;
                DisplayTarget.Current.Columns = 1;
                this.CaptureSnapshot(exportPath + StringResolver.LookupString(1204582034), 24);
                BoothScreens.StartWorkerThread(exportPath + StringResolver.LookupString(1204582034), 3, 1);
                DisplayTarget.Current.Columns = columns;
                BoothScreens.IsExporting = true;
                System.IO.File.WriteAllText(exportPath, SerializeLayout(false));
                BoothScreens.StartWorkerThread(exportPath, 3, 1);
                BoothScreens.IsExporting = false;
            }

            if (restore && Category != previousCategory)
            {
                Category = previousCategory;
                ReloadState(BoothScreens.IsEditorMode);
            }

            Initialized = false;
        }

        void RecordHistory()
        {
            if (!BoothScreens.IsEditorMode && !SkipHistory && Category != StringResolver.LookupString(1204564441) && Category != StringResolver.LookupString(1204576417) && Category != StringResolver.LookupString(1204576593) && Category != StringResolver.LookupString(1204576374) && Category != StringResolver.LookupString(1204578301) && Category != StringResolver.LookupString(1204578271) && Category != StringResolver.LookupString(1204576325))
            {
                BackScreens.Add(Category);
                BackFiles.Add(BoothScreens.CurrentItemName);
                BackPages.Add(GetPageIndex());
                BackRecords.Add(RecordNavigator.PreviousIndex);
                BackKinds.Add(LastKind);
            }
        }

        public bool StopAnimations()
        {
            bool stopped = false;
            for (int index = 0; index < ItemCount; index++)
            {
                BrowserPanel browser = Elements[index] as BrowserPanel;
                if (browser != null)
                {
                    stopped = true;
                    browser.ResetSession();
                }
            }

            return stopped;
        }

        public void NavigateTo(String category)
        {
            if (BoothScreens.IsEditorMode)
            {
                StopAnimations();
                LoadPage(category, true);
                return;
            }

            if (StopAnimations())
            {
                Category = category;
                refreshTimer.Start();
                return;
            }

            if (BoothScreens.isBuilding)
            {
                LoadPage(category, true);
                return;
            }

            Category = category;
            AnimationTimer.Start();
        }

        public void LoadPage(string category, bool record)
        {
            if (!BoothScreens.IsEditorMode && BoothScreens.IsLicensedFor(3, false, true))
            {
                BoothScreens.StatusBox.Text = string.Concat(LicenseManager.GetKeyTypeLabel(), StringResolver.LookupString(1204564566), category);
                Title = string.Concat(StringResolver.LookupString(1204582045), category);
            }

            StopCaptureTimer();
            if (!Initialized)
            {
                if (record)
                {
                    RecordHistory();
                }

                SkipHistory = false;
                TransitionType = ((DrawableElement)Diagram).GetTransitionType();
                TransitionSpeed = ((DrawableElement)Diagram).GetTransitionSpeed();
                TransitionDirection = ((DrawableElement)Diagram).GetTransitionDirection();
                TransitionX = Diagram.TransitionX;
                TransitionY = Diagram.TransitionY;
                TransitionEasing = Diagram.GetTransitionEasing();
                if (!BoothScreens.isBuilding)
                {
                    if (ActionBar != null)
                    {
                        ActionBar.HideEditor();
                    }

                    if (TransitionType > 0)
                    {
                        if (!BoothScreens.IsEditorMode || BoothScreens.IsEditorMode && BoothScreens.PreviewTransitions)
                        {
                            if (BoothScreens.IsEditorMode)
                            {
                                ElementExtensions.SetLeft(FramePanel, 20000);
                                ElementExtensions.SetLeft(Board, 20000);
                                ElementExtensions.SetLeft(GridCanvas, 20000);
                                ElementExtensions.SetLeft(FirstCanvas, 20000);
                                ElementExtensions.SetLeft(BottomPanel, 20000);
                            }

                            this.RenderToImage(PageImage);
                            if (Diagram.Transition == null)
                            {
                                Diagram.Transition = new PageTransition(PageImage, ContentCanvas, DragArea.Width, DragArea.Height);
                                Diagram.Transition.Begin(new System.EventHandler(OnImageLoaded));
                            }
                        }
                    }
                }
            }

            Category = category;
            if (Board != null)
            {
                Board.PageName = category;
            }

            MatchCount = System.IO.Directory.GetFiles(BoothScreens.EventFolder, string.Concat(ResolveFileKey(Category), StringResolver.LookupString(1204582125)), System.IO.SearchOption.TopDirectoryOnly).Length;
            if (MatchCount == 0)
            {
                if (!BoothScreens.IsEditorMode && !BoothScreens.isBuilding)
                {
                    Dialogs2.ShowMessage(string.Concat(ThemeManager.GetLocalizedString(740), StringResolver.LookupString(1204579411), category), false, false, false);
                }

                StoredIndex = 0;
                ResetCanvas();
                ((DrawableElement)Diagram).Reset();
                SaveStepCounter();
                SaveModeFile(string.Concat(BoothScreens.EventFolder, ResolveFileKey(Category), StringResolver.LookupString(1204582218)));
            }
            else
            {
                StoredIndex = System.Convert.ToInt32(System.IO.File.ReadAllText(string.Concat(BoothScreens.EventFolder, ResolveFileKey(Category), StringResolver.LookupString(1204582229))));
                MatchCount--;
            }

            OpenNumberedFile(StoredIndex);
            if (BoothScreens.suppressEvents)
            {
                return;
            }

            for (int index = 0; index < ItemCount; index++)
            {
                Elements[index].Prepare();
            }

            if (!BoothScreens.SkipTransitions)
            {
                if (BoothScreens.isBuilding || TransitionType == 0 || BoothScreens.IsEditorMode && !BoothScreens.PreviewTransitions)
                {
                    RefreshItems();
                    ShowFallbackPage();
                    return;
                }

                if (!BoothScreens.isBuilding && TransitionType > 0)
                {
                    Diagram.Transition.Begin(TransitionType, TransitionDirection, TransitionSpeed, TransitionX, TransitionY, TransitionEasing, 0, 2);
                }
            }
        }

        String ResolveFileKey(String key)
        {
            key = key.ToLower();
            if (key == StringResolver.LookupString(1204582136) || key == StringResolver.LookupString(1204582087))
            {
                return key + RecordNavigator.CurrentId;
            }

            return key;
        }

        void ShowErrorPage()
        {
            int columns = DisplayTarget.Current.Columns;
            DisplayTarget.Current.Columns = 1;
            this.ExportPage(StringResolver.LookupString(1204576325), BoothScreens.ErrorImagePath, 96, true);
            DisplayTarget.Current.Columns = columns;
        }

        void ShowFallbackPage()
        {
            if (BoothScreens.isBuilding)
            {
                return;
            }

            if (BoothScreens.IsEditorMode)
            {
                if (Category == StringResolver.LookupString(1204576325))
                {
                    SaveAndRelease();
                    ShowErrorPage();
                    PositionHandles();
                    return;
                }

                if (Category == StringResolver.LookupString(1204578239))
                {
                    if (!System.IO.File.Exists(BoothScreens.ErrorImagePath))
                    {
                        ShowErrorPage();
                        return;
                    }
                }
                else
                {
                    for (int index = 0; index < ItemCount; index++)
                    {
                        BannerItem banner = Elements[index] as BannerItem;
                        if (banner != null && banner.SourceType == 12)
                        {
                            if (System.IO.File.Exists(BoothScreens.ErrorImagePath))
                            {
                                break;
                            }

                            ShowErrorPage();
                            return;
                        }
                    }
                }
            }
        }

        void SaveAndRelease()
        {
            for (int index = 0; index < ItemCount; index++)
            {
                Elements[index].Prepare();
            }

            RefreshItems();
        }

        void OnImageLoaded(object sender, System.EventArgs e)
        {
            Diagram.Transition.Finish();
            ElementExtensions.Hide(PageImage);
            PageImage.Source = null;
            RefreshItems();
            ShowFallbackPage();
        }

        public void UpdateAnimatedItems()
        {
            for (int index = 0; index < ItemCount; index++)
            {
                if (Elements[index].IsAnimated)
                {
                    MediaPreviewControl preview = Elements[index] as MediaPreviewControl;
                    if (preview != null)
                    {
                        preview.LoadSource(preview.GetSourcePath());
                    }
                    else
                    {
                        Elements[index].Activate();
                    }

                    ElementExtensions.Show(Elements[index]);
                }
            }
        }

        public static int GetColumnCount()
        {
            if (BoothScreens.IsLicensedFor(3, false, true))
            {
                return 4;
            }

            return 1;
        }

        void BeginPlayback()
        {
            if (BoothScreens.ControlPanelMode == 1 && CaptureSettings.ClearOnStart)
            {
                if (BoothScreens.IsFirstModeOnly() || BoothScreens.IsFifthModeOnly() || CurrentKind == MediaKind.Video || (CurrentKind == MediaKind.Question && IsAnswerShown || CurrentKind == MediaKind.Karaoke))
                {
                    DisplayTarget.Extra.IsPrimary = true;
                    ControlPanelForm.ApplyInactiveState();
                }
            }
        }

        void EndPlayback()
        {
            if (BoothScreens.ControlPanelMode == 1 && CaptureSettings.ClearOnExit)
            {
                if (BoothScreens.IsPhotoSession || CurrentKind == MediaKind.Photo)
                {
                    ControlPanelForm.ApplyActiveState();
                    DisplayTarget.Extra.IsPrimary = false;
                }
            }
        }
    }
}
