using System;
using System.IO;

/// <summary>
/// Byte stream over an array. position, length and capacity are absolute indexes into buffer, and
/// origin is subtracted for Length and Position. For example, data of 100 bytes with index 10 and
/// count 20 gives origin 10, length 30 and a reported Length of 20.
/// </summary>
sealed class ResizableMemoryStream : ByteStream
{
    private byte[] buffer;

    private int origin;

    private int position;

    private int length;

    private int capacity;

    private bool expandable;

    private bool writable;

    private bool isOpen;

    private bool disposed;

    public ResizableMemoryStream() : this(0)
    {
    }
    public ResizableMemoryStream(int initialCapacity)
    {
        if (initialCapacity < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        this.buffer = new byte[initialCapacity];
        this.capacity = initialCapacity;
        this.expandable = true;
        this.writable = true;
        this.origin = 0;
        this.isOpen = true;
    }
    public ResizableMemoryStream(byte[] data) : this(data, true)
    {
    }
    /// <summary>
    /// Uses the caller's array directly as buffer. expandable stays false, so a write past
    /// data.Length fails in SetCapacity.
    /// </summary>
    public ResizableMemoryStream(byte[] data, bool canWrite)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }
        this.buffer = data;
        this.length = (this.capacity = data.Length);
        this.writable = canWrite;
        this.origin = 0;
        this.isOpen = true;
    }
    public ResizableMemoryStream(byte[] data, int index, int count) : this(data, index, count, true)
    {
    }
    public ResizableMemoryStream(byte[] data, int index, int count, bool canWrite)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (data.Length - index < count)
        {
            throw new ArgumentException();
        }
        this.buffer = data;
        this.position = (this.origin = index);
        this.length = (this.capacity = index + count);
        this.writable = canWrite;
        this.expandable = false;
        this.isOpen = true;
    }
    public override bool CanRead
    {
        get
        {
            return this.isOpen;
        }
    }
    public override bool CanSeek
    {
        get
        {
            return this.isOpen;
        }
    }
    public override bool CanWrite
    {
        get
        {
            return this.writable;
        }
    }
    /// <summary>
    /// Dispose only clears flags; the buffer stays, and GetBuffer still returns it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!this.disposed)
        {
            if (disposing)
            {
                this.isOpen = false;
                this.writable = false;
                this.expandable = false;
            }
            this.disposed = true;
        }
    }
    /// <summary>
    /// Grows to the largest of value, 256 and twice the current capacity. Capacity 0 needing 10
    /// gives 256; capacity 300 needing 301 gives 600. It returns true only when a new array,
    /// zero-filled, was allocated, and callers then skip clearing.
    /// </summary>
    private bool EnsureCapacity(int value)
    {
        if (value < 0)
        {
            throw new IOException();
        }
        if (value > this.capacity)
        {
            int newCapacity = value;
            if (newCapacity < 256)
            {
                newCapacity = 256;
            }
            if (newCapacity < this.capacity * 2)
            {
                newCapacity = this.capacity * 2;
            }
            this.SetCapacity(newCapacity);
            return true;
        }
        return false;
    }
    public override void Flush()
    {
    }
    /// <summary>
    /// Returns the live array, not a copy. Data starts at origin and may be followed by unused
    /// capacity.
    /// </summary>
    internal byte[] GetBuffer()
    {
        return this.buffer;
    }
    /// <summary>
    /// end is the absolute end index, not a count.
    /// </summary>
    internal void GetBounds(out int start, out int end)
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        start = this.origin;
        end = this.length;
    }
    internal int GetPosition()
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        return this.position;
    }
    /// <summary>
    /// Skips at most the bytes remaining before length. A negative count, or a position past the
    /// end, skips 0.
    /// </summary>
    public int AdvanceBy(int count)
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        int available = this.length - this.position;
        if (available > count)
        {
            available = count;
        }
        if (available < 0)
        {
            available = 0;
        }
        this.position += available;
        return available;
    }
    public int GetCapacity()
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        return this.capacity - this.origin;
    }
    /// <summary>
    /// value is absolute, origin included. Bytes 0 to length are copied into the new array, and 0
    /// drops the buffer.
    /// </summary>
    public void SetCapacity(int value)
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        if (value != this.capacity)
        {
            if (!this.expandable)
            {
                throw new Exception();
            }
            if (value < this.length)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (value > 0)
            {
                byte[] newBuffer = new byte[value];
                if (this.length > 0)
                {
                    Buffer.BlockCopy(this.buffer, 0, newBuffer, 0, this.length);
                }
                this.buffer = newBuffer;
            }
            else
            {
                this.buffer = null;
            }
            this.capacity = value;
        }
    }
    public override long Length
    {
        get
        {
            if (!this.isOpen)
            {
                throw new Exception();
            }
            return (long)(this.length - this.origin);
        }
    }
    /// <summary>
    /// Position may be set past the end; the gap is zero-filled on the next write.
    /// </summary>
    public override long Position
    {
        get
        {
            if (!this.isOpen)
            {
                throw new Exception();
            }
            return (long)(this.position - this.origin);
        }
        set
        {
            if (!this.isOpen)
            {
                throw new Exception();
            }
            if (value < 0L)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (value > 2147483647L)
            {
                throw new ArgumentOutOfRangeException();
            }
            this.position = this.origin + (int)value;
        }
    }
    public override int Read(byte[] destination, int offset, int count)
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        if (destination == null)
        {
            throw new ArgumentNullException();
        }
        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (destination.Length - offset < count)
        {
            throw new ArgumentException();
        }
        int available = this.length - this.position;
        if (available > count)
        {
            available = count;
        }
        if (available <= 0)
        {
            return 0;
        }
        // Copies of 8 bytes or fewer use a byte loop; larger ones use Buffer.BlockCopy, with the
        // same result.
        if (available <= 8)
        {
            int i = available;
            while (--i >= 0)
            {
                destination[offset + i] = this.buffer[this.position + i];
            }
        }
        else
        {
            Buffer.BlockCopy(this.buffer, this.position, destination, offset, available);
        }
        this.position += available;
        return available;
    }
    public override int ReadByte()
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        if (this.position >= this.length)
        {
            return -1;
        }
        return (int)this.buffer[this.position++];
    }
    /// <summary>
    /// Returns the absolute index, origin included, unlike Position. Seeking before origin throws;
    /// seeking past the end is allowed.
    /// </summary>
    public override long Seek(long offset, SeekOrigin loc)
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        if (offset > 2147483647L)
        {
            throw new ArgumentOutOfRangeException();
        }
        switch (loc)
        {
            case SeekOrigin.Begin:
                if (offset < 0L)
                {
                    throw new IOException();
                }
                this.position = this.origin + (int)offset;
                break;
            case SeekOrigin.Current:
                if (offset + (long)this.position < (long)this.origin)
                {
                    throw new IOException();
                }
                this.position += (int)offset;
                break;
            case SeekOrigin.End:
                if ((long)this.length + offset < (long)this.origin)
                {
                    throw new IOException();
                }
                this.position = this.length + (int)offset;
                break;
            default:
                throw new ArgumentException();
        }
        return (long)this.position;
    }
    public override void SetLength(long value)
    {
        if (!this.writable)
        {
            throw new Exception();
        }
        if (value > 2147483647L)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (value < 0L || value > (long)(2147483647 - this.origin))
        {
            throw new ArgumentOutOfRangeException();
        }
        int newLength = this.origin + (int)value;
        // When growing without reallocation, the bytes between the old and new length are zeroed;
        // a fresh array is already zero. Shrinking pulls position back to the new end.
        if (!this.EnsureCapacity(newLength) && newLength > this.length)
        {
            Array.Clear(this.buffer, this.length, newLength - this.length);
        }
        this.length = newLength;
        if (this.position > newLength)
        {
            this.position = newLength;
        }
    }
    public byte[] ToArray()
    {
        byte[] copy = new byte[this.length - this.origin];
        Buffer.BlockCopy(this.buffer, this.origin, copy, 0, this.length - this.origin);
        return copy;
    }
    public override void Write(byte[] source, int offset, int count)
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        if (!this.writable)
        {
            throw new Exception();
        }
        if (source == null)
        {
            throw new ArgumentNullException();
        }
        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        if (source.Length - offset < count)
        {
            throw new ArgumentException();
        }
        int end = this.position + count;
        // A negative end means position plus count overflowed int.
        if (end < 0)
        {
            throw new IOException();
        }
        if (end > this.length)
        {
            // Writing past the end zero-fills from the old length, unless EnsureCapacity already
            // supplied a zeroed array.
            bool mustClear = this.position > this.length;
            if (end > this.capacity && this.EnsureCapacity(end))
            {
                mustClear = false;
            }
            if (mustClear)
            {
                Array.Clear(this.buffer, this.length, end - this.length);
            }
            this.length = end;
        }
        if (count <= 8)
        {
            int i = count;
            while (--i >= 0)
            {
                this.buffer[this.position + i] = source[offset + i];
            }
        }
        else
        {
            Buffer.BlockCopy(source, offset, this.buffer, this.position, count);
        }
        this.position = end;
    }
    public override void WriteByte(byte value)
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        if (!this.writable)
        {
            throw new Exception();
        }
        if (this.position >= this.length)
        {
            int newLength = this.position + 1;
            // Same gap handling as Write, for a single byte.
            bool mustClear = this.position > this.length;
            if (newLength >= this.capacity && this.EnsureCapacity(newLength))
            {
                mustClear = false;
            }
            if (mustClear)
            {
                Array.Clear(this.buffer, this.length, this.position - this.length);
            }
            this.length = newLength;
        }
        this.buffer[this.position++] = value;
    }
    public void WriteTo(Stream target)
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        if (target == null)
        {
            throw new ArgumentNullException();
        }
        target.Write(this.buffer, this.origin, this.length - this.origin);
    }
    internal int ReadInt32()
    {
        if (!this.isOpen)
        {
            throw new Exception();
        }
        int next;
        // position advances before the check, and a short read leaves it at length before
        // throwing.
        this.position = (next = this.position + 4);
        int end = next;
        if (end > this.length)
        {
            this.position = this.length;
            throw new Exception();
        }
        // The bytes are assembled in a mixed order. Bytes 01 02 03 04 give 0x03020104.
        return (int)this.buffer[end - 1] | (int)this.buffer[end - 4] << 8 | (int)this.buffer[end - 2] << 24 | (int)this.buffer[end - 3] << 16;
    }
}
