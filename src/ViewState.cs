// What ends a booth screen by itself (Editor.MainWindow.ShowItem; VideoViewport stores it in page files as a
// number). The builders and the player name the same few states in their own words.
public enum ViewState
{
	// Its seconds (the layout time): timed screens, a new designer screen, a reset screen; when the seconds end on
	// a screen that waits for the guest, the session ends (OnAdvanceTick)
	Normal = 1,
	FullScreen = Normal,
	Timer = Normal,
	Stop = Normal,
	Running = Normal,
	Next_Layout_After_Time = Normal,
	Next__No_Answer = Normal,
	// The zero of its countdown element (countdown, recording, video answer)
	LiveCamera = 4,
	AutoAdvance = LiveCamera,
	Thank_You__Answer = LiveCamera,
	// The end of its video element (playback, video and karaoke review, a video answer's review); the video
	// time while a redo is offered
	Playback = 5,
	Video_Time = Playback,
	Reviewing = Playback,
	Next__Answer = Playback,
	// Nothing: processing, notices, the print layout, the extra displays' overlays
	Hidden = 6,
	Zero = Hidden,
	Overlay = Hidden,
	// The end of its background video; the end of its sound or of an animated element
	Waiting = 10,
	Finished = 12
}
