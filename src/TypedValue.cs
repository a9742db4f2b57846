/// <summary>
/// Abstract PayloadHolder of a given size with a settable Type; subclasses supply read, write and
/// merge checks.
/// </summary>
internal abstract class TypedValue : PayloadHolder
{
	private System.Type dataType;
	public TypedValue(int size) : base(size)
	{
	}
	public global::System.Type DataType()
	{
		return dataType;
	}
	public void DataType(global::System.Type value)
	{
		dataType = value;
	}
	public abstract object ReadValue();
	public abstract void WriteValue(object value);
	public abstract bool CanMerge(TypedValue other);
}
