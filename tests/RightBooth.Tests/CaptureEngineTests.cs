using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

// Green screen: the calibration shot in the file that CaptureEngine.TryMatchTemplate looks for (the name RenderPreviews
// gives BoothScreens.PrimaryBackgrounds; RenderPreviews itself reads the WPF window's sizes) and the calibration window's
// values (BoothScreens.Key*) key a live frame.
public class CaptureEngineTests
{
    [Fact]
    public void KeysGreenFrameAgainstBackground()
    {
        string folder = Path.Combine(Path.GetTempPath(), "rb-key-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        BoothScreens.DataFolder = BoothScreens.TempFolder = folder;
        DisplayTarget.Current = new DisplayTarget(0);
        int width = 64, height = 48;
        BoothScreens.PrimaryBackgrounds[0] = SaveFilled(folder + "CaptionSize0" + width + height + ".bmp", width, height, Color.FromArgb(0, 200, 0));
        BoothScreens.KeyTolerances[0] = 40;
        BoothScreens.KeyDimPercents[0] = BoothScreens.KeyBorderWidths[0] = 0;
        Assert.True(CaptureEngine.TryMatchTemplate(DisplayTarget.Current, true, width, height, 0, 0));
        CaptureEngine.PrepareOverlay(DisplayTarget.Current, SaveFilled(folder + "background.bmp", width, height, Color.Blue), width, height, false);

        // then dimming switched on for this camera (as the calibration window's other settings reload it) while no
        // dimmed background was made: the frame is keyed without it
        foreach (int dim in new[] { 0, 5 })
        {
            BoothScreens.KeyDimPercents[0] = dim;
            CaptureEngine.LoadSettings(0);
            using (Bitmap frame = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics graphics = Graphics.FromImage(frame))
                {
                    graphics.Clear(Color.FromArgb(10, 190, 10));
                    graphics.FillRectangle(Brushes.Red, 16, 12, 24, 24);
                }
                BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, frame.PixelFormat);
                CaptureEngine.ApplyBlend(data.Scan0, width, height);
                frame.UnlockBits(data);

                Assert.Equal(Color.Blue.ToArgb(), frame.GetPixel(2, 2).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), frame.GetPixel(60, 44).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), frame.GetPixel(28, 24).ToArgb());
            }
        }
        Directory.Delete(folder, true);
    }

    // The camera's photo: cut from its own centre to the layout's shape, then keyed against the chosen background
    // with the gaps in the key (MergeGap) closed from that background
    [Fact]
    public void CameraPhotoIsCutFromItsCentreAndItsKeyGapsCloseFromTheBackground()
    {
        string folder = Path.Combine(Path.GetTempPath(), "rb-photo-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        BoothScreens.DataFolder = BoothScreens.TempFolder = folder;
        AdSizingButton extra = DisplayTarget.Extra;
        try
        {
            string photoPath = SaveFilled(folder + "photo.bmp", 100, 80, Color.Blue);
            using (Bitmap photo = BoothScreens.LoadBitmap(photoPath))
            {
                using (Graphics graphics = Graphics.FromImage(photo))
                {
                    graphics.FillRectangle(Brushes.Red, 25, 20, 50, 40);
                }
                photo.Save(photoPath, ImageFormat.Bmp);
            }
            BoothScreens.ResizeAndSaveImage(photoPath, photoPath, 200, 200, true, 50, 40, 0, false, false, ImageFormat.Bmp, 100);
            using (Bitmap photo = BoothScreens.LoadBitmap(photoPath))
            {
                Assert.Equal(new Size(50, 40), photo.Size);
                Assert.Equal(Color.Red.ToArgb(), photo.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), photo.GetPixel(49, 39).ToArgb());
            }

            int width = 64, height = 48;
            DisplayTarget.Current = new DisplayTarget(0);
            DisplayTarget.Extra = new AdSizingButton(1) { SecondaryMaxWidth = width, SecondaryMaxHeight = height };
            DisplayTarget.Extra.LastKey = SaveFilled(folder + "chosen.bmp", width, height, Color.Yellow);
            BoothScreens.SecondaryBackgrounds[1] = folder + "DetailSize";
            Assert.True(CaptureEngine.LoadSource(SaveFilled(folder + "DetailSizetemp.bmp", width, height, Color.FromArgb(0, 200, 0)), 3));
            BoothScreens.KeyTolerances[3] = 40;
            BoothScreens.KeyMergeGaps[3] = 2;
            BoothScreens.KeyDimPercents[3] = BoothScreens.KeyBorderWidths[3] = 0;
            BoothScreens.KeyFastPaths[3] = false;
            CaptureEngine.LoadSettings(3);
            SaveFilled(photoPath, width, height, Color.FromArgb(10, 190, 10));
            using (Bitmap photo = BoothScreens.LoadBitmap(photoPath))
            {
                using (Graphics graphics = Graphics.FromImage(photo))
                {
                    graphics.FillRectangle(Brushes.Red, 30, 0, 1, height);
                }
                photo.Save(photoPath, ImageFormat.Bmp);
            }
            CaptureEngine.RenderToFile(photoPath);
            using (Bitmap photo = BoothScreens.LoadBitmap(photoPath))
            {
                Color gap = photo.GetPixel(30, 24);
                Assert.True(gap.R > 200 && gap.G > 200 && gap.B < 80, gap.ToString());
            }
        }
        finally
        {
            DisplayTarget.Extra = extra;
            Directory.Delete(folder, true);
        }
    }

    private static string SaveFilled(string path, int width, int height, Color color)
    {
        using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            bitmap.Save(path, ImageFormat.Bmp);
        }
        return path;
    }
}
