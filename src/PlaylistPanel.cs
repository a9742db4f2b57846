using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;

// Plays the videos of a folder (MediaFile) one after the other, starting again after the last one
public sealed class PlaylistPanel : DrawableElement
{
	private readonly MediaElement player = new MediaElement();

	private readonly List<string> playlist = new List<string>();

	private int current;

	public PlaylistPanel()
	{
		this.Mode = LayoutMode.Playlist;
		this.player.LoadedBehavior = MediaState.Manual;
		this.player.UnloadedBehavior = MediaState.Manual;
		this.player.Stretch = Stretch.Uniform;
		this.player.MediaEnded += this.OnMediaEnded;
		this.player.MediaFailed += this.OnMediaFailed;
		this.SetContent(this.player);
	}

	private void BuildPlaylist()
	{
		this.playlist.Clear();
		string source = this.GetSourcePath();
		if (Directory.Exists(source))
		{
			foreach (string file in Directory.GetFiles(source))
			{
				if (BoothScreens.IsMovieFileName(file))
				{
					this.playlist.Add(file);
				}
			}
			this.playlist.Sort(StringComparer.OrdinalIgnoreCase);
		}
		else if (File.Exists(source))
		{
			this.playlist.Add(source);
		}
	}

	private void PlayCurrent()
	{
		if (this.current >= this.playlist.Count)
		{
			this.current = 0;
		}
		if (this.playlist.Count == 0)
		{
			return;
		}
		this.player.Source = new Uri(Path.GetFullPath(this.playlist[this.current]));
		this.player.Volume = this.GetVolume();
		this.player.SpeedRatio = this.PlaybackSpeed;
		this.player.Play();
	}

	private void OnMediaEnded(object sender, System.Windows.RoutedEventArgs e)
	{
		this.current++;
		if (this.current >= this.playlist.Count && !this.IsLooped())
		{
			this.player.Stop();
			this.RaiseClick();
			return;
		}
		this.PlayCurrent();
	}

	private void OnMediaFailed(object sender, System.Windows.ExceptionRoutedEventArgs e)
	{
		this.playlist.RemoveAt(Math.Min(this.current, this.playlist.Count - 1));
		this.PlayCurrent();
	}

	public override void LoadSource(string path)
	{
		base.LoadSource(path);
		this.BuildPlaylist();
		this.current = 0;
	}

	public override void Activate()
	{
		base.Activate();
		this.BuildPlaylist();
		this.current = 0;
		if (!BoothScreens.IsEditorMode)
		{
			this.PlayCurrent();
		}
	}

	public override void Release()
	{
		this.player.Stop();
		this.player.Close();
		this.player.Source = null;
		base.Release();
	}

	public override void OnVolumeChanged(double value)
	{
		base.OnVolumeChanged(value);
		this.player.Volume = this.GetVolume();
	}

	public override void OnMutedChanged(bool value)
	{
		base.OnMutedChanged(value);
		this.player.Volume = this.GetVolume();
	}

	public override void SetKeepAspectRatio(bool value)
	{
		base.SetKeepAspectRatio(value);
		this.player.Stretch = value ? Stretch.Uniform : Stretch.Fill;
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		this.FitChild(this.player);
	}

	public override string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(base.DescribeState());
		builder.AppendLine(this.GetSettingsText(true));
		return builder.ToString();
	}

	public override void SetProperty(string key, string value)
	{
		if (!this.HandleMediaProperty(key, value))
		{
			base.SetProperty(key, value);
		}
	}
}
