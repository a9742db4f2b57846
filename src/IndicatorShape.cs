using System.Windows.Media;
using System.Windows.Shapes;

// Marks the place of the finger drawing on the camera picture (StrokeRecorder): a pen shown in the designer
public sealed class IndicatorShape : DrawableElement
{
	private readonly Ellipse dot = new Ellipse();

	private readonly Path pen = new Path();

	public IndicatorShape()
	{
		this.Mode = LayoutMode.Drawing;
		this.ContentCanvas.Children.Add(this.dot);
		this.ContentCanvas.Children.Add(this.pen);
		this.pen.Data = Geometry.Parse("M 0,10 L 7,3 L 10,6 L 3,13 Z M 8,2 L 9,1 L 12,4 L 11,5 Z");
		this.pen.Stretch = Stretch.Uniform;
		this.ApplyColors();
	}

	private void ApplyColors()
	{
		this.dot.Fill = new SolidColorBrush(this.GetBackColor());
		this.dot.Stroke = new SolidColorBrush(this.GetForeColor());
		this.dot.StrokeThickness = 2.0;
		this.pen.Fill = new SolidColorBrush(this.GetForeColor());
	}

	public override void SetForeColor(Color value)
	{
		base.SetForeColor(value);
		this.ApplyColors();
	}

	public override void SetBackColor(Color value)
	{
		base.SetBackColor(value);
		this.ApplyColors();
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		this.FitChild(this.dot);
		this.FitChild(this.pen);
		this.pen.Width = this.dot.Width * 0.6;
		this.pen.Height = this.dot.Height * 0.6;
		System.Windows.Controls.Canvas.SetLeft(this.pen, this.GetPadding() + this.dot.Width * 0.2);
		System.Windows.Controls.Canvas.SetTop(this.pen, this.GetPadding() + this.dot.Height * 0.2);
	}

	public override void Activate()
	{
		base.Activate();
		StrokeRecorder.IsEnabled = true;
		// In the booth the guest's drawing toolbar (colours, pen sizes, undo, pause) stands in place of the pen mark
		if (StrokeRecorder.Surface == null && !BoothScreens.IsEditorMode)
		{
			this.Children.Add(new Editor.ColorPicker());
		}
		if (StrokeRecorder.Surface != null)
		{
			StrokeRecorder.Surface.Visibility = BoothScreens.IsEditorMode ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
		}
		this.ContentCanvas.Opacity = BoothScreens.IsEditorMode ? 1.0 : 0.0;
	}

	public override void Reset()
	{
		base.Reset();
		this.SetForeColor(Colors.Black);
		this.SetBackColor(Colors.White);
		this.SetWidth(64.0);
		this.SetHeight(64.0);
	}
}
