/*
 * Reads primitive values, length-prefixed strings and characters from a ByteStream, decoding text
 * with a UTF-8 Decoder that keeps its state between reads. Fixed-size numbers go through
 * FillBuffer into a shared byte buffer and are put together in a byte order that differs per
 * method. Floats and doubles are then rearranged into a scratch array and read by a reused
 * BinaryReader, and decimals are rebuilt from a rearranged 16-byte array. When the source is a
 * ResizableMemoryStream, Int32 and character reads use that stream's own methods and buffer. After
 * Close or Dispose the stream field is null, so every method that calls EnsureOpen throws.
 */
using System;
using System.IO;
using System.Text;

internal sealed class BinaryDataReader : IDisposable
{
	private ByteStream stream;

	/// <summary>
	/// Holds the bytes of one fixed-size read. FillBuffer overwrites it from offset 0 on each call,
	/// so a value must be assembled before the next read.
	/// </summary>
	private byte[] buffer;

	private Decoder decoder;

	private byte[] charBytes;

	private char[] singleChar;

	private char[] charBuffer;

	/// <summary>
	/// Character capacity of charBuffer: the most chars that 128 bytes can decode to, so one
	/// ReadString chunk always fits.
	/// </summary>
	private int maxCharsSize;

	/// <summary>
	/// True only for UnicodeEncoding. With the UTF-8 encoding that the public constructor passes it
	/// stays false, so character reads ask for one byte per character.
	/// </summary>
	private bool twoBytesPerChar;

	/// <summary>
	/// Fixed at construction. It switches ReadInt32 and InternalReadChars to the
	/// ResizableMemoryStream's own reading and buffer.
	/// </summary>
	private bool isMemoryStream;

	/// <summary>
	/// Sixteen-byte array that ReadSingle2, ReadDouble2 and ReadDecimal fill in a rearranged order;
	/// it is created on first use.
	/// </summary>
	private byte[] scratch;

	/// <summary>
	/// One MemoryStream and BinaryReader pair, reused by GetBinaryReader to turn rearranged bytes
	/// into a float or double.
	/// </summary>
	private MemoryStream scratchStream;

	private BinaryReader scratchReader;

	public BinaryDataReader(ByteStream input)
		: this(input, new UTF8Encoding())
	{
	}

	private BinaryDataReader(ByteStream input, Encoding encoding)
	{
		if (input == null)
		{
			throw new ArgumentNullException();
		}
		if (encoding == null)
		{
			throw new ArgumentNullException();
		}
		if (!input.CanRead())
		{
			throw new ArgumentException();
		}
		stream = input;
		decoder = encoding.GetDecoder();
		maxCharsSize = encoding.GetMaxCharCount(128);
		// The floor of 16 keeps FillBuffer(16) in ReadDecimal inside the buffer, whatever
		// GetMaxByteCount(1) returns.
		int bufferSize = encoding.GetMaxByteCount(1);
		if (bufferSize < 16)
		{
			bufferSize = 16;
		}
		buffer = new byte[bufferSize];
		charBuffer = null;
		charBytes = null;
		twoBytesPerChar = encoding is UnicodeEncoding;
		isMemoryStream = stream is ResizableMemoryStream;
	}

	public ByteStream GetSource()
	{
		return stream;
	}

	public void Close()
	{
		Dispose(true);
	}

