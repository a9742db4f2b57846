/*
 * Wraps one element of an existing array, located by an index vector, as a typed value. ReadValue
 * and WriteValue go through Array.GetValue and Array.SetValue with the stored indices, so writes
 * land in the shared array. Clone and Assign copy the array and index references, not the
 * elements.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed class ArrayValue : TypedValue
{
    private Array array;
    private int[] indices;
    /// <summary>
    /// Passes 6 to the base constructor, the same code Assign requires from GetTypeCode on its
    /// source, and throws ArgumentOutOfRangeException otherwise.
    /// </summary>
    public ArrayValue() : base(6)
    {
    }
    public Array GetData()
    {
        return array;
    }
    public void SetData(Array value)
    {
        array = value;
    }
    public int[] GetIndices()
    {
        return indices;
    }
    public void SetIndices(int[] value)
    {
        indices = value;
    }
    [SpecialName]
    public override object ReadValue()
    {
        return GetData().GetValue(GetIndices());
    }
    [SpecialName]
    public override void WriteValue(object value)
    {
        GetData().SetValue(value, GetIndices());
    }
    public override ValueWrapper Clone()
    {
        ArrayValue copy = new ArrayValue();
        copy.SetData(GetData());
        copy.SetIndices(GetIndices());
        copy.DataType(DataType());
        copy.SetTargetType(GetTargetType());
        return copy;
    }
    public override ValueWrapper Assign(ValueWrapper other)
    {
        SetTargetType(other.GetTargetType());
        if (other.GetTypeCode() == 6)
        {
            ArrayValue source = (ArrayValue)other;
            SetData(source.GetData());
            SetIndices(source.GetIndices());
            DataType(source.DataType());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
        return this;
    }
    public override bool CanMerge(TypedValue other)
    {
        ArrayValue value = (ArrayValue)other;
        // Merges only when both wrappers hold the very same array instance, compared by reference,
        // and ArrayComparer.ArraysEqual accepts their indices. The cast throws
        // InvalidCastException for a non-ArrayValue.
        return GetData() == value.GetData() && ArrayComparer.ArraysEqual(GetIndices(), value.GetIndices());
    }
}
