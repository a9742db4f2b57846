using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

// Rulers along the top and left edges of the design area, in screen pixels
public sealed class RulerControl : Canvas
{
	private const double Thickness = 20.0;

	private readonly Canvas area;

	public RulerControl(Canvas area)
	{
		this.area = area;
		this.IsHitTestVisible = false;
		this.area.SizeChanged += this.OnAreaSizeChanged;
		this.Redraw();
	}

	private void OnAreaSizeChanged(object sender, SizeChangedEventArgs e)
	{
		this.Redraw();
	}

	// Ticks every 10 pixels, longer every 50, numbered every 100
	public void Redraw()
	{
		this.Children.Clear();
		double width = double.IsNaN(this.area.Width) ? this.area.ActualWidth : this.area.Width;
		double height = double.IsNaN(this.area.Height) ? this.area.ActualHeight : this.area.Height;
		this.Width = width;
		this.Height = height;
		Brush background = new SolidColorBrush(Color.FromArgb(200, 240, 240, 240));
		this.AddBar(0.0, 0.0, width, Thickness, background);
		this.AddBar(0.0, 0.0, Thickness, height, background);
		for (double x = 0.0; x <= width; x += 10.0)
		{
			double length = x % 100.0 == 0.0 ? Thickness : (x % 50.0 == 0.0 ? Thickness / 2.0 : Thickness / 4.0);
			this.AddLine(x, Thickness - length, x, Thickness);
			if (x % 100.0 == 0.0 && x > 0.0)
			{
				this.AddNumber(x, x + 2.0, 0.0);
			}
		}
		for (double y = 0.0; y <= height; y += 10.0)
		{
			double length = y % 100.0 == 0.0 ? Thickness : (y % 50.0 == 0.0 ? Thickness / 2.0 : Thickness / 4.0);
			this.AddLine(Thickness - length, y, Thickness, y);
			if (y % 100.0 == 0.0 && y > 0.0)
			{
				this.AddNumber(y, 0.0, y + 2.0);
			}
		}
	}

	private void AddBar(double left, double top, double width, double height, Brush brush)
	{
		Rectangle bar = new Rectangle { Width = Math.Max(0.0, width), Height = Math.Max(0.0, height), Fill = brush };
		Canvas.SetLeft(bar, left);
		Canvas.SetTop(bar, top);
		this.Children.Add(bar);
	}

	private void AddLine(double x1, double y1, double x2, double y2)
	{
		this.Children.Add(new Line { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Stroke = Brushes.DimGray, StrokeThickness = 1.0 });
	}

	private void AddNumber(double value, double left, double top)
	{
		TextBlock number = new TextBlock { Text = value.ToString(CultureInfo.InvariantCulture), FontSize = 9.0, Foreground = Brushes.DimGray };
		Canvas.SetLeft(number, left);
		Canvas.SetTop(number, top);
		this.Children.Add(number);
	}
}
