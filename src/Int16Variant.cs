/*
 * Wraps a short value under type code 26. It converts into that short from boxed numbers, or from
 * other ValueWrapper subclasses chosen by their type code. Clone and Assign carry the target type
 * along with the value.
 */
using System;

internal sealed class Int16Variant : ValueWrapper
{
    private short storedValue;

    public Int16Variant() : base(26)
    {
    }

    public short GetValue()
    {
        return storedValue;
    }

    public void SetValue(short value)
    {
        storedValue = value;
    }

    public override object GetValue3()
    {
        return GetValue();
    }

    /// <summary>
    /// Primitive numbers are cast, which in the default unchecked context keeps the low 16 bits, so
    /// an int of 70000 becomes 4464. Floating values drop their fraction first. Anything else,
    /// including a boxed short, a string or a bool, goes through Convert.ToInt16, which throws
    /// OverflowException when the value is out of range instead of wrapping.
    /// </summary>
    public override void SetValue2(object value)
    {
        if (value is int)
        {
            SetValue((short)(int)value);
            return;
        }
        if (value is long)
        {
            SetValue((short)(long)value);
            return;
        }
        if (value is ushort)
        {
            SetValue((short)(ushort)value);
            return;
        }
        if (value is uint)
        {
            SetValue((short)(uint)value);
            return;
        }
        if (value is ulong)
        {
            SetValue((short)(ulong)value);
            return;
        }
        if (value is float)
        {
            SetValue((short)(float)value);
            return;
        }
        if (value is double)
        {
            SetValue((short)(double)value);
            return;
        }
        SetValue(Convert.ToInt16(value));
    }

    public override ValueWrapper Clone()
    {
        Int16Variant copy = new Int16Variant();
        copy.SetValue(storedValue);
        copy.SetTargetType(GetTargetType());
        return copy;
    }

    /// <summary>
    /// The target type is copied before the switch, so an unsupported type code throws
    /// ArgumentOutOfRangeException after this wrapper's target type has already changed. The cast
    /// cases wrap on overflow, while the Convert.ToInt16 cases, 12 and 21, throw.
    /// </summary>
    public override ValueWrapper Assign(ValueWrapper other)
    {
        SetTargetType(other.GetTargetType());
        switch (other.GetTypeCode())
        {
            case 25:
                SetValue((short)Convert.ToByte(((ByteValue)other).GetValue()));
                break;
            case 4:
                SetValue((short)((IntValue)other).GetValue());
                break;
            case 19:
                SetValue((short)((SByteValue)other).Value2());
                break;
            case 26:
                SetValue(((Int16Variant)other).GetValue());
                break;
            case 1:
                SetValue((short)((Int32Value)other).GetInt32());
                break;
            case 10:
                SetValue((short)((FloatValue)other).GetValue());
                break;
            case 12:
                SetValue(Convert.ToInt16((object)((EnumValueWrapper)other).GetEnumValue()));
                break;
            case 9:
                SetValue((short)((UShortParameter)other).GetValue());
                break;
            case 2:
                SetValue((short)((UInt32Value)other).GetValue2());
                break;
            case 20:
                SetValue((short)((UInt64Value)other).GetValue());
                break;
            case 16:
                SetValue((short)((DoubleValue)other).Value2());
                break;
            case 11:
                SetValue((short)((SingleValue)other).GetSingle());
                break;
            case 8:
                // The pointer is narrowed to int and then to short, keeping only its low 16 bits.
                SetValue((short)(int)((PointerValue)other).ReadPointer());
                break;
            case 21:
                SetValue(Convert.ToInt16(((ObjectValue)other).GetValue()));
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
