using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CefSharp;
using CefSharp.Wpf;

// A web page on a screen (CefSharp browser), with an optional bar of Back and Home buttons
public sealed class BrowserPanel : DrawableElement
{
	// The address of the page; the package code resolves it by reference
	public string currentAddress = string.Empty;

	private ChromiumWebBrowser browser;

	private PopupLifeSpanHandler popupHandler;

	private readonly StackPanel navigationBar = new StackPanel();

	private readonly Button backButton = new Button();

	private readonly Button homeButton = new Button();

	private static string localPagePath;

	// createBrowser: the browser is made now (the designer and the player), not when the page is first shown
	public BrowserPanel(bool createBrowser)
	{
		this.Mode = LayoutMode.Browser;
		this.navigationBar.Orientation = Orientation.Horizontal;
		this.backButton.Content = "\u25C0";
		this.homeButton.Content = "\u2302";
		this.backButton.Click += this.OnBackClick;
		this.homeButton.Click += this.OnHomeClick;
		this.navigationBar.Children.Add(this.backButton);
		this.navigationBar.Children.Add(this.homeButton);
		this.navigationBar.Visibility = Visibility.Collapsed;
		this.ContentCanvas.Children.Add(this.navigationBar);
		if (createBrowser)
		{
			this.CreateBrowser();
		}
	}

	private void CreateBrowser()
	{
		if (this.browser != null)
		{
			return;
		}
		this.browser = new ChromiumWebBrowser();
		this.popupHandler = new PopupLifeSpanHandler(this);
		this.browser.LifeSpanHandler = this.popupHandler;
		this.browser.KeyboardHandler = new KeyboardHandlerAdapter(this);
		this.ContentCanvas.Children.Insert(0, this.browser);
		this.ApplyBrowserSettings();
		this.RefreshLayout();
	}

	public string GetCurrentAddress()
	{
		return this.currentAddress;
	}

	// Shows a page; the address stays the address of the element
	public void NavigateTo(string address)
	{
		if (string.IsNullOrEmpty(address))
		{
			this.NavigateHome();
			return;
		}
		this.CreateBrowser();
		if (File.Exists(address))
		{
			address = new Uri(Path.GetFullPath(address)).AbsoluteUri;
		}
		this.browser.Load(address);
	}

	// An empty page: the browser lets go of the page it showed
	public void NavigateHome()
	{
		if (this.browser != null)
		{
			this.browser.Load("about:blank");
		}
	}

	// The page of the element, or a local page that says a web page goes here
	public void NavigateToLocalPage()
	{
		if (this.currentAddress != string.Empty)
		{
			this.NavigateTo(this.currentAddress);
			return;
		}
		if (localPagePath == null || !File.Exists(localPagePath))
		{
			localPagePath = Path.Combine(Path.GetTempPath(), "rightbooth_web_page.html");
			File.WriteAllText(localPagePath, "<html><body style=\"margin:0;background:#dddddd;font-family:Arial;text-align:center\"><h1 style=\"margin-top:20%;color:#888888\">www</h1></body></html>", Encoding.UTF8);
		}
		this.NavigateTo(localPagePath);
	}

	// A new guest: the cookies of the last one go and the page starts again
	public void ResetSession()
	{
		try
		{
			Cef.GetGlobalCookieManager().DeleteCookies(string.Empty, string.Empty);
		}
		catch
		{
		}
		this.NavigateToLocalPage();
	}

	private void OnBackClick(object sender, RoutedEventArgs e)
	{
		if (this.browser != null)
		{
			this.browser.Back();
		}
	}

	private void OnHomeClick(object sender, RoutedEventArgs e)
	{
		this.NavigateToLocalPage();
	}

	private void ApplyBrowserSettings()
	{
		Brush accent = new SolidColorBrush(this.GetAccentColor());
		this.backButton.Background = accent;
		this.homeButton.Background = accent;
		this.navigationBar.Visibility = this.IsNavVisible() ? Visibility.Visible : Visibility.Collapsed;
		if (this.browser != null)
		{
			this.browser.IsHitTestVisible = this.IsKeyboardEnabled() && !BoothScreens.IsEditorMode;
		}
		this.SetShowBorder(this.IsEdgeVisible());
	}

	public override void ApplyEdgeVisibility(bool value)
	{
		base.ApplyEdgeVisibility(value);
		this.ApplyBrowserSettings();
	}

	public override void SetInteractive(bool value)
	{
		base.SetInteractive(value);
		this.ApplyBrowserSettings();
	}

	public override void ApplyNavVisibility(bool value)
	{
		base.ApplyNavVisibility(value);
		this.ApplyBrowserSettings();
		this.RefreshLayout();
	}

	public override void ApplyClip(bool value)
	{
		base.ApplyClip(value);
		this.RefreshLayout();
	}

	public override void ApplyAccentColor(Color value)
	{
		base.ApplyAccentColor(value);
		this.ApplyBrowserSettings();
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		double barHeight = 0.0;
		if (this.navigationBar.Visibility == Visibility.Visible)
		{
			barHeight = 40.0;
			this.backButton.Width = this.homeButton.Width = 60.0;
			this.backButton.Height = this.homeButton.Height = barHeight;
			Canvas.SetLeft(this.navigationBar, 0.0);
			Canvas.SetTop(this.navigationBar, 0.0);
		}
		if (this.browser != null)
		{
			this.FitChild(this.browser);
			Canvas.SetTop(this.browser, this.GetPadding() + barHeight);
			this.browser.Height = Math.Max(0.0, this.browser.Height - barHeight);
			if (this.IsClipped())
			{
				this.ApplyClip(this.browser);
			}
			else
			{
				this.browser.Clip = null;
			}
		}
	}

	public override void Activate()
	{
		base.Activate();
		this.ApplyBrowserSettings();
		this.NavigateToLocalPage();
	}

	public override void Release()
	{
		base.Release();
		this.NavigateHome();
	}

	public override void Reset()
	{
		base.Reset();
		this.currentAddress = string.Empty;
		this.ApplyBrowserSettings();
	}

	public override string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(base.DescribeState());
		builder.AppendLine(Line("Address", this.currentAddress));
		builder.AppendLine(Line("EdgeVisible", this.IsEdgeVisible()));
		builder.AppendLine(Line("Interactive", this.IsKeyboardEnabled()));
		builder.AppendLine(Line("NavigationBar", this.IsNavVisible()));
		builder.AppendLine(Line("Clip", this.IsClipped()));
		builder.AppendLine(Line("AccentColor", this.GetAccentColor()));
		builder.AppendLine(Line("ScrollBars", this.ShowsScrollbars()));
		return builder.ToString();
	}

	public override void SetProperty(string key, string value)
	{
		switch (key)
		{
			case "Address":
				this.currentAddress = value;
				break;
			case "EdgeVisible":
				this.ApplyEdgeVisibility(Convert.ToBoolean(value));
				break;
			case "Interactive":
				this.SetInteractive(Convert.ToBoolean(value));
				break;
			case "NavigationBar":
				this.ApplyNavVisibility(Convert.ToBoolean(value));
				break;
			case "Clip":
				this.ApplyClip(Convert.ToBoolean(value));
				break;
			case "AccentColor":
				this.ApplyAccentColor(ParseColor(value));
				break;
			case "ScrollBars":
				this.ApplyScrollbarVisibility(Convert.ToBoolean(value));
				break;
			default:
				base.SetProperty(key, value);
				break;
		}
	}
}
