// Stand-in for CefSharp.Wpf's ChromiumWebBrowser (the WPF browser control), which can't be had here (see CefSharp.cs).
// Written from its callers (BrowserPanel, BrowserRuntime): the handlers it is given, Load and Back, the engine's settings. Without an engine it shows the
// address it was sent to; a load reports its start and, once the control's dispatcher is idle, that it is done
// (LoadingStateChanged, IsLoading false), as a finished page load would.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace CefSharp.Wpf
{
	public sealed class CefSettings : CefSettingsBase
	{
	}

	public class ChromiumWebBrowser : ContentControl, IWebBrowser
	{
		private readonly TextBlock addressText = new TextBlock();

		private readonly Stack<string> history = new Stack<string>();

		private string address = string.Empty;

		private bool isLoading;

		public ChromiumWebBrowser()
		{
			this.Background = Brushes.White;
			this.addressText.Foreground = Brushes.Gray;
			this.addressText.TextWrapping = TextWrapping.Wrap;
			this.addressText.HorizontalAlignment = HorizontalAlignment.Center;
			this.addressText.VerticalAlignment = VerticalAlignment.Center;
			this.Content = this.addressText;
		}

		public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

		public ILifeSpanHandler LifeSpanHandler { get; set; }

		public IKeyboardHandler KeyboardHandler { get; set; }

		public string Address
		{
			get { return this.address; }
		}

		public bool IsLoading
		{
			get { return this.isLoading; }
		}

		public void Load(string url)
		{
			if (this.address != string.Empty)
			{
				this.history.Push(this.address);
			}
			this.Open(url ?? string.Empty);
		}

		// The page before this one
		public void Back()
		{
			if (this.history.Count > 0)
			{
				this.Open(this.history.Pop());
			}
		}

		private void Open(string url)
		{
			this.address = url;
			this.addressText.Text = url;
			this.isLoading = true;
			this.OnLoadingStateChanged();
			this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate
			{
				if (this.address == url)
				{
					this.isLoading = false;
					this.OnLoadingStateChanged();
				}
			}));
		}

		private void OnLoadingStateChanged()
		{
			EventHandler<LoadingStateChangedEventArgs> handler = this.LoadingStateChanged;
			if (handler != null)
			{
				handler(this, new LoadingStateChangedEventArgs(this.history.Count > 0, this.isLoading));
			}
		}
	}
}
