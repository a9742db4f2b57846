/*
 * Keeps a border's child clipped to a rounded rectangle that sits inside the border, and
 * recomputes the clip geometry on every render before the base class draws. While ClipEnabled is
 * on, SetContent puts back the local Clip value the outgoing child had before it was adopted and
 * records the incoming child's value. The one RectangleGeometry is shared by whatever child is
 * current.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

public class ClippedBorder : Border
{
	private object savedClip;

	public bool ClipEnabled = true;

	private readonly RectangleGeometry clipGeometry = new RectangleGeometry();

	public ClippedBorder()
	{
	}

	protected override void OnRender(DrawingContext drawingContext)
	{
		UpdateClip();
		base.OnRender(drawingContext);
	}

	public UIElement GetContent()
	{
		return base.Child;
	}

	public void SetContent(UIElement content)
	{
		if (ClipEnabled && base.Child != content)
		{
			if (base.Child != null)
			{
				base.Child.SetValue(UIElement.ClipProperty, savedClip);
			}
			if (content != null)
			{
				savedClip = content.ReadLocalValue(UIElement.ClipProperty);
			}
			else
			{
				savedClip = null;
			}
		}
		base.Child = content;
	}

	protected virtual void UpdateClip()
	{
		if (!ClipEnabled)
		{
			if (base.Child != null)
			{
				base.Child.Clip = null;
			}
			savedClip = null;
			return;
		}
		UIElement child = base.Child;
		if (child == null)
		{
			return;
		}
		// Any exception in this block, such as a Source that is not a BitmapSource, ends the
		// update without rethrowing.
		try
		{
			// The radius is the top-left corner radius less half the left border thickness, never
			// below 0. For example, corner 10 and border 4 give 8.
			double radius = Math.Max(0.0, CornerRadius.TopLeft - BorderThickness.Left * 0.5);
			clipGeometry.RadiusY = (clipGeometry.RadiusX = radius);
			// Both width and height subtract twice the left thickness.
			double width = Width - BorderThickness.Left * 2.0;
			double height = Height - BorderThickness.Left * 2.0;
			if (child is Image image)
			{
				if (image.Stretch == Stretch.Uniform)
				{
					BitmapSource bitmapSource = (BitmapSource)image.Source;
					BoothScreens.FitSize(bitmapSource.PixelWidth, bitmapSource.PixelHeight, width, height, out var fittedWidth, out var fittedHeight);
					// For uniform stretch, the clip is shifted by half the difference between the
					// fitted size that FitSize returns and the available box.
					clipGeometry.Rect = new Rect((fittedWidth - width) / 2.0, (fittedHeight - height) / 2.0, width, height);
				}
				else
				{
					clipGeometry.Rect = new Rect(new Size(width, height));
				}
			}
			else if (child is MediaElement mediaElement)
			{
				if (mediaElement.Stretch == Stretch.Uniform)
				{
					BoothScreens.FitSize(mediaElement.NaturalVideoWidth, mediaElement.NaturalVideoHeight, width, height, out var fittedWidth2, out var fittedHeight2);
					clipGeometry.Rect = new Rect((fittedWidth2 - width) / 2.0, (fittedHeight2 - height) / 2.0, width, height);
				}
				else
				{
					clipGeometry.Rect = new Rect(new Size(width, height));
				}
			}
			else
			{
				clipGeometry.Rect = new Rect(new Size(width, height));
			}
			child.Clip = clipGeometry;
		}
		catch
		{
		}
	}
}
