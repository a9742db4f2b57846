/*
 * Exception subclass whose constructors pass the message and inner exception on to Exception
 * unchanged.
 */
using System;

internal class StoreException : Exception
{
	public StoreException()
	{
	}

	public StoreException(string message)
		: base(message)
	{
	}

	public StoreException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
