/*
 * Hosts a WPF screen element made of nested canvases and drives a MediaElement through a
 * PlaybackController and a MediaPreviewControl overlay. Page width, height and orientation feed
 * RefreshLayout, whose SetWidth and SetHeight calls resize every canvas and re-run ApplyZoom to
 * scale the content canvas against the main window's base or viewport size. UpdateBackground uses
 * the background type to choose one background: a colour, a gradient, a cached image brush, or the
 * media overlay, which is attached to the background canvas. State is written as key/value text
 * lines by DescribeState and read back one key at a time by SetProperty. Page flags use literal
 * keys in a separate writer and reader pair.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Editor;

public sealed class VideoViewport : DrawableElement
{
  /// <summary>
  /// Set by ApplyZoom to the larger of the width and height ratios against the reference size,
  /// divided by DisplayScale in viewport mode; it is also copied to BoothScreens.CurrentFitScale.
  /// </summary>
  public double FitScale;
  public bool IsFirstToggleOn;
  public bool IsSecondToggleOn;
  public bool IsThirdToggleOn;
  public bool IsGridVisible;
  public bool IsRulerVisible;
  public bool IsGuideVisible;
  public bool IsShadowEnabled;
  public bool IsBorderEnabled;
  public bool IsAnimated;
  public bool IsPreviewEnabled;
  public bool IsOutlineVisible;
  public bool IsInitialized;
  public bool IsLocked;
  /// <summary>
  /// When true, DescribeState also writes the caption, page size, portrait and zoom lines; it is
  /// read and written through GetPrintMode and SetPrintMode.
  /// </summary>
  private bool showDetails;
  /// <summary>
  /// Page size and orientation; each of their setters calls RefreshLayout, so the element size
  /// follows any change immediately.
  /// </summary>
  private double contentWidth;
  private double contentHeight;
  private bool portrait;
  public bool IsZoomSaved;
  /// <summary>
  /// May stay null; SetWidth and SetHeight size and zoom it only once it is assigned.
  /// </summary>
  public Canvas contentCanvas;
  public MediaPreviewControl Overlay;
  public PageTransition Transition;
  public bool KeyboardEnabled;
  public bool TimeoutEnabled;
  public bool AllowTouch;
  public bool AllowScroll;
  public bool IsFixed;
  public bool IsProtected;
  public bool IsKioskMode;
  public bool LoopsForever;
  public bool IsUnattended;
  public bool NeedsNext;
  public bool IsOverlay;
  public bool IsEditable;
  public bool IsFullScreen;
  public bool IsDefined;
  public bool IsFlashEnabled;
  public string StartScreen = string.Empty;
  public MediaKind TimeoutAction = MediaKind.Nothing;
  public PlaybackController Playback;
  /// <summary>
  /// backgroundCanvas is the element's content root; maskCanvas and foregroundCanvas are its
  /// children, and the media overlay is inserted into it later by UpdateBackground.
  /// </summary>
  public Canvas backgroundCanvas = new Canvas();
  public Canvas foregroundCanvas = new Canvas();
  public Canvas maskCanvas = new Canvas();
  /// <summary>
  /// Applied to imageBrush in the constructor: scale first, then translate, so a flip mirrors the
  /// image and the translation shifts it back over the element.
  /// </summary>
  private readonly TransformGroup transformGroup = new TransformGroup();
  private readonly ScaleTransform flipScale = new ScaleTransform();
  private readonly TranslateTransform flipTranslate = new TranslateTransform();
  private AnimationKind viewMode;
  private bool stretched;
  private bool autoPlay;
  private bool repeating;
  /// <summary>
  /// fitMode backs GetViewState and SetViewState, zoomStep backs GetLayoutTime and SetLayoutTime,
  /// and rotationStep backs GetVideoTime and SetVideoTime; both steps start at 60.
  /// </summary>
  private ViewState fitMode = ViewState.Stop;
  private double zoomStep = 60.0;
  private double rotationStep = 60.0;
  /// <summary>
  /// Created on the first Activate that has a start delay, then reused by later calls.
  /// </summary>
  private DispatcherTimer delayTimer;
  /// <summary>
  /// When false, the three toggle setters store false and do not notify their monitors.
  /// </summary>
  public bool IsInteractive = true;
  private string caption = string.Empty;
  public int ZoomSlot = 1;
  /// <summary>
  /// Last zoom passed to ApplyZoom; SetWidth and SetHeight re-apply it after a resize.
  /// </summary>
  private double zoomFactor = 1.0;

  /// <summary>
  /// Mask is added before foreground, so the foreground draws above the mask when their z-indexes
  /// are equal. The flip transforms start at identity (scale 1, no offset) until a flip setter
  /// changes them.
  /// </summary>
  public VideoViewport(MediaElement x)
  {
    Overlay = new MediaPreviewControl();
    Playback = new PlaybackController(x);
    Mode = LayoutMode.Screen;
    SetContent(backgroundCanvas);
    ElementExtensions.ResetPosition(backgroundCanvas);
    backgroundCanvas.Children.Add(maskCanvas);
    backgroundCanvas.Children.Add(foregroundCanvas);
    ElementExtensions.ResetPosition(maskCanvas);
    ElementExtensions.ResetPosition(foregroundCanvas);
    flipScale.CenterX = 0.5;
    flipScale.CenterY = 0.5;
    flipScale.ScaleX = 1;
    flipScale.ScaleY = 1;
    transformGroup.Children.Add(flipScale);
    transformGroup.Children.Add(flipTranslate);
    imageBrush.Transform = transformGroup;
  }

  public bool GetPrintMode()
  {
    return showDetails;
  }

  public void SetPrintMode(bool x)
  {
    showDetails = x;
  }

  /// <summary>
  /// num is the horizontal extent and num2 the vertical one; portrait swaps them. The longer side
  /// is fixed at 2000 and the other keeps the aspect ratio. Example: page 210 x 297 landscape gives
  /// height 2000 and width 210*2000/297 ≈ 1414.1. The same page in portrait gives width 2000 and
  /// height ≈ 1414.1. An exact ratio of 1.0 takes the height branch and gives 2000 x 2000.
  /// </summary>
  public void RefreshLayout()
  {
    double num;
    double num2;
    if (portrait)
    {
      num = contentHeight;
      num2 = contentWidth;
    }
    else
    {
      num = contentWidth;
      num2 = contentHeight;
    }
    if (num / num2 > 1.0)
    {
      SetWidth(2000.0);
      // GetWidth here returns the 2000 that SetWidth has just stored.
      SetHeight(num2 * GetWidth() / num);
      return;
    }
    SetHeight(2000.0);
    SetWidth(num * GetHeight() / num2);
  }

  public string GetCaption()
  {
    return caption;
  }

  public void SetCaption(string x)
  {
    caption = x;
    RefreshLayout();
  }

  public double GetPageWidth()
  {
    return contentWidth;
  }

  public void SetPageWidth(double x)
  {
    contentWidth = x;
    RefreshLayout();
  }

  public double GetPageHeight()
  {
    return contentHeight;
  }

  public void SetPageHeight(double x)
  {
    contentHeight = x;
    RefreshLayout();
  }

  public bool GetPortrait()
  {
    return portrait;
  }

  public void SetPortrait(bool x)
  {
    portrait = x;
    RefreshLayout();
  }

  public bool GetStretched()
  {
    return stretched;
  }

  public void SetStretched(bool x)
  {
    stretched = x;
  }

  public bool GetAutoPlay()
  {
    return autoPlay;
  }

  public void SetAutoPlay(bool x)
  {
    autoPlay = x;
  }

  public bool GetRepeating()
  {
    return repeating;
  }

  public void SetRepeating(bool x)
  {
    repeating = x;
  }

  public AnimationKind GetViewMode()
  {
    return viewMode;
  }

  public void SetViewMode(AnimationKind x)
  {
    viewMode = x;
  }

  public ViewState GetViewState()
  {
    return fitMode;
  }

  public void SetViewState(ViewState x)
  {
    fitMode = x;
  }

  public double GetLayoutTime()
  {
    return zoomStep;
  }

  public void SetLayoutTime(double x)
  {
    zoomStep = x;
  }

  public double GetVideoTime()
  {
    return rotationStep;
  }

  public void SetVideoTime(double x)
  {
    rotationStep = x;
  }

  /// <summary>
  /// Compares the element size with the reference size and scales the content canvas by zoom /
  /// FitScale / DisplayScale. Example: size 2000 x 1414, base 1000 x 800, zoom 1 and DisplayScale 1
  /// give ratios 2.0 and 1.7675, so FitScale is 2.0 and the scale is 0.5. In viewport mode with
  /// ratio 2 and DisplayScale 1.25, FitScale becomes 1.6 and the scale is 1/1.6/1.25 = 0.5, so the
  /// two divisions cancel. contentCanvas must be assigned before this runs.
  /// </summary>
  public void ApplyZoom(double x)
  {
    double num;
    double num2;
    if (BoothScreens.UseViewportSize)
    {
      num = GetWidth() / MainWindow.ViewportWidth;
      num2 = GetHeight() / MainWindow.ViewportHeight;
    }
    else
    {
      num = GetWidth() / MainWindow.BaseWidth;
      num2 = GetHeight() / MainWindow.BaseHeight;
    }
    zoomFactor = x;
    if (num > num2)
    {
      FitScale = num;
    }
    else if (num2 > num)
    {
      FitScale = num2;
    }
    else
    {
      FitScale = num;
    }
    if (BoothScreens.UseViewportSize)
    {
      FitScale /= BoothScreens.DisplayScale;
    }
    if (zoomFactor != 1.0 || FitScale != 1.0 || BoothScreens.DisplayScale != 1f)
    {
      contentCanvas.LayoutTransform = new ScaleTransform(zoomFactor / FitScale / BoothScreens.DisplayScale, zoomFactor / FitScale / BoothScreens.DisplayScale);
    }
    else
    {
      contentCanvas.LayoutTransform = null;
    }
    BoothScreens.CurrentFitScale = FitScale;
  }

  /// <summary>
  /// The overlay activates immediately. Playback activates either immediately or, when
  /// BoothScreens.MediaStartDelay is non-zero, on the first tick of delayTimer.
  /// </summary>
  public override void Activate()
  {
    base.Activate();
    Overlay.Activate();
    if (BoothScreens.MediaStartDelay != TimeSpan.Zero)
    {
      if (delayTimer == null)
      {
        delayTimer = new DispatcherTimer();
        delayTimer.Tick += OnDelayTimerTick;
      }
      delayTimer.Interval = BoothScreens.MediaStartDelay;
      delayTimer.Start();
    }
    else
    {
      Playback.Activate();
    }
  }

  /// <summary>
  /// Stops the timer before activating, so one delayed Activate starts playback once instead of on
  /// every interval.
  /// </summary>
  private void OnDelayTimerTick(object x, EventArgs y)
  {
    delayTimer.Stop();
    Playback.Activate();
  }

  /// <summary>
  /// Keeps the base size, the Width property, the three canvases and the content canvas equal. The
  /// zoom is re-applied because FitScale depends on the width. SetHeight below mirrors this.
  /// </summary>
  public override void SetWidth(double x)
  {
    base.SetWidth(x);
    Width = x;
    backgroundCanvas.Width = x;
    maskCanvas.Width = x;
    foregroundCanvas.Width = x;
    if (contentCanvas != null)
    {
      contentCanvas.Width = x;
      ApplyZoom(zoomFactor);
    }
  }

  public override void SetHeight(double x)
  {
    base.SetHeight(x);
    Height = x;
    backgroundCanvas.Height = x;
    maskCanvas.Height = x;
    foregroundCanvas.Height = x;
    if (contentCanvas != null)
    {
      contentCanvas.Height = x;
      ApplyZoom(zoomFactor);
    }
  }

  /// <summary>
  /// Only the mask canvas and the overlay take the opacity; the foreground canvas keeps its own
  /// opacity.
  /// </summary>
  public override void SetOpacity(double x)
  {
    opacityValue = x;
    maskCanvas.Opacity = x;
    Overlay.SetOpacity(x);
  }

  /// <summary>
  /// Ids above 13 get a preset mask on the mask canvas only. Ids of 13 and below get an image-based
  /// mask brush, built separately for the mask canvas and for the overlay.
  /// </summary>
  public override void ApplyOpacityMask()
  {
    if (maskId > 13)
    {
      maskCanvas.OpacityMask = DrawableElement.GetPresetMask(maskId);
    }
    else
    {
      maskCanvas.OpacityMask = ImageLoader.GetMaskBrush(maskId, maskImagePath);
      Overlay.OpacityMask = ImageLoader.GetMaskBrush(maskId, maskImagePath);
    }
  }

  public override double GetMaskSoftness()
  {
    return 1.0;
  }

  public override void SetMaskStrength(double x)
  {
  }

  public override bool IsFlippedHorizontal()
  {
    return isFlippedX;
  }

  /// <summary>
  /// Flipping sets ScaleX to -1 and shifts the brush right by the current width so the mirrored
  /// image covers the element again. The overlay receives the same flag.
  /// </summary>
  public override void SetFlipHorizontal(bool x)
  {
    isFlippedX = x;
    if (isFlippedX)
    {
      flipTranslate.X = GetWidth();
      flipScale.ScaleX = -1.0;
      Overlay.SetFlipHorizontal(true);
    }
    else
    {
      flipTranslate.X = 0.0;
      flipScale.ScaleX = 1.0;
      Overlay.SetFlipHorizontal(false);
    }
  }

  public override bool IsFlippedVertical()
  {
    return isFlippedY;
  }

  public override void SetFlipVertical(bool x)
  {
    isFlippedY = x;
    if (isFlippedY)
    {
      flipTranslate.Y = GetHeight();
      flipScale.ScaleY = -1.0;
      Overlay.SetFlipVertical(true);
    }
    else
    {
      flipTranslate.Y = 0.0;
      flipScale.ScaleY = 1.0;
      Overlay.SetFlipVertical(false);
    }
  }

  /// <summary>
  /// Only background type 3, the media overlay case in UpdateBackground, is refreshed right after
  /// the source changes.
  /// </summary>
  public override void LoadSource(string x)
  {
    base.LoadSource(x);
    if (GetBackgroundType() == 3)
    {
      UpdateBackground();
    }
  }

  /// <summary>
  /// These change notifications go to both the base and the overlay, while the Apply* methods below
  /// go to the base and to Playback.
  /// </summary>
  public override void OnVolumeChanged(double x)
  {
    base.OnVolumeChanged(x);
    Overlay.OnVolumeChanged(x);
  }

  public override void OnSpeedChanged(double x)
  {
    base.OnSpeedChanged(x);
    Overlay.OnSpeedChanged(x);
  }

  public override void OnMutedChanged(bool x)
  {
    base.OnMutedChanged(x);
    Overlay.OnMutedChanged(x);
  }

  public override void OnTimeChanged(double x)
  {
    base.OnTimeChanged(x);
    Overlay.OnTimeChanged(x);
  }

  public override void OnAutoPlayChanged(bool x)
  {
    base.OnAutoPlayChanged(x);
    Overlay.OnAutoPlayChanged(x);
  }

  public override void ApplyMediaFlag(bool x)
  {
    base.ApplyMediaFlag(x);
    Playback.ApplyMediaFlag(x);
  }

  public override void ApplyMediaSource(string x)
  {
    base.ApplyMediaSource(x);
    Playback.ApplyMediaSource(x);
  }

  public override void ApplyMediaValue(double x)
  {
    base.ApplyMediaValue(x);
    Playback.ApplyMediaValue(x);
  }

  public override void ApplyMediaPosition(double x)
  {
    base.ApplyMediaPosition(x);
    Playback.ApplyMediaPosition(x);
  }

  public override void ApplyMediaEnabled(bool x)
  {
    base.ApplyMediaEnabled(x);
    Playback.ApplyMediaEnabled(x);
  }

  public override void ApplyMediaVolume(double x)
  {
    base.ApplyMediaVolume(x);
    Playback.ApplyMediaVolume(x);
  }

  /// <summary>
  /// Releases the overlay and playback and clears the frame and overlay brush images; imageBrush is
  /// left as is.
  /// </summary>
  public override void Release()
  {
    DetachMedia();
    frameBrush.ImageSource = null;
    overlayBrush.ImageSource = null;
  }

  public override void Refresh()
  {
    UpdateBackground();
  }

  /// <summary>
  /// The overlay is removed only while backgroundCanvas is its parent, so repeated calls do not try
  /// to remove it twice. Overlay.Release and Playback.Release still run on every call.
  /// </summary>
  private void DetachMedia()
  {
    if (Overlay != null)
    {
      if (Overlay.Parent == backgroundCanvas)
      {
        backgroundCanvas.Children.Remove(Overlay);
      }
      Overlay.Release();
    }
    if (Playback != null)
    {
      Playback.Release();
    }
  }

  /// <summary>
  /// Types 0, 1 and 2 detach the media and paint a solid colour, a gradient or an image. Type 3
  /// attaches the overlay and loads the media. Any other value matches no case and only updates the
  /// cached type.
  /// </summary>
  public override void UpdateBackground()
  {
    switch (GetBackgroundType())
    {
      case 0:
        DetachMedia();
        maskCanvas.Background = null;
        imageBrush.ImageSource = null;
        Background = new SolidColorBrush(GetBackgroundColor());
        break;
      case 1:
        DetachMedia();
        maskCanvas.Background = null;
        imageBrush.ImageSource = null;
        Background = ImageLoader.CreateGradient(GetGradientColor(), GetBackgroundColor(), GetGradientReversed());
        break;
      case 2:
        DetachMedia();
        Background = new SolidColorBrush(GetBackgroundColor());
        // The image is reloaded only when type, path, stretch mode, key or source differs from the
        // cached values, so switching to type 2 from another type always reloads.
        if (GetBackgroundType() != cachedBackgroundType || GetImagePath() != cachedImagePath || GetStretchMode() != cachedStretchMode || GetImageKey() != cachedImageKey || GetSourcePath() != cachedSourcePath)
        {
          Background = new SolidColorBrush(GetBackgroundColor());
          if (LoadImageBrush(GetImagePath(), ref imageBrush, GetStretchMode(), GetImageKey(), GetSourcePath()))
          {
            maskCanvas.Background = imageBrush;
            base.RegisterResource(GetImagePath(), null);
          }
          // The mask canvas is reset to the origin and made one unit larger than the element in
          // each direction.
          ElementExtensions.ResetPosition(maskCanvas);
          maskCanvas.Width = Width + 1.0;
          maskCanvas.Height = Height + 1.0;
          cachedImagePath = GetImagePath();
          cachedStretchMode = GetStretchMode();
          cachedImageKey = GetImageKey();
          cachedSourcePath = GetSourcePath();
        }
        break;
      case 3:
        {
          maskCanvas.Background = null;
          imageBrush.ImageSource = null;
          Background = new SolidColorBrush(GetBackgroundColor());
          Overlay.SetStretchMode(GetStretchMode());
          // The overlay is inserted only once. It is sized to the element, and z-index 0 against 1
          // keeps it under the foreground canvas.
          if (Overlay.Parent == null)
          {
            backgroundCanvas.Children.Add(Overlay);
            Overlay.SetWidth(Width);
            Overlay.SetHeight(Height);
            Panel.SetZIndex(Overlay, 0);
            Panel.SetZIndex(foregroundCanvas, 1);
          }
          // An empty source leaves any media the overlay already holds in place.
          if (GetSourcePath() != string.Empty)
          {
            Overlay.LoadSource(GetSourcePath());
            base.RegisterResource(GetSourcePath(), null);
          }
          break;
        }
    }
    // Runs after every case, so the image branch can tell when the type has just changed.
    cachedBackgroundType = GetBackgroundType();
  }

  public override double GetLeftMargin()
  {
    return base.GetLeftMargin();
  }

  /// <summary>
  /// The margin and layer setters write the fields directly instead of calling the base setters.
  /// </summary>
  public override void SetLeftMargin(double x)
  {
    leftMargin = x;
  }

  public override double GetBaseTopMargin()
  {
    return base.GetBaseTopMargin();
  }

  public override void SetTopMargin(double x)
  {
    topMargin = x;
  }

  public override int GetLayer()
  {
    return base.GetLayer();
  }

  public override void SetLayer(int x)
  {
    LayerIndex = x;
  }

  public bool GetFirstToggle()
  {
    return IsFirstToggleOn;
  }

  /// <summary>
  /// Only in interactive mode is the value kept and forwarded to MonitorOne. Otherwise the toggle
  /// is forced off and the monitor is not told. The second and third toggles follow the same rule
  /// with their own monitors.
  /// </summary>
  public void SetFirstToggle(bool x)
  {
    if (IsInteractive)
    {
      IsFirstToggleOn = x;
      BoothScreens.MonitorOne.SetState(x);
      return;
    }
    IsFirstToggleOn = false;
  }

  public bool GetSecondToggle()
  {
    return IsSecondToggleOn;
  }

  public void SetSecondToggle(bool x)
  {
    if (IsInteractive)
    {
      IsSecondToggleOn = x;
      BoothScreens.MonitorTwo.SetState(x);
      return;
    }
    IsSecondToggleOn = false;
  }

  public bool GetThirdToggle()
  {
    return IsThirdToggleOn;
  }

  public void SetThirdToggle(bool x)
  {
    if (IsInteractive)
    {
      IsThirdToggleOn = x;
      BoothScreens.MonitorThree.SetState(x);
      return;
    }
    IsThirdToggleOn = false;
  }

  /// <summary>
  /// Each line is a looked-up key prefix followed by the value. The layout and video times are
  /// written twice: first rounded to int with 0 raised to 1, then as the raw double.
  /// Convert.ToInt32 rounds half to even, so 60.5 becomes 60 and 0.4 becomes 0 and then 1. If the
  /// lines are applied in the order written, the later raw value replaces the rounded one.
  /// </summary>
  public override string DescribeState()
  {
    StringBuilder x = new StringBuilder();
    x.AppendLine(base.DescribeState());
    x.AppendLine(StringResolver.LookupString(1204605113) + IsInteractive);
    x.AppendLine(StringResolver.LookupString(1204602315) + GetSourcePath());
    x.AppendLine(StringResolver.LookupString(1204605074) + (int)GetViewMode());
    x.AppendLine(StringResolver.LookupString(1204605154) + showDetails);
    x.AppendLine(StringResolver.LookupString(1204605174) + IsLocked);
    x.AppendLine(StringResolver.LookupString(1204605129) + (int)GetViewState());
    int num = Convert.ToInt32(GetLayoutTime());
    if (num == 0)
    {
      num = 1;
    }
    x.AppendLine(StringResolver.LookupString(1204605148) + num);
    num = Convert.ToInt32(GetVideoTime());
    if (num == 0)
    {
      num = 1;
    }
    x.AppendLine(StringResolver.LookupString(1204604971) + num);
    x.AppendLine(StringResolver.LookupString(1204604987) + GetLayoutTime());
    x.AppendLine(StringResolver.LookupString(1204604939) + GetVideoTime());
    x.AppendLine(GetSettingsText(true));
    x.AppendLine(StringResolver.LookupString(1204604956) + GetMediaEnabled());
    x.AppendLine(StringResolver.LookupString(1204613570) + GetBackgroundColor());
    x.AppendLine(StringResolver.LookupString(1204613556) + GetFillEnabled());
    x.AppendLine(StringResolver.LookupString(1204613509) + GetMediaPosition());
    x.AppendLine(StringResolver.LookupString(1204613527) + GetMediaValue());
    x.AppendLine(StringResolver.LookupString(1204613610) + GetMediaVolume());
    x.AppendLine(StringResolver.LookupString(1204605036) + IsGridVisible);
    x.AppendLine(StringResolver.LookupString(1204605055) + IsRulerVisible);
    x.AppendLine(StringResolver.LookupString(1204605008) + IsGuideVisible);
    x.AppendLine(StringResolver.LookupString(1204606881) + IsShadowEnabled);
    x.AppendLine(StringResolver.LookupString(1204606896) + IsBorderEnabled);
    x.AppendLine(StringResolver.LookupString(1204606850) + IsAnimated);
    x.AppendLine(StringResolver.LookupString(1204606866) + IsPreviewEnabled);
    x.AppendLine(StringResolver.LookupString(1204606946) + IsOutlineVisible);
    x.AppendLine(StringResolver.LookupString(1204606960) + GetFirstToggle());
    x.AppendLine(StringResolver.LookupString(1204606914) + GetSecondToggle());
    x.AppendLine(StringResolver.LookupString(1204606932) + GetThirdToggle());
    // The detail lines appear only when print mode is on.
    if (showDetails)
    {
      x.AppendLine(StringResolver.LookupString(1204606758) + GetCaption());
      x.AppendLine(StringResolver.LookupString(1204606775) + GetPageWidth());
      x.AppendLine(StringResolver.LookupString(1204606731) + GetPageHeight());
      x.AppendLine(StringResolver.LookupString(1204606751) + GetPortrait());
      x.AppendLine(StringResolver.LookupString(1204606832) + IsZoomSaved);
      x.AppendLine(StringResolver.LookupString(1204606847) + ZoomSlot);
    }
    // The page flags come last and use literal keys rather than looked-up ones.
    x.Append(DescribePageFlags());
    return x.ToString();
  }

  /// <summary>
  /// Keys are compared in order and the first match wins. Keys not matched here go to ApplyPageFlag
  /// and then to the base class. Convert.ToBoolean and Convert.ToInt32 throw FormatException on
  /// text they cannot parse.
  /// </summary>
  public override void SetProperty(string x, string y)
  {
    if (x == StringResolver.LookupString(1204606799))
    {
      SetViewMode((AnimationKind)Convert.ToInt32(y));
      return;
    }
    // This key stores the inverse of its value, whereas the next one stores the value as is; both
    // write IsInteractive.
    if (x == StringResolver.LookupString(1204606814))
    {
      IsInteractive = !Convert.ToBoolean(y);
      return;
    }
    if (x == StringResolver.LookupString(1204606644))
    {
      IsInteractive = Convert.ToBoolean(y);
      return;
    }
    if (x == StringResolver.LookupString(1204606604))
    {
      SetPrintMode(Convert.ToBoolean(y));
      return;
    }
    // Setting the lock also clears MainWindow.Keyword.
    if (x == StringResolver.LookupString(1204606623))
    {
      IsLocked = Convert.ToBoolean(y);
      MainWindow.Keyword = string.Empty;
      return;
    }
    if (x == StringResolver.LookupString(1204606705))
    {
      SetViewState((ViewState)Convert.ToInt32(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606659))
    {
      SetLayoutTime(Convert.ToInt32(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606673))
    {
      SetVideoTime(Convert.ToInt32(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606496))
    {
      SetLayoutTime(BoothScreens.ParseDouble(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606511))
    {
      SetVideoTime(BoothScreens.ParseDouble(y));
      return;
    }
    // Keys that HandleMediaProperty accepts never reach the media branches below it.
    if (HandleMediaProperty(x, y))
    {
      return;
    }
    if (x == StringResolver.LookupString(1204606527))
    {
      ApplyMediaFlag(Convert.ToBoolean(y));
      return;
    }
    if (x == StringResolver.LookupString(1204570310))
    {
      ApplyMediaSource(y);
      return;
    }
    if (x == StringResolver.LookupString(1204613587))
    {
      ApplyMediaEnabled(Convert.ToBoolean(y));
      return;
    }
    if (x == StringResolver.LookupString(1204613411))
    {
      ApplyMediaPosition(BoothScreens.ParseDouble(y));
      return;
    }
    if (x == StringResolver.LookupString(1204613428))
    {
      ApplyMediaValue(BoothScreens.ParseDouble(y));
      return;
    }
    if (x == StringResolver.LookupString(1204613382))
    {
      ApplyMediaVolume(BoothScreens.ParseDouble(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606478))
    {
      IsGridVisible = Convert.ToBoolean(y);
      return;
    }
    // The ruler, guide and colour mode keys are consumed even when the license check fails. The
    // value is then dropped and does not fall through to the base class.
    if (x == StringResolver.LookupString(1204606560))
    {
      if (BoothScreens.IsLicensedFor(2, false, true))
      {
        IsRulerVisible = Convert.ToBoolean(y);
      }
    }
    else if (x == StringResolver.LookupString(1204606576))
    {
      if (BoothScreens.IsLicensedFor(2, false, true))
      {
        IsGuideVisible = Convert.ToBoolean(y);
      }
    }
    else
    {
      if (x == StringResolver.LookupString(1204606528))
      {
        IsShadowEnabled = Convert.ToBoolean(y);
        return;
      }
      if (x == StringResolver.LookupString(1204606542))
      {
        IsBorderEnabled = Convert.ToBoolean(y);
        return;
      }
      if (x == StringResolver.LookupString(1204606559))
      {
        IsAnimated = Convert.ToBoolean(y);
        return;
      }
      if (x == StringResolver.LookupString(1204606382))
      {
        IsPreviewEnabled = Convert.ToBoolean(y);
        return;
      }
      if (x == StringResolver.LookupString(1204606397))
      {
        IsOutlineVisible = Convert.ToBoolean(y);
        return;
      }
      if (x == StringResolver.LookupString(1204606346))
      {
        SetFirstToggle(Convert.ToBoolean(y));
        return;
      }
      if (x == StringResolver.LookupString(1204606363))
      {
        SetSecondToggle(Convert.ToBoolean(y));
        return;
      }
      if (x == StringResolver.LookupString(1204606444))
      {
        SetThirdToggle(Convert.ToBoolean(y));
        return;
      }
      if (x == StringResolver.LookupString(1204606461))
      {
        SetCaption(y);
        return;
      }
      if (x == StringResolver.LookupString(1204606413))
      {
        SetPageWidth(BoothScreens.ParseDouble(y));
        return;
      }
      if (x == StringResolver.LookupString(1204606240))
      {
        SetPageHeight(BoothScreens.ParseDouble(y));
        return;
      }
      if (x == StringResolver.LookupString(1204606259))
      {
        SetPortrait(Convert.ToBoolean(y));
        return;
      }
      if (x == StringResolver.LookupString(1204606211))
      {
        IsZoomSaved = Convert.ToBoolean(y);
        return;
      }
      if (x == StringResolver.LookupString(1204606225))
      {
        ZoomSlot = Convert.ToInt32(y);
        // The slot is mirrored only if IsZoomSaved is already true. DescribeState writes the
        // IsZoomSaved line before the ZoomSlot line, so an in-order load mirrors it.
        if (IsZoomSaved)
        {
          MainWindow.SavedZoomSlot = ZoomSlot;
        }
      }
      else if (x == StringResolver.LookupString(1204570389))
      {
        if (BoothScreens.IsLicensedFor(2, false, true))
        {
          SetColorMode(Convert.ToInt32(y));
          // Refresh re-runs UpdateBackground so the new colour mode shows at once.
          Refresh();
        }
      }
      else if (!ApplyPageFlag(x, y))
      {
        base.SetProperty(x, y);
      }
    }
  }

  public override void ApplyCursor(Cursor x)
  {
    base.ApplyCursor(x);
  }

  /// <summary>
  /// Sets background type 3 and the default colours and geometry. UpdateBackground is not called
  /// here, so the background changes on the next Refresh or LoadSource.
  /// </summary>
  public void ResetDefaults()
  {
    SetColorMode(0);
    SetImageKey(0);
    SetGradientMode(0);
    SetBackgroundType(3);
    SetBackgroundColor(Colors.Gray);
    SetGradientColor(Color.FromRgb(54, 54, 54));
    SetFillEnabled(true);
    SetBorderWidth(0);
    SetOpacity(1.0);
    SetRotation(0);
    SetMaskStrength(0.5);
    SetFlipHorizontal(false);
    SetFlipVertical(false);
  }

  /// <summary>
  /// The base is reset first, then the defaults and all flags. After Overlay.Reset and
  /// Playback.Reset, the playback values are set explicitly. The size is set last so the zoom is
  /// re-applied with the default dimensions, and the page flags are cleared at the end.
  /// </summary>
  public override void Reset()
  {
    base.Reset();
    ResetDefaults();
    IsFirstToggleOn = false;
    IsSecondToggleOn = false;
    IsThirdToggleOn = false;
    IsGridVisible = false;
    IsRulerVisible = false;
    IsGuideVisible = false;
    IsShadowEnabled = false;
    IsBorderEnabled = false;
    IsAnimated = false;
    IsPreviewEnabled = false;
    IsInitialized = false;
    IsOutlineVisible = false;
    SetPrintMode(false);
    Overlay.Reset();
    Playback.Reset();
    IsModified = false;
    SetLeftMargin(0.5);
    SetTopMargin(1.0);
    SetBaseOffset(0.0);
    viewMode = AnimationKind.All;
    SetViewState(ViewState.Stop);
    SetLayoutTime(60.0);
    IsLocked = false;
    Overlay.SetStretchMode(3);
    Playback.ApplyMediaSource(string.Empty);
    Playback.ApplyMediaEnabled(false);
    Playback.ApplyMediaPosition(1.0);
    Playback.ApplyMediaValue(0.5);
    Playback.ApplyMediaVolume(0.0);
    SetFlipHorizontal(false);
    SetFlipVertical(false);
    SetWidth(BoothScreens.DefaultElementWidth);
    SetHeight(BoothScreens.DefaultElementHeight);
    IsZoomSaved = false;
    ZoomSlot = 1;
    ResetPageFlags();
  }

  /// <summary>
  /// Acts only when the page width is zero and takes the page size from the PrintJob offsets. Each
  /// setter re-runs RefreshLayout, so the layout is recomputed once per setter and the second pass
  /// uses both values.
  /// </summary>
  public void EnsureScale()
  {
    if (GetPageWidth() == 0.0)
    {
      SetPageWidth(PrintJob.marginOffsetX);
      SetPageHeight(PrintJob.marginOffsetY);
    }
  }
  // The canvas the elements of the screen are placed on
  public Canvas Surface
  {
    get
    {
      return foregroundCanvas;
    }
  }

  // The screen flashes when a photo is taken
  public void SetFlashEnabled(bool x)
  {
    IsFlashEnabled = x;
  }

  // The page transition is the animation of the screen
  public override int GetTransitionType()
  {
    return (int)GetViewMode();
  }

  /// <summary>
  /// Clears the same sixteen values that DescribePageFlags writes and ApplyPageFlag reads.
  /// </summary>
  private void ResetPageFlags()
  {
    KeyboardEnabled = false;
    TimeoutEnabled = false;
    AllowTouch = false;
    AllowScroll = false;
    IsFixed = false;
    IsProtected = false;
    IsKioskMode = false;
    LoopsForever = false;
    IsUnattended = false;
    NeedsNext = false;
    IsOverlay = false;
    IsEditable = false;
    IsDefined = false;
    IsFlashEnabled = false;
    StartScreen = string.Empty;
    TimeoutAction = MediaKind.Nothing;
  }

  // Settings of the screen that have no key of their own in the string table
  private string DescribePageFlags()
  {
    // Booleans are written as True or False, which Convert.ToBoolean reads back. TimeoutAction is
    // written as its int value, and each key matches a case in ApplyPageFlag.
    StringBuilder x = new StringBuilder();
    x.AppendLine("KeyboardEnabled=" + KeyboardEnabled);
    x.AppendLine("TimeoutEnabled=" + TimeoutEnabled);
    x.AppendLine("AllowTouch=" + AllowTouch);
    x.AppendLine("AllowScroll=" + AllowScroll);
    x.AppendLine("Fixed=" + IsFixed);
    x.AppendLine("Protected=" + IsProtected);
    x.AppendLine("KioskMode=" + IsKioskMode);
    x.AppendLine("LoopsForever=" + LoopsForever);
    x.AppendLine("Unattended=" + IsUnattended);
    x.AppendLine("NeedsNext=" + NeedsNext);
    x.AppendLine("Overlay=" + IsOverlay);
    x.AppendLine("Editable=" + IsEditable);
    x.AppendLine("Defined=" + IsDefined);
    x.AppendLine("Flash=" + IsFlashEnabled);
    x.AppendLine("StartScreen=" + StartScreen);
    x.AppendLine("TimeoutAction=" + (int)TimeoutAction);
    return x.ToString();
  }

  /// <summary>
  /// The switch is case-sensitive. Returning true tells SetProperty the key was handled; false
  /// passes it on to the base class.
  /// </summary>
  private bool ApplyPageFlag(string x, string y)
  {
    switch (x)
    {
      case "KeyboardEnabled":
        KeyboardEnabled = Convert.ToBoolean(y);
        return true;
      case "TimeoutEnabled":
        TimeoutEnabled = Convert.ToBoolean(y);
        return true;
      case "AllowTouch":
        AllowTouch = Convert.ToBoolean(y);
        return true;
      case "AllowScroll":
        AllowScroll = Convert.ToBoolean(y);
        return true;
      case "Fixed":
        IsFixed = Convert.ToBoolean(y);
        return true;
      case "Protected":
        IsProtected = Convert.ToBoolean(y);
        return true;
      case "KioskMode":
        IsKioskMode = Convert.ToBoolean(y);
        return true;
      case "LoopsForever":
        LoopsForever = Convert.ToBoolean(y);
        return true;
      case "Unattended":
        IsUnattended = Convert.ToBoolean(y);
        return true;
      case "NeedsNext":
        NeedsNext = Convert.ToBoolean(y);
        return true;
      case "Overlay":
        IsOverlay = Convert.ToBoolean(y);
        return true;
      case "Editable":
        IsEditable = Convert.ToBoolean(y);
        return true;
      case "Defined":
        IsDefined = Convert.ToBoolean(y);
        return true;
      case "Flash":
        IsFlashEnabled = Convert.ToBoolean(y);
        return true;
      case "StartScreen":
        StartScreen = y;
        return true;
      case "TimeoutAction":
        TimeoutAction = (MediaKind)Convert.ToInt32(y);
        return true;
    }
    return false;
  }
}
