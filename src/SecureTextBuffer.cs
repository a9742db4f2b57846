/*
 * Stores bytes as characters inside a SecureString, one character per byte shifted up by one.
 * ReadByteAt copies the string to unmanaged memory for each read and zero-frees it in finally.
 * After Dispose the buffer is null, and any further call throws NullReferenceException.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal sealed class SecureTextBuffer : IDisposable, IByteBuffer
{
	private SecureString buffer = new SecureString();

	public SecureTextBuffer()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int Length()
	{
		return buffer.Length;
	}

	public IByteBuffer NewInstance()
	{
		return new SecureTextBuffer();
	}

	public void ReadByteAt(int index, out byte value)
	{
		if (index < 0 || index >= Length())
		{
			throw new ArgumentOutOfRangeException();
		}
		IntPtr pointer = IntPtr.Zero;
		char c = '\0';
		try
		{
			pointer = Marshal.SecureStringToGlobalAllocUnicode(buffer);
			c = (char)Marshal.ReadInt16(pointer, index * 2);
			value = Decode(c, index);
		}
		finally
		{
			VolatileUtil.CopyVolatile(ref c);
			if (pointer != IntPtr.Zero)
			{
				Marshal.ZeroFreeGlobalAllocUnicode(pointer);
			}
		}
	}

	public void WriteByteAt(int index, ref byte value)
	{
		int length = buffer.Length;
		while (true)
		{
			if (length > index)
			{
				buffer.SetAt(index, Encode(value, index));
			}
			else
			{
				// Writing past the end first appends encoded zeros. With length 2, writing index 4
				// appends filler at 2 and 3, then the value at 4.
				if (length != index)
				{
					buffer.AppendChar(Encode(0, length));
					length++;
					continue;
				}
				buffer.AppendChar(Encode(value, length));
			}
			break;
		}
	}

	private static char Encode(byte value, int index)
	{
		// Byte 0 becomes char 1 and byte 255 becomes char 256; Decode subtracts one again.
		return ((char)(value + 1));
	}

	private static byte Decode(char value, int index)
	{
		return ((byte)(value - 1));
	}

	public void Clear()
	{
		buffer.Clear();
	}

	public void Dispose()
	{
		buffer.Dispose();
		buffer = null;
	}
}
