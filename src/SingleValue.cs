internal sealed class SingleValue : ValueWrapper
{
	private float value;

	public SingleValue()
		: base(11)
	{
	}

	public float GetSingle()
	{
		return value;
	}

	public void SetSingle(float newValue)
	{
		value = newValue;
	}

	public override object GetValue3()
	{
		return GetSingle();
	}

	public override void SetValue2(object newValue)
	{
		SetSingle(System.Convert.ToSingle(newValue));
	}

	public override ValueWrapper Clone()
	{
		SingleValue copy = new SingleValue();
		copy.SetSingle(value);
		copy.SetTargetType(GetTargetType());
		return copy;
	}

	public override ValueWrapper Assign(ValueWrapper source)
	{
		SetTargetType(source.GetTargetType());
		switch (source.GetTypeCode())
		{
		case 11:
			SetSingle(((SingleValue)source).GetSingle());
			break;
		case 4:
			SetSingle((float)((IntValue)source).GetValue());
			break;
		case 26:
			SetSingle((float)((Int16Variant)source).GetValue());
			break;
		case 1:
			SetSingle((float)((Int32Value)source).GetInt32());
			break;
		case 10:
			SetSingle((float)((FloatValue)source).GetValue());
			break;
		case 19:
			SetSingle((float)((SByteValue)source).Value2());
			break;
		case 9:
			SetSingle((float)((UShortParameter)source).GetValue());
			break;
		case 2:
			SetSingle((float)((UInt32Value)source).GetValue2());
			break;
		case 20:
			SetSingle((float)((UInt64Value)source).GetValue());
			break;
		case 16:
			SetSingle((float)((DoubleValue)source).Value2());
			break;
		case 12:
			SetSingle(System.Convert.ToSingle(((EnumValueWrapper)source).GetEnumValue()));
			break;
		case 21:
			SetSingle((float)((ObjectValue)source).GetValue());
			break;
		default:
			throw new System.ArgumentOutOfRangeException();
		}
		return this;
	}
}
