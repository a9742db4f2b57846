using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

// Base of every element of a booth screen: a canvas with a frame (background, border, corners),
// a content canvas, effects (shadow, glow, blur, reflection), a transform (scale, skew, rotation),
// an action (Kind, CommandCode, Target) and the key=value settings it is saved with.
public class DrawableElement : Canvas
{
	// What the element is, what it does when it is touched and which screen role it plays
	public LayoutMode Mode;

	public MediaKind Kind;

	public CommandId CommandCode;

	public string Target = string.Empty;

	public string LanguageCode = string.Empty;

	// A stored setting (BoothScreens.GetSetting) that replaces the text or source of the element
	public string SettingKey = string.Empty;

	public int Slot;

	public int HotkeyNumber;

	public double StartTime;

	// 0 = from file, 1 = current file, 2 = current sub file, 3 = placeholder, 12 = camera, 15 = address
	public int SourceType;

	public int LayerIndex;

	public int ScaleMode;

	// State kept by the designer and the player
	public bool IsModified;

	public bool WasCloned;

	public bool ExcludeOnce;

	public bool IsSelectable = true;

	public bool IsClickable = true;

	public bool IsHotspot;

	// Hidden while its recording screen waits for the recording; UpdateAnimatedItems shows it when the recording starts
	public bool IsAnimated;

	public bool IsActive;

	public bool HasText;

	// Shown for a video, uses a name filter, for a message, a question, a karaoke; the name filter
	public bool ShowForVideo = true;

	public bool UseNameFilter = true;

	public bool ShowForMessage = true;

	public bool ShowForQuestion = true;

	public bool ShowForKaraoke = true;

	public string NameFilter = string.Empty;

	// Extra text shown by the element (MainWindow.ExtraText)
	public string ExtraText = string.Empty;

	// Options of the effect dialog (OptionsForm2)
	public bool Blix;

	public bool Positive = true;

	private int effectOffset;

	private int effectTime;

	// Files the element uses; the package code resolves them by reference
	public string ImageFile = string.Empty;

	public string MediaFile = string.Empty;

	public string SoundFile = string.Empty;

	public string BackgroundFile = string.Empty;

	public string OverlayFile = string.Empty;

	// Files handed to RegisterResource
	public static readonly List<string> ResourceFiles = new List<string>();

	// The content of the element, inside the border
	public Canvas ContentCanvas = new Canvas();

	// Outline on the designer's overlay canvas
	public readonly Canvas Adorner = new Canvas();

	private readonly Rectangle adornerOutline = new Rectangle();

	private readonly Border frameBorder = new Border();

	private readonly Rectangle reflectionRect = new Rectangle();

	private readonly List<FrameworkElement> clippedChildren = new List<FrameworkElement>();

	private readonly ScaleTransform scaleTransform = new ScaleTransform(1.0, 1.0);

	private readonly SkewTransform skewTransform = new SkewTransform();

	private readonly RotateTransform rotateTransform = new RotateTransform();

	private readonly ScaleTransform flipTransform = new ScaleTransform(1.0, 1.0);

	private EventHandler clickHandlers;

	// A touch runs the click handlers; elements that run them when they are done (countdown, image sequence) turn it off
	protected bool raiseClickOnTouch = true;

	private int state;

	private string label = string.Empty;

	// Size and place
	private double elementWidth = 100.0;

	private double elementHeight = 100.0;

	private double scale = 1.0;

	private double angle;

	private double skewX;

	private double skewY;

	protected bool isFlippedX;

	protected bool isFlippedY;

	private bool keepAspectRatio = true;

	// Text
	private string fontFamily = "Arial";

	private double fontSize = 24.0;

	private bool isBold;

	private bool isItalic;

	private int textAlignment = 4;

	private double padding;

	private Color foreColor = Colors.Black;

	private Color backColor = Colors.White;

	private int fillMode;

	private int fillAngle = 90;

	private int fillOpacity = 100;

	private string textFillImage = string.Empty;

	// Background
	private int backgroundType;

	private Color backgroundColor = Colors.Transparent;

	private Color gradientColor = Colors.Gray;

	private int gradientMode;

	private double gradientOffset = 0.5;

	private double gradientScale = 1.0;

	private int stretchMode = 3;

	private int imageKey;

	private int colorMode;

	private bool fillEnabled = true;

	private int opacityPercent = 100;

	protected int cachedBackgroundType = -1;

	protected string cachedImagePath = string.Empty;

	protected int cachedStretchMode = -1;

	protected int cachedImageKey = -1;

	protected string cachedSourcePath = string.Empty;

	protected ImageBrush imageBrush = new ImageBrush();

	protected ImageBrush frameBrush = new ImageBrush();

	protected ImageBrush overlayBrush = new ImageBrush();

	// Border
	private double borderWidth;

	private Color borderColor = Colors.Black;

	private int borderOpacity = 100;

	private bool showBorder = true;

	private int borderType;

	private int cornerRadius;

	// Effects
	private bool shadow;

	private Color shadowColor = Colors.Black;

	private double shadowDistance = 5.0;

	private double shadowBlur = 5.0;

	private int shadowDepth = 315;

	private int shadowOpacity = 50;

	private bool glow;

	private Color glowColor = Colors.White;

	private double glowOpacity = 100.0;

	private int glowSize = 10;

	private int blurRadius;

	private bool reflection;

	private Color reflectionColor = Colors.White;

	private double reflectionOpacity = 40.0;

	private int reflectionSize = 30;

	protected int maskId;

	protected string maskImagePath = string.Empty;

	private double maskStrength = 0.5;

	protected double opacityValue = 1.0;

	private bool visibleOnStart = true;

	private double fadeIn;

	private double fadeOut;

	// Text margins of the element (0..1 of the free space)
	protected double leftMargin = 0.5;

	protected double topMargin = 1.0;

	private double baseOffset;

	// Page transition
	private int transitionType;

	private double transitionSpeed = 0.5;

	private int transitionDirection;

	private int transitionEasing;

	public double TransitionX = 0.5;

	public double TransitionY = 0.5;

	// Video source settings (MediaPreviewControl and the video background of a screen)
	public double PlaybackSpeed = 1.0;

	public double PlayLength = 10.0;

	public int KeyThreshold = 60;

	public bool UseChromaKey;

	public bool SmoothKeyEdges;

	private double volume = 1.0;

	private bool isMuted;

	private double restartDelay;

	private bool isLooped = true;

	private bool hideWhenFinished;

	private bool frameRendering;

	private int frameRate = 25;

	// Sound played with the element (PlaybackController)
	private bool mediaEnabled;

	private bool mediaFlag;

	private double mediaPosition = 1.0;

	private double mediaValue = 0.5;

	private double mediaVolume;

	// Browser settings (BrowserPanel, and the web page slideshow that forwards them)
	private int browserMode;

	private bool edgeVisibility = true;

	private bool interactive = true;

	private bool navVisibility;

	private bool browserClip;

	private Color accentColor = Colors.SteelBlue;

	private bool showScrollbars = true;

	public DrawableElement()
	{
		this.Mode = LayoutMode.Button;
		this.Kind = MediaKind.Nothing;
		this.CommandCode = CommandId.None;
		this.Children.Add(this.reflectionRect);
		this.Children.Add(this.frameBorder);
		this.Children.Add(this.ContentCanvas);
		this.reflectionRect.IsHitTestVisible = false;
		this.reflectionRect.Visibility = Visibility.Hidden;
		this.frameBorder.IsHitTestVisible = true;
		TransformGroup group = new TransformGroup();
		group.Children.Add(this.scaleTransform);
		group.Children.Add(this.skewTransform);
		group.Children.Add(this.rotateTransform);
		this.RenderTransformOrigin = new Point(0.5, 0.5);
		this.RenderTransform = group;
		this.ContentCanvas.RenderTransformOrigin = new Point(0.5, 0.5);
		this.ContentCanvas.RenderTransform = this.flipTransform;
		this.adornerOutline.Stroke = Brushes.DodgerBlue;
		this.adornerOutline.StrokeThickness = 1.0;
		this.adornerOutline.StrokeDashArray = new DoubleCollection(new double[] { 4.0, 2.0 });
		this.adornerOutline.IsHitTestVisible = false;
		this.Adorner.Children.Add(this.adornerOutline);
		this.Adorner.IsHitTestVisible = false;
		this.Adorner.Visibility = Visibility.Hidden;
		this.MouseLeftButtonUp += this.OnElementClicked;
		this.Width = this.elementWidth;
		this.Height = this.elementHeight;
		this.frameBorder.Width = this.ContentCanvas.Width = this.elementWidth;
		this.frameBorder.Height = this.ContentCanvas.Height = this.elementHeight;
		Canvas.SetLeft(this, 0.0);
		Canvas.SetTop(this, 0.0);
	}

