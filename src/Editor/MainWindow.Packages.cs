using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace Editor
{
    public sealed partial class MainWindow : Window
    {
        private void ApplyStep(int step)
        {
            Color color = Colors.Black;
            switch (step)
            {
                case 0:
                    MainWindow.Diagram.ResetDefaults();
                    if (BoothScreens.UseBlackBackground)
                    {
                        MainWindow.Diagram.SetBackgroundType(0);
                        MainWindow.Diagram.SetBackgroundColor(Colors.Black);
                    }
                    else
                    {
                        MainWindow.Diagram.SetBackgroundType(2);
                        MainWindow.Diagram.SetBackgroundImage(BoothScreens.BackgroundImage);
                    }
                    color = BoothScreens.ForegroundColor;
                    break;
                case 1:
                    MainWindow.Diagram.ResetDefaults();
                    ApplyOptionsFor(MainWindow.Diagram, 1);
                    break;
                case -1:
                    break;
            }
            for (int i = 0; i < MainWindow.ItemCount; i++)
            {
                if (step == 0)
                {
                    if (MainWindow.Elements[i] is ButtonItem || MainWindow.Elements[i] is Arrow2)
                    {
                        MainWindow.Elements[i].SetFillMode(0);
                        MainWindow.Elements[i].SetForeColor(color);
                    }
                    else
                    {
                        ImageViewer imageViewer = MainWindow.Elements[i] as ImageViewer;
                        if (imageViewer != null)
                        {
                            MainWindow.Elements[i].SetFilePath(BoothScreens.PlaceholderImage);
                            imageViewer.SetStamp(BoothScreens.StampText);
                        }
                        else if (MainWindow.Elements[i] is ZoomableImage)
                        {
                            MainWindow.Elements[i].SetBorderColor(color);
                        }
                    }
                }
                else if (step > 1 && MainWindow.Elements[i].Mode == MainWindow.SelectedLayer)
                {
                    bool matches = false;
                    if (MainWindow.SelectedKind == MediaKind.Nothing && MainWindow.Elements[i].Kind == MediaKind.Nothing)
                    {
                        matches = true;
                    }
                    if (MainWindow.SelectedKind != MediaKind.Nothing && MainWindow.Elements[i].Kind != MediaKind.Nothing)
                    {
                        matches = true;
                    }
                    if (matches)
                    {
                        ApplyOptionsFor(MainWindow.Elements[i], step);
                    }
                }
            }
            AdvanceHistory();
        }

        public void SetOwnerHandle(System.Windows.Forms.Form form)
        {
            try
            {
                new WindowInteropHelper(Window.GetWindow(this))
                {
                    Owner = form.Handle
                };
            }
            catch
            {
            }
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (BoothScreens.UseExternalRecorder)
                {
                    BoothScreens.ExternalRecorder = new CaptureForm2();
                    BoothScreens.ExternalRecorder.EmbedInWindow(new WindowInteropHelper(Window.GetWindow(this)).EnsureHandle());
                }
            }
            catch
            {
            }
        }

        private void SetDiagramSize(double width, double height)
        {
            MainWindow.Diagram.SetWidth(width);
            MainWindow.Diagram.SetHeight(height);
            AdvanceHistory();
        }

        private void ExtractArchive()
        {
            string text = string.Empty;
            List<string> list = new List<string>();
            ExtractState state = new ExtractState();
            state.Values = new List<string>();
            state.Names = new List<string>();
            state.Parts = null;
            Hide();
            BoothScreens.ImportSummary = ThemeManager.GetLocalizedString(82) + StringResolver.LookupString(1204579411);
            Ionic.Zip.ZipFile zipFile = Ionic.Zip.ZipFile.Read(BoothScreens.PackagePath);
            foreach (Ionic.Zip.ZipEntry current in zipFile.Entries)
            {
                if (current.FileName.Contains(StringResolver.LookupString(1204581781)))
                {
                    if (File.Exists(BoothScreens.EventsFolder + current.FileName))
                    {
                        list.Add(current.FileName);
                    }
                    BoothScreens.ImportSummary += Path.GetFileNameWithoutExtension(current.FileName) + StringResolver.LookupString(1204581856);
                }
            }
            BoothScreens.ImportSummary = BoothScreens.TakeLeft(BoothScreens.ImportSummary, BoothScreens.ImportSummary.Length - 2) + StringResolver.LookupString(1204579411);
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    text += Path.GetFileNameWithoutExtension(list[i]);
                    if (i < list.Count - 1)
                    {
                        text += StringResolver.LookupString(1204581856);
                    }
                }
                if (!Dialogs2.Confirm(text + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(81)))
                {
                    BoothScreens.PendingAction = 99;
                    MainWindow.RetryTimer.Start();
                    return;
                }
            }
            DisposeItems();
            list.Clear();
            foreach (Ionic.Zip.ZipEntry current2 in zipFile.Entries)
            {
                if (current2.FileName.Contains(StringResolver.LookupString(1204581866)))
                {
                    current2.Extract(BoothScreens.TempFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    state.Parts = File.ReadAllLines(BoothScreens.TempFolder + StringResolver.LookupString(1204581866));
                    BoothScreens.ImportSummary = BoothScreens.ImportSummary + StringResolver.LookupString(1204576752) + ThemeManager.GetLocalizedString(83) + Path.GetFileNameWithoutExtension(state.Parts[1]);
                }
                else if (current2.FileName.Contains(StringResolver.LookupString(1204581781)))
                {
                    current2.Extract(BoothScreens.EventsFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    list.Add(current2.FileName);
                }
                else if (current2.FileName.Contains('/') == true)
                {
                    string targetPath = BoothScreens.MediaFolder + current2.FileName.Replace('/', '\\');
                    state.Names.Add(targetPath.ToLower());
                    bool canWrite = true;
                    if (File.Exists(targetPath))
                    {
                        canWrite = !BoothScreens.IsFileLocked(targetPath, FileAccess.Write);
                    }
                    if (canWrite)
                    {
                        current2.Extract(BoothScreens.MediaFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    }
                }
            }
            BoothScreens.ShowProgressText(string.Empty, false);
            BoothScreens.IsBusy = true;
            BoothScreens.SuppressRefresh = true;
            ElementExtensions.Hide(MainWindow.Diagram.foregroundCanvas);
            ElementExtensions.DimAndDisable(FramePanel);
            ElementExtensions.DimAndDisable(GridCanvas);
            ElementExtensions.DimAndDisable(FirstCanvas);
            ElementExtensions.DimAndDisable(BottomPanel);
            ElementExtensions.DimAndDisable(MainWindow.Board);
            for (int j = 0; j < list.Count; j++)
            {
                double fileProgress = (double)j / (double)list.Count;
                BoothScreens.LoadEvent(BoothScreens.EventsFolder + list[j]);
                RebuildOptionLists(string.Empty);
                for (int k = 0; k < ActiveList.Items.Count; k++)
                {
                    string pageName = ThemeManager.GetDisplayName(((ListBoxItem)ActiveList.Items[k]).Content.ToString());
                    if (pageName != StringResolver.LookupString(1204578051))
                    {
                        if (pageName == StringResolver.LookupString(1204576433) || pageName == StringResolver.LookupString(1204576384))
                        {
                            for (int l = 0; l < RecordNavigator.Records.Count; l++)
                            {
                                RecordNavigator.CurrentIndex = l;
                                RecordNavigator.LoadCurrent();
                                NavigateTo(pageName);
                            }
                        }
                        else
                        {
                            NavigateTo(pageName);
                        }
                        CollectReferencedFiles(MainWindow.Diagram, ref state);
                        for (int m = 0; m < MainWindow.ItemCount; m++)
                        {
                            CollectReferencedFiles(MainWindow.Elements[m], ref state);
                            if (MainWindow.Elements[m].SourceType == 0)
                            {
                                TryResolveFile(ref MainWindow.Elements[m].ImageFile, ref state);
                            }
                            TryResolveFile(ref MainWindow.Elements[m].SoundFile, ref state);
                            TryResolveFile(ref MainWindow.Elements[m].MediaFile, ref state);
                            TryResolveFile(ref MainWindow.Elements[m].BackgroundFile, ref state);
                            TryResolveFile(ref MainWindow.Elements[m].OverlayFile, ref state);
                            Command command = MainWindow.Elements[m] as Command;
                            if (command != null)
                            {
                                for (int n = 0; n < command.Items.Count; n++)
                                {
                                    text = command.Items[n];
                                    if (TryResolveFile(ref text, ref state))
                                    {
                                        command.Items[n] = text;
                                    }
                                }
                            }
                            else
                            {
                                ItemEntry entry = MainWindow.Elements[m] as ItemEntry;
                                if (entry != null && !(entry is Arrow2) && entry.EntryType == 1)
                                {
                                    for (int optionIndex = 0; optionIndex < entry.Options.Count; optionIndex++)
                                    {
                                        text = entry.Options[optionIndex];
                                        if (TryResolveFile(ref text, ref state))
                                        {
                                            entry.Options[optionIndex] = text;
                                        }
                                    }
                                    for (int valueIndex = 0; valueIndex < entry.Answers.Count; valueIndex++)
                                    {
                                        text = entry.Answers[valueIndex];
                                        if (TryResolveFile(ref text, ref state))
                                        {
                                            entry.Answers[valueIndex] = text;
                                        }
                                    }
                                }
                            }
                            if (MainWindow.Elements[m].Kind == MediaKind.PlayEvent)
                            {
                                TryResolveFile(ref MainWindow.Elements[m].Target, ref state);
                            }
                        }
                        AdvanceHistory();
                        double pageProgress = (double)(k + 1) / ActiveList.Items.Count / (double)list.Count;
                        ProgressSplash.ProgressValue = (int)((fileProgress + pageProgress) * 100.0);
                        ProgressSplash.StatusText = ThemeManager.GetLocalizedString(78) + StringResolver.LookupString(1204579411) + Path.GetFileNameWithoutExtension(BoothScreens.EventFile);
                    }
                }
                for (int recordIndex = 0; recordIndex < RecordNavigator.Records.Count; recordIndex++)
                {
                    string[] fields = RecordNavigator.Records[recordIndex].Split(new char[]
                    {
                        'ÿ'
                    });
                    RecordNavigator.Records[recordIndex] = string.Empty;
                    for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++)
                    {
                        text = fields[fieldIndex];
                        if (TryResolveFile(ref text, ref state))
                        {
                            fields[fieldIndex] = text;
                        }
                        RecordNavigator.Records[recordIndex] += fields[fieldIndex];
                        if (fieldIndex < fields.Length - 1)
                        {
                            RecordNavigator.Records[recordIndex] += BoothScreens.FieldSeparator;
                        }
                    }
                }
                for (int screenIndex = 0; screenIndex < BoothScreens.ScreenFileCount; screenIndex++)
                {
                    if (BoothScreens.ScreenFiles[screenIndex].ToLower().Contains(StringResolver.LookupString(1204581781)))
                    {
                        TryResolveFile(ref BoothScreens.ScreenFiles[screenIndex], ref state);
                    }
                }
                TryResolveFile(ref BoothScreens.StartFile, ref state);
                if (BoothScreens.FirstSourceMode == 3)
                {
                    BoothScreens.FirstSourceFile = BoothScreens.EventsFolder + Path.GetFileName(BoothScreens.FirstSourceFile);
                }
                if (BoothScreens.SecondSourceMode == 3)
                {
                    BoothScreens.SecondSourceFile = BoothScreens.EventsFolder + Path.GetFileName(BoothScreens.SecondSourceFile);
                }
                if (BoothScreens.ThirdSourceMode == 3)
                {
                    BoothScreens.ThirdSourceFile = BoothScreens.EventsFolder + Path.GetFileName(BoothScreens.ThirdSourceFile);
                }
                BoothScreens.SaveEvent();
            }
            if (state.Parts != null)
            {
                BoothScreens.LoadEvent(BoothScreens.EventsFolder + state.Parts[1]);
            }
            FinishOperation();
        }

        private void PackProject()
        {
            var state = new ExtractState2();
            state.Owner = this;
            Hide();
            state.TargetPath = BoothScreens.EnsureTrailingSlash(Path.GetDirectoryName(BoothScreens.EventFile).ToLower());
            string text = BoothScreens.TempFolder + StringResolver.LookupString(1204581866);
            state.Suffix = BoothScreens.MediaFolder.ToLower();
            string contents = state.Suffix + StringResolver.LookupString(1204576752) + Path.GetFileName(BoothScreens.EventFile);
            state.Prefix = BoothScreens.SharedFolder.ToLower();
            state.Destination = BoothScreens.AppFolderName + StringResolver.LookupString(1204564566) + ThemeManager.GetLocalizedString(19999) + StringResolver.LookupString(1204564239) + ThemeManager.GetLocalizedString(70) + StringResolver.LookupString(1204564239) + Path.GetFileNameWithoutExtension(BoothScreens.PackagePath);
            BoothScreens.IsBusy = true;
            BoothScreens.SuppressRefresh = true;
            ElementExtensions.Hide(MainWindow.Diagram.foregroundCanvas);
            ElementExtensions.DimAndDisable(FramePanel);
            ElementExtensions.DimAndDisable(GridCanvas);
            ElementExtensions.DimAndDisable(FirstCanvas);
            ElementExtensions.DimAndDisable(BottomPanel);
            ElementExtensions.DimAndDisable(MainWindow.Board);
            state.Archive = new Ionic.Zip.ZipFile
            {
                AlternateEncoding = Encoding.UTF8,
                AlternateEncodingUsage = Ionic.Zip.ZipOption.AsNecessary
            };
            state.Found = new List<string>();
            state.FileCount = 0;
            state.EntryNames = new List<string>();
            List<string> list = new List<string>();
            state.Missing = new List<string>();
            state.Skipped = new List<string>();
            string originalFile = BoothScreens.EventFile;
            state.Found.Add(originalFile.ToLower());
            state.EntryNames.Add(originalFile.ToLower());
            do
            {
                BoothScreens.LoadEvent(state.Found[state.FileCount]);
                RebuildOptionLists(string.Empty);
                CollectPackageFiles(ref state);
            }
            while (!ProgressSplash.wasCancelled && ++state.FileCount < state.Found.Count);
            if (!ProgressSplash.wasCancelled)
            {
                File.WriteAllText(text, contents);
                state.Archive.AddFile(text, StringResolver.LookupString(1204564239));
                if (!File.Exists(BoothScreens.preferencesFile))
                {
                    BoothScreens.WriteReport();
                }
                state.Archive.AddFile(BoothScreens.preferencesFile, StringResolver.LookupString(1204564239));
                state.Archive.Save(BoothScreens.PackagePath);
                string contents2 = ThemeManager.GetLocalizedString(77) + BoothScreens.PackagePath + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(87) + StringResolver.LookupString(1204576752);
                foreach (string current in state.Found)
                {
                    contents2 = contents2 + StringResolver.LookupString(1204576752) + current;
                }
                if (state.Skipped.Count > 0)
                {
                    contents2 = contents2 + StringResolver.LookupString(1204581886) + ThemeManager.GetLocalizedString(88) + StringResolver.LookupString(1204576752) + ThemeManager.GetLocalizedString(89) + StringResolver.LookupString(1204576752);
                    foreach (string current2 in state.Skipped)
                    {
                        contents2 = contents2 + StringResolver.LookupString(1204576752) + current2;
                    }
                }
                if (state.Missing.Count > 0)
                {
                    contents2 = contents2 + StringResolver.LookupString(1204581886) + ThemeManager.GetLocalizedString(90) + StringResolver.LookupString(1204576752);
                    foreach (string current3 in state.Missing)
                    {
                        contents2 = contents2 + StringResolver.LookupString(1204576752) + current3;
                    }
                }
                if (list.Count > 0)
                {
                    contents2 = contents2 + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(91) + StringResolver.LookupString(1204576752);
                    foreach (string current4 in list)
                    {
                        contents2 = contents2 + StringResolver.LookupString(1204576752) + current4;
                    }
                }
                string reportFile = BoothScreens.TempFolder + ThemeManager.GetLocalizedString(92) + StringResolver.LookupString(1204576661);
                File.WriteAllText(reportFile, contents2);
                Process.Start(reportFile);
            }
            BoothScreens.LoadEvent(originalFile);
            FinishOperation();
        }

        private void FinishOperation()
        {
            RebuildOptionLists(string.Empty);
            BoothScreens.Shell.UpdateTitle();
            BoothScreens.IsBusy = false;
            BoothScreens.SuppressRefresh = false;
            ResetSelection();
            ElementExtensions.Show(MainWindow.Diagram.foregroundCanvas);
            ElementExtensions.ShowFully(FramePanel);
            ElementExtensions.ShowFully(GridCanvas);
            ElementExtensions.ShowFully(FirstCanvas);
            ElementExtensions.ShowFully(BottomPanel);
            ElementExtensions.ShowFully(MainWindow.Board);
            MainWindow.RetryTimer.Start();
        }

        private void ImportProject()
        {
            BoothScreens.IsBusy = true;
            BoothScreens.SuppressRefresh = true;
            ElementExtensions.Hide(MainWindow.Diagram.foregroundCanvas);
            ElementExtensions.DimAndDisable(FramePanel);
            ElementExtensions.DimAndDisable(GridCanvas);
            ElementExtensions.DimAndDisable(FirstCanvas);
            ElementExtensions.DimAndDisable(BottomPanel);
            ElementExtensions.DimAndDisable(MainWindow.Board);
            BoothScreens.ImportReport = string.Empty;
            BoothScreens.ShowProgressText(ThemeManager.GetLocalizedString(815), false);
            for (int i = 0; i < ActiveList.Items.Count; i++)
            {
                string text = ThemeManager.GetDisplayName(((ListBoxItem)ActiveList.Items[i]).Content.ToString());
                if (text != StringResolver.LookupString(1204578051))
                {
                    if (text == StringResolver.LookupString(1204576433) || text == StringResolver.LookupString(1204576384))
                    {
                        for (int j = 0; j < RecordNavigator.Records.Count; j++)
                        {
                            RecordNavigator.CurrentIndex = j;
                            RecordNavigator.LoadCurrent();
                            NavigateTo(text);
                        }
                    }
                    else
                    {
                        NavigateTo(text);
                    }
                    for (int k = 0; k < MainWindow.ItemCount; k++)
                    {
                        DrawableElement element = MainWindow.Elements[k];
                        if (element is BannerItem)
                        {
                            if (element.SourceType == 0)
                            {
                                element.ImageFile = BoothScreens.ImportFile(MainWindow.Elements[k].ImageFile);
                            }
                        }
                        else if (element is MediaPreviewControl)
                        {
                            if (element.SourceType == 0)
                            {
                                element.MediaFile = BoothScreens.ImportFile(element.MediaFile);
                            }
                        }
                        else
                        {
                            BrowserPanel browser = element as BrowserPanel;
                            if (browser != null)
                            {
                                browser.currentAddress = BoothScreens.ImportFile(browser.currentAddress);
                            }
                        }
                        if (element.GetMediaEnabled())
                        {
                            element.SoundFile = BoothScreens.ImportFile(element.SoundFile);
                        }
                        if (element.GetBackgroundType() == 2)
                        {
                            element.BackgroundFile = BoothScreens.ImportFile(element.BackgroundFile);
                        }
                        else if (element.GetBackgroundType() == 3)
                        {
                            element.MediaFile = BoothScreens.ImportFile(element.MediaFile);
                        }
                        if (element.GetOverlayKind() == 2)
                        {
                            element.OverlayFile = BoothScreens.ImportFile(element.OverlayFile);
                        }
                        Command command = element as Command;
                        if (command != null)
                        {
                            for (int l = 0; l < command.Items.Count; l++)
                            {
                                command.Items[l] = BoothScreens.ImportFile(command.Items[l]);
                            }
                        }
                        else
                        {
                            ItemEntry entry = element as ItemEntry;
                            if (entry != null && !(entry is Arrow2) && entry.EntryType == 1)
                            {
                                for (int optionIndex = 0; optionIndex < entry.Options.Count; optionIndex++)
                                {
                                    entry.Options[optionIndex] = BoothScreens.ImportFile(entry.Options[optionIndex]);
                                }
                                for (int valueIndex = 0; valueIndex < entry.Answers.Count; valueIndex++)
                                {
                                    entry.Answers[valueIndex] = BoothScreens.ImportFile(entry.Answers[valueIndex]);
                                }
                            }
                        }
                    }
                    ProgressSplash.ProgressValue = (i + 1) * 100 / ActiveList.Items.Count;
                }
            }
            BoothScreens.IsBusy = false;
            BoothScreens.SuppressRefresh = false;
            ResetSelection();
            ElementExtensions.Show(MainWindow.Diagram.foregroundCanvas);
            ElementExtensions.ShowFully(FramePanel);
            ElementExtensions.ShowFully(GridCanvas);
            ElementExtensions.ShowFully(FirstCanvas);
            ElementExtensions.ShowFully(BottomPanel);
            ElementExtensions.ShowFully(MainWindow.Board);
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + StringResolver.LookupString(1204564239) + BoothScreens.AppFolderName + StringResolver.LookupString(1204564239);
            string targetFile = folder + Path.GetFileName(BoothScreens.EventFile);
            BoothScreens.EventsFolder = folder;
            if (File.Exists(targetFile))
            {
                targetFile = BoothScreens.GetUniqueEventFile();
            }
            File.Copy(BoothScreens.EventFile, targetFile);
            BoothScreens.ImportReport = StringResolver.LookupString(1204581835) + BoothScreens.EventFile.ToLower() + StringResolver.LookupString(1204581846) + targetFile.ToLower() + StringResolver.LookupString(1204579411) + BoothScreens.ImportReport;
            BoothScreens.EventFile = targetFile;
            BoothScreens.SaveEvent();
            BoothScreens.Shell.UpdateTitle();
            string reportFile = BoothScreens.TempFolder + StringResolver.LookupString(1204581667);
            File.WriteAllText(reportFile, BoothScreens.ImportReport);
            Process.Start(reportFile);
            BoothScreens.ImportOnStartup = false;
        }

        public void RunSteps(int step, bool confirm)
        {
            if (confirm)
            {
                if (!Dialogs2.Confirm(ThemeManager.GetLocalizedString(814)))
                {
                    return;
                }
                BoothScreens.IsBusy = true;
                BoothScreens.SuppressRefresh = true;
                ElementExtensions.Hide(MainWindow.Diagram.foregroundCanvas);
                ElementExtensions.DimAndDisable(FramePanel);
                ElementExtensions.DimAndDisable(GridCanvas);
                ElementExtensions.DimAndDisable(FirstCanvas);
                ElementExtensions.DimAndDisable(BottomPanel);
                ElementExtensions.DimAndDisable(MainWindow.Board);
                double width = MainWindow.Diagram.GetWidth();
                double height = MainWindow.Diagram.GetHeight();
                BoothScreens.ShowProgressText(ThemeManager.GetLocalizedString(815), false);
                for (int i = 0; i < ActiveList.Items.Count; i++)
                {
                    string text = ThemeManager.GetDisplayName(((ListBoxItem)ActiveList.Items[i]).Content.ToString());
                    if (text != StringResolver.LookupString(1204578051))
                    {
                        if (text == StringResolver.LookupString(1204576433) || text == StringResolver.LookupString(1204576384))
                        {
                            for (int j = 0; j < RecordNavigator.Records.Count; j++)
                            {
                                RecordNavigator.CurrentIndex = j;
                                RecordNavigator.LoadCurrent();
                                NavigateTo(text);
                                if (step == -1)
                                {
                                    SetDiagramSize(width, height);
                                }
                                else
                                {
                                    ApplyStep(step);
                                }
                            }
                        }
                        else
                        {
                            NavigateTo(text);
                            if (step == -1)
                            {
                                SetDiagramSize(width, height);
                            }
                            else
                            {
                                ApplyStep(step);
                            }
                        }
                        ProgressSplash.ProgressValue = (i + 1) * 100 / ActiveList.Items.Count;
                    }
                }
                BoothScreens.IsBusy = false;
                BoothScreens.SuppressRefresh = false;
                ResetSelection();
                ElementExtensions.Show(MainWindow.Diagram.foregroundCanvas);
                ElementExtensions.ShowFully(FramePanel);
                ElementExtensions.ShowFully(GridCanvas);
                ElementExtensions.ShowFully(FirstCanvas);
                ElementExtensions.ShowFully(BottomPanel);
                ElementExtensions.ShowFully(MainWindow.Board);
                return;
            }
            ApplyStep(step);
        }

        private string BuildPath()
        {
            string text = BoothScreens.OutputRoot;
            if (MainWindow.Diagram.IsLocked)
            {
                text = text + ThemeManager.GetLocalizedString(862) + StringResolver.LookupString(1204564239);
            }
            else
            {
                text = text + ThemeManager.ReverseLookupName(MainWindow.Category) + StringResolver.LookupString(1204564239);
            }
            BoothScreens.CreateFolder(text);
            return text;
        }

        private void SetTimersEnabled(bool enabled)
        {
            MainWindow.ProbeTimer.IsEnabled = enabled;
            MainWindow.PollTimer.IsEnabled = enabled;
        }

        public void VerifyRatio(string file, int mode, bool silent, double width, double height)
        {
            bool rescale = false;
            string baseName = BoothScreens.TakeLeft(file, file.Length - 4);
            string[] spec = BoothScreens.SplitSpecList(File.ReadAllText(baseName + StringResolver.LookupString(1204580836)));
            double oldWidth = MainWindow.Diagram.GetWidth();
            double oldHeight = MainWindow.Diagram.GetHeight();
            double contentWidth = MainWindow.Diagram.GetPageWidth();
            double contentHeight = MainWindow.Diagram.GetPageHeight();
            double ratio = oldWidth / oldHeight;
            bool matches;
            double fileRatio;
            if (mode == 1)
            {
                if (silent)
                {
                    MainWindow.Diagram.SetWidth(width);
                    oldWidth = width;
                    MainWindow.Diagram.SetHeight(height);
                    oldHeight = height;
                    ratio = oldWidth / oldHeight;
                }
                fileRatio = BoothScreens.ParseDouble(spec[0]) / BoothScreens.ParseDouble(spec[1]);
                try
                {
                    if (Convert.ToBoolean(spec[3]))
                    {
                        fileRatio = BoothScreens.ParseDouble(spec[1]) / BoothScreens.ParseDouble(spec[0]);
                    }
                }
                catch
                {
                }
                matches = Math.Abs(fileRatio - ratio) < 0.01 || Math.Abs(1.0 / fileRatio - ratio) < 0.01;
            }
            else
            {
                fileRatio = BoothScreens.ParseDouble(spec[0]) / BoothScreens.ParseDouble(spec[1]);
                matches = Math.Abs(fileRatio - ratio) < 0.01;
            }
            if (!matches)
            {
                if (silent)
                {
                    rescale = true;
                }
                else
                {
                    rescale = Dialogs2.Confirm(ThemeManager.GetLocalizedString(721));
                }
                if (!rescale && !Dialogs2.Confirm(ThemeManager.GetLocalizedString(722)))
                {
                    Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(723), false, false, false);
                }
            }
            OpenDocument(baseName);
            if (!matches)
            {
                if (rescale)
                {
                    double scaleX = oldWidth / MainWindow.Diagram.GetWidth();
                    double scaleY = oldHeight / MainWindow.Diagram.GetHeight();
                    if (mode == 1)
                    {
                        MainWindow.Diagram.SetPageWidth(contentWidth);
                        MainWindow.Diagram.SetPageHeight(contentHeight);
                    }
                    else
                    {
                        MainWindow.Diagram.SetWidth(oldWidth);
                        MainWindow.Diagram.SetHeight(oldHeight);
                    }
                    for (int i = 0; i < MainWindow.ItemCount; i++)
                    {
                        MainWindow.Elements[i].Left *= scaleX;
                        MainWindow.Elements[i].Top *= scaleY;
                        DrawableElement element = MainWindow.Elements[i];
                        element.SetWidth(element.GetWidth() * scaleX);
                        element.SetHeight(element.GetHeight() * scaleY);
                    }
                    return;
                }
                if (mode == 1)
                {
                    MainWindow.Diagram.SetPageWidth(contentWidth);
                    MainWindow.Diagram.SetPageHeight(contentHeight);
                    return;
                }
                MainWindow.Diagram.SetWidth(oldWidth);
                MainWindow.Diagram.SetHeight(oldHeight);
            }
        }

        private void OnStateChanged(object sender, EventArgs e)
        {
            if (base.WindowState == WindowState.Normal && MainWindow.reopenPending)
            {
                SetTimersEnabled(true);
                MainWindow.reopenPending = false;
            }
        }

        private void LoadSelection(int step, bool confirm)
        {
            if (step > 1 && (MainWindow.Board.Selection.Count != 1 || MainWindow.Board.IsGroupSelected))
            {
                OpenFile(ThemeManager.GetLocalizedString(816), false);
                return;
            }
            MainWindow.SelectedLayer = MainWindow.Board.Selection[0].Mode;
            MainWindow.SelectedKind = MainWindow.Board.Selection[0].Kind;
            MainWindow.SelectedMode = MainWindow.Board.Selection[0].CommandCode;
            ButtonItem button = MainWindow.Board.Selection[0] as ButtonItem;
            if (button != null)
            {
                MainWindow.SelectedIndex = button.TextIndex;
            }
            else
            {
                MainWindow.SelectedIndex = -1;
            }
            MainWindow.SelectedParts = Regex.Split(MainWindow.Board.Selection[0].DescribeState(), StringResolver.LookupString(1204576752));
            RunSteps(step, confirm);
        }

        public void CloseWindow(bool restoreEvent)
        {
            if (!MainWindow.IdleTimer.IsEnabled)
            {
                ShowInTaskbar = false;
                base.Close();
                if (!BoothScreens.IsTestMode)
                {
                    if (restoreEvent && BoothScreens.EventFile != BoothScreens.OriginalEventFile)
                    {
                        BoothScreens.LoadEvent(BoothScreens.OriginalEventFile);
                    }
                }
            }
        }

        public void HandleKey(string key)
        {
            if (key == Key.Escape.ToString() && BoothScreens.EscapeExits)
            {
                CloseWindow(true);
                return;
            }
            if (CheckKeySequence(key))
            {
                CloseWindow(true);
                return;
            }
            for (int i = 0; i < MainWindow.ItemCount; i++)
            {
                if (MainWindow.Elements[i].HotkeyNumber > 0 && MainWindow.Elements[i].IsVisible && key == StringResolver.LookupString(1204581692) + MainWindow.Elements[i].HotkeyNumber.ToString())
                {
                    MainWindow.HoveredItem = MainWindow.Elements[i].Kind;
                    MainWindow.TargetName = MainWindow.Elements[i].Target;
                    HandleCommand(true);
                    return;
                }
            }
            if (MainWindow.Category == StringResolver.LookupString(1204576761))
            {
                if (BoothScreens.AdvanceKeyEnabled && key == BoothScreens.AdvanceKey)
                {
                    MainWindow.HoveredItem = MediaKind.Next;
                    HandleCommand(true);
                    return;
                }
            }
            if (BoothScreens.InputMode == 0 || BoothScreens.InputMode == 2)
            {
                if (key == BoothScreens.NextKey)
                {
                    if (MainWindow.Diagram.Kind == MediaKind.Next)
                    {
                        MainWindow.HoveredItem = MediaKind.Next;
                    }
                    HandleCommand(true);
                }
                return;
            }
            if (BoothScreens.InputMode != 1)
            {
                if (BoothScreens.InputMode != 3)
                {
                    return;
                }
            }
            if (MainWindow.Diagram.Kind == MediaKind.Next)
            {
                MainWindow.HoveredItem = MediaKind.Next;
                HandleCommand(true);
                return;
            }
            for (int j = 0; j < MainWindow.ItemCount; j++)
            {
                if (MainWindow.Elements[j].Kind != MediaKind.Nothing && MainWindow.Elements[j].IsVisible)
                {
                    for (int k = 0; k < BoothScreens.KeyKinds.Count; k++)
                    {
                        MediaKind kind = BoothScreens.KeyKinds[k];
                        if (MainWindow.Elements[j].Kind == kind && key == BoothScreens.KeyNames[k])
                        {
                            MainWindow.HoveredItem = MainWindow.Elements[j].Kind;
                            MainWindow.TargetName = MainWindow.Elements[j].Target;
                            if (MainWindow.HoveredItem >= MediaKind.Multi_Choice_1 && MainWindow.HoveredItem <= MediaKind.Multi_Choice_10)
                            {
                                MainWindow.LastAction = MainWindow.HoveredItem;
                            }
                            HandleCommand(true);
                            return;
                        }
                    }
                }
            }
            if (MainWindow.Category == StringResolver.LookupString(1204576567))
            {
                HandleCommand(true);
            }
        }

        public void ProbeWindows()
        {
            if (!BoothScreens.SpeechEnabled)
            {
                return;
            }
            if (BoothScreens.IsTestMode)
            {
                return;
            }
            this.ProbeNames = new List<string>();
            this.ProbeElements = new List<DrawableElement>();
            for (int i = 0; i < MainWindow.ItemCount; i++)
            {
                ButtonItem button = MainWindow.Elements[i] as ButtonItem;
                if (button != null && MainWindow.Elements[i].IsVisible && MainWindow.Elements[i].Kind != MediaKind.Nothing)
                {
                    this.ProbeElements.Add(MainWindow.Elements[i]);
                    this.ProbeNames.Add(button._labelText.Text.Trim().ToLower());
                }
            }
            if (this.ProbeNames.Count == 0)
            {
                SpeechInput.Mute();
                return;
            }
            SpeechInput.Listen(this.ProbeNames);
        }

        public void ActivateProbe(string phrase)
        {
            for (int i = 0; i < this.ProbeNames.Count; i++)
            {
                if (phrase == this.ProbeNames[i])
                {
                    SpeechInput.Mute();
                    MainWindow.HoveredItem = this.ProbeElements[i].Kind;
                    MainWindow.TargetName = this.ProbeElements[i].Target;
                    HandleCommand(true);
                    return;
                }
            }
        }

        private bool CheckKeySequence(string key)
        {
            if (!MainWindow.keysLocked && !BoothScreens.EscapeExits)
            {
                if (key.Length == 2 || key.Contains(StringResolver.LookupString(1204581636)))
                {
                    key = BoothScreens.TakeRight(key, 1);
                }
                if (key == MainWindow.KeySequence[MainWindow.KeyIndex].ToString())
                {
                    int next = MainWindow.KeyIndex + 1;
                    MainWindow.KeyIndex = next;
                    if (next == 4)
                    {
                        CloseWindow(true);
                        return true;
                    }
                }
                else
                {
                    MainWindow.KeyIndex = 0;
                }
            }
            return false;
        }

        private void SwitchList(int target, ListBox list)
        {
            if (!BoothScreens.SuppressRefresh)
            {
                PositionOnScreen(target);
            }
            MainWindow.ActiveTarget = target;
            ElementExtensions.Hide(this.FirstList);
            ElementExtensions.Hide(this.ModeList);
            ElementExtensions.Hide(this.LayerList);
            ElementExtensions.Hide(this.FourthList);
            ElementExtensions.Show(list);
            MainWindow.ActiveList = list;
            OnListSelectionChanged(list, null);
            UpdateControlVisibility();
        }

        private void AppendLog(string line)
        {
            if (BoothScreens.LoggingEnabled || BoothScreens.UserField1 != string.Empty || BoothScreens.UserField2 != string.Empty || BoothScreens.UserField3 != string.Empty)
            {
                using (StreamWriter streamWriter = File.AppendText(BoothScreens.GetOutputFolder() + ThemeManager.GetLocalizedString(866) + StringResolver.LookupString(1204576661)))
                {
                    streamWriter.WriteLine(line);
                }
                BoothScreens.StartWorkerThread(BoothScreens.GetOutputFolder() + ThemeManager.GetLocalizedString(866) + StringResolver.LookupString(1204576661), 6, 1);
            }
        }

        private void LogEntry(string text)
        {
            if (MainWindow.CurrentPage == 0 && MainWindow.hasPendingFailure)
            {
                MainWindow.hasPendingFailure = false;
                MainWindow.FailureCount++;
            }
            AppendLog(DateTime.Now.ToString(StringResolver.LookupString(1204581212)) + BoothScreens.FieldSeparator + DateTime.Now.ToString(StringResolver.LookupString(1204581028)) + BoothScreens.FieldSeparator + BoothScreens.UserField1 + BoothScreens.FieldSeparator + BoothScreens.UserField2 + BoothScreens.FieldSeparator + BoothScreens.UserField3 + BoothScreens.FieldSeparator + text);
        }

        private string BuildLogName(string suffix, int number)
        {
            if (MainWindow.sessionStartPending)
            {
                MainWindow.SessionStart = DateTime.Now;
                MainWindow.sessionStartPending = false;
            }
            string text = string.Empty;
            if (BoothScreens.PrefixEventName)
            {
                text = Path.GetFileNameWithoutExtension(BoothScreens.EventFile) + StringResolver.LookupString(1204564566);
            }
            text = text + MainWindow.SessionStart.Year.ToString() + StringResolver.LookupString(1204552306) + MainWindow.SessionStart.Month.ToString() + StringResolver.LookupString(1204552306) + MainWindow.SessionStart.Day.ToString() + StringResolver.LookupString(1204564566) + MainWindow.SessionStart.Hour.ToString() + StringResolver.LookupString(1204552306) + MainWindow.SessionStart.Minute.ToString() + StringResolver.LookupString(1204552306) + MainWindow.SessionStart.Second.ToString() + StringResolver.LookupString(1204564566) + suffix;
            if (number > 0)
            {
                text = text + StringResolver.LookupString(1204564566) + number.ToString();
            }
            if (BoothScreens.AppendUserFields)
            {
                if (BoothScreens.UserField1 != string.Empty)
                {
                    text = text + StringResolver.LookupString(1204564566) + BoothScreens.UserField1;
                }
                if (BoothScreens.UserField2 != string.Empty)
                {
                    text = text + StringResolver.LookupString(1204564566) + BoothScreens.UserField2;
                }
            }
            return text;
        }

        private bool CanRunEdits()
        {
            if (BoothScreens.OutputMode == 1 || BoothScreens.PrintAuto || BoothScreens.ShareMode == 1 || BoothScreens.ShareAuto)
            {
                return false;
            }
            return BoothScreens.EditsEnabled;
        }
    }
}
