/*
 * Holds a double in a ValueWrapper created with type code 16, boxed through GetValue3 and unboxed
 * through SetValue2. Clone copies both the number and the target type. Assign first copies the
 * other wrapper's target type, then reads its value by switching on the other's type code and
 * casting it to the concrete wrapper class for that code.
 */
using System;

internal sealed class DoubleValue : ValueWrapper
{
	public DoubleValue() : base(16)
	{
	}

	public double Value2()
	{
		return this.value;
	}

	public void Value(double value)
	{
		this.value = value;
	}

	public override object GetValue3()
	{
		return this.Value2();
	}

	public override void SetValue2(object value)
	{
		this.Value(Convert.ToDouble(value));
	}

	public override ValueWrapper Clone()
	{
		DoubleValue copy = new DoubleValue();
		copy.Value(this.value);
		copy.SetTargetType(this.GetTargetType());
		return copy;
	}

	public override ValueWrapper Assign(ValueWrapper other)
	{
		// The target type is copied before the switch, so it has already changed even when an
		// unlisted type code throws below.
		this.SetTargetType(other.GetTargetType());
		switch (other.GetTypeCode())
		{
		case 16:
			this.Value(((DoubleValue)other).Value2());
			break;
		case 11:
			this.Value((double)((SingleValue)other).GetSingle());
			break;
		case 4:
			this.Value((double)((IntValue)other).GetValue());
			break;
		case 26:
			this.Value((double)((Int16Variant)other).GetValue());
			break;
		case 1:
			this.Value((double)((Int32Value)other).GetInt32());
			break;
		case 10:
			this.Value((double)((FloatValue)other).GetValue());
			break;
		case 19:
			this.Value((double)((SByteValue)other).Value2());
			break;
		case 9:
			this.Value((double)((UShortParameter)other).GetValue());
			break;
		case 2:
			this.Value((double)((UInt32Value)other).GetValue2());
			break;
		case 20:
			this.Value((double)((UInt64Value)other).GetValue());
			break;
		case 21:
			this.Value((double)((ObjectValue)other).GetValue());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	private double value;
}