	#region Place and size

	public virtual double Left
	{
		get
		{
			double left = Canvas.GetLeft(this);
			return double.IsNaN(left) ? 0.0 : left;
		}
		set
		{
			Canvas.SetLeft(this, value);
			this.UpdateAdorner();
		}
	}

	public virtual double Top
	{
		get
		{
			double top = Canvas.GetTop(this);
			return double.IsNaN(top) ? 0.0 : top;
		}
		set
		{
			Canvas.SetTop(this, value);
			this.UpdateAdorner();
		}
	}

	// A size set from outside (Width += 10, SetBounds) goes through SetWidth/SetHeight as well
	protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
	{
		base.OnPropertyChanged(e);
		if (e.Property == FrameworkElement.WidthProperty)
		{
			double value = (double)e.NewValue;
			if (!double.IsNaN(value) && value != this.elementWidth)
			{
				this.SetWidth(value);
			}
		}
		else if (e.Property == FrameworkElement.HeightProperty)
		{
			double value = (double)e.NewValue;
			if (!double.IsNaN(value) && value != this.elementHeight)
			{
				this.SetHeight(value);
			}
		}
	}

	public virtual double GetWidth()
	{
		return this.elementWidth;
	}

	public virtual void SetWidth(double value)
	{
		if (value < 1.0)
		{
			value = 1.0;
		}
		this.elementWidth = value;
		this.Width = value;
		this.RefreshLayout();
	}

	public virtual double GetHeight()
	{
		return this.elementHeight;
	}

	public virtual void SetHeight(double value)
	{
		if (value < 1.0)
		{
			value = 1.0;
		}
		this.elementHeight = value;
		this.Height = value;
		this.RefreshLayout();
	}

	public double GetScale()
	{
		return this.scale;
	}

	public virtual void SetScale(double value)
	{
		if (value <= 0.0)
		{
			value = 1.0;
		}
		this.scale = value;
		this.scaleTransform.ScaleX = value;
		this.scaleTransform.ScaleY = value;
		this.UpdateAdorner();
	}

	public double GetAngle()
	{
		return this.angle;
	}

	public virtual void SetRotation(double value)
	{
		this.angle = value % 360.0;
		this.rotateTransform.Angle = this.angle;
		this.UpdateAdorner();
	}

	public virtual void SetSkewX(double value)
	{
		this.skewX = value;
		this.skewTransform.AngleX = value;
	}

	public virtual void SetSkewY(double value)
	{
		this.skewY = value;
		this.skewTransform.AngleY = value;
	}

	// Places the element: position, size, scale and angle
	public void SetPlacement(double left, double top, double width, double height, double scale, double angle)
	{
		this.Left = left;
		this.Top = top;
		this.SetWidth(width);
		this.SetHeight(height);
		this.SetScale(scale);
		this.SetRotation(angle);
	}

	// The four corners (top left, top right, bottom right, bottom left) on the screen, after scale and
	// rotation; inner = the content area inside the border
	public List<Point> GetCorners(bool inner)
	{
		double inset = inner ? this.GetBorderInset() + this.padding : 0.0;
		double width = this.GetWidth() * this.scale;
		double height = this.GetHeight() * this.scale;
		double centerX = this.Left + this.GetWidth() / 2.0;
		double centerY = this.Top + this.GetHeight() / 2.0;
		double halfWidth = width / 2.0 - inset * this.scale;
		double halfHeight = height / 2.0 - inset * this.scale;
		List<Point> corners = new List<Point>();
		corners.Add(RotateAround(centerX - halfWidth, centerY - halfHeight, centerX, centerY, this.angle));
		corners.Add(RotateAround(centerX + halfWidth, centerY - halfHeight, centerX, centerY, this.angle));
		corners.Add(RotateAround(centerX + halfWidth, centerY + halfHeight, centerX, centerY, this.angle));
		corners.Add(RotateAround(centerX - halfWidth, centerY + halfHeight, centerX, centerY, this.angle));
		return corners;
	}

	private static Point RotateAround(double x, double y, double centerX, double centerY, double degrees)
	{
		double radians = degrees * Math.PI / 180.0;
		double cos = Math.Cos(radians);
		double sin = Math.Sin(radians);
		double dx = x - centerX;
		double dy = y - centerY;
		return new Point(centerX + dx * cos - dy * sin, centerY + dx * sin + dy * cos);
	}

	public virtual bool IsFlippedHorizontal()
	{
		return this.isFlippedX;
	}

	public virtual void SetFlipHorizontal(bool value)
	{
		this.isFlippedX = value;
		this.flipTransform.ScaleX = value ? -1.0 : 1.0;
	}

	public virtual bool IsFlippedVertical()
	{
		return this.isFlippedY;
	}

	public virtual void SetFlipVertical(bool value)
	{
		this.isFlippedY = value;
		this.flipTransform.ScaleY = value ? -1.0 : 1.0;
	}

	public bool GetKeepAspectRatio()
	{
		return this.keepAspectRatio;
	}

	public virtual void SetKeepAspectRatio(bool value)
	{
		this.keepAspectRatio = value;
	}

	public virtual int GetLayer()
	{
		return this.LayerIndex;
	}

	public virtual void SetLayer(int value)
	{
		this.LayerIndex = value;
	}

	public virtual double GetLeftMargin()
	{
		return this.leftMargin;
	}

	public virtual void SetLeftMargin(double value)
	{
		this.leftMargin = value;
	}

	public virtual double GetBaseTopMargin()
	{
		return this.topMargin + this.baseOffset;
	}

	public virtual void SetTopMargin(double value)
	{
		this.topMargin = value;
	}

	public void SetBaseOffset(double value)
	{
		this.baseOffset = value;
	}

	#endregion

	#region Content

	// Puts an element in the content area of this element
	public void SetContent(FrameworkElement content)
	{
		if (content == this.ContentCanvas || content.Parent == this.ContentCanvas)
		{
			return;
		}
		Panel parent = content.Parent as Panel;
		if (parent != null)
		{
			parent.Children.Remove(content);
		}
		this.ContentCanvas.Children.Add(content);
		this.FitChild(content);
	}

	// Sizes a child to the content area, inside the padding
	public void FitChild(FrameworkElement child)
	{
		if (child == null)
		{
			return;
		}
		double width = this.ContentCanvas.Width - this.padding * 2.0;
		double height = this.ContentCanvas.Height - this.padding * 2.0;
		Canvas.SetLeft(child, this.padding);
		Canvas.SetTop(child, this.padding);
		child.Width = width > 0.0 ? width : 0.0;
		child.Height = height > 0.0 ? height : 0.0;
		if (this.clippedChildren.Contains(child))
		{
			this.ApplyClip(child);
		}
	}

	// Clips a child to its own bounds, with the corners of the element
	public void ApplyClip(FrameworkElement child)
	{
		if (!this.clippedChildren.Contains(child))
		{
			this.clippedChildren.Add(child);
		}
		double width = double.IsNaN(child.Width) ? this.ContentCanvas.Width : child.Width;
		double height = double.IsNaN(child.Height) ? this.ContentCanvas.Height : child.Height;
		if (double.IsNaN(width) || double.IsNaN(height))
		{
			return;
		}
		child.Clip = new RectangleGeometry(new Rect(0.0, 0.0, width, height), this.cornerRadius, this.cornerRadius);
	}

	// Lays out the frame and the content area after a change of size, border or padding
	public virtual void RefreshLayout()
	{
		double width = this.GetWidth();
		double height = this.GetHeight();
		double inset = this.GetBorderInset();
		this.frameBorder.Width = width;
		this.frameBorder.Height = height;
		Canvas.SetLeft(this.frameBorder, 0.0);
		Canvas.SetTop(this.frameBorder, 0.0);
		Canvas.SetLeft(this.ContentCanvas, inset);
		Canvas.SetTop(this.ContentCanvas, inset);
		this.ContentCanvas.Width = Math.Max(0.0, width - inset * 2.0);
		this.ContentCanvas.Height = Math.Max(0.0, height - inset * 2.0);
		foreach (FrameworkElement child in this.clippedChildren)
		{
			this.ApplyClip(child);
		}
		this.UpdateReflection();
		this.UpdateAdorner();
	}

	// Sets the cursor of the element
	public virtual void ApplyCursor(Cursor cursor)
	{
		this.Cursor = cursor;
		this.ApplyCursor(this.ContentCanvas, cursor);
		this.ApplyCursor(this.frameBorder, cursor);
	}

	// Sets the cursor of a child of the element
	public void ApplyCursor(FrameworkElement child, Cursor cursor)
	{
		if (child != null)
		{
			child.Cursor = cursor;
		}
	}

