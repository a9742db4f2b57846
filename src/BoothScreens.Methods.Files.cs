using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public static partial class BoothScreens
{
	// Loads a bitmap without keeping the file open
	public static Bitmap LoadBitmap(string path)
	{
		// The bitmap keeps the file's pixel format; it reads from a copy of the file, which stays unlocked
		MemoryStream copy = new MemoryStream();
		using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		{
			stream.CopyTo(copy);
		}
		copy.Position = 0;
		return new Bitmap(copy);
	}

	// The program's logo: a logo file of the install folder, else the program's icon
	public static Bitmap GetLogo(bool large)
	{
		try
		{
			string path = AppFolder + (large ? "Logo.png" : "LogoSmall.png");
			if (File.Exists(path))
			{
				return LoadBitmap(path);
			}
			using (Icon icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath))
			{
				Bitmap bitmap = icon.ToBitmap();
				if (!large)
				{
					return bitmap;
				}
				Bitmap result = ResizeBitmap(bitmap, 128, 128, true);
				bitmap.Dispose();
				return result;
			}
		}
		catch
		{
			return new Bitmap(1, 1);
		}
	}

	// Reads the pixel size of an image file into ImageWidth and ImageHeight
	public static void ReadImageSize(string path)
	{
		ImageWidth = 0;
		ImageHeight = 0;
		try
		{
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				using (Image image = Image.FromStream(stream, false, false))
				{
					ImageWidth = image.Width;
					ImageHeight = image.Height;
				}
			}
		}
		catch
		{
		}
	}

	// Largest size of the given aspect that fits in maxWidth x maxHeight
	public static void FitSize(double width, double height, double maxWidth, double maxHeight, out double fitWidth, out double fitHeight)
	{
		if (width <= 0.0 || height <= 0.0)
		{
			fitWidth = maxWidth;
			fitHeight = maxHeight;
			return;
		}
		double scale = Math.Min(maxWidth / width, maxHeight / height);
		fitWidth = width * scale;
		fitHeight = height * scale;
	}

	public static void FitSize(int width, int height, int maxWidth, int maxHeight, out int fitWidth, out int fitHeight)
	{
		double fittedWidth;
		double fittedHeight;
		FitSize((double)width, (double)height, (double)maxWidth, (double)maxHeight, out fittedWidth, out fittedHeight);
		fitWidth = (int)Math.Round(fittedWidth);
		fitHeight = (int)Math.Round(fittedHeight);
	}

	// Scales a bitmap to width x height, or within it when keepAspect; the source is disposed
	public static Bitmap ResizeBitmap(Bitmap source, int width, int height, bool keepAspect)
	{
		if (keepAspect)
		{
			FitSize(source.Width, source.Height, width, height, out width, out height);
		}
		if (width < 1)
		{
			width = 1;
		}
		if (height < 1)
		{
			height = 1;
		}
		Bitmap result = new Bitmap(width, height, PixelFormat.Format24bppRgb);
		using (Graphics graphics = Graphics.FromImage(result))
		{
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			graphics.DrawImage(source, new Rectangle(0, 0, width, height));
		}
		source.Dispose();
		return result;
	}

	// Cuts a rectangle out of a bitmap; the source is disposed
	public static Bitmap CropBitmap(Bitmap source, int left, int top, int width, int height)
	{
		Rectangle area = Rectangle.Intersect(new Rectangle(left, top, width, height), new Rectangle(0, 0, source.Width, source.Height));
		if (area.Width < 1 || area.Height < 1)
		{
			return source;
		}
		Bitmap result = source.Clone(area, source.PixelFormat);
		source.Dispose();
		return result;
	}

	// Writes an image file scaled to width x height (within it when keepAspect, cropped to cover it when fill);
	// a null format keeps the target file's own type
	public static void ScaleImageFile(string sourcePath, string targetPath, int width, int height, ImageFormat format, bool keepAspect, long quality, bool fill)
	{
		Bitmap source = LoadBitmap(sourcePath);
		Bitmap result;
		if (fill && source.Width > 0 && source.Height > 0)
		{
			double scale = Math.Max((double)width / (double)source.Width, (double)height / (double)source.Height);
			int cropWidth = (int)Math.Round(width / scale);
			int cropHeight = (int)Math.Round(height / scale);
			source = CropBitmap(source, (source.Width - cropWidth) / 2, (source.Height - cropHeight) / 2, cropWidth, cropHeight);
			result = ResizeBitmap(source, width, height, false);
		}
		else
		{
			result = ResizeBitmap(source, width, height, keepAspect);
		}
		if (format == null)
		{
			format = GetFormatFromExtension(targetPath);
		}
		using (result)
		{
			SaveImage(result, targetPath, format, quality);
		}
	}

	// Saves an image file again, in place, in the given format (24 bits per pixel)
	public static void SaveAsFormat(string path, ImageFormat format)
	{
		Bitmap source = LoadBitmap(path);
		using (Bitmap result = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb))
		{
			using (Graphics graphics = Graphics.FromImage(result))
			{
				graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
			}
			source.Dispose();
			SaveImage(result, path, format, 100L);
		}
	}

	// A background or overlay for the keying of a target: width x height in the target's pixel layout
	public static void CreateScaledBackground(DisplayTarget target, string imagePath, string scaledPath, int width, int height, bool fill)
	{
		if (string.IsNullOrEmpty(imagePath) || !File.Exists(imagePath))
		{
			return;
		}
		PixelFormat pixelFormat = PixelFormat.Format24bppRgb;
		if (target != null && target.Order == 4)
		{
			pixelFormat = PixelFormat.Format32bppRgb;
		}
		using (Bitmap source = LoadBitmap(imagePath))
		{
			using (Bitmap result = new Bitmap(width, height, pixelFormat))
			{
				using (Graphics graphics = Graphics.FromImage(result))
				{
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					Rectangle sourceArea = new Rectangle(0, 0, source.Width, source.Height);
					if (fill)
					{
						double scale = Math.Max((double)width / (double)source.Width, (double)height / (double)source.Height);
						int cropWidth = (int)Math.Round(width / scale);
						int cropHeight = (int)Math.Round(height / scale);
						sourceArea = new Rectangle((source.Width - cropWidth) / 2, (source.Height - cropHeight) / 2, cropWidth, cropHeight);
					}
					graphics.DrawImage(source, new Rectangle(0, 0, width, height), sourceArea, GraphicsUnit.Pixel);
				}
				result.Save(scaledPath, ImageFormat.Bmp);
			}
		}
	}

	// The overlay (frame) picture of the current capture target scaled to width x height; the trial marks it
	public static Bitmap RenderOverlay(Bitmap overlay, int width, int height, bool opaque)
	{
		Bitmap result = new Bitmap(Math.Max(width, 1), Math.Max(height, 1), PixelFormat.Format32bppArgb);
		using (Graphics graphics = Graphics.FromImage(result))
		{
			graphics.Clear(opaque ? Color.Black : Color.Transparent);
			if (overlay != null)
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(overlay, new Rectangle(0, 0, width, height));
			}
			if (LicenseManager.IsRestricted())
			{
				string mark = LicenseManager.GetKeyTypeLabel();
				using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(height / 14f, 8f), FontStyle.Bold, GraphicsUnit.Pixel))
				{
					using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.White)))
					{
						SizeF size = graphics.MeasureString(mark, font);
						graphics.DrawString(mark, font, brush, (width - size.Width) / 2f, (height - size.Height) / 2f);
					}
				}
			}
		}
		return result;
	}

	// Builds the overlay bitmap the live view and the saved photos draw for the current target:
	// the chosen frame file at the target size (or width x height), and the corner mask when asked
	public static void RefreshOverlay(bool restart, bool rebuildMask, bool opaque, int width, int height)
	{
		DisplayTarget target = DisplayTarget.Current;
		if (target == null)
		{
			return;
		}
		if (width <= 0 || height <= 0)
		{
			if (target.IsPrimary)
			{
				width = target.PrimaryWidth;
				height = target.PrimaryHeight;
			}
			else
			{
				width = target.SecondaryWidth;
				height = target.SecondaryHeight;
			}
		}
		if (width <= 0 || height <= 0)
		{
			return;
		}
		string overlayPath = GetCurrentOverlayPath();
		Bitmap frame = null;
		try
		{
			if (overlayPath != string.Empty && File.Exists(overlayPath))
			{
				frame = LoadBitmap(overlayPath);
			}
			OverlayImage = RenderOverlay(frame, width, height, opaque);
		}
		catch (Exception ex)
		{
			WriteLog(4, 1, ex.Message + " " + overlayPath);
		}
		finally
		{
			if (frame != null)
			{
				frame.Dispose();
			}
		}
		if (restart || rebuildMask)
		{
			QuadMaskRenderer.CreateBitmap(width, height, target.Order);
			if (QuadMaskRenderer.maskEnabled)
			{
				QuadMaskRenderer.BuildMask(target);
			}
		}
	}

	// The frame chosen for the current shot, else the event's overlay file
	private static string GetCurrentOverlayPath()
	{
		string path = string.Empty;
		try
		{
			path = GetSelectedOverlay();
		}
		catch
		{
		}
		if (string.IsNullOrEmpty(path))
		{
			path = OverlayFile;
		}
		return ResolvePath(path ?? string.Empty);
	}

	private static string GetSelectedOverlay()
	{
		return Editor.MainWindow.ExtraInfo;
	}

	// Copy of an image scaled to the screen, kept in the scaled folder; returns the copy's path
	public static string ScaleImage(string path)
	{
		try
		{
			CreateFolder(ScaledFolder);
			string target = ScaledFolder + Path.GetFileName(path);
			if (!File.Exists(target))
			{
				ReadImageSize(path);
				if (ImageWidth > screenWidth || ImageHeight > screenHeight)
				{
					ScaleImageFile(path, target, (int)screenWidth, (int)screenHeight, null, true, 100L, false);
				}
				else
				{
					File.Copy(path, target, true);
				}
			}
			return target;
		}
		catch (Exception ex)
		{
			WriteLog(4, 1, ex.Message + " " + path);
			return path;
		}
	}

	// A path of the settings relative to the install folder (".\...") or moved to the media folder
	public static string ResolvePath(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return string.Empty;
		}
		if (path.StartsWith(".\\") || path.StartsWith("./"))
		{
			return AppFolder + path.Substring(2);
		}
		if (!File.Exists(path) && !Directory.Exists(path) && MediaFolder != null && MediaFolder != string.Empty)
		{
			string moved = MediaFolder + Path.GetFileName(path);
			if (File.Exists(moved))
			{
				return moved;
			}
		}
		return path;
	}

	private static ImageFormat GetFormatFromExtension(string path)
	{
		string extension = Path.GetExtension(path).ToLower();
		if (extension == ".png")
		{
			return ImageFormat.Png;
		}
		if (extension == ".bmp")
		{
			return ImageFormat.Bmp;
		}
		if (extension == ".gif")
		{
			return ImageFormat.Gif;
		}
		return ImageFormat.Jpeg;
	}

	// Extension of the photos: the image type chosen for the first capture target
	public static string GetPhotoExtension()
	{
		int format = 1;
		if (DisplayTarget.All.Count > 0)
		{
			format = DisplayTarget.All[0].Columns;
		}
		switch (format)
		{
			case 0:
				return ".png";
			case 2:
				return ".gif";
			case 3:
				return ".bmp";
			default:
				return ".jpg";
		}
	}

	public static bool CreateFolder(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return false;
		}
		try
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return true;
		}
		catch (Exception ex)
		{
			WriteLog(6, 1, ex.Message + " " + path);
			return false;
		}
	}

	public static bool FolderExists(string path, bool create)
	{
		if (string.IsNullOrEmpty(path))
		{
			return false;
		}
		if (Directory.Exists(path))
		{
			return true;
		}
		return create && CreateFolder(path);
	}

	// Tries to write a file in the folder
	public static bool IsFolderWritable(string path, bool showMessage)
	{
		try
		{
			string testFile = EnsureTrailingSlash(path) + "~" + Guid.NewGuid().ToString("N") + ".tmp";
			File.WriteAllText(testFile, string.Empty);
			File.Delete(testFile);
			return true;
		}
		catch (Exception ex)
		{
			if (showMessage)
			{
				Dialogs2.ShowMessage(path + StringResolver.LookupString(1204579411) + ex.Message, false, false, false);
			}
			return false;
		}
	}

	// A folder typed or chosen by the user: empty (none) or an existing writable folder
	public static bool ValidateFolder(string path, bool showMessage)
	{
		if (path.Trim() == string.Empty)
		{
			return true;
		}
		if (!Directory.Exists(path))
		{
			if (showMessage)
			{
				Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(60) + StringResolver.LookupString(1204576752) + path, false, false, false);
			}
			return false;
		}
		return IsFolderWritable(path, showMessage);
	}

	public static string NewTempFileName()
	{
		CreateFolder(TempFolder);
		return TempFolder + "~" + Guid.NewGuid().ToString("N");
	}

	// A new list file for the send queue
	public static string GetTempListFile()
	{
		return NewTempFileName() + ".txt";
	}

	// Copies a file, making its folder; a missing source is logged
	public static bool CopyFile(string sourcePath, string targetPath, bool overwrite)
	{
		try
		{
			if (!File.Exists(sourcePath))
			{
				WriteLog(4, 1, sourcePath);
				return false;
			}
			if (string.Equals(Path.GetFullPath(sourcePath), Path.GetFullPath(targetPath), StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			string folder = Path.GetDirectoryName(targetPath);
			if (!string.IsNullOrEmpty(folder))
			{
				CreateFolder(folder);
			}
			File.Copy(sourcePath, targetPath, overwrite);
			return true;
		}
		catch (Exception ex)
		{
			WriteLog(4, 1, ex.Message + " " + targetPath);
			return false;
		}
	}

	// Copies a media file of an imported event into the media folder; returns its new path
	public static string ImportFile(string path)
	{
		if (string.IsNullOrEmpty(path) || !File.Exists(path))
		{
			return path;
		}
		string target = MediaFolder + Path.GetFileName(path);
		if (string.Equals(Path.GetFullPath(path), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
		{
			return path;
		}
		if (CopyFile(path, target, true))
		{
			ImportReport = ImportReport + path + " -> " + target + Environment.NewLine;
			return target;
		}
		return path;
	}
	// Free and total bytes of the drive of a path (the shape of the Win32 call, read through DriveInfo)
	public static bool GetDiskFreeSpaceEx(string path, out ulong freeBytesAvailable, out ulong totalNumberOfBytes, out ulong totalNumberOfFreeBytes)
	{
		try
		{
			DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
			freeBytesAvailable = (ulong)drive.AvailableFreeSpace;
			totalNumberOfBytes = (ulong)drive.TotalSize;
			totalNumberOfFreeBytes = (ulong)drive.TotalFreeSpace;
			return true;
		}
		catch
		{
			freeBytesAvailable = 0UL;
			totalNumberOfBytes = 0UL;
			totalNumberOfFreeBytes = 0UL;
			return false;
		}
	}
}
