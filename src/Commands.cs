using System;

// A request to the camera (Canon sample's ActionEvent), raised by the camera windows' controls and by the
// camera's event handlers, carried out by CommandDispatcher. Not the global CommandId of the booth screens.
public sealed class Commands
{
	// Several names stand for one command (the senders' names for it).
	public enum CommandId
	{
		None,
		GetProperty,
		GetPropertyDesc,
		TakePicture,
		PressCompletely,
		PressHalfway,
		PressOff,
		StartLiveView,
		EndLiveView,
		DownloadLiveView,
		SetAfMode,
		SetAeModeSelect,
		SetAv,
		SetTv,
		SetIso,
		SetMeteringMode,
		SetDriveMode,
		SetWhiteBalance,
		SetExposureCompensation,
		SetImageQuality,
		SetLiveViewAfMode,
		SetZoom,
		SetFlash,
		SetMovieQuality,
		AuxiliaryOne,
		AuxiliaryTwo,
		FocusNear1,
		FocusNear2,
		FocusNear3,
		FocusFar1,
		FocusFar2,
		FocusFar3,
		Download,
		Shutdown,
		Close,
		ActivateLiveView,
		DeactivateLiveView,
		ZoomFit,
		ZoomIn,
		MoveUp,
		MoveDown,
		MoveLeft,
		MoveRight,
		UiUnlock,
		UiLock,
		OutputOn,
		OutputOff,
		RecordStart,
		RecordStop,
		ToggleOn,
		ToggleOff,
		ToggleState,
		ClearCursor,
		Idle,
		AfOn = ActivateLiveView,
		AfOff = DeactivateLiveView,
		BeginRemote = UiUnlock,
		EndRemote = UiLock,
		StillMode = OutputOn,
		MovieMode = OutputOff,
		StartRecording = RecordStart,
		StopRecording = RecordStop,
		OptionOn = ToggleOn,
		OptionOff = ToggleOff,
		ToggleDisplay = ToggleState,
		Closing = Shutdown,
		SetEvfAfMode = SetLiveViewAfMode,
		SetMode = SetDriveMode,
		SetCaptureMode = SetFlash,
		ItemSelected = SetAv,
		SendKey = SetIso,
		SetRegion = SetWhiteBalance,
		SetSelectedValue = SetMovieQuality,
		ApplyOption = AuxiliaryOne
	}

	private readonly CommandId id;

	private readonly IntPtr parameter;

	public Commands(CommandId id, IntPtr parameter)
	{
		this.id = id;
		this.parameter = parameter;
	}

	public CommandId Id
	{
		get
		{
			return this.id;
		}
	}

	public IntPtr Parameter
	{
		get
		{
			return this.parameter;
		}
	}
}
