using System.IO;

internal sealed class XorStream2 : Stream
{
    private readonly int key;

    private Stream innerStream;

    public XorStream2(Stream x, int y)
    {
        SetInnerStream(x);
        key = y;
    }

    public Stream InnerStream()
    {
        return innerStream;
    }

    private void SetInnerStream(Stream x)
    {
        innerStream = x;
    }

    public override bool CanRead
    {
        get
        {
            return InnerStream().CanRead;
        }
    }

    public override bool CanSeek
    {
        get
        {
            return InnerStream().CanSeek;
        }
    }

    public override bool CanWrite
    {
        get
        {
            return InnerStream().CanWrite;
        }
    }

    public override void Flush()
    {
        InnerStream().Flush();
    }

    public override long Length
    {
        get
        {
            return InnerStream().Length;
        }
    }

    public override long Position
    {
        get
        {
            return InnerStream().Position;
        }
        set
        {
            InnerStream().Position = value;
        }
    }

    private byte Transform(byte x, long y)
    {
        byte b = (byte)((uint)key | y);
        return (byte)(x ^ b);
    }

    public override void Write(byte[] x, int y, int z)
    {
        byte[] array = new byte[z];
        System.Buffer.BlockCopy(x, y, array, 0, z);
        long position = Position;
        for (int i = 0; i < z; i++)
        {
            array[i] = Transform(array[i], position + i);
        }
        InnerStream().Write(array, 0, z);
    }

    public override int Read(byte[] x, int y, int z)
    {
        long position = Position;
        byte[] array = new byte[z];
        int num = InnerStream().Read(array, 0, z);
        for (int i = 0; i < num; i++)
        {
            x[i + y] = Transform(array[i], position + i);
        }
        return num;
    }

    public override long Seek(long x, SeekOrigin y)
    {
        return InnerStream().Seek(x, y);
    }

    public override void SetLength(long x)
    {
        InnerStream().SetLength(x);
    }
}
