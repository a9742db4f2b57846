/*
 * Takes a copy of stride × height bytes of pixel data from unmanaged memory, together with the
 * header's width, height and colour space. GetPixels returns that internal array itself, so
 * callers that change it change this object.
 */
using System;
using System.Runtime.InteropServices;

public sealed class RawImageData
{
	private readonly byte[] pixels;

	private readonly int stride;

	private readonly int width;

	private readonly int height;

	private readonly PixelFormatInfo format;

	internal RawImageData(ImageHeader header, IntPtr data)
	{
		stride = (int)header.RowBytes;
		width = (int)header.TotalPixels.Width;
		height = (int)header.TotalPixels.Height;
		format = header.ColorSpace;
		pixels = new byte[stride * height];
		Marshal.Copy(data, pixels, 0, pixels.Length);
	}

	public byte[] GetPixels()
	{
		return pixels;
	}

	public int GetStride()
	{
		return stride;
	}

	public int GetWidth()
	{
		return width;
	}

	public int GetHeight()
	{
		return height;
	}

	public PixelFormatInfo GetFormat()
	{
		return format;
	}
}
