using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Editor {
    public sealed partial class MainWindow : Window, System.Windows.Markup.IComponentConnector {
        public void HandleCommand(bool x) {
            if (BoothScreens.InputBlocked) return; // To prevent double click.
            if (ExitTimer.IsEnabled) return; // To prevent double click.
            if (IsLookupPending) return;
            IsLookupPending = true;

            if (Mode == 3 && Category == StringResolver.LookupString(1204576761)) {
                if (HoveredItem == MediaKind.Next || HoveredItem == MediaKind.OK) {
                    // Buttons that should NOT stop timers
                } else {
                    ReleaseDragCapture();
                }
            } else {
                ReleaseDragCapture();
            }

            StrokeRecorder.IsDrawing = false;
            int i, j;
            if (x && TryAdvance()) {
                IsLookupPending = false;
                return;
            }
            bool redo = false;
            if (x) PlaySound(0, BoothScreens.ButtonSound);

            if (HoveredItem == MediaKind.ReorderPhotos) {
                BoothScreens.ReorderMethod = (BoothScreens.ReorderMethod + 1) % BoothScreens.ReorderMethodCount; // Continuously cycle through reorder methods
                PrepareTrack();
                LoadPage(Category, false);
                IsLookupPending = false;
                return;
            }

            if (HoveredItem == MediaKind.Reprint_Photos) {
                SetTimersEnabled(false);
                ProbeTimer.Stop();
                PollTimer.Stop();
                if (BoothScreens.IsLicensedFor(3, true, true)) {
                    InfoDialog ar = new InfoDialog(1);
                    ar.ShowDialog();
                }
                SetTimersEnabled(true);
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.Minimize) {
                if (BoothScreens.IsLicensedFor(3, true, true)) {
                    SetTimersEnabled(false);
                    reopenPending = true;
                    WindowState = WindowState.Minimized;
                }
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.Stop) {
                if (BoothScreens.IsLicensedFor(3, true, true)) {
                    Close();
                }
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.Exit) {
                if (BoothScreens.IsLicensedFor(3, true, true)) {
                    BoothScreens.IsShuttingDown = true;
                    Close();
                }
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.Home) {
                GoBack();
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.More) {
                PagedView.NextPage(Diagram.LoopsForever, PagedView is LeftBoundedPanel || PagedView is ArrowElement);
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.Previous) {
                PagedView.PreviousPage(Diagram.LoopsForever, PagedView is LeftBoundedPanel || PagedView is ArrowElement);
                IsLookupPending = false;
                return;
            }

            if (HoveredItem == MediaKind.Language) {
                if (BoothScreens.IsLicensedFor(3, true, true)) {
                    BoothScreens.SetLanguage(SelectedLanguage);
                    if (SelectedLanguage == 0 || BoothScreens.LanguageIndex == 3) {
                        BoothScreens.LanguageIndex = SelectedLanguage;
                    }
                    NavigateTo(Category);
                }
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.SwitchRelays) {
                if (BoothScreens.IsLicensedFor(3, true, true)) {
                    if (BoothScreens.UseRelayDriver) {
                        RelayDriver.Switch(TargetName);
                    } else if (BoothScreens.UseRelayBoard) {
                        RelayBoard.Switch(TargetName);
                    }
                }
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.ResetRelays) {
                if (BoothScreens.IsLicensedFor(3, true, true) && !BoothScreens.UseRelayDriver && BoothScreens.UseRelayBoard) {
                    RelayBoard.ResetAll();
                }
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.RunProgram || HoveredItem == MediaKind.RunProgramMax || HoveredItem == MediaKind.RunProgramHidden) {
                RunProcess(TargetName, HoveredItem == MediaKind.RunProgramMax, HoveredItem == MediaKind.RunProgramHidden);
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.PlayEvent) {
                if (BoothScreens.IsLicensedFor(3, true, true)) {
                    RecordHistory();
                    History.Add(BoothScreens.EventFile);
                    LastKind = MediaKind.Nothing;
                    OpenFile(TargetName, string.Empty);
                }
                IsLookupPending = false;
                return;
            }

            if (Diagram.IsUnattended) {
                if (Diagram.LoopsForever) {
                    if (HoveredItem != MediaKind.Nothing) {
                        IsLookupPending = false;
                        return;
                    }
                } else {
                    if (Category == StringResolver.LookupString(1204576501) || Category == StringResolver.LookupString(1204576526) || Category == StringResolver.LookupString(1204576636) || Category == StringResolver.LookupString(1204576615)) {
                        if (HoveredItem != MediaKind.Nothing && !AcceptButtons) {
                            IsLookupPending = false;
                            return;
                        }
                    }
                }
            }

            if (Category == StringResolver.LookupString(1204576567)) {
                if (HoveredItem == MediaKind.Nothing && LastKind == MediaKind.Nothing) {
                    IsLookupPending = false;
                    return;
                }
            } else {
                if (HoveredItem == MediaKind.Nothing) {
                    IsLookupPending = false;
                    return;
                }
            }

            if (HoveredItem == MediaKind.Print_Less_Copies || HoveredItem == MediaKind.Print_More_Copies) {
                bool allowed = false;
                int step = 1;
                if (HoveredItem == MediaKind.Print_Less_Copies) {
                    allowed = CopyCount > 1;
                    step = -1;
                } else {
                    allowed = CopyCount < BoothScreens.MaxCopies;
                }
                if (allowed) {
                    CopyCount += step;
                    for (i = 0; i < ItemCount; i++) {
                        if (Elements[i] is ButtonItem) { // Show Print count
                            Elements[i].SetText(Elements[i].GetText()); // Redisplay
                        }
                    }
                }
                IsLookupPending = false;
                return;
            }

            if (HoveredItem == MediaKind.NextDesktop || HoveredItem == MediaKind.PreviousDesktop) {
                BoothScreens.SwitchDesktopWithKeys(HoveredItem == MediaKind.NextDesktop);
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.Keypress || HoveredItem == MediaKind.SnapCamOn || HoveredItem == MediaKind.SnapCamOff
                    || HoveredItem == MediaKind.SnapCamOnOff || HoveredItem == MediaKind.SnapCamNext || HoveredItem == MediaKind.SnapCamPrev) {
                BoothScreens.SendKeyAction(HoveredItem, TargetName);
                IsLookupPending = false;
                return;
            }

            if (HoveredItem >= MediaKind.Print_Copies_1 && HoveredItem <= MediaKind.Print_Copies_10) {
                CopyCount = BoothScreens.MediaCounts[(ushort)HoveredItem - (ushort)MediaKind.Print_Copies_1];
            }
            bool skipped = false;
            if (HoveredItem == MediaKind.Next && LastAction != MediaKind.Nothing) {
                skipped = true;
                HoveredItem = LastAction; // skip
            }

            if (HoveredItem == MediaKind.Next && RightAction != MediaKind.Nothing) {
                HoveredItem = RightAction; // skip
            }

            if (HoveredItem == MediaKind.Next_Item) {
                PagedView.NextItem();
                IsLookupPending = false;
                return;
            }

            if (HoveredItem == MediaKind.Previous_Item) {
                PagedView.PreviousItem();
                IsLookupPending = false;
                return;
            }

            ShareFile();
            RefreshHotspots();
            SaveRenderedImage();
            SetAllItemsState(99);
            if (PendingRefresh) {
                PrepareTrack();
            }
            if (IsRedoPending) {
                IsRedoPending = false;
            } else if (IsPhotoMode()) {
                if (StepIndex > BoothScreens.StepLimit) {
                    ReleaseDragCapture();
                    StrokeRecorder.IsDrawing = false;
                    if (CaptureSettings.ClearOnStart) {
                        RestoreActivation();
                        State = Phase.WaitingForFile;
                        WaitTarget = (WaitCount + 1) * CaptureSettings.RetryDelay / 100;
                        WaitElapsed = 0;
                    } else {
                        PollTimer.Stop();
                        for (j = 0; j < ItemCount; j++) {
                            Arrow2 lm = Elements[j] as Arrow2;
                            if (lm != null) {
                                ElementExtensions.Hide(lm);
                            }
                        }
                        DisplayTarget.Current.CancelPending();
                        StrokeRecorder.ClearStrokes();
                        if (Category == StringResolver.LookupString(1204576397) || Category == StringResolver.LookupString(1204576480)) {
                            if (BoothScreens.HasPendingChanges()) {
                                SkipPreviewCheck = true;
                                if (ReplayToggled) {
                                    ReplayToggled = false;
                                } else {
                                    ReplayToggled = true;
                                    NextPath = Category;
                                    IsLookupPending = false;
                                    NavigateTo(StringResolver.LookupString(1204578074));
                                    State = Phase.Reviewing;
                                    new System.Threading.Thread(new System.Threading.ThreadStart(RefreshDisplay)).Start();
                                    IdleTimer.Start();
                                    return;
                                }
                            }
                        }
                    }
                    BoothScreens.MonitorOne.Reset();
                    BoothScreens.MonitorTwo.Reset();
                    BoothScreens.MonitorThree.Reset();
                }
            }
            if (HoveredItem == MediaKind.ShowScreen) {
                if (BoothScreens.IsLicensedFor(3, true, true)) {
                    LastKind = MediaKind.Nothing;
                    string[] query = TargetName.Split('/');
                    if (query.Count() > 1) {
                        for (int k = 1; k < query.Count(); k++) {
                            string key = query[k].Trim().ToLower();
                            if (key == StringResolver.LookupString(1204580847) || key == StringResolver.LookupString(1204580855)) {
                                ResetState();
                                SearchText = StringResolver.LookupString(1204576761);
                            } else if (key == StringResolver.LookupString(1204580803)) {
                                Entries.Clear();
                                PrepareTrack();
                            } else if (CurrentKind == MediaKind.Photo) {
                                if (key == StringResolver.LookupString(1204580813)) {
                                    if (GetPageIndex() > 0) {
                                        BoothScreens.ShotCount--;
                                        LastShot--;
                                        RedoShotCount--;
                                        RedoLastShot--;
                                        SetPageIndex(GetPageIndex() - 1);
                                        CurrentPage = 0;
                                        MailCountB = 0;
                                        PhoneCountB = 0;
                                    }
                                } else if (key == StringResolver.LookupString(1204580825)) {
                                    BoothScreens.ShotCount = 0;
                                    LastShot = -1;
                                    RedoShotCount = 0;
                                    RedoLastShot = -1;
                                    SetPageIndex(0);
                                    CurrentPage = 0;
                                    MailCountB = 0;
                                    PhoneCountB = 0;
                                } else if (key == StringResolver.LookupString(1204580644)) {
                                    System.IO.File.Copy(BoothScreens.AppFolder + StringResolver.LookupString(1204580657), LastFile, true);
                                    SaveBackup();
                                }
                            }
                        }
                    }
                    NavigateTo(ThemeManager.GetDisplayName(query[0].Trim()));
                }
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.Back && BackScreens.Count > 0) {
                IsGoingBack = true;
                string previousFile = BackFiles[BackFiles.Count - 1];
                string previousScreen = BackScreens[BackScreens.Count - 1];
                SetPageIndex(BackPages[BackPages.Count - 1]);
                RecordNavigator.CurrentIndex = BackRecords[BackRecords.Count - 1];
                LastKind = BackKinds[BackKinds.Count - 1];
                if (Category == StringResolver.LookupString(1204576433)) {
                    if (RecordNavigator.VisitCount > 1) RecordNavigator.VisitCount--;
                    RecordNavigator.GoBack();
                }
                BackFiles.RemoveAt(BackFiles.Count - 1);
                BackScreens.RemoveAt(BackScreens.Count - 1);
                BackPages.RemoveAt(BackPages.Count - 1);
                BackRecords.RemoveAt(BackRecords.Count - 1);
                BackKinds.RemoveAt(BackKinds.Count - 1);
                if (previousScreen == StringResolver.LookupString(1204576567)) {
                    NavigateTo(ResolveSource());
                }
                if (previousFile == BoothScreens.EventFile) {
                    NavigateTo(previousScreen);
                } else {
                    OpenFile(previousFile, previousScreen);
                }
                IsLookupPending = false;
                return;
            }
            if (HoveredItem == MediaKind.Cancel) {
                if (BoothScreens.KioskEnabled) {
                    ScreenBeforeCancel = Category;
                    NavigateTo(StringResolver.LookupString(1204564441));
                } else {
                    HandleSwipeLeft();
                }
                IsLookupPending = false;
                return;
            }
            if (Category == StringResolver.LookupString(1204576709) && (HoveredItem == MediaKind.Disagree || HoveredItem == MediaKind.Nothing)) {
                HandleSwipeLeft();
                IsLookupPending = false;
                return;
            }

            if (LastKind != MediaKind.Nothing && HoveredItem == MediaKind.Nothing) {
                HoveredItem = LastKind;
            }
            LastKind = MediaKind.Nothing;
            if (HoveredItem >= MediaKind.Menu_Item_1 && HoveredItem <= (MediaKind.Menu_Item_1 + 9)) {
                i = (int)(HoveredItem - MediaKind.Menu_Item_1);
                RecordHistory();
                OpenExternal(BoothScreens.ShortcutPaths[i], BoothScreens.ShortcutArguments[i]);
                IsLookupPending = false;
                return;
            }

            if (LastAction >= MediaKind.Multi_Choice_1 && LastAction < (MediaKind.Multi_Choice_1 + 10) && HoveredItem != MediaKind.Skip) {
                if (Diagram.NeedsNext && !skipped) {
                    IsLookupPending = false;
                    return;
                }
                j = (int)(LastAction - MediaKind.Multi_Choice_1);
                RecordNavigator.SaveResult(j, RecordNavigator.ContentLines[j].Contains(StringResolver.LookupString(1204580669))); // set value
                AppendLog(DateTime.Now.ToString(StringResolver.LookupString(1204581212)) + BoothScreens.FieldSeparator + DateTime.Now.ToString(StringResolver.LookupString(1204581028)) + BoothScreens.FieldSeparator + BoothScreens.FirstName + BoothScreens.FieldSeparator + BoothScreens.LastName + BoothScreens.FieldSeparator + BoothScreens.MailAddress + BoothScreens.FieldSeparator + RecordNavigator.CurrentId + BoothScreens.FieldSeparator + RecordNavigator.CurrentFields[1] + BoothScreens.FieldSeparator + (j + 1) + BoothScreens.FieldSeparator + RecordNavigator.ContentLines[j].Replace(StringResolver.LookupString(1204580669), string.Empty));
                string choice = RecordNavigator.ExtraLines[j];
                if (RecordNavigator.ShuffleIndex == RecordNavigator.VisitCount || (StringResolver.LookupString(1204580616).Contains(choice) && RecordNavigator.VisitCount == RecordNavigator.Records.Count || StringResolver.LookupString(1204580716).Contains(choice))) {
                    if (MoveToNextItem()) {
                        NavigateTo(ResolveSource());
                    } else {
                        if (HasAlternateItem()) {
                            NavigateTo(StringResolver.LookupString(1204578099));
                        } else {
                            GoBack();
                        }
                    }
                    IsLookupPending = false;
                    return;
                } else {
                    RecordNavigator.Advance(choice);
                    NavigateTo(StringResolver.LookupString(1204576433));
                    IsLookupPending = false;
                    return;
                }
            }

            if (HoveredItem == MediaKind.Redo) {
                SkipPreviewCheck = false;
                ReplayToggled = false;
                DisplayTarget.Current.IsQueued = false;
                DisplayTarget.Current.IsLoaded = false;
                BoothScreens.StatusMessage = string.Empty;
                redo = true;
            }

            if (Category == StringResolver.LookupString(1204564441)) {
                if (HoveredItem == MediaKind.Yes) {
                    HandleSwipeLeft();
                } else {
                    NavigateTo(ScreenBeforeCancel);
                }
                IsLookupPending = false;
                return;
            }

            if (Category == StringResolver.LookupString(1204576709)) {
                if (HoveredItem == MediaKind.Disagree) {
                    HandleSwipeLeft();
                    IsLookupPending = false;
                    return;
                }
            } else if (Category == StringResolver.LookupString(1204576723) || Category == StringResolver.LookupString(1204576384) || Category == StringResolver.LookupString(1204576457) || Category == StringResolver.LookupString(1204578281) || Category == StringResolver.LookupString(1204578252)) {
                if (HoveredItem == MediaKind.Next || HoveredItem == MediaKind.OK || HoveredItem == MediaKind.SendMail || HoveredItem == MediaKind.SendToPhone) { // Force required fields when used.
                    FocusableItem phoneInstance = null;
                    string phoneValue = string.Empty;
                    for (i = 0; i < ItemCount; i++) {
                        FocusableItem lm = Elements[i] as FocusableItem;
                        if (lm != null && lm.IsVisible) {
                            lm.CommitText();
                            string text = lm.GetText().Trim();
                            if (text == string.Empty) {
                                if (Elements[i].CommandCode == CommandId.NameInput) {
                                    if (BoothScreens.RequireUserId) {
                                        StartRefreshTimer(lm);
                                        return;
                                    }
                                } else if (Elements[i].CommandCode == CommandId.PhoneInput) {
                                    if (BoothScreens.RequirePassword) {
                                        StartRefreshTimer(lm);
                                        return;
                                    }
                                } else if (Elements[i].CommandCode != CommandId.EmailInput) {
                                    StartRefreshTimer(lm);
                                    return;
                                }
                            }
                            if (Elements[i].CommandCode == CommandId.EmailInput) {
                                if (BoothScreens.ValidateEmail || Category == StringResolver.LookupString(1204578281)) {
                                    if (!BoothScreens.IsValidEmail(text)) {
                                        StartRefreshTimer(lm);
                                        return;
                                    }
                                }
                                BoothScreens.MailAddress = text;
                            } else if (Elements[i].CommandCode == CommandId.NameInput) {
                                BoothScreens.FirstName = text;
                            } else if (Elements[i].CommandCode == CommandId.PhoneInput) {
                                BoothScreens.LastName = text;
                            }
                            if (Elements[i].CommandCode == CommandId.PhoneNumber) {
                                phoneInstance = lm;
                                phoneValue = text;
                            }
                        }
                    }
                    if (Category == StringResolver.LookupString(1204578252)) {
                        if (caption.SelectedIndex() == -1 || RecordList.Records.Count == 0) {
                            StartRefreshTimer(caption);
                            return;
                        }
                        UInt64 number;
                        if (!UInt64.TryParse(phoneValue, out number) || phoneValue.Length != RecordList.GetWeight(caption.SelectedIndex())) {
                            StartRefreshTimer(phoneInstance);
                            return;
                        }
                        BoothScreens.PhoneNumber = phoneValue + RecordList.GetDescription(caption.SelectedIndex());
                    }
                }
            } else if (Category == StringResolver.LookupString(1204576567)) {
                CurrentKind = HoveredItem;
                DisplayTarget.SelectDisplayForMedia(CurrentKind);
                if (HoveredItem == MediaKind.Photo) {
                    DisplayTarget.Current.SetMediaKind(StringResolver.LookupString(1204567403), CurrentKind);
                    PhotoPending = true;
                    ApplyScale();
                    EndPlayback();
                } else if (HoveredItem == MediaKind.Video || HoveredItem == MediaKind.Karaoke) {
                    MainForm.StopQueued = !HasVideoItem() && !HasPhotoItem();
                    BeginPlayback();
                }
            }

            if (!SkipScreenRecord && !Diagram.IsOverlay && Category != StringResolver.LookupString(1204564441)) {
                SearchText = Category;
            }
            SkipScreenRecord = false;

            if (Mode == 2) {
                int currentPosition, lastPosition, index;
                int y = 0;
                currentPosition = 0;
                lastPosition = 0;
                for (index = 0; index < FirstList.Items.Count; index++) {
                    ListBoxItem item = (ListBoxItem)FirstList.Items[index];
                    if (item.IsEnabled) {
                        y++;
                        if (Category == ThemeManager.GetDisplayName(item.Content.ToString())) {
                            currentPosition = y;
                        }
                        if (StringResolver.LookupString(1204578051) == ThemeManager.GetDisplayName(item.Content.ToString())) {
                            lastPosition = y;
                        }
                    }
                }
                bool newPage = false;
                if (currentPosition == lastPosition - 1) {
                    newPage = true;
                }
                ListBoxItem lastItem = (ListBoxItem)FirstList.Items[FirstList.Items.Count - 1];
                if (Category == ThemeManager.GetDisplayName(lastItem.Content.ToString())) {
                    newPage = true;
                }
                if (newPage) {
                    GoBack();
                    IsLookupPending = false;
                    return;
                }
            }
            string nextScreen;
            if (!redo) {
                nextScreen = FindNextItem(Category);
                if (nextScreen != string.Empty) {
                    NavigateTo(nextScreen);
                    IsLookupPending = false;
                    return;
                }
            }

            if (SearchText == string.Empty) {
                DefaultMessage = GetFirstEnabledItemText();
            } else if (SearchText == StringResolver.LookupString(1204576761)) {
                if (BoothScreens.ShowTerms) {
                    DefaultMessage = StringResolver.LookupString(1204576709);
                } else if (BoothScreens.IsPhotoModeActive()) {
                    DefaultMessage = StringResolver.LookupString(1204576723);
                } else if (Mode == 1) {
                    DefaultMessage = StringResolver.LookupString(1204576550);
                } else {
                    DefaultMessage = ResolveSource();
                }
            } else if (SearchText == StringResolver.LookupString(1204576709)) {
                if (BoothScreens.IsPhotoModeActive()) {
                    DefaultMessage = StringResolver.LookupString(1204576723);
                } else if (Mode == 1) {
                    DefaultMessage = StringResolver.LookupString(1204576550);
                } else {
                    DefaultMessage = ResolveSource();
                }
            } else if (SearchText == StringResolver.LookupString(1204576723)) {
                if (Mode == 1) {
                    DefaultMessage = StringResolver.LookupString(1204576550);
                } else {
                    DefaultMessage = ResolveSource();
                }
            } else if (SearchText == StringResolver.LookupString(1204576567)) {
                DefaultMessage = CleanUpMessage();
            } else if (SearchText == StringResolver.LookupString(1204576636)) {
                if (BoothScreens.VideoClipCycle == 1) {
                    CycleNextClip();
                }
                if (BoothScreens.VideoPhotoCycle == 1) {
                    CycleNextPhoto();
                }
                if (BoothScreens.VideoClipCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576526)) && !CaptureSettings.ClearOnStart) {
                    DefaultMessage = StringResolver.LookupString(1204576526);
                } else if (BoothScreens.VideoPhotoCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576615))) {
                    DefaultMessage = StringResolver.LookupString(1204576615);
                } else if (HasVideoItem()) {
                    DefaultMessage = StringResolver.LookupString(1204576593);
                } else if (HasPhotoItem()) {
                    DefaultMessage = StringResolver.LookupString(1204576417);
                } else {
                    DefaultMessage = StringResolver.LookupString(1204576480);
                }
            } else if (SearchText == StringResolver.LookupString(1204576526)) {
                if (CurrentKind == MediaKind.Video) {
                    if (BoothScreens.VideoPhotoCycle == 1) {
                        CycleNextPhoto();
                    }
                    if (BoothScreens.VideoPhotoCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576615))) {
                        DefaultMessage = StringResolver.LookupString(1204576615);
                    } else if (HasVideoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576593);
                    } else if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576397);
                    }
                }
                if (CurrentKind == MediaKind.Karaoke) {
                    if (BoothScreens.VideoPhotoCycle == 1) {
                        CycleNextPhoto();
                    }
                    if (BoothScreens.VideoPhotoCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576615))) {
                        DefaultMessage = StringResolver.LookupString(1204576615);
                    } else if (HasVideoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576593);
                    } else if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576480);
                    }
                } else if (CurrentKind == MediaKind.Photo) {
                    if (BoothScreens.PhotoPhotoCycle == 1) {
                        CycleNextPhoto();
                    }
                    if (BoothScreens.PhotoPhotoCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576615))) {
                        DefaultMessage = StringResolver.LookupString(1204576615);
                    } else if (HasVideoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576593);
                    } else if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                        if (GetPageIndex() > 0) {
                            DefaultMessage = StringResolver.LookupString(1204567403);
                        }
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204567403);
                    }
                }
                if (CurrentKind == MediaKind.Question) {
                    if (BoothScreens.VideoClipCycle == 1) {
                        CycleNextClip();
                    }
                    if (BoothScreens.VideoPhotoCycle == 1) {
                        CycleNextPhoto();
                    }
                    if (BoothScreens.VideoPhotoCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576615))) {
                        DefaultMessage = StringResolver.LookupString(1204576615);
                    } else if (HasVideoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576593);
                    } else if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576384);
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204576615)) {
                if (HasVideoItem()) {
                    DefaultMessage = StringResolver.LookupString(1204576593);
                } else if (CurrentKind == MediaKind.Video) {
                    if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576397);
                    }
                } else if (CurrentKind == MediaKind.Karaoke) {
                    if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576480);
                    }
                } else if (CurrentKind == MediaKind.Photo) {
                    if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                        if (GetPageIndex() > 0) {
                            DefaultMessage = StringResolver.LookupString(1204567403);
                        }
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204567403);
                    }
                } else if (CurrentKind == MediaKind.Question) {
                    if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576384);
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204576593)) {
                if (HasPhotoItem()) {
                    DefaultMessage = StringResolver.LookupString(1204576417);
                } else if (CurrentKind == MediaKind.Video) {
                    DefaultMessage = StringResolver.LookupString(1204576397);
                } else if (CurrentKind == MediaKind.Karaoke) {
                    DefaultMessage = StringResolver.LookupString(1204576480);
                } else if (CurrentKind == MediaKind.Photo) {
                    DefaultMessage = StringResolver.LookupString(1204567403);
                } else {
                    DefaultMessage = StringResolver.LookupString(1204576384);
                }
            } else if (SearchText == StringResolver.LookupString(1204576417)) {
                if (CurrentKind == MediaKind.Video) {
                    DefaultMessage = StringResolver.LookupString(1204576397);
                } else if (CurrentKind == MediaKind.Karaoke) {
                    DefaultMessage = StringResolver.LookupString(1204576480);
                } else if (CurrentKind == MediaKind.Photo) {
                    DefaultMessage = StringResolver.LookupString(1204567403);
                } else {
                    DefaultMessage = StringResolver.LookupString(1204576384);
                }
            } else if (SearchText == StringResolver.LookupString(1204576397)) {
                if (!TryStartProcess()) {
                    if (BoothScreens.VideoSharingEnabled) {
                        DefaultMessage = StringResolver.LookupString(1204576476);
                    } else if (StartProcessing()) {
                        DefaultMessage = StringResolver.LookupString(1204578074);
                    } else if (!UpdateNextAvailable() && !UpdatePrevAvailable() && !CheckLimits()) {
                        DefaultMessage = ResolveStatus();
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204576480)) {
                if (BoothScreens.QuickKaraoke) {
                    DefaultMessage = ResolveStatus();
                } else if (!TryStartProcess()) {
                    if (BoothScreens.GifSharingEnabled) {
                        DefaultMessage = StringResolver.LookupString(1204576355);
                    } else if (StartProcessing()) {
                        DefaultMessage = StringResolver.LookupString(1204578074);
                    } else if (!UpdateNextAvailable() && !UpdatePrevAvailable() && !CheckLimits()) {
                        DefaultMessage = ResolveStatus();
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204567403)) {
                if (BoothScreens.CountdownMode == 2 && IsItemAvailable(StringResolver.LookupString(1204576501))) {
                    DefaultMessage = StringResolver.LookupString(1204576501);
                } else if (BoothScreens.PhotoSharingEnabled && IsItemAvailable(StringResolver.LookupString(1204576301))) {
                    DefaultMessage = StringResolver.LookupString(1204576301);
                } else {
                    DefaultMessage = CompleteStep();
                }
            } else if (SearchText == StringResolver.LookupString(1204576501)) {
                if (RepeatCount == 0) {
                    System.IO.File.Copy(ArchivePath, LastFile, true);
                } else {
                    if (RepeatCount > 12) {
                        BoothScreens.ScaleImageFile(ArchivePath, ArchivePath, 960, 540, null, true, 100L, false); // shrink for speedy convert
                    }
                    ImageCache.MakeAnimation(ArchivePath, ThumbnailPath, RepeatCount);
                    System.IO.File.Copy(ThumbnailPath, LastFile, true);
                    WriteThumbnail(LastFile, GetPageIndex());
                }
                if (BoothScreens.PhotoSharingEnabled && IsItemAvailable(StringResolver.LookupString(1204576301))) {
                    DefaultMessage = StringResolver.LookupString(1204576301);
                } else {
                    DefaultMessage = CompleteStep();
                }
            } else if (SearchText == StringResolver.LookupString(1204576457)) {
                string filename = BuildLogName(ThemeManager.GetLocalizedString(871), 0);
                LogEntry(filename + StringResolver.LookupString(1204580688));
                if (BoothScreens.AddNamesToPrint || BoothScreens.AddNamesToCard) {
                    System.Windows.Documents.TextRange textRange = new System.Windows.Documents.TextRange(ResultBox.Document.ContentEnd, ResultBox.Document.ContentEnd);
                    textRange.Text = StringResolver.LookupString(1204579411) + BoothScreens.FirstName + StringResolver.LookupString(1204564566) + BoothScreens.LastName;
                    ActiveText.SaveText(BoothScreens.GetOutputFolder() + filename + StringResolver.LookupString(1204580688));
                    DocumentPrinter.Print(ResultBox);
                }
                BoothScreens.LastImagePath = BoothScreens.GetOutputFolder() + filename + StringResolver.LookupString(1204580699);
                ElementExtensions.SaveAsImage(ActiveText, BoothScreens.LastImagePath, 1, 1, 90, ActiveText.Background);
                BoothScreens.StartWorkerThread(BoothScreens.LastImagePath, 5, 1);
                CurrentPage++;
                BoothScreens.TextCount++;
                if (BoothScreens.MessageSharingEnabled) {
                    DefaultMessage = StringResolver.LookupString(1204576318);
                } else {
                    DefaultMessage = BuildStatusText();
                }
            } else if (SearchText == StringResolver.LookupString(1204576433)) {
                if (HoveredItem == MediaKind.Skip || HoveredItem == MediaKind.Next) {
                    DefaultMessage = DiscardCurrent();
                } else {
                    if (StringResolver.LookupString(1204580518).Contains(RecordNavigator.CurrentFields[4]) && RightAction == MediaKind.Nothing) {
                        IsLookupPending = false;
                        return;
                    }
                    if (StringResolver.LookupString(1204580542).Contains(RecordNavigator.CurrentFields[4]) && LastAction == MediaKind.Nothing) {
                        IsLookupPending = false;
                        return;
                    }
                    if (HoveredItem == MediaKind.Video_Answer) {
                        IsAnswerShown = true;
                    }
                    if (HoveredItem == MediaKind.Text_Answer) {
                        IsAnswerShown = false;
                    }

                    DefaultMessage = StringResolver.LookupString(1204576384);
                    if (IsAnswerShown) {
                        if (BoothScreens.VideoClipCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576526)) && !CaptureSettings.ClearOnStart) {
                            DefaultMessage = StringResolver.LookupString(1204576526);
                        } else if (BoothScreens.VideoPhotoCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576615))) {
                            DefaultMessage = StringResolver.LookupString(1204576615);
                        } else if (HasVideoItem()) {
                            DefaultMessage = StringResolver.LookupString(1204576593);
                        } else if (HasPhotoItem()) {
                            DefaultMessage = StringResolver.LookupString(1204576417);
                        }
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204576384)) {
                if (StringResolver.LookupString(1204580490).Contains(RecordNavigator.CurrentFields[4]) || StringResolver.LookupString(1204580518).Contains(RecordNavigator.CurrentFields[4]) && !IsAnswerShown) {
                    PendingFile = string.Empty;
                    CurrentFile = string.Empty;
                    string filename = BuildLogName(ThemeManager.GetLocalizedString(867), Convert.ToInt32(RecordNavigator.CurrentId));
                    BoothScreens.CardCount++;

                    LogEntry(filename + StringResolver.LookupString(1204580688));
                    ActiveText.SaveText(BoothScreens.QuestionFile);
                    System.IO.File.Copy(BoothScreens.QuestionFile, BoothScreens.GetOutputFolder() + filename + StringResolver.LookupString(1204580688), true);
                    CurrentPage++;
                }
                if (BoothScreens.AudioSharingEnabled) {
                    DefaultMessage = StringResolver.LookupString(1204576273);
                } else if (IsAnswerShown) {
                    if (TryStartProcess()) {
                        ProcessPending = true;
                    } else if (StartProcessing()) {
                        ProcessPending = true;
                        DefaultMessage = StringResolver.LookupString(1204578074);
                    } else {
                        DefaultMessage = DiscardCurrent();
                    }
                } else {
                    DefaultMessage = DiscardCurrent();
                }
            } else if (SearchText == StringResolver.LookupString(1204576476)) {
                if (redo) {
                    if (BoothScreens.VideoClipCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576526))) {
                        DefaultMessage = StringResolver.LookupString(1204576526);
                    } else if (BoothScreens.VideoPhotoCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576615))) {
                        DefaultMessage = StringResolver.LookupString(1204576615);
                    } else if (HasVideoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576593);
                    } else if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576397);
                    }
                } else {
                    CurrentPage = 0;
                    if (StartProcessing()) {
                        DefaultMessage = StringResolver.LookupString(1204578074);
                    } else if (!UpdateNextAvailable() && !UpdatePrevAvailable() && !CheckLimits()) {
                        DefaultMessage = ResolveStatus();
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204576355)) {
                if (redo) {
                    if (BoothScreens.VideoClipCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576526))) {
                        DefaultMessage = StringResolver.LookupString(1204576526);
                    } else if (BoothScreens.VideoPhotoCycle == 2 && IsItemAvailable(StringResolver.LookupString(1204576615))) {
                        DefaultMessage = StringResolver.LookupString(1204576615);
                    } else if (HasVideoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576593);
                    } else if (HasPhotoItem()) {
                        DefaultMessage = StringResolver.LookupString(1204576417);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576480);
                    }
                } else {
                    CurrentPage = 0;
                    if (StartProcessing()) {
                        DefaultMessage = StringResolver.LookupString(1204578074);
                    } else {
                        DefaultMessage = ResolveStatus();
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204576301)) {
                if (redo) {
                    SetPageIndex(GetPageIndex() - 1);
                } else {
                    CurrentPage = 0;
                }
                DefaultMessage = CompleteStep();
            } else if (SearchText == StringResolver.LookupString(1204576318)) {
                if (redo) {
                    DefaultMessage = StringResolver.LookupString(1204576457);
                } else {
                    DefaultMessage = BuildStatusText();
                }
            } else if (SearchText == StringResolver.LookupString(1204576273)) {
                if (redo) {
                    DefaultMessage = StringResolver.LookupString(1204576433);
                } else {
                    CurrentPage = 0;
                    if (IsAnswerShown) {
                        if (StartProcessing()) {
                            ProcessPending = true;
                            DefaultMessage = StringResolver.LookupString(1204578074);
                        } else {
                            DefaultMessage = DiscardCurrent();
                        }
                    } else {
                        DefaultMessage = DiscardCurrent();
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204578219)) {
                if (HoveredItem == MediaKind.OK || HoveredItem == MediaKind.Next) {
                    if (StartProcessing()) {
                        DefaultMessage = StringResolver.LookupString(1204578074);
                    } else {
                        DefaultMessage = ResolveStatus();
                    }
                } else if (HoveredItem == MediaKind.MailOption) {
                    IsLocked2 = true;
                    if (!ReportMailer.IncludeDefaultRecipient && ReportMailer.ExtraRecipients != string.Empty) {
                        DefaultMessage = StringResolver.LookupString(1204578301);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204578281);
                    }
                } else if (HoveredItem == MediaKind.SendToPhoneOption) {
                    IsLocked2 = true;
                    DefaultMessage = StringResolver.LookupString(1204578252);
                }
            } else if (SearchText == StringResolver.LookupString(1204578239)) {
                if (HoveredItem == MediaKind.OK || HoveredItem == MediaKind.Next) {
                    DefaultMessage = ResolveStatus();
                } else if (HoveredItem == MediaKind.Print) {
                    IsLocked2 = true;
                    if (BoothScreens.PrintCountdown) {
                        DefaultMessage = StringResolver.LookupString(1204576344);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204576374);
                    }
                } else if (HoveredItem == MediaKind.MailOption) {
                    IsLocked2 = true;
                    if (!ReportMailer.IncludeDefaultRecipient && ReportMailer.ExtraRecipients != string.Empty) {
                        DefaultMessage = StringResolver.LookupString(1204578301);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204578281);
                    }
                } else if (HoveredItem == MediaKind.SendToPhoneOption) {
                    IsLocked2 = true;
                    DefaultMessage = StringResolver.LookupString(1204578252);
                }
            } else if (SearchText == StringResolver.LookupString(1204578195)) {
                if (HoveredItem == MediaKind.OK || HoveredItem == MediaKind.Next) {
                    DefaultMessage = ResolveStatus();
                } else if (HoveredItem == MediaKind.MailOption) {
                    IsLocked2 = true;
                    if (!ReportMailer.IncludeDefaultRecipient && ReportMailer.ExtraRecipients != string.Empty) {
                        DefaultMessage = StringResolver.LookupString(1204578301);
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204578281);
                    }
                } else if (HoveredItem == MediaKind.SendToPhoneOption) {
                    DefaultMessage = StringResolver.LookupString(1204578252);
                }
            } else if (SearchText == StringResolver.LookupString(1204578281)) {
                if (HoveredItem == MediaKind.OK || HoveredItem == MediaKind.Next || HoveredItem == MediaKind.SendMail) {
                    DefaultMessage = StringResolver.LookupString(1204578301);
                } else if (HoveredItem == MediaKind.Skip) {
                    if (!IsLocked2 && CurrentKind == MediaKind.Photo && BoothScreens.PhoneOption == 1) {
                        DefaultMessage = StringResolver.LookupString(1204578252);
                    } else if (!IsLocked2 && CurrentKind == MediaKind.Photo && BoothScreens.OutputMode == 1) {
                        DefaultMessage = StringResolver.LookupString(1204576374);
                    } else if (!CheckLimits()) {
                        DefaultMessage = ResolveStatus();
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204578301)) {
                if (ReportMailer.LastSendFailed) {
                    ShowCode(177);
                    IsLookupPending = false;
                    return;
                }
                if (!IsLocked2 && CurrentKind == MediaKind.Photo && BoothScreens.PhoneOption == 1) {
                    DefaultMessage = StringResolver.LookupString(1204578252);
                } else if (!IsLocked2 && CurrentKind == MediaKind.Photo && BoothScreens.OutputMode == 1) {
                    DefaultMessage = StringResolver.LookupString(1204576374);
                } else if (!CheckLimits()) {
                    DefaultMessage = ResolveStatus();
                }
            } else if (SearchText == StringResolver.LookupString(1204578252)) {
                if (HoveredItem == MediaKind.OK || HoveredItem == MediaKind.Next || HoveredItem == MediaKind.SendToPhone) {
                    DefaultMessage = StringResolver.LookupString(1204578271);
                } else if (HoveredItem == MediaKind.Skip) {
                    if (!IsLocked2 && CurrentKind == MediaKind.Photo && BoothScreens.OutputMode == 1) {
                        DefaultMessage = StringResolver.LookupString(1204576374);
                    } else if (!CheckLimits()) {
                        DefaultMessage = ResolveStatus();
                    }
                }
            } else if (SearchText == StringResolver.LookupString(1204578271)) {
                if (ReportMailer.LastSendFailed) {
                    ShowCode(177);
                    IsLookupPending = false;
                    return;
                }
                if (!IsLocked2 && CurrentKind == MediaKind.Photo && BoothScreens.OutputMode == 1) {
                    DefaultMessage = StringResolver.LookupString(1204576374);
                } else if (!CheckLimits()) {
                    DefaultMessage = ResolveStatus();
                }
            } else if (Category == StringResolver.LookupString(1204576344)) {
                DefaultMessage = StringResolver.LookupString(1204576374);
            } else if (SearchText == StringResolver.LookupString(1204576374)) {
                if (!CheckLimits()) {
                    DefaultMessage = ResolveStatus();
                }
            } else if (Category == StringResolver.LookupString(1204578074)) {
                DefaultMessage = ResolveStatus();
            } else {
                if (SearchText == StringResolver.LookupString(1204578099)) {
                    if (HoveredItem == MediaKind.Yes) {
                        LastKind = CachedKind;
                        ResetState();
                        DefaultMessage = ResolveSource();
                    } else {
                        DefaultMessage = StringResolver.LookupString(1204580577);
                    }
                }
            }
            if (DefaultMessage == StringResolver.LookupString(1204576723)) {
                BoothScreens.FirstName = string.Empty;
                BoothScreens.LastName = string.Empty;
                BoothScreens.MailAddress = string.Empty;
            } else if (DefaultMessage == StringResolver.LookupString(1204578281)) {
                BoothScreens.MailAddress = string.Empty;
            } else if (DefaultMessage == StringResolver.LookupString(1204578252)) {
                BoothScreens.PhoneNumber = string.Empty;
            }
            if (DefaultMessage == StringResolver.LookupString(1204580577)) {
                GoBack();
            } else {
                NavigateTo(DefaultMessage);
            }
            IsLookupPending = false;
        }
    }
}
