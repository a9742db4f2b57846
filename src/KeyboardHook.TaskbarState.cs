public static partial class KeyboardHook
{
	// The taskbar's state flags as SHAppBarMessage ABM_GETSTATE returns them and ABM_SETSTATE takes them.
	public enum TaskbarState
	{
		AutoHide = 1,
		AlwaysOnTop = 2
	}
}
