// Shared by the simulated cameras of the stand-ins (Canon EDSDK, Nikon MAID, TVideoGrabber): the picture they see.
// Colour bars over a grey ramp, a black box that goes back and forth as the phase grows, and lines of text at the bottom.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

internal static class TestPicture
{
	private static readonly Color[] Bars = new Color[] { Color.White, Color.Yellow, Color.Cyan, Color.Lime, Color.Magenta, Color.Red, Color.Blue };

	// phase: how far the box has moved, in pixels
	public static void Draw(Graphics graphics, int width, int height, long phase, params string[] lines)
	{
		for (int i = 0; i < Bars.Length; i++)
		{
			using (SolidBrush brush = new SolidBrush(Bars[i]))
			{
				graphics.FillRectangle(brush, i * width / Bars.Length, 0, width / Bars.Length + 1, height * 2 / 3);
			}
		}
		using (LinearGradientBrush ramp = new LinearGradientBrush(new Rectangle(0, height * 2 / 3, width, height / 3 + 1), Color.Black, Color.White, 0f))
		{
			graphics.FillRectangle(ramp, 0, height * 2 / 3, width, height / 3 + 1);
		}
		int box = Math.Max(height / 6, 8);
		int travel = Math.Max(width - box, 1);
		int left = (int)(phase % (2 * travel));
		if (left > travel)
		{
			left = 2 * travel - left;
		}
		graphics.FillRectangle(Brushes.Black, left, height / 3 - box / 2, box, box);
		try
		{
			using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(height / 24f, 8f), FontStyle.Bold, GraphicsUnit.Pixel))
			{
				int top = height - lines.Length * font.Height - 8;
				graphics.FillRectangle(Brushes.Black, 0, top, width, height - top);
				for (int i = 0; i < lines.Length; i++)
				{
					graphics.DrawString(lines[i], font, Brushes.White, 4, top + 4 + i * font.Height);
				}
			}
		}
		catch (Exception)
		{
			// no font on this machine: the picture goes without its text
		}
	}

	public static Bitmap Picture(int width, int height, long phase, params string[] lines)
	{
		Bitmap picture = new Bitmap(width, height, PixelFormat.Format24bppRgb);
		using (Graphics graphics = Graphics.FromImage(picture))
		{
			TestPicture.Draw(graphics, width, height, phase, lines);
		}
		return picture;
	}

	public static byte[] Jpeg(Image picture)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			picture.Save(stream, ImageFormat.Jpeg);
			return stream.ToArray();
		}
	}

	public static byte[] Jpeg(int width, int height, long phase, params string[] lines)
	{
		using (Bitmap picture = TestPicture.Picture(width, height, phase, lines))
		{
			return TestPicture.Jpeg(picture);
		}
	}
}
