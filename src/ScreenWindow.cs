using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

// The booth's window on one of the extra monitors (displays 2, 3 and 4: BoothScreens.MonitorOne/Two/Three).
// The launcher creates one per monitor. While an event runs it shows, borderless and full screen on its monitor,
// the event's screen of that display ("Display2" ...) and over it one of the display's overlay screens
// ("Display2Overlay1..3": while the booth records, after a capture, while it prints). The screens are the event's
// own pages (the designer's lists "Screen 2..4"), drawn by the booth window's loader when the event is loaded.
public sealed class ScreenWindow : Window
{
	private readonly int monitor;

	private readonly string mainScreen;

	private readonly List<string> screens;

	private readonly Dictionary<string, ImageSource> pages = new Dictionary<string, ImageSource>();

	private readonly Image mainImage = new Image();

	private readonly Image overlayImage = new Image();

	// monitor: 2, 3 or 4; mainScreen: the display's screen; screens: the display's list of the event (BoothScreens.ModeListEntries ...)
	public ScreenWindow(int monitor, string mainScreen, List<string> screens)
	{
		this.monitor = monitor;
		this.mainScreen = mainScreen;
		this.screens = screens;
		base.Title = mainScreen;
		base.WindowStyle = WindowStyle.None;
		base.ResizeMode = ResizeMode.NoResize;
		base.WindowStartupLocation = WindowStartupLocation.Manual;
		base.ShowInTaskbar = false;
		base.ShowActivated = false;
		base.Topmost = true;
		base.Cursor = System.Windows.Input.Cursors.None;
		base.Background = Brushes.Black;
		this.mainImage.Stretch = Stretch.Uniform;
		this.overlayImage.Stretch = Stretch.Uniform;
		Grid grid = new Grid();
		grid.Children.Add(this.mainImage);
		grid.Children.Add(this.overlayImage);
		base.Content = grid;
	}

	// Draws the display's screens of the current event: the booth window loads each page and renders it
	// (as ExportPage does for the print layout), then goes back to its own page; then the display's screen is shown.
	// Called before the event runs and when the booth opens another event.
	public void Load()
	{
		Editor.MainWindow booth = BoothScreens.commandHandler;
		this.pages.Clear();
		this.mainImage.Source = null;
		this.overlayImage.Source = null;
		string previous = Editor.MainWindow.Category;
		for (int i = 0; i < this.screens.Count; i++)
		{
			if (this.screens[i] == StringResolver.LookupString(1204578051))
			{
				continue;
			}
			try
			{
				Editor.MainWindow.Category = this.screens[i];
				booth.ReloadState(true);
				booth.RenderToImage(this.mainImage);
				this.pages[this.screens[i]] = this.mainImage.Source;
			}
			catch (Exception ex)
			{
				BoothScreens.WriteLog(1, 1, this.screens[i] + " " + ex.Message);
			}
		}
		this.mainImage.Source = null;
		if (Editor.MainWindow.Category != previous)
		{
			Editor.MainWindow.Category = previous;
			try
			{
				booth.ReloadState(BoothScreens.IsEditorMode);
			}
			catch (Exception ex)
			{
				BoothScreens.WriteLog(1, 1, previous + " " + ex.Message);
			}
		}
		this.Reset();
	}

	// Shows one of the display's overlay screens over its screen
	public void Begin(string screen)
	{
		if (!base.Dispatcher.CheckAccess())
		{
			base.Dispatcher.Invoke(new Action<string>(this.Begin), screen);
			return;
		}
		ImageSource page;
		if (base.IsVisible && this.pages.TryGetValue(screen, out page))
		{
			this.overlayImage.Source = page;
		}
	}

	// Back to the display's own screen (the overlay is taken off); the window comes up on its monitor if that
	// monitor exists, is not the booth window's and the event has the screen
	public void Reset()
	{
		if (!base.Dispatcher.CheckAccess())
		{
			base.Dispatcher.Invoke(new Action(this.Reset));
			return;
		}
		this.overlayImage.Source = null;
		ImageSource page;
		if (!this.pages.TryGetValue(this.mainScreen, out page))
		{
			return;
		}
		this.mainImage.Source = page;
		System.Windows.Forms.Screen[] monitors = System.Windows.Forms.Screen.AllScreens;
		if (base.IsVisible || this.monitor > monitors.Length || this.monitor == BoothScreens.FirstListIndex)
		{
			return;
		}
		System.Drawing.Rectangle bounds = monitors[this.monitor - 1].Bounds;
		base.WindowState = WindowState.Normal;
		base.Left = bounds.Left;
		base.Top = bounds.Top;
		base.Width = bounds.Width;
		base.Height = bounds.Height;
		base.Show();
		base.WindowState = WindowState.Maximized;
	}

	// The option of the booth window's screen for this display (its first, second or third option: displays 2, 3, 4;
	// VideoViewport.SetFirstToggle ...): while the event runs, the display shows during that screen or goes dark
	public void SetState(bool on)
	{
		if (!on)
		{
			base.Hide();
		}
		else if (this.pages.Count > 0 && base.IsLoaded)
		{
			base.Show();
		}
	}

	// The session ends: the display goes dark
	public void Pause()
	{
		this.overlayImage.Source = null;
		base.Hide();
	}

	// The booth window has closed: the display stays idle, without the event's screens, until the next run loads them
	public void Resume()
	{
		this.pages.Clear();
		this.mainImage.Source = null;
		this.overlayImage.Source = null;
	}
}
