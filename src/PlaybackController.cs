using System;
using System.IO;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;

// Plays the sound of a screen (music, a spoken text) on the media element of the booth window
public sealed class PlaybackController : DrawableElement
{
	private readonly MediaElement player;

	private readonly DispatcherTimer delayTimer = new DispatcherTimer();

	private EventHandler stateChanged;

	private bool isPlaying;

	public PlaybackController(MediaElement player)
	{
		this.Mode = LayoutMode.Playback;
		this.player = player;
		if (this.player != null)
		{
			this.player.LoadedBehavior = MediaState.Manual;
			this.player.UnloadedBehavior = MediaState.Manual;
			this.player.MediaEnded += this.OnMediaEnded;
		}
		this.delayTimer.Tick += this.OnDelayTick;
	}

	// Runs when the sound starts or ends
	public void AddStateChangedHandler(EventHandler handler)
	{
		EventHandler current = this.stateChanged;
		EventHandler snapshot;
		do
		{
			snapshot = current;
			current = Interlocked.CompareExchange(ref this.stateChanged, snapshot + handler, snapshot);
		}
		while (current != snapshot);
	}

	private void RaiseStateChanged()
	{
		EventHandler handlers = this.stateChanged;
		if (handlers != null)
		{
			handlers(this, EventArgs.Empty);
		}
	}

	// The screen is shown: the sound starts after its delay
	public override void Activate()
	{
		base.Activate();
		this.StopSound();
		if (BoothScreens.IsEditorMode || !this.GetMediaEnabled() || this.SoundFile == string.Empty || !File.Exists(this.SoundFile) || this.player == null)
		{
			return;
		}
		if (this.GetMediaVolume() > 0.0)
		{
			this.delayTimer.Interval = TimeSpan.FromSeconds(this.GetMediaVolume());
			this.delayTimer.Start();
		}
		else
		{
			this.StartSound();
		}
	}

	private void OnDelayTick(object sender, EventArgs e)
	{
		this.delayTimer.Stop();
		this.StartSound();
	}

	private void StartSound()
	{
		this.player.Source = new Uri(Path.GetFullPath(this.SoundFile));
		this.player.Volume = this.GetMediaValue();
		this.player.SpeedRatio = this.GetMediaPosition() > 0.0 ? this.GetMediaPosition() : 1.0;
		this.player.Position = TimeSpan.Zero;
		this.player.Play();
		this.isPlaying = true;
		this.RaiseStateChanged();
	}

	private void StopSound()
	{
		this.delayTimer.Stop();
		if (this.player != null && this.isPlaying)
		{
			this.player.Stop();
			this.player.Close();
			this.player.Source = null;
		}
		this.isPlaying = false;
	}

	private void OnMediaEnded(object sender, System.Windows.RoutedEventArgs e)
	{
		if (!this.isPlaying)
		{
			return;
		}
		if (this.GetMediaFlag())
		{
			this.player.Position = TimeSpan.Zero;
			this.player.Play();
			return;
		}
		this.isPlaying = false;
		this.RaiseStateChanged();
	}

	public override void ApplyMediaValue(double value)
	{
		base.ApplyMediaValue(value);
		if (this.isPlaying)
		{
			this.player.Volume = value;
		}
	}

	public override void ApplyMediaPosition(double value)
	{
		base.ApplyMediaPosition(value);
		if (this.isPlaying && value > 0.0)
		{
			this.player.SpeedRatio = value;
		}
	}

	public override void ApplyMediaEnabled(bool value)
	{
		base.ApplyMediaEnabled(value);
		if (!value)
		{
			this.StopSound();
		}
	}

	public override void Release()
	{
		this.StopSound();
		base.Release();
	}

	public override void Reset()
	{
		base.Reset();
		this.StopSound();
		this.ApplyMediaSource(string.Empty);
		this.ApplyMediaEnabled(false);
		this.ApplyMediaPosition(1.0);
		this.ApplyMediaValue(0.5);
		this.ApplyMediaVolume(0.0);
		this.ApplyMediaFlag(false);
	}
}
