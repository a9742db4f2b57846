// Stand-in for CefSharp.Wpf's ChromiumWebBrowser (the WPF browser control), which can't be had here (see CefSharp.cs).
// Written from its callers (BrowserPanel, BrowserRuntime): the handlers it is given, Load and Back, the engine's settings.
// Without an engine it shows the address it was sent to, and Back goes to the address before.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CefSharp.Wpf
{
	public sealed class CefSettings
	{
		public string CachePath { get; set; }
	}

	public class ChromiumWebBrowser : ContentControl, IWebBrowser
	{
		private readonly TextBlock addressText = new TextBlock();

		private readonly Stack<string> history = new Stack<string>();

		public ChromiumWebBrowser()
		{
			this.Background = Brushes.White;
			this.addressText.Foreground = Brushes.Gray;
			this.addressText.TextWrapping = TextWrapping.Wrap;
			this.addressText.HorizontalAlignment = HorizontalAlignment.Center;
			this.addressText.VerticalAlignment = VerticalAlignment.Center;
			this.Content = this.addressText;
		}

		public ILifeSpanHandler LifeSpanHandler { get; set; }

		public IKeyboardHandler KeyboardHandler { get; set; }

		public void Load(string url)
		{
			if (this.addressText.Text != string.Empty)
			{
				this.history.Push(this.addressText.Text);
			}
			this.addressText.Text = url ?? string.Empty;
		}

		// The page before this one
		public void Back()
		{
			if (this.history.Count > 0)
			{
				this.addressText.Text = this.history.Pop();
			}
		}
	}
}
