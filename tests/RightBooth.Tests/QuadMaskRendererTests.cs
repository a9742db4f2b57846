using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

public class QuadMaskRendererTests
{
    [Fact]
    public void WarpsFrameIntoItsCorners()
    {
        int width = 64, height = 48;
        DisplayTarget target = new DisplayTarget(0);
        target.Order = 3;
        QuadMaskRenderer.CreateBitmap(width, height, 3);
        // Corners on the 640 x 480 grid: bottom left, bottom right, top right, top left of the middle quarter
        QuadMaskRenderer.cornerPoints = new Point[] { new Point(160, 360), new Point(480, 360), new Point(480, 120), new Point(160, 120) };
        QuadMaskRenderer.BuildMask(target);

        using (Bitmap frame = new Bitmap(width, height, PixelFormat.Format24bppRgb))
        using (Bitmap result = new Bitmap(width, height, PixelFormat.Format24bppRgb))
        {
            using (Graphics graphics = Graphics.FromImage(frame))
            {
                graphics.FillRectangle(Brushes.Red, 0, 0, width / 2, height);
                graphics.FillRectangle(Brushes.Blue, width / 2, 0, width / 2, height);
            }
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.Clear(Color.Black);
                QuadMaskRenderer.ApplyMaskFromBitmap(frame, width, height, graphics);
            }

            // The frame fills the quad (16..48 x 12..36), its left half left, its right half right
            Assert.Equal(Color.Red.ToArgb(), result.GetPixel(20, 24).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(44, 24).ToArgb());
            // Outside the corners nothing is drawn
            Assert.Equal(Color.Black.ToArgb(), result.GetPixel(4, 4).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), result.GetPixel(58, 42).ToArgb());
        }
    }
}