	private void UpdateAdorner()
	{
		this.adornerOutline.Width = this.GetWidth();
		this.adornerOutline.Height = this.GetHeight();
		Canvas.SetLeft(this.Adorner, this.Left);
		Canvas.SetTop(this.Adorner, this.Top);
		this.Adorner.Width = this.GetWidth();
		this.Adorner.Height = this.GetHeight();
		this.Adorner.RenderTransformOrigin = new Point(0.5, 0.5);
		this.Adorner.RenderTransform = this.RenderTransform;
	}

	#endregion

	#region Life on a screen

	// The screen the element is on is shown
	public virtual void Activate()
	{
		this.IsActive = true;
		if (!this.visibleOnStart && !BoothScreens.IsEditorMode)
		{
			this.Visibility = Visibility.Hidden;
		}
		else if (this.fadeIn > 0.0 && !BoothScreens.IsEditorMode)
		{
			this.BeginAnimation(UIElement.OpacityProperty, new System.Windows.Media.Animation.DoubleAnimation(0.0, this.opacityValue, TimeSpan.FromSeconds(this.fadeIn)));
		}
		else
		{
			this.BeginAnimation(UIElement.OpacityProperty, null);
			this.Opacity = this.opacityValue;
		}
	}

	// The screen the element is on is left: timers, media and images are let go
	public virtual void Release()
	{
		this.IsActive = false;
		if (this.fadeOut > 0.0 && !BoothScreens.IsEditorMode && this.IsVisible)
		{
			this.BeginAnimation(UIElement.OpacityProperty, new System.Windows.Media.Animation.DoubleAnimation(this.Opacity, 0.0, TimeSpan.FromSeconds(this.fadeOut)));
		}
	}

	// Default settings of a new element
	public virtual void Reset()
	{
		this.BeginAnimation(UIElement.OpacityProperty, null);
		this.Kind = MediaKind.Nothing;
		this.CommandCode = CommandId.None;
		this.Target = string.Empty;
		this.LanguageCode = string.Empty;
		this.SettingKey = string.Empty;
		this.Slot = 0;
		this.HotkeyNumber = 0;
		this.StartTime = 0.0;
		this.SourceType = 0;
		this.LayerIndex = 0;
		this.ScaleMode = 0;
		this.ExcludeOnce = false;
		this.IsSelectable = true;
		this.IsClickable = true;
		this.IsHotspot = false;
		this.IsAnimated = false;
		this.ShowForVideo = this.UseNameFilter = this.ShowForMessage = this.ShowForQuestion = this.ShowForKaraoke = true;
		this.NameFilter = string.Empty;
		this.ExtraText = string.Empty;
		this.ImageFile = string.Empty;
		this.MediaFile = string.Empty;
		this.SoundFile = string.Empty;
		this.BackgroundFile = string.Empty;
		this.OverlayFile = string.Empty;
		this.label = string.Empty;
		this.state = 0;
		this.padding = 0.0;
		this.backgroundType = 0;
		this.backgroundColor = Colors.Transparent;
		this.gradientColor = Colors.Gray;
		this.gradientMode = 0;
		this.fillEnabled = true;
		this.opacityPercent = 100;
		this.borderWidth = 0.0;
		this.borderColor = Colors.Black;
		this.borderOpacity = 100;
		this.showBorder = true;
		this.borderType = 0;
		this.cornerRadius = 0;
		this.shadow = false;
		this.glow = false;
		this.blurRadius = 0;
		this.reflection = false;
		this.maskId = 0;
		this.maskImagePath = string.Empty;
		this.opacityValue = 1.0;
		this.Opacity = 1.0;
		this.visibleOnStart = true;
		this.fadeIn = 0.0;
		this.fadeOut = 0.0;
		this.skewX = this.skewY = 0.0;
		this.skewTransform.AngleX = 0.0;
		this.skewTransform.AngleY = 0.0;
		this.isFlippedX = false;
		this.isFlippedY = false;
		this.flipTransform.ScaleX = 1.0;
		this.flipTransform.ScaleY = 1.0;
		this.SetScale(1.0);
		this.SetRotation(0.0);
		this.Visibility = Visibility.Visible;
		this.ApplyStyle();
	}

	// Reads the content of the element again before its screen is shown or saved
	public virtual void Prepare()
	{
	}

	// The element shows its content again (after its settings or its file changed)
	public virtual void Refresh()
	{
		this.ApplyStyle();
		this.RefreshLayout();
	}

	public int GetState()
	{
		return this.state;
	}

	// State set by the player: -1 reset, 0 loaded, 3 cleared, 99 session over
	public virtual void SetState(int value)
	{
		this.state = value;
	}

	// Frame of an image sequence shown by the element
	public virtual void SetFrameIndex(int index)
	{
		this.state = index;
	}

	public void AddClickHandler(EventHandler handler)
	{
		EventHandler current = this.clickHandlers;
		EventHandler snapshot;
		do
		{
			snapshot = current;
			current = Interlocked.CompareExchange(ref this.clickHandlers, snapshot + handler, snapshot);
		}
		while (current != snapshot);
	}

	protected void RaiseClick()
	{
		EventHandler handlers = this.clickHandlers;
		if (handlers != null)
		{
			handlers(this, EventArgs.Empty);
		}
	}

	private void OnElementClicked(object sender, MouseButtonEventArgs e)
	{
		if (!BoothScreens.IsEditorMode && this.IsClickable && this.raiseClickOnTouch)
		{
			this.RaiseClick();
		}
	}

	// The element plays a live video that the capture frames must leave free
	public bool IsLive()
	{
		return this.frameRendering && this.IsActive;
	}

	// Nothing of the element itself (background, border) is drawn over a camera frame
	public bool IsPrepared()
	{
		return (this.backgroundType == 0 && this.backgroundColor.A == 0 || !this.fillEnabled) && !this.HasBorder();
	}

	// Keeps a file the element shows, and the file beside it (thumbnail) when given
	public void RegisterResource(string path, string alternate)
	{
		if (!string.IsNullOrEmpty(path) && !ResourceFiles.Contains(path))
		{
			ResourceFiles.Add(path);
		}
		if (!string.IsNullOrEmpty(alternate) && !ResourceFiles.Contains(alternate))
		{
			ResourceFiles.Add(alternate);
		}
	}

	#endregion

	#region Text

	public virtual string GetText()
	{
		return this.label;
	}

	public virtual void SetText(string value)
	{
		this.label = value ?? string.Empty;
	}

	public string GetFontFamily()
	{
		return this.fontFamily;
	}

	public virtual void SetFontFamily(string value)
	{
		if (!string.IsNullOrEmpty(value))
		{
			this.fontFamily = value;
		}
	}

	public double GetFontSize()
	{
		return this.fontSize;
	}

	public virtual void SetFontSize(double value)
	{
		if (value > 0.0)
		{
			this.fontSize = value;
		}
	}

	public bool IsBold()
	{
		return this.isBold;
	}

	public virtual void SetBold(bool value)
	{
		this.isBold = value;
	}

	public bool IsItalic()
	{
		return this.isItalic;
	}

	public virtual void SetItalic(bool value)
	{
		this.isItalic = value;
	}

	public int GetTextAlignment()
	{
		return this.textAlignment;
	}

	// 0..2 top left/centre/right, 3..5 middle, 6..8 bottom
	public virtual void SetTextAlignment(int value)
	{
		this.textAlignment = value;
	}

	public double GetPadding()
	{
		return this.padding;
	}

	public bool HasPadding()
	{
		return this.padding > 0.0;
	}

	public virtual void SetPadding(double value)
	{
		this.padding = value < 0.0 ? 0.0 : value;
		this.RefreshLayout();
	}

	public Color GetForeColor()
	{
		return this.foreColor;
	}

	// First colour of the text fill
	public virtual void SetForeColor(Color value)
	{
		this.foreColor = value;
	}

	public Color GetBackColor()
	{
		return this.backColor;
	}

	// Second colour of the text fill (gradient)
	public virtual void SetBackColor(Color value)
	{
		this.backColor = value;
	}

	// Text fill: 0 colour, 1 gradient, 2 image
	public virtual void SetFillMode(int value)
	{
		this.fillMode = value;
	}

	public virtual void SetFillAngle(int value)
	{
		this.fillAngle = value;
	}

	public virtual void SetFillOpacity(int value)
	{
		this.fillOpacity = Math.Max(0, Math.Min(100, value));
	}

	// Image of the text fill
	public string GetLabel()
	{
		return this.textFillImage;
	}

	public virtual void SetLabel(string value)
	{
		this.textFillImage = value ?? string.Empty;
	}

