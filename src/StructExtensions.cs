/*
 * Extension helpers over interop structs. They cover size products for image and memory ranges,
 * ANSI name reads from fixed character buffers, conversion between DosDateTime and DateTime, and
 * single-bit tests on a FileEntry's two attribute fields. The class has no fields, so every
 * method's result depends only on its arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

public static class StructExtensions
{
	
	public static uint Area(this ImageSize size)
	{
		// The product is computed in uint. For example, 640 × 480 gives 307200; values past
		// uint.MaxValue wrap unless overflow checking is enabled.
		return size.Width * size.Height;
	}
	
	public static uint ByteCount(this MemoryRange range)
	{
		// Element count times element size; for example, 100 elements of 4 bytes give 400.
		return range.Length * range.ElementSize;
	}
	public static unsafe string AnsiName(this NameBuffer buffer)
	{
		// Reads ANSI characters from the first element up to the first zero byte, so the buffer
		// must contain a terminating zero.
		return Marshal.PtrToStringAnsi(new System.IntPtr((void*)(&buffer.Chars.FirstChar)));
	}
	public static unsafe string AnsiName(this FileEntry entry)
	{
		return Marshal.PtrToStringAnsi(new System.IntPtr((void*)(&entry.Name.FirstChar)));
	}
	
	public static DateTime ToDateTime(this DosDateTime value)
	{
		// DosDateTime keeps the month zero-based, so a stored 0 becomes January. Out-of-range
		// fields, such as Day 0, make the DateTime constructor throw.
		return new System.DateTime((int)value.Year, (int)(value.Month + 1), (int)value.Day, (int)value.Hour, (int)value.Minute, (int)value.Second);
	}
	
	public static DosDateTime FromDateTime(this DosDateTime value, System.DateTime time)
	{
		// Stores Month minus one to match ToDateTime, and the full year, so a round trip keeps
		// every field down to the second.
		return new DosDateTime
		{
			Year = (ushort)time.Year,
			Month = (ushort)(time.Month - 1),
			Day = (ushort)time.Day,
			Hour = (ushort)time.Hour,
			Minute = (ushort)time.Minute,
			Second = (ushort)time.Second
		};
	}
	
	public static bool HasStyleFlag1(this FileEntry entry)
	{
		// Each of these tests masks one flag; any nonzero result, meaning the bit is set, gives
		// true.
		return (entry.ExtendedAttributes & ExtendedFlags.Style1) != 0;
	}
	
	public static bool HasStyleFlag2(this FileEntry entry)
	{
		return (entry.ExtendedAttributes & ExtendedFlags.Style2) != 0;
	}
	
	public static bool HasStyleFlag3(this FileEntry entry)
	{
		return (entry.ExtendedAttributes & ExtendedFlags.Style3) != 0;
	}
	
	public static bool HasStyleFlag4(this FileEntry entry)
	{
		return (entry.ExtendedAttributes & ExtendedFlags.Style4) != 0;
	}
	
	public static bool HasStyleFlag5(this FileEntry entry)
	{
		return (entry.ExtendedAttributes & ExtendedFlags.Style5) != 0;
	}
	
	public static bool HasBasicFlag1(this FileEntry entry)
	{
		return (entry.Attributes & BasicFlags.Flag1) != 0;
	}
	
	public static bool HasBasicFlag2(this FileEntry entry)
	{
		return (entry.Attributes & BasicFlags.Flag2) != 0;
	}
	
	public static bool HasBasicFlag3(this FileEntry entry)
	{
		return (entry.Attributes & BasicFlags.Flag3) != 0;
	}
	
	public static bool HasBasicFlag4(this FileEntry entry)
	{
		return (entry.Attributes & BasicFlags.Flag4) != 0;
	}
	
	public static bool HasBasicFlag5(this FileEntry entry)
	{
		return (entry.Attributes & BasicFlags.Flag5) != 0;
	}
	
	public static bool HasBasicFlag6(this FileEntry entry)
	{
		return (entry.Attributes & BasicFlags.Flag6) != 0;
	}
}
