/*
 * One grid cell drawn on a canvas as a frame rectangle, a bold centered label and an image layered
 * above them. Only one of the image and the label is visible at a time, switched by opacity. The
 * size setters keep the three parts aligned. Mouse enter and leave over the frame swap in a pale
 * highlight and then restore the saved fill.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

public sealed class ThumbnailCell
{
	public string caption;
	public string subtitle;
	public string detail;
	public bool isBlank;
	public int style;
	private double width;
	private double height;
	public Brush fillBrush;
	public Brush savedFill;
	public Canvas canvas=new Canvas ();
	public Rectangle frame=new Rectangle();
	public Image thumbnail=new Image();
	public Label label=new Label();
	public string imagePath=string.Empty;
	public ThumbnailCell (int fontSize)
	{
		this.label.FontSize = (double) fontSize;
		this.label.FontWeight = FontWeights.Bold;
		this.label.Background = (Brush) new SolidColorBrush (Colors.Transparent);
		// The label and the image ignore hit testing so that mouse events reach the frame beneath
		// them.
		this.label.IsHitTestVisible = false;
		this.label.HorizontalContentAlignment = HorizontalAlignment.Center;
		this.label.VerticalContentAlignment = VerticalAlignment.Center;
		this.frame.Fill = (Brush) new SolidColorBrush (Colors.LightGray);
		this.canvas.Children.Add ((UIElement) this.frame);
		this.canvas.Children.Add ((UIElement) this.label);
		this.canvas.Children.Add ((UIElement) this.thumbnail);
		// The 3-unit offset pairs with the 6 subtracted in SetWidth and SetHeight, leaving an even
		// 3-unit margin on every side.
		ElementExtensions.SetPosition ((FrameworkElement) this.thumbnail, 3.0, 3.0);
		this.thumbnail.IsHitTestVisible = false;
		this.thumbnail.Opacity = 0.0d;
		this.frame.MouseEnter+=new MouseEventHandler (this.OnFrameMouseEnter);
		this.frame.MouseLeave+=new MouseEventHandler (this.OnFrameMouseLeave);
	}
	/// <summary>
	/// Clears the text fields and the style but leaves the visuals untouched.
	/// </summary>
	public void Reset ()
	{
		this.caption=string.Empty;
		this.subtitle=string.Empty;
		this.detail=string.Empty;
		this.isBlank=true;
		this.style=0;
	}
	/// <summary>
	/// Showing the image hides the label; ShowLabel reverses this and drops the image source.
	/// </summary>
	public void SetImage (string path)
	{
		this.imagePath=path;
		this.thumbnail.Source = ImageLoader.LoadImage(path);
		this.thumbnail.Opacity = 1d;
		this.label.Opacity = 0d;
	}
	public void ShowLabel ()
	{
		this.thumbnail.Source = (ImageSource) null;
		this.thumbnail.Opacity = 0.0d;
		this.label.Opacity = 1d;
	}
	public string GetFontFamily ()
	{
		return this.label.FontFamily.ToString();
	}
	public void SetFontFamily (string familyName)
	{
		this.label.FontFamily=new FontFamily (familyName);
	}
	public bool IsBold ()
	{
		return this.label.FontWeight==FontWeights.Bold;
	}
	public void SetBold (bool bold)
	{
		if (bold)
			this.label.FontWeight=FontWeights.Bold;
		else
			this.label.FontWeight=FontWeights.Normal;
	}
	public bool IsItalic ()
	{
		return this.label.FontStyle==FontStyles.Italic;
	}
	public void SetItalic (bool italic)
	{
		if (italic)
			this.label.FontStyle=FontStyles.Italic;
		else
			this.label.FontStyle=FontStyles.Normal;
	}
	public double GetFontSize ()
	{
		return this.label.FontSize;
	}
	public void SetFontSize (double size)
	{
		// Style 1 enlarges the label by 12 and style 3 by 4, so SetFontSize(10) gives 22 or 14;
		// other styles use the size as given. The style must be set before this call.
		if (this.style==1)
			this.label.FontSize=size + 12.0;
		else if (this.style==3)
			this.label.FontSize=size + 4.0;
		else
			this.label.FontSize=size;
	}
	public void SetForeground (Brush brush)
	{
		this.label.Foreground=brush;
	}
	/// <summary>
	/// The stroke always uses the color. Outline mode makes the interior transparent with a 2-unit
	/// stroke; otherwise the color fills the frame with no stroke.
	/// </summary>
	public void SetBorder (Color color, bool outlineOnly)
	{
		this.fillBrush=(Brush) new SolidColorBrush (color);
		this.frame.Stroke=this.fillBrush;
		if (outlineOnly)
		{
			this.frame.Fill=(Brush) new SolidColorBrush (Colors.Transparent);
			this.frame.StrokeThickness = 2.0;
		}
		else
		{
			this.frame.Fill=this.fillBrush;
			this.frame.StrokeThickness = 0.0;
		}
	}
	public double GetWidth ()
	{
		return this.width;
	}
	/// <summary>
	/// The label overhangs the cell by 10 on each side: width 100 gives a 120-wide label at left
	/// -10 and a 94-wide image.
	/// </summary>
	public void SetWidth (double value)
	{
		this.width=value;
		ElementExtensions.SetLeft ((FrameworkElement)this.label, -10.0);
		this.label.Width = value + 20.0;
		this.canvas.Width=this.frame.Width = this.width;
		this.thumbnail.Width = this.width - 6.0;
	}
	public double GetHeight ()
	{
		return this.height;
	}
	public void SetHeight (double value)
	{
		this.height=value;
		ElementExtensions.SetTop ((FrameworkElement)this.label, -10.0);
		this.label.Height=value + 20.0;
		this.canvas.Height=this.frame.Height = this.height;
		this.thumbnail.Height=this.height - 6.0;
	}
	public string GetText ()
	{
		return this.label.Content.ToString();
	}
	public void SetText (string text)
	{
		this.label.Content=text;
	}
	public string GetTag ()
	{
		return this.frame.Tag.ToString();
	}
	public void SetTag (string tag)
	{
		this.frame.Tag = tag;
	}
	private void OnFrameMouseLeave (object sender, MouseEventArgs e)
	{
		this.frame.Fill = this.savedFill;
	}
	/// <summary>
	/// The current fill is saved so MouseLeave can restore it; the highlight is white at alpha 190.
	/// </summary>
	private void OnFrameMouseEnter (object sender, MouseEventArgs e)
	{
		this.savedFill=this.frame.Fill;
		this.frame.Fill=(Brush) new SolidColorBrush (Color.FromArgb ((byte) 190, byte.MaxValue, byte.MaxValue, byte.MaxValue));
	}
}
