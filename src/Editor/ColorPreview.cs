using System.Windows.Controls;
using System.Windows.Media;

// A colour swatch (ExportWindow's background and text colours): a framed square filled with SwatchColor.
public sealed class ColorPreview : Border
{
	private Color color = Colors.Transparent;

	public ColorPreview()
	{
		this.BorderBrush = Brushes.Black;
		this.BorderThickness = new System.Windows.Thickness(1.0);
		this.Background = new SolidColorBrush(this.color);
	}

	// The colour shown.
	public Color SwatchColor
	{
		get
		{
			return this.color;
		}
		set
		{
			this.color = value;
			this.Background = new SolidColorBrush(value);
		}
	}
}
