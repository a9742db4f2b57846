using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ListBox = System.Windows.Controls.ListBox;

namespace Editor
{
    public sealed partial class MainWindow : Window, IComponentConnector
    {
        public static MediaKind CurrentKind = MediaKind.Video;
        public static MediaKind HoveredItem = MediaKind.Video;
        private static bool MirroredX = false;
        private static bool MirroredY = false;
        private string LastSoundPath = string.Empty;

        public static Phase State = Phase.Starting;

        public static int MailCountA = -1;

        public static int MailCountB = -1;

        public static int MailCountC = -1;

        public static int PhotoIndex = -1;

        public static int PhoneCountA = -1;

        public static int PhoneCountB = -1;

        public static int MessageStep = -1;

        public static string LastFile;

        public static string Category = StringResolver.LookupString(1204582210);

        public static int FailureCount = -1;

        public static string Keyword;

        private static string ArchivePath;

        private static int PendingCode = 2;

        private static string NextPath;

        private static string SearchText;

        private static string DefaultMessage;

        public static bool CanSkip = true;

        public static bool CanRetake = true;

        private static bool IsTranscoding = false;

        private void SaveCapture(bool convert, bool finish)
        {
            
                if (convert)
                {
                    CurrentFile = PendingFile;
                    int width, height;
                    string extension, targetPath;
                    bool hasFrame;
                    string overlayPath;
                    int frameLeft = 0;
                    int frameTop = 0;
                    int frameWidth = 0;
                    int frameHeight = 0;
                    hasFrame = false;
                    int grouping = 0;
                    if (DisplayTarget.Current == DisplayTarget.Extra)
                    {
                        grouping = DisplayTarget.Current.Grouping;
                        hasFrame = DisplayTarget.Current.TryGetPrimarySize(ref frameWidth, ref frameHeight);
                        if (hasFrame)
                        {
                            frameLeft = (DisplayTarget.Current.MaxWidth - frameWidth)/2;
                            frameTop = (DisplayTarget.Current.MaxHeight - frameHeight)/2;
                        }
                    }
                    if (DisplayTarget.Current.IsSourceAvailable())
                    {
                        width = DisplayTarget.Current.GetWidth(false, true);
                        height = DisplayTarget.Current.GetHeight(false, true);
                        int bitrate = 0;
                        extension = Path.GetExtension(CurrentFile);
                        if (DisplayTarget.Current.ExceedsLimits())
                        {
                            BoothScreens.FitSize(width, height, BoothScreens.MaxVideoWidth, BoothScreens.MaxVideoHeight, out width, out height);
                            width = BoothScreens.RoundDownToStep(width, 4);
                            height = BoothScreens.RoundDownToStep(height, 2);
                        }
                        IsTranscoding = true;
                        if (BoothScreens.HasPendingChanges())
                        {
                            IsTranscoding = false;
                            extension = StringResolver.LookupString(1204583821);
                        }
                        else if (BoothScreens.ConvertFormat > 0)
                        {
                            bitrate = BoothScreens.ConvertBitrate;
                            extension = BoothScreens.ConvertFormat == 1 ? StringResolver.LookupString(1204583821) : StringResolver.LookupString(1204583832);
                        }
                        targetPath = BoothScreens.BuildOutputPath(CurrentFile, extension);
                        string tempPath = BoothScreens.TempFolder + StringResolver.LookupString(1204581649) + extension;
                        overlayPath = String.Empty;
                        bool locked = false, muted = false;
                        if (DisplayTarget.Current == DisplayTarget.Extra)
                        {
                            locked = DisplayTarget.Extra.IsLocked;
                            muted = DisplayTarget.Extra.IsMuted;
                            if (DisplayTarget.Extra.IsQueued)
                            {
                                overlayPath = BoothScreens.OverlayImagePath;
                                BoothScreens.RenderOverlay(BoothScreens.OverlayImage, width, height, false).Save(overlayPath, System.Drawing.Imaging.ImageFormat.Png);
                            }
                        }
                        MediaConverter converter = new MediaConverter();
                        converter.BuildTiledMontage(CurrentFile, tempPath, false, false, width, height, bitrate, hasFrame, frameLeft, frameTop, frameWidth, frameHeight, grouping, locked, muted, overlayPath);
                        if (MediaConverter.IsCompleted)
                        {
                            BoothScreens.DeleteIfExists(targetPath);
                            File.Move(tempPath, targetPath);
                            if (targetPath.ToLower() != CurrentFile.ToLower())
                            {
                                File.Delete(CurrentFile);
                            }
                            CurrentFile = targetPath;
                        }
                        OutputFile = CurrentFile;
                        if (!finish)
                        {
                            State = Phase.Editing;
                        }
                    }
                }
                if (finish)
                {
                    BoothScreens.StartWorkerThread(OutputFile, 4, 1);
                    if (BoothScreens.CopyToOutput)
                    {
                        BoothScreens.CopyFile(OutputFile, BoothScreens.GetOutputFolder() + Path.GetFileName(OutputFile), true);
                    }
                    IsBusy = true;
                    if (!CanRunEdits())
                    {
                        PendingFile = OutputFile;
                    }
                    State = Phase.Playing;
                }
            
        }

