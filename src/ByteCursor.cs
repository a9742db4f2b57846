/*
 * Reads big-endian integers and byte runs from a fixed array in sequence, each read advancing one
 * shared position; Skip moves it without reading.
 */
using System;

internal sealed class ByteCursor
{
	public ByteCursor(byte[] x)
	{
		this.buffer = x;
		this.position = 0;
	}

	public int ReadByte()
	{
		byte b = this.buffer[this.position];
		this.position++;
		return (int)b;
	}

	public int ReadUInt16()
	{
		// Swapping the bytes makes BitConverter read big-endian on a little-endian host, so bytes
		// 01 02 yield 258.
		ushort num = BitConverter.ToUInt16(new byte[]
		{
			this.buffer[this.position + 1],
			this.buffer[this.position]
		}, 0);
		this.position += 2;
		return (int)num;
	}

	public int ReadInt32()
	{
		uint num = BitConverter.ToUInt32(new byte[]
		{
			this.buffer[this.position + 3],
			this.buffer[this.position + 2],
			this.buffer[this.position + 1],
			this.buffer[this.position]
		}, 0);
		this.position += 4;
		return (int)num;
	}

	public void WriteBytes(byte[] x, int y)
	{
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(x);
		// Copies y bytes into x starting at index zero; a count larger than x.Length throws.
		memoryStream.Write(this.buffer, this.position, y);
		memoryStream.Close();
		this.position += y;
	}

	public void Skip(int x)
	{
		this.position += x;
	}

	public int GetPosition()
	{
		return this.position;
	}

	private readonly byte[] buffer;

	private int position;
}
