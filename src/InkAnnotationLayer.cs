using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;

// A surface the guest writes or draws on with a finger (signature, guest book); saved as a picture
public sealed class InkAnnotationLayer : DrawableElement
{
	private readonly InkCanvas inkCanvas = new InkCanvas();

	private double penSize = 4.0;

	public InkAnnotationLayer()
	{
		this.Mode = LayoutMode.Ink;
		this.inkCanvas.Background = Brushes.Transparent;
		this.inkCanvas.EditingMode = InkCanvasEditingMode.Ink;
		this.SetContent(this.inkCanvas);
		this.ApplyPen();
	}

	private void ApplyPen()
	{
		DrawingAttributes attributes = new DrawingAttributes();
		attributes.Color = this.GetForeColor();
		attributes.Width = this.penSize;
		attributes.Height = this.penSize;
		attributes.FitToCurve = true;
		this.inkCanvas.DefaultDrawingAttributes = attributes;
	}

	public void SetPenSize(double value)
	{
		this.penSize = value > 0.5 ? value : 0.5;
		this.ApplyPen();
	}

	// 0 clears the drawing (a new guest)
	public override void SetState(int value)
	{
		base.SetState(value);
		if (value == 0 || value == 3)
		{
			this.inkCanvas.Strokes.Clear();
		}
	}

	// Saves the drawing with the background of the element; false when nothing was drawn
	public bool SaveAnnotated(string path)
	{
		if (this.inkCanvas.Strokes.Count == 0)
		{
			return false;
		}
		int width = Math.Max(1, (int)this.GetWidth());
		int height = Math.Max(1, (int)this.GetHeight());
		DrawingVisual visual = new DrawingVisual();
		using (DrawingContext context = visual.RenderOpen())
		{
			Color background = this.GetBackgroundColor();
			if (background.A == 0)
			{
				background = Colors.White;
			}
			context.DrawRectangle(new SolidColorBrush(background), null, new Rect(0.0, 0.0, width, height));
			context.PushTransform(new TranslateTransform(Canvas.GetLeft(this.inkCanvas) + this.GetBorderWidth(), Canvas.GetTop(this.inkCanvas) + this.GetBorderWidth()));
			this.inkCanvas.Strokes.Draw(context);
			context.Pop();
		}
		RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96.0, 96.0, PixelFormats.Pbgra32);
		bitmap.Render(visual);
		BitmapEncoder encoder;
		if (Path.GetExtension(path).ToLower() == ".png")
		{
			encoder = new PngBitmapEncoder();
		}
		else
		{
			encoder = new JpegBitmapEncoder { QualityLevel = 95 };
		}
		encoder.Frames.Add(BitmapFrame.Create(bitmap));
		using (FileStream stream = File.Create(path))
		{
			encoder.Save(stream);
		}
		return true;
	}

	public override void SetForeColor(Color value)
	{
		base.SetForeColor(value);
		this.ApplyPen();
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		this.FitChild(this.inkCanvas);
	}

	public override void Activate()
	{
		base.Activate();
		this.inkCanvas.IsHitTestVisible = !BoothScreens.IsEditorMode;
		this.inkCanvas.EditingMode = BoothScreens.IsEditorMode ? InkCanvasEditingMode.None : InkCanvasEditingMode.Ink;
	}

	public override void Release()
	{
		base.Release();
		this.inkCanvas.Strokes.Clear();
	}

	public override void Reset()
	{
		base.Reset();
		this.SetFillEnabled(true);
		this.SetBackgroundColor(Colors.White);
		this.SetForeColor(Colors.Black);
		this.SetPenSize(4.0);
	}

	public override string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(base.DescribeState());
		builder.AppendLine(Line("PenColor", this.GetForeColor()));
		builder.AppendLine(Line("PenSize", this.penSize));
		return builder.ToString();
	}

	public override void SetProperty(string key, string value)
	{
		if (key == "PenColor")
		{
			this.SetForeColor(ParseColor(value));
		}
		else if (key == "PenSize")
		{
			this.SetPenSize(BoothScreens.ParseDouble(value));
		}
		else
		{
			base.SetProperty(key, value);
		}
	}
}
