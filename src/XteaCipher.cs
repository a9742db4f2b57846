/*
 * Encrypts a byte range in place using the XXTEA round structure over 32-bit little-endian words.
 * Encrypt checks its arguments, packs the range and the key into word arrays, and runs
 * EncryptBlock once over the whole range as a single block. It then writes the words back to the
 * same byte positions.
 */
using System;

internal static class XteaCipher
{
	private static uint Mix(uint x, uint y, uint z, int p, uint e, uint[] k)
	{
		// Operator + binds tighter than ^, so the two shift terms are summed before the XOR with
		// the key term. The key word index is the word index's low two bits XORed with e.
		return ((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4)) ^ ((x ^ y) + (k[(p & 3) ^ (int)e] ^ z));
	}

	public static void Encrypt(byte[] buffer, int offset, int length, byte[] key)
	{
		// A null or empty buffer returns silently with nothing changed.
		bool flag = buffer == null || buffer.Length == 0;
		if (!flag)
		{
			// The range must fit in the buffer, consist of whole 32-bit words and hold at least
			// two words. For example, length 12 at offset 4 needs at least 16 bytes.
			bool flag2 = offset + length > buffer.Length || length % 4 != 0 || length < 8;
			if (flag2)
			{
				throw new ArgumentException(StringResolver.LookupString(1204562881));
			}
			bool flag3 = key == null || key.Length > 16;
			if (flag3)
			{
				throw new ArgumentNullException(StringResolver.LookupString(1204562892));
			}
			uint[] array = new uint[length / 4];
			XteaCipher.ToUInt32Array(buffer, offset, length, array, 0);
			// A key shorter than 16 bytes leaves the later key words zero.
			uint[] array2 = new uint[4];
			XteaCipher.ToUInt32Array(key, 0, key.Length, array2, 0);
			XteaCipher.EncryptBlock(array, array2);
			XteaCipher.ToByteArray(array, 0, array.Length, buffer, offset);
		}
	}

	private static void EncryptBlock(uint[] piece, uint[] key)
	{
		int num = piece.Length - 1;
		bool flag = num < 1;
		if (!flag)
		{
			uint num2 = piece[num];
			uint num3 = 0u;
			// Rounds equal 6 + 52/n with integer division, so 2 words give 32 rounds and 14 words
			// give 9.
			int num4 = 6 + 52 / (num + 1);
			while (num4-- > 0)
			{
				num3 += 2654435769U;
				uint num5 = (num3 >> 2) & 3U;
				int i;
				for (i = 0; i < num; i++)
				{
					uint num6 = piece[i + 1];
					// Each word is updated in place and becomes z for the next one, so the last
					// word's update uses the already updated first word as y.
					piece[i] = (num2 = piece[i] + XteaCipher.Mix(num3, num6, num2, i, num5, key));
				}
				uint num7 = piece[0];
				piece[num] = (num2 = piece[num] + XteaCipher.Mix(num3, num7, num2, i, num5, key));
			}
		}
	}

	private static uint[] ToUInt32Array(byte[] buffer, int offset, int length, uint[] data, int start)
	{
		bool flag = offset + length > buffer.Length;
		if (flag)
		{
			throw new ArgumentException();
		}
		int num = length / 4;
		bool flag2 = start + num > data.Length;
		if (flag2)
		{
			throw new ArgumentException();
		}
		for (int num2 = offset + length, i = offset; i < num2; i += 4)
		{
			// Bytes are read little-endian, so 01 02 03 04 becomes 0x04030201.
			data[start + (i - offset) / 4] = (uint)((int)buffer[i] | ((int)buffer[i + 1] << 8) | ((int)buffer[i + 2] << 16) | ((int)buffer[i + 3] << 24));
		}
		return data;
	}

	private static void ToByteArray(uint[] data, int offset, int length, byte[] buffer, int start)
	{
		bool flag = offset + length > data.Length;
		if (flag)
		{
			throw new ArgumentException();
		}
		int num = length * 4;
		bool flag2 = start + num > buffer.Length;
		if (flag2)
		{
			throw new ArgumentException();
		}
		for (int num2 = start + num, i = start; i < num2; i += 4)
		{
			// This is the inverse of ToUInt32Array, writing each word's lowest byte first.
			uint num3 = data[(i - start) / 4 + offset];
			buffer[i] = (byte)num3;
			buffer[i + 1] = (byte)(num3 >> 8);
			buffer[i + 2] = (byte)(num3 >> 16);
			buffer[i + 3] = (byte)(num3 >> 24);
		}
	}
}
