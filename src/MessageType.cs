// Kind of message passed to BoothScreens.ShowMessage.
public enum MessageType
{
	Error
}