        private void CaptureAndSave()
        {
            string fileName;

            if (CurrentKind == MediaKind.Question)
            {
                fileName = BuildLogName(ThemeManager.GetLocalizedString(867), Convert.ToInt32(RecordNavigator.CurrentId));
            }
            else if (CurrentKind == MediaKind.Karaoke)
            {
                fileName = BuildLogName(ThemeManager.GetLocalizedString(868), 0);
                BoothScreens.KaraokeCount++;
            }
            else
            {
                fileName = BuildLogName(ThemeManager.GetLocalizedString(869), 0);
                BoothScreens.VideoCount++;
            }

            string folder;
            if (BoothScreens.UseOutputFolder)
            {
                folder = BoothScreens.GetOutputFolder();
            }
            else
            {
                folder = BoothScreens.SaveFolder;
            }

            if (CaptureSettings.ClearOnStart || Mode == 3)
            {
                PendingFile = folder + fileName;
                LogEntry(fileName);
            }
            else if (DisplayTarget.Current.Rows == 0)
            {
                PendingFile = folder + fileName + StringResolver.LookupString(1204581657);
                if (BoothScreens.ConvertFormat == 0)
                {
                    LogEntry(fileName + StringResolver.LookupString(1204581657));
                }
            }
            else
            {
                PendingFile = folder + fileName + StringResolver.LookupString(1204581732);
                if (BoothScreens.ConvertFormat == 0)
                {
                    LogEntry(fileName + StringResolver.LookupString(1204581732));
                }
            }

            if (BoothScreens.ConvertFormat == 1)
            {
                LogEntry(BoothScreens.BuildOutputPath(PendingFile, StringResolver.LookupString(1204583821)));
            }

            if (BoothScreens.ConvertFormat == 2)
            {
                LogEntry(BoothScreens.BuildOutputPath(PendingFile, StringResolver.LookupString(1204583832)));
            }

            if (Mode == 0 && !CaptureSettings.ClearOnStart && !DisplayTarget.Current.IsDrawn)
            {
                PendingFile = BoothScreens.CaptureFiles[DisplayTarget.Current.Index];
            }

            CurrentPage++;
            CurrentFile = OutputFile = PendingFile;
        }

