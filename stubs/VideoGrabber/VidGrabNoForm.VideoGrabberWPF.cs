// Stand-in for Datastead TVideoGrabber's windowless class VidGrabNoForm.VideoGrabberWPF, over the simulated
// camera and the ffmpeg player of GrabberEngine: device and format lists, preview (generated frames to
// OnFrameBitmap, and as a WPF BitmapSource to OnFrameRefresh), recording through ffmpeg, snapshots,
// picture-in-picture of another grabber, and the player (a file decoded by ffmpeg).
// Written from the callers in src/ (RecordingController in Main.cs, VideoFrameGrabber, PreviewRecorder,
// MediaPreviewControl). Its fields hold no WPF type: only OnFrameRefresh's argument does, and the
// frame is turned into a BitmapSource in a method of its own, so the class loads where WPF is absent.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using VideoGrabberStandIn;

namespace VidGrabNoForm
{
	public class VideoGrabberWPF
	{
		private readonly GrabberEngine engine = new GrabberEngine();
		private bool frameRefreshUnavailable;

		public delegate void On_WPF_FrameRefreshHandler(object sender, TOn_WPF_FrameRefreshArgs e);

		public class TOn_WPF_FrameRefreshArgs : EventArgs
		{
			public System.Windows.Media.Imaging.BitmapSource BitmapSource;
		}

		public event OnLogEventHandler OnLog;
		public event OnFrameBitmapEventHandler OnFrameBitmap;
		public event OnRecordingStartedEventHandler OnRecordingStarted;
		public event OnRecordingCompletedEventHandler OnRecordingCompleted;
		public event On_WPF_FrameRefreshHandler OnFrameRefresh;
		public event OnAudioPeakEventHandler OnAudioPeak;
		public event EventHandler OnPlayerOpened;
		public event EventHandler OnPlayerEndOfStream;

		public VideoGrabberWPF()
		{
			engine.FrameReady = HandleFrame;
			engine.Logged = delegate (bool lost, string severity, string message) { OnLog?.Invoke(this, new TOnLogEventArgs { logType = lost ? TLogType.lgDeviceLost : TLogType.lgInformation, severity = severity, infoMsg = message }); };
			engine.RecordingStarted = delegate { OnRecordingStarted?.Invoke(this, new TOnFileNotificationEventArgs()); };
			engine.RecordingCompleted = delegate { OnRecordingCompleted?.Invoke(this, new TOnRecordingCompletedEventArgs()); };
			engine.AudioPeak = delegate (int left, int right) { OnAudioPeak?.Invoke(this, new TOnAudioPeakEventArgs { left_Percent = left, right_Percent = right }); };
			engine.PlayerOpened = delegate
			{
				OnPlayerOpened?.Invoke(this, EventArgs.Empty);
				if (AutoStartPlayer)
				{
					engine.RunPlayer();
				}
			};
			engine.PlayerEndOfStream = delegate { OnPlayerEndOfStream?.Invoke(this, EventArgs.Empty); };
		}

		public string LicenseString { get; set; } = string.Empty;
		public int VideoDevice { get; set; } = -1;
		public int AudioDevice { get; set; } = -1;
		public TAudioFormat AudioFormat { get; set; }
		public bool AudioRecording { get; set; }
		public int AudioInputLevel { get; set; } = 65535;
		public int AudioVolume { get; set; } = 32767;
		public double FrameRate { get; set; }
		public TVideoRenderer VideoRenderer { get; set; }
		public int VideoSubtype { get; set; } = -1;
		public int VideoSize { get; set; } = -1;
		public TFrameGrabber FrameGrabber { get; set; }
		public TFrameGrabberRGBFormat FrameGrabberRGBFormat { get; set; } = TFrameGrabberRGBFormat.fgf_RGB24;
		public bool Cropping_Enabled { get; set; }
		public int Cropping_X { get; set; }
		public int Cropping_Y { get; set; }
		public int Cropping_Width { get; set; }
		public int Cropping_Height { get; set; }
		public TRecordingMethod RecordingMethod { get; set; }
		public bool RecordingInNativeFormat { get; set; }
		public TCompressionMode CompressionMode { get; set; }
		public TCompressionType CompressionType { get; set; }
		public int VideoCompressor { get; set; }
		public int AudioCompressor { get; set; }
		public int ASFVideoBitRate { get; set; }
		public TASFProfileVersion ASFProfileVersion { get; set; }
		public string RecordingFileName { get; set; } = string.Empty;
		public string StoragePath { get; set; } = string.Empty;
		public bool VideoProcessing_FlipHorizontal { get; set; }
		public bool VideoProcessing_FlipVertical { get; set; }
		public TVideoRotation VideoProcessing_Rotation { get; set; }
		public string PlayerFileName { get; set; } = string.Empty;
		public bool AutoStartPlayer { get; set; }

		public string VideoDevices
		{
			get { return GrabberEngine.VideoDeviceList; }
		}

		public int VideoDevicesCount
		{
			get { return GrabberEngine.VideoDeviceList.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length; }
		}

		public string AudioDevices
		{
			get { return GrabberEngine.AudioDeviceList; }
		}

		public string VideoSizes
		{
			get { return GrabberEngine.VideoSizeList; }
		}

		public string VideoSubtypes
		{
			get { return GrabberEngine.VideoSubtypeList; }
		}

		public string AudioFormats
		{
			get { return GrabberEngine.AudioFormatList; }
		}

		public string VideoCompressors
		{
			get { return GrabberEngine.VideoCompressorList; }
		}

		public string AudioCompressors
		{
			get { return GrabberEngine.AudioCompressorList; }
		}

		public int UniqueID
		{
			get { return engine.UniqueId; }
		}