	// Brush of the text from the text fill settings
	public Brush GetForegroundBrush()
	{
		Brush brush;
		switch (this.fillMode)
		{
			case 1:
			{
				double radians = this.fillAngle * Math.PI / 180.0;
				Point start = new Point(0.5 - Math.Cos(radians) / 2.0, 0.5 - Math.Sin(radians) / 2.0);
				Point end = new Point(0.5 + Math.Cos(radians) / 2.0, 0.5 + Math.Sin(radians) / 2.0);
				brush = new LinearGradientBrush(this.foreColor, this.backColor, start, end);
				break;
			}
			case 2:
			{
				ImageSource source = ImageLoader.LoadImage(this.textFillImage);
				if (source != null)
				{
					brush = new ImageBrush(source) { Stretch = Stretch.UniformToFill };
				}
				else
				{
					brush = new SolidColorBrush(this.foreColor);
				}
				break;
			}
			default:
				brush = new SolidColorBrush(this.foreColor);
				break;
		}
		brush.Opacity = this.fillOpacity / 100.0;
		return brush;
	}

	#endregion

	#region Background, border and effects

	public int GetBackgroundType()
	{
		return this.backgroundType;
	}

	// 0 colour, 1 gradient, 2 image, 3 video
	public virtual void SetBackgroundType(int value)
	{
		this.backgroundType = value;
		this.UpdateBackground();
	}

	public Color GetBackgroundColor()
	{
		return this.backgroundColor;
	}

	public virtual void SetBackgroundColor(Color value)
	{
		this.backgroundColor = value;
		this.UpdateBackground();
	}

	public Color GetGradientColor()
	{
		return this.gradientColor;
	}

	public virtual void SetGradientColor(Color value)
	{
		this.gradientColor = value;
		this.UpdateBackground();
	}

	// 0 top to bottom, 1 bottom to top, 2 left to right, 3 right to left, 4 radial
	public virtual void SetGradientMode(int value)
	{
		this.gradientMode = value;
		this.UpdateBackground();
	}

	public bool GetGradientReversed()
	{
		return this.gradientMode == 1 || this.gradientMode == 3;
	}

	public virtual void SetGradientOffset(double value)
	{
		this.gradientOffset = value;
		this.UpdateBackground();
	}

	public virtual void SetGradientScale(double value)
	{
		this.gradientScale = value;
		this.UpdateBackground();
	}

	public string GetImagePath()
	{
		return this.BackgroundFile;
	}

	public virtual void SetBackgroundImage(string path)
	{
		this.BackgroundFile = path ?? string.Empty;
		this.UpdateBackground();
	}

	public int GetStretchMode()
	{
		return this.stretchMode;
	}

	// 0 none, 1 uniform, 2 uniform to fill, 3 fill
	public virtual void SetStretchMode(int value)
	{
		this.stretchMode = value;
		this.UpdateBackground();
	}

	public int GetImageKey()
	{
		return this.imageKey;
	}

	// 0 whole image, 1 tiled
	public void SetImageKey(int value)
	{
		this.imageKey = value;
		this.UpdateBackground();
	}

	// 0 colour, 1 grey, 2 sepia (image backgrounds)
	public void SetColorMode(int value)
	{
		this.colorMode = value;
		this.cachedImagePath = null;
		this.UpdateBackground();
	}

	public bool GetFillEnabled()
	{
		return this.fillEnabled;
	}

	public void SetFillEnabled(bool value)
	{
		this.fillEnabled = value;
		this.UpdateBackground();
	}

	public virtual void SetOpacityPercent(int value)
	{
		this.opacityPercent = Math.Max(0, Math.Min(100, value));
		this.UpdateBackground();
	}

	public string GetSourcePath()
	{
		return this.MediaFile;
	}

	// The video the element (or its video background) plays
	public virtual void LoadSource(string path)
	{
		this.MediaFile = path ?? string.Empty;
	}

	public virtual void RefreshSource()
	{
	}

	public virtual void PausePlayback()
	{
	}

	// Builds the background of the frame
	public virtual void UpdateBackground()
	{
		Brush brush = null;
		if (this.fillEnabled)
		{
			switch (this.backgroundType)
			{
				case 1:
					brush = this.CreateGradient();
					break;
				case 2:
					if (LoadImageBrush(this.BackgroundFile, ref this.imageBrush, this.stretchMode, this.imageKey, this.MediaFile))
					{
						brush = this.imageBrush;
					}
					else
					{
						brush = new SolidColorBrush(this.backgroundColor);
					}
					break;
				default:
					brush = new SolidColorBrush(this.backgroundColor);
					break;
			}
			if (brush != this.imageBrush)
			{
				brush.Opacity = this.opacityPercent / 100.0;
			}
			else
			{
				this.imageBrush.Opacity = this.opacityPercent / 100.0;
			}
		}
		this.frameBorder.Background = brush;
		this.cachedBackgroundType = this.backgroundType;
	}

	private Brush CreateGradient()
	{
		GradientStopCollection stops = new GradientStopCollection();
		stops.Add(new GradientStop(this.backgroundColor, 0.0));
		stops.Add(new GradientStop(this.gradientColor, Math.Max(0.0, Math.Min(1.0, this.gradientOffset * this.gradientScale * 2.0))));
		switch (this.gradientMode)
		{
			case 1:
				return new LinearGradientBrush(stops, new Point(0.5, 1.0), new Point(0.5, 0.0));
			case 2:
				return new LinearGradientBrush(stops, new Point(0.0, 0.5), new Point(1.0, 0.5));
			case 3:
				return new LinearGradientBrush(stops, new Point(1.0, 0.5), new Point(0.0, 0.5));
			case 4:
				return new RadialGradientBrush(stops);
			default:
				return new LinearGradientBrush(stops, new Point(0.5, 0.0), new Point(0.5, 1.0));
		}
	}

	// Loads an image into a brush; false when there is no such image
	protected bool LoadImageBrush(string path, ref ImageBrush brush, int stretch, int key, string alternate)
	{
		ImageSource source = ImageLoader.LoadImage(path);
		if (source == null)
		{
			source = ImageLoader.LoadImage(alternate);
		}
		if (source == null)
		{
			return false;
		}
		if (this.colorMode != 0 && source is BitmapSource)
		{
			source = new FormatConvertedBitmap((BitmapSource)source, PixelFormats.Gray8, null, 0.0);
		}
		if (brush == null)
		{
			brush = new ImageBrush();
		}
		brush.ImageSource = source;
		switch (stretch)
		{
			case 0:
				brush.Stretch = Stretch.None;
				break;
			case 1:
				brush.Stretch = Stretch.Uniform;
				break;
			case 2:
				brush.Stretch = Stretch.UniformToFill;
				break;
			default:
				brush.Stretch = Stretch.Fill;
				break;
		}
		if (key == 1)
		{
			brush.TileMode = TileMode.Tile;
			brush.Viewport = new Rect(0.0, 0.0, source.Width, source.Height);
			brush.ViewportUnits = BrushMappingMode.Absolute;
		}
		else
		{
			brush.TileMode = TileMode.None;
			brush.Viewport = new Rect(0.0, 0.0, 1.0, 1.0);
			brush.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
		}
		return true;
	}

	public double GetBorderWidth()
	{
		return this.borderWidth;
	}

	public virtual void SetBorderWidth(double value)
	{
		this.borderWidth = value < 0.0 ? 0.0 : value;
		this.ApplyBorder();
		this.RefreshLayout();
	}

	public bool HasBorder()
	{
		return this.showBorder && this.borderWidth > 0.0;
	}

	// Width under which the text has no room inside the border and padding
	public double GetMinimumWidth()
	{
		return (this.GetBorderInset() + this.padding) * 2.0 + 10.0;
	}

	private double GetBorderInset()
	{
		return this.HasBorder() ? this.borderWidth : 0.0;
	}

	public Color GetBorderColor()
	{
		return this.borderColor;
	}

	public virtual void SetBorderColor(Color value)
	{
		this.borderColor = value;
		this.ApplyBorder();
	}

	public virtual void SetBorderOpacity(int value)
	{
		this.borderOpacity = Math.Max(0, Math.Min(100, value));
		this.ApplyBorder();
	}

	public virtual void SetShowBorder(bool value)
	{
		this.showBorder = value;
		this.ApplyBorder();
		this.RefreshLayout();
	}

	// Border: 0 colour, 2 image (OverlayFile)
	public int GetOverlayKind()
	{
		return this.borderType;
	}

	public void SetOverlayKind(int value)
	{
		this.borderType = value;
		this.ApplyBorder();
	}

	public double CornerRadius()
	{
		return this.cornerRadius;
	}

	public virtual void SetCornerRadius(int value)
	{
		this.cornerRadius = value < 0 ? 0 : value;
		this.frameBorder.CornerRadius = new System.Windows.CornerRadius(this.cornerRadius);
		this.RefreshLayout();
	}

