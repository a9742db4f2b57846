sealed class ErrorCodeHandler : ThreadSafeLabel, IMessageHandler
{
    public ErrorCodeHandler() : base()
    {
    }
    public void HandleMessage(EventSource source, ErrorReport report)
    {
        // Reacts only to PropertyChanged messages whose Parameter is 8. The source must be a
        // CameraProperties, or the cast throws.
        if (report.Kind == ErrorReport.MessageKind.PropertyChanged && (int)report.Parameter == 8 && report.Kind == ErrorReport.MessageKind.PropertyChanged)
        {
            CameraProperties properties = (CameraProperties)source;
            string text = "";
            // A Timeout() of uint.MaxValue is shown as an empty label.
            if ((uint.MaxValue) != properties.Timeout()) { text = properties.Timeout().ToString() + "℃"; }
            SetTextSafe(text);
        }
    }
}
