using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

// Image loading with a cache, text direction, and small drawing, geometry and number helpers for the WPF screens.
// Windows Forms code calls IsRightToLeftLanguage and Invalidate, so no static field here has a WPF type.
public static class ImageLoader
{
	private const int CacheLimit = 200;

	// Loaded images by path and decode width (values are frozen BitmapImages).
	private static readonly Dictionary<string, object> images = new Dictionary<string, object>();

	// Loads an image file without keeping it open; decodeWidth > 0 decodes it to that pixel width.
	// Null when the file is missing or not an image. A file written again since is read again.
	public static BitmapImage LoadImage(string path, int decodeWidth = 0)
	{
		if (string.IsNullOrEmpty(path) || !File.Exists(path))
		{
			return null;
		}
		string key = ImageLoader.CacheKey(path) + "|" + decodeWidth.ToString() + "|" + File.GetLastWriteTimeUtc(path).Ticks.ToString();
		object cached;
		lock (ImageLoader.images)
		{
			if (ImageLoader.images.TryGetValue(key, out cached))
			{
				return (BitmapImage)cached;
			}
		}
		BitmapImage image = new BitmapImage();
		try
		{
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				image.BeginInit();
				image.CacheOption = BitmapCacheOption.OnLoad;
				image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
				if (decodeWidth > 0)
				{
					image.DecodePixelWidth = decodeWidth;
				}
				image.StreamSource = stream;
				image.EndInit();
			}
			image.Freeze();
		}
		catch (Exception)
		{
			return null;
		}
		lock (ImageLoader.images)
		{
			if (ImageLoader.images.Count >= ImageLoader.CacheLimit)
			{
				ImageLoader.images.Clear();
			}
			ImageLoader.images[key] = image;
		}
		return image;
	}

	// Forgets the cached copies of a file that has been written again.
	public static void Invalidate(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return;
		}
		string prefix = ImageLoader.CacheKey(path) + "|";
		lock (ImageLoader.images)
		{
			List<string> keys = new List<string>();
			foreach (string key in ImageLoader.images.Keys)
			{
				if (key.StartsWith(prefix, StringComparison.Ordinal))
				{
					keys.Add(key);
				}
			}
			foreach (string key in keys)
			{
				ImageLoader.images.Remove(key);
			}
		}
	}

	private static string CacheKey(string path)
	{
		return Path.GetFullPath(path).ToLowerInvariant();
	}

	// Image brush for a canvas background, decoded to the canvas width; null without an image.
	public static Brush CreateImageBrush(string path, double width, double height)
	{
		BitmapImage image = ImageLoader.LoadImage(path, (int)Math.Max(0d, width));
		if (image == null)
		{
			return null;
		}
		ImageBrush brush = new ImageBrush(image);
		brush.Stretch = Stretch.UniformToFill;
		brush.Freeze();
		return brush;
	}

	public static bool IsRightToLeftLanguage()
	{
		return CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
	}

	public static FlowDirection GetFlowDirection()
	{
		if (ImageLoader.IsRightToLeftLanguage())
		{
			return FlowDirection.RightToLeft;
		}
		return FlowDirection.LeftToRight;
	}

	// Reads a number from a text box, kept within min..max (the box shows the value used); NaN when empty.
	public static double ReadNumber(TextBox box, double min, double max)
	{
		string text = box.Text.Trim();
		if (text == string.Empty)
		{
			return double.NaN;
		}
		double value;
		if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
		{
			value = min;
		}
		if (value < min)
		{
			value = min;
		}
		else if (value > max)
		{
			value = max;
		}
		if (box.Text != value.ToString())
		{
			box.Text = value.ToString();
		}
		return value;
	}

	// Resizing from the element's centre while Ctrl is held.
	public static bool IsControlPressed()
	{
		return (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
	}

	// Angle in degrees of the point (x, y) seen from the centre (centerX, centerY); 0 is to the right, 90 below.
	public static double GetAngle(double x, double y, double centerX, double centerY)
	{
		return Math.Atan2(y - centerY, x - centerX) * 180d / Math.PI;
	}

	// The point (x, y) turned by angle degrees (clockwise on screen) around (centerX, centerY).
	public static Point RotatePoint(double x, double y, double centerX, double centerY, double angle)
	{
		double radians = angle * Math.PI / 180d;
		double cos = Math.Cos(radians);
		double sin = Math.Sin(radians);
		double dx = x - centerX;
		double dy = y - centerY;
		return new Point(centerX + dx * cos - dy * sin, centerY + dx * sin + dy * cos);
	}

	// The point (x, y), mirrored left to right around centerX when mirrored is set.
	public static Point TransformPoint(double x, double y, double centerX, double centerY, bool mirrored)
	{
		if (mirrored)
		{
			return new Point(2d * centerX - x, y);
		}
		return new Point(x, y);
	}

	public static bool IsInsidePolygon(Point point, IList<Point> polygon)
	{
		bool inside = false;
		int j = polygon.Count - 1;
		for (int i = 0; i < polygon.Count; i++)
		{
			if ((polygon[i].Y > point.Y) != (polygon[j].Y > point.Y) && point.X < (polygon[j].X - polygon[i].X) * (point.Y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) + polygon[i].X)
			{
				inside = !inside;
			}
			j = i;
		}
		return inside;
	}

	// Where the line through (x1, y1)-(x2, y2) meets the line through (x3, y3)-(x4, y4); false when they are parallel.
	public static bool TryIntersectLines(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, out double x, out double y)
	{
		double d = (x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4);
		if (Math.Abs(d) < 1E-12)
		{
			x = 0d;
			y = 0d;
			return false;
		}
		double a = x1 * y2 - y1 * x2;
		double b = x3 * y4 - y3 * x4;
		x = (a * (x3 - x4) - (x1 - x2) * b) / d;
		y = (a * (y3 - y4) - (y1 - y2) * b) / d;
		return true;
	}

	// Whether point lies on the segment from start to end, within tolerance.
	public static bool IsOnSegment(Point start, Point end, Point point, double tolerance)
	{
		return point.X >= Math.Min(start.X, end.X) - tolerance && point.X <= Math.Max(start.X, end.X) + tolerance && point.Y >= Math.Min(start.Y, end.Y) - tolerance && point.Y <= Math.Max(start.Y, end.Y) + tolerance;
	}

	// Vertical gradient from one colour to the other (turned upside down when reversed).
	public static Brush CreateGradient(Color from, Color to, bool reversed)
	{
		LinearGradientBrush brush = new LinearGradientBrush(reversed ? to : from, reversed ? from : to, 90d);
		brush.Freeze();
		return brush;
	}

	// Opacity mask of a screen: 0 none; a mask image when one is given; else a soft oval whose edge widens with maskId.
	public static Brush GetMaskBrush(int maskId, string maskImagePath)
	{
		if (maskId <= 0)
		{
			return null;
		}
		BitmapImage image = ImageLoader.LoadImage(maskImagePath);
		if (image != null)
		{
			ImageBrush imageBrush = new ImageBrush(image);
			imageBrush.Stretch = Stretch.Fill;
			imageBrush.Freeze();
			return imageBrush;
		}
		RadialGradientBrush brush = new RadialGradientBrush();
		brush.GradientStops.Add(new GradientStop(Colors.Black, Math.Max(0d, 1d - maskId * 0.07d)));
		brush.GradientStops.Add(new GradientStop(Colors.Transparent, 1d));
		brush.Freeze();
		return brush;
	}

	// Marks a key image with an outline of the given thickness and corner radius.
	public static void SetBorder(Image image, Brush brush, double thickness, double radius)
	{
		double width = (image.ActualWidth > 0d) ? image.ActualWidth : 40d;
		double height = (image.ActualHeight > 0d) ? image.ActualHeight : 40d;
		GeometryDrawing drawing = new GeometryDrawing(null, new Pen(brush, thickness), new RectangleGeometry(new Rect(0d, 0d, width, height), radius, radius));
		DrawingImage outline = new DrawingImage(drawing);
		outline.Freeze();
		image.Source = outline;
		image.Opacity = 1d;
	}

	// Shows the trial banner across the bottom of a screen of the given size.
	public static void Place(ButtonItem banner, double width, double height)
	{
		string text = BoothScreens.StatusMessage;
		if (string.IsNullOrEmpty(text))
		{
			text = LicenseManager.GetKeyTypeLabel();
		}
		banner.SetText(text);
		banner.Opacity = 0.5;
		banner.IsHitTestVisible = false;
		banner.SetPlacement(0d, height - height / 8d, width, height / 8d, 1d, 0d);
		ElementExtensions.Show(banner);
	}
}