	private void ApplyBorder()
	{
		Brush brush;
		if (this.borderType == 2 && LoadImageBrush(this.OverlayFile, ref this.overlayBrush, 3, 0, null))
		{
			brush = this.overlayBrush;
		}
		else
		{
			brush = new SolidColorBrush(this.borderColor);
		}
		brush.Opacity = this.borderOpacity / 100.0;
		this.frameBorder.BorderBrush = brush;
		this.frameBorder.BorderThickness = new Thickness(this.HasBorder() ? this.borderWidth : 0.0);
	}

	public virtual void SetShadow(bool value)
	{
		this.shadow = value;
		this.ApplyEffects();
	}

	public virtual void SetShadowColor(Color value)
	{
		this.shadowColor = value;
		this.ApplyEffects();
	}

	// Distance of the shadow from the element
	public virtual void SetShadowDistance(double value)
	{
		this.shadowDistance = value;
		this.ApplyEffects();
	}

	public virtual void SetShadowBlur(double value)
	{
		this.shadowBlur = value;
		this.ApplyEffects();
	}

	// Direction of the shadow in degrees
	public virtual void SetShadowDepth(int value)
	{
		this.shadowDepth = value;
		this.ApplyEffects();
	}

	public virtual void SetShadowOpacity(int value)
	{
		this.shadowOpacity = Math.Max(0, Math.Min(100, value));
		this.ApplyEffects();
	}

	public virtual void SetGlow(bool value)
	{
		this.glow = value;
		this.ApplyEffects();
	}

	public virtual void SetGlowColor(Color value)
	{
		this.glowColor = value;
		this.ApplyEffects();
	}

	// Percent
	public virtual void SetGlowOpacity(double value)
	{
		this.glowOpacity = value;
		this.ApplyEffects();
	}

	public virtual void SetGlowSize(int value)
	{
		this.glowSize = value;
		this.ApplyEffects();
	}

	public virtual void SetBlurRadius(int value)
	{
		this.blurRadius = value < 0 ? 0 : value;
		this.ApplyEffects();
	}

	// A glow is a shadow without offset; the shadow wins when both are set
	private void ApplyEffects()
	{
		if (this.shadow)
		{
			this.frameBorder.Effect = new DropShadowEffect
			{
				Color = this.shadowColor,
				ShadowDepth = this.shadowDistance,
				BlurRadius = this.shadowBlur,
				Direction = this.shadowDepth,
				Opacity = this.shadowOpacity / 100.0
			};
		}
		else if (this.glow)
		{
			this.frameBorder.Effect = new DropShadowEffect
			{
				Color = this.glowColor,
				ShadowDepth = 0.0,
				BlurRadius = this.glowSize,
				Opacity = Math.Max(0.0, Math.Min(1.0, this.glowOpacity / 100.0))
			};
		}
		else
		{
			this.frameBorder.Effect = null;
		}
		if (this.blurRadius > 0)
		{
			this.ContentCanvas.Effect = new BlurEffect { Radius = this.blurRadius };
		}
		else
		{
			this.ContentCanvas.Effect = null;
		}
	}

	public virtual void SetReflection(bool value)
	{
		this.reflection = value;
		this.UpdateReflection();
	}

	public virtual void SetReflectionColor(Color value)
	{
		this.reflectionColor = value;
		this.UpdateReflection();
	}

	// Percent
	public virtual void SetReflectionOpacity(double value)
	{
		this.reflectionOpacity = value;
		this.UpdateReflection();
	}

	// Percent of the height of the element
	public virtual void SetReflectionSize(int value)
	{
		this.reflectionSize = value;
		this.UpdateReflection();
	}

	// A mirrored copy of the content under the element, fading out
	private void UpdateReflection()
	{
		if (!this.reflection || this.reflectionSize <= 0)
		{
			this.reflectionRect.Visibility = Visibility.Hidden;
			this.reflectionRect.Fill = null;
			return;
		}
		double height = this.GetHeight() * this.reflectionSize / 100.0;
		VisualBrush brush = new VisualBrush(this.ContentCanvas)
		{
			Stretch = Stretch.None,
			AlignmentY = AlignmentY.Bottom,
			Transform = new ScaleTransform(1.0, -1.0, 0.0, height / 2.0)
		};
		this.reflectionRect.Width = this.GetWidth();
		this.reflectionRect.Height = height;
		this.reflectionRect.Fill = brush;
		this.reflectionRect.Opacity = Math.Max(0.0, Math.Min(1.0, this.reflectionOpacity / 100.0));
		Color fade = this.reflectionColor;
		fade.A = 0;
		this.reflectionRect.OpacityMask = new LinearGradientBrush(this.reflectionColor, fade, 90.0);
		Canvas.SetLeft(this.reflectionRect, 0.0);
		Canvas.SetTop(this.reflectionRect, this.GetHeight());
		this.reflectionRect.Visibility = Visibility.Visible;
	}

	public double GetOpacity()
	{
		return this.opacityValue;
	}

	public virtual void SetOpacity(double value)
	{
		this.opacityValue = Math.Max(0.0, Math.Min(1.0, value));
		this.Opacity = this.opacityValue;
	}

	public virtual void SetMaskFile(string path)
	{
		this.maskImagePath = path ?? string.Empty;
		this.ApplyOpacityMask();
	}

	public void SetMaskId(int value)
	{
		this.maskId = value;
		this.ApplyOpacityMask();
	}

	// Mask 0 = none, 1..13 = an image (the mask file), above 13 = a drawn preset
	public virtual void ApplyOpacityMask()
	{
		if (this.maskId > 13)
		{
			this.ContentCanvas.OpacityMask = GetPresetMask(this.maskId);
		}
		else if (this.maskId > 0 || this.maskImagePath != string.Empty)
		{
			ImageSource source = ImageLoader.LoadImage(this.maskImagePath);
			this.ContentCanvas.OpacityMask = source == null ? null : new ImageBrush(source) { Stretch = Stretch.Fill };
		}
		else
		{
			this.ContentCanvas.OpacityMask = null;
		}
	}

	// Soft oval, soft rectangle, left, right, top and bottom fades
	public static Brush GetPresetMask(int id)
	{
		GradientStopCollection stops = new GradientStopCollection();
		stops.Add(new GradientStop(Colors.Black, 0.0));
		stops.Add(new GradientStop(Colors.Black, 0.6));
		stops.Add(new GradientStop(Colors.Transparent, 1.0));
		switch (id)
		{
			case 14:
				return new RadialGradientBrush(stops);
			case 15:
				return new RadialGradientBrush(stops) { RadiusX = 0.7, RadiusY = 0.7 };
			case 16:
				return new LinearGradientBrush(stops, new Point(1.0, 0.5), new Point(0.0, 0.5));
			case 17:
				return new LinearGradientBrush(stops, new Point(0.0, 0.5), new Point(1.0, 0.5));
			case 18:
				return new LinearGradientBrush(stops, new Point(0.5, 1.0), new Point(0.5, 0.0));
			default:
				return new LinearGradientBrush(stops, new Point(0.5, 0.0), new Point(0.5, 1.0));
		}
	}

	public virtual double GetMaskSoftness()
	{
		return this.maskStrength;
	}

	public virtual void SetMaskStrength(double value)
	{
		this.maskStrength = value;
	}

	public virtual void SetVisibleOnStart(bool value)
	{
		this.visibleOnStart = value;
	}

	public virtual void SetAnimated(bool value)
	{
		this.IsAnimated = value;
	}

	// Seconds
	public void SetFadeIn(double value)
	{
		this.fadeIn = value;
	}

	public void SetFadeOut(double value)
	{
		this.fadeOut = value;
	}

	// Applies the whole style again
	public void ApplyStyle()
	{
		this.UpdateBackground();
		this.ApplyBorder();
		this.frameBorder.CornerRadius = new System.Windows.CornerRadius(this.cornerRadius);
		this.ApplyEffects();
		this.ApplyOpacityMask();
		this.UpdateReflection();
	}

	#endregion

	#region Page transition

	public virtual int GetTransitionType()
	{
		return this.transitionType;
	}

	public double GetTransitionSpeed()
	{
		return this.transitionSpeed;
	}

	public int GetTransitionDirection()
	{
		return this.transitionDirection;
	}

	public int GetTransitionEasing()
	{
		return this.transitionEasing;
	}

	#endregion

	#region Video source settings

	public double GetVolume()
	{
		return this.isMuted ? 0.0 : this.volume;
	}

	public virtual void OnVolumeChanged(double value)
	{
		this.volume = Math.Max(0.0, Math.Min(1.0, value));
	}

