using System;

internal sealed class PayloadRecord : PayloadHolder
{
    private int payload;
    public PayloadRecord() : base(3) { }

    public int GetPayload()
    {
        return payload;
    }

    public void SetPayload(int value)
    {
        payload = value;
    }

    public override ValueWrapper Assign(ValueWrapper other)
    {
        SetTargetType(other.GetTargetType());
        bool flag = other.GetTypeCode() == 3;
        if (flag)
        {
            SetPayload(((PayloadRecord)other).GetPayload());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override ValueWrapper Clone()
    {
        PayloadRecord thisf = new PayloadRecord();
        thisf.SetPayload(payload);
        thisf.SetTargetType(GetTargetType());
        return thisf;
    }
}
