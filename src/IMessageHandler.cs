// A listener of CameraProperties (Canon sample's IObserver): the camera windows and their controls.
public interface IMessageHandler
{
	void HandleMessage(EventSource source, ErrorReport report);
}
