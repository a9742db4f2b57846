/*
 * Wraps one uint as a ValueWrapper, read by GetValue2 and written by SetValue. GetValue3 and
 * SetValue2 expose it as a boxed object, narrowing inputs by cast or Convert.ToUInt32. Clone and
 * Assign copy both the value and the target type, Assign choosing a cast by the source's type
 * code.
 */
using System;

#pragma warning disable 1591

internal sealed class UInt32Value : ValueWrapper
{
    private uint value;

    /// <summary>
    /// 2 is the code Assign maps to UInt32Value.
    /// </summary>
    public UInt32Value() : base(2)
    {
    }

    public uint GetValue2()
    {
        return value;
    }

    public void SetValue(uint newValue)
    {
        value = newValue;
    }

    public override object GetValue3()
    {
        return GetValue2();
    }

    /// <summary>
    /// These casts do no range check, so in an unchecked context an int of -1 becomes 4294967295,
    /// and a float or double loses its fraction, 3.9 giving 3.
    /// </summary>
    public override void SetValue2(object newValue)
    {
        switch (newValue)
        {
            case short s:
                SetValue((uint) s);
                break;
            case int i:
                SetValue((uint) i);
                break;
            case long l:
                SetValue((uint) l);
                break;
            case ulong ul:
                SetValue((uint) ul);
                break;
            case float f:
                SetValue((uint) f);
                break;
            case double d:
                SetValue((uint) d);
                break;
            // Other types, such as byte, uint or string, go through Convert.ToUInt32, which throws
            // OverflowException when out of range.
            default:
                SetValue(Convert.ToUInt32(newValue));
                break;
        }
    }

    public override ValueWrapper Clone()
    {
        UInt32Value copy = new UInt32Value();
        copy.SetValue(value);
        copy.SetTargetType(GetTargetType());
        return copy;
    }

    /// <summary>
    /// The target type is copied before the switch, so an unknown type code throws
    /// ArgumentOutOfRangeException after the target type has already changed. Returns this so calls
    /// can be chained.
    /// </summary>
    public override ValueWrapper Assign(ValueWrapper source)
    {
        SetTargetType(source.GetTargetType());
        switch (source.GetTypeCode())
        {
            // Convert.ToByte keeps this value within 0–255 before it widens to uint.
            case 25:
                SetValue(Convert.ToByte(((ByteValue) source).GetValue()));
                break;
            case 4:
                SetValue((uint) ((IntValue) source).GetValue());
                break;
            case 26:
                SetValue((uint) ((Int16Variant) source).GetValue());
                break;
            case 1:
                SetValue((uint) ((Int32Value) source).GetInt32());
                break;
            case 19:
                SetValue((uint) ((SByteValue) source).Value2());
                break;
            case 9:
                SetValue((uint) ((UShortParameter) source).GetValue());
                break;
            case 2:
                SetValue(((UInt32Value) source).GetValue2());
                break;
            case 10:
                SetValue((uint) ((FloatValue) source).GetValue());
                break;
            case 20:
                SetValue((uint) ((UInt64Value) source).GetValue());
                break;
            case 12:
                SetValue(Convert.ToUInt32(((EnumValueWrapper) source).GetEnumValue()));
                break;
            case 21:
                SetValue(Convert.ToUInt32(((ObjectValue) source).GetValue()));
                break;
            // The pointer read is narrowed to int first, then reinterpreted as uint.
            case 8:
                SetValue((uint) (int) ((PointerValue) source).ReadPointer());
                break;
            case 0:
                SetValue((uint) ((NativeIntValue) source).Value());
                break;
            case 11:
                SetValue((uint) ((SingleValue) source).GetSingle());
                break;
            case 16:
                SetValue((uint) ((DoubleValue) source).Value2());
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        return this;
    }
}
