/*
 * Converts integers and floating-point values to and from little-endian byte sequences. When the
 * host is little-endian it calls BitConverter directly; otherwise it builds or reads the bytes by
 * shifting, so callers get the same byte order on any machine. The writers fill a buffer and
 * offset the caller owns, the readers read from a buffer and offset, and the To* methods allocate
 * a new array.
 */
using System;
using System.IO;

internal static class ByteConverter
{
	/// <summary>
	/// Stores the least significant byte first, so 0x01020304 written at offset 0 becomes 04 03 02
	/// 01. The buffer must hold indexes offset through offset+3.
	/// </summary>
	public static void WriteInt32 (int value, byte[] buffer, int offset)
	{
		buffer[offset]=(byte) value;
		buffer[offset + 1]=(byte) (value >> 8);
		buffer[offset + 2]=(byte) (value >> 16);
		buffer[offset + 3]=(byte) (value >> 24);
	}
	public static void WriteInt64 (long value, byte[] buffer, int offset)
	{
		buffer[offset]=(byte) value;
		buffer[offset + 1]=(byte) (value >> 8);
		buffer[offset + 2]=(byte) (value >> 16);
		buffer[offset + 3]=(byte) (value >> 24);
		buffer[offset + 4]=(byte) (value >> 32);
		buffer[offset + 5]=(byte) (value >> 40);
		buffer[offset + 6]=(byte) (value >> 48);
		buffer[offset + 7]=(byte) (value >> 56);
	}
	/// <summary>
	/// On a little-endian host BitConverter already gives this byte order; otherwise the manual
	/// writer produces the same bytes.
	/// </summary>
	public static byte[] ToBytesInt32 (int value)
	{
		if (BitConverter.IsLittleEndian)
			return BitConverter.GetBytes (value);
		byte[] buffer=new byte[4];
		ByteConverter.WriteInt32 (value, buffer, 0);
		return buffer;
	}
	public static byte[] ToBytesInt64 (long value)
	{
		if (BitConverter.IsLittleEndian)
			return BitConverter.GetBytes (value);
		byte[] buffer=new byte[8];
		ByteConverter.WriteInt64 (value, buffer, 0);
		return buffer;
	}
	public static int ReadInt32 (byte[] buffer, int offset)
	{
		// The big-endian branch rebuilds the value from the low byte to the high byte, the inverse
		// of WriteInt32.
		if (BitConverter.IsLittleEndian)
			return BitConverter.ToInt32 (buffer, offset);
		else
			return (int) buffer[offset] | (int) buffer[offset + 1] << 8 | (int) buffer[offset + 2] << 16 | (int) buffer[offset + 3] << 24;
	}

	public static long ReadInt64 (byte[] buffer, int offset)
	{
		if (BitConverter.IsLittleEndian)
			return BitConverter.ToInt64(buffer, offset);
		else
			return (long)buffer[offset] | (long)buffer[offset + 1] << 8 | (long)buffer[offset + 2] << 16 | (long)buffer[offset + 3] << 24 | (long)buffer[offset + 4] << 32 | (long)buffer[offset + 5] << 40 | (long)buffer[offset + 6] << 48 | (long)buffer[offset + 7] << 56;
	}
	public static float ReadSingle (byte[] buffer, int offset)
	{
		// Falls back to a BinaryReader, which always decodes little-endian, when either condition
		// fails; only the four bytes from offset are wrapped, read-only.
		if (BitConverter.IsLittleEndian && FloatBitProbe.IsBitLayoutValid)
			return BitConverter.ToSingle(buffer, offset);
		BinaryReader binaryReader=new BinaryReader ((Stream) new MemoryStream (buffer, offset, 4, false));
		float num=binaryReader.ReadSingle();
		binaryReader.Close();
		return num;
	}

	public static double ReadDouble(byte[] array, int startPos)
	{
		if (BitConverter.IsLittleEndian && LayoutProbe.LayoutMatches)
			return BitConverter.ToDouble(array, startPos);
		BinaryReader binaryReader = new BinaryReader((Stream)new MemoryStream(array, startPos, 8, false));
		double num = binaryReader.ReadDouble();
		binaryReader.Close();
		return num;
	}
}
