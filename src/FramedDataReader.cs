using System;
using System.IO;

internal sealed class FramedDataReader : MultiLayerCipher
{
	public FramedDataReader(byte[] key, long seed)
		: base(key, seed)
	{
	}

	public byte[] ReadFrame(ByteStream stream, ReadOptions options)
	{
		byte[] header = new byte[4];
		ReadFully(stream, header, 0, header.Length);
		int length = MultiLayerCipher.ReadInt32(this.Transform(header, false), 0);
		int paddedLength = MultiLayerCipher.PaddedLength(length);
		if (length < 0 || paddedLength < 4 || (long)paddedLength < (long)length + 4)
		{
			throw new InvalidDataException("Invalid frame length.");
		}
		int remaining = paddedLength - 4;
		byte[] frame = new byte[paddedLength];
		ReadFully(stream, frame, 4, remaining);
		Buffer.BlockCopy(header, 0, frame, 0, 4);
		byte[] plain = this.Transform(frame, false);
		byte[] payload = new byte[length];
		Buffer.BlockCopy(plain, 4, payload, 0, length);
		return payload;
	}

	public byte[] Unwrap(byte[] data)
	{
		byte[] plain = this.Transform(data, false);
		int length = MultiLayerCipher.ReadInt32(plain, 0);
		if (length < 0 || (long)length + 4 > plain.Length)
		{
			throw new InvalidDataException("Invalid frame length.");
		}
		byte[] payload = new byte[length];
		Buffer.BlockCopy(plain, 4, payload, 0, length);
		return payload;
	}

	private static void ReadFully(ByteStream stream, byte[] buffer, int bufOffset, int? bytesToReceive)
	{
		int read;
		for (int remaining = bytesToReceive ?? (buffer.Length - bufOffset); (read = stream.Read(buffer, bufOffset, remaining)) > 0; remaining -= read)
		{
			bufOffset += read;
		}
	}
}
