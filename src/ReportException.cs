using System;

public sealed class ReportException : Exception
{
    private readonly FailureKind failureKind;

    public ReportException(FailureKind errType, OperationKind operation, uint orgError, ErrorCode line, IntPtr file)
        : base(
            string.Format(StringResolver.LookupString(1204579816), new object[]
            {
						errType.ToString(),
						operation.ToString(),
						orgError.ToString(),
						line.ToString(),
						file.ToString()
            }))
    {
        failureKind = errType;
    }

    public ReportException(string message)
        : base(message)
    {

    }

    public override string Message
    {
        get
        {
            return ToString();
        }
    }

    public override string ToString()
    {
        return base.Message;
    }

    public FailureKind GetFailureKind()
    {
        return failureKind;
    }

} // end of class ReportException
