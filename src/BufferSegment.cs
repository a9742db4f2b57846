/*
 * Keeps its own copy of a byte range together with the ByteSource it came from. The constructor
 * copies the range, so later writes to the caller's array don't reach it. GetBuffer hands out a
 * fresh clone on every call, so callers can't change the stored bytes.
 */
using System;

internal sealed class BufferSegment : ByteSource
{
    private readonly ByteSource inner;
    private readonly byte[] buffer;

    public BufferSegment(ByteSource source, byte[] src)
        : this(source, src, 0, src.Length)
    {
    }

    public BufferSegment(ByteSource source, byte[] src, int index, int length)
    {
        if (source == null)
        {
            throw new ArgumentNullException(
                StringResolver.LookupString(1204562748));
        }

        if (src == null)
        {
            throw new ArgumentNullException(
                StringResolver.LookupString(1204561335));
        }

        inner = source;

        // Array.Copy throws if index and length fall outside src, and a negative length already
        // fails when the array is allocated.
        buffer = new byte[length];
        Array.Copy(src, index, buffer, 0, length);
    }

    /// <summary>
    /// Returns a copy of the stored bytes.
    /// </summary>
    public byte[] GetBuffer()
    {
        return (byte[])buffer.Clone();
    }

    public ByteSource GetInner()
    {
        return inner;
    }
}
