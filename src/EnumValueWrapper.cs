/*
 * Wraps an Enum value as the ValueWrapper kind with type code 12 and converts other wrappers into
 * it. Assign reads the source's type code, casts the source to the wrapper class paired with that
 * code, and turns its number into a member of this wrapper's current enum type through
 * Enum.ToObject. The stored enum type therefore stays the one set at construction. SetValue2
 * likewise parses text against that same type.
 */
using System;

internal sealed class EnumValueWrapper : ValueWrapper
{
	public EnumValueWrapper() : base(12)
	{
	}

	public EnumValueWrapper(Enum value) : this()
	{
		// A null argument is replaced by the private placeholder member, so this constructor never
		// stores null.
		this.enumValue = (value ?? EnumValueWrapper.EnumDefault.Value);
	}

	public Enum GetEnumValue()
	{
		return this.enumValue;
	}

	public void SetEnumValue(Enum group)
	{
		bool flag = group == null;
		if (flag)
		{
			throw new ArgumentException();
		}
		this.enumValue = group;
	}

	public override object GetValue3()
	{
		return this.GetEnumValue();
	}

	public override void SetValue2(object v)
	{
		// Enum.Parse accepts a member name or a number, so "3" yields value 3 of the current type
		// even when no member has that value.
		this.SetEnumValue((Enum)Enum.Parse(this.GetEnumValue().GetType(), v.ToString()));
	}

	public override ValueWrapper Assign(ValueWrapper v)
	{
		// The target type is copied before the switch, so it has already changed by the time an
		// unknown type code throws.
		base.SetTargetType(v.GetTargetType());
		int num = v.GetTypeCode();
		switch (num)
		{
		case 12:
		{
			Type type = this.enumValue.GetType();
			Enum @enum = ((EnumValueWrapper)v).GetEnumValue();
			// An enum of another type is converted by its underlying value rather than stored,
			// which keeps this wrapper's enum type.
			bool flag = @enum.GetType() == type;
			if (flag)
			{
				this.SetEnumValue(@enum);
			}
			else
			{
				this.SetEnumValue((Enum)Enum.ToObject(type, @enum));
			}
			break;
		}
		case 26:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((Int16Variant)v).GetValue()));
			break;
		case 1:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((Int32Value)v).GetInt32()));
			break;
		case 10:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((FloatValue)v).GetValue()));
			break;
		case 9:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((UShortParameter)v).GetValue()));
			break;
		case 2:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((UInt32Value)v).GetValue2()));
			break;
		case 20:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((UInt64Value)v).GetValue()));
			break;
		case 19:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((SByteValue)v).Value2()));
			break;
		case 4:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((IntValue)v).GetValue()));
			break;
		case 21:
			this.SetEnumValue((Enum)Enum.ToObject(this.enumValue.GetType(), ((ObjectValue)v).GetValue()));
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	public override ValueWrapper Clone()
	{
		// The new wrapper gets both the enum value and the target type.
		EnumValueWrapper enumValueWrapper = new EnumValueWrapper(this.enumValue);
		enumValueWrapper.SetTargetType(this.GetTargetType());
		return enumValueWrapper;
	}

	private Enum enumValue;

	private enum EnumDefault
	{
		Value
	}
}
