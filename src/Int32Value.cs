/*
 * Wraps one int for a family of ValueWrapper types identified by numeric type codes; this type
 * passes 1 to its base. SetValue2 takes loosely typed objects, while Assign converts from another
 * wrapper chosen by its type code, copying the source's target type first.
 */
using System;

internal sealed class Int32Value : ValueWrapper
{
	private int value;

	public Int32Value()
		: base(1)
	{
	}

	public Int32Value(int initialValue)
		: this()
	{
		value = initialValue;
	}

	public int GetInt32()
	{
		return value;
	}

	public void SetInt32(int newValue)
	{
		value = newValue;
	}

	public override object GetValue3()
	{
		return GetInt32();
	}

	public override void SetValue2(object newValue)
	{
		// Explicit casts truncate: a double of 2.9 becomes 2, and a long keeps only its low 32
		// bits in an unchecked context. Other types go through Convert.ToInt32, which rounds and
		// throws on overflow.
		if (newValue is long)
		{
			SetInt32((int)(long)newValue);
		}
		else if (newValue is ushort)
		{
			SetInt32((ushort)newValue);
		}
		else if (newValue is uint)
		{
			SetInt32((int)(uint)newValue);
		}
		else if (newValue is ulong)
		{
			SetInt32((int)(ulong)newValue);
		}
		else if (newValue is float)
		{
			SetInt32((int)(float)newValue);
		}
		else if (newValue is double)
		{
			SetInt32((int)(double)newValue);
		}
		else
		{
			SetInt32(System.Convert.ToInt32(newValue));
		}
	}

	public override ValueWrapper Clone()
	{
		// The clone receives both this value and the target type.
		Int32Value copy = new Int32Value();
		copy.SetInt32(value);
		copy.SetTargetType(GetTargetType());
		return copy;
	}

	public override ValueWrapper Assign(ValueWrapper source)
	{
		SetTargetType(source.GetTargetType());
		// Each code selects a cast to the matching wrapper class. A code with no case throws
		// ArgumentOutOfRangeException, and by then the target type has already been copied.
		switch (source.GetTypeCode())
		{
		case 25:
			SetInt32((int)System.Convert.ToByte(((ByteValue)source).GetValue()));
			break;
		case 4:
			SetInt32((int)((IntValue)source).GetValue());
			break;
		case 26:
			SetInt32((int)((Int16Variant)source).GetValue());
			break;
		case 1:
			SetInt32(((Int32Value)source).GetInt32());
			break;
		case 19:
			SetInt32((int)((SByteValue)source).Value2());
			break;
		case 9:
			SetInt32((int)((UShortParameter)source).GetValue());
			break;
		case 10:
			SetInt32(System.Convert.ToInt32(((FloatValue)source).GetValue()));
			break;
		case 12:
			SetInt32(System.Convert.ToInt32(((EnumValueWrapper)source).GetEnumValue()));
			break;
		case 21:
			SetInt32(System.Convert.ToInt32(((ObjectValue)source).GetValue()));
			break;
		case 8:
			SetInt32((int)(IntPtr)((PointerValue)source).ReadPointer());
			break;
		case 0:
			SetInt32((int)(uint)(UIntPtr)((NativeIntValue)source).Value());
			break;
		case 11:
			SetInt32((int)((SingleValue)source).GetSingle());
			break;
		case 16:
			SetInt32((int)((DoubleValue)source).Value2());
			break;
		case 20:
			SetInt32((int)((UInt64Value)source).GetValue());
			break;
		case 2:
			SetInt32((int)((UInt32Value)source).GetValue2());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}
