// Stand-in for CefSharp (the Chromium browser engine: CefSharp.Core and its native libcef), which can't be had here.
// Written from its callers (BrowserPanel, PopupLifeSpanHandler, KeyboardHandlerAdapter in main.xaml.cs, BrowserRuntime):
// the handler interfaces they implement, with the argument types of their methods, the engine's start and the global
// cookie store.
// There is no engine behind it: no page is drawn, no popup or key event is ever raised, the cookie store is empty.
using System;

namespace CefSharp
{
	public interface IWebBrowser
	{
		string Address { get; }

		bool IsLoading { get; }

		ILifeSpanHandler LifeSpanHandler { get; set; }

		IKeyboardHandler KeyboardHandler { get; set; }

		event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

		void Load(string url);
	}

	public interface IBrowser
	{
	}

	public interface IFrame
	{
	}

	public interface IPopupFeatures
	{
	}

	public interface IWindowInfo
	{
	}

	public interface IBrowserSettings
	{
	}

	public enum WindowOpenDisposition
	{
		Unknown,
		CurrentTab,
		SingletonTab,
		NewForegroundTab,
		NewBackgroundTab,
		NewPopup,
		NewWindow,
		SaveToDisk,
		OffTheRecord,
		IgnoreAction
	}

	public enum KeyType
	{
		RawKeyDown,
		KeyDown,
		KeyUp,
		Char
	}

	[Flags]
	public enum CefEventFlags : uint
	{
		None = 0u,
		CapsLockOn = 1u,
		ShiftDown = 2u,
		ControlDown = 4u,
		AltDown = 8u,
		LeftMouseButton = 16u,
		MiddleMouseButton = 32u,
		RightMouseButton = 64u,
		CommandDown = 128u,
		NumLockOn = 256u,
		IsKeyPad = 512u,
		IsLeft = 1024u,
		IsRight = 2048u
	}

	// Popups and the browser's life: the engine asks before a popup opens (true cancels it)
	public interface ILifeSpanHandler
	{
		bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);

		void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser);

		bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser);

		void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser);
	}

	// Keys on their way to the page (true: the page does not get the key)
	public interface IKeyboardHandler
	{
		bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut);

		bool OnKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey);
	}

	public sealed class LoadingStateChangedEventArgs : EventArgs
	{
		public LoadingStateChangedEventArgs(bool canGoBack, bool isLoading)
		{
			this.CanGoBack = canGoBack;
			this.IsLoading = isLoading;
		}

		public bool CanGoBack { get; private set; }

		public bool IsLoading { get; private set; }
	}

	public interface ICookieManager
	{
		bool DeleteCookies(string url, string name);
	}

	public abstract class CefSettingsBase
	{
		public string CachePath { get; set; } = string.Empty;
	}

	// The engine: started once per process (it always starts here: there are no engine files to miss)
	public static class Cef
	{
		private static readonly ICookieManager cookieManager = new CookieStore();

		public static bool IsInitialized { get; private set; }

		public static bool Initialize(CefSettingsBase settings)
		{
			if (Cef.IsInitialized)
			{
				return false;
			}
			Cef.IsInitialized = true;
			return true;
		}

		public static ICookieManager GetGlobalCookieManager()
		{
			return Cef.cookieManager;
		}

		private sealed class CookieStore : ICookieManager
		{
			public bool DeleteCookies(string url, string name)
			{
				return true;
			}
		}
	}
}
