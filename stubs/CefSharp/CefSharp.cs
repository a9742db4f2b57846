// Stand-in for CefSharp (the Chromium browser engine: CefSharp.Core and its native libcef), which can't be had here.
// Written from its callers (BrowserPanel, PopupLifeSpanHandler, KeyboardHandlerAdapter, BrowserRuntime):
// the handler interfaces they implement and the types their methods take, the engine's start and the global
// cookie store.
// There is no engine behind it: nothing calls the handlers (no popup or key event is ever raised), the cookie store is empty.
using CefSharp.Wpf;

namespace CefSharp
{
	public interface IWebBrowser
	{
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
	}

	public enum KeyType
	{
	}

	public enum CefEventFlags
	{
	}

	public interface ILifeSpanHandler
	{
	}

	public interface IKeyboardHandler
	{
	}

	public sealed class CookieManager
	{
		// There are no cookies to delete
		public void DeleteCookies(string url, string name)
		{
		}
	}

	// The engine: started once per process (it always starts here: there are no engine files to miss)
	public static class Cef
	{
		private static readonly CookieManager cookieManager = new CookieManager();

		public static bool IsInitialized { get; private set; }

		public static void Initialize(CefSettings settings)
		{
			Cef.IsInitialized = true;
		}

		public static CookieManager GetGlobalCookieManager()
		{
			return Cef.cookieManager;
		}
	}
}
