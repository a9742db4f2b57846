// Stand-in for the Nikon MAID wrapper's data structures and enums (the SDK's NkMAID* structs as the
// wrapper declares them), which can't be had here. Only the fields the holders in src/ read or write
// (StructExtensions, ValueList, SessionBuffer, RawImageData, ParsedFile); the layouts follow the
// callers, not the SDK headers.
using System;
using System.Runtime.InteropServices;

// An image size, with the data pointer the wrapper clears before it hands the struct on.
public struct ImageSize
{
	public uint Width;

	public uint Height;

	public IntPtr lpData;
}

// An array or enumeration capability value: its element type, count, size and current/default index.
public struct MemoryRange
{
	public ArrayType Type;

	public uint Elements;

	public uint Length;

	public ushort ElementSize;

	public uint CurrentIndex;

	public uint Index;

	public IntPtr Data;
}

public enum ArrayType : uint
{
	kNkMAIDArrayType_Unsigned = 2,
	kNkMAIDArrayType_PackedString = 4
}

// A fixed 256-character ANSI string.
public struct NameBuffer
{
	public FixedChars Chars;

	// The fixed buffer: its first character, followed by the rest of its 256 bytes.
	[StructLayout(LayoutKind.Sequential, Size = 256)]
	public struct FixedChars
	{
		public sbyte FirstChar;
	}
}

// A capability's description: its name and its flags.
public struct FileEntry
{
	public NameBuffer.FixedChars Name;

	public BasicFlags Attributes;

	public ExtendedFlags ExtendedAttributes;
}

public struct DosDateTime
{
	public ushort Year;

	public ushort Month;

	public ushort Day;

	public ushort Hour;

	public ushort Minute;

	public ushort Second;
}

[Flags]
public enum BasicFlags : uint
{
	Flag1 = 1,
	Flag2 = 2,
	Flag3 = 4,
	Flag4 = 8,
	Flag5 = 16,
	Flag6 = 32
}

[Flags]
public enum ExtendedFlags : uint
{
	Style1 = 1,
	Style2 = 2,
	Style3 = 4,
	Style4 = 8,
	Style5 = 16
}

// A raw image's description: row bytes (RowBytes), total pixels (TotalPixels) and colour space (ColorSpace).
public struct ImageHeader
{
	public uint RowBytes;

	public ImageSize TotalPixels;

	public PixelFormatInfo ColorSpace;
}

// The colour space code of a raw image, kept as the camera gives it.
public enum PixelFormatInfo : uint
{
}

// Codes of a parsed live-view record (ParsedFile), kept as the bytes give them; their meanings are not known.
public enum Header : byte
{
}

public enum Entries : byte
{
}

public enum Table : byte
{
}

public enum Index : byte
{
}

public enum Trailer : byte
{
}
