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
        Directory.Delete(folder, true);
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
