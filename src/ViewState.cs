// How a booth screen shows and when it moves on (Editor.MainWindow.ShowItem; VideoViewport stores it in
// page files as a number).
public enum ViewState
{
	Zero,
	Normal,
	FullScreen,
	Overlay,
	LiveCamera,
	Playback,
	Hidden,
	Timer,
	Stop,
	Running,
	Waiting,
	Reviewing,
	Finished,
	AutoAdvance,
	Video_Time,
	Next_Layout_After_Time,
	Next__Answer,
	Next__No_Answer,
	Thank_You__Answer
}
