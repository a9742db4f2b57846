using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#pragma warning disable
public static partial class KeyboardHook
{
	private static bool controlDown;

	private static bool altDown;

	private static Process taskManager;

	private static IntPtr hookHandle;

	private static KeyboardHook.HookProcedure hookProcedure;

	private static KeyboardHook.TaskbarState savedTaskbarState;

	[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern IntPtr SetWindowsHookEx(int hookId, KeyboardHook.HookProcedure procedure, IntPtr module, uint threadId);

	[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern bool UnhookWindowsHookEx(IntPtr hook);

	[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);

	[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern IntPtr GetModuleHandle(string moduleName);

	[DllImport("user32.dll", SetLastError = true)]
	private static extern IntPtr FindWindow(string className, string windowName);

	[DllImport("shell32.dll")]
	public static extern uint SHAppBarMessage(uint message, ref KeyboardHook.AppBarData data);

	public static void CaptureTaskbarState()
	{
		KeyboardHook.AppBarData data = default(KeyboardHook.AppBarData);
		data.Size = (uint)Marshal.SizeOf<KeyboardHook.AppBarData>(data);
		data.WindowHandle = KeyboardHook.FindWindow("Shell_TrayWnd", null);
		KeyboardHook.savedTaskbarState = (KeyboardHook.TaskbarState)(int)KeyboardHook.SHAppBarMessage(4u, ref data);
	}

	public static void RestoreTaskbarState()
	{
		KeyboardHook.SetTaskbarState(KeyboardHook.savedTaskbarState);
	}

	public static void SetTaskbarState(KeyboardHook.TaskbarState state)
	{
		KeyboardHook.AppBarData data = default(KeyboardHook.AppBarData);
		data.Size = (uint)Marshal.SizeOf<KeyboardHook.AppBarData>(data);
		data.WindowHandle = KeyboardHook.FindWindow("Shell_TrayWnd", null);
		data.State = (int)state;
		KeyboardHook.SHAppBarMessage(10u, ref data);
	}

	private static IntPtr HookCallback(int code, IntPtr wParam, IntPtr lParam)
	{
		if (code >= 0)
		{
			KeyboardHook.KeyboardHookData hookData = (KeyboardHook.KeyboardHookData)Marshal.PtrToStructure(lParam, typeof(KeyboardHook.KeyboardHookData));
			if (hookData.KeyCode == Keys.LControlKey)
			{
				if (hookData.Flags == 0)
				{
					KeyboardHook.controlDown = true;
				}
				if (hookData.Flags == 128)
				{
					KeyboardHook.controlDown = false;
				}
			}
			if (hookData.KeyCode == Keys.RControlKey)
			{
				if (hookData.Flags == 1)
				{
					KeyboardHook.controlDown = true;
				}
				if (hookData.Flags == 129)
				{
					KeyboardHook.controlDown = false;
				}
			}
			if (hookData.KeyCode == Keys.LMenu)
			{
				if (hookData.Flags == 32)
				{
					KeyboardHook.altDown = true;
				}
				if (hookData.Flags == 128)
				{
					KeyboardHook.altDown = false;
				}
			}
			if (hookData.KeyCode == Keys.RMenu)
			{
				if (hookData.Flags == 33)
				{
					KeyboardHook.altDown = true;
				}
				if (hookData.Flags == 129)
				{
					KeyboardHook.altDown = false;
				}
			}
			if ((hookData.KeyCode == Keys.Escape || hookData.KeyCode == Keys.Tab) && (KeyboardHook.controlDown || KeyboardHook.altDown))
			{
				return (IntPtr)1;
			}
			if (hookData.KeyCode == Keys.RWin || hookData.KeyCode == Keys.LWin || hookData.KeyCode == Keys.Alt)
			{
				return (IntPtr)1;
			}
		}
		return KeyboardHook.CallNextHookEx(KeyboardHook.hookHandle, code, wParam, lParam);
	}

	public static void Start()
	{
		if (BoothScreens.LockSystemKeys)
		{
			ProcessModule module = Process.GetCurrentProcess().MainModule;
			KeyboardHook.hookProcedure = new KeyboardHook.HookProcedure(KeyboardHook.HookCallback);
			KeyboardHook.hookHandle = KeyboardHook.SetWindowsHookEx(13, KeyboardHook.hookProcedure, KeyboardHook.GetModuleHandle(module.ModuleName), 0u);
		}
		if (BoothScreens.HideTaskManager)
		{
			KeyboardHook.taskManager = Process.Start(new ProcessStartInfo(Path.Combine(Environment.SystemDirectory, "taskmgr")) { RedirectStandardOutput = false, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = true });
		}
	}

	public static void Stop()
	{
		KeyboardHook.UnhookWindowsHookEx(KeyboardHook.hookHandle);
		try
		{
			if (KeyboardHook.taskManager != null)
			{
				KeyboardHook.taskManager.Kill();
				KeyboardHook.taskManager = null;
			}
		}
		catch
		{
		}
	}

	public struct AppBarData
	{
		public uint Size;

		public IntPtr WindowHandle;

		public uint CallbackMessage;

		public uint Edge;

		public KeyboardHook.AppBarRect Bounds;

		public int State;
	}

	private delegate IntPtr HookProcedure(int code, IntPtr wParam, IntPtr lParam);

	private struct KeyboardHookData
	{
		public Keys KeyCode;

		public int ScanCode;

		public int Flags;

		public int Time;

		public IntPtr ExtraInfo;
	}

	public struct AppBarRect
	{
		public uint Left;

		public uint Top;

		public uint Right;

		public uint Bottom;
	}
}
