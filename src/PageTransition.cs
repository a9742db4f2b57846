using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

// Change of screen: a picture of the old screen (PageImage) fades, slides or shrinks away over the new one
public sealed class PageTransition
{
	private readonly Image pageImage;

	private readonly Canvas content;

	private readonly double width;

	private readonly double height;

	private EventHandler finished;

	private readonly TranslateTransform slide = new TranslateTransform();

	private readonly ScaleTransform zoom = new ScaleTransform(1.0, 1.0);

	public PageTransition(Image pageImage, Canvas content, double width, double height)
	{
		this.pageImage = pageImage;
		this.content = content;
		this.width = width;
		this.height = height;
		TransformGroup group = new TransformGroup();
		group.Children.Add(this.zoom);
		group.Children.Add(this.slide);
		this.pageImage.RenderTransform = group;
	}

	// The handler runs when a transition is over
	public void Begin(EventHandler onFinished)
	{
		this.finished = onFinished;
	}

	// type 1 fade, 2 slide, 3 shrink, 4 grow; direction 0 left, 1 right, 2 up, 3 down; speed in seconds;
	// x, y the centre of a shrink (0..1); easing 0 linear, 1 ease in and out; the old screen goes from the
	// layer below the new one to the layer above it
	public void Begin(int type, int direction, double speed, double x, double y, int easing, int fromLayer, int toLayer)
	{
		this.Finish();
		if (speed <= 0.0)
		{
			speed = 0.5;
		}
		Duration duration = new Duration(TimeSpan.FromSeconds(speed));
		IEasingFunction ease = easing == 1 ? new QuadraticEase { EasingMode = EasingMode.EaseInOut } : null;
		Panel.SetZIndex(this.pageImage, toLayer);
		Panel.SetZIndex(this.content, fromLayer);
		this.pageImage.Visibility = Visibility.Visible;
		DoubleAnimation animation;
		switch (type)
		{
			case 2:
			{
				double distance = direction < 2 ? this.width : this.height;
				animation = new DoubleAnimation(0.0, direction == 0 || direction == 2 ? -distance : distance, duration) { EasingFunction = ease };
				animation.Completed += this.OnCompleted;
				this.slide.BeginAnimation(direction < 2 ? TranslateTransform.XProperty : TranslateTransform.YProperty, animation);
				return;
			}
			case 3:
			case 4:
			{
				this.zoom.CenterX = this.width * x;
				this.zoom.CenterY = this.height * y;
				double target = type == 3 ? 0.0 : 3.0;
				DoubleAnimation scaleX = new DoubleAnimation(1.0, target, duration) { EasingFunction = ease };
				DoubleAnimation scaleY = new DoubleAnimation(1.0, target, duration) { EasingFunction = ease };
				animation = new DoubleAnimation(1.0, 0.0, duration) { EasingFunction = ease };
				animation.Completed += this.OnCompleted;
				this.zoom.BeginAnimation(ScaleTransform.ScaleXProperty, scaleX);
				this.zoom.BeginAnimation(ScaleTransform.ScaleYProperty, scaleY);
				this.pageImage.BeginAnimation(UIElement.OpacityProperty, animation);
				return;
			}
			default:
				animation = new DoubleAnimation(1.0, 0.0, duration) { EasingFunction = ease };
				animation.Completed += this.OnCompleted;
				this.pageImage.BeginAnimation(UIElement.OpacityProperty, animation);
				return;
		}
	}

	private void OnCompleted(object sender, EventArgs e)
	{
		EventHandler handler = this.finished;
		if (handler != null)
		{
			handler(this, EventArgs.Empty);
		}
		else
		{
			this.Finish();
		}
	}

	// Ends a transition: the picture of the old screen is put back as it was
	public void Finish()
	{
		this.pageImage.BeginAnimation(UIElement.OpacityProperty, null);
		this.slide.BeginAnimation(TranslateTransform.XProperty, null);
		this.slide.BeginAnimation(TranslateTransform.YProperty, null);
		this.zoom.BeginAnimation(ScaleTransform.ScaleXProperty, null);
		this.zoom.BeginAnimation(ScaleTransform.ScaleYProperty, null);
		this.pageImage.Opacity = 1.0;
		this.slide.X = 0.0;
		this.slide.Y = 0.0;
		this.zoom.ScaleX = 1.0;
		this.zoom.ScaleY = 1.0;
	}
}
