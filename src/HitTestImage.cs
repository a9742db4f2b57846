/*
 * An image control whose hit testing ignores transparent pixels: a pointer position is scaled to
 * bitmap pixels and the pixel there is sampled. LoadImage or CacheBitmapInfo must run after a
 * source is set, so that the cached bitmap and size match it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

public sealed class HitTestImage : System.Windows.Controls.Image
{
	public BitmapSource Bitmap;
	private int pixelWidth;
	private int pixelHeight;
	public bool HitTestEnabled=true;
	public HitTestImage ()
	{
	}
	public void ClearImage ()
	{
		this.Source = (ImageSource) null;
	}
	public int GetPixelWidth ()
	{
		if (this.Source==null)
			return 0;
		return this.pixelWidth;
	}
	public int GetPixelHeight ()
	{
		if (this.Source==null)
			return 0;
		return this.pixelHeight;
	}
	public void CacheBitmapInfo ()
	{
		this.Bitmap=(BitmapSource) this.Source;
		this.pixelWidth=this.Bitmap.PixelWidth;
		this.pixelHeight=this.Bitmap.PixelHeight;
	}
	public bool LoadImage (string path, int size)
	{
		this.ClearImage ();
		this.Source=(ImageSource) ImageLoader.LoadImage(path, size);
		if (this.Source==null)
			return false;
		this.CacheBitmapInfo ();
		return true;
	}
	private bool IsOpaqueAt (int x, int y)
	{
		// Whenever a pixel cannot be judged (no bitmap, testing off, an unhandled format or a
		// failed copy), the point counts as a hit.
		if (this.Bitmap == null)
			return true;
		if (!this.HitTestEnabled)
			return true;
		// Clamping keeps the one-pixel copy rectangle inside the bitmap; for example, x = 400 on a
		// 400-wide image becomes 399.
		if (x<0)
			x=0;
		if (y<0)
			y=0;
		if (x>=this.pixelWidth)
			x=this.pixelWidth - 1;
		if (y>=this.pixelHeight)
			y=this.pixelHeight - 1;
		try {
			byte[] pixels;
			switch (this.Bitmap.Format.BitsPerPixel)
			{
				case 8:
					if (this.Bitmap.Palette == null)
						return true;
					pixels=new byte[1];
					this.Bitmap.CopyPixels (new Int32Rect (x, y, 1, 1), (Array)pixels, 1, 0);
					// A palette pixel counts as a miss only when its color's string form equals
					// one looked-up string.
					return this.Bitmap.Palette.Colors [(int)pixels [0]].ToString() != StringResolver.LookupString (1204611831);
				case 16:
					return true;
				case 24:
					return true;
				case 32:
					pixels=new byte[4];
					this.Bitmap.CopyPixels (new Int32Rect (x, y, 1, 1), (Array)pixels, 4, 0);
					// For 32 bits per pixel the fourth byte is read; zero means a miss.
					return pixels[3]!=(byte) 0;
				default:
					return true;
			}
		}
		catch {
		}
		return true;
	}
	public bool IsHitPoint (Point point)
	{
		if (this.Source==null)
			return false;
		// Scales layout coordinates to pixels: with ActualWidth 200 and pixelWidth 400, X = 50
		// samples column 100.
		return this.IsOpaqueAt ((int) (point.X/this.ActualWidth*(double) this.pixelWidth), (int) (point.Y/this.ActualHeight*(double) this.pixelHeight));
	}
	protected override HitTestResult HitTestCore (PointHitTestParameters hitTestParameters)
	{
		if (this.IsHitPoint (hitTestParameters.HitPoint))
			return (HitTestResult) new PointHitTestResult ((Visual) this, hitTestParameters.HitPoint);
		return (HitTestResult) null;
	}
}
