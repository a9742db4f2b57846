/*
 * Stores its own copy of a byte array, or of a slice of one. It copies again on every read, so
 * callers never share the stored buffer.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed class ByteSegment : ByteSource
{
	private readonly byte[] bytes;

	public ByteSegment(byte[] x)
	{
		if (x == null)
		{
			throw new ArgumentNullException(StringResolver.LookupString(1204561483));
		}
		this.bytes = (byte[]) x.Clone();
	}

	public ByteSegment(byte[] x, int y, int count)
	{
		if (x == null)
		{
			throw new ArgumentNullException(StringResolver.LookupString(1204561494));
		}
		if (y < 0 || y > x.Length)
		{
			throw new ArgumentOutOfRangeException(StringResolver.LookupString(1204561313));
		}
		// The start may equal the array length, so an empty slice at the end passes: for length 4,
		// a start of 4 with count 0 gives an empty segment.
		if (count < 0 || y + count > x.Length)
		{
			throw new ArgumentOutOfRangeException(StringResolver.LookupString(1204561324));
		}
		this.bytes = new byte[count];
		Array.Copy(x, y, this.bytes, 0, count);
	}

	public byte[] GetBytes()
	{
		return (byte[]) this.bytes.Clone();
	}
}
