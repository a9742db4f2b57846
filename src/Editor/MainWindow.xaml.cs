using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Editor
{
    public sealed partial class MainWindow : Window
    {
        public VirtualKeyboard AddToolElement(double x, double y, double a, bool boolean)
        {
            VirtualKeyboard type = (VirtualKeyboard)this.CreateElement(LayoutMode.Keyboard, false);
            type.CommandCode = CommandId.ShowKeyboard;
            type.SetPlacement(x, y, type.GetContentWidth(), type.GetContentHeight(), a, 0.0);
            if (boolean)
            {
                type.SetForeColor(BoothScreens.KeyboardForeColor);
                type.SetBackgroundColor(BoothScreens.KeyboardBackColor);
                if (ChoiceForm.CurrentState == AppMode.Tablet)
                {
                    type.SetShowBorder(false);
                    type.Highlighted = true;
                    type.SetBorderColor(BoothScreens.KeyboardForeColor);
                }
            }
            return type;
        }

        public KeypadControl AddPanelElement(double x, double y, double a, bool boolean)
        {
            KeypadControl type = (KeypadControl)this.CreateElement(LayoutMode.Keypad, false);
            type.SetPlacement(x, y, 208.0, 276.0, a, 0.0);
            return type;
        }

        public InkAnnotationLayer AddLabelElement(double x, double y, double a, double b, bool boolean)
        {
            InkAnnotationLayer numeric = (InkAnnotationLayer)this.CreateElement(LayoutMode.Ink, false);
            if (numeric != null)
            {
                numeric.SetPlacement(x, y, a, b, 1.0, 0.0);
                numeric.SetFillEnabled(true);
                numeric.SetBackgroundColor(Colors.White);
                this.AnimateSelection((DrawableElement)numeric, boolean);
            }
            return numeric;
        }

        public LeftBoundedPanel AddLineElement(double x, double y, double a, double b)
        {
            LeftBoundedPanel type = (LeftBoundedPanel)this.CreateElement(LayoutMode.BoundedPanel, false);
            type.ResetLayout();
            type.SetPlacement(x, y, a, b, 1.0, 0.0);
            return type;
        }

        public ArrowElement AddArrowElement(double x, double y, double a, double b)
        {
            ArrowElement type = (ArrowElement)this.CreateElement(LayoutMode.ArrowShape, false);
            type.ResetLayout();
            type.SetPlacement(x, y, a, b, 1.0, 0.0);
            return type;
        }

        public int AddListItem(ListBox x, string y, bool a, bool b, int boolean)
        {
            int num = 0;
            ListBoxItem listBoxItem = new ListBoxItem()
            {
                Content = ThemeManager.ReverseLookupName(y)
            };
            switch (boolean)
            {
                case 0:
                    {
                        x.Items.Insert(0, listBoxItem);
                        break;
                    }
                case 1:
                    {
                        x.Items.Add(listBoxItem);
                        num = x.Items.Count - 1;
                        break;
                    }
                case 2:
                    {
                        num = x.SelectedIndex + 1;
                        x.Items.Insert(num, listBoxItem);
                        break;
                    }
            }
            listBoxItem.IsEnabled = a;
            if (b)
            {
                listBoxItem.Tag = StringResolver.LookupString(1204582210);
            }
            else
            {
                listBoxItem.Tag = StringResolver.LookupString(1204580847);
            }
            if (!a)
            {
                listBoxItem.Height = 0.0;
            }
            else
            {
                listBoxItem.Height = 20.0;
            }
            return num;
        }

        public void ResetWorkspace(bool boolean)
        {
            Category = StringResolver.LookupString(1204576761);
            this.RefreshHandleVisibility();
            ((DrawableElement)Diagram).Reset();
            if (boolean)
            {
                this.SaveModeFile(string.Concat(BoothScreens.EventFolder, this.ResolveFileKey(Category), StringResolver.LookupString(1204582218)));
            }
            MatchCount = 0;
            StoredIndex = 0;
            this.SaveStepCounter();
        }

        private void FlashSurface()
        {
            HeaderBanner.SetFillEnabled(true);
            HeaderBanner.SetBackgroundColor(Colors.White);
            HeaderBanner.Opacity = 0.6;
            HeaderBanner.SetPlacement(0.0, 0.0, ((DrawableElement)Diagram).GetWidth(), ((DrawableElement)Diagram).GetHeight(), 1.0, 0.0);
            ElementExtensions.SetZIndex(HeaderBanner, 10000);
            ElementExtensions.Show(HeaderBanner);
        }

        public void LayoutCanvases()
        {
            if (BoothScreens.IsPreviewMode)
            {
                ElementExtensions.SetSize(this.DragArea, ViewportWidth, ViewportHeight);
            }
            else
            {
                ElementExtensions.SetSize(this.DragArea, BaseWidth / BoothScreens.DisplayScale, BaseHeight / BoothScreens.DisplayScale);
            }
            ElementExtensions.SetSize(this.CanvasScroller, this.DragArea.Width, this.DragArea.Height);
            ElementExtensions.ResetPosition(this.ContentCanvas);
            OverlayCanvas.Width = this.DragArea.Width;
            OverlayCanvas.Height = this.DragArea.Height;
            ElementExtensions.SetSize(this.PageImage, this.DragArea.Width, this.DragArea.Height);
            ElementExtensions.Hide(this.PageImage);
            this.ApplyZoom();
        }

        public void InitializeSurface()
        {
            Diagram = new VideoViewport(this.BackgroundVideo);
            Diagram.Overlay.AddPlaybackEnded(new EventHandler(this.ApplyModeRestrictions));
            Diagram.Playback.AddStateChangedHandler(new EventHandler(this.OnSurfaceStateChanged));
            this.ContentCanvas.Children.Add(Diagram);
            this.ContentCanvas.Children.Add(guideRect);
            this.ContentCanvas.Children.Add(HeaderBanner);
            Diagram.contentCanvas = this.ContentCanvas;
            Diagram.MouseDown += new MouseButtonEventHandler(this.OnSurfaceMouseDown);
            Diagram.MouseMove += new MouseEventHandler(this.OnSurfaceMouseMove);
            Diagram.MouseUp += new MouseButtonEventHandler(this.OnSurfaceMouseUp);
            this.ZoomSlider.SetRange(0.1, 10.0, 0.1, 2);
            this.ZoomSlider.SetNumber(1.0);
            this.OpacitySlider.SetRange(0.2, 1.0, 0.05, 2);
            this.OpacitySlider.SetNumber(BoothScreens.PanelOpacity);
        }

        private void OnSurfaceStateChanged(object sender, EventArgs e)
        {
            if (!BoothScreens.IsEditorMode && Diagram.GetViewState() == ViewState.Finished)
            {
                this.ResumeKeyedDrag();
                this.OnAdvanceTick(null, null);
            }
        }

        private void ResumeKeyedDrag()
        {
            if (Category == StringResolver.LookupString(1204567403) && awaitingNextShot)
            {
                flashTimer.Stop();
                this.OnNextShotTick(null, null);
            }
        }

        private void ApplyModeRestrictions(object x, EventArgs y)
        {
            if (!BoothScreens.IsEditorMode)
            {
                if (Category == StringResolver.LookupString(1204576476))
                {
                    if (!BoothScreens.HoldIntroScreen || Mode == 3)
                    {
                        this.ProcessStageTwo();
                        return;
                    }
                }
                if (Category == StringResolver.LookupString(1204576355) && !BoothScreens.HoldPromptScreen)
                {
                    this.ProcessStageTwo();
                    return;
                }
                if (Category == StringResolver.LookupString(1204576273) && !BoothScreens.HoldEndScreen)
                {
                    this.ProcessStageTwo();
                    return;
                }
                this.ProcessStageTwo();
            }
        }

        private void RefreshHandleVisibility()
        {
            if (!BoothScreens.IsEditorMode)
            {
                return;
            }
            ElementExtensions.Hide(PreviewHostElement);
            if (ActionBar != null)
            {
                ActionBar.HideEditor();
            }
            this.HideOverlay();
            if (Board != null)
            {
                Board.Select(Diagram);
            }
            if (Diagram.IsLocked)
            {
                ElementExtensions.ShowFully(this.DeleteButton);
                ElementExtensions.ShowFully(this.UngroupButton);
            }
            else
            {
                ElementExtensions.DimAndDisable(this.DeleteButton);
                ElementExtensions.DimAndDisable(this.UngroupButton);
            }
            ElementExtensions.DimAndDisable(this.DuplicateButton);
            ElementExtensions.DimAndDisable(this.ConfirmButton);
            ElementExtensions.DimAndDisable(this.CancelButton);
        }

        public void ReleaseDragCapture()
        {
            DragState = 0;
            Mouse.Capture(null);
            isDragging = false;
        }

        private void ClearMarker()
        {
            if (markerActive)
            {
                ((DrawableElement)activeMarker).Release();
                markerActive = false;
            }
        }

        private void OnSurfaceMouseDown(object x, MouseButtonEventArgs y)
        {
            if (BoothScreens.IsPreviewMode)
            {
                return;
            }
            if (StrokeRecorder.IsDrawing)
            {
                return;
            }
            this.ReleaseDragCapture();
            pendingCancel = false;
            suppressPopup = Category != StringResolver.LookupString(1204576761) && y.RightButton == MouseButtonState.Pressed;
            this.HideOverlay();
            if (BoothScreens.IsEditorMode)
            {
                this.RefreshHandleVisibility();
                if (y.RightButton == MouseButtonState.Pressed)
                {
                    if (this.FirstList.SelectedIndex != -1 && Board.Entries.Count > 0)
                    {
                        holdTimer.Start();
                    }
                }
                else
                {
                    Mouse.Capture(Diagram);
                    isDragging = true;
                    dragStartX = y.GetPosition(Diagram).X;
                    dragStartY = y.GetPosition(Diagram).Y;
                    selLeft = 10000.0;
                    selTop = 10000.0;
                    selWidth = 0.0;
                    selHeight = 0.0;
                }
                this.ClearMarker();
            }
        }

        private void OnSurfaceMouseMove(object x, MouseEventArgs y)
        {
            if (BoothScreens.IsPreviewMode)
            {
                return;
            }
            if (StrokeRecorder.IsDrawing)
            {
                return;
            }
            if (isDragging)
            {
                double x1 = y.GetPosition(Diagram).X;
                double y1 = y.GetPosition(Diagram).Y;
                if (x1 < dragStartX)
                {
                    selLeft = x1;
                }
                else
                {
                    selLeft = dragStartX;
                }
                if (y1 < dragStartY)
                {
                    selTop = y1;
                }
                else
                {
                    selTop = dragStartY;
                }
                selWidth = Math.Abs(dragStartX - x1);
                selHeight = Math.Abs(dragStartY - y1);
                ElementExtensions.SetBounds(PreviewHostElement, selLeft, selTop, selWidth, selHeight);
                ElementExtensions.Show(PreviewHostElement);
            }
        }

        private void SelectItemsInRubberBand()
        {
            if (!BoothScreens.IsEditorMode)
            {
                return;
            }
            if (isDragging)
            {
                this.ReleaseDragCapture();
                Board.ClearSelection();
                SelectedItem = null;
                ElementExtensions.Hide(PreviewHostElement);
                Rect rect = new Rect(selLeft, selTop, selWidth, selHeight);
                for (int i = 0; i < ItemCount; i++)
                {
                    if (!Elements[i].IsVisible || !rect.IntersectsWith(new Rect(Elements[i].Left, Elements[i].Top, Elements[i].Width, Elements[i].Height)))
                    {
                        continue;
                    }
                    if (SelectedItem == null)
                    {
                        SelectedItem = Elements[i];
                        SelectedBox = SelectedItem;
                    }
                    Board.Select(Elements[i], true);
                }
                if (SelectedItem == null)
                {
                    this.RefreshHandleVisibility();
                    return;
                }
                ElementExtensions.ShowFully(this.DuplicateButton);
                ElementExtensions.ShowFully(this.UngroupButton);
                ElementExtensions.ShowFully(this.DeleteButton);
                ElementExtensions.ShowFully(this.CancelButton);
                ElementExtensions.ShowFully(this.ConfirmButton);
                this.OnHandleMouseUp(null, null);
                return;
            }
            this.RefreshHandleVisibility();
        }

        private void OnSurfaceMouseUp(object x, MouseButtonEventArgs y)
        {
            if (BoothScreens.IsPreviewMode)
            {
                return;
            }
            if (StrokeRecorder.IsDrawing)
            {
                StrokeRecorder.EndStroke();
                y.Handled = true;
                return;
            }
            if (pendingCancel)
            {
                this.ReleaseDragCapture();
                pendingCancel = false;
                return;
            }
            this.SelectItemsInRubberBand();
            Point point = y.GetPosition(this);
            this.HandleCornerClick((int)point.X, (int)point.Y);
            suppressPopup = true;
        }

        public void HandleCornerClick(int x, int y)
        {
            if (BoothScreens.CornerExitEnabled)
            {
                if (x < 50 && y < 50)
                {
                    if (cornerStage == 0)
                    {
                        cornerStage = 1;
                    }
                    else
                    {
                        if (cornerStage == 2)
                        {
                            cornerStage = 3;
                        }
                        else
                        {
                            cornerStage = 0;
                        }
                    }
                }
                else if (x > this.DragArea.Width - 50 && y < 50)
                {
                    if (cornerStage == 1)
                    {
                        cornerStage = 2;
                    }
                    else
                    {
                        if (cornerStage == 3)
                        {
                            this.CloseWindow(true);
                            return;
                        }
                        else
                        {
                            cornerStage = 0;
                        }
                    }
                }
                else
                {
                    cornerStage = 0;
                }
                if (cornerStage > 0)
                {
                    return;
                }
            }
            this.TryShowPopup();
        }

        private void TryShowPopup()
        {
            if (BoothScreens.IsPreviewMode)
            {
                return;
            }
            if (!BoothScreens.IsEditorMode && BoothScreens.SessionState > 3 && !suppressPopup)
            {
                HoveredItem = Diagram.Kind;
                TargetName = Diagram.Target;
                this.HandleCommand(true);
            }
        }

        private void OnZoomChanged(IItemView x, double y, bool boolean)
        {
            BoothScreens.ZoomLevel = y;
            this.ApplyZoom();
            this.PositionHandles();
        }

        private void OnOpacityChanged(IItemView x, double y, bool boolean)
        {
            BoothScreens.PanelOpacity = y;
            ElementVisibility.ShowIfVisible(this.FramePanel, false);
            ElementVisibility.ShowIfVisible(this.GridCanvas, false);
            ElementVisibility.ShowIfVisible(this.FirstCanvas, false);
            ElementVisibility.ShowIfVisible(this.BottomPanel, false);
            ElementVisibility.ShowIfVisible(Board, false);
            ElementVisibility.ShowIfVisible(rulerControl, false);
            ElementVisibility.ShowIfVisible(ActionBar, false);
        }

        private void UpdateNavigationButtons()
        {
            if (!BoothScreens.IsEditorMode)
            {
                return;
            }
            if (StoredIndex == 0)
            {
                ElementExtensions.DimAndDisable(this.PrevButton);
            }
            else
            {
                ElementExtensions.ShowFully(this.PrevButton);
            }
            if (StoredIndex == MatchCount)
            {
                ElementExtensions.DimAndDisable(this.NextButton);
                return;
            }
            ElementExtensions.ShowFully(this.NextButton);
        }

        private void SaveModeFile(string boolean)
        {
            File.WriteAllText(boolean + StringResolver.LookupString(1204576661), this.SerializeLayout(false));
            this.UpdateNavigationButtons();
        }

        private void SaveStepCounter()
        {
            File.WriteAllText(string.Concat(BoothScreens.EventFolder, this.ResolveFileKey(Category), StringResolver.LookupString(1204582229)), StoredIndex.ToString());
        }

        public void SaveCurrentState()
        {
            string boolean = BoothScreens.EventFolder + this.ResolveFileKey(Category) + StringResolver.LookupString(1204582051) + StoredIndex.ToString();
            this.SaveModeFile(boolean);
            this.SaveStepCounter();
            IsDragged = false;
            BoothScreens.screensChanged = true;
            this.ShowFallbackPage();
        }

        public void ResetHistory()
        {
            MatchCount = 0;
            StoredIndex = 0;
            this.SaveCurrentState();
        }

        public void AdvanceHistory()
        {
            MatchCount = StoredIndex = StoredIndex + 1;
            this.SaveCurrentState();
        }

        private void OnRefreshRequested(object x, EventArgs y)
        {
            this.AdvanceHistory();
        }

        private void PositionWithinCanvas(FrameworkElement element, double left, double top)
        {
            if (left < 0.0)
            {
                left = 0.0;
            }
            if (top < 0.0)
            {
                top = 0.0;
            }
            if (left >= this.DragArea.Width)
            {
                left = this.DragArea.Width - 50.0;
            }
            if (top >= this.DragArea.Height)
            {
                top = this.DragArea.Height - 50.0;
            }
            ElementExtensions.SetPosition(element, left, top);
        }

        private void ShowEditPanels()
        {
            if (this.FramePanel.Parent == null)
            {
                this.DragArea.Children.Add(this.FramePanel);
            }
            this.PositionWithinCanvas(this.FramePanel, BoothScreens.FramePanelPosition.X, BoothScreens.FramePanelPosition.Y);
            if (rulerControl != null)
            {
                this.PositionWithinCanvas(rulerControl, BoothScreens.RulerPosition.X, BoothScreens.RulerPosition.Y);
                ElementExtensions.Hide(rulerControl);
            }
            ElementVisibility.ShowIfVisible(this.FramePanel, true);
            this.ResizeFrame(BoothScreens.screenWidth - this.FramePanel.Width, BoothScreens.screenHeight - this.FramePanel.Height);
            if (ActionBar == null)
            {
                ActionBar = new NoteEditor(this.DragArea);
                ActionBar.AddChangeHandler(new EventHandler(this.OnRefreshRequested));
            }
            if (ActionBar.Parent == null)
            {
                this.DragArea.Children.Add(ActionBar);
            }
            ActionBar.HideEditor();
            this.PositionWithinCanvas(ActionBar, BoothScreens.ActionBarPosition.X, BoothScreens.ActionBarPosition.Y);
            if (Board == null)
            {
                Board = new SelectionPanelControl(this.DragArea, Diagram.foregroundCanvas);
                Board.AddActionHandler(new SelectionPanelControl.ActionHandler(this.OnActionSelected));
                Board.AddClosedHandler(new EventHandler(this.OnPopupClosed));
            }
            if (Board.Parent == null)
            {
                this.DragArea.Children.Add(Board);
            }
            this.PopupCheck.IsChecked = new bool?(false);
            ElementExtensions.Hide(Board);
            this.PositionWithinCanvas(Board, BoothScreens.BoardPosition.X, BoothScreens.BoardPosition.Y);
            if (this.GridCanvas.Parent == null)
            {
                this.DragArea.Children.Add(this.GridCanvas);
            }
            if (this.FirstCanvas.Parent == null)
            {
                this.DragArea.Children.Add(this.FirstCanvas);
            }
            if (this.BottomPanel.Parent == null)
            {
                this.DragArea.Children.Add(this.BottomPanel);
            }
            this.ClearCheck.IsChecked = new bool?(false);
            ElementExtensions.Hide(this.GridCanvas);
            ElementExtensions.Hide(this.FirstCanvas);
            this.LockCheck.IsChecked = new bool?(false);
            ElementExtensions.Hide(this.BottomPanel);
            this.PositionWithinCanvas(this.GridCanvas, BoothScreens.GridPosition.X, BoothScreens.GridPosition.Y);
            this.PositionWithinCanvas(this.FirstCanvas, BoothScreens.GridPosition.X, BoothScreens.GridPosition.Y);
            this.PositionWithinCanvas(this.BottomPanel, BoothScreens.BottomPanelPosition.X, BoothScreens.BottomPanelPosition.Y);
            if (rulerControl == null)
            {
                rulerControl = new RulerControl(this.DragArea);
                BoothScreens.Ruler = rulerControl;
            }
            if (rulerControl.Parent == null)
            {
                this.DragArea.Children.Add(rulerControl);
            }
            this.OnOpacityChanged(null, BoothScreens.PanelOpacity, false);
        }

        private void OnPopupClosed(object x, EventArgs y)
        {
            this.PopupCheck.IsChecked = new bool?(false);
            ElementExtensions.Hide(Board);
        }

        public void OnActionSelected(int x)
        {
            if (x == 2)
            {
                this.SaveAndRelease();
                return;
            }
            this.AdvanceHistory();
            this.PositionHandles();
            if (x == 1)
            {
                this.OpenNumberedFile(StoredIndex);
                this.SaveAndRelease();
                Board.ApplyChanges();
                Board.RefreshItems();
                this.PositionHandles();
            }
            this.ShowFallbackPage();
        }

        private void RebuildAllLists()
        {
            this.FirstList.Items.Clear();
            for (int i = 0; i < BoothScreens.FirstListEntries.Count; i++)
            {
                if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576761))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576761), BoothScreens.StartScreenEnabled || Mode == 3, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576709))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576709), BoothScreens.PreviewEnabled && Mode != 3, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576723))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576723), BoothScreens.IsPhotoModeActive() && Mode != 3, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576550))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576550), Mode == 1, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576567))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576567), Mode == 0 && BoothScreens.ShouldSkipCapture(), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576526))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576526), Mode == 0 && (BoothScreens.VideosEnabled && BoothScreens.VideoClipCycle == 2 && !CaptureSettings.ClearOnStart || BoothScreens.PhotosEnabled && BoothScreens.PhotoClipCycle == 2), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576615))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576615), Mode == 0 && (BoothScreens.VideosEnabled && BoothScreens.VideoPhotoCycle == 2 || BoothScreens.PhotosEnabled && BoothScreens.PhotoPhotoCycle == 2), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576636))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576636), Mode == 0 && BoothScreens.GifsEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576593))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576593), Mode == 0 && BoothScreens.VideosEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576417))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576417), Mode == 0 && BoothScreens.PhotosEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576433))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576433), Mode == 0 && BoothScreens.AudioEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576397))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576397), Mode == 0 && BoothScreens.VideosEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576480))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576480), Mode == 0 && BoothScreens.GifsEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204567403))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204567403), Mode == 0 && BoothScreens.PhotosEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576501))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576501), Mode == 0 && BoothScreens.PhotosEnabled && BoothScreens.VideoPlaybackMode == 2, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576457))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576457), Mode == 0 && BoothScreens.MessagesEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576384))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576384), Mode == 0 && BoothScreens.AudioEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576476))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576476), (Mode == 0 || Mode == 3) && BoothScreens.VideosEnabled && BoothScreens.VideoSharingEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576355))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576355), Mode == 0 && BoothScreens.GifsEnabled && BoothScreens.GifSharingEnabled && !BoothScreens.SkipGifSharing, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576301))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576301), (Mode == 0 || Mode == 3) && BoothScreens.PhotosEnabled && BoothScreens.PhotoSharingEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576318))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576318), Mode == 0 && BoothScreens.MessagesEnabled && BoothScreens.MessageSharingEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576273))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576273), Mode == 0 && BoothScreens.AudioEnabled && BoothScreens.AudioSharingEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578219))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578219), Mode == 0 && (BoothScreens.VideoMailLimitEnabled || BoothScreens.VideoPhoneLimitEnabled), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578239))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578239), Mode == 0 && (BoothScreens.PhotoMailLimitEnabled || BoothScreens.PhotoPhoneLimitEnabled || BoothScreens.PhotoCountLimitEnabled), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578195))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578195), Mode == 0 && (BoothScreens.MessageMailLimitEnabled || BoothScreens.MessageStepLimitEnabled), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576344))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204576344), Mode == 0 && BoothScreens.PhotosEnabled && (BoothScreens.VideoRecordMode == 1 || BoothScreens.PhotoCountLimitEnabled) && BoothScreens.ReviewEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578281))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578281), Mode == 0 && (BoothScreens.VideoMailMode > 0 || BoothScreens.VideoMailLimitEnabled || BoothScreens.PhotoMailMode > 0 || BoothScreens.PhotoMailLimitEnabled || BoothScreens.MessageMailMode > 0 || BoothScreens.MessageMailLimitEnabled), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578301))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578301), Mode == 0 && (BoothScreens.VideoMailMode > 0 || BoothScreens.VideoMailLimitEnabled || BoothScreens.PhotoMailMode > 0 || BoothScreens.PhotoMailLimitEnabled || BoothScreens.MessageMailMode > 0 || BoothScreens.MessageMailLimitEnabled), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578252))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578252), Mode == 0 && (BoothScreens.VideoUploadMode > 0 || BoothScreens.VideoPhoneLimitEnabled || BoothScreens.PhotoUploadMode > 0 || BoothScreens.PhotoPhoneLimitEnabled || BoothScreens.MessageUploadMode > 0 || BoothScreens.MessageStepLimitEnabled), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578271))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578271), Mode == 0 && (BoothScreens.VideoUploadMode > 0 || BoothScreens.VideoPhoneLimitEnabled || BoothScreens.PhotoUploadMode > 0 || BoothScreens.PhotoPhoneLimitEnabled || BoothScreens.MessageUploadMode > 0 || BoothScreens.MessageStepLimitEnabled), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576325))
                {
                    ListBox listBox = this.FirstList;
                    string itemText = StringResolver.LookupString(1204576325);
                    bool enabled;
                    if (Mode == 0 || Mode == 3)
                    {
                        if (BoothScreens.PhotosEnabled)
                        {
                            if (BoothScreens.VideoRecordMode != 1 && !BoothScreens.PhotoCountLimitEnabled && !BoothScreens.VideoEffectsEnabled && !BoothScreens.VideoOverlayEnabled)
                            {
                                enabled = BoothScreens.ExtraVideoScreen;
                            }
                            else
                            {
                                enabled = true;
                            }
                        }
                        else
                        {
                            enabled = false;
                        }
                    }
                    else
                    {
                        enabled = false;
                    }
                    this.AddListItem(listBox, itemText, enabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204576374))
                {
                    ListBox listBox = this.FirstList;
                    string itemText = StringResolver.LookupString(1204576374);
                    bool enabled;
                    if (Mode == 0 || Mode == 3)
                    {
                        if (BoothScreens.PhotosEnabled)
                        {
                            if (BoothScreens.VideoRecordMode != 1 && !BoothScreens.PhotoCountLimitEnabled && !BoothScreens.VideoEffectsEnabled && !BoothScreens.VideoOverlayEnabled)
                            {
                                enabled = BoothScreens.ExtraVideoScreen;
                            }
                            else
                            {
                                enabled = true;
                            }
                        }
                        else
                        {
                            enabled = false;
                        }
                    }
                    else
                    {
                        enabled = false;
                    }
                    this.AddListItem(listBox, itemText, enabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578099))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578099), Mode == 0 && BoothScreens.QuizEnabled, false, 1);
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578051), true, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578074))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578074), (Mode == 0 || Mode == 3) && BoothScreens.IsAnyCaptureFlagSet(), false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578149))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578149), Mode == 0, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204564441))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204564441), Mode != 2 && BoothScreens.KioskEnabled, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] == StringResolver.LookupString(1204578161))
                {
                    this.AddListItem(this.FirstList, StringResolver.LookupString(1204578161), Mode == 0, false, 1);
                }
                else if (BoothScreens.FirstListEntries[i] != StringResolver.LookupString(1204578051))
                {
                    this.AddListItem(this.FirstList, BoothScreens.FirstListEntries[i], true, true, 1);
                }
            }
            this.ModeList.Items.Clear();
            for (int i = 0; i < BoothScreens.ModeListEntries.Count; i++)
            {
                if (BoothScreens.ModeListEntries[i] == StringResolver.LookupString(1204578112))
                {
                    this.AddListItem(this.ModeList, StringResolver.LookupString(1204578112), true, false, 1);
                    this.AddListItem(this.ModeList, StringResolver.LookupString(1204578051), true, false, 1);
                }
                else if (BoothScreens.ModeListEntries[i] == StringResolver.LookupString(1204578126))
                {
                    this.AddListItem(this.ModeList, StringResolver.LookupString(1204578126), BoothScreens.ModeItemOneEnabled, false, 1);
                }
                else if (BoothScreens.ModeListEntries[i] == StringResolver.LookupString(1204577958))
                {
                    this.AddListItem(this.ModeList, StringResolver.LookupString(1204577958), BoothScreens.ModeItemTwoEnabled, false, 1);
                }
                else if (BoothScreens.ModeListEntries[i] == StringResolver.LookupString(1204577982))
                {
                    this.AddListItem(this.ModeList, StringResolver.LookupString(1204577982), BoothScreens.ModeItemThreeEnabled, false, 1);
                }
                else if (BoothScreens.ModeListEntries[i] != StringResolver.LookupString(1204578051))
                {
                    this.AddListItem(this.ModeList, BoothScreens.ModeListEntries[i], true, true, 1);
                }
            }
            this.LayerList.Items.Clear();
            for (int i = 0; i < BoothScreens.LayerListEntries.Count; i++)
            {
                if (BoothScreens.LayerListEntries[i] == StringResolver.LookupString(1204577942))
                {
                    this.AddListItem(this.LayerList, StringResolver.LookupString(1204577942), true, false, 1);
                    this.AddListItem(this.LayerList, StringResolver.LookupString(1204578051), true, false, 1);
                }
                else if (BoothScreens.LayerListEntries[i] == StringResolver.LookupString(1204578020))
                {
                    this.AddListItem(this.LayerList, StringResolver.LookupString(1204578020), BoothScreens.LayerItemOneEnabled, false, 1);
                }
                else if (BoothScreens.LayerListEntries[i] == StringResolver.LookupString(1204578046))
                {
                    this.AddListItem(this.LayerList, StringResolver.LookupString(1204578046), BoothScreens.LayerItemTwoEnabled, false, 1);
                }
                else if (BoothScreens.LayerListEntries[i] == StringResolver.LookupString(1204578008))
                {
                    this.AddListItem(this.LayerList, StringResolver.LookupString(1204578008), BoothScreens.LayerItemThreeEnabled, false, 1);
                }
                else if (BoothScreens.LayerListEntries[i] != StringResolver.LookupString(1204578051))
                {
                    this.AddListItem(this.LayerList, BoothScreens.LayerListEntries[i], true, true, 1);
                }
            }
            this.FourthList.Items.Clear();
            for (int i = 0; i < BoothScreens.FourthListEntries.Count; i++)
            {
                if (BoothScreens.FourthListEntries[i] == StringResolver.LookupString(1204577842))
                {
                    this.AddListItem(this.FourthList, StringResolver.LookupString(1204577842), true, false, 1);
                    this.AddListItem(this.FourthList, StringResolver.LookupString(1204578051), true, false, 1);
                }
                else if (BoothScreens.FourthListEntries[i] == StringResolver.LookupString(1204577792))
                {
                    this.AddListItem(this.FourthList, StringResolver.LookupString(1204577792), BoothScreens.FourthItemOneEnabled, false, 1);
                }
                else if (BoothScreens.FourthListEntries[i] == StringResolver.LookupString(1204577818))
                {
                    this.AddListItem(this.FourthList, StringResolver.LookupString(1204577818), BoothScreens.FourthItemTwoEnabled, false, 1);
                }
                else if (BoothScreens.FourthListEntries[i] == StringResolver.LookupString(1204577908))
                {
                    this.AddListItem(this.FourthList, StringResolver.LookupString(1204577908), BoothScreens.FourthItemThreeEnabled, false, 1);
                }
                else if (BoothScreens.FourthListEntries[i] != StringResolver.LookupString(1204578051))
                {
                    this.AddListItem(this.FourthList, BoothScreens.FourthListEntries[i], true, true, 1);
                }
            }
            this.ResizeLists();
        }

        private void RebuildOptionLists(string boolean)
        {
            BoothScreens.IsRebuilding = true;
            refreshTimer.Interval = TimeSpan.FromSeconds((double)BoothScreens.RefreshSeconds);
            isRefreshing = true;
            this.RebuildAllLists();
            isRefreshing = false;
            if (boolean == string.Empty)
            {
                BoothScreens.FirstListSelected = this.ListSelector.SelectedIndex == 0;
                this.SwitchList(BoothScreens.FirstListIndex, this.FirstList);
            }
            else
            {
                this.NavigateTo(boolean);
            }
            BoothScreens.IsRebuilding = false;
        }

        private void RemoveTransientControls()
        {
            if (this.FramePanel.Parent != null)
            {
                this.DragArea.Children.Remove(this.FramePanel);
            }
            if (this.GridCanvas.Parent != null)
            {
                this.DragArea.Children.Remove(this.GridCanvas);
                this.DragArea.Children.Remove(this.FirstCanvas);
            }
            if (this.BottomPanel.Parent != null)
            {
                this.DragArea.Children.Remove(this.BottomPanel);
            }
            if (ActionBar != null && ActionBar.Parent != null)
            {
                this.DragArea.Children.Remove(ActionBar);
            }
            if (Board != null && Board.Parent != null)
            {
                this.DragArea.Children.Remove(Board);
            }
        }
    }
}
