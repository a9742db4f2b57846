using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

// Countdown: shows the seconds left in big digits; at zero the click handlers run
public sealed class Arrow2 : ItemEntry
{
	private readonly TextBlock digits = new TextBlock();

	private readonly DispatcherTimer secondTimer = new DispatcherTimer();

	private int startCount = 3;

	private int count;

	public Arrow2()
	{
		this.Mode = LayoutMode.Arrow;
		this.OrderIndex = 0;
		this.raiseClickOnTouch = false;
		this.ContentCanvas.Children.Add(this.digits);
		this.digits.TextAlignment = TextAlignment.Center;
		this.digits.IsHitTestVisible = false;
		this.secondTimer.Interval = TimeSpan.FromSeconds(1.0);
		this.secondTimer.Tick += this.OnSecondTick;
		this.ShowCount(this.startCount);
	}

	// The number the countdown starts at
	public void SetStartCount(int value)
	{
		this.startCount = value < 0 ? 0 : value;
		this.ShowCount(this.startCount);
	}

	private void ShowCount(int value)
	{
		this.count = value;
		this.digits.Text = value.ToString(CultureInfo.CurrentCulture);
		this.ArrangeDigits();
	}

	private void ArrangeDigits()
	{
		this.digits.FontFamily = new FontFamily(this.GetFontFamily());
		this.digits.FontSize = this.GetFontSize();
		this.digits.FontWeight = this.IsBold() ? FontWeights.Bold : FontWeights.Normal;
		this.digits.FontStyle = this.IsItalic() ? FontStyles.Italic : FontStyles.Normal;
		this.digits.Foreground = this.GetForegroundBrush();
		this.digits.Width = this.ContentCanvas.Width;
		this.digits.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
		Canvas.SetLeft(this.digits, 0.0);
		Canvas.SetTop(this.digits, Math.Max(0.0, (this.ContentCanvas.Height - this.digits.DesiredSize.Height) / 2.0));
	}

	private void OnSecondTick(object sender, EventArgs e)
	{
		if (this.count <= 1)
		{
			this.secondTimer.Stop();
			this.ShowCount(0);
			this.RaiseClick();
			return;
		}
		this.ShowCount(this.count - 1);
	}

	public override void Activate()
	{
		base.Activate();
		this.ShowCount(this.startCount);
		if (!BoothScreens.IsEditorMode)
		{
			this.secondTimer.Start();
		}
	}

	public override void Release()
	{
		this.secondTimer.Stop();
		base.Release();
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		this.ArrangeDigits();
	}

	public override void SetFontFamily(string value)
	{
		base.SetFontFamily(value);
		this.ArrangeDigits();
	}

	public override void SetFontSize(double value)
	{
		base.SetFontSize(value);
		this.ArrangeDigits();
	}

	public override void SetBold(bool value)
	{
		base.SetBold(value);
		this.ArrangeDigits();
	}

	public override void SetItalic(bool value)
	{
		base.SetItalic(value);
		this.ArrangeDigits();
	}

	public override void SetForeColor(Color value)
	{
		base.SetForeColor(value);
		this.ArrangeDigits();
	}

	public override void SetBackColor(Color value)
	{
		base.SetBackColor(value);
		this.ArrangeDigits();
	}

	public override void SetFillMode(int value)
	{
		base.SetFillMode(value);
		this.ArrangeDigits();
	}

	public override string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(base.DescribeState());
		builder.AppendLine(GetStyleDescription());
		builder.AppendLine(Line("Count", this.startCount));
		return builder.ToString();
	}

	public override void SetProperty(string key, string value)
	{
		if (key == "Count")
		{
			this.SetStartCount(Convert.ToInt32(value));
		}
		else if (!this.LoadStyleSetting(key, value))
		{
			base.SetProperty(key, value);
		}
	}

	public override void Reset()
	{
		base.Reset();
		this.OrderIndex = 0;
		this.SetFontSize(72.0);
		this.SetBold(true);
	}
}
