using System;
using System.Runtime.CompilerServices;

internal sealed class ObjectValue : ValueWrapper
{
    private Object value = null;

    public ObjectValue()
        : base(21)
    {

    }

    public Object GetValue()
    {
        return value;
    }

    public void SetValue(Object value)
    {
        this.value = value;
    }

    [SpecialName]
    public override object GetValue3()
    {
        return GetValue();
    }

    [SpecialName]
    public override void SetValue2(object value)
    {
        SetValue(value);
    }

    public override ValueWrapper Assign(ValueWrapper value)
    {
        this.SetTargetType(value.GetTargetType());
        SetValue(value.GetValue3());
        return this;
    }

    public override ValueWrapper Clone()
    {
        ObjectValue ret = new ObjectValue();
        ret.SetValue(value);
        ret.SetTargetType(GetTargetType());
        return ret;
    }
} // end of class ObjectValue
