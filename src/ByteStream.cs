/*
 * Abstract stream base: Dispose calls Close, which runs Dispose2(true) and then suppresses
 * finalization, and the single-byte ReadByte and WriteByte pass one-element buffers to Read and
 * Write.
 */
using System;

internal abstract partial class ByteStream : IDisposable
{
	public abstract bool CanSeek();

	public abstract void SetLength2(long value);

	public abstract long Seek2(long offset, int origin);

	public abstract void SetPosition(long position);

	protected ByteStream()
	{
	}

	public virtual void Close()
	{
		this.Dispose2(true);
		GC.SuppressFinalize(this);
	}

	public void Dispose()
	{
		this.Close();
	}

	protected virtual void Dispose2(bool disposing)
	{
	}

	public virtual int ReadByte()
	{
		byte[] array = new byte[1];
		if (this.Read(array, 0, 1) == 0)
		{
			// A zero count from Read means no data was read, so it returns -1, which lies outside
			// the 0..255 range a real byte can take.
			return -1;
		}
		return (int)array[0];
	}

	public virtual void WriteByte(byte value)
	{
		byte[] buffer = new byte[]
		{
			value
		};
		this.Write(buffer, 0, 1);
	}
}
