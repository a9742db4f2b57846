internal sealed class UShortParameter : ValueWrapper
{
    private ushort value;

    public UShortParameter()
        : base(9)
    {
    }

    public ushort GetValue()
    {
        return value;
    }

    public void SetValue(ushort x)
    {
        value = x;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override object GetValue3()
    {
        return GetValue();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override void SetValue2(object x)
    {
        if (x is short num)
        {
            SetValue((ushort)num);
            return;
        }

        if (x is int num2)
        {
            SetValue((ushort)num2);
            return;
        }

        if (x is long num3)
        {
            SetValue((ushort)num3);
            return;
        }

        if (x is uint num4)
        {
            SetValue((ushort)num4);
            return;
        }

        if (x is ulong num5)
        {
            SetValue((ushort)num5);
            return;
        }

        if (x is float num6)
        {
            SetValue((ushort)num6);
            return;
        }

        if (x is double num7)
        {
            SetValue((ushort)num7);
            return;
        }

        SetValue(System.Convert.ToUInt16(x));
    }

    public override ValueWrapper Clone()
    {
        UShortParameter copy = new UShortParameter();
        copy.SetValue(value);
        copy.SetTargetType(GetTargetType());
        return copy;
    }

    public override ValueWrapper Assign(ValueWrapper x)
    {
        SetTargetType(x.GetTargetType());
        switch (x.GetTypeCode())
        {
            case 25:
                SetValue(System.Convert.ToByte(((ByteValue)(object)x).GetValue()));
                break;
            case 4:
                {
                    SetValue((ushort)((IntValue)(object)x).GetValue());
                    break;
                }
            case 26:
                {
                    SetValue((ushort)((Int16Variant)x).GetValue());
                    break;
                }
            case 1:
                {
                    SetValue((ushort)((Int32Value)x).GetInt32());
                    break;
                }
            case 19:
                {
                    SetValue((ushort)((SByteValue)x).Value2());
                    break;
                }
            case 9:
                {
                    SetValue(((UShortParameter)x).GetValue());
                    break;
                }
            case 2:
                {
                    SetValue((ushort)((UInt32Value)x).GetValue2());
                    break;
                }
            case 10:
                {
                    SetValue((ushort)((FloatValue)(object)x).GetValue());
                    break;
                }
            case 20:
                {
                    SetValue((ushort)((UInt64Value)x).GetValue());
                    break;
                }
            case 12:
                SetValue(System.Convert.ToUInt16(((EnumValueWrapper)x).GetEnumValue()));
                break;
            case 21:
                SetValue(System.Convert.ToUInt16(((ObjectValue)x).GetValue()));
                break;
            case 8:
                {
                    SetValue((ushort)(int)(System.IntPtr)((PointerValue)x).ReadPointer());
                    break;
                }
            case 0:
                {
                    SetValue((ushort)(uint)(System.UIntPtr)((NativeIntValue)x).Value());
                    break;
                }
            case 11:
                {
                    SetValue((ushort)((SingleValue)x).GetSingle());
                    break;
                }
            case 16:
                SetValue((ushort)((DoubleValue)x).Value2());
                break;
            default:
                throw new System.ArgumentOutOfRangeException();
        }
        return this;
    }
}
