using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Editor {
    public sealed partial class MainWindow {
        private void ResolveSelection() {
            if (MainWindow.Mode != 0) {
                MainWindow.LastKind = MediaKind.Nothing;
                return;
            }
            if (BoothScreens.IsSingleModeActive()) {
                if (BoothScreens.IsFirstModeOnly()) {
                    MainWindow.HoveredItem = MediaKind.Video;
                } else if (BoothScreens.IsSecondModeOnly()) {
                    MainWindow.HoveredItem = MediaKind.Photo;
                    MainWindow.PhotoPending = true;
                } else if (BoothScreens.IsThirdModeOnly()) {
                    MainWindow.HoveredItem = MediaKind.Message;
                } else if (BoothScreens.IsFifthModeOnly()) {
                    MainWindow.HoveredItem = MediaKind.Karaoke;
                } else {
                    MainWindow.HoveredItem = MediaKind.Question;
                }
            } else if (MainWindow.AllowAll) {
                MainWindow.HoveredItem = MainWindow.Items[MainWindow.ItemIndex];
            } else {
                MainWindow.LastKind = MediaKind.Nothing;
                return;
            }
            MainWindow.CurrentKind = MainWindow.HoveredItem;
            MainWindow.CachedKind = MainWindow.HoveredItem;
            MainWindow.LastKind = MainWindow.HoveredItem;
            DisplayTarget.SelectDisplayForMedia(MainWindow.CurrentKind);
            if (MainWindow.HoveredItem == MediaKind.Photo) {
                this.ApplyScale();
                this.EndPlayback();
                return;
            }
            this.BeginPlayback();
        }

        private string BuildStatusText() {
            MainWindow.CurrentPage = 0;
            if (!MainWindow.IsLocked2 && BoothScreens.SkipAfterItem != 0) {
                MainWindow.CanSkip = true;
                if (!BoothScreens.EmailSuppressed && ReportMailer.IncludeDefaultRecipient) {
                    return StringResolver.LookupString(1204578281);
                }
                return StringResolver.LookupString(1204578301);
            }
            if (!MainWindow.IsLocked2 && BoothScreens.RetakeAfterItem != 0) {
                MainWindow.CanRetake = true;
                return StringResolver.LookupString(1204578252);
            }
            if (this.CheckLimits()) {
                return MainWindow.DefaultMessage;
            }
            return this.ResolveStatus();
        }

        private bool MoveToNextItem() {
            if (BoothScreens.IsSingleModeActive() || !MainWindow.AllowAll) {
                return false;
            }
            MainWindow.ItemIndex++;
            return MainWindow.ItemIndex != MainWindow.Items.Count;
        }

        private string CleanUpMessage() {
            if (MainWindow.CurrentKind == MediaKind.Video) {
                if (BoothScreens.VideoClipCycle == 1) {
                    this.CycleNextClip();
                }
                if (BoothScreens.VideoPhotoCycle == 1) {
                    this.CycleNextPhoto();
                }
                if (BoothScreens.VideoClipCycle == 2 && this.IsItemAvailable(StringResolver.LookupString(1204576526)) && !CaptureSettings.ClearOnStart) {
                    return StringResolver.LookupString(1204576526);
                }
                if (BoothScreens.VideoPhotoCycle == 2 && this.IsItemAvailable(StringResolver.LookupString(1204576615))) {
                    return StringResolver.LookupString(1204576615);
                }
                if (this.HasVideoItem()) {
                    return StringResolver.LookupString(1204576593);
                }
                if (this.HasPhotoItem()) {
                    return StringResolver.LookupString(1204576417);
                }
                return StringResolver.LookupString(1204576397);
            }
            if (MainWindow.CurrentKind == MediaKind.Karaoke) {
                if (BoothScreens.VideoClipCycle == 1) {
                    this.CycleNextClip();
                }
                if (BoothScreens.VideoPhotoCycle == 1) {
                    this.CycleNextPhoto();
                }
                MainWindow.ExtraText = string.Empty;
                return StringResolver.LookupString(1204576636);
            }
            if (MainWindow.CurrentKind == MediaKind.Question) {
                File.Delete(BoothScreens.QuestionFile);
                MainWindow.PendingFile = string.Empty;
                MainWindow.CurrentFile = string.Empty;
                return StringResolver.LookupString(1204576433);
            }
            if (MainWindow.CurrentKind == MediaKind.Photo) {
                if (BoothScreens.PhotoClipCycle == 1) {
                    this.CycleNextClip();
                }
                if (BoothScreens.PhotoPhotoCycle == 1) {
                    this.CycleNextPhoto();
                }
                if (BoothScreens.PhotoClipCycle == 2 && this.IsItemAvailable(StringResolver.LookupString(1204576526))) {
                    return StringResolver.LookupString(1204576526);
                }
                if (BoothScreens.PhotoPhotoCycle == 2 && this.IsItemAvailable(StringResolver.LookupString(1204576615))) {
                    return StringResolver.LookupString(1204576615);
                }
                if (this.HasVideoItem()) {
                    return StringResolver.LookupString(1204576593);
                }
                if (this.HasPhotoItem()) {
                    return StringResolver.LookupString(1204576417);
                }
                return StringResolver.LookupString(1204567403);
            }
            if (!BoothScreens.KeepFirstText) {
                BoothScreens.FirstName = string.Empty;
            }
            if (!BoothScreens.KeepSecondText) {
                BoothScreens.LastName = string.Empty;
            }
            File.Delete(BoothScreens.MessageFile);
            return StringResolver.LookupString(1204576457);
        }

        public void PrepareTrack() {
            MainWindow.PendingRefresh = false;
            if (BoothScreens.OutputMode == 1 || BoothScreens.SaveCopy || BoothScreens.SendCopy || BoothScreens.ShareCopy || BoothScreens.KeepCopy) {
                if (BoothScreens.SaveCopy || BoothScreens.ShareCopy || BoothScreens.SendCopy) {
                    MainWindow.AlternatePath = BoothScreens.GetOutputFolder() + this.BuildLogName(ThemeManager.GetLocalizedString(852), 0) + BoothScreens.GetPhotoExtension();
                    this.LogEntry(MainWindow.AlternatePath);
                } else {
                    MainWindow.AlternatePath = BoothScreens.ErrorImagePath;
                }
                int dpi = 96;
                if (BoothScreens.DpiLevel == 1) {
                    dpi = 150;
                } else if (BoothScreens.DpiLevel == 2) {
                    dpi = 200;
                }
                this.ExportPage(StringResolver.LookupString(1204576325), MainWindow.AlternatePath, dpi, true);
                for (int i = 0; i < MainWindow.Entries.Count; i++) {
                    MainWindow.Entries[i].IsPending = true;
                }
                MainWindow.RunState = 1;
                this.SaveRenderedImage();
                BoothScreens.StartWorkerThread(MainWindow.AlternatePath, 3, 1);
            }
        }

        private string CompleteStep() {
            StrokeRecorder.ClearStrokes();
            FaceDetector.Reset(false);
            BoothScreens.StartWorkerThread(MainWindow.LastFile, 1, GetPageIndex() + 1);
            BoothScreens.StartWorkerThread(MainWindow.LastFile, 2, GetPageIndex() + 1);
            if (GetPageIndex() < BoothScreens.PhotoCount - 1) {
                SetPageIndex(GetPageIndex() + 1);
                MainWindow.LastFile = string.Empty;
                if (MainWindow.Mode == 3) {
                    return StringResolver.LookupString(1204576761);
                }
                if (BoothScreens.PhotoClipCycle == 2 && this.IsItemAvailable(StringResolver.LookupString(1204576526))) {
                    return StringResolver.LookupString(1204576526);
                }
                if (BoothScreens.PhotoPhotoCycle == 2 && this.IsItemAvailable(StringResolver.LookupString(1204576615))) {
                    return StringResolver.LookupString(1204576615);
                }
                if (this.HasVideoItem()) {
                    return StringResolver.LookupString(1204576593);
                }
                if (this.HasPhotoItem()) {
                    if (GetPageIndex() > 0) {
                        return StringResolver.LookupString(1204567403);
                    }
                    return StringResolver.LookupString(1204576417);
                }
                return StringResolver.LookupString(1204567403);
            }
            MainWindow.PhotoPending = false;
            if ((ImageAnimator.ReservedFlag || ImageAnimator.AddReverseFrames) && BoothScreens.PhotoCount > 1) {
                string animationFile = BoothScreens.GetOutputFolder() + this.BuildLogName(ThemeManager.GetLocalizedString(850), 0);
                if (ImageAnimator.ReuseSourceFrames) {
                    animationFile += StringResolver.LookupString(1204581516);
                    if (BoothScreens.BuildInline) {
                        ImageAnimator.StartBuild(animationFile);
                    } else {
                        ImageAnimator.StartBuildThread(animationFile);
                    }
                } else {
                    animationFile += StringResolver.LookupString(1204581529);
                    ImageAnimator.StartBuildThread(animationFile);
                }
                BoothScreens.AnimationCount++;
                BoothScreens.WaitUntilFileReadable(animationFile);
                BoothScreens.PumpMessages(0);
                BoothScreens.StartWorkerThread(animationFile, 8, 1);
            }
            this.PrepareTrack();
            BoothScreens.FirstQueue.Clear();
            BoothScreens.SecondQueue.Clear();
            BoothScreens.ThirdQueue.Clear();
            if (BoothScreens.SkipAfterSession != 0) {
                MainWindow.CanSkip = true;
                if (!BoothScreens.EmailSuppressed && ReportMailer.IncludeDefaultRecipient) {
                    return StringResolver.LookupString(1204578281);
                }
                return StringResolver.LookupString(1204578301);
            }
            if (BoothScreens.RetakeAfterSession != 0) {
                MainWindow.CanRetake = true;
                return StringResolver.LookupString(1204578252);
            }
            if (BoothScreens.OutputMode == 1) {
                return StringResolver.LookupString(1204576374);
            }
            if (this.CheckLimits()) {
                return MainWindow.DefaultMessage;
            }
            return this.ResolveStatus();
        }

        private string DiscardCurrent() {
            string field = RecordNavigator.CurrentFields[8];
            bool finished = RecordNavigator.ShuffleIndex == RecordNavigator.VisitCount
                || (StringResolver.LookupString(1204580616).Contains(field) && RecordNavigator.VisitCount == RecordNavigator.Records.Count)
                || StringResolver.LookupString(1204580716).Contains(field);
            if (finished) {
                return this.ResolveStatus();
            }
            File.Delete(BoothScreens.QuestionFile);
            MainWindow.PendingFile = string.Empty;
            MainWindow.CurrentFile = string.Empty;
            RecordNavigator.Advance(RecordNavigator.CurrentFields[8]);
            return StringResolver.LookupString(1204576433);
        }

        private void SwapOptionPanels() {
            if (BoothScreens.UseGridLayout) {
                ElementExtensions.Hide(this.GridCanvas);
                ElementVisibility.Refresh(this.FirstCanvas);
            } else {
                ElementExtensions.Hide(this.FirstCanvas);
                ElementVisibility.Refresh(this.GridCanvas);
            }
        }

        private void OnLeftOptionChecked(object sender, RoutedEventArgs e) {
            this.LeftOptionCheck.IsChecked = this.RightOptionCheck.IsChecked;
            BoothScreens.UseGridLayout = this.LeftOptionCheck.IsChecked.Value;
            this.SwapOptionPanels();
        }

        private void OnRightOptionChecked(object sender, RoutedEventArgs e) {
            this.RightOptionCheck.IsChecked = this.LeftOptionCheck.IsChecked;
            BoothScreens.UseGridLayout = this.LeftOptionCheck.IsChecked.Value;
            this.SwapOptionPanels();
        }

        private void ResizeLists() {
            UpdateTooltips(this.FirstList);
            UpdateTooltips(this.ModeList);
            UpdateTooltips(this.LayerList);
            UpdateTooltips(this.FourthList);
        }

        private void ResizeFrame(double deltaX, double deltaY) {
            double size = this.FrameLabel.Width + deltaX;
            if (size > 120.0 && size < 300.0) {
                ElementExtensions.SetLeft(this.ColumnPanel, ElementExtensions.GetLeft(this.ColumnPanel) + deltaX);
                BoothScreens.FrameWidth = this.FramePanel.Width = size;
                this.FrameLabel.Width += deltaX;
                this.FirstList.Width += deltaX;
                this.ModeList.Width = this.LayerList.Width = this.FourthList.Width = this.FirstList.Width;
                this.ResizeLists();
            }
            size = this.FramePanel.Height + deltaY;
            if (size > 339.0 && size < BoothScreens.screenHeight - 100.0) {
                BoothScreens.FrameHeight = this.FramePanel.Height = size;
                this.FirstList.Height += deltaY;
                ElementExtensions.SetTop(this.DragHandle, ElementExtensions.GetTop(this.DragHandle) + deltaY);
                ElementExtensions.SetTop(this.ActionButton, ElementExtensions.GetTop(this.ActionButton) + deltaY);
                this.ModeList.Height = this.LayerList.Height = this.FourthList.Height = this.FirstList.Height;
            }
        }

        private void OnSelectorChanged(object sender, SelectionChangedEventArgs e) {
            BoothScreens.FirstListSelected = this.ListSelector.SelectedIndex == 0;
            switch (this.ListSelector.SelectedIndex) {
                case 0:
                    this.SwitchList(BoothScreens.FirstListIndex, this.FirstList);
                    break;
                case 1:
                    this.SwitchList(BoothScreens.ModeListIndex, this.ModeList);
                    break;
                case 2:
                    this.SwitchList(BoothScreens.LayerListIndex, this.LayerList);
                    break;
                case 3:
                    this.SwitchList(BoothScreens.FourthListIndex, this.FourthList);
                    break;
            }
        }

        private void OnListSizeChanged(object sender, SizeChangedEventArgs e) {
            if (BoothScreens.LayoutReady) {
                this.ResizeLists();
            }
        }

        private void OnLeftPanelEnter(object sender, MouseEventArgs e) {
            ElementVisibility.Refresh(this.FirstCanvas);
            e.Handled = true;
        }

        private void OnLeftPanelLeave(object sender, MouseEventArgs e) {
            ElementVisibility.ShowIfVisible(this.FirstCanvas, false);
        }

        private void OnFrameEnter(object sender, MouseEventArgs e) {
            ElementVisibility.Refresh(this.FramePanel);
            e.Handled = true;
        }

        private void OnFrameLeave(object sender, MouseEventArgs e) {
            ElementVisibility.ShowIfVisible(this.FramePanel, false);
        }

        private void OnRightPanelEnter(object sender, MouseEventArgs e) {
            ElementVisibility.Refresh(this.GridCanvas);
            e.Handled = true;
        }

        private void OnRightPanelLeave(object sender, MouseEventArgs e) {
            ElementVisibility.ShowIfVisible(this.GridCanvas, false);
        }

        private void OnBottomPanelEnter(object sender, MouseEventArgs e) {
            ElementVisibility.Refresh(this.BottomPanel);
            e.Handled = true;
        }

        private void OnBottomPanelLeave(object sender, MouseEventArgs e) {
            ElementVisibility.ShowIfVisible(this.BottomPanel, false);
        }

        private void OnDragHandleDown(object sender, MouseButtonEventArgs e) {
            this.DragStartX = e.GetPosition(this.DragArea).X;
            this.DragStartY = e.GetPosition(this.DragArea).Y;
            Mouse.Capture(this.DragHandle);
        }

        private void OnDragMove(object sender, MouseEventArgs e) {
            if (Mouse.Captured == this.DragHandle) {
                this.ResizeFrame(e.GetPosition(this.DragArea).X - this.DragStartX, e.GetPosition(this.DragArea).Y - this.DragStartY);
                this.DragStartX = e.GetPosition(this.DragArea).X;
                this.DragStartY = e.GetPosition(this.DragArea).Y;
            }
        }

        private void OnDragRelease(object sender, MouseButtonEventArgs e) {
            Mouse.Capture(null);
        }
    }
}
