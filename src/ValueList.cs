using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public sealed class ValueList
{
	private readonly object[] values;

	private MemoryRange source;

	internal ValueList(MemoryRange range, byte[] data)
	{
		source = range;
		source.Data = IntPtr.Zero;
		switch (range.Type)
		{
		default:
			WebcamPreview.NotifyStatus(StringResolver.LookupString(1204579772) + range.Type.ToString() + StringResolver.LookupString(1204579728), 1);
			break;
		case ArrayType.kNkMAIDArrayType_Unsigned:
			values = ReadUnsigned(data, range.Elements);
			break;
		case ArrayType.kNkMAIDArrayType_PackedString:
			values = ReadStrings(data);
			break;
		}
	}

	private object[] ReadUnsigned(byte[] data, uint count)
	{
		List<object> list = new List<object>();
		for (int i = 0; i < count; i++)
		{
			uint item = BitConverter.ToUInt32(data, i * 4);
			list.Add(item);
		}
		return list.ToArray();
	}

	private string[] ReadStrings(byte[] data)
	{
		List<string> list = new List<string>();
		List<byte> current = new List<byte>();
		foreach (byte b in data)
		{
			if (b == 0)
			{
				string item = Encoding.ASCII.GetString(current.ToArray());
				list.Add(item);
				current.Clear();
			}
			else
			{
				current.Add(b);
			}
		}
		return list.ToArray();
	}

	public MemoryRange GetSource()
	{
		return source;
	}

	public object this[int index]
	{
		get
		{
			return values[index];
		}
	}

	public object GetValue(int index)
	{
		return values[index];
	}

	public int GetLength()
	{
		return values.Length;
	}

	public int GetCurrentIndex()
	{
		return (int)source.CurrentIndex;
	}

	public int GetIndex()
	{
		return (int)source.Index;
	}

	public void SetIndex(int index)
	{
		source.Index = (uint)index;
	}

	public object GetCurrentValue()
	{
		if (source.CurrentIndex < values.Length)
		{
			return values[(int)source.CurrentIndex];
		}
		return null;
	}

	public object GetIndexedValue()
	{
		if (source.Index < values.Length)
		{
			return values[(int)source.Index];
		}
		return null;
	}

	public override string ToString()
	{
		return GetIndexedValue()?.ToString();
	}
}
