using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Media.Imaging;

public static class CaptureSettings
{
    public static string SessionPath;

    public static string Caption = ThemeManager.GetLocalizedString(4279);

    public static bool UseHighQuality = false;

    public static bool SaveRawFrames = false;

    public static bool ClearOnStart = false;

    public static bool ClearOnExit = false;

    public static bool ShowOverlay = true;

    public static bool ShowPreview = true;

    public static int PortraitWidth = 720;

    public static int PortraitHeight = 480;

    public static int LandscapeWidth = 1056;

    public static int LandscapeHeight = 704;

    public static int PreviewWidth = 640;

    public static int PreviewHeight = 360;

    public static int DefaultWidth = 640;

    public static int DefaultHeight = 360;

    public static string ImageDirectory = StringResolver.LookupString(1204568032);

    public static string ImageDirectoryOverride = string.Empty;

    public static string VideoDirectory = StringResolver.LookupString(1204568032);

    public static string VideoDirectoryOverride = string.Empty;

    public static bool IsRecording = false;

    public static bool PendingSnapshot = false;

    public static bool IsPaused = false;

    public static int RetryCount = 5;

    public static int RetryDelay = 200;

    public static int StepDelay = 100;

    public static string BaseDirectory = string.Empty;

    public static bool IsActivated = false;

    public static bool SaveSnapshots = false;

    public static bool ExportEnabled = false;

    public static bool Verbose = false;

    public static bool SnapshotTaken = false;

    public static Dictionary<string, uint> KeyCodes = new Dictionary<string, uint>();

    public static void InitKeyCodes()
    {
        KeyCodes.Add(StringResolver.LookupString(1204568032), 0u);
        KeyCodes.Add(StringResolver.LookupString(1204552602), 40u);
        KeyCodes.Add(StringResolver.LookupString(1204552674), 48u);
        KeyCodes.Add(StringResolver.LookupString(1204566032), 56u);
        KeyCodes.Add(StringResolver.LookupString(1204552683), 64u);
        KeyCodes.Add(StringResolver.LookupString(1204552692), 72u);
        KeyCodes.Add(StringResolver.LookupString(1204552702), 75u);
        KeyCodes.Add(StringResolver.LookupString(1204552648), 77u);
        KeyCodes.Add(StringResolver.LookupString(1204552658), 80u);
        KeyCodes.Add(StringResolver.LookupString(1204552668), 83u);
        KeyCodes.Add(StringResolver.LookupString(1204552486), 85u);
        KeyCodes.Add(StringResolver.LookupString(1204552496), 88u);
        KeyCodes.Add(StringResolver.LookupString(1204552506), 91u);
        KeyCodes.Add(StringResolver.LookupString(1204552452), 93u);
        KeyCodes.Add(StringResolver.LookupString(1204552462), 96u);
        KeyCodes.Add(StringResolver.LookupString(1204552472), 99u);
        KeyCodes.Add(StringResolver.LookupString(1204552547), 101u);
        KeyCodes.Add(StringResolver.LookupString(1204552558), 104u);
        KeyCodes.Add(StringResolver.LookupString(1204552569), 107u);
        KeyCodes.Add(StringResolver.LookupString(1204552516), 109u);
        KeyCodes.Add(StringResolver.LookupString(1204552527), 112u);
        KeyCodes.Add(StringResolver.LookupString(1204552538), 115u);
        KeyCodes.Add(StringResolver.LookupString(1204552357), 117u);
        KeyCodes.Add(StringResolver.LookupString(1204552368), 120u);
        KeyCodes.Add(StringResolver.LookupString(1204552379), 123u);
        KeyCodes.Add(StringResolver.LookupString(1204552326), 125u);
        KeyCodes.Add(StringResolver.LookupString(1204552338), 128u);
        KeyCodes.Add(StringResolver.LookupString(1204552350), 131u);
        KeyCodes.Add(StringResolver.LookupString(1204552426), 133u);
        KeyCodes.Add(StringResolver.LookupString(1204552438), 136u);
        KeyCodes.Add(StringResolver.LookupString(1204552386), 139u);
        KeyCodes.Add(StringResolver.LookupString(1204552398), 141u);
        KeyCodes.Add(StringResolver.LookupString(1204552410), 144u);
        KeyCodes.Add(StringResolver.LookupString(1204552230), 147u);
        KeyCodes.Add(StringResolver.LookupString(1204552242), 149u);
        KeyCodes.Add(StringResolver.LookupString(1204552254), 152u);
        KeyCodes.Add(StringResolver.LookupString(1204552203), 160u);
        KeyCodes.Add(StringResolver.LookupString(1204552216), 168u);
        KeyCodes.Add(StringResolver.LookupString(1204552293), 176u);
    }