	public virtual void OnMutedChanged(bool value)
	{
		this.isMuted = value;
	}

	public virtual void OnSpeedChanged(double value)
	{
		this.PlaybackSpeed = value > 0.0 ? value : 1.0;
	}

	public double GetRestartDelay()
	{
		return this.restartDelay;
	}

	// Seconds before a looped video starts again
	public virtual void OnTimeChanged(double value)
	{
		this.restartDelay = value;
	}

	public bool IsLooped()
	{
		return this.isLooped;
	}

	public virtual void OnAutoPlayChanged(bool value)
	{
		this.isLooped = value;
	}

	public bool HideWhenFinished()
	{
		return this.hideWhenFinished;
	}

	// The video is drawn frame by frame (chroma key, mask regions) instead of by a MediaElement
	public bool UsesFrameRendering()
	{
		return this.frameRendering;
	}

	public virtual void OnRenderModeChanged(bool value)
	{
		this.frameRendering = value;
	}

	public virtual void OnFrameRateChanged(int value)
	{
		this.frameRate = value > 0 ? value : 25;
	}

	// Settings of the video source, one line each
	public string GetSettingsText(bool withSource)
	{
		StringBuilder builder = new StringBuilder();
		if (withSource)
		{
			builder.AppendLine(Line(StringResolver.LookupString(1204582258), this.MediaFile));
		}
		builder.AppendLine(Line("Volume", this.volume));
		builder.AppendLine(Line("Muted", this.isMuted));
		builder.AppendLine(Line("Speed", this.PlaybackSpeed));
		builder.AppendLine(Line("RestartDelay", this.restartDelay));
		builder.AppendLine(Line("Loop", this.isLooped));
		builder.AppendLine(Line("HideWhenFinished", this.hideWhenFinished));
		builder.AppendLine(Line("FrameRendering", this.frameRendering));
		builder.AppendLine(Line("FrameRate", this.frameRate));
		builder.AppendLine(Line("PlayLength", this.PlayLength));
		builder.AppendLine(Line("ChromaKey", this.UseChromaKey));
		builder.AppendLine(Line("SmoothKeyEdges", this.SmoothKeyEdges));
		builder.AppendLine(Line("KeyThreshold", this.KeyThreshold));
		return builder.ToString();
	}

	// Reads one video source setting; false when the key is not one of them
	public bool HandleMediaProperty(string key, string value)
	{
		if (key == StringResolver.LookupString(1204582258))
		{
			this.LoadSource(value);
			return true;
		}
		switch (key)
		{
			case "SourceType":
				this.SourceType = Convert.ToInt32(value);
				return true;
			case "Volume":
				this.OnVolumeChanged(BoothScreens.ParseDouble(value));
				return true;
			case "Muted":
				this.OnMutedChanged(Convert.ToBoolean(value));
				return true;
			case "Speed":
				this.OnSpeedChanged(BoothScreens.ParseDouble(value));
				return true;
			case "RestartDelay":
				this.OnTimeChanged(BoothScreens.ParseDouble(value));
				return true;
			case "Loop":
				this.OnAutoPlayChanged(Convert.ToBoolean(value));
				return true;
			case "HideWhenFinished":
				this.hideWhenFinished = Convert.ToBoolean(value);
				return true;
			case "FrameRendering":
				this.OnRenderModeChanged(Convert.ToBoolean(value));
				return true;
			case "FrameRate":
				this.OnFrameRateChanged(Convert.ToInt32(value));
				return true;
			case "PlayLength":
				this.PlayLength = BoothScreens.ParseDouble(value);
				return true;
			case "ChromaKey":
				this.UseChromaKey = Convert.ToBoolean(value);
				return true;
			case "SmoothKeyEdges":
				this.SmoothKeyEdges = Convert.ToBoolean(value);
				return true;
			case "KeyThreshold":
				this.KeyThreshold = Convert.ToInt32(value);
				return true;
		}
		return false;
	}

	#endregion

	#region Sound

	public bool GetMediaEnabled()
	{
		return this.mediaEnabled;
	}

	public virtual void ApplyMediaEnabled(bool value)
	{
		this.mediaEnabled = value;
	}

	// The sound file
	public virtual void ApplyMediaSource(string value)
	{
		this.SoundFile = value ?? string.Empty;
	}

	public bool GetMediaFlag()
	{
		return this.mediaFlag;
	}

	// The sound repeats
	public virtual void ApplyMediaFlag(bool value)
	{
		this.mediaFlag = value;
	}

	public double GetMediaPosition()
	{
		return this.mediaPosition;
	}

	// Speed of the sound
	public virtual void ApplyMediaPosition(double value)
	{
		this.mediaPosition = value;
	}

	public double GetMediaValue()
	{
		return this.mediaValue;
	}

	// Volume of the sound (0..1)
	public virtual void ApplyMediaValue(double value)
	{
		this.mediaValue = value;
	}

	public double GetMediaVolume()
	{
		return this.mediaVolume;
	}

	// Seconds before the sound starts
	public virtual void ApplyMediaVolume(double value)
	{
		this.mediaVolume = value;
	}

	#endregion

	#region Browser settings

	// Browser settings (BrowserPanel, and the web page slideshow that forwards them to its two pages);
	// the getters keep the names their callers use

	// What a popup does: 2 = refused, otherwise it opens in the element
	public virtual int GetMode()
	{
		return this.browserMode;
	}

	public virtual void SetBrowserMode(int value)
	{
		this.browserMode = value;
	}

	public virtual bool IsEdgeVisible()
	{
		return this.edgeVisibility;
	}

	public virtual void ApplyEdgeVisibility(bool value)
	{
		this.edgeVisibility = value;
	}

	public virtual bool IsKeyboardEnabled()
	{
		return this.interactive;
	}

	public virtual void SetInteractive(bool value)
	{
		this.interactive = value;
	}

	public virtual bool IsNavVisible()
	{
		return this.navVisibility;
	}

	public virtual void ApplyNavVisibility(bool value)
	{
		this.navVisibility = value;
	}

	public virtual bool IsClipped()
	{
		return this.browserClip;
	}

	public virtual void ApplyClip(bool value)
	{
		this.browserClip = value;
	}

	public virtual Color GetAccentColor()
	{
		return this.accentColor;
	}

	public virtual void ApplyAccentColor(Color value)
	{
		this.accentColor = value;
	}

	// Scroll bars of the page
	public virtual bool ShowsScrollbars()
	{
		return this.showScrollbars;
	}

	public virtual void ApplyScrollbarVisibility(bool value)
	{
		this.showScrollbars = value;
	}

	#endregion

	#region Effect options (OptionsForm2)

	public int GetOffset()
	{
		return this.effectOffset;
	}

	public void SetOffset(int value)
	{
		this.effectOffset = value;
	}

	public int GetTime()
	{
		return this.effectTime;
	}

	public void SetTime(int value)
	{
		this.effectTime = value;
	}

	#endregion

	#region Files

	private int quality;

	// Size the image is loaded at (0 = as it is)
	public virtual int Quality
	{
		get
		{
			return this.quality;
		}
		set
		{
			this.quality = value;
		}
	}

	public string GetFilePath()
	{
		return this.ImageFile;
	}

	// The image the element shows
	public virtual void SetFilePath(string path)
	{
		this.ImageFile = path ?? string.Empty;
	}

	#endregion

	#region Settings

