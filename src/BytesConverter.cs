/*
 * Converts between a uint and four little-endian bytes in an array, with the least significant
 * byte stored at the given offset.
 */
using System.Security;

internal sealed class BytesConverter
{
	private BytesConverter()
	{
	}

	internal static void WriteUInt32(uint value, byte[] buffer, int offset)
	{
		// For example, 0x01020304 is written as 04 03 02 01, and the array must have four slots
		// from the offset on.
		buffer[offset] = (byte)value;
		buffer[++offset] = (byte)(value >> 8);
		buffer[++offset] = (byte)(value >> 16);
		buffer[++offset] = (byte)(value >> 24);
	}

	internal static uint ReadUInt32(byte[] buffer, int offset)
	{
		int num = (int)buffer[offset];
		int num2 = num | (int)buffer[++offset] << 8;
		int num3 = num2 | (int)buffer[++offset] << 16;
		return (uint)num3 | (uint)buffer[++offset] << 24;
	}
}
