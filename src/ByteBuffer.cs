using System;
using System.Collections.Generic;

internal sealed partial class ByteBuffer : IDisposable, IByteBuffer
{
    private List<byte> bytes = new List<byte>();

    public ByteBuffer()
    {
    }

    public int Count
    {
        get
        {
            return this.bytes.Count;
        }
    }

    public void Clear()
    {
        this.bytes.Clear();
    }

    public IByteBuffer CreateNew()
    {
        return new ByteBuffer();
    }

    public void Dispose()
    {
        this.Clear();
        this.bytes = null;
    }

    public void ReadAt(int index, out byte value)
    {
        value = this.Decode(this.bytes[index], index);
    }

    public void WriteAt(int index, ref byte value)
    {
        for (; ; )
        {
            if (this.bytes.Count > index)
            {
                this.bytes[index] = this.Encode(value, index);
                return;
            }
            if (this.bytes.Count == index)
            {
                this.bytes.Add(this.Encode(value, this.bytes.Count));
                return;
            }
            this.bytes.Add(this.Encode(0, this.bytes.Count));
        }
    }
}