    public static void ProcessFrame(System.Drawing.Image i, bool showFrame)
    {
        if (BoothScreens.CameraType == 1)
        {
            if (DisplayTarget.Extra.IsPrimary)
            {
                PortraitWidth = i.Width;
                PortraitHeight = i.Height;
            }
            else
            {
                LandscapeWidth = i.Width;
                LandscapeHeight = i.Height;
            }
        }
        else if (DisplayTarget.Extra.IsPrimary)
        {
            PreviewWidth = i.Width;
            PreviewHeight = i.Height;
        }
        else
        {
            DefaultWidth = i.Width;
            DefaultHeight = i.Height;
        }
        DisplayTarget.Extra.UpdateFrameSize();
        if (PendingSnapshot && SaveSnapshots)
        {
            System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)i;
            BoothScreens.SaveImage(bitmap, string.Concat(BoothScreens.TempFolder, StringResolver.LookupString(1204583870)), System.Drawing.Imaging.ImageFormat.Jpeg, 100L);
        }
        if ((double)i.Width / (double)i.Height != (double)DisplayTarget.Extra.GetOutputWidth() / (double)DisplayTarget.Extra.GetOutputHeight())
        {
            int fitWidth;
            int fitHeight;
            BoothScreens.FitSize(DisplayTarget.Extra.GetOutputWidth(), DisplayTarget.Extra.GetOutputHeight(), i.Width, i.Height, out fitWidth, out fitHeight);
            i = BoothScreens.ResizeBitmap((System.Drawing.Bitmap)i, fitWidth, fitHeight, false);
        }
        int sizeX = 0;
        int sizeY = 0;
        int cropWidth;
        int cropHeight;
        if (DisplayTarget.Extra.TryGetSize(ref sizeX, ref sizeY))
        {
            if (DisplayTarget.Extra.IsPrimary)
            {
                cropWidth = (int)((float)i.Width * DisplayTarget.Extra.PrimaryZoomX);
                cropHeight = (int)((float)i.Height * DisplayTarget.Extra.PrimaryZoomY);
            }
            else
            {
                cropWidth = (int)((float)i.Width * DisplayTarget.Extra.SecondaryZoomX);
                cropHeight = (int)((float)i.Height * DisplayTarget.Extra.SecondaryZoomY);
            }
            i = BoothScreens.CropBitmap((System.Drawing.Bitmap)i, (i.Width - cropWidth) / 2, (i.Height - cropHeight) / 2, cropWidth, cropHeight);
        }
        if (DisplayTarget.Extra.Grouping != 0)
        {
            if (DisplayTarget.Extra.Grouping == 1)
            {
                i.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }
            else if (DisplayTarget.Extra.Grouping == 2)
            {
                i.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
        }
        if (DisplayTarget.Extra.IsLocked && DisplayTarget.Extra.IsMuted)
        {
            i.RotateFlip(RotateFlipType.Rotate180FlipNone);
        }
        else if (DisplayTarget.Extra.IsLocked)
        {
            i.RotateFlip(RotateFlipType.RotateNoneFlipX);
        }
        else if (DisplayTarget.Extra.IsMuted)
        {
            i.RotateFlip(RotateFlipType.Rotate180FlipX);
        }
        if (DisplayTarget.Extra.IsLoaded)
        {
            i.RotateFlip(RotateFlipType.Rotate180FlipX);
            System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)i;
            BitmapData bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, i.Width, i.Height), ImageLockMode.ReadWrite, i.PixelFormat);
            CaptureEngine.ApplyBlend(bitmapData.Scan0, i.Width, i.Height);
            bitmap.UnlockBits(bitmapData);
            i.RotateFlip(RotateFlipType.Rotate180FlipX);
        }
        if (DisplayTarget.Extra == DisplayTarget.Current)
        {
            if (VideoPreviewForm2.OverlayEnabled)
            {
                if (QuadMaskRenderer.maskEnabled && !BoothScreens.MaskPaused)
                {
                    if (DisplayTarget.Extra.Grouping == 0)
                    {
                        i = BoothScreens.ResizeBitmap((System.Drawing.Bitmap)i, 640, 480, false);
                    }
                    else
                    {
                        i = BoothScreens.ResizeBitmap((System.Drawing.Bitmap)i, 480, 640, false);
                    }
                }
            }
            else if (VideoPreviewForm.PreviewActive)
            {
                if (DisplayTarget.Extra.Grouping == 0)
                {
                    i = BoothScreens.ResizeBitmap((System.Drawing.Bitmap)i, 640, 480, false);
                }
                else
                {
                    i = BoothScreens.ResizeBitmap((System.Drawing.Bitmap)i, 480, 640, false);
                }
            }
            DisplayTarget.Extra.CountFrame();
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(i);
            if (DisplayTarget.Extra.IsReady)
            {
                FaceDetector.DetectFacesFromBitmap((System.Drawing.Bitmap)i);
            }
            if (FaceDetector.IsReady)
            {
                FaceDetector.DetectAndDrawBitmap(graphics, (System.Drawing.Bitmap)i);
            }
            if (VideoPreviewForm2.OverlayEnabled)
            {
                if (QuadMaskRenderer.maskEnabled && !BoothScreens.MaskPaused)
                {
                    i.RotateFlip(RotateFlipType.Rotate180FlipX);
                    QuadMaskRenderer.ApplyMaskFromBitmap((System.Drawing.Bitmap)i, i.Width, i.Height, graphics);
                    graphics.DrawImage(BoothScreens.OverlayImage, new System.Drawing.Rectangle(0, 0, i.Width, i.Height));
                    VideoPreviewForm2.DrawCornerMarkers(graphics);
                }
                else
                {
                    graphics.DrawImage(BoothScreens.OverlayImage, new System.Drawing.Rectangle(0, 0, i.Width, i.Height));
                }
            }
            else if (DisplayTarget.Extra.IsQueued)
            {
                if (DisplayTarget.Extra.ShouldShowOverlay())
                {
                    i.RotateFlip(RotateFlipType.Rotate180FlipX);
                    QuadMaskRenderer.ApplyMaskFromBitmap((System.Drawing.Bitmap)i, i.Width, i.Height, graphics);
                }
                graphics.DrawImage(BoothScreens.OverlayImage, new System.Drawing.Rectangle(0, 0, i.Width, i.Height));
            }
            StrokeRecorder.Render(graphics, i.Width, i.Height);
            Editor.MainWindow.DrawRegions(graphics, i.Width, i.Height);
            graphics.Dispose();
            if (PendingSnapshot)
            {
                PendingSnapshot = false;
                SnapshotTaken = true;
                System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)i;
                BoothScreens.SaveImage(bitmap, string.Concat(BaseDirectory, StringResolver.LookupString(1204583870)), System.Drawing.Imaging.ImageFormat.Jpeg, 100L);
            }
        }
        if (showFrame)
        {
            if (DisplayTarget.Extra.Images.Count > 0)
            {
                BitmapImage source = BoothScreens.ToBitmapImage((System.Drawing.Bitmap)i);
                foreach (System.Windows.Controls.Image image in DisplayTarget.Extra.Images)
                {
                    image.Source = source;
                }
            }
            foreach (System.Windows.Forms.PictureBox pictureBox in DisplayTarget.Extra.PictureBoxes)
            {
                pictureBox.Image = i;
            }
        }
    }

    public static string FindFirstCapture()
    {
        if (!SnapshotTaken)
        {
            return string.Empty;
        }
        string[] extensions = new string[3]
        {
            StringResolver.LookupString(1204564247),
            StringResolver.LookupString(1204583821),
            StringResolver.LookupString(1204583832)
        };
        IEnumerable<string> enumerable = from f in Directory.EnumerateFiles(BaseDirectory, StringResolver.LookupString(1204583907))
                                         where extensions.Any((string x) => f.ToLower().EndsWith(x))
                                         select f;
        foreach (string item in enumerable)
        {
            if (!BoothScreens.CanOpenExclusive(item))
            {
                break;
            }
            return item;
        }
        return string.Empty;
    }

    public static void DeleteCaptures()
    {
        try
        {
            bool flag = false;
            string[] extensions = new string[3]
            {
                StringResolver.LookupString(1204564247),
                StringResolver.LookupString(1204583821),
                StringResolver.LookupString(1204583832)
            };
            foreach (string item in from f in Directory.EnumerateFiles(BaseDirectory, StringResolver.LookupString(1204583907))
                                    where extensions.Any((string x) => f.ToLower().EndsWith(x))
                                    select f)
            {
                File.Delete(item);
                flag = true;
            }
            if (flag)
            {
                Thread.Sleep(10);
            }
        }
        catch
        {
        }
    }

    public static void SetBaseDirectory(string s)
    {
        BaseDirectory = s;
        BoothScreens.CreateFolder(BaseDirectory);
        if (ClearOnStart || ClearOnExit)
        {
            DeleteCaptures();
        }
    }

    public static bool EnsureDirectory()
    {
        if (!BoothScreens.FolderExists(BaseDirectory, false))
        {
            Dialogs2.ShowMessage(BaseDirectory + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(4276), false, false, false);
        }
        return true;
    }

    public static void StartCapture(bool resumePreview)
    {
        SessionPath = BaseDirectory + StringResolver.LookupString(1204583917);
        if (resumePreview && BoothScreens.IsLicensedFor(3, false, true))
        {
            if (BoothScreens.CameraType == 1)
            {
                ControlPanelForm.RunFirstAction();
            }
            else
            {
                WebcamPreview.Resume();
            }
        }
    }
}
