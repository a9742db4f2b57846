/*
 * Holds an sbyte in a ValueWrapper created with type code 19. SetValue2 unboxes the common numeric
 * types and casts them, falling back to Convert.ToSByte for anything else. Assign copies the
 * source's target type, then converts the source's value according to its type code. Clone copies
 * both the value and the target type.
 */
using System;

internal sealed class SByteValue : ValueWrapper
{
	public SByteValue() : base(19)
	{
	}

	public sbyte Value2()
	{
		return this.value;
	}

	public void Value(sbyte value)
	{
		this.value = value;
	}

	public override object GetValue3()
	{
		return this.Value2();
	}

	public override void SetValue2(object value)
	{
		// Each numeric type is unboxed to its own type before the cast, because unboxing an object
		// directly to sbyte fails unless the box holds an sbyte.
		if (value is byte)
		{
			// In an unchecked context these integral casts keep the low 8 bits, so a byte 200
			// becomes -56 and an int 300 becomes 44.
			this.Value((sbyte)(byte)value);
			return;
		}
		if (value is short)
		{
			this.Value((sbyte)(short)value);
			return;
		}
		if (value is int)
		{
			this.Value((sbyte)(int)value);
			return;
		}
		if (value is long)
		{
			this.Value((sbyte)(long)value);
			return;
		}
		if (value is ushort)
		{
			this.Value((sbyte)(ushort)value);
			return;
		}
		if (value is uint)
		{
			this.Value((sbyte)(uint)value);
			return;
		}
		if (value is ulong)
		{
			this.Value((sbyte)(ulong)value);
			return;
		}
		if (value is float)
		{
			// Float and double casts truncate toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
			this.Value((sbyte)(float)value);
			return;
		}
		if (value is double)
		{
			this.Value((sbyte)(double)value);
			return;
		}
		// Unlike the casts above, Convert.ToSByte throws OverflowException for numbers outside
		// -128..127, and it throws for strings that do not parse.
		this.Value(Convert.ToSByte(value));
	}

	public override ValueWrapper Clone()
	{
		SByteValue copy = new SByteValue();
		copy.Value(this.value);
		copy.SetTargetType(this.GetTargetType());
		return copy;
	}

	public override ValueWrapper Assign(ValueWrapper other)
	{
		this.SetTargetType(other.GetTargetType());
		switch (other.GetTypeCode())
		{
		case 25:
			// Byte, enum and object sources go through Convert.ToSByte and throw when the value is
			// out of range, while the integral cases below use casts and wrap.
			this.Value(Convert.ToSByte(((ByteValue)other).GetValue()));
			break;
		case 19:
			this.Value(((SByteValue)other).Value2());
			break;
		case 12:
			this.Value(Convert.ToSByte((object)((EnumValueWrapper)other).GetEnumValue()));
			break;
		case 4:
			this.Value((sbyte)((IntValue)other).GetValue());
			break;
		case 26:
			this.Value((sbyte)((Int16Variant)other).GetValue());
			break;
		case 1:
			this.Value((sbyte)((Int32Value)other).GetInt32());
			break;
		case 9:
			this.Value((sbyte)((UShortParameter)other).GetValue());
			break;
		case 2:
			this.Value((sbyte)((UInt32Value)other).GetValue2());
			break;
		case 10:
			this.Value((sbyte)((FloatValue)other).GetValue());
			break;
		case 20:
			this.Value((sbyte)((UInt64Value)other).GetValue());
			break;
		case 21:
			this.Value(Convert.ToSByte(((ObjectValue)other).GetValue()));
			break;
		case 8:
			this.Value((sbyte)(int)((PointerValue)other).ReadPointer());
			break;
		case 11:
			this.Value((sbyte)((SingleValue)other).GetSingle());
			break;
		case 16:
			this.Value((sbyte)((DoubleValue)other).Value2());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	private sbyte value;
}
