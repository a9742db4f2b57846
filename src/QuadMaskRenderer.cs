/*
 * Warps each frame into a quadrilateral given by four corner points and draws the result. The
 * corners live in a 640×480 reference space, or 480×640 when DisplayTarget Grouping is above 0,
 * and are read and written by LoadCorners and SaveCorners. CreateBitmap must run first to fix
 * width and height. BuildMask then precomputes source-to-destination byte offset pairs, and
 * ApplyMask or ApplyMaskFromBitmap copy three bytes per pair into maskBitmap and draw it. All of
 * this state is static and shared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

public static class QuadMaskRenderer
{
	public static string configPath;

	private static bool[,] filled;

	private static int width;

	private static int height;

	public static bool maskEnabled = false;

	/// <summary>
	/// Corner 0 is at u=0,v=0, 1 at u=1,v=0, 2 at u=1,v=1 and 3 at u=0,v=1 in Interpolate. Corners
	/// are in reference coordinates, not bitmap pixels.
	/// </summary>
	public static Point[] cornerPoints = new Point[4];

	private static readonly Point[] scaledCorners = new Point[4];

	private static readonly List<PointF> topEdge = new List<PointF>();

	private static readonly List<PointF> bottomEdge = new List<PointF>();

	private static readonly List<PointF> leftEdge = new List<PointF>();

	private static readonly List<PointF> rightEdge = new List<PointF>();

	/// <summary>
	/// Entry i of sourceOffsets and entry i of targetOffsets form one copy pair, so both lists must
	/// stay the same length.
	/// </summary>
	private static readonly List<int> sourceOffsets = new List<int>();

	private static readonly List<int> targetOffsets = new List<int>();

	private static Bitmap maskBitmap = null;

	private static BitmapData maskData = null;

	private static void ResetCorners()
	{
		maskEnabled = false;
		cornerPoints[0].X = 0;
		cornerPoints[0].Y = 479;
		cornerPoints[1].X = 639;
		cornerPoints[1].Y = 479;
		cornerPoints[2].X = 639;
		cornerPoints[2].Y = 0;
		cornerPoints[3].X = 0;
		cornerPoints[3].Y = 0;
		// Portrait grouping swaps the full-frame extents to 480 wide and 640 high, matching the
		// divisors used in BuildMask.
		if (DisplayTarget.Current.Grouping > 0)
		{
			cornerPoints[0].Y = 639;
			cornerPoints[1].X = 479;
			cornerPoints[1].Y = 639;
			cornerPoints[2].X = 479;
		}
	}

	public static void CreateBitmap(int bitmapWidth, int bitmapHeight, int bytesPerPixel)
	{
		width = bitmapWidth;
		height = bitmapHeight;
		// Any value other than 4 gives a 24-bit bitmap.
		if (bytesPerPixel == 4)
		{
			maskBitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb);
		}
		else
		{
			maskBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
		}
	}

	public static void LoadCorners(string folder)
	{
		if (DisplayTarget.Current.Grouping == 0)
		{
			configPath = folder + StringResolver.LookupString(1204581075);
		}
		else
		{
			configPath = folder + StringResolver.LookupString(1204581587);
		}
		// Only a missing file resets the corners. An existing file that fails to parse keeps the
		// fields already set and leaves the rest as they were.
		if (File.Exists(configPath))
		{
			// Expected order is the enabled flag, then X and Y of each corner from 0 to 3, as
			// SaveCorners writes them.
			string[] parts = BoothScreens.SplitSpecList(File.ReadAllText(configPath));
			try
			{
				maskEnabled = Convert.ToBoolean(parts[0]);
				int index = 1;
				for (int i = 0; i < 4; i++)
				{
					cornerPoints[i].X = Convert.ToInt32(parts[index++]);
					cornerPoints[i].Y = Convert.ToInt32(parts[index++]);
				}
			}
			catch
			{
			}
		}
		else
		{
			ResetCorners();
		}
	}

	public static void SaveCorners()
	{
		// configPath must already be set by LoadCorners; one looked-up separator joins all nine
		// fields.
		File.WriteAllText(configPath, maskEnabled.ToString() + StringResolver.LookupString(1204576744) + cornerPoints[0].X.ToString() + StringResolver.LookupString(1204576744) + cornerPoints[0].Y.ToString() + StringResolver.LookupString(1204576744) + cornerPoints[1].X.ToString() + StringResolver.LookupString(1204576744) + cornerPoints[1].Y.ToString() + StringResolver.LookupString(1204576744) + cornerPoints[2].X.ToString() + StringResolver.LookupString(1204576744) + cornerPoints[2].Y.ToString() + StringResolver.LookupString(1204576744) + cornerPoints[3].X.ToString() + StringResolver.LookupString(1204576744) + cornerPoints[3].Y.ToString());
	}

	private static PointF Interpolate(float u, float v)
	{
		float invU = 1f - u;
		float invV = 1f - v;
		// Bilinear blend of the four scaled corners. With default corners on a 640×480 bitmap,
		// u=0.5 and v=0 give (319.5, 479).
		return new PointF(invV * (invU * (float)scaledCorners[0].X + u * (float)scaledCorners[1].X) + v * (invU * (float)scaledCorners[3].X + u * (float)scaledCorners[2].X), invV * (invU * (float)scaledCorners[0].Y + u * (float)scaledCorners[1].Y) + v * (invU * (float)scaledCorners[3].Y + u * (float)scaledCorners[2].Y));
	}

	private static Point Intersect(PointF start1, PointF end1, PointF start2, PointF end2)
	{
		float dy1 = end1.Y - start1.Y;
		float dx1 = start1.X - end1.X;
		float c1 = dy1 * start1.X + dx1 * start1.Y;
		float dy2 = end2.Y - start2.Y;
		float dx2 = start2.X - end2.X;
		float c2 = dy2 * start2.X + dx2 * start2.Y;
		// Each line is written as a·x + b·y = c and solved by Cramer's rule. Parallel lines give a
		// zero determinant and throw.
		float determinant = dy1 * dx2 - dy2 * dx1;
		if (determinant == 0f)
		{
			throw new Exception(StringResolver.LookupString(1204615253));
		}
		return new Point((int)Math.Round((dx2 * c1 - dx1 * c2) / determinant), (int)Math.Round((dy1 * c2 - dy2 * c1) / determinant));
	}

	public static void BuildMask(DisplayTarget target)
	{
		// width and height come from CreateBitmap, so it must have been called first.
		filled = new bool[width, height];
		topEdge.Clear();
		bottomEdge.Clear();
		leftEdge.Clear();
		rightEdge.Clear();
		sourceOffsets.Clear();
		targetOffsets.Clear();
		for (int i = 0; i < 4; i++)
		{
			if (target.Grouping == 0)
			{
				// For example, a corner X of 320 on a 1280-wide bitmap scales to 320 / 640 × 1280
				// = 640.
				scaledCorners[i].X = (int)((float)cornerPoints[i].X / 640f * (float)width);
				scaledCorners[i].Y = (int)((float)cornerPoints[i].Y / 480f * (float)height);
			}
			else
			{
				scaledCorners[i].X = (int)((float)cornerPoints[i].X / 480f * (float)width);
				scaledCorners[i].Y = (int)((float)cornerPoints[i].Y / 640f * (float)height);
			}
		}
		float stepU = 1f / (float)width;
		float stepV = 1f / (float)height;
		float u = 0f;
		for (int j = 0; j < width; j++)
		{
			topEdge.Add(Interpolate(u, 0f));
			bottomEdge.Add(Interpolate(u, 1f));
			u += stepU;
		}
		float v = 0f;
		for (int k = 0; k < height; k++)
		{
			leftEdge.Add(Interpolate(0f, v));
			rightEdge.Add(Interpolate(1f, v));
			v += stepV;
		}
		// Each source pixel maps to the intersection of its column line (top to bottom edge) and
		// its row line (left to right edge). A rounded point outside width×height makes filled
		// throw IndexOutOfRangeException.
		for (int column = 0; column < topEdge.Count; column++)
		{
			for (int row = 0; row < leftEdge.Count; row++)
			{
				Point point = Intersect(topEdge[column], bottomEdge[column], leftEdge[row], rightEdge[row]);
				// The first source pixel to land on a destination pixel wins, so each destination
				// is written once.
				if (!filled[point.X, point.Y])
				{
					// Offsets treat rows as exactly width × Order bytes, with no row padding.
					sourceOffsets.Add((column + row * width) * target.Order);
					targetOffsets.Add((point.X + point.Y * width) * target.Order);
					filled[point.X, point.Y] = true;
				}
			}
		}
	}

	public unsafe static void ApplyMask(IntPtr frame, int drawWidth, int drawHeight, Graphics graphics)
	{
		// Without CreateBitmap, nothing is drawn.
		if (maskBitmap == null)
		{
			return;
		}
		byte* source = (byte*)(void*)frame;
		try
		{
			maskData = maskBitmap.LockBits(new Rectangle(0, 0, maskBitmap.Width, maskBitmap.Height), ImageLockMode.ReadWrite, maskBitmap.PixelFormat);
			byte* target = (byte*)(void*)maskData.Scan0;
			for (int i = 0; i < sourceOffsets.Count; i++)
			{
				// Only the first three bytes of each pixel are copied; destination pixels with no
				// pair keep their earlier contents.
				target[targetOffsets[i]] = source[sourceOffsets[i]];
				target[targetOffsets[i] + 1] = source[sourceOffsets[i] + 1];
				target[targetOffsets[i] + 2] = source[sourceOffsets[i] + 2];
			}
		}
		catch
		{
		}
		// Errors in the copy loop are swallowed, so unlocking and drawing still happen.
		maskBitmap.UnlockBits(maskData);
		graphics.DrawImage(maskBitmap, new Rectangle(0, 0, drawWidth, drawHeight));
		// The overlay is drawn over the mask at the same size.
		graphics.DrawImage(BoothScreens.OverlayImage, new Rectangle(0, 0, drawWidth, drawHeight));
	}

	public unsafe static void ApplyMaskFromBitmap(Bitmap frame, int drawWidth, int drawHeight, Graphics graphics)
	{
		// The frame is locked in the mask's pixel format, so both buffers share a byte layout.
		// Unlike ApplyMask, no overlay is drawn.
		BitmapData frameData = frame.LockBits(new Rectangle(0, 0, drawWidth, drawHeight), ImageLockMode.ReadWrite, maskBitmap.PixelFormat);
		byte* source = (byte*)(void*)frameData.Scan0;
		try
		{
			maskData = maskBitmap.LockBits(new Rectangle(0, 0, maskBitmap.Width, maskBitmap.Height), ImageLockMode.ReadWrite, maskBitmap.PixelFormat);
			byte* target = (byte*)(void*)maskData.Scan0;
			for (int i = 0; i < sourceOffsets.Count; i++)
			{
				target[targetOffsets[i]] = source[sourceOffsets[i]];
				target[targetOffsets[i] + 1] = source[sourceOffsets[i] + 1];
				target[targetOffsets[i] + 2] = source[sourceOffsets[i] + 2];
			}
		}
		catch
		{
		}
		maskBitmap.UnlockBits(maskData);
		frame.UnlockBits(frameData);
		graphics.DrawImage(maskBitmap, new Rectangle(0, 0, drawWidth, drawHeight));
	}
}
