// Stand-in for InputSimulator (namespace WindowsInput: Win32 SendInput keystrokes), which can't be had here.
// Written from its callers (BoothScreens.SendKeyAction / SwitchDesktopWithKeys, Editor.MainWindow, the
// settings' key lists): InputSimulator().Keyboard with KeyDown / KeyUp / KeyPress of a VirtualKeyCode, sent
// through user32's keybd_event on Windows; where there is no user32 (Mono on Linux) the keystroke is dropped.
// VirtualKeyCode carries the Win32 virtual-key codes under their Win32 names (VK_ prefix only for 0-9, A-Z).
using System;
using System.Runtime.InteropServices;
using WindowsInput.Native;

namespace WindowsInput
{
	public class InputSimulator
	{
		private readonly KeyboardSimulator keyboard = new KeyboardSimulator();

		public KeyboardSimulator Keyboard
		{
			get { return this.keyboard; }
		}
	}

	public class KeyboardSimulator
	{
		private const uint KeyEventExtendedKey = 0x0001u;

		private const uint KeyEventKeyUp = 0x0002u;

		[DllImport("user32.dll")]
		private static extern void keybd_event(byte virtualKey, byte scanCode, uint flags, UIntPtr extraInfo);

		[DllImport("user32.dll")]
		private static extern uint MapVirtualKey(uint code, uint mapType);

		public void KeyDown(VirtualKeyCode keyCode)
		{
			KeyboardSimulator.Send(keyCode, false);
		}

		public void KeyUp(VirtualKeyCode keyCode)
		{
			KeyboardSimulator.Send(keyCode, true);
		}

		public void KeyPress(VirtualKeyCode keyCode)
		{
			KeyboardSimulator.Send(keyCode, false);
			KeyboardSimulator.Send(keyCode, true);
		}