	private void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The field is cleared before Close, so EnsureOpen fails from here on and a second
			// Dispose finds null and closes nothing.
			ByteStream source = stream;
			stream = null;
			source?.Close();
		}
		stream = null;
		buffer = null;
		decoder = null;
		charBytes = null;
		singleChar = null;
		charBuffer = null;
	}

	void IDisposable.Dispose()
	{
		Dispose(true);
	}

	public int PeekChar()
	{
		EnsureOpen();
		if (!stream.CanSeek())
		{
			return -1;
		}
		// Only a seekable stream can be restored; otherwise -1 is returned without reading
		// anything.
		long position = stream.GetPosition();
		int result = ReadChar();
		// Seeks relative to the current position by the negative count of bytes that ReadChar
		// consumed, so the next read sees the same character.
		stream.Seek2(position - stream.GetPosition(), 1);
		return result;
	}

	public int ReadChar()
	{
		EnsureOpen();
		return InternalReadOneChar();
	}

	public bool ReadBoolean()
	{
		FillBuffer(1);
		return buffer[0] != 0;
	}

	public byte ReadByte()
	{
		EnsureOpen();
		int value = stream.ReadByte();
		if (value == -1)
		{
			throw new Exception();
		}
		return (byte)value;
	}

	public sbyte ReadSByte()
	{
		FillBuffer(1);
		return (sbyte)buffer[0];
	}

	public char ReadCharStrict()
	{
		int value = ReadChar();
		if (value == -1)
		{
			throw new Exception();
		}
		return (char)value;
	}

	/// <summary>
	/// Bit 31 of flags gives the sign, and bits 16 to 23, cut to a byte, give the scale. For flags
	/// 0x80020000 the value is negative with two decimal places.
	/// </summary>
	private static decimal ToDecimal(int lo, int mid, int hi, int flags)
	{
		bool negative = (flags & 0x80000000u) != 0;
		byte scale = (byte)(flags >> 16);
		return new decimal(lo, mid, hi, negative, scale);
	}

	internal static decimal DecimalFromBytes(byte[] bytes)
	{
		// Each group of four bytes is a little-endian int: lo from bytes 0 to 3, mid from 4 to 7,
		// hi from 8 to 11 and flags from 12 to 15.
		int lo = bytes[0] | (bytes[1] << 8) | (bytes[2] << 16) | (bytes[3] << 24);
		int mid = bytes[4] | (bytes[5] << 8) | (bytes[6] << 16) | (bytes[7] << 24);
		int hi = bytes[8] | (bytes[9] << 8) | (bytes[10] << 16) | (bytes[11] << 24);
		int flags = bytes[12] | (bytes[13] << 8) | (bytes[14] << 16) | (bytes[15] << 24);
		return ToDecimal(lo, mid, hi, flags);
	}

	public string ReadString()
	{
		EnsureOpen();
		// The prefix counts bytes, not characters. A negative value, which can occur when the
		// fifth prefix byte sets the top bits, is rejected.
		int length = Read7BitEncodedInt();
		if (length < 0)
		{
			throw new IOException();
		}
		if (length == 0)
		{
			return string.Empty;
		}
		if (charBytes == null)
		{
			charBytes = new byte[128];
		}
		if (charBuffer == null)
		{
			charBuffer = new char[maxCharsSize];
		}
		StringBuilder stringBuilder = null;
		int position = 0;
		do
		{
			// Bytes are read in chunks of at most 128 so they fit charBytes. The Decoder carries a
			// multi-byte character that is split across chunks into the next GetChars call.
			int bytesToRead = length - position;
			if (bytesToRead > 128)
			{
				bytesToRead = 128;
			}
			// Read may return fewer bytes than asked, and the loop goes on from position. A zero
			// return means the stream ended before length bytes were read, which throws.
			int bytesRead = stream.Read(charBytes, 0, bytesToRead);
			if (bytesRead == 0)
			{
				throw new Exception();
			}
			int charsRead = decoder.GetChars(charBytes, 0, bytesRead, charBuffer, 0);
			// When the first Read returned the whole string, no StringBuilder is created.
			if (position == 0 && bytesRead == length)
			{
				return new string(charBuffer, 0, charsRead);
			}
			if (stringBuilder == null)
			{
				stringBuilder = new StringBuilder(length);
			}
			stringBuilder.Append(charBuffer, 0, charsRead);
			position += bytesRead;
		}
		while (position < length);
		return stringBuilder.ToString();
	}

	public int ReadCharsInto(char[] chars, int index, int count)
	{
		if (chars == null)
		{
			throw new ArgumentNullException(StringResolver.LookupString(1204562903), StringResolver.LookupString(1204562722));
		}
		if (index < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (chars.Length - index < count)
		{
			throw new ArgumentException();
		}
		EnsureOpen();
		return InternalReadChars(chars, index, count);
	}

	/// <summary>
	/// Fills chars from index until count characters are decoded or the stream ends, and returns
	/// how many were written. Each pass asks for as many bytes as characters still wanted (doubled
	/// for two-byte encodings), capped at 128. With multi-byte UTF-8 text a pass can yield fewer
	/// characters than that, so the loop repeats.
	/// </summary>
	private int InternalReadChars(char[] chars, int index, int count)
	{
		int charsRead = 0;
		int bytesToRead = 0;
		int remaining = count;
		if (charBytes == null)
		{
			charBytes = new byte[128];
		}
		while (remaining > 0)
		{
			bytesToRead = remaining;
			if (twoBytesPerChar)
			{
				bytesToRead <<= 1;
			}
			if (bytesToRead > 128)
			{
				bytesToRead = 128;
			}
			if (isMemoryStream)
			{
				ResizableMemoryStream memoryStream = (ResizableMemoryStream)stream;
				int position = memoryStream.GetPosition();
				bytesToRead = memoryStream.AdvanceBy(bytesToRead);
				if (bytesToRead == 0)
				{
					return count - remaining;
				}
				// Decodes straight from the memory stream's backing array at the position it had
				// before AdvanceBy, with no copy into charBytes.
				charsRead = decoder.GetChars(memoryStream.GetBuffer(), position, bytesToRead, chars, index);
			}
			else
			{
				bytesToRead = stream.Read(charBytes, 0, bytesToRead);
				if (bytesToRead == 0)
				{
					// At end of stream, returns the characters gathered so far, for example 3 of 5
					// requested.
					return count - remaining;
				}
				charsRead = decoder.GetChars(charBytes, 0, bytesToRead, chars, index);
			}
			remaining -= charsRead;
			index += charsRead;
		}
		return count;
	}

	private int InternalReadOneChar()
	{
		int charsRead = 0;
		int byteCount = 0;
		long position = 0L;
		if (stream.CanSeek())
		{
			position = stream.GetPosition();
		}
		if (charBytes == null)
		{
			charBytes = new byte[128];
		}
		if (singleChar == null)
		{
			singleChar = new char[1];
		}
		// A UTF-8 lead byte on its own decodes to no character, so bytes are fed one at a time
		// until the Decoder completes one. Reaching end of stream returns -1.
		while (charsRead == 0)
		{
			byteCount = (twoBytesPerChar ? 2 : 1);
			int value;
			charBytes[0] = (byte)(value = stream.ReadByte());
			if (value == -1)
			{
				byteCount = 0;
			}
			if (byteCount == 2)
			{
				charBytes[1] = (byte)(value = stream.ReadByte());
				if (value == -1)
				{
					byteCount = 1;
				}
			}
			if (byteCount == 0)
			{
				return -1;
			}
			try
			{
				charsRead = decoder.GetChars(charBytes, 0, byteCount, singleChar, 0);
			}
			catch
			{
				// On a decoding error, a seekable stream is moved back to where this call began
				// before the exception is passed on.
				if (stream.CanSeek())
				{
					stream.Seek2(position - stream.GetPosition(), 1);
				}
				throw;
			}
		}
		if (charsRead == 0)
		{
			return -1;
		}
		return singleChar[0];
	}

	public char[] ReadChars(int count)
	{
		EnsureOpen();
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		char[] chars = new char[count];
		int charsRead = InternalReadChars(chars, 0, count);
		if (charsRead != count)
		{
			char[] trimmed = new char[charsRead];
			// A char is two bytes, so BlockCopy copies 2 * charsRead bytes. For example, 3
			// characters read of 5 gives a 3-element array from 6 bytes.
			Buffer.BlockCopy(chars, 0, trimmed, 0, 2 * charsRead);
			chars = trimmed;
		}
		return chars;
	}

	public int ReadBytesInto(byte[] bytes, int index, int count)
	{
		if (bytes == null)
		{
			throw new ArgumentNullException();
		}
		if (index < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (bytes.Length - index < count)
		{
			throw new ArgumentException();
		}
		EnsureOpen();
		return stream.Read(bytes, index, count);
	}

	private void EnsureOpen()
	{
		if (stream == null)
		{
			throw new Exception();
		}
	}

	public byte[] ReadBytes(int count)
	{
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		EnsureOpen();
		byte[] result = new byte[count];
		int total = 0;
		int bytesRead;
		while (true)
		{
			// count falls by each Read's result, so the next Read asks only for what is still
			// missing, at offset total. A zero Read stops the loop and gives a shorter array.
			bytesRead = stream.Read(result, total, count);
			if (bytesRead == 0)
			{
				break;
			}
			total += bytesRead;
			count -= bytesRead;
			if (count <= 0)
			{
				break;
			}
		}
		if (total != result.Length)
		{
			byte[] trimmed = new byte[total];
			Buffer.BlockCopy(result, 0, trimmed, 0, total);
			result = trimmed;
		}
		return result;
	}

	private void FillBuffer(int count)
	{
		EnsureOpen();
		int offset = 0;
		int bytesRead = 0;
		// Single bytes use ReadByte. Longer reads loop because Read may return fewer bytes, and
		// reaching end of stream before count bytes throws.
		if (count == 1)
		{
			bytesRead = stream.ReadByte();
			if (bytesRead == -1)
			{
				throw new Exception();
			}
			buffer[0] = (byte)bytesRead;
			return;
		}
		do
		{
			bytesRead = stream.Read(buffer, offset, count - offset);
			if (bytesRead == 0)
			{
				throw new Exception();
			}
			offset += bytesRead;
		}
		while (offset < count);
	}

	internal int Read7BitEncodedInt()
	{
		int result = 0;
		int shift = 0;
		byte value;
		do
		{
			// Each byte gives 7 low bits, least significant group first, and a set high bit means
			// another byte follows; 0xAC 0x02 gives 0x2C | (2 << 7) = 300. A continuation after
			// the fifth byte throws FormatException.
			if (shift == 35)
			{
				throw new FormatException();
			}
			value = ReadByte();
			result |= (value & 0x7F) << shift;
			shift += 7;
		}
		while ((value & 0x80u) != 0);
		return result;
	}

	public int ReadInt32()
	{
		if (isMemoryStream)
		{
			return ((ResizableMemoryStream)stream).ReadInt32();
		}
		FillBuffer(4);
		// Bytes read as 01 02 03 04 give 0x03020104: byte 2 is highest, then bytes 1, 0 and 3.
		return (buffer[1] << 16) | (buffer[2] << 24) | buffer[3] | (buffer[0] << 8);
	}

	public uint ReadUInt32()
	{
		FillBuffer(4);
		// Bytes read as 01 02 03 04 give 0x01020403.
		return (uint)((buffer[3] << 8) | (buffer[0] << 24) | (buffer[1] << 16) | buffer[2]);
	}

	public long ReadInt64()
	{
		FillBuffer(8);
		byte[] bytes = buffer;
		return (uint)((bytes[5] << 16) | (bytes[3] << 24) | (bytes[4] << 8) | bytes[7]) | (((long)(uint)((bytes[6] << 16) | (bytes[0] << 24) | (bytes[2] << 8) | bytes[1])) << 32);
	}

	public ulong ReadUInt64()
	{
		FillBuffer(8);
		byte[] bytes = buffer;
		return (uint)((bytes[1] << 16) | (bytes[6] << 24) | (bytes[4] << 8) | bytes[0]) | ((ulong)(uint)((bytes[7] << 24) | (bytes[2] << 8) | (bytes[5] << 16) | bytes[3]) << 32);
	}

	public short ReadInt16()
	{
		FillBuffer(2);
		byte[] bytes = buffer;
		// Big-endian: the first byte is the high one. ReadUInt16 below is little-endian.
		return (short)(bytes[1] | (bytes[0] << 8));
	}

	public ushort ReadUInt16()
	{
		FillBuffer(2);
		byte[] bytes = buffer;
		return (ushort)(bytes[0] | (bytes[1] << 8));
	}

	private byte[] GetScratchBuffer()
	{
		return scratch ?? (scratch = new byte[16]);
	}

	public float ReadSingle2()
	{
		FillBuffer(4);
		byte[] bytes = buffer;
		byte[] ordered = GetScratchBuffer();
		// The four bytes are placed in scratch in the order 3, 2, 0, 1, and BinaryReader reads
		// them little-endian. Only the first four of the 16 scratch bytes matter.
		ordered[1] = bytes[2];
		ordered[0] = bytes[3];
		ordered[3] = bytes[1];
		ordered[2] = bytes[0];
		return GetBinaryReader(ordered).ReadSingle();
	}

	public double ReadDouble2()
	{
		FillBuffer(8);
		byte[] bytes = buffer;
		byte[] ordered = GetScratchBuffer();
		ordered[7] = bytes[3];
		ordered[4] = bytes[0];
		ordered[0] = bytes[6];
		ordered[6] = bytes[1];
		ordered[3] = bytes[7];
		ordered[5] = bytes[5];
		ordered[2] = bytes[2];
		ordered[1] = bytes[4];
		return GetBinaryReader(ordered).ReadDouble();
	}

	public decimal ReadDecimal()
	{
		FillBuffer(16);
		byte[] bytes = buffer;
		byte[] ordered = GetScratchBuffer();
		// Rearranges the 16 read bytes into the layout that DecimalFromBytes expects before the
		// value is built.
		ordered[0] = bytes[1];
		ordered[1] = bytes[6];
		ordered[2] = bytes[14];
		ordered[15] = bytes[3];
		ordered[5] = bytes[0];
		ordered[4] = bytes[5];
		ordered[3] = bytes[10];
		ordered[8] = bytes[9];
		ordered[14] = bytes[12];
		ordered[11] = bytes[13];
		ordered[12] = bytes[11];
		ordered[6] = bytes[15];
		ordered[9] = bytes[4];
		ordered[7] = bytes[7];
		ordered[10] = bytes[2];
		ordered[13] = bytes[8];
		return DecimalFromBytes(ordered);
	}

	private BinaryReader GetBinaryReader(byte[] data)
	{
		MemoryStream memoryStream = scratchStream;
		BinaryReader reader = scratchReader;
		if (memoryStream == null)
		{
			memoryStream = (scratchStream = new MemoryStream(8));
			reader = (scratchReader = new BinaryReader(memoryStream));
		}
		else
		{
			// Rewinds before writing so the new bytes overwrite the previous ones. The second
			// rewind, after writing, lets the reader start at the first byte.
			reader.BaseStream.Position = 0L;
		}
		memoryStream.Write(data, 0, data.Length);
		memoryStream.Position = 0L;
		return reader;
	}
}