	protected static string Line(string key, object value)
	{
		if (value is Color)
		{
			return key + "=" + ((Color)value).ToString(CultureInfo.InvariantCulture);
		}
		return key + "=" + Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	protected static Color ParseColor(string value)
	{
		try
		{
			return (Color)ColorConverter.ConvertFromString(value);
		}
		catch
		{
			return Colors.Black;
		}
	}

	// The settings of the element, one key=value line each; the first line is its type
	public virtual string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(StringResolver.LookupString(1204581936) + "=" + ((int)this.Mode).ToString());
		builder.AppendLine(Line("Left", this.Left));
		builder.AppendLine(Line("Top", this.Top));
		builder.AppendLine(Line("Width", this.GetWidth()));
		builder.AppendLine(Line("Height", this.GetHeight()));
		builder.AppendLine(Line("Scale", this.scale));
		builder.AppendLine(Line("Angle", this.angle));
		builder.AppendLine(Line("SkewX", this.skewX));
		builder.AppendLine(Line("SkewY", this.skewY));
		builder.AppendLine(Line("FlipHorizontal", this.isFlippedX));
		builder.AppendLine(Line("FlipVertical", this.isFlippedY));
		builder.AppendLine(Line("KeepAspectRatio", this.keepAspectRatio));
		builder.AppendLine(Line("ZIndex", Panel.GetZIndex(this)));
		builder.AppendLine(Line("Kind", (int)this.Kind));
		builder.AppendLine(Line("Command", (int)this.CommandCode));
		builder.AppendLine(Line("Target", this.Target));
		builder.AppendLine(Line("Language", this.LanguageCode));
		builder.AppendLine(Line("SettingKey", this.SettingKey));
		builder.AppendLine(Line("Slot", this.Slot));
		builder.AppendLine(Line("SourceType", this.SourceType));
		builder.AppendLine(Line("Hotkey", this.HotkeyNumber));
		builder.AppendLine(Line("StartTime", this.StartTime));
		builder.AppendLine(Line("Layer", this.LayerIndex));
		builder.AppendLine(Line("ScaleMode", this.ScaleMode));
		builder.AppendLine(Line("Selectable", this.IsSelectable));
		builder.AppendLine(Line("Clickable", this.IsClickable));
		builder.AppendLine(Line("Hotspot", this.IsHotspot));
		builder.AppendLine(Line("Animated", this.IsAnimated));
		builder.AppendLine(Line("VisibleOnStart", this.visibleOnStart));
		builder.AppendLine(Line("FadeIn", this.fadeIn));
		builder.AppendLine(Line("FadeOut", this.fadeOut));
		builder.AppendLine(Line("ShowForVideo", this.ShowForVideo));
		builder.AppendLine(Line("UseNameFilter", this.UseNameFilter));
		builder.AppendLine(Line("ShowForMessage", this.ShowForMessage));
		builder.AppendLine(Line("ShowForQuestion", this.ShowForQuestion));
		builder.AppendLine(Line("ShowForKaraoke", this.ShowForKaraoke));
		builder.AppendLine(Line("NameFilter", this.NameFilter));
		builder.AppendLine(Line("ExtraText", BoothScreens.EncodeText(this.ExtraText)));
		builder.AppendLine(Line("Image", this.ImageFile));
		builder.AppendLine(Line("Opacity", this.opacityValue));
		builder.AppendLine(Line("FillOpacity", this.opacityPercent));
		builder.AppendLine(Line("BackgroundType", this.backgroundType));
		builder.AppendLine(Line("BackgroundColor", this.backgroundColor));
		builder.AppendLine(Line("GradientColor", this.gradientColor));
		builder.AppendLine(Line("GradientMode", this.gradientMode));
		builder.AppendLine(Line("GradientOffset", this.gradientOffset));
		builder.AppendLine(Line("GradientScale", this.gradientScale));
		builder.AppendLine(Line("BackgroundImage", this.BackgroundFile));
		builder.AppendLine(Line("StretchMode", this.stretchMode));
		builder.AppendLine(Line("ImageKey", this.imageKey));
		builder.AppendLine(Line("ColorMode", this.colorMode));
		builder.AppendLine(Line("FillEnabled", this.fillEnabled));
		builder.AppendLine(Line("BorderWidth", this.borderWidth));
		builder.AppendLine(Line("BorderColor", this.borderColor));
		builder.AppendLine(Line("BorderOpacity", this.borderOpacity));
		builder.AppendLine(Line("ShowBorder", this.showBorder));
		builder.AppendLine(Line("BorderType", this.borderType));
		builder.AppendLine(Line("BorderImage", this.OverlayFile));
		builder.AppendLine(Line("CornerRadius", this.cornerRadius));
		builder.AppendLine(Line("Shadow", this.shadow));
		builder.AppendLine(Line("ShadowColor", this.shadowColor));
		builder.AppendLine(Line("ShadowDistance", this.shadowDistance));
		builder.AppendLine(Line("ShadowBlur", this.shadowBlur));
		builder.AppendLine(Line("ShadowDirection", this.shadowDepth));
		builder.AppendLine(Line("ShadowOpacity", this.shadowOpacity));
		builder.AppendLine(Line("Glow", this.glow));
		builder.AppendLine(Line("GlowColor", this.glowColor));
		builder.AppendLine(Line("GlowOpacity", this.glowOpacity));
		builder.AppendLine(Line("GlowSize", this.glowSize));
		builder.AppendLine(Line("Blur", this.blurRadius));
		builder.AppendLine(Line("Reflection", this.reflection));
		builder.AppendLine(Line("ReflectionColor", this.reflectionColor));
		builder.AppendLine(Line("ReflectionOpacity", this.reflectionOpacity));
		builder.AppendLine(Line("ReflectionSize", this.reflectionSize));
		builder.AppendLine(Line("Mask", this.maskId));
		builder.AppendLine(Line("MaskFile", this.maskImagePath));
		builder.AppendLine(Line("MaskStrength", this.maskStrength));
		builder.AppendLine(Line("LeftMargin", this.leftMargin));
		builder.AppendLine(Line("TopMargin", this.topMargin));
		builder.AppendLine(Line("BaseOffset", this.baseOffset));
		builder.AppendLine(Line("Sound", this.SoundFile));
		builder.AppendLine(Line("SoundEnabled", this.mediaEnabled));
		builder.AppendLine(Line("SoundRepeat", this.mediaFlag));
		builder.AppendLine(Line("SoundSpeed", this.mediaPosition));
		builder.AppendLine(Line("SoundVolume", this.mediaValue));
		builder.AppendLine(Line("SoundDelay", this.mediaVolume));
		builder.AppendLine(Line("TransitionType", this.transitionType));
		builder.AppendLine(Line("TransitionSpeed", this.transitionSpeed));
		builder.AppendLine(Line("TransitionDirection", this.transitionDirection));
		builder.AppendLine(Line("TransitionEasing", this.transitionEasing));
		builder.AppendLine(Line("TransitionX", this.TransitionX));
		builder.AppendLine(Line("TransitionY", this.TransitionY));
		builder.AppendLine(Line("BrowserMode", this.browserMode));
		builder.AppendLine(Line("Blix", this.Blix));
		builder.AppendLine(Line("Positive", this.Positive));
		builder.AppendLine(Line("EffectOffset", this.effectOffset));
		builder.AppendLine(Line("EffectTime", this.effectTime));
		return builder.ToString();
	}

