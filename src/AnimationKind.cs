// How a booth screen comes in (Editor.MainWindow.ShowItem; VideoViewport stores it in page files as a number).
public enum AnimationKind
{
	None,
	Fade,
	Slide,
	All
}
