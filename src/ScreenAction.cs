// What follows a photo, video or message screen (BoothScreens.PhotoNextAction, ...RetakeAction); None: nothing.
public enum ScreenAction
{
	None
}