	// Settings of the text: font, alignment, padding and text fill
	public string GetStyleDescription()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(Line("FontFamily", this.fontFamily));
		builder.AppendLine(Line("FontSize", this.fontSize));
		builder.AppendLine(Line("Bold", this.isBold));
		builder.AppendLine(Line("Italic", this.isItalic));
		builder.AppendLine(Line("TextAlignment", this.textAlignment));
		builder.AppendLine(Line("Padding", this.padding));
		builder.AppendLine(Line("ForeColor", this.foreColor));
		builder.AppendLine(Line("BackColor", this.backColor));
		builder.AppendLine(Line("FillMode", this.fillMode));
		builder.AppendLine(Line("FillAngle", this.fillAngle));
		builder.AppendLine(Line("TextOpacity", this.fillOpacity));
		builder.AppendLine(Line("TextImage", this.textFillImage));
		return builder.ToString();
	}

	// Reads one text setting; false when the key is not one of them
	public bool LoadStyleSetting(string key, string value)
	{
		switch (key)
		{
			case "FontFamily":
				this.SetFontFamily(value);
				return true;
			case "FontSize":
				this.SetFontSize(BoothScreens.ParseDouble(value));
				return true;
			case "Bold":
				this.SetBold(Convert.ToBoolean(value));
				return true;
			case "Italic":
				this.SetItalic(Convert.ToBoolean(value));
				return true;
			case "TextAlignment":
				this.SetTextAlignment(Convert.ToInt32(value));
				return true;
			case "Padding":
				this.SetPadding(BoothScreens.ParseDouble(value));
				return true;
			case "ForeColor":
				this.SetForeColor(ParseColor(value));
				return true;
			case "BackColor":
				this.SetBackColor(ParseColor(value));
				return true;
			case "FillMode":
				this.SetFillMode(Convert.ToInt32(value));
				return true;
			case "FillAngle":
				this.SetFillAngle(Convert.ToInt32(value));
				return true;
			case "TextOpacity":
				this.SetFillOpacity(Convert.ToInt32(value));
				return true;
			case "TextImage":
				this.SetLabel(value);
				return true;
		}
		return false;
	}

	// Reads one setting written by DescribeState
	public virtual void SetProperty(string key, string value)
	{
		switch (key)
		{
			case "Left":
				this.Left = BoothScreens.ParseDouble(value);
				break;
			case "Top":
				this.Top = BoothScreens.ParseDouble(value);
				break;
			case "Width":
				this.SetWidth(BoothScreens.ParseDouble(value));
				break;
			case "Height":
				this.SetHeight(BoothScreens.ParseDouble(value));
				break;
			case "Scale":
				this.SetScale(BoothScreens.ParseDouble(value));
				break;
			case "Angle":
				this.SetRotation(BoothScreens.ParseDouble(value));
				break;
			case "SkewX":
				this.SetSkewX(BoothScreens.ParseDouble(value));
				break;
			case "SkewY":
				this.SetSkewY(BoothScreens.ParseDouble(value));
				break;
			case "FlipHorizontal":
				this.SetFlipHorizontal(Convert.ToBoolean(value));
				break;
			case "FlipVertical":
				this.SetFlipVertical(Convert.ToBoolean(value));
				break;
			case "KeepAspectRatio":
				this.SetKeepAspectRatio(Convert.ToBoolean(value));
				break;
			case "ZIndex":
				Panel.SetZIndex(this, Convert.ToInt32(value));
				break;
			case "Kind":
				this.Kind = (MediaKind)Convert.ToInt32(value);
				break;
			case "Command":
				this.CommandCode = (CommandId)Convert.ToInt32(value);
				break;
			case "Target":
				this.Target = value;
				break;
			case "Language":
				this.LanguageCode = value;
				break;
			case "SettingKey":
				this.SettingKey = value;
				break;
			case "Slot":
				this.Slot = Convert.ToInt32(value);
				break;
			case "Hotkey":
				this.HotkeyNumber = Convert.ToInt32(value);
				break;
			case "StartTime":
				this.StartTime = BoothScreens.ParseDouble(value);
				break;
			case "Layer":
				this.SetLayer(Convert.ToInt32(value));
				break;
			case "ScaleMode":
				this.ScaleMode = Convert.ToInt32(value);
				break;
			case "Selectable":
				this.IsSelectable = Convert.ToBoolean(value);
				break;
			case "Clickable":
				this.IsClickable = Convert.ToBoolean(value);
				break;
			case "Hotspot":
				this.IsHotspot = Convert.ToBoolean(value);
				break;
			case "Animated":
				this.SetAnimated(Convert.ToBoolean(value));
				break;
			case "VisibleOnStart":
				this.SetVisibleOnStart(Convert.ToBoolean(value));
				break;
			case "FadeIn":
				this.fadeIn = BoothScreens.ParseDouble(value);
				break;
			case "FadeOut":
				this.fadeOut = BoothScreens.ParseDouble(value);
				break;
			case "ShowForVideo":
				this.ShowForVideo = Convert.ToBoolean(value);
				break;
			case "UseNameFilter":
				this.UseNameFilter = Convert.ToBoolean(value);
				break;
			case "ShowForMessage":
				this.ShowForMessage = Convert.ToBoolean(value);
				break;
			case "ShowForQuestion":
				this.ShowForQuestion = Convert.ToBoolean(value);
				break;
			case "ShowForKaraoke":
				this.ShowForKaraoke = Convert.ToBoolean(value);
				break;
			case "NameFilter":
				this.NameFilter = value;
				break;
			case "ExtraText":
				this.ExtraText = BoothScreens.DecodeText(value);
				break;
			case "Image":
				this.SetFilePath(value);
				break;
			case "Opacity":
				this.SetOpacity(BoothScreens.ParseDouble(value));
				break;
			case "FillOpacity":
				this.SetOpacityPercent(Convert.ToInt32(value));
				break;
			case "BackgroundType":
				this.SetBackgroundType(Convert.ToInt32(value));
				break;
			case "BackgroundColor":
				this.SetBackgroundColor(ParseColor(value));
				break;
			case "GradientColor":
				this.SetGradientColor(ParseColor(value));
				break;
			case "GradientMode":
				this.SetGradientMode(Convert.ToInt32(value));
				break;
			case "GradientOffset":
				this.SetGradientOffset(BoothScreens.ParseDouble(value));
				break;
			case "GradientScale":
				this.SetGradientScale(BoothScreens.ParseDouble(value));
				break;
			case "BackgroundImage":
				this.SetBackgroundImage(value);
				break;
			case "StretchMode":
				this.SetStretchMode(Convert.ToInt32(value));
				break;
			case "ImageKey":
				this.SetImageKey(Convert.ToInt32(value));
				break;
			case "ColorMode":
				this.SetColorMode(Convert.ToInt32(value));
				break;
			case "FillEnabled":
				this.SetFillEnabled(Convert.ToBoolean(value));
				break;
			case "BorderWidth":
				this.SetBorderWidth(BoothScreens.ParseDouble(value));
				break;
			case "BorderColor":
				this.SetBorderColor(ParseColor(value));
				break;
			case "BorderOpacity":
				this.SetBorderOpacity(Convert.ToInt32(value));
				break;
			case "ShowBorder":
				this.SetShowBorder(Convert.ToBoolean(value));
				break;
			case "BorderType":
				this.SetOverlayKind(Convert.ToInt32(value));
				break;
			case "BorderImage":
				this.OverlayFile = value;
				this.ApplyBorder();
				break;
			case "CornerRadius":
				this.SetCornerRadius(Convert.ToInt32(value));
				break;
			case "Shadow":
				this.SetShadow(Convert.ToBoolean(value));
				break;
			case "ShadowColor":
				this.SetShadowColor(ParseColor(value));
				break;
			case "ShadowDistance":
				this.SetShadowDistance(BoothScreens.ParseDouble(value));
				break;
			case "ShadowBlur":
				this.SetShadowBlur(BoothScreens.ParseDouble(value));
				break;
			case "ShadowDirection":
				this.SetShadowDepth(Convert.ToInt32(value));
				break;
			case "ShadowOpacity":
				this.SetShadowOpacity(Convert.ToInt32(value));
				break;
			case "Glow":
				this.SetGlow(Convert.ToBoolean(value));
				break;
			case "GlowColor":
				this.SetGlowColor(ParseColor(value));
				break;
			case "GlowOpacity":
				this.SetGlowOpacity(BoothScreens.ParseDouble(value));
				break;
			case "GlowSize":
				this.SetGlowSize(Convert.ToInt32(value));
				break;
			case "Blur":
				this.SetBlurRadius(Convert.ToInt32(value));
				break;
			case "Reflection":
				this.SetReflection(Convert.ToBoolean(value));
				break;
			case "ReflectionColor":
				this.SetReflectionColor(ParseColor(value));
				break;
			case "ReflectionOpacity":
				this.SetReflectionOpacity(BoothScreens.ParseDouble(value));
				break;
			case "ReflectionSize":
				this.SetReflectionSize(Convert.ToInt32(value));
				break;
			case "Mask":
				this.SetMaskId(Convert.ToInt32(value));
				break;
			case "MaskFile":
				this.SetMaskFile(value);
				break;
			case "MaskStrength":
				this.SetMaskStrength(BoothScreens.ParseDouble(value));
				break;
			case "LeftMargin":
				this.SetLeftMargin(BoothScreens.ParseDouble(value));
				break;
			case "TopMargin":
				this.SetTopMargin(BoothScreens.ParseDouble(value));
				break;
			case "BaseOffset":
				this.SetBaseOffset(BoothScreens.ParseDouble(value));
				break;
			case "Sound":
				this.ApplyMediaSource(value);
				break;
			case "SoundEnabled":
				this.ApplyMediaEnabled(Convert.ToBoolean(value));
				break;
			case "SoundRepeat":
				this.ApplyMediaFlag(Convert.ToBoolean(value));
				break;
			case "SoundSpeed":
				this.ApplyMediaPosition(BoothScreens.ParseDouble(value));
				break;
			case "SoundVolume":
				this.ApplyMediaValue(BoothScreens.ParseDouble(value));
				break;
			case "SoundDelay":
				this.ApplyMediaVolume(BoothScreens.ParseDouble(value));
				break;
			case "TransitionType":
				this.transitionType = Convert.ToInt32(value);
				break;
			case "TransitionSpeed":
				this.transitionSpeed = BoothScreens.ParseDouble(value);
				break;
			case "TransitionDirection":
				this.transitionDirection = Convert.ToInt32(value);
				break;
			case "TransitionEasing":
				this.transitionEasing = Convert.ToInt32(value);
				break;
			case "TransitionX":
				this.TransitionX = BoothScreens.ParseDouble(value);
				break;
			case "TransitionY":
				this.TransitionY = BoothScreens.ParseDouble(value);
				break;
			case "BrowserMode":
				this.SetBrowserMode(Convert.ToInt32(value));
				break;
			case "Blix":
				this.Blix = Convert.ToBoolean(value);
				break;
			case "Positive":
				this.Positive = Convert.ToBoolean(value);
				break;
			case "EffectOffset":
				this.effectOffset = Convert.ToInt32(value);
				break;
			case "EffectTime":
				this.effectTime = Convert.ToInt32(value);
				break;
			default:
				if (!this.LoadStyleSetting(key, value))
				{
					this.HandleMediaProperty(key, value);
				}
				break;
		}
	}

	#endregion
}
