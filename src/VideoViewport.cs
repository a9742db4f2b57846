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
  private bool showDetails;
  private double contentWidth;
  private double contentHeight;
  private bool portrait;
  public bool IsZoomSaved;
  public Canvas contentCanvas;
  public MediaPreviewControl Overlay;
  public PlaybackController Playback;
  public Canvas backgroundCanvas = new Canvas();
  public Canvas foregroundCanvas = new Canvas();
  public Canvas maskCanvas = new Canvas();
  private readonly TransformGroup transformGroup = new TransformGroup();
  private readonly ScaleTransform flipScale = new ScaleTransform();
  private readonly TranslateTransform flipTranslate = new TranslateTransform();
  private AnimationKind viewMode;
  private bool stretched;
  private bool autoPlay;
  private bool repeating;
  private ViewState fitMode = ViewState.Stop;
  private double zoomStep = 60.0;
  private double rotationStep = 60.0;
  private DispatcherTimer delayTimer;
  public bool IsInteractive = true;
  private string caption = string.Empty;
  public int ZoomSlot = 1;
  private double zoomFactor = 1.0;

  public VideoViewport(MediaElement x)
  {
    Overlay = new MediaPreviewControl();
    Playback = new PlaybackController(x);
    layoutMode = LayoutMode.Video;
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

  public bool GetShowDetails()
  {
    return showDetails;
  }

  public void SetShowDetails(bool x)
  {
    showDetails = x;
  }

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
      ApplyWidth(2000.0);
      ApplyHeight(num2 * GetWidth() / num);
      return;
    }
    ApplyHeight(2000.0);
    ApplyWidth(num * GetHeight() / num2);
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

  public double GetContentWidth()
  {
    return contentWidth;
  }

  public void SetContentWidth(double x)
  {
    contentWidth = x;
    RefreshLayout();
  }

  public double GetContentHeight()
  {
    return contentHeight;
  }

  public void SetContentHeight(double x)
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

  public ViewState GetFitMode()
  {
    return fitMode;
  }

  public void SetFitMode(ViewState x)
  {
    fitMode = x;
  }

  public double GetZoomStep()
  {
    return zoomStep;
  }

  public void SetZoomStep(double x)
  {
    zoomStep = x;
  }

  public double GetRotationStep()
  {
    return rotationStep;
  }

  public void SetRotationStep(double x)
  {
    rotationStep = x;
  }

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
      FitScale = 1.0;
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

  public override void StartLoading()
  {
    PrepareLoad();
    Overlay.OnActivated();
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
      Playback.StartLoading();
    }
  }

  private void OnDelayTimerTick(object x, EventArgs y)
  {
    delayTimer.Stop();
    Playback.StartLoading();
  }

  public override void ApplyWidth(double x)
  {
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

  public override void ApplyHeight(double x)
  {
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

  public override void ApplyOpacity(double x)
  {
    opacityValue = x;
    maskCanvas.Opacity = x;
    Overlay.ApplyOpacity(x);
  }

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

  public override bool GetFlippedX()
  {
    return isFlippedX;
  }

  public override void SetFlippedX(bool x)
  {
    isFlippedX = x;
    if (isFlippedX)
    {
      flipTranslate.X = GetWidth();
      flipScale.ScaleX = -1.0;
      Overlay.SetFlippedX(true);
    }
    else
    {
      flipTranslate.X = 0.0;
      flipScale.ScaleX = 1.0;
      Overlay.SetFlippedX(false);
    }
  }

  public override bool GetFlippedY()
  {
    return isFlippedY;
  }

  public override void SetFlippedY(bool x)
  {
    isFlippedY = x;
    if (isFlippedY)
    {
      flipTranslate.Y = GetHeight();
      flipScale.ScaleY = -1.0;
      Overlay.SetFlippedY(true);
    }
    else
    {
      flipTranslate.Y = 0.0;
      flipScale.ScaleY = 1.0;
      Overlay.SetFlippedY(false);
    }
  }

  public override void OnSourceChanged(string x)
  {
    base.OnSourceChanged(x);
    if (GetBackgroundType() == 3)
    {
      UpdateBackground();
    }
  }

  public override void ApplyOverlayValue(double x)
  {
    base.ApplyOverlayValue(x);
    Overlay.OnVolumeChanged(x);
  }

  public override void ApplyOverlayLevel(double x)
  {
    base.ApplyOverlayLevel(x);
    Overlay.ApplyOverlayLevel(x);
  }

  public override void ApplyOverlayFlag(bool x)
  {
    base.ApplyOverlayFlag(x);
    Overlay.OnMutedChanged(x);
  }

  public override void ApplyOverlayBorder(double x)
  {
    base.ApplyOverlayBorder(x);
    Overlay.OnTimeChanged(x);
  }

  public override void ApplyOverlayBorderFlag(bool x)
  {
    base.ApplyOverlayBorderFlag(x);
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

  public override void ReleaseMedia()
  {
    DetachMedia();
    frameBrush.ImageSource = null;
    overlayBrush.ImageSource = null;
  }

  public override void Refresh()
  {
    UpdateBackground();
  }

  private void DetachMedia()
  {
    if (Overlay != null)
    {
      if (Overlay.Parent == backgroundCanvas)
      {
        backgroundCanvas.Children.Remove(Overlay);
      }
      Overlay.ReleaseMedia();
    }
    if (Playback != null)
    {
      Playback.ReleaseMedia();
    }
  }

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
        if (GetBackgroundType() != cachedBackgroundType || GetImagePath() != cachedImagePath || GetStretchMode() != cachedStretchMode || GetImageKey() != cachedImageKey || GetSourcePath() != cachedSourcePath)
        {
          Background = new SolidColorBrush(GetBackgroundColor());
          if (LoadImageBrush(GetImagePath(), ref imageBrush, GetStretchMode(), GetImageKey(), GetSourcePath()))
          {
            maskCanvas.Background = imageBrush;
            base.RegisterResource(GetImagePath(), null);
          }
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
          if (Overlay.Parent == null)
          {
            backgroundCanvas.Children.Add(Overlay);
            Overlay.OnWidthChanged(Width);
            Overlay.OnHeightChanged(Height);
            Panel.SetZIndex(Overlay, 0);
            Panel.SetZIndex(foregroundCanvas, 1);
          }
          if (GetSourcePath() != string.Empty)
          {
            Overlay.LoadSource(GetSourcePath());
            base.RegisterResource(GetSourcePath(), null);
          }
          break;
        }
    }
    cachedBackgroundType = GetBackgroundType();
  }

  public override double GetLeftMargin()
  {
    return base.GetLeftMargin();
  }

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

  public override int GetLayerOrder()
  {
    return base.GetLayerOrder();
  }

  public override void SetLayerOrder(int x)
  {
    layerOrder = x;
  }

  public bool GetFirstToggle()
  {
    return IsFirstToggleOn;
  }

  public void SetFirstToggle(bool x)
  {
    if (IsInteractive)
    {
      IsFirstToggleOn = x;
      BoothScreens.FirstToggleControl.SetState(x);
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
      BoothScreens.SecondToggleControl.SetState(x);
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
      BoothScreens.ThirdToggleControl.SetState(x);
      return;
    }
    IsThirdToggleOn = false;
  }

  public override string DescribeState()
  {
    StringBuilder x = new StringBuilder();
    x.AppendLine(base.DescribeState());
    x.AppendLine(StringResolver.LookupString(1204605113) + IsInteractive);
    x.AppendLine(StringResolver.LookupString(1204602315) + GetSourcePath());
    x.AppendLine(StringResolver.LookupString(1204605074) + (int)GetViewMode());
    x.AppendLine(StringResolver.LookupString(1204605154) + showDetails);
    x.AppendLine(StringResolver.LookupString(1204605174) + IsLocked);
    x.AppendLine(StringResolver.LookupString(1204605129) + (int)GetFitMode());
    int num = Convert.ToInt32(GetZoomStep());
    if (num == 0)
    {
      num = 1;
    }
    x.AppendLine(StringResolver.LookupString(1204605148) + num);
    num = Convert.ToInt32(GetRotationStep());
    if (num == 0)
    {
      num = 1;
    }
    x.AppendLine(StringResolver.LookupString(1204604971) + num);
    x.AppendLine(StringResolver.LookupString(1204604987) + GetZoomStep());
    x.AppendLine(StringResolver.LookupString(1204604939) + GetRotationStep());
    x.AppendLine(DescribeCommon(true));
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
    if (showDetails)
    {
      x.AppendLine(StringResolver.LookupString(1204606758) + GetCaption());
      x.AppendLine(StringResolver.LookupString(1204606775) + GetContentWidth());
      x.AppendLine(StringResolver.LookupString(1204606731) + GetContentHeight());
      x.AppendLine(StringResolver.LookupString(1204606751) + GetPortrait());
      x.AppendLine(StringResolver.LookupString(1204606832) + IsZoomSaved);
      x.AppendLine(StringResolver.LookupString(1204606847) + ZoomSlot);
    }
    return x.ToString();
  }

  public override void ApplyProperty(string x, string y)
  {
    if (x == StringResolver.LookupString(1204606799))
    {
      SetViewMode((AnimationKind)Convert.ToInt32(y));
      return;
    }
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
      SetShowDetails(Convert.ToBoolean(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606623))
    {
      IsLocked = Convert.ToBoolean(y);
      MainWindow.Keyword = string.Empty;
      return;
    }
    if (x == StringResolver.LookupString(1204606705))
    {
      SetFitMode((ViewState)Convert.ToInt32(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606659))
    {
      SetZoomStep(Convert.ToInt32(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606673))
    {
      SetRotationStep(Convert.ToInt32(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606496))
    {
      SetZoomStep(BoothScreens.ParseDouble(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606511))
    {
      SetRotationStep(BoothScreens.ParseDouble(y));
      return;
    }
    if (ApplyCommonProperty(x, y))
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
      ApplyMediaVolume(Convert.ToInt32(y));
      return;
    }
    if (x == StringResolver.LookupString(1204606478))
    {
      IsGridVisible = Convert.ToBoolean(y);
      return;
    }
    if (x == StringResolver.LookupString(1204606560))
    {
      if (BoothScreens.IsFeatureAvailable(2, false, true))
      {
        IsRulerVisible = Convert.ToBoolean(y);
      }
    }
    else if (x == StringResolver.LookupString(1204606576))
    {
      if (BoothScreens.IsFeatureAvailable(2, false, true))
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
        SetContentWidth(BoothScreens.ParseDouble(y));
        return;
      }
      if (x == StringResolver.LookupString(1204606240))
      {
        SetContentHeight(BoothScreens.ParseDouble(y));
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
        if (IsZoomSaved)
        {
          MainWindow.SavedZoomSlot = ZoomSlot;
        }
      }
      else if (x == StringResolver.LookupString(1204570389))
      {
        if (BoothScreens.IsFeatureAvailable(2, false, true))
        {
          SetColorMode(Convert.ToInt32(y));
          Refresh();
        }
      }
      else
      {
        base.ApplyProperty(x, y);
      }
    }
  }

  public override void SetCursor(Cursor x)
  {
    base.SetCursor(x);
  }

  public void ResetDefaults()
  {
    SetColorMode(0);
    SetImageKey(0);
    SetGradientMode(0);
    SetBackgroundType(3);
    SetBackgroundColor(Colors.Gray);
    SetGradientColor(Color.FromRgb(54, 54, 54));
    SetFillEnabled(true);
    SetBorderThickness(0);
    ApplyOpacity(1.0);
    SetRotation(0);
    SetMaskStrength(0.5);
    SetFlippedX(false);
    SetFlippedY(false);
  }

  public override void ResetState()
  {
    base.ResetState();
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
    SetShowDetails(false);
    Overlay.ResetView();
    Playback.ResetState();
    isModified = false;
    SetLeftMargin(0.5);
    SetTopMargin(1.0);
    SetBaseOffset(0.0);
    viewMode = AnimationKind.All;
    SetFitMode(ViewState.Stop);
    SetZoomStep(60.0);
    IsLocked = false;
    Overlay.SetStretchMode(3);
    Playback.ApplyMediaSource(string.Empty);
    Playback.ApplyMediaEnabled(false);
    Playback.ApplyMediaPosition(1.0);
    Playback.ApplyMediaValue(0.5);
    Playback.ApplyMediaVolume(0.0);
    SetFlippedX(false);
    SetFlippedY(false);
    ApplyWidth(BoothScreens.DefaultElementWidth);
    ApplyHeight(BoothScreens.DefaultElementHeight);
    IsZoomSaved = false;
    ZoomSlot = 1;
  }

  public void EnsureScale()
  {
    if (GetContentWidth() == 0.0)
    {
      SetContentWidth(PrintJob.marginOffsetX);
      SetContentHeight(PrintJob.marginOffsetY);
    }
  }
}
