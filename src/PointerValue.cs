using System;
using System.Runtime.CompilerServices;

internal sealed class PointerValue : ValueWrapper
{
    private IntPtr pointer = IntPtr.Zero;

    public PointerValue()
        : base(8)
    {

    }

    public IntPtr ReadPointer()
    {
        return pointer;
    }

    public void WritePointer(IntPtr value)
    {
        pointer = value;
    }

    public override ValueWrapper Clone()
    {
        PointerValue ret = new PointerValue();
        ret.WritePointer(pointer);
        ret.SetTargetType(GetTargetType());
        return ret;
    }

    [SpecialName]
    public override object GetValue3()
    {
        return ReadPointer();
    }

    [SpecialName]
    public override void SetValue2(object value)
    {
        WritePointer((IntPtr)value);
    }

    public override ValueWrapper Assign(ValueWrapper value)
    {
        this.SetTargetType(value.GetTargetType());
        var typeNum = value.GetTypeCode();
        switch (typeNum)
        {
            case 8:
                WritePointer(((PointerValue)value).ReadPointer());
                break;
            case 4:
                WritePointer((IntPtr)(int)((IntValue)value).GetValue());
                break;
            case 26:
                WritePointer((IntPtr)(int)((Int16Variant)value).GetValue());
                break;
            case 1:
                WritePointer((IntPtr)((Int32Value)value).GetInt32());
                break;
            case 19:
                WritePointer((IntPtr)(int)((SByteValue)value).Value2());
                break;
            case 9:
                WritePointer((IntPtr)(int)((UShortParameter)value).GetValue());
                break;
            case 2:
                WritePointer((IntPtr)(long)((UInt32Value)value).GetValue2());
                break;
            case 10:
                WritePointer((IntPtr)((FloatValue)value).GetValue());
                break;
            case 20:
                WritePointer((IntPtr)(long)((UInt64Value)value).GetValue());
                break;
            case 21:
                WritePointer((IntPtr)((ObjectValue)value).GetValue());
                break;
            case 11:
                WritePointer((IntPtr)(long)((SingleValue)value).GetSingle());
                break;
            case 12:
                WritePointer(new IntPtr(Convert.ToInt64((object)((EnumValueWrapper)value).GetEnumValue())));
                break;
            case 16:
                WritePointer((IntPtr)(long)((DoubleValue)value).Value2());
                break;
            case 7:
                MethodHolder val = (MethodHolder)value;
                WritePointer(val.GetFunctionPointer());
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        return this;
    }

} // end of class PointerValue
