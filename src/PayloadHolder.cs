/*
 * Abstract ValueWrapper whose GetValue3 and SetValue2 overrides both throw
 * InvalidOperationException, so the value cannot be read or written through them unless a subclass
 * overrides them again.
 */
using System;

internal abstract class PayloadHolder : ValueWrapper
{
    public PayloadHolder(int kind) : base(kind)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override object GetValue3()
    {
        throw new InvalidOperationException();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override void SetValue2(object value)
    {
        throw new InvalidOperationException();
    }
}
