using System;
using System.Windows;
using System.Windows.Media.Animation;

// Shows a panel of the designer with a short fade and remembers where it was
public sealed class ElementTracker
{
	public readonly FrameworkElement Element;

	private double lastLeft;

	private double lastTop;

	public ElementTracker(FrameworkElement element)
	{
		this.Element = element;
		this.lastLeft = ElementExtensions.GetLeft(element);
		this.lastTop = ElementExtensions.GetTop(element);
	}

	// Puts the element back where it was last shown (it is moved away to hide it) and on top
	public void Refresh()
	{
		double left = ElementExtensions.GetLeft(this.Element);
		double top = ElementExtensions.GetTop(this.Element);
		if (!double.IsNaN(left) && left < 10000.0)
		{
			this.lastLeft = left;
			this.lastTop = top;
		}
		else if (!double.IsNaN(this.lastLeft))
		{
			ElementExtensions.SetPosition(this.Element, this.lastLeft, this.lastTop);
		}
		ElementVisibility.Show(this.Element);
	}

	// Shows the element with a fade in
	public void Show()
	{
		this.Refresh();
		this.Element.Visibility = Visibility.Visible;
		this.Element.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(0.0, 1.0, TimeSpan.FromSeconds(0.25)));
	}
}
