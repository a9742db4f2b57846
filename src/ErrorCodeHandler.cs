sealed class ErrorCodeHandler : ThreadSafeLabel, IMessageHandler
{
    public ErrorCodeHandler() : base()
    {
    }
    public void HandleMessage(EventSource source, ErrorReport report)
    {
        if (report.ioc == ErrorReport.MessageKind.PropertyChanged && (int)report.iod == 8 && report.ioc == ErrorReport.MessageKind.PropertyChanged)
        {
            CameraProperties properties = (CameraProperties)source;
            string text = "";
            if ((uint.MaxValue) != properties.Timeout()) { text = properties.Timeout().ToString() + "℃"; }
            SetTextSafe(text);
        }
    }
}
