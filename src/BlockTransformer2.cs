/*
 * Turns a value into bytes, pads them to whole cipher blocks and runs them through two ciphers:
 * the padded buffer goes to XteaCipher.Encrypt with the key, then each block goes through the
 * supplied IBlockCipher and the output blocks are laid end to end. TransformObjects is the entry
 * for a boxed value and a 64-bit key. ToBytes flattens the value big-endian, and TransformBlocks
 * pads and loops over the blocks. No state is kept between calls.
 */
using System;
using System.IO;

internal static class BlockTransformer2
{
	public static byte[] TransformObjects(object value, ulong key, IBlockCipher cipher)
	{
		return TransformBlocks(ToBytes(value), UInt64ToBytes(key), cipher);
	}

	public static byte[] TransformBlocks(byte[] data, byte[] key, IBlockCipher cipher)
	{
		// Empty input throws ArgumentException, so an empty array passed to ToBytes also fails
		// here.
		if (data.Length == 0)
		{
			throw new ArgumentException();
		}
		int blockSize = cipher.__n28450aab4b9b2bfb7f6fcfe9();
		int remainder = data.Length % blockSize;
		// Ceiling division: 20 bytes with a block size of 16 give remainder 4 and two blocks.
		int blockCount = (data.Length + (blockSize - 1)) / blockSize;
		byte[] padded;
		if (remainder == 0)
		{
			padded = new byte[data.Length];
			System.Buffer.BlockCopy(data, 0, padded, 0, data.Length);
		}
		else
		{
			// The filler is derived from the data and the key; a remainder below 8 selects 200
			// iterations, otherwise 1.
			int iterations = GetIterations(remainder);
			byte[] bytes = new KeyDeriver(data, key, iterations).GetBytes(blockSize);
			if (blockCount == 1)
			{
				padded = bytes;
			}
			else
			{
				// Only the last block is seeded with derived bytes. The data copied next
				// overwrites the front, so for 20 bytes in two 16-byte blocks, bytes 20 to 31 keep
				// the filler.
				padded = new byte[blockSize * blockCount];
				System.Buffer.BlockCopy(bytes, 0, padded, blockSize * (blockCount - 1), blockSize);
			}
			System.Buffer.BlockCopy(data, 0, padded, 0, data.Length);
		}
		// The length is rounded down to a multiple of 4, and this step runs before the block loop,
		// so the block cipher sees the already processed buffer.
		XteaCipher.Encrypt(padded, 0, padded.Length / 4 * 4, key);
		byte[] output = new byte[cipher.__n998623fd56753962341e07a3() * blockCount];
		int outputBlockSize = cipher.__n998623fd56753962341e07a3();
		for (int i = 0; i < blockCount; i++)
		{
			cipher.__n28450aab4b9b2bfb7f6fcfe9(padded, blockSize * i, blockSize, output, outputBlockSize * i);
		}
		return output;
	}

	private static int GetIterations(int remainder)
	{
		if (remainder < 8)
		{
			return 200;
		}
		return 1;
	}

	public static byte[] ToBytes(object value)
	{
		// An int 0x01020304 becomes 01 02 03 04. A byte[] is returned as the same array, and other
		// arrays are flattened element by element. Null or any other type, such as short, throws
		// InvalidOperationException.
		if (value is sbyte)
		{
			sbyte signedByte = (sbyte)value;
			return new byte[1] { (byte)signedByte };
		}
		if (value is byte)
		{
			byte singleByte = (byte)value;
			return new byte[1] { singleByte };
		}
		if (value is int)
		{
			int intValue = (int)value;
			return Int32ToBytes(intValue);
		}
		if (value is uint)
		{
			uint uintValue = (uint)value;
			return UInt32ToBytes(uintValue);
		}
		if (value is long)
		{
			long longValue = (long)value;
			return Int64ToBytes(longValue);
		}
		if (value is ulong)
		{
			ulong ulongValue = (ulong)value;
			return UInt64ToBytes(ulongValue);
		}
		if (value is byte[])
		{
			byte[] array = (byte[])value;
			return array;
		}
		Array items = value as Array;
		if (items != null)
		{
			MemoryStream memoryStream = new MemoryStream();
			foreach (object item in items)
			{
				byte[] bytes = ToBytes(item);
				memoryStream.Write(bytes, 0, bytes.Length);
			}
			return memoryStream.ToArray();
		}
		throw new InvalidOperationException();
	}

	private static byte[] Int32ToBytes(int value)
	{
		byte[] array = new byte[4];
		array[3] = (byte)value;
		array[2] = (byte)(value >> 8);
		array[1] = (byte)(value >> 16);
		array[0] = (byte)(value >> 24);
		return array;
	}

	private static byte[] UInt32ToBytes(uint value)
	{
		byte[] array = new byte[4];
		array[3] = (byte)value;
		array[2] = (byte)(value >> 8);
		array[1] = (byte)(value >> 16);
		array[0] = (byte)(value >> 24);
		return array;
	}

	private static byte[] Int64ToBytes(long value)
	{
		byte[] array = new byte[8];
		array[7] = (byte)value;
		array[6] = (byte)(value >> 8);
		array[5] = (byte)(value >> 16);
		array[4] = (byte)(value >> 24);
		array[3] = (byte)(value >> 32);
		array[2] = (byte)(value >> 40);
		array[1] = (byte)(value >> 48);
		array[0] = (byte)(value >> 56);
		return array;
	}

	private static byte[] UInt64ToBytes(ulong value)
	{
		byte[] array = new byte[8];
		array[7] = (byte)value;
		array[6] = (byte)(value >> 8);
		array[5] = (byte)(value >> 16);
		array[4] = (byte)(value >> 24);
		array[3] = (byte)(value >> 32);
		array[2] = (byte)(value >> 40);
		array[1] = (byte)(value >> 48);
		array[0] = (byte)(value >> 56);
		return array;
	}
}
