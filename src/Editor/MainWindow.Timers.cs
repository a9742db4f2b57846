using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Editor
{
    public sealed partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        #region Timer Events

        private void OnSaveTimerTick(object sender, EventArgs e)
        {
            string res = CaptureSettings.FindFirstCapture();
            if (res != string.Empty)
            {
                SaveTimer.Stop();
                if (CaptureSettings.SaveSnapshots)
                {
                    string destPath = BoothScreens.EnsureTrailingSlash(Path.GetDirectoryName(DestinationPath)) + StringResolver.LookupString(1204580570);
                    BoothScreens.CreateFolder(destPath);
                    destPath += Path.GetFileName(DestinationPath);
                    string srcJPG = BoothScreens.TempFolder + StringResolver.LookupString(1204583870);
                    if (File.Exists(srcJPG))
                    {
                        File.Copy(srcJPG, destPath, true);
                        File.Delete(srcJPG);
                    }
                    else
                    {
                        File.Copy(res, destPath, true);
                    }
                }

                SaveImage(res, true);
                PollTimer.Stop();
                PollTimer.Interval = TimeSpan.FromSeconds(Diagram.GetLayoutTime());
                PollTimer.Start();
            }
            else
            {
                captureWaitTicks++;
                if (captureWaitTicks == CaptureSettings.RetryCount * 10)
                {
                    SaveTimer.Stop();
                    SaveImage(BoothScreens.ScreenFiles[4], false);
                    BoothScreens.ShowMessage(7, 0, CaptureSettings.Caption);
                    OnAdvanceTick(null, null);
                }
            }
        }

        private void OnNextShotTick(object sender, EventArgs e)
        {
            flashTimer.Stop();

            #region Setup Capture Paths

            OutputPrefix = BuildLogName(ThemeManager.GetLocalizedString(850), GetPageIndex() + 1);

            SourcePath = BoothScreens.GetOutputFolder() + OutputPrefix + BoothScreens.GetPhotoExtension();

            if (BoothScreens.SaveDirectly)
            {
                DestinationPath = SourcePath;
            }
            else
            {
                DestinationPath = BoothScreens.LocalFolder + OutputPrefix + BoothScreens.GetPhotoExtension();
            }

            string capturePath = BoothScreens.DefaultScreen;

            if (!DisplayTarget.Current.IsDrawn)
            {
                capturePath = BoothScreens.ScreenFiles[DisplayTarget.Current.Index];
            }

            #endregion

            if (CaptureSettings.ClearOnExit)
            {
                ResetDisplayedItems();
                captureWaitTicks = 0;

                SaveTimer.Start();
                Thread captureThread = new Thread(new ThreadStart(CaptureInBackground));
                captureThread.Start();
            }
            else
            {
                if (DisplayTarget.Current.TakePhoto(capturePath))
                {
                    ResetDisplayedItems();
                    SaveImage(capturePath, false);
                }
                else
                {
                    captureRequested = false;
                }
            }
        }

        // The DSLR (it saves its pictures to a folder, CaptureSettings) takes one; OnSaveTimerTick waits for the file.
        private static void CaptureInBackground()
        {
            DisplayTarget.Extra.TakePhoto(string.Empty);
        }

        private void OnDelayTimerTick(object sender, EventArgs e)
        {
            RetryTimer.Stop();
            CloseWindow(true);
        }

        private void OnActionTimerTick(object sender, EventArgs e)
        {
            ActionTimer.Stop();
            SetAllItemsState(50);

            #region Process Photo
            if (Category == StringResolver.LookupString(1204576593) || Category == StringResolver.LookupString(1204576417))
            {
                bool captureNext = Category == StringResolver.LookupString(1204576593);
                if (CurrentKind == MediaKind.Photo)
                {
                    if (BoothScreens.PhotoClipCycle == 1)
                    {
                        CycleNextClip();
                    }
                    if (BoothScreens.PhotoPhotoCycle == 1)
                    {
                        CycleNextPhoto();
                    }
                    captureNext = false;
                }
                else if (CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke)
                {
                    if (BoothScreens.VideoClipCycle == 1)
                    {
                        CycleNextClip();
                    }
                    if (BoothScreens.VideoPhotoCycle == 1)
                    {
                        CycleNextPhoto();
                    }
                }
                if (CurrentKind == MediaKind.Question && IsAnswerShown)
                {
                    if (BoothScreens.VideoClipCycle == 1)
                    {
                        CycleNextClip();
                    }
                    if (BoothScreens.VideoPhotoCycle == 1)
                    {
                        CycleNextPhoto();
                    }
                }
                if (captureNext && BoothScreens.StopAfterCapture)
                {
                    StartCapture();
                    return;
                }
            }
            #endregion
            else if (IsPhotoMode())
            {
                if (Category != StringResolver.LookupString(1204576384) || IsAnswerShown)
                {
                    if (BoothScreens.VideoClipCycle == 1)
                    {
                        CycleNextClip();
                    }
                    if (BoothScreens.VideoPhotoCycle == 1)
                    {
                        CycleNextPhoto();
                    }
                    if (HasVideoItem())
                    {
                        if (!BoothScreens.StopAfterCapture)
                        {
                            StartCapture();
                            return;
                        }
                    }
                    else
                    {
                        StartCapture();
                        return;
                    }
                }
            }
            #region Other - Send Mail
            else if (Category == StringResolver.LookupString(1204578301))
            {
                ReportMailer.IsPersonalMode = false;
                if (CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke)
                {
                    string crPath = BoothScreens.GetTempListFile();
                    File.WriteAllText(crPath, PendingFile);
                    if (BoothScreens.VideoMailMode == 3)
                    {
                        ReportMailer.WriteLogFile(ReportMailer.NextLogNumber(), StringResolver.LookupString(1204581246), true, crPath, BoothScreens.FirstName, BoothScreens.LastName, BoothScreens.MailAddress);
                    }
                    else
                    {
                        ReportMailer.QueueSend(StringResolver.LookupString(1204581246), crPath, false);
                    }
                }
                else if (CurrentKind == MediaKind.Photo)
                {
                    string str = string.Empty;

                    if (!BoothScreens.SkipExtraPhotosMail)
                    {
                        for (int i = 0; i < BoothScreens.ExtraPhotoCount; i++)
                        {
                            if (File.Exists(BoothScreens.ExtraPhotos[i]))
                            {
                                str += BoothScreens.ExtraPhotos[i] + StringResolver.LookupString(1204576752);
                            }
                        }
                    }

                    if (BoothScreens.AttachExtraMail && File.Exists(BoothScreens.ExtraFile))
                    {
                        str += BoothScreens.ExtraFile + StringResolver.LookupString(1204576752);
                    }
                    if (BoothScreens.AttachAlternateMail && File.Exists(AlternatePath))
                    {
                        str += AlternatePath;
                    }
                    string crPath = BoothScreens.GetTempListFile();
                    File.WriteAllText(crPath, str);
                    if (BoothScreens.PhotoMailMode == 3)
                    {
                        ReportMailer.WriteLogFile(ReportMailer.NextLogNumber(), StringResolver.LookupString(1204581147), true, crPath, BoothScreens.FirstName, BoothScreens.LastName, BoothScreens.MailAddress);
                    }
                    else
                    {
                        ReportMailer.QueueSend(StringResolver.LookupString(1204581147), crPath, false);
                    }
                }
                else if (CurrentKind == MediaKind.Message)
                {
                    if (BoothScreens.MessageMailMode == 3)
                    {
                        ReportMailer.WriteLogFile(ReportMailer.NextLogNumber(), StringResolver.LookupString(1204583425), true, BoothScreens.MessageText, BoothScreens.FirstName, BoothScreens.LastName, BoothScreens.MailAddress);
                    }
                    else
                    {
                        ReportMailer.QueueSend(StringResolver.LookupString(1204583425), StringResolver.LookupString(1204583425), false);
                    }
                }
            }
            #endregion

            #region Other - Upload

            else if (Category == StringResolver.LookupString(1204578271))
            {
                ReportMailer.IsPersonalMode = true;
                if (CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke)
                {
                    string crPath = BoothScreens.GetTempListFile();
                    File.WriteAllText(crPath, PendingFile);
                    if (BoothScreens.VideoUploadMode == 3)
                    {
                        ReportMailer.WriteLogFile(ReportMailer.NextLogNumber(), StringResolver.LookupString(1204581246), true, crPath, BoothScreens.FirstName, BoothScreens.LastName, BoothScreens.PhoneNumber);
                    }
                    else
                    {
                        ReportMailer.QueueSend(StringResolver.LookupString(1204581246), crPath, true);
                    }
                }
                else if (CurrentKind == MediaKind.Photo)
                {
                    string str = string.Empty;

                    if (!BoothScreens.SkipExtraPhotosUpload)
                    {
                        for (int i = 0; i < BoothScreens.ExtraPhotoCount; i++)
                        {
                            if (File.Exists(BoothScreens.ExtraPhotos[i]))
                            {
                                str += BoothScreens.ExtraPhotos[i] + StringResolver.LookupString(1204576752);
                            }
                        }
                    }

                    if (BoothScreens.AttachExtraUpload && File.Exists(BoothScreens.ExtraFile))
                    {
                        str += BoothScreens.ExtraFile + StringResolver.LookupString(1204576752);
                    }
                    if (BoothScreens.AttachAlternateUpload && File.Exists(AlternatePath))
                    {
                        str += AlternatePath;
                    }
                    string crPath = BoothScreens.GetTempListFile();
                    File.WriteAllText(crPath, str);
                    if (BoothScreens.PhotoUploadMode == 3)
                    {
                        ReportMailer.WriteLogFile(ReportMailer.NextLogNumber(), StringResolver.LookupString(1204581147), true, crPath, BoothScreens.FirstName, BoothScreens.LastName, BoothScreens.PhoneNumber);
                    }
                    else
                    {
                        ReportMailer.QueueSend(StringResolver.LookupString(1204581147), crPath, true);
                    }
                }
                else if (CurrentKind == MediaKind.Message)
                {
                    if (BoothScreens.MessageUploadMode == 3)
                    {
                        ReportMailer.WriteLogFile(ReportMailer.NextLogNumber(), StringResolver.LookupString(1204583425), true, BoothScreens.MessageText, BoothScreens.FirstName, BoothScreens.LastName, BoothScreens.PhoneNumber);
                    }
                    else
                    {
                        ReportMailer.QueueSend(StringResolver.LookupString(1204583425), StringResolver.LookupString(1204583425), true);
                    }
                }
            }
            #endregion

            #region Other - Print
            else if (Category == StringResolver.LookupString(1204576374))
            {
                if (BoothScreens.PrintLimitEnabled && BoothScreens.PrintLimit > 0 && BoothScreens.PrintsThisSession >= BoothScreens.PrintLimit)
                {
                    ShowChildWindow();
                    return;
                }
                BoothScreens.TotalPrints++;
                BoothScreens.PrintsThisSession++;

                if (IsLocked2)
                {
                    PhotoIndex++;
                }

                BoothScreens.MonitorOne.Begin(StringResolver.LookupString(1204577982));
                BoothScreens.MonitorTwo.Begin(StringResolver.LookupString(1204578008));
                BoothScreens.MonitorThree.Begin(StringResolver.LookupString(1204577908));

                if (PrintJob.rotatePrinters && PrintJob.rotationMode == 2)
                {
                    for (int k = 0; k < CopyCount; k++)
                    {
                        new PrintJob(AlternatePath, 1, true, false, Diagram.GetCaption());
                    }
                    return;
                }

                new PrintJob(AlternatePath, CopyCount, true, false, Diagram.GetCaption());
            }
            #endregion
        }

        private static void RefreshCounterText()
        {
            ActiveButton._labelText.Text = BoothScreens.GetText(ActiveButton.TextIndex) + StringResolver.LookupString(1204576752) + MediaConverter.ProgressPercent.ToString() + StringResolver.LookupString(1204568058);
        }

        public static void BeginIdleState()
        {
            PollTimer.Stop();
            State = Phase.Converting;
            IdleTimer.Start();
        }

        private void ProcessIncomingFile(string file)
        {
            if (CaptureSettings.IsActivated)
            {
                string backupPath = BoothScreens.EnsureTrailingSlash(Path.GetDirectoryName(PendingFile)) + StringResolver.LookupString(1204580570);
                BoothScreens.CreateFolder(backupPath);
                File.Copy(file, backupPath + Path.GetFileName(PendingFile) + Path.GetExtension(file), true);
            }
            PendingFile = BoothScreens.BuildOutputPath(PendingFile, Path.GetExtension(file));
            CurrentFile = OutputFile = PendingFile;
            File.Delete(PendingFile);
            File.Move(file, PendingFile);
            if (Mode == 3)
            {
                SaveCapture(true, false);
                return;
            }
            if (HasActiveContent() && DisplayTarget.Current.IsSourceAvailable())
            {
                State = Phase.Converting;
                Thread refreshThread = new Thread(new ThreadStart(RefreshSelection));
                refreshThread.Start();
                return;
            }
            QueueNextItem();
        }

        private void OnStateTick(object sender, EventArgs e)
        {
            if (State == Phase.Converting)
            {
                if (IsTranscoding)
                {
                    RefreshCounterText();
                }
                return;
            }
            if (State == Phase.Finishing)
            {
                QueueNextItem();
                return;
            }
            if (State == Phase.WaitingForFile)
            {
                string res = CaptureSettings.FindFirstCapture();
                if (res == string.Empty)
                {
                    WaitElapsed++;
                    if (WaitElapsed == WaitTarget)
                    {
                        QueueNextItem();
                    }
                }
                else
                {
                    ProcessIncomingFile(res);
                }
            }
            else if (State == Phase.Reviewing)
            {
                StopTimer();
                if (discardRequested)
                {
                    discardRequested = false;
                    NavigateTo(DiscardCurrent());
                    return;
                }
                if (UpdateNextAvailable() || UpdatePrevAvailable() || CheckLimits())
                {
                    NavigateTo(DefaultMessage);
                    return;
                }
                HoveredItem = MediaKind.Next;
                HandleCommand(false);
            }
        }

        private void OnStopMonitorTick(object sender, EventArgs e)
        {
            PauseTimer.Stop();
            BoothScreens.MonitorOne.Reset();
            BoothScreens.MonitorTwo.Reset();
            BoothScreens.MonitorThree.Reset();
        }

        private void StopCaptureTimer()
        {
            PollTimer.Stop();
            captureRequested = false;
        }

        private void OnAdvanceTick(object sender, EventArgs e)
        {
            if (MediaConverter.IsBusy)
            {
                return;
            }
            else if (captureRequested)
            {
                PollTimer.Stop();
                PollTimer.Interval = TimeSpan.FromSeconds((double)0.1);
                PollTimer.Start();
                return;
            }
            else if (Category == StringResolver.LookupString(1204576761) && Mode == 3)
            {
                return;
            }

            StopCaptureTimer();

            if (Category == StringResolver.LookupString(1204578301))
            {
                if (CanSkip)
                {
                    CanSkip = false;
                    if (UpdatePrevAvailable())
                    {
                        CanRetake = true;
                        NavigateTo(StringResolver.LookupString(1204578252));
                        return;
                    }
                    printAfterCapture = CurrentKind == MediaKind.Photo && BoothScreens.OutputMode == 1;
                }
            }
            else if (Category == StringResolver.LookupString(1204578271) && CanRetake)
            {
                CanRetake = false;
                printAfterCapture = CurrentKind == MediaKind.Photo && BoothScreens.OutputMode == 1;
            }
            if (printAfterCapture)
            {
                printAfterCapture = false;
                NavigateTo(StringResolver.LookupString(1204576374));
                return;
            }
            if (Category == StringResolver.LookupString(1204578099))
            {
                if (ReportMailer.RetryCount == 0)
                {
                    ReportMailer.QueueSend(StringResolver.LookupString(1204565416), string.Empty, false);
                }

                GoBack();
                return;
            }

            if (Diagram.IsKioskMode && Diagram.StartScreen != string.Empty)
            {
                if (Diagram.StartScreen.ToLower() == StringResolver.LookupString(1204580390))
                {
                    HandleSwipeRight();
                    return;
                }
                HoveredItem = MediaKind.ShowScreen;
                TargetName = Diagram.StartScreen;
                HandleCommand(false);
                return;
            }
            if (Diagram.GetViewState() == ViewState.Running)
            {
                bool b = true;

                if (Category == StringResolver.LookupString(1204576593))
                {
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204576417))
                {
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204567403))
                {
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204576476))
                {
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204576301))
                {
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204576273))
                {
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204576318))
                {
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204576355))
                {
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204578149))
                {
                    Category = PreviousCategory;
                    ReportMailer.LastSendFailed = false;
                    b = false;
                }
                else if (Category == StringResolver.LookupString(1204578301) || Category == StringResolver.LookupString(1204578271) || Category == StringResolver.LookupString(1204576374))
                {
                    if (Category == StringResolver.LookupString(1204576374))
                    {
                        BoothScreens.MonitorOne.Reset();
                        BoothScreens.MonitorTwo.Reset();
                        BoothScreens.MonitorThree.Reset();
                    }
                    b = false;
                    if (CheckLimits())
                    {
                        NavigateTo(DefaultMessage);
                        return;
                    }
                }
                else if (Diagram.IsKioskMode)
                {
                    b = false;
                }
                if (b)
                {
                    HandleSwipeRight();
                    return;
                }
            }
            HoveredItem = MediaKind.Next;
            HandleCommand(false);
        }

        private void OnFrameTick(object sender, EventArgs e)
        {
            if (IsPhotoMode())
            {
                StepIndex++;
                if (PendingFlag && StepIndex >= BoothScreens.RevealDelay)
                {
                    ElementExtensions.Show(PendingItem);
                }
            }

            if (IsWaiting)
            {
                WaitCount++;
            }

            #region Check For Watched Files
            if (Category == StringResolver.LookupString(1204576761))
            {
                if (DisplayTarget.Current.IsReady && FaceDetector.FaceCount >= BoothScreens.FaceThreshold)
                {
                    DisplayTarget.Current.ResetCounter();
                    HoveredItem = MediaKind.Next;
                    HandleCommand(false);
                    return;
                }
                if (Mode == 3)
                {
                    if (BoothScreens.WatchPhotos)
                    {
                        string[] photoFiles = BoothScreens.GetFilePaths(BoothScreens.WatchFolder, StringResolver.LookupString(1204580402), SearchOption.TopDirectoryOnly, 1);
                        if (photoFiles.Length != 0 && BoothScreens.CanOpenExclusive(photoFiles[0]))
                        {
                            CurrentKind = MediaKind.Photo;
                            ProcessCapturedImage(photoFiles[0]);
                            Category = StringResolver.LookupString(1204567403);
                            HoveredItem = MediaKind.Next;
                            HandleCommand(false);
                            return;
                        }
                    }

                    if (BoothScreens.WatchVideos)
                    {
                        string[] videoFiles = BoothScreens.GetFilePaths(BoothScreens.WatchFolder, StringResolver.LookupString(1204580375), SearchOption.TopDirectoryOnly, 1);
                        if (videoFiles.Length != 0 && BoothScreens.CanOpenExclusive(videoFiles[0]))
                        {
                            CurrentKind = MediaKind.Video;
                            CaptureAndSave();
                            ProcessIncomingFile(videoFiles[0]);
                            IsRedoPending = true;
                            Category = StringResolver.LookupString(1204576397);
                            HoveredItem = MediaKind.Next;
                            HandleCommand(false);
                            return;
                        }
                    }
                }
            }
            #endregion

            if (blankRequested)
            {
                blankRequested = false;
                blankTicks++;
                if (blankTicks == 3)
                {
                    PollTimer.Stop();
                    blankTicks = 0;
                    guideRect.Opacity = 0.7;
                    guideRect.SetPlacement(0, 0, Diagram.GetWidth(), Diagram.GetHeight(), 1, 0);
                    guideRect.IsHitTestVisible = true;
                    countdownActive = true;
                    countdownValue = BoothScreens.CountdownStart;
                    BoothScreens.CountdownStart += 10;
                }
            }
            if (countdownActive)
            {
                guideRect.SetText(BoothScreens.CountdownPrefix + StringResolver.LookupString(1204576752) + ThemeManager.GetLocalizedString(851) + StringResolver.LookupString(1204576752) + countdownValue.ToString());
                countdownValue--;
                if (countdownValue == -1)
                {
                    countdownActive = false;
                    ImageLoader.Place(guideRect, Diagram.GetWidth(), Diagram.GetHeight());
                    PollTimer.Start();
                }
            }

            if (BoothScreens.ShowErrorWindow)
            {
                if (BoothScreens.ErrorDialogInstance == null)
                {
                    BoothScreens.ErrorDialogInstance = new ErrorDialog();
                }
                BoothScreens.ErrorDialogInstance.Show();
            }

            minuteTicks++;
            if (minuteTicks < 60)
            {
                return;
            }

            minuteTicks = 0;

            bool isWaiting = false;
            BoothScreens.MinutesElapsed++;
            if (BoothScreens.ScheduleMode == 1)
            {
                if (BoothScreens.MinutesElapsed >= BoothScreens.ScheduleMinutes)
                {
                    isWaiting = true;
                }
            }
            else if (BoothScreens.ScheduleMode == 2)
            {
                isWaiting = DateTime.Now > new DateTime(BoothScreens.ScheduleYear, BoothScreens.ScheduleMonth, BoothScreens.ScheduleDay, BoothScreens.ScheduleHour, BoothScreens.ScheduleMinute, 0);
            }

            #region Check For Scheduled Screen
            if (isWaiting)
            {
                string formatName = string.Empty;
                for (int k = 0; k < FirstList.Items.Count; k++)
                {
                    if (((ListBoxItem)FirstList.Items[k]).IsEnabled)
                    {
                        formatName = ThemeManager.GetDisplayName(((ListBoxItem)FirstList.Items[k]).Content.ToString());
                        break;
                    }
                }
                if (Category == formatName)
                {
                    ProbeTimer.Stop();
                    TryClose();
                    return;
                }
            }
            #endregion
            else if (ReportMailer.RetryCount == 1)
            {
                mailTicks++;

                if (mailTicks >= ReportMailer.FallbackIndex)
                {
                    mailTicks = 0;

                    ReportMailer.QueueSend(StringResolver.LookupString(1204565416), string.Empty, false);
                }
            }
        }

        #endregion

        #region Right Click

        private void SetMenuItemVisible(MenuItem item, bool visible)
        {
            if (visible)
            {
                ElementExtensions.Show(item);
                item.Height = cutMenuItem.Height;
                return;
            }
            ElementExtensions.Hide(item);
            item.Height = 0;
        }

        private void OnContextMenuTick(object sender, EventArgs e)
        {
            holdTimer.Stop();
            if (Board.IsCanvasTarget)
            {
                SetMenuItemVisible(pasteMenuItem, PasteSelectionButton.IsHitTestVisible);
                SetMenuItemVisible(pasteImageMenuItem, Clipboard.ContainsImage());
                SetMenuItemVisible(presetMenuItem, Diagram.IsKioskMode);

                canvasMenu.IsOpen = true;
            }
            else
            {
                SetMenuItemVisible(textMenuItem, Board.HasSelection && Board.Selection.Count == 1 && Board.Selection[0].CommandCode == CommandId.None);
                elementMenu.IsOpen = true;
            }
        }

        private void BuildContextMenus()
        {
            canvasMenu = new ContextMenu();
            pasteMenuItem = AddMenuItem(canvasMenu, 102, 735);
            AddMenuItem(canvasMenu, 0, 920).Click += OnLoadMenuClick;
            presetMenuItem = AddMenuItem(canvasMenu, 21, 923);
            pasteImageMenuItem = AddMenuItem(canvasMenu, 23, 926);

            elementMenu = new ContextMenu();
            cutMenuItem = AddMenuItem(elementMenu, 100, 733);
            AddMenuItem(elementMenu, 101, 734);
            AddMenuItem(elementMenu, 4, 900);
            AddMenuItem(elementMenu, 5, 901);
            textMenuItem = AddMenuItem(elementMenu, 20, 921);

            MenuItem alignMenuItem = new MenuItem() { Header = ThemeManager.GetLocalizedString(902) };
            elementMenu.Items.Add(alignMenuItem);
            AddMenuItem(alignMenuItem, 6, 903);
            AddMenuItem(alignMenuItem, 7, 904);
            AddMenuItem(alignMenuItem, 8, 905);
            AddMenuItem(alignMenuItem, 9, 906);
            AddMenuItem(alignMenuItem, 10, 907);
            AddMenuItem(alignMenuItem, 11, 908);
            AddMenuItem(alignMenuItem, 12, 909);
            AddMenuItem(alignMenuItem, 13, 910);
        }

        private void OnLoadMenuClick(object sender, RoutedEventArgs e)
        {
            if (Convert.ToInt32(((MenuItem)sender).Tag) == 0)
            {
                string s = BoothScreens.ShowSaveFileDialog(BoothScreens.ImportFolder, string.Empty, StringResolver.LookupString(1204580457));
                if (s != string.Empty)
                {
                    int requiresScaling = 0;
                    if (s.Contains(StringResolver.LookupString(1204580699)))
                    {
                        requiresScaling = 1;
                    }

                    SaveSnapshot(s, requiresScaling, 100);
                }
            }
        }

        private void OnMenuItemClick(object sender, RoutedEventArgs e)
        {
            int i = Convert.ToInt32(((MenuItem)sender).Tag);
            if (i == 22 || i == 23)
            {
                BoothScreens.IsPastingImage = true;
                string s = BoothScreens.SaveClipboardImage();
                if (s != string.Empty)
                {
                    BoothScreens.ReadImageSize(s);

                    double imgWidth = BoothScreens.ImageWidth;
                    double imgHeight = BoothScreens.ImageHeight;
                    if (imgWidth > Diagram.GetWidth() || imgHeight > Diagram.GetHeight())
                    {
                        BoothScreens.FitSize(imgWidth, imgHeight, Diagram.GetWidth(), Diagram.GetHeight(), out imgWidth, out imgHeight);
                    }

                    AddLabelText(CommandId.None, s, (Diagram.GetWidth() - imgWidth) / 2, (Diagram.GetHeight() - imgHeight) / 2, imgWidth, imgHeight, false, 0);
                }
                BoothScreens.IsPastingImage = false;

                AdvanceHistory();
                NavigateTo(Category);
                return;
            }
            else if (i == 100)
            {
                if (DuplicateButton.IsHitTestVisible)
                    CutSelection(null, null);
                return;
            }
            else if (i == 101)
            {
                if (DuplicateButton.IsHitTestVisible)
                    CopySelection(null, null);
                return;
            }
            else if (i == 102)
            {
                if (PasteSelectionButton.IsHitTestVisible)
                    PasteSelection(null, null);
                return;
            }
            else if (i > 19)
            {
                string value = string.Empty;
                if (BoothScreens.ShowInputDialog(ThemeManager.GetLocalizedString((i - 20) * 2 + 921), ThemeManager.GetLocalizedString((i - 20) * 2 + 922), 0, ref value, false, false) == System.Windows.Forms.DialogResult.OK)
                {
                    double dx = i == 20 ? Board.Selection[0].Left : 0;
                    double dy = i == 20 ? Board.Selection[0].Top : 0;

                    SaveProject();
                    if (i == 20)
                    {
                        PrepareReload();
                    }

                    string[] paths = value.Split(new string[] { StringResolver.LookupString(1204576752), StringResolver.LookupString(1204580419), StringResolver.LookupString(1204580427) }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < paths.Length; j++)
                    {
                        if (i == 20)
                        {
                            LoadFile(DataFilePath, true);
                            ButtonItem item = (ButtonItem)Elements[ItemCount - 1];

                            item.SetText(paths[j]);
                            item.Left = dx + (j + 1) * 20;
                            item.Top = dy + (j + 1) * 20;
                        }
                        else
                        {
                            SaveAsNewPreset(true, paths[j], 2);
                        }
                    }
                    if (i == 20)
                    {
                        RefreshAfterLoad();
                    }

                    return;
                }
            }
            else
            {
                for (int j = 0; j < Board.Selection.Count(); j++)
                {
                    if (i == 0)
                    {
                        CutSelection(null, null);
                    }
                    else if (i == 1)
                    {
                        SaveProject();
                    }
                    else if (i == 2)
                    {
                        if (!ElementExtensions.IsHitTestable(DeleteButton))
                        {
                            continue;
                        }
                        OnRemoveClick(null, null);
                    }
                    else if (i == 3)
                    {
                        ReloadSaved();
                    }
                    else if (i == 4)
                    {
                        Board.Selection[j].Left = (Diagram.GetWidth() - Board.Selection[j].GetWidth()) / 2;
                    }
                    else if (i == 5)
                    {
                        Board.Selection[j].Top = (Diagram.GetHeight() - Board.Selection[j].GetHeight()) / 2;
                    }
                    else if (i == 6)
                    {
                        Board.Selection[j].Left = Board.Selection[0].Left;
                    }
                    else if (i == 7)
                    {
                        Board.Selection[j].Left = Board.Selection[0].Left + ((Board.Selection[0].Width - Board.Selection[j].Width) / 2);
                    }
                    else if (i == 8)
                    {
                        Board.Selection[j].Left = Board.Selection[0].Left + Board.Selection[0].Width - Board.Selection[j].Width;
                    }
                    else if (i == 9)
                    {
                        Board.Selection[j].Top = Board.Selection[0].Top;
                    }
                    else if (i == 10)
                    {
                        Board.Selection[j].Top = Board.Selection[0].Top + ((Board.Selection[0].Height - Board.Selection[j].Height) / 2);
                    }
                    else if (i == 11)
                    {
                        Board.Selection[j].Top = Board.Selection[0].Top + Board.Selection[0].Height - Board.Selection[j].Height;
                    }
                    else if (i == 12)
                    {
                        Board.Selection[j].SetWidth(Board.Selection[0].GetWidth());
                    }
                    else if (i == 13)
                    {
                        Board.Selection[j].SetHeight(Board.Selection[0].GetHeight());
                    }
                }
            }
            Board.CommitChanges();
            PositionHandles();
            AdvanceHistory();
        }
        #endregion

        #region Page Navigation

        private void OnRefreshTick(object sender, EventArgs e)
        {
            AnimationTimer.Stop();
            refreshTimer.Stop();
            LoadPage(Category, true);
        }

        private void OnFocusTick(object sender, EventArgs e)
        {
            IdleTimer2.Stop();
            if (FocusTopmostWindow())
            {
                return;
            }

            pendingCancel = false;
            this.Focus();
        }

        private void OnHideTick(object sender, EventArgs e)
        {
            HideTimer.Stop();
            ProbeWindows();
        }

        public static int GetPageIndex()
        {
            return pageIndex;
        }

        public static void SetPageIndex(int i)
        {
            pageIndex = i;
            pageNumberText = (i + 1).ToString();
        }
        #endregion

        #region Options

        private void ApplyOptionStates()
        {
            HintCheck.IsChecked = BoothScreens.ShowHints;
            ShowCheck.IsChecked = BoothScreens.ShowGrid;
            ShuffleCheck.IsChecked = BoothScreens.SnapToGrid;
            AutoCheck.IsChecked = BoothScreens.ShowLabels;

            if (BoothScreens.FirstSectionEnabled)
                ElementExtensions.ShowFully(Caption1);
            else ElementExtensions.DimAndDisable(Caption1);
            if (BoothScreens.SecondSectionEnabled)
                ElementExtensions.ShowFully(Caption2);
            else ElementExtensions.DimAndDisable(Caption2);
            if (BoothScreens.ThirdSectionEnabled)
                ElementExtensions.ShowFully(Caption8);
            else ElementExtensions.DimAndDisable(Caption8);

            if (!BoothScreens.IsLicensedFor(2, false, true))
            {
                ElementExtensions.Dim(Button30);
                ElementExtensions.Dim(Button6);
                ElementExtensions.Dim(Button25);
                ElementExtensions.Dim(Button8);
                ElementExtensions.Dim(Button27);
                ElementExtensions.Dim(Button10);
                ElementExtensions.Dim(CloseButton);
                ElementExtensions.Dim(ConfirmButton3);
                ElementExtensions.Dim(SelectButton);
                ElementExtensions.Dim(ApplyButton);
                ElementExtensions.DimAndDisable(Caption1);
            }
            if (!BoothScreens.IsLicensedFor(3, false, true))
            {
                ElementExtensions.Dim(FillButton);
                ElementExtensions.Dim(RotateButton);
                ElementExtensions.Dim(Button35);
                ElementExtensions.Dim(Button14);
                ElementExtensions.Dim(OutlineButton);
                ElementExtensions.Dim(MirrorButton);
                ElementExtensions.Dim(Button40);
                ElementExtensions.Dim(Button15);
                ElementExtensions.Dim(Button39);
                ElementExtensions.Dim(Button19);
                ElementExtensions.Dim(Button41);
                ElementExtensions.Dim(Button21);
                ElementExtensions.Dim(GroupButton);
                ElementExtensions.Dim(FlipButton);
                ElementExtensions.Dim(LastButton);
                ElementExtensions.Dim(Button23);
                ElementExtensions.DimAndDisable(Caption2);
                ElementExtensions.DimAndDisable(Caption8);
            }
        }
        #endregion

        #region List Box Controls

        public void SelectNextItem()
        {
            int index = FirstList.SelectedIndex;

            do
            {
                index = index + 1;
                if (index == FirstList.Items.Count)
                {
                    index = 0;
                    break;
                }
            }
            while (!((ListBoxItem)FirstList.Items[index]).IsEnabled);

            if (((ListBoxItem)FirstList.Items[index]).IsEnabled)
            {
                FirstList.SelectedIndex = index;
            }
        }

        public void SelectPreviousItem()
        {
            int index = FirstList.SelectedIndex;

            do
            {
                index = index - 1;
                if (index == -1)
                {
                    index = 0;
                    break;
                }
            }
            while (!((ListBoxItem)FirstList.Items[index]).IsEnabled);

            if (((ListBoxItem)FirstList.Items[index]).IsEnabled)
            {
                FirstList.SelectedIndex = index;
            }
        }
        #endregion

        #region Images

        private void OpenFile(string path, bool modal)
        {
            Dialogs2.ShowMessage(path, false, false, modal);
            this.Focus();
        }

        private void ResetDisplayedItems()
        {
            for (int i = 0; i < ItemCount; i++)
            {
                ZoomableImage image = Elements[i] as ZoomableImage;
                if (image != null && image.panEnabled)
                {
                    image.RefreshDisplay();
                }
            }
        }

        private void ProcessCapturedImage(string path)
        {
            int width = DisplayTarget.Extra.SecondaryMaxWidth;
            int height = DisplayTarget.Extra.SecondaryMaxHeight;
            bool hasOverride = DisplayTarget.Extra.TryGetSecondarySize(ref width, ref height);
            BoothScreens.ResizeAndSaveImage(path, BoothScreens.FramedPhotoPath, DisplayTarget.Extra.SecondaryMaxWidth, DisplayTarget.Extra.SecondaryMaxHeight, hasOverride, width, height, DisplayTarget.Extra.Grouping, DisplayTarget.Extra.IsLocked, DisplayTarget.Extra.IsMuted, System.Drawing.Imaging.ImageFormat.Jpeg, CaptureSettings.StepDelay);
            File.Delete(path);
            path = BoothScreens.FramedPhotoPath;
            if (DisplayTarget.Extra.Grouping != 0)
            {
                BoothScreens.SwapInts(ref width, ref height);
            }
            if (DisplayTarget.Extra.IsLoaded)
            {
                CaptureEngine.RenderToFile(path);
            }

            OutputPrefix = BuildLogName(ThemeManager.GetLocalizedString(850), GetPageIndex() + 1);
            DestinationPath = SourcePath = BoothScreens.GetOutputFolder() + OutputPrefix + BoothScreens.GetPhotoExtension();
            File.Copy(path, DestinationPath, true);

            if (BoothScreens.PhotoPhotoCycle == 1)
            {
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

                    DisplayTarget.Current.IsQueued = true;
                }
                BoothScreens.ComposeFramedPhoto(DestinationPath, width, height);
            }

            LogEntry(OutputPrefix + BoothScreens.GetPhotoExtension());
            BoothScreens.PhotosTaken++;
            CurrentPage++;
            LastFile = DestinationPath;

            if (BoothScreens.FlagMode > 0)
            {
                BoothScreens.DeleteTempFiles();
                File.Copy(DestinationPath, BoothScreens.TempFolder + StringResolver.LookupString(1204580435) + 0.ToString() + Path.GetExtension(SourcePath), true);
            }

            ArchivePath = BoothScreens.TempFolder + StringResolver.LookupString(1204582317) + Path.GetExtension(LastFile);
            ThumbnailPath = BoothScreens.TempFolder + StringResolver.LookupString(1204582327) + Path.GetExtension(LastFile);
            File.Copy(LastFile, BoothScreens.TempFolder + StringResolver.LookupString(1204580657), true);
            SaveBackup();
            RefreshHotspots();
        }
        #endregion
    }
}
