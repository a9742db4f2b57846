/// <summary>
/// バイト列から読み取ったレコード
/// </summary>
public sealed class ParsedFile
{
	private readonly int majorVersion;
	private readonly int minorVersion;
	private readonly int flags;
	private readonly Header header;
	private readonly Entries entries;
	private readonly Table table;
	private readonly Index index;
	private readonly byte[] key;
	private readonly Trailer trailer;
	private readonly int sectionLength;
	private readonly int sectionOffset;
	private readonly int recordCount;
	private readonly int recordSize;
	private readonly int stride;
	private readonly int checksum;
	private readonly byte[] payload;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	internal ParsedFile(byte[] data)
	{
		// Fields are read in fixed order: two 16-bit values, five bytes, an 8-byte key, one byte,
		// six 16-bit values, then 2 skipped bytes. That is 32 bytes in all.
		ByteCursor cursor = new ByteCursor(data);
		majorVersion = cursor.ReadUInt16();
		minorVersion = cursor.ReadUInt16();
		flags = cursor.ReadByte();
		// Casting a byte to an enum does no validation, so an undefined value from 0 to 255 is
		// kept as is.
		header = (Header)cursor.ReadByte();
		entries = (Entries)cursor.ReadByte();
		table = (Table)cursor.ReadByte();
		index = (Index)cursor.ReadByte();
		key = new byte[8];
		// The 8 bytes after the index byte go into key.
		cursor.WriteBytes(key, key.Length);
		trailer = (Trailer)cursor.ReadByte();
		sectionLength = cursor.ReadUInt16();
		sectionOffset = cursor.ReadUInt16();
		recordCount = cursor.ReadUInt16();
		recordSize = cursor.ReadUInt16();
		stride = cursor.ReadUInt16();
		checksum = cursor.ReadUInt16();
		// These 2 bytes are read past and not stored in any field.
		cursor.Skip(2);
		// The payload takes everything after the 32-byte header, so a 100-byte input yields a
		// 68-byte payload.
		payload = new byte[data.Length - cursor.GetPosition()];
		cursor.WriteBytes(payload, payload.Length);
	}

	public int MajorVersion()
	{
		return majorVersion;
	}

	public int MinorVersion()
	{
		return minorVersion;
	}

	public int Flags()
	{
		return flags;
	}

	public Header Header()
	{
		return header;
	}

	public Entries Entries()
	{
		return entries;
	}

	public Table Table()
	{
		return table;
	}

	public Index Index()
	{
		return index;
	}

	/// <summary>
	/// This returns the stored array itself, so a caller that changes its contents changes this
	/// object's key.
	/// </summary>
	public byte[] Key()
	{
		return key;
	}

	public Trailer Trailer()
	{
		return trailer;
	}

	public int SectionLength()
	{
		return sectionLength;
	}

	public int SectionOffset()
	{
		return sectionOffset;
	}

	public int RecordCount()
	{
		return recordCount;
	}

	public int RecordSize()
	{
		return recordSize;
	}

	public int Stride()
	{
		return stride;
	}

	public int Checksum()
	{
		return checksum;
	}

	public byte[] Payload()
	{
		// This returns the stored array itself, not a copy.
		return payload;
	}
}