		private static void Send(VirtualKeyCode keyCode, bool up)
		{
			uint flags = up ? KeyEventKeyUp : 0u;
			if (KeyboardSimulator.IsExtendedKey(keyCode))
			{
				flags |= KeyEventExtendedKey;
			}
			try
			{
				byte scanCode = (byte)KeyboardSimulator.MapVirtualKey((uint)keyCode, 0u);
				KeyboardSimulator.keybd_event((byte)keyCode, scanCode, flags, UIntPtr.Zero);
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
		}

		// Keys that sit on the extended part of the keyboard (arrows, editing block, right-hand modifiers, Windows keys)
		private static bool IsExtendedKey(VirtualKeyCode keyCode)
		{
			switch (keyCode)
			{
				case VirtualKeyCode.MENU:
				case VirtualKeyCode.LMENU:
				case VirtualKeyCode.RMENU:
				case VirtualKeyCode.CONTROL:
				case VirtualKeyCode.RCONTROL:
				case VirtualKeyCode.INSERT:
				case VirtualKeyCode.DELETE:
				case VirtualKeyCode.HOME:
				case VirtualKeyCode.END:
				case VirtualKeyCode.PRIOR:
				case VirtualKeyCode.NEXT:
				case VirtualKeyCode.RIGHT:
				case VirtualKeyCode.UP:
				case VirtualKeyCode.LEFT:
				case VirtualKeyCode.DOWN:
				case VirtualKeyCode.NUMLOCK:
				case VirtualKeyCode.CANCEL:
				case VirtualKeyCode.SNAPSHOT:
				case VirtualKeyCode.DIVIDE:
				case VirtualKeyCode.LWIN:
				case VirtualKeyCode.RWIN:
				case VirtualKeyCode.APPS:
					return true;
				default:
					return false;
			}
		}
	}
}

namespace WindowsInput.Native
{
	// Win32 virtual-key codes (WinUser.h), one name per code
	public enum VirtualKeyCode : ushort
	{
		LBUTTON = 0x01,
		RBUTTON = 0x02,
		CANCEL = 0x03,
		MBUTTON = 0x04,
		XBUTTON1 = 0x05,
		XBUTTON2 = 0x06,
		BACK = 0x08,
		TAB = 0x09,
		CLEAR = 0x0C,
		RETURN = 0x0D,
		SHIFT = 0x10,
		CONTROL = 0x11,
		MENU = 0x12,
		PAUSE = 0x13,
		CAPITAL = 0x14,
		KANA = 0x15,
		JUNJA = 0x17,
		FINAL = 0x18,
		KANJI = 0x19,
		ESCAPE = 0x1B,
		CONVERT = 0x1C,
		NONCONVERT = 0x1D,
		ACCEPT = 0x1E,
		MODECHANGE = 0x1F,
		SPACE = 0x20,
		PRIOR = 0x21,
		NEXT = 0x22,
		END = 0x23,
		HOME = 0x24,
		LEFT = 0x25,
		UP = 0x26,
		RIGHT = 0x27,
		DOWN = 0x28,
		SELECT = 0x29,
		PRINT = 0x2A,
		EXECUTE = 0x2B,
		SNAPSHOT = 0x2C,
		INSERT = 0x2D,
		DELETE = 0x2E,
		HELP = 0x2F,
		VK_0 = 0x30,
		VK_1 = 0x31,
		VK_2 = 0x32,
		VK_3 = 0x33,
		VK_4 = 0x34,
		VK_5 = 0x35,
		VK_6 = 0x36,
		VK_7 = 0x37,
		VK_8 = 0x38,
		VK_9 = 0x39,
		VK_A = 0x41,
		VK_B = 0x42,
		VK_C = 0x43,
		VK_D = 0x44,
		VK_E = 0x45,
		VK_F = 0x46,
		VK_G = 0x47,
		VK_H = 0x48,
		VK_I = 0x49,
		VK_J = 0x4A,
		VK_K = 0x4B,
		VK_L = 0x4C,
		VK_M = 0x4D,
		VK_N = 0x4E,
		VK_O = 0x4F,
		VK_P = 0x50,
		VK_Q = 0x51,
		VK_R = 0x52,
		VK_S = 0x53,
		VK_T = 0x54,
		VK_U = 0x55,
		VK_V = 0x56,
		VK_W = 0x57,
		VK_X = 0x58,
		VK_Y = 0x59,
		VK_Z = 0x5A,
		LWIN = 0x5B,
		RWIN = 0x5C,
		APPS = 0x5D,
		SLEEP = 0x5F,
		NUMPAD0 = 0x60,
		NUMPAD1 = 0x61,
		NUMPAD2 = 0x62,
		NUMPAD3 = 0x63,
		NUMPAD4 = 0x64,
		NUMPAD5 = 0x65,
		NUMPAD6 = 0x66,
		NUMPAD7 = 0x67,
		NUMPAD8 = 0x68,
		NUMPAD9 = 0x69,
		MULTIPLY = 0x6A,
		ADD = 0x6B,
		SEPARATOR = 0x6C,
		SUBTRACT = 0x6D,
		DECIMAL = 0x6E,
		DIVIDE = 0x6F,
		F1 = 0x70,
		F2 = 0x71,
		F3 = 0x72,
		F4 = 0x73,
		F5 = 0x74,
		F6 = 0x75,
		F7 = 0x76,
		F8 = 0x77,
		F9 = 0x78,
		F10 = 0x79,
		F11 = 0x7A,
		F12 = 0x7B,
		F13 = 0x7C,
		F14 = 0x7D,
		F15 = 0x7E,
		F16 = 0x7F,
		F17 = 0x80,
		F18 = 0x81,
		F19 = 0x82,
		F20 = 0x83,
		F21 = 0x84,
		F22 = 0x85,
		F23 = 0x86,
		F24 = 0x87,
		NUMLOCK = 0x90,
		SCROLL = 0x91,
		LSHIFT = 0xA0,
		RSHIFT = 0xA1,
		LCONTROL = 0xA2,
		RCONTROL = 0xA3,
		LMENU = 0xA4,
		RMENU = 0xA5,
		BROWSER_BACK = 0xA6,
		BROWSER_FORWARD = 0xA7,
		BROWSER_REFRESH = 0xA8,
		BROWSER_STOP = 0xA9,
		BROWSER_SEARCH = 0xAA,
		BROWSER_FAVORITES = 0xAB,
		BROWSER_HOME = 0xAC,
		VOLUME_MUTE = 0xAD,
		VOLUME_DOWN = 0xAE,
		VOLUME_UP = 0xAF,
		MEDIA_NEXT_TRACK = 0xB0,
		MEDIA_PREV_TRACK = 0xB1,
		MEDIA_STOP = 0xB2,
		MEDIA_PLAY_PAUSE = 0xB3,
		LAUNCH_MAIL = 0xB4,
		LAUNCH_MEDIA_SELECT = 0xB5,
		LAUNCH_APP1 = 0xB6,
		LAUNCH_APP2 = 0xB7,
		OEM_1 = 0xBA,
		OEM_PLUS = 0xBB,
		OEM_COMMA = 0xBC,
		OEM_MINUS = 0xBD,
		OEM_PERIOD = 0xBE,
		OEM_2 = 0xBF,
		OEM_3 = 0xC0,
		OEM_4 = 0xDB,
		OEM_5 = 0xDC,
		OEM_6 = 0xDD,
		OEM_7 = 0xDE,
		OEM_8 = 0xDF,
		OEM_102 = 0xE2,
		PROCESSKEY = 0xE5,
		PACKET = 0xE7,
		ATTN = 0xF6,
		CRSEL = 0xF7,
		EXSEL = 0xF8,
		EREOF = 0xF9,
		PLAY = 0xFA,
		ZOOM = 0xFB,
		NONAME = 0xFC,
		PA1 = 0xFD,
		OEM_CLEAR = 0xFE
	}
}