		public TCurrentState CurrentState
		{
			get { return (TCurrentState)engine.State; }
		}

		// The size of the frames delivered
		public int VideoWidth
		{
			get { return FrameSize.Width; }
		}

		public int VideoHeight
		{
			get { return FrameSize.Height; }
		}

		private Size FrameSize
		{
			get { return GrabberEngine.FrameSize(VideoSize, Cropping_Enabled, Cropping_Width, Cropping_Height, VideoProcessing_Rotation != TVideoRotation.rt_0_deg); }
		}

		public double PlayerSpeedRatio
		{
			get { return engine.PlayerSpeed; }
			set { engine.PlayerSpeed = value > 0 ? value : 1.0; }
		}

		// Player times are in 100 ns units
		public long PlayerDuration
		{
			get { return engine.PlayerDuration; }
		}

		public long PlayerTimePosition
		{
			get { return engine.PlayerPosition; }
			set { engine.SeekPlayer(value); }
		}

		public int FindIndexInListByName(string list, string name, bool subString, bool ignoreCase)
		{
			return GrabberEngine.FindIndex(list, name, subString, ignoreCase);
		}

		public int AudioCompressorIndex(string name)
		{
			return GrabberEngine.FindIndex(GrabberEngine.AudioCompressorList, name, true, true);
		}

		// The simulated camera starts at once either way
		public void SetQuickDeviceInitialization(bool value)
		{
		}

		public bool SetVideoControlMode2(TVideoControl control, bool value)
		{
			if (control == TVideoControl.vc_FlipHorizontal)
			{
				VideoProcessing_FlipHorizontal = value;
			}
			else
			{
				VideoProcessing_FlipVertical = value;
			}
			return true;
		}

		public bool SetCameraControl(TCameraControl control, bool automatic, bool useDefault, int value)
		{
			return engine.SetControl((int)control, value);
		}

		public bool SetVideoQuality(TVideoQuality quality, bool automatic, bool useDefault, int value)
		{
			return engine.SetControl(100 + (int)quality, value);
		}

		// No overlay image is drawn on the simulated frames
		public void SetImageOverlay_Enabled(int index, bool value)
		{
		}

		public void SetAudioPeakEvent(bool value)
		{
			engine.AudioPeaks = value;
		}

		// Shows the frames of another grabber (by UniqueID) in a rectangle of this one's frames
		public bool Mixer_SetupPIPFromSource(int sourceId, int sourceLeft, int sourceTop, int sourceWidth, int sourceHeight, bool active, int left, int top, int width, int height, bool keepAspectRatio)
		{
			return engine.SetPictureInPicture(sourceId, new Rectangle(left, top, width, height), active);
		}

		public bool StartPreview()
		{
			return engine.StartPreview(Settings());
		}

		public bool StartRecording()
		{
			return engine.StartRecording(Settings());
		}

		public void StopRecording()
		{
			engine.StopRecording();
		}

		public void PausePreview()
		{
			engine.Pause();
		}

		public void ResumePreview()
		{
			engine.Resume();
		}

		public void StopPreview()
		{
			engine.Stop();
		}

		public void Stop()
		{
			engine.Stop();
			engine.ClosePlayer();
		}

		// Saves the frame on show (the device is opened for one frame when nothing runs)
		public bool CaptureFrameTo(TFrameCaptureDest destination, string fileName)
		{
			return engine.SaveFrame(fileName, ImageFormat.Jpeg, Settings());
		}

		public bool OpenPlayer()
		{
			return engine.OpenPlayer(PlayerFileName, FrameGrabberRGBFormat == TFrameGrabberRGBFormat.fgf_RGB32 ? 4 : 3);
		}

		public void RunPlayer()
		{
			engine.RunPlayer();
		}

		public void PausePlayer()
		{
			engine.PausePlayer();
		}

		public void StopPlayer()
		{
			engine.StopPlayer();
		}

		public void ClosePlayer()
		{
			engine.ClosePlayer();
		}

		private GrabSettings Settings()
		{
			return engine.Settings(VideoDevice, FrameSize, FrameGrabberRGBFormat == TFrameGrabberRGBFormat.fgf_RGB32, FrameRate, VideoProcessing_FlipHorizontal, VideoProcessing_FlipVertical, AudioRecording, RecordingFileName, StoragePath, (int)RecordingMethod);
		}

		private void HandleFrame(FrameBuffer frame)
		{
			OnFrameBitmap?.Invoke(this, new TOnFrameBitmapEventArgs { bitmapInfo = engine.FrameInfo(frame) });
			if (OnFrameRefresh != null && !frameRefreshUnavailable)
			{
				try
				{
					RaiseFrameRefresh(frame);
				}
				catch (FileNotFoundException)
				{
					frameRefreshUnavailable = true;
				}
				catch (TypeLoadException)
				{
					frameRefreshUnavailable = true;
				}
			}
		}

		// The only place a WPF type is used: where PresentationCore is missing (Mono) this fails to compile
		// when first called and the frames go to OnFrameBitmap only
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseFrameRefresh(FrameBuffer frame)
		{
			System.Windows.Media.Imaging.BitmapSource source = System.Windows.Media.Imaging.BitmapSource.Create(frame.Width, frame.Height, 96, 96, frame.BytesPerPixel == 4 ? System.Windows.Media.PixelFormats.Bgr32 : System.Windows.Media.PixelFormats.Bgr24, null, frame.ToTopDownBytes(), frame.Stride);
			source.Freeze();
			TOn_WPF_FrameRefreshArgs args = new TOn_WPF_FrameRefreshArgs();
			args.BitmapSource = source;
			OnFrameRefresh(this, args);
		}
	}
}
