/*
 * Holds a UIntPtr as a ValueWrapper and converts other wrappers into it through Assign, which
 * picks a conversion by the source's type code and also copies its target type. Clone and the
 * GetValue3/SetValue2 pair expose the same stored value through the base type.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed class NativeIntValue : ValueWrapper
{
	public NativeIntValue() : base(0)
	{
	}

	public UIntPtr Value()
	{
		return this.nativeValue;
	}

	public void Value(UIntPtr x)
	{
		this.nativeValue = x;
	}

	public override ValueWrapper Clone()
	{
		NativeIntValue copy = new NativeIntValue();
		copy.Value(this.nativeValue);
		copy.SetTargetType(this.GetTargetType());
		return copy;
	}

	[SpecialName]
	public override object GetValue3()
	{
		return this.Value();
	}

	[SpecialName]
	public override void SetValue2(object x)
	{
		// x must be a boxed UIntPtr, or the unboxing cast throws.
		this.Value((UIntPtr)x);
	}

	public override ValueWrapper Assign(ValueWrapper x)
	{
		// This runs before the switch, so an unknown type code still changes the target type
		// before the exception is thrown.
		this.SetTargetType(x.GetTargetType());
		switch (x.GetTypeCode())
		{
		case 0:
			this.Value(((NativeIntValue)x).Value());
			break;
		case 4:
			this.Value((UIntPtr)((uint)((IntValue)x).GetValue()));
			break;
		case 1:
			this.Value((UIntPtr)((ulong)((Int32Value)x).GetInt32()));
			break;
		case 9:
			this.Value((UIntPtr)((uint)((UShortParameter)x).GetValue()));
			break;
		case 2:
			this.Value((UIntPtr)((UInt32Value)x).GetValue2());
			break;
		case 10:
			this.Value((UIntPtr)((ulong)((FloatValue)x).GetValue()));
			break;
		case 20:
			this.Value((UIntPtr)((UInt64Value)x).GetValue());
			break;
		case 21:
			this.Value((UIntPtr)((ObjectValue)x).GetValue());
			break;
		case 11:
			this.Value((UIntPtr)((ulong)((SingleValue)x).GetSingle()));
			break;
		case 12:
			this.Value(new UIntPtr(Convert.ToUInt64((object)((EnumValueWrapper)x).GetEnumValue())));
			break;
		case 16:
			// The fraction is dropped on the way to ulong, so 3.7 stores 3.
			this.Value((UIntPtr)((ulong)((DoubleValue)x).Value2()));
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	private UIntPtr nativeValue;
}
