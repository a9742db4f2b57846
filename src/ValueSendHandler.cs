using System;

internal sealed class ValueSendHandler : CommandAction
{
    public ValueSendHandler(ref CameraProperties properties) : base(ref properties)
    {
    }

    public override bool CanExecute()
    {
        uint result = NativeApi.SendCommand(context.Handle());
        if (0 != result)
            context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, new IntPtr(result)));
        return true;
    }
}
