using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

public class CaptureEngineTests
{
    [Fact]
    public void KeysGreenFrameAgainstBackground()
    {
        string folder = Path.Combine(Path.GetTempPath(), "rb-key-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        BoothScreens.TempFolder = folder + Path.DirectorySeparatorChar;
        DisplayTarget.Current = new DisplayTarget(0);
        int width = 64, height = 48;
        string keyPath = SaveFilled(folder, "key.bmp", width, height, Color.FromArgb(0, 200, 0));
        string backgroundPath = SaveFilled(folder, "background.bmp", width, height, Color.Blue);
        CaptureEngine.DimPercent = 0;
        CaptureEngine.BorderWidth = 0;
        CaptureEngine.MergeGap = 0;
        CaptureEngine.UseFastPath = false;
        Assert.True(CaptureEngine.LoadSource(keyPath, 3));
        CaptureEngine.PrepareOverlay(DisplayTarget.Current, backgroundPath, width, height, false);
        CaptureEngine.ColorTolerance = 40 * 40;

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

    private static string SaveFilled(string folder, string name, int width, int height, Color color)
    {
        string path = Path.Combine(folder, name);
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