        private int FindItemIndex(string name)
        {
            name = name.ToLower();
            int index = 0;
            for (; index < FirstList.Items.Count; index++)
            {
                if (name == ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)FirstList.Items[index]).Content.ToString()).ToLower())
                {
                    break;
                }
            }

            do
            {
                index++;
            } while (!((System.Windows.Controls.ListBoxItem)FirstList.Items[index]).IsEnabled);

            return index;
        }

        private bool IsItemAvailable(string name)
        {
            MatchCount = Directory.GetFiles(BoothScreens.ItemsFolder, name + StringResolver.LookupString(1204582125), SearchOption.TopDirectoryOnly).Length;
            StoredIndex = Convert.ToInt32(File.ReadAllText(BoothScreens.ItemsFolder + name + StringResolver.LookupString(1204582229)));
            ConfigParseState state;
            state.Source = File.ReadAllText(BoothScreens.ItemsFolder + name + StringResolver.LookupString(1204582051) + StoredIndex.ToString() + StringResolver.LookupString(1204576661));
            state.Value = String.Empty;
            if (CurrentKind == MediaKind.Video)
            {
                return TryReadFlag(StringResolver.LookupString(1204581743), ref state);
            }

            if (CurrentKind == MediaKind.Photo)
            {
                if (FindValue(StringResolver.LookupString(1204581756), ref state))
                {
                    bool enabled;
                    Boolean.TryParse(state.Value, out enabled);
                    if (!enabled)
                    {
                        return false;
                    }
                }
                if (FindValue(StringResolver.LookupString(1204581705), ref state))
                {
                    return BoothScreens.IsIgnoredName(state.Value);
                }
            }

            if (CurrentKind == MediaKind.Message)
            {
                return TryReadFlag(StringResolver.LookupString(1204581722), ref state);
            }

            if (CurrentKind == MediaKind.Question)
            {
                return TryReadFlag(StringResolver.LookupString(1204581543), ref state);
            }

            return CurrentKind != MediaKind.Karaoke || TryReadFlag(StringResolver.LookupString(1204581556), ref state);
        }
        private void OpenFile(string path, string option)
        {
            if (path == BoothScreens.StartFile)
            {
                OnSessionEnd();
                return;
            }
            
            if (BoothScreens.IsEventLocked())
            {
                OpenFile(ThemeManager.GetLocalizedString(24), false);
                return;
            }
            
            if (!File.Exists(path))
            {
                string folder = BoothScreens.EnsureTrailingSlash(Path.GetDirectoryName(BoothScreens.StartFile));
                string fileName = Path.GetFileName(path);
                path = folder + fileName;
                if (!File.Exists(path))
                {
                    OpenFile(ThemeManager.GetLocalizedString(25) + StringResolver.LookupString(1204576752) + path, false);
                    return;
                }
            }
            DisposeItems();
            BoothScreens.LoadEvent(path);
            DeleteTempFiles();
            BoothScreens.MonitorOne.Load();
            BoothScreens.MonitorTwo.Load();
            BoothScreens.MonitorThree.Load();
            RebuildOptionLists(option);
        }
        
        private void OpenPrevious(){
        if (History.Count == 0){
        OnSessionEnd();
        } else { string previous = History[History.Count - 1];
        if (previous == BoothScreens.StartFile){
        OnSessionEnd();
        } else {
        OpenFile(previous, string.Empty);}
        History.RemoveAt(History.Count - 1);}
        }
        
        private void GoBack(){
        if (BoothScreens.SessionLimitMode == 3 && FailureCount >= BoothScreens.SessionLimit){
        TryClose();
        return;
        }
        
        CaptureSettings.DeleteCaptures();
        switch (BoothScreens.BackAction){
        default:
        return;
        case 0:
        OnSessionEnd();
        return;
        case 1:
        OpenFile(BoothScreens.HomeFile, string.Empty);
        return;
        case 2:
        OpenPrevious();
        return;
        case 3:
        History.Add(BoothScreens.StartFile);
        OpenFile(BoothScreens.BackTarget, string.Empty);
        return;
        }
        }

        private void HandleSwipeLeft()
        {
            switch (BoothScreens.LeftAction)
            {
                default:
                    return;
                case 0:
                    OnSessionEnd();
                    return;
                case 1:
                    OpenFile(BoothScreens.HomeFile, string.Empty);
                    return;
                case 2:
                    OpenPrevious();
                    return;
                case 3:
                    History.Add(BoothScreens.StartFile);
                    OpenFile(BoothScreens.LeftTarget, string.Empty);
                    return;
            }
        }

        private void HandleSwipeRight()
        {
            switch (BoothScreens.RightAction)
            {
                default:
                    return;
                case 0:
                    OnSessionEnd();
                    return;
                case 1:
                    OpenFile(BoothScreens.HomeFile, string.Empty);
                    return;
                case 2:
                    OpenPrevious();
                    return;
                case 3:
                    History.Add(BoothScreens.StartFile);
                    OpenFile(BoothScreens.RightTarget, string.Empty);
                    return;
            }
        }

        private bool TryAdvance()
        {
            if (Mode == 2 && HoveredItem != MediaKind.Next && BoothScreens.AutoAdvance)
            {
                HandleSwipeLeft();
                return true;
            }

            return false;
        }

        private void OpenExternal(string path, string arguments)
        {
            try
            {
                if (Path.GetExtension(path).ToLower() == StringResolver.LookupString(1204581781))
                {
                    History.Add(BoothScreens.StartFile);
                    OpenFile(path, string.Empty);
                }
                else
                {
                    System.Diagnostics.Process.Start(path,
                        StringResolver.LookupString(1204582184) + arguments + StringResolver.LookupString(1204582184));
                }
            }
            catch (Exception ex)
            {
                BoothScreens.ShowMessage((int)MessageType.Error, 0, ex.Message);
            }
        }

        public static void DrawRegions(System.Drawing.Graphics graphics, int width, int height)
        {
            if (Regions.Count > 0)
            {
                for (int index = 0; index < Regions.Count; index++)
                {
                    if (Regions[index].Source.CurrentFrame != null)
                    {
                        int drawWidth,
                            drawHeight;
                        int left = Regions[index].Bounds.Left;
                        drawWidth = Regions[index].Bounds.Width;
                        int top = Regions[index].Bounds.Top;
                        drawHeight = Regions[index].Bounds.Height;
                        if (MirroredX)
                        {
                            left = width - Regions[index].Bounds.Left;
                            drawWidth = -drawWidth;
                        }
                        if (MirroredY)
                        {
                            top = height - Regions[index].Bounds.Top;
                            drawHeight = -drawHeight;
                        }
                        graphics.DrawImage((System.Drawing.Image)Regions[index].Source.CurrentFrame, new System.Drawing.Rectangle(left, top, drawWidth, drawHeight));
                    }
                }
            }
        }

        private void BuildRegions()
        {
            
                if (!BoothScreens.IsLicensedFor((int)Edition.Professional, false, true))
                {
                    return;
                }
                Regions.Clear();
                if (Category != StringResolver.LookupString(1204576397) && Category != StringResolver.LookupString(1204576480))
                {
                    return;
                }
                Point point;
                List<Point> frame,
                    corners;
                int corner,
                    frameEdge,
                    edge;
                DrawableElement target = null;
                double centerX,
                    centerY;
                MediaPreviewControl preview;
                int cornerIndex;
                ZoomableImage image;
                int test,
                    index;
                for (index = 0; index < ItemCount; index++)
                {
                    image = Elements[index] as ZoomableImage;
                    if (image != null && image.panEnabled)
                    {
                        target = image;
                        MirroredX = ((DrawableElement)image).IsFlippedHorizontal();
                        MirroredY = ((DrawableElement)image).IsFlippedVertical();
                        break;
                    }
                }
                frame = target.GetCorners(true);
                point = frame[1];
                double right = point.X;
                point = frame[0];
                double fittedWidth,
                    fittedHeight;
                int elementIndex;
                bool overlaps;
                double minX,
                    minY;
                double frameWidth = right - point.X;
                point = frame[2];
                double bottom = point.Y;
                point = frame[0];
                double frameHeight = bottom - point.Y;
                double maxX,
                    maxY;
                double outputWidth = DisplayTarget.Current.GetWidth(true, true);
                double outputHeight = DisplayTarget.Current.GetHeight(true, true);
                if (target.GetKeepAspectRatio())
                {
                    BoothScreens.FitSize(outputWidth, outputHeight, frameWidth, frameHeight, out fittedWidth, out fittedHeight);
                    point = frame[0];
                    double left = point.X;
                    point = frame[2];
                    centerX = (left + point.X) / 2d;
                    point = frame[0];
                    double top = point.Y;
                    point = frame[2];
                    centerY = (top + point.Y) / 2d;
                    frame[0] = ImageLoader.TransformPoint(centerX - (fittedWidth / 2d), centerY - (fittedHeight / 2d), centerX, centerY, target.IsFlippedHorizontal());
                    frame[1] = ImageLoader.TransformPoint(centerX + (fittedWidth / 2d), centerY - (fittedHeight / 2d), centerX, centerY, target.IsFlippedHorizontal());
                    frame[2] = ImageLoader.TransformPoint(centerX + (fittedWidth / 2d), centerY + (fittedHeight / 2d), centerX, centerY, target.IsFlippedHorizontal());
                    frame[3] = ImageLoader.TransformPoint(centerX - (fittedWidth / 2d), centerY + (fittedHeight / 2d), centerX, centerY, target.IsFlippedHorizontal());
                    frameWidth = fittedWidth;
                    frameHeight = fittedHeight;
                }
                double scaleX = outputWidth / frameWidth;
                double scaleY = outputHeight / frameHeight;
                int targetZ = System.Windows.Controls.Panel.GetZIndex(target);
                for (elementIndex = 0; elementIndex < ItemCount; elementIndex++)
                {
                    preview = Elements[elementIndex] as MediaPreviewControl;
                    if (preview != null && ((DrawableElement)preview).IsLive() && preview.IsActive && preview.IsVisible &&
                        System.Windows.Controls.Panel.GetZIndex(preview) > targetZ)
                    {
                        corners = preview.GetCorners(false);
                        overlaps = false;
                        for (test = 0; test < 4; test++)
                        {
                            if (ImageLoader.IsInsidePolygon(corners[test], frame))
                            {
                                overlaps = true;
                                break;
                            }
                            if (ImageLoader.IsInsidePolygon(frame[test], corners))
                            {
                                overlaps = true;
                                break;
                            }
                        }
                        for (frameEdge = 0; frameEdge < 3 && !overlaps; frameEdge++)
                        {
                            for (edge = 0; edge < 3; edge++)
                            {
                                point = corners[edge];
                                double startX = point.X;
                                point = corners[edge];
                                double startY = point.Y;
                                point = corners[edge + 1];
                                double endX = point.X;
                                point = corners[edge + 1];
                                double endY = point.Y;
                                point = frame[frameEdge];
                                double lineStartX = point.X;
                                point = frame[frameEdge];
                                double lineStartY = point.Y;
                                point = frame[frameEdge + 1];
                                double lineEndX = point.X;
                                point = frame[frameEdge + 1];
                                double hitX,
                                    hitY;
                                if (
                                    ImageLoader.TryIntersectLines(startX, startY, endX, endY, lineStartX, lineStartY, lineEndX, point.Y, out hitX, out hitY) &&
                                    ImageLoader.IsOnSegment(corners[edge], corners[edge + 1], new Point(hitX, hitY), 0.001) &&
                                    ImageLoader.IsOnSegment(frame[frameEdge], frame[frameEdge + 1], new Point(hitX, hitY), 0.001))
                                {
                                    overlaps = true;
                                    break;
                                }
                            }
                        }
                        if (overlaps)
                        {
                            for (cornerIndex = 0; cornerIndex < 4; cornerIndex++)
                            {
                                List<Point> scaled = corners;
                                int slot = cornerIndex;
                                point = corners[cornerIndex];
                                double pointX = point.X;
                                point = frame[0];
                                double scaledX = (pointX - point.X) * scaleX;
                                point = corners[cornerIndex];
                                double pointY = point.Y;
                                point = frame[0];
                                scaled[slot] = new Point(scaledX, (pointY - point.Y) * scaleY);
                            }
                            minX = 10000d;
                            minY = 10000d;
                            maxX = -10000d;
                            maxY = -10000d;
                            for (corner = 0; corner < 4; corner++)
                            {
                                point = corners[corner];
                                if (point.X < minX)
                                {
                                    point = corners[corner];
                                    minX = point.X;
                                }
                                point = corners[corner];
                                if (point.X > maxX)
                                {
                                    point = corners[corner];
                                    maxX = point.X;
                                }
                                point = corners[corner];
                                if (point.Y < minY)
                                {
                                    point = corners[corner];
                                    minY = point.Y;
                                }
                                point = corners[corner];
                                if (point.Y > maxY)
                                {
                                    point = corners[corner];
                                    maxY = point.Y;
                                }
                            }
                            Regions.Add(new MaskedRegion(preview,
                                new System.Drawing.Rectangle((int)minX, (int)minY, (int)(maxX - minX), (int)(maxY - minY))));
                        }
                    }
                }
            
        }

        private void BuildHotspots(DrawableElement element, int slot)
        {
            
                if (!BoothScreens.IsLicensedFor((int)Edition.Professional, false, true))
                {
                    return;
                }
                Point point;
                List<Point> frame = element.GetCorners(true);
                point = frame[1];
                double right = point.X;
                point = frame[0];
                List<Point> corners;
                DrawableElement other;
                int corner,
                    frameEdge,
                    edge;
                double centerX,
                    centerY;
                int cornerIndex;
                double outputWidth,
                    outputHeight;
                int test;
                double fittedWidth,
                    fittedHeight;
                int elementIndex;
                bool overlaps;
                double minX,
                    minY;
                string imagePath;
                double frameWidth = right - point.X;
                point = frame[2];
                double bottom = point.Y;
                point = frame[0];
                double frameHeight = bottom - point.Y;
                if (slot == 0)
                {
                    if (CaptureSettings.ClearOnExit)
                    {
                        if (CaptureSettings.IsRecording)
                        {
                            outputWidth = DisplayTarget.Extra.SecondaryWidth;
                            outputHeight = DisplayTarget.Extra.SecondaryHeight;
                        }
                        else
                        {
                            outputWidth = DisplayTarget.Extra.GetSecondaryWidth(false, true);
                            outputHeight = DisplayTarget.Extra.GetSecondaryHeight(false, true);
                        }
                    }
                    else
                    {
                        outputWidth = DisplayTarget.Primary.GetSecondaryWidth(false, true);
                        outputHeight = DisplayTarget.Primary.GetSecondaryHeight(false, true);
                    }
                }
                else
                {
                    BoothScreens.ReadImageSize(AlternatePath);
                    outputWidth = BoothScreens.ImageWidth;
                    outputHeight = BoothScreens.ImageHeight;
                }
                if (element.GetKeepAspectRatio())
                {
                    BoothScreens.FitSize(outputWidth, outputHeight, frameWidth, frameHeight, out fittedWidth, out fittedHeight);
                    point = frame[0];
                    double left = point.X;
                    point = frame[2];
                    centerX = (left + point.X) / 2d;
                    point = frame[0];
                    double top = point.Y;
                    point = frame[2];
                    centerY = (top + point.Y) / 2d;
                    frame[0] = ImageLoader.TransformPoint(centerX - (fittedWidth / 2d), centerY - (fittedHeight / 2d), centerX, centerY, element.IsFlippedHorizontal());
                    frame[1] = ImageLoader.TransformPoint(centerX + (fittedWidth / 2d), centerY - (fittedHeight / 2d), centerX, centerY, element.IsFlippedHorizontal());
                    frame[2] = ImageLoader.TransformPoint(centerX + (fittedWidth / 2d), centerY + (fittedHeight / 2d), centerX, centerY, element.IsFlippedHorizontal());
                    frame[3] = ImageLoader.TransformPoint(centerX - (fittedWidth / 2d), centerY + (fittedHeight / 2d), centerX, centerY, element.IsFlippedHorizontal());
                    frameWidth = fittedWidth;
                    frameHeight = fittedHeight;
                }
                double maxX,
                    maxY;
                List<HotRegion> hotspots;
                double scaleX = outputWidth / frameWidth;
                double scaleY = outputHeight / frameHeight;
                int targetZ = System.Windows.Controls.Panel.GetZIndex(element);
                for (elementIndex = 0; elementIndex < ItemCount; elementIndex++)
                {
                    other = Elements[elementIndex];
                    if (other != element && other.IsActive && other.IsVisible &&
                        System.Windows.Controls.Panel.GetZIndex(other) > targetZ)
                    {
                        corners = other.GetCorners(false);
                        overlaps = false;
                        for (test = 0; test < 4; test++)
                        {
                            if (ImageLoader.IsInsidePolygon(corners[test], frame))
                            {
                                overlaps = true;
                                break;
                            }
                            if (ImageLoader.IsInsidePolygon(frame[test], corners))
                            {
                                overlaps = true;
                                break;
                            }
                        }
                        for (frameEdge = 0; frameEdge < 3 && !overlaps; frameEdge++)
                        {
                            for (edge = 0; edge < 3; edge++)
                            {
                                point = corners[edge];
                                double startX = point.X;
                                point = corners[edge];
                                double startY = point.Y;
                                point = corners[edge + 1];
                                double endX = point.X;
                                point = corners[edge + 1];
                                double endY = point.Y;
                                point = frame[frameEdge];
                                double lineStartX = point.X;
                                point = frame[frameEdge];
                                double lineStartY = point.Y;
                                point = frame[frameEdge + 1];
                                double lineEndX = point.X;
                                point = frame[frameEdge + 1];
                                double hitX,
                                    hitY;
                                if (
                                    ImageLoader.TryIntersectLines(startX, startY, endX, endY, lineStartX, lineStartY, lineEndX, point.Y, out hitX, out hitY) &&
                                    ImageLoader.IsOnSegment(corners[edge], corners[edge + 1], new Point(hitX, hitY), 0.001) &&
                                    ImageLoader.IsOnSegment(frame[frameEdge], frame[frameEdge + 1], new Point(hitX, hitY), 0.001))
                                {
                                    overlaps = true;
                                    break;
                                }
                            }
                        }
                        if (overlaps)
                        {
                            for (cornerIndex = 0; cornerIndex < 4; cornerIndex++)
                            {
                                List<Point> scaled = corners;
                                int position = cornerIndex;
                                point = corners[cornerIndex];
                                double pointX = point.X;
                                point = frame[0];
                                double scaledX = (pointX - point.X) * scaleX;
                                point = corners[cornerIndex];
                                double pointY = point.Y;
                                point = frame[0];
                                scaled[position] = new Point(scaledX, (pointY - point.Y) * scaleY);
                            }
                            if (!other.IsPrepared())
                            {
                                other.SetBorderWidth(0);
                                other.SetBackgroundColor(Colors.Transparent);
                                other.Refresh();
                                other.ApplyStyle();
                            }
                            minX = 10000d;
                            minY = 10000d;
                            maxX = -10000d;
                            maxY = -10000d;
                            for (corner = 0; corner < 4; corner++)
                            {
                                point = corners[corner];
                                if (point.X < minX)
                                {
                                    point = corners[corner];
                                    minX = point.X;
                                }
                                point = corners[corner];
                                if (point.X > maxX)
                                {
                                    point = corners[corner];
                                    maxX = point.X;
                                }
                                point = corners[corner];
                                if (point.Y < minY)
                                {
                                    point = corners[corner];
                                    minY = point.Y;
                                }
                                point = corners[corner];
                                if (point.Y > maxY)
                                {
                                    point = corners[corner];
                                    maxY = point.Y;
                                }
                            }
                            hotspots = PrimaryHotspots;
                            if (slot == 1)
                            {
                                hotspots = Entries;
                            }
                            imagePath = BoothScreens.TempFolder + StringResolver.LookupString(1204581505) + slot;
                            imagePath += hotspots.Count;
                            hotspots.Add(new HotRegion(imagePath, new Rect(minX, minY, maxX - minX, maxY - minY)));
                            other.IsPrepared();
                            ElementExtensions.SaveAsImage(other, imagePath, 1d, 1, 90, null);
                            RunState = slot;
                        }
                    }
                }
            
        }

        private void RefreshHotspots()
        {
            if (!BoothScreens.IsPreviewMode && HotspotsEnabled && BoothScreens.IsLicensedFor((int)Edition.Professional, false, true))
            {
                for (int index = 0; index < ItemCount; index++)
                {
                    BannerItem banner = Elements[index] as BannerItem;
                    if (banner != null)
                    {
                        if (banner.Slot == 1)
                        {
                            BuildHotspots(Elements[index], 0);
                        }
                        else if (banner.Slot == 12)
                        {
                            BuildHotspots(Elements[index], 1);
                        }
                    }
                    else
                    {
                        ZoomableImage image = Elements[index] as ZoomableImage;
                        if (image != null && image.panEnabled)
                        {
                            BuildHotspots(Elements[index], 0);
                        }
                    }
                }
            }
        }

        private void SaveRenderedImage()
        {
            
                DrawingVisual visual = new DrawingVisual();
                List<HotRegion> hotspots = PrimaryHotspots;
                string path = LastFile;
                if (RunState == 1)
                {
                    path = AlternatePath;
                    hotspots = Entries;
                }
                if (!File.Exists(path))
                {
                    return;
                }
                int index;
                bool hasPending = false;
                for (index = 0; index < hotspots.Count; index++)
                {
                    if (hotspots[index].IsPending)
                    {
                        hasPending = true;
                        break;
                    }
                }
                if (!hasPending)
                {
                    return;
                }
                DrawingContext context = visual.RenderOpen();
                FileStream stream;

                ImageSource background = ImageLoader.LoadImage(path);
                int width = BoothScreens.PhotoWidth;
                int height = BoothScreens.PhotoHeight;
                context.DrawImage(background, new Rect(0d, 0d, width, height));
                for (int region = 0; region < hotspots.Count; region++)
                {
                    if (hotspots[region].IsPending)
                    {
                        context.DrawImage(ImageLoader.LoadImage(hotspots[region].ImagePath), hotspots[region].Bounds);
                        hotspots[region].IsPending = false;
                    }
                }
                context.Close();
                RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96d, 96d, PixelFormats.Pbgra32);
                bitmap.Render(visual);
                BitmapEncoder encoder = null;
                System.Drawing.Imaging.ImageFormat format = null;
                switch (DisplayTarget.Current.Columns)
                {
                    case 0:
                        format = System.Drawing.Imaging.ImageFormat.Png;
                        encoder = new PngBitmapEncoder();
                        break;
                    case 1:
                        format = System.Drawing.Imaging.ImageFormat.Jpeg;
                        encoder = new JpegBitmapEncoder();
                        ((JpegBitmapEncoder) encoder).QualityLevel = BoothScreens.JpegQuality;
                        break;
                    case 2:
                        format = System.Drawing.Imaging.ImageFormat.Gif;
                        encoder = new GifBitmapEncoder();
                        break;
                    case 3:
                        format = System.Drawing.Imaging.ImageFormat.Bmp;
                        encoder = new BmpBitmapEncoder();
                        break;
                }
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                using (stream = File.Create(path))
                {
                    encoder.Save(stream);
                }
                BoothScreens.WaitUntilFileReadable(path);
                if (RunState == 0)
                {
                    File.Copy(path, ArchivePath, true);
                    WriteThumbnail(path, GetPageIndex());
                    return;
                }
                if (DisplayTarget.Current.Columns == 0 || DisplayTarget.Current.Columns == 3)
                {
                    BoothScreens.SaveAsFormat(path, format);
                }
            
        }

        private void ShareFile()
        {
            if (!BoothScreens.IsPreviewMode)
            {
                for (int index = 0; index < ItemCount; index++)
                {
                    InkAnnotationLayer layer = Elements[index] as InkAnnotationLayer;
                    if (layer != null)
                    {
                        string fileName = BuildLogName(ThemeManager.GetLocalizedString(870), 0) + StringResolver.LookupString(1204580699);
                        if (!layer.SaveAnnotated(BoothScreens.GetOutputFolder() + fileName))
                        {
                            break;
                        }
                        LogEntry(fileName);
                        BoothScreens.StartWorkerThread(BoothScreens.GetOutputFolder() + fileName, 1, 1);
                        return;
                    }
                }
            }
        }

        public bool HasVideoItem()
        {
            return BoothScreens.VideosEnabled && IsItemAvailable(StringResolver.LookupString(1204576593));
        }

        private bool HasPhotoItem()
        {
            return BoothScreens.PhotosEnabled && IsItemAvailable(StringResolver.LookupString(1204576417));
        }

        private bool TryStartProcess()
        {
            if (State == Phase.HoldingOn)
            {
                NextPath = SearchText;
                IdleTimer.Start();
                DefaultMessage = StringResolver.LookupString(1204578074);
            }
            return State == Phase.HoldingOn;
        }

        public bool UpdateNextAvailable()
        {
            if (IsLocked)
            {
                return false;
            }
            bool available = false;
            if (CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke)
            {
                available = BoothScreens.VideoNextAction != ScreenAction.None;
            }
            else if (CurrentKind == MediaKind.Photo)
            {
                available = BoothScreens.PhotoNextAction != ScreenAction.None;
            }
            else if (CurrentKind == MediaKind.Message)
            {
                available = BoothScreens.MessageNextAction != ScreenAction.None;
            }
            if (available)
            {
                if (!BoothScreens.IsOffline && ReportMailer.IncludeDefaultRecipient)
                {
                    DefaultMessage = StringResolver.LookupString(1204578281);
                }
                else
                {
                    DefaultMessage = StringResolver.LookupString(1204578301);
                }
            }
            CanSkip = available;
            return available;
        }

        public bool UpdatePrevAvailable()
        {
            if (IsLocked)
            {
                return false;
            }
            bool available = false;
            if (CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke)
            {
                available = BoothScreens.VideoRetakeAction != ScreenAction.None;
            }
            else if (CurrentKind == MediaKind.Photo)
            {
                available = BoothScreens.PhotoRetakeAction != ScreenAction.None;
            }
            else if (CurrentKind == MediaKind.Message)
            {
                available = BoothScreens.MessageRetakeAction != ScreenAction.None;
            }
            if (available)
            {
                DefaultMessage = StringResolver.LookupString(1204578252);
            }
            CanRetake = available;
            return available;
        }

        private void WriteThumbnail(string path, int page)
        {
            BoothScreens.ScaleImageFile(path, BoothScreens.ThumbnailPaths[page], 960, 540, System.Drawing.Imaging.ImageFormat.Jpeg, true, 100L, true);
        }

        public void PlaySound(int kind, string path)
        {
            if ((kind == 0 && BoothScreens.SoundEffectsEnabled) || (kind == 1 && BoothScreens.CountdownSoundEnabled))
            {
                if (path != LastSoundPath)
                {
                    LastSoundPath = path;
                    Player.Open(new Uri(path));
                    Player.Volume = BoothScreens.SoundVolume;
                }
                Player.Position = TimeSpan.Zero;
                Player.Play();
            }
        }

        private void ResetToNext()
        {
            IsLookupPending = false;
            HoveredItem = MediaKind.Next;
            HandleCommand(false);
        }

        private bool HasAlternateItem()
        {
            return BoothScreens.QuizEnabled && IsItemAvailable(StringResolver.LookupString(1204578099));
        }

        public string FindNextItem(string name)
        {
            int index;
            List<string> matches;
            string itemName;
            System.Windows.Controls.ListBoxItem item;
            do
            {
                index = FindItemIndex(name);
                item = (System.Windows.Controls.ListBoxItem)FirstList.Items[index];
                if (!(item.Tag.ToString() == StringResolver.LookupString(1204582210)))
                {
                    return string.Empty;
                }
                name = item.Content.ToString();
            } while (!IsItemAvailable(name));
            Keyword = name;
            matches = new List<string>
            {
                Keyword
            };
            index = 0;
            int position;
            for (; index < FirstList.Items.Count; index++)
            {
                itemName = ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)FirstList.Items[index]).Content.ToString()).ToLower();
                position = itemName.IndexOf(Keyword);
                if (position > -1 && itemName.IndexOf('#', position + Keyword.Length) > -1)
                {
                    matches.Add(itemName);
                }
            }
            int pick = BoothScreens.RandomBelow(matches.Count());
            if (Category == StringResolver.LookupString(1204567403) || Category == StringResolver.LookupString(1204576301))
            {
                if (GetPageIndex() == BoothScreens.PhotoCount - 1)
                {
                    PrepareTrack();
                }
            }
            IsLookupPending = false;
            return matches[pick];
        }

        private bool CheckLimits()
        {
            bool limited = false;
            if (CurrentKind == MediaKind.Photo)
            {
                bool reached;
                if (!BoothScreens.PhotoCountLimitEnabled || PhotoIndex == BoothScreens.PhotoCountLimit)
                {
                    if (!BoothScreens.PhotoMailLimitEnabled || MailCountB == BoothScreens.PhotoMailLimit)
                    {
                        if (BoothScreens.PhotoPhoneLimitEnabled)
                        {
                            reached = !(PhoneCountB == BoothScreens.PhotoPhoneLimit);
                        }
                        else
                        {
                            reached = false;
                        }
                    }
                    else
                    {
                        reached = true;
                    }
                }
                else
                {
                    reached = true;
                }
                limited = reached;
                if (limited)
                {
                    DefaultMessage = StringResolver.LookupString(1204578239);
                }
            }
            else if (CurrentKind == MediaKind.Message)
            {
                limited = (BoothScreens.MessageMailLimitEnabled && MailCountC != BoothScreens.MessageMailLimit) || (BoothScreens.MessageStepLimitEnabled && MessageStep != BoothScreens.MessageStepLimit);
                if (limited)
                {
                    DefaultMessage = StringResolver.LookupString(1204578195);
                }
            }
            else if (CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke)
            {
                limited = (BoothScreens.VideoMailLimitEnabled && MailCountA != BoothScreens.VideoMailLimit) || (BoothScreens.VideoPhoneLimitEnabled && PhoneCountA != BoothScreens.VideoPhoneLimit);
                if (limited)
                {
                    DefaultMessage = StringResolver.LookupString(1204578219);
                }
            }
            return limited;
        }

        public void ShowCode(int code)
        {
            PendingCode = code;
            PreviousCategory = Category;
            NavigateTo(StringResolver.LookupString(1204578149));
        }

        private bool StartProcessing()
        {
            ClosureState state = new ClosureState
            {
                Owner = this
            };
            if (IsBusy)
            {
                return false;
            }
            bool hasPending = false;
            if (BoothScreens.GetActiveList().Count > 0)
            {
                for (int index = 0; index < BoothScreens.GetActiveList().Count; index++)
                {
                    if (BoothScreens.ItemFieldEquals(index, 4))
                    {
                        hasPending = true;
                        break;
                    }
                }
            }
            state.IsComplete = false;
            if (!SkipPreviewCheck)
            {
                if (DisplayTarget.Current == DisplayTarget.Primary)
                {
                    state.IsComplete = DisplayTarget.Current.IsSourceAvailable();
                }
                else
                {
                    state.IsComplete = DisplayTarget.Current.IsSourceAvailable() && !HasActiveContent();
                }
            }
            if ((state.IsComplete || BoothScreens.CopyToOutput) | hasPending)
            {
                if (!CanRunEdits())
                {
                    IdleTimer.Start();
                }
                State = Phase.Loading;
                System.Threading.Thread worker = new System.Threading.Thread(state.Run);
                worker.Start();
                return !CanRunEdits();
            }
            return false;
        }

        private string ResolveStatus()
        {
            if (MoveToNextItem())
            {
                return ResolveSource();
            }
            if (HasAlternateItem())
            {
                return StringResolver.LookupString(1204578099);
            }
            return StringResolver.LookupString(1204580577);
        }

        private string ResolveSource()
        {
            if (!BoothScreens.IsAnyCaptureFlagSet())
            {
                return ResolveStatus();
            }
            if (!BoothScreens.IsSingleModeActive() && !AllowAll)
            {
                return StringResolver.LookupString(1204576567);
            }
            ResolveSelection();
            if (BoothScreens.SkipSelection)
            {
                return StringResolver.LookupString(1204576567);
            }
            SearchText = StringResolver.LookupString(1204576567);
            string next = FindNextItem(StringResolver.LookupString(1204576567));
            if (next != string.Empty && next != Category)
            {
                return next;
            }
            return CleanUpMessage();
        }
    }
}
