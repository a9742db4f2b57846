/*
 * Plays one media file inside a layout element through one of three backends: the VideoGrabberWPF
 * component, a MediaElement shown directly, or a MediaPlayer whose frames a timer draws into a
 * bitmap. The backend is fixed by BoothScreens.UseVideoGrabber at construction, and between the
 * other two by UsesFrameRendering through SwitchBackend. LoadSource picks the file, StartPlayback
 * starts it once, and each backend's end event leads to OnPlaybackFinished, which loops, delays or
 * stops. In frame-rendering mode each tick renders the video (and an unlicensed watermark) and
 * keys pixels to transparent. The result then goes either to frameImage or, when a region uses
 * this element as its source, to CurrentFrame.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;
using Editor;
using VidGrabNoForm;

public sealed class MediaPreviewControl : DrawableElement
{
    /// <summary>
    /// Shared by all instances and built only by the first constructor call; drawn centred on
    /// rendered frames when the license check fails.
    /// </summary>
    private static FormattedText watermarkText;

    /// <summary>
    /// Set by SaveFrame when a region in MainWindow.Regions uses this element as its source;
    /// cleared by Release.
    /// </summary>
    public System.Drawing.Bitmap CurrentFrame;

    public bool ShowOverlay;

    private EventHandler playbackEnded;

    /// <summary>
    /// Guards StartPlayback so it opens media only once; cleared when unlooped playback ends, on
    /// Release and on Reset, which lets the next StartPlayback start again.
    /// </summary>
    public bool IsPlaying;

    public bool AutoRepeat;

    public VideoGrabberWPF videoGrabber;

    public MediaElement mediaElement;

    private MediaPlayer mediaPlayer;

    /// <summary>
    /// Started by the grabber's end-of-stream event; its 10 ms tick runs OnPlaybackFinished from a
    /// dispatcher tick, and that method stops it again.
    /// </summary>
    private readonly DispatcherTimer endOfStreamTimer = new DispatcherTimer();

    /// <summary>
    /// Set to 2 by RestartMediaPlayer; each rendered frame decrements it, and while it is positive,
    /// frames judged blank by IsBlank are dropped so the previous image stays on screen.
    /// </summary>
    private int blankFramesToSkip;

    private readonly DispatcherTimer frameTimer = new DispatcherTimer();

    private readonly System.Windows.Controls.TextBox messageBox = new System.Windows.Controls.TextBox();

    private readonly System.Windows.Controls.Image frameImage = new System.Windows.Controls.Image();

    private readonly DispatcherTimer restartDelayTimer = new DispatcherTimer();

    /// <summary>
    /// renderTarget (premultiplied Pbgra32) receives the drawn video; outputBitmap (Bgra32) holds
    /// the keyed pixels that are displayed. Both are rebuilt only when the frame size changes.
    /// </summary>
    private RenderTargetBitmap renderTarget;

    private WriteableBitmap outputBitmap;

    /// <summary>
    /// Size the two bitmaps were last created with; compared on each tick to decide whether to
    /// recreate them.
    /// </summary>
    private int frameWidth;

    private int frameHeight;

    public MediaPreviewControl()
    {
        // Only the first instance builds the watermark; later instances reuse the static one.
        if (watermarkText == null)
        {
            watermarkText = new FormattedText(ThemeManager.GetLocalizedString(20), System.Globalization.CultureInfo.CurrentUICulture, ImageLoader.GetFlowDirection(), new Typeface(new System.Windows.Media.FontFamily(StringResolver.LookupString(1204602639)), FontStyles.Normal, FontWeights.Bold, FontStretches.Normal), 32, new SolidColorBrush(System.Windows.Media.Colors.Black));
        }

        Mode = LayoutMode.Media;
        restartDelayTimer.Tick += OnRestartDelayElapsed;
        endOfStreamTimer.Tick += OnEndOfStreamTimerTick;
        endOfStreamTimer.Interval = TimeSpan.FromSeconds(0.01);
        // Children are added in order frameImage, then mediaElement if any, then messageBox, so
        // the message box is drawn on top.
        SetContent(ContentCanvas);
        ContentCanvas.Children.Add(frameImage);
        if (BoothScreens.UseVideoGrabber)
        {
            // RGB32 frames arrive through OnGrabberFrameRefresh as ready BitmapSources for
            // frameImage.
            videoGrabber = new VideoGrabberWPF() { FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_RGB32 };
            videoGrabber.OnPlayerOpened += OnGrabberPlayerOpened;
            videoGrabber.OnLog += OnGrabberLog;
            videoGrabber.OnFrameRefresh += OnGrabberFrameRefresh;
            videoGrabber.OnPlayerEndOfStream += OnGrabberEndOfStream;
            ElementExtensions.Show(frameImage);
        }
        else
        {
            // Manual loaded behaviour means the element plays only when this class calls Play.
            mediaElement = new MediaElement() { LoadedBehavior = MediaState.Manual };
            mediaElement.MediaEnded += OnMediaElementEnded;
            mediaElement.MediaOpened += OnMediaElementOpened;
            ContentCanvas.Children.Add(mediaElement);
            ElementExtensions.Show(mediaElement);
        }

        ContentCanvas.Children.Add(messageBox);
        messageBox.HorizontalContentAlignment = HorizontalAlignment.Center;
        messageBox.VerticalContentAlignment = VerticalAlignment.Center;
        messageBox.TextWrapping = TextWrapping.Wrap;
        // Not hit-testable, so the error text never takes clicks meant for the element beneath it.
        messageBox.IsHitTestVisible = false;
        ElementExtensions.Hide(messageBox);
    }

    /// <summary>
    /// Lock-free add: reads the delegate, combines, and swaps it in only if the field still holds
    /// the value read, retrying when another thread changed it in between.
    /// </summary>
    public void AddPlaybackEnded(EventHandler x)
    {
        EventHandler y = playbackEnded;
        EventHandler snapshot;
        do
        {
            snapshot = y;
            EventHandler by = snapshot + x;
            y = Interlocked.CompareExchange(ref playbackEnded, by, snapshot);
        }
        while (y != snapshot);
    }

    /// <summary>
    /// Same retry loop as AddPlaybackEnded, removing the handler instead.
    /// </summary>
    public void RemovePlaybackEnded(EventHandler x)
    {
        EventHandler y = playbackEnded;
        EventHandler snapshot;
        do
        {
            snapshot = y;
            EventHandler by = snapshot - x;
            y = Interlocked.CompareExchange(ref playbackEnded, by, snapshot);
        }
        while (y != snapshot);
    }

    public override void Activate()
    {
        base.Activate();
        StartPlayback();
    }

    /// <summary>
    /// Needs mediaPlayer, which only SwitchBackend creates, so frame-rendering paths rely on
    /// SwitchBackend having run first. Arms the blank-frame skip because a rewound player can yield
    /// black frames before the first real one.
    /// </summary>
    private void RestartMediaPlayer()
    {
        blankFramesToSkip = 2;
        mediaPlayer.Position = TimeSpan.Zero;
        mediaPlayer.Play();
        mediaPlayer.SpeedRatio = PlaybackSpeed;
    }

    /// <summary>
    /// Keeps the message box, frame image and media element sized to the element after each width
    /// change.
    /// </summary>
    public override void SetWidth(Double x)
    {
        base.SetWidth(x);
        FitChild(messageBox);
        FitChild(frameImage);
        if (mediaElement != null)
        {
            FitChild(mediaElement);
        }
    }

    public override void SetHeight(Double x)
    {
        base.SetHeight(x);
        FitChild(messageBox);
        FitChild(frameImage);
        if (mediaElement != null)
        {
            FitChild(mediaElement);
        }
    }

    /// <summary>
    /// Uniform when the aspect ratio is kept, Fill otherwise, applied to both the frame image and
    /// the media element.
    /// </summary>
    public override void SetKeepAspectRatio(Boolean value)
    {
        base.SetKeepAspectRatio(value);
        if (value)
        {
            frameImage.Stretch = Stretch.Uniform;
            if (mediaElement != null)
            {
                mediaElement.Stretch = Stretch.Uniform;
            }
        }
        else
        {
            frameImage.Stretch = Stretch.Fill;
            if (mediaElement != null)
            {
                mediaElement.Stretch = Stretch.Fill;
            }
        }

        RefreshLayout();
    }

    public override void SetStretchMode(Int32 x)
    {
        base.SetStretchMode(x);
        // Values outside 0 to 3 leave the current stretch unchanged.
        switch (x)
        {
            case 0:
                frameImage.Stretch = Stretch.None;
                if (mediaElement != null)
                {
                    mediaElement.Stretch = Stretch.None;
                }

                break;

            // Uniform

            case 1:
                frameImage.Stretch = Stretch.Uniform;
                if (mediaElement != null)
                {
                    mediaElement.Stretch = Stretch.Uniform;
                }

                break;

            // UniformToFill

            case 2:
                frameImage.Stretch = Stretch.UniformToFill;
                if (mediaElement != null)
                {
                    mediaElement.Stretch = Stretch.UniformToFill;
                }

                break;

            // Fill

            case 3:
                frameImage.Stretch = Stretch.Fill;
                if (mediaElement != null)
                {
                    mediaElement.Stretch = Stretch.Fill;
                }

                break;
        }
    }

    /// <summary>
    /// Timers are stopped before the players are closed, so no later tick or restart touches a
    /// closed player. IsPlaying is cleared so a later StartPlayback can reopen the media.
    /// </summary>
    public override void Release()
    {
        CurrentFrame = null;
        frameImage.Source = null;
        frameTimer.Stop();
        endOfStreamTimer.Stop();
        restartDelayTimer.Stop();
        if (BoothScreens.UseVideoGrabber)
        {
            if (videoGrabber != null)
            {
                videoGrabber.ClosePlayer();
            }
        }
        else
        {
            if (mediaElement != null)
            {
                mediaElement.Stop();
                mediaElement.Close();
                mediaElement.Source = null;
            }

            if (mediaPlayer != null)
            {
                mediaPlayer.Stop();
                mediaPlayer.Close();
            }
        }

        IsPlaying = false;
        base.Release();
    }

    public override void RefreshSource()
    {
        LoadSource(GetSourcePath());
    }

    /// <summary>
    /// Resolves the file to play from SourceType, shows an error and falls back to a placeholder
    /// when a configured file is missing, then loads it into the active backend.
    /// </summary>
    public override void LoadSource(String x)
    {
        ElementExtensions.Hide(messageBox);

        MediaFile = x;

        String y = x;
        if (SourceType == 0)
        {
            // A non-empty setting overrides x; if it is not an existing path as given, it is taken
            // as relative to DataFolder, e.g. a setting of clip.mp4 becomes DataFolder + clip.mp4.
            y = BoothScreens.GetSetting(SettingKey);

            if (y == String.Empty)
            {
                y = x;
            }
            else
            {
                if (!System.IO.File.Exists(y))
                {
                    y = BoothScreens.DataFolder + y;
                }
            }

            base.RegisterResource(y, null);

            // Sample-video elements play the samples-folder file in the editor; outside it an
            // empty x returns here, leaving MediaFile set and nothing loaded.
            if (CommandCode == CommandId.SampleVideo)
            {
                if (BoothScreens.IsEditorMode)
                {
                    y = BoothScreens.SamplesFolder + StringResolver.LookupString(1204606049);
                }
                else
                {
                    if (x == String.Empty)
                    {
                        return;
                    }
                }
            }

            if (!System.IO.File.Exists(y))
            {
                ElementExtensions.SetSize(messageBox, ((DrawableElement)this).GetWidth(), ((DrawableElement)this).GetHeight());

                messageBox.Text = ThemeManager.GetLocalizedString(10006) + StringResolver.LookupString(1204576752) + y;
                ElementExtensions.Show(messageBox);
                // The placeholder is chosen by the current display's index, so a missing file
                // still shows something while the message explains why.
                y = BoothScreens.PlaceholderImages[DisplayTarget.Current.Index];
            }
            else
            {
                ElementExtensions.Hide(messageBox);
            }
        }
        else if (SourceType == 1)
        {
            if (BoothScreens.IsEditorMode)
            {
                y = BoothScreens.PlaceholderImages[DisplayTarget.Current.Index];
            }
            else
            {
                y = MainWindow.CurrentFile;
                if (!System.IO.File.Exists(y))
                {
                    y = BoothScreens.PlaceholderImages[DisplayTarget.Current.Index];
                }
            }
        }
        else if (SourceType == 2)
        {
            if (BoothScreens.IsEditorMode)
            {
                y = BoothScreens.PlaceholderImages[DisplayTarget.Current.Index];
            }
            else
            {
                y = MainWindow.AlternatePath;
            }
        }
        else if (SourceType == 3)
        {
            y = BoothScreens.PlaceholderImages[DisplayTarget.Current.Index];
        }

        // An empty path, or MediaDisabled, skips loading but still refreshes Opacity below.
        if (y != String.Empty)
        {
            if (!BoothScreens.MediaDisabled)
            {
                if (BoothScreens.UseVideoGrabber)
                {
                    ElementExtensions.Show(frameImage);

                    videoGrabber.ClosePlayer();
                    videoGrabber.PlayerFileName = y;
                    if (BoothScreens.SuppressPlayback)
                    {
                        // With playback suppressed the file name is set but the player is not
                        // opened, and Opacity is not refreshed.
                        return;
                    }

                    // With AutoRepeat the player must not start by itself, because
                    // OnGrabberPlayerOpened seeks to a random point first and then runs it.
                    videoGrabber.AutoStartPlayer = !AutoRepeat;
                    videoGrabber.OpenPlayer();
                }
                else
                {
                    if (UsesFrameRendering())
                    {
                        ElementExtensions.Hide(mediaElement);
                        ElementExtensions.Show(frameImage);

                        mediaPlayer.Stop();
                        mediaPlayer.Close();
                        mediaPlayer.Open(new Uri(y));
                        RestartMediaPlayer();
                    }
                    else
                    {
                        // The main window's preview brush mirrors the media element live.
                        MainWindow.PreviewBrush = new VisualBrush(mediaElement);

                        ElementExtensions.Hide(frameImage);
                        ElementExtensions.Show(mediaElement);

                        mediaElement.Stop();
                        mediaElement.Close();
                        mediaElement.Source = new Uri(y);
                        mediaElement.Play();
                    }
                }
            }
        }

        Opacity = GetOpacity();
    }

    public override void OnMutedChanged(Boolean x)
    {
        base.OnMutedChanged(x);
        StartPlayback();
    }

    public override void OnRenderModeChanged(Boolean x)
    {
        base.OnRenderModeChanged(x);
        SwitchBackend();
    }

    public override void OnFrameRateChanged(Int32 x)
    {
        // Ticks once per frame, e.g. a rate of 25 gives 1/25 s = 40 ms between renders.
        frameTimer.Interval = TimeSpan.FromSeconds(1.0 / x);
        base.OnFrameRateChanged(x);
    }

    /// <summary>
    /// For the grabber, a playing player is closed and reopened so the new speed ratio takes
    /// effect; a stopped one just stores it for the next open.
    /// </summary>
    public override void OnSpeedChanged(Double x)
    {
        PlaybackSpeed = x;
        if (BoothScreens.UseVideoGrabber)
        {
            if (IsPlaying)
            {
                videoGrabber.ClosePlayer();
                videoGrabber.PlayerSpeedRatio = PlaybackSpeed;
                videoGrabber.OpenPlayer();
            }
            else
            {
                videoGrabber.PlayerSpeedRatio = PlaybackSpeed;
            }
        }
        else
        {
            if (UsesFrameRendering())
            {
                mediaPlayer.SpeedRatio = PlaybackSpeed;
            }
            else
            {
                mediaElement.SpeedRatio = PlaybackSpeed;
            }
        }

        StartPlayback();
    }

    public override void OnVolumeChanged(Double x)
    {
        base.OnVolumeChanged(x);
        if (BoothScreens.UseVideoGrabber)
        {
            // Volume is scaled by 65536 for the grabber, e.g. 0.5 becomes 32768.
            videoGrabber.AudioVolume = Convert.ToInt32(GetVolume() * 65536.0);
        }
        else
        {
            if (UsesFrameRendering())
            {
                mediaPlayer.Volume = GetVolume();
            }
            else
            {
                mediaElement.Volume = GetVolume();
            }
        }

        StartPlayback();
    }

    public override void PausePlayback()
    {
        if (BoothScreens.UseVideoGrabber)
        {
            videoGrabber.PausePlayer();
            return;
        }

        // Stopping frameTimer freezes the last rendered frame in frameImage while the player is
        // paused.
        if (UsesFrameRendering())
        {
            frameTimer.Stop();
            mediaPlayer.Pause();
        }
        else
        {
            mediaElement.Pause();
            return;
        }
    }

    public override void OnTimeChanged(Double x)
    {
        base.OnTimeChanged(x);
        StartPlayback();
    }

    public override void OnAutoPlayChanged(Boolean x)
    {
        base.OnAutoPlayChanged(x);
        StartPlayback();
    }

    /// <summary>
    /// Called from many change handlers; it opens or rewinds media only when IsPlaying is false, so
    /// those calls do not restart media that is already running.
    /// </summary>
    public void StartPlayback()
    {
        if (BoothScreens.SuppressPlayback)
        {
            return;
        }

        if (GetSourcePath() == String.Empty)
        {
            return;
        }

        if (!IsPlaying)
        {
            if (BoothScreens.UseVideoGrabber)
            {
                videoGrabber.ClosePlayer();
                videoGrabber.OpenPlayer();
            }
            else
            {
                if (UsesFrameRendering())
                {
                    RestartMediaPlayer();
                }
                else
                {
                    mediaElement.Stop();
                    mediaElement.Position = TimeSpan.Zero;
                    mediaElement.Play();
                }
            }

            IsPlaying = true;
        }
    }

    public override String DescribeState()
    {
        // Appends this element's settings text to the base description.
        return base.DescribeState() + GetSettingsText(true);
    }

    public override void SetProperty(String x, String y)
    {
        // HandleMediaProperty returns true for properties it consumed; only the rest go to the
        // base class.
        if (!HandleMediaProperty(x, y))
        {
            base.SetProperty(x, y);
        }
    }

    public override void ApplyCursor(System.Windows.Input.Cursor x)
    {
        base.ApplyCursor(x);

        ApplyCursor(frameImage, x);

        if (mediaElement != null)
        {
            ApplyCursor(mediaElement, x);
        }
    }

    /// <summary>
    /// Runs once per delayed loop: stops itself, restarts the active backend, and undoes the
    /// near-zero opacity set by OnPlaybackFinished.
    /// </summary>
    private void OnRestartDelayElapsed(Object x, EventArgs y)
    {
        restartDelayTimer.Stop();
        if (BoothScreens.UseVideoGrabber)
        {
            videoGrabber.RunPlayer();
        }
        else
        {
            if (UsesFrameRendering())
            {
                RestartMediaPlayer();
            }
            else
            {
                mediaElement.Position = TimeSpan.Zero;
            }
        }

        Opacity = GetOpacity();
        Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Shared end-of-media handling for all three backends: raises playbackEnded, optionally fades
    /// the element out, then either loops (now or after GetRestartDelay seconds) or marks playback
    /// stopped.
    /// </summary>
    private void OnPlaybackFinished()
    {
        endOfStreamTimer.Stop();

        playbackEnded?.Invoke(this, new EventArgs());

        if (HideWhenFinished())
        {
            // The editor keeps a faint 0.1 opacity so the element can still be seen and selected;
            // elsewhere 0.001 makes it practically invisible.
            if (BoothScreens.IsEditorMode)
            {
                Opacity = 0.1;
            }
            else
            {
                Opacity = 0.001;
            }
        }

        if (IsLooped())
        {
            if (GetRestartDelay() > 0.0)
            {
                // e.g. a delay of 2.5 gives a 2.5 s wait before OnRestartDelayElapsed restarts
                // playback.
                restartDelayTimer.Interval = TimeSpan.FromSeconds(GetRestartDelay());
                restartDelayTimer.Start();
            }
            else
            {
                if (BoothScreens.UseVideoGrabber)
                {
                    videoGrabber.RunPlayer();
                }
                else
                {
                    if (UsesFrameRendering())
                    {
                        RestartMediaPlayer();
                    }
                    else
                    {
                        // MediaElement only needs rewinding here; it is not paused by reaching the
                        // end.
                        mediaElement.Position = TimeSpan.Zero;
                    }
                }
            }
        }
        else
        {
            IsPlaying = false;
        }
    }

    private void OnGrabberEndOfStream(Object x, EventArgs y)
    {
        endOfStreamTimer.Start();
    }

    private void OnGrabberFrameRefresh(Object x, VideoGrabberWPF.TOn_WPF_FrameRefreshArgs y)
    {
        frameImage.Source = y.BitmapSource;
    }

    private void OnGrabberLog(Object x, TOnLogEventArgs y)
    {
        // Severity is compared with two looked-up strings: the first match logs at level 1, the
        // second at 2, and anything else at 0.
        var logLevel = 0;
        if (y.severity == StringResolver.LookupString(1204606069))
        {
            logLevel = 1;
        }
        else if (y.severity == StringResolver.LookupString(1204606019))
        {
            logLevel = 2;
        }

        BoothScreens.WriteLog(1, logLevel, y.infoMsg);
    }

    /// <summary>
    /// SetKeepAspectRatio(true) sets Uniform, but the following SetStretchMode(3) overrides it, so
    /// a reset element ends with Fill stretch.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        SetKeepAspectRatio(true);
        SetStretchMode(3);
        IsPlaying = false;
    }

    /// <summary>
    /// Does nothing with the grabber. Otherwise it shows one of frameImage or mediaElement and
    /// stops the other's playback. It creates mediaPlayer and hooks its handlers only once, so
    /// frameTimer.Tick is never subscribed twice.
    /// </summary>
    public void SwitchBackend()
    {
        if (BoothScreens.UseVideoGrabber)
        {
            return;
        }

        if (UsesFrameRendering())
        {
            ElementExtensions.Show(frameImage);
            if (mediaElement != null)
            {
                mediaElement.Stop();
                mediaElement.Close();

                ElementExtensions.Hide(mediaElement);
            }

            if (mediaPlayer == null)
            {
                mediaPlayer = new MediaPlayer();
                mediaPlayer.MediaOpened += OnMediaPlayerOpened;
                mediaPlayer.MediaEnded += OnMediaPlayerEnded;
                frameTimer.Tick += OnFrameTimerTick;
            }
        }
        else
        {
            frameTimer.Stop();

            ElementExtensions.Hide(frameImage);

            // The player is stopped and closed but kept, so a later switch back reuses it without
            // resubscribing.
            if (mediaPlayer != null)
            {
                mediaPlayer.Stop();
                mediaPlayer.Close();
            }

            if (mediaElement != null)
            {
                ElementExtensions.Show(mediaElement);
            }
        }
    }

    /// <summary>
    /// Encodes the frame to PNG in memory and decodes it as a System.Drawing.Bitmap into
    /// CurrentFrame for regions that read this element.
    /// </summary>
    private void SaveFrame(WriteableBitmap x)
    {
        if (x == null)
        {
            return;
        }

        BitmapEncoder y = new PngBitmapEncoder();

        System.IO.Stream by = new System.IO.MemoryStream();
        y.Frames.Add(BitmapFrame.Create(x));
        y.Save(by);
        by.Position = 0;
        CurrentFrame = new System.Drawing.Bitmap(by);
    }

    /// <summary>
    /// Renders one frame of mediaPlayer into a pixel buffer, applies the keying filter and shows or
    /// stores the result. Any exception is reported and passed on as OnRenderModeChanged(false).
    /// </summary>
    private void OnFrameTimerTick(Object x, EventArgs y)
    {
        try
        {
            // A width of 0 means no video size is known yet, so nothing is drawn.
            if (mediaPlayer.NaturalVideoWidth == 0)
            {
                return;
            }

            Int32 ai;
            Int32 bi;

            // Video larger than the element is fitted to the element size; smaller video keeps its
            // natural size, e.g. 640x480 in an 800x600 element stays 640x480.
            if (mediaPlayer.NaturalVideoWidth > GetWidth() || mediaPlayer.NaturalVideoHeight > GetHeight())
            {
                BoothScreens.FitSize(mediaPlayer.NaturalVideoWidth, mediaPlayer.NaturalVideoHeight, (Int32)GetWidth(), (Int32)GetHeight(), out ai, out bi);
            }
            else
            {
                ai = mediaPlayer.NaturalVideoWidth;
                bi = mediaPlayer.NaturalVideoHeight;
            }

            // The render size is further capped to 1000 in each direction before the bitmaps are
            // sized.
            if (ai > 1000 || bi > 1000)
            {
                BoothScreens.FitSize(ai, bi, 1000, 1000, out ai, out bi);
            }

            if (ai != frameWidth || bi != frameHeight)
            {
                frameWidth = ai;
                frameHeight = bi;

                renderTarget = new RenderTargetBitmap(ai, bi, 96, 96, PixelFormats.Pbgra32);
                outputBitmap = new WriteableBitmap(ai, bi, 96, 96, PixelFormats.Bgra32, null);
            }

            // 4 bytes per pixel, e.g. 640x480 needs 1,228,800 bytes with a stride of 2560.
            var pixelBuffer = new FrameBuffer();
            pixelBuffer.Pixels = new Byte[ai * bi * 4];

            var visual = new DrawingVisual();
            using (var drawingContext = visual.RenderOpen())
            {
                drawingContext.DrawVideo(mediaPlayer, new Rect(0, 0, ai, bi));

                if (!BoothScreens.IsLicensedFor(3, false, true))
                {
                    drawingContext.PushOpacity(0.7);
                    // Centred: for a 640-wide frame and 200-wide text the text starts at x = 220.
                    drawingContext.DrawText(watermarkText, new System.Windows.Point((ai - watermarkText.Width) / 2.0, (bi - watermarkText.Height) / 2.0));

                    drawingContext.Pop();
                }
            }

            renderTarget.Render(visual);

            renderTarget.CopyPixels(pixelBuffer.Pixels, ai * 4, 0);

            // The counter drops on every tick while positive, whether or not the frame is blank,
            // so only the first two frames after a restart are checked.
            if (blankFramesToSkip > 0)
            {
                blankFramesToSkip--;

                if (IsBlank(ref pixelBuffer))
                {
                    return;
                }
            }

            // Without chroma key, near-black pixels are made transparent; with it, green-dominant
            // pixels are, optionally with softened edges.
            if (!UseChromaKey)
            {
                Filter(ref pixelBuffer);
            }
            else if (SmoothKeyEdges)
            {
                IFilter2(ref pixelBuffer);
            }
            else
            {
                IFilter1(ref pixelBuffer);
            }

            outputBitmap.WritePixels(new Int32Rect(0, 0, ai, bi), pixelBuffer.Pixels, ai * 4, 0);

            // When any region uses this element as its source, the frame goes to CurrentFrame and
            // frameImage is hidden instead of being shown directly.
            for (Int32 i = 0; i < MainWindow.Regions.Count; i++)
            {
                if (MainWindow.Regions[i].Source == this)
                {
                    SaveFrame(outputBitmap);

                    ElementExtensions.Hide(frameImage);
                    return;
                }
            }

            frameImage.Source = outputBitmap;
        }
        catch (Exception ex)
        {
            Dialogs2.ShowMessage(ex.Message, false, false, false);
            OnRenderModeChanged(false);
        }
    }

    /// <summary>
    /// With AutoRepeat, playback starts at a random point that leaves at least PlayLength seconds,
    /// e.g. a 60 s clip with PlayLength 10 seeks to a value from RandomBelow(50). frameTimer starts
    /// only here, so rendering begins once media has opened.
    /// </summary>
    private void OnMediaPlayerOpened(Object x, EventArgs y)
    {
        if (AutoRepeat)
        {
            mediaPlayer.Pause();
            Double ai = mediaPlayer.NaturalDuration.TimeSpan.TotalSeconds;
            if (ai > PlayLength)
            {
                ai = BoothScreens.RandomBelow((Int32)(ai - PlayLength));
                mediaPlayer.Position = TimeSpan.FromSeconds(ai);
            }

            mediaPlayer.Play();
        }

        frameTimer.Start();
    }

    private void OnMediaPlayerEnded(Object x, EventArgs y)
    {
        OnPlaybackFinished();
    }

    private void OnEndOfStreamTimerTick(Object x, EventArgs y)
    {
        OnPlaybackFinished();
    }

    private void OnGrabberPlayerOpened(Object x, EventArgs y)
    {
        if (AutoRepeat)
        {
            videoGrabber.PausePlayer();

            // The duration is divided by 10,000,000 to compare with PlayLength, and the chosen
            // start is multiplied back by the same factor.
            Double ai = videoGrabber.PlayerDuration / 10000000L;
            if (ai > PlayLength)
            {
                Int32 bi = BoothScreens.RandomBelow((Int32)(ai - PlayLength));
                videoGrabber.PlayerTimePosition = bi * 10000000L;
            }

            videoGrabber.RunPlayer();
        }
    }

    private void OnMediaElementOpened(Object x, System.Windows.RoutedEventArgs y)
    {
        if (AutoRepeat)
        {
            mediaElement.Pause();
            Double ai = mediaElement.NaturalDuration.TimeSpan.TotalSeconds;
            if (ai > PlayLength)
            {
                ai = BoothScreens.RandomBelow((Int32)(ai - PlayLength));
                mediaElement.Position = TimeSpan.FromSeconds(ai);
            }

            mediaElement.Play();
        }
    }

    private void OnMediaElementEnded(Object x, System.Windows.RoutedEventArgs y)
    {
        OnPlaybackFinished();
    }

    /// <summary>
    /// Samples every 500th byte with the two bytes after it and reports blank only if every sampled
    /// triple is zero. The step is not a multiple of 4, so samples fall on varying channels.
    /// </summary>
    private static unsafe Boolean IsBlank(ref FrameBuffer x)
    {
        fixed (Byte* pixels = x.Pixels)
        {
            for (Int32 ai = 0; ai < x.Pixels.Length; ai += 500)
            {
                if (pixels[ai] != 0 || pixels[ai + 1] != 0 || pixels[ai + 2] != 0)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Sets alpha to 0 for each pixel whose blue, green and red are all below KeyThreshold, e.g.
    /// with a threshold of 30 the pixel (10, 20, 25) becomes transparent.
    /// </summary>
    private unsafe void Filter(ref FrameBuffer x)
    {
        fixed (Byte* pixels = x.Pixels)
        {
            for (Int32 i = 0; i < x.Pixels.Length; i += 4)
            {
                // b g r

                if (pixels[i] < KeyThreshold && pixels[i + 1] < KeyThreshold && pixels[i + 2] < KeyThreshold)
                {
                    // a

                    pixels[i + 3] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Green-screen keying. di becomes the larger of red and the smaller of blue and green; ei is
    /// the largest channel.
    /// </summary>
    private unsafe void IFilter1(ref FrameBuffer x)
    {
        fixed (Byte* pixels = x.Pixels)
        {
            for (Int32 i = 0; i < x.Pixels.Length; i += 4)
            {
                Byte ai = pixels[i];
                Byte bi = pixels[i + 1];
                Byte ci = pixels[i + 2];

                Byte di;
                if (ai < bi)
                {
                    if (ai > ci)
                    {
                        di = ai;
                    }
                    else
                    {
                        di = ci;
                    }
                }
                else if (bi > ci)
                {
                    di = bi;
                }
                else
                {
                    di = ci;
                }

                // Only pixels whose green is not di are considered, i.e. where green is not the
                // middle value.
                if (pixels[i + 1] != di)
                {
                    Byte ei;
                    if (ai > bi)
                    {
                        if (ai > ci)
                        {
                            ei = ai;
                        }
                        else
                        {
                            ei = ci;
                        }
                    }
                    else if (bi > ci)
                    {
                        ei = bi;
                    }
                    else
                    {
                        ei = ci;
                    }

                    // Green must be the maximum or within 7 of it, and the maximum must exceed di
                    // by more than KeyThreshold. E.g. b=40, g=200, r=60 with threshold 50 gives
                    // ei=200 and di=60, and 140 > 50 makes the pixel transparent.
                    if (bi == ei || (ei - bi) < 7)
                    {
                        if (ei - di > KeyThreshold)
                        {
                            // a

                            pixels[i + 3] = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same green test as IFilter1, plus partial alpha of 85 and 170 on the two pixels on each side
    /// of a keyed/unkeyed boundary. ai records whether the previous pixel was keyed.
    /// </summary>
    private unsafe void IFilter2(ref FrameBuffer x)
    {
        fixed (Byte* pixels = x.Pixels)
        {
            Boolean ai = true;

            // Starting at byte 8 and stopping before the last 8 bytes keeps the i-5 and i+7 writes
            // inside the buffer, so the first two and last two pixels are never processed. The
            // buffer is scanned as one run, so a row's last pixel and the next row's first count
            // as neighbours.
            for (Int32 i = 8; i < x.Pixels.Length - 8; i += 4)
            {
                Byte bi = pixels[i];
                Byte ci = pixels[i + 1];
                Byte di = pixels[i + 2];

                Byte ei = Math.Max(Math.Max(bi, ci), di);
                Byte fi = Math.Max(Math.Min(bi, ci), di);

                if (ci != fi)
                {
                    if (ci == ei || (ei - ci) < 7)
                    {
                        if (ei - fi > KeyThreshold)
                        {
                            // a

                            pixels[i + 3] = 0;

                            // Entering a keyed run: the previous pixel gets alpha 85 and the one
                            // before it 170.
                            if (!ai)
                            {
                                pixels[i - 1] = 85;

                                pixels[i - 5] = 170;
                            }

                            ai = true;

                            continue;
                        }
                    }
                }

                // Leaving a keyed run: this pixel gets alpha 85 and the next 170; the next pixel
                // can still be set to 0 when its own turn comes. ai starts true, so an unkeyed
                // first processed pixel is also softened.
                if (ai)
                {
                    pixels[i + 3] = 85;

                    pixels[i + 7] = 170;
                }

                ai = false;
            }
        }
    }

    /// <summary>
    /// Wraps the pixel array so the filters receive the buffer by ref.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct FrameBuffer
    {
        public Byte[] Pixels;
    }
}
