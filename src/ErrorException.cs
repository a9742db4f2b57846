/// <summary>
/// StoreException subtype whose three constructors pass their arguments straight to the base.
/// </summary>
internal sealed class ErrorException : StoreException
{
	public ErrorException()
	{
	}
	public ErrorException(string message) : base(message)
	{
	}
	public ErrorException(string message, System.Exception innerException) : base(message, innerException)
	{
	}
}
