using System;
using ImageMagick;

// Photo effects: the guest picks effect N (an item "N.<ext>" of the effects grid) for the photo under review.
// Effects 1-12 are quick colour effects; from 13 on they are slow ones (the caller shrinks the photo first).
public static class ImageCache
{
	public static void MakeAnimation(string source, string target, int effect)
	{
		using (MagickImage image = new MagickImage(source))
		{
			switch (effect)
			{
				case 1:
					image.Grayscale();
					break;
				case 2:
					image.SepiaTone();
					break;
				case 3:
					image.Negate();
					break;
				case 4:
					image.Solarize();
					break;
				case 5:
					image.Posterize(4);
					break;
				case 6:
					image.Modulate(new Percentage(100), new Percentage(200), new Percentage(100));
					break;
				case 7:
					image.Modulate(new Percentage(100), new Percentage(100), new Percentage(150));
					break;
				case 8:
					image.Colorize(MagickColors.Blue, new Percentage(30));
					break;
				case 9:
					image.Colorize(MagickColors.Red, new Percentage(30));
					break;
				case 10:
					image.Vignette();
					break;
				case 11:
					image.Blur(0, 3);
					break;
				case 12:
					image.Sharpen(0, 2);
					break;
				case 13:
					image.Charcoal();
					break;
				case 14:
					image.OilPaint();
					break;
				case 15:
					image.Sketch();
					break;
				default:
					image.Swirl(90);
					break;
			}
			image.Write(target);
		}
	}
}
