using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Editor
{
  public sealed class VideoColorWindow : Window, System.Windows.Markup.IComponentConnector
  {

    public bool Confirmed;
    bool useSharedSettings;

    string videoFile, framePath, maskPath;

    public VideoColorWindow(string path, bool shared)
    {
      InitializeComponent();

      ThemeManager.ApplyWpfThemeTo(this, RootCanvas);
      if (ThemeManager.IsDarkTheme) RootCanvas.Background = new SolidColorBrush(Color.FromRgb(44, 44, 47));

      Title = ThemeManager.GetLocalizedString(6070);

      ThresholdSlider.SetRange(0.01, 1, 0.01, 2);
      ToleranceSlider.SetRange(0, 1, 0.01, 2);

      videoFile = path;
      useSharedSettings = shared;
      LoadSettings(videoFile, useSharedSettings);

      UpdateSwatch();
      ThresholdSlider.SetNumber(ThresholdValue);
      ToleranceSlider.SetNumber(ToleranceValue);

      Player.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
      Player.Source = new Uri(videoFile);
      Player.ScrubbingEnabled = true;
      framePath = BoothScreens.DataFolder + StringResolver.LookupString(1204641565);
      maskPath = BoothScreens.DataFolder + StringResolver.LookupString(1204641644);
      SourceImage.Source = ImageLoader.LoadImage(BoothScreens.AppFolder + StringResolver.LookupString(1204641659));

      ElementExtensions.Hide(PlayPauseButton);

      kDispatcherTimer.Interval = TimeSpan.FromSeconds(0.25);
      kDispatcherTimer.Tick += OnTimerTick;

      Player.Play();
      kInitializing = false;
    }

    private void UpdatePreview()
    {
      var imageRipper = new MediaConverter();
      imageRipper.PrepareTileSheet(framePath, maskPath);

      OverlayImage.Source = ImageLoader.LoadImage(maskPath);
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
      kDispatcherTimer.Stop();
      ElementExtensions.SaveAsImage(Player, framePath, 1, 1, 90, null);
      UpdatePreview();
    }

    public static byte[] RgbValues = new byte[3];
    public static double ThresholdValue = 0.3;
    public static double ToleranceValue = 0.2;

    static string settingsFileName = StringResolver.LookupString(1204641608);

    public static string RgbHex()
    {
      return BitConverter.ToString(RgbValues).Replace(StringResolver.LookupString(1204552306), string.Empty);
    }

    public static void LoadSettings(string path, bool shared)
    {
      if (shared) path = BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204641623);

      path += settingsFileName;

      if (File.Exists(path))
      {
        var strings = File.ReadAllLines(path);

        RgbValues[0] = Convert.ToByte(strings[1]);
        RgbValues[1] = Convert.ToByte(strings[2]);
        RgbValues[2] = Convert.ToByte(strings[3]);
        ThresholdValue = BoothScreens.ParseDouble(strings[4]);
        ToleranceValue = BoothScreens.ParseDouble(strings[5]);
      }
      else
      {
        RgbValues[0] = 0;
        RgbValues[1] = 255;
        RgbValues[2] = 0;
        ThresholdValue = 0.3;
        ToleranceValue = 0.2;
      }
    }

    private void SaveSettings()
    {
      var path = videoFile;
      if (useSharedSettings) path = BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204641623);
      File.WriteAllText(path + settingsFileName, StringResolver.LookupString(1204641441) + RgbValues[0].ToString() + StringResolver.LookupString(1204576752) + RgbValues[1].ToString() + StringResolver.LookupString(1204576752) + RgbValues[2].ToString() + StringResolver.LookupString(1204576752) + ThresholdValue.ToString() + StringResolver.LookupString(1204576752) + ToleranceValue.ToString());
    }

    private void OnConfirmClick(object sender, RoutedEventArgs e)
    {
      SaveSettings();
      Confirmed = true;
      Close();
    }

    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
      Close();
    }

    private void OnPlayPauseClick(object sender, RoutedEventArgs e)
    {
      if (kIsPlaying)
      {
        Player.Pause();
        PlayPauseButton.Content = StringResolver.LookupString(1204641451);
        kDispatcherTimer.Stop();
      }
      else
      {
        Player.Play();
        PlayPauseButton.Content = StringResolver.LookupString(1204641460);
        kDispatcherTimer.Start();
      }
      kIsPlaying = !kIsPlaying;
    }

    void OnThresholdChanged(IItemView sender, double value, bool isInternal)
    {
      if (!kInitializing && !isInternal)
      {
        ThresholdValue = value;
        UpdatePreview();
      }
    }
    void OnToleranceChanged(IItemView sender, double value, bool isInternal)
    {
      if (!kInitializing && !isInternal)
      {
        ToleranceValue = value;
        UpdatePreview();
      }
    }

    private void OnPlayerMouseUp(object sender, MouseButtonEventArgs e)
    {
      var mousePosition = e.GetPosition(Player);
      using (var bitmap = new System.Drawing.Bitmap(framePath))
      {
        var pixelColor = bitmap.GetPixel((int)mousePosition.X, (int)mousePosition.Y);

        RgbValues[0] = pixelColor.R;
        RgbValues[1] = pixelColor.G;
        RgbValues[2] = pixelColor.B;
      }

      UpdateSwatch();
      UpdatePreview();
    }

    private void UpdateSwatch()
    {
      ColorSwatch.Background = new SolidColorBrush(Color.FromRgb(RgbValues[0], RgbValues[1], RgbValues[2]));
    }

    private void OnClosing(object sender, CancelEventArgs e)
    {
      kDispatcherTimer.Stop();
    }

    private void OnMediaOpened(object sender, RoutedEventArgs e)
    {
      SeekBar.Minimum = 0;
      SeekBar.Maximum = Player.NaturalDuration.TimeSpan.TotalSeconds;
      Player.Pause();
      kDispatcherTimer.Start();
    }

    private void OnSeekChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      kDispatcherTimer.Stop();
      Player.Position = TimeSpan.FromSeconds(SeekBar.Value);
      kDispatcherTimer.Start();
    }
    [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
      {
        return;
      }
      this._contentLoaded = true;
      Uri resourceLocater = new Uri(StringResolver.LookupString(1204641469), UriKind.Relative);
      System.Windows.Application.LoadComponent(this, resourceLocater);
      ComponentLinker.Link(this, ConnectionNames);
    }

    // Connection ids of VideoViewer.xaml (see ComponentLinker).
    static readonly string[] ConnectionNames = new string[]
    {
      null, "RootCanvas", "ConfirmButton", "CancelButton", "Player", "PlayPauseButton", "StatusLabel", "ThresholdSlider",
      "ThresholdLabel", "ToleranceSlider", "ColorSwatch", "SourceImage", "OverlayImage", "SeekBar"
    };

    [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal Delegate CreateHandler(Type delegateType, string handler)
    {
      return Delegate.CreateDelegate(delegateType, this, handler);
    }

    [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
      switch (connectionId)
      {
      case 1:
        ((VideoColorWindow)target).Closing += new CancelEventHandler(this.OnClosing);
        return;
      case 2:
        this.RootCanvas = (Canvas)target;
        return;
      case 3:
        this.ConfirmButton = (Button)target;
        this.ConfirmButton.Click += new RoutedEventHandler(this.OnConfirmClick);
        return;
      case 4:
        this.CancelButton = (Button)target;
        this.CancelButton.Click += new RoutedEventHandler(this.OnCancelClick);
        return;
      case 5:
        this.Player = (MediaElement)target;
        this.Player.MouseLeftButtonUp += new MouseButtonEventHandler(this.OnPlayerMouseUp);
        this.Player.MediaOpened += new RoutedEventHandler(this.OnMediaOpened);
        return;
      case 6:
        this.PlayPauseButton = (Button)target;
        this.PlayPauseButton.Click += new RoutedEventHandler(this.OnPlayPauseClick);
        return;
      case 7:
        this.StatusLabel = (Label)target;
        return;
      case 8:
        this.ThresholdSlider = (IItemView)target;
        this.ThresholdSlider.ValueChanged += new IItemView.ValueChangedHandler(this.OnThresholdChanged);
        return;
      case 9:
        this.ThresholdLabel = (Label)target;
        return;
      case 10:
        this.ToleranceSlider = (IItemView)target;
        this.ToleranceSlider.ValueChanged += new IItemView.ValueChangedHandler(this.OnToleranceChanged);
        return;
      case 11:
        this.ColorSwatch = (Label)target;
        return;
      case 12:
        this.SourceImage = (Image)target;
        return;
      case 13:
        this.OverlayImage = (Image)target;
        return;
      case 14:
        this.SeekBar = (ScrollBar)target;
        this.SeekBar.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.OnSeekChanged);
        return;
      }
      this._contentLoaded = true;
    }

    bool kIsPlaying = true;

    private readonly DispatcherTimer kDispatcherTimer = new DispatcherTimer();

    internal Canvas RootCanvas;

    internal Button ConfirmButton;

    internal Button CancelButton;

    internal MediaElement Player;

    internal Button PlayPauseButton;

    internal Label StatusLabel;

    internal IItemView ThresholdSlider;

    internal Label ThresholdLabel;

    internal IItemView ToleranceSlider;

    internal Label ColorSwatch;

    internal Image SourceImage;

    internal Image OverlayImage;

    internal ScrollBar SeekBar;

    private bool _contentLoaded;

    bool kInitializing = true;
  }
}
