// Stand-in for Datastead TVideoGrabber's Windows Forms control (VidGrab.VideoGrabber), over the simulated
// camera of GrabberEngine: the device and format lists, preview (generated frames shown in the control and
// handed to OnFrameBitmap), recording (ffmpeg writes the file), snapshots, camera and image controls.
// Written from the callers in src/ (CaptureForm, CaptureForm2, RecordingForm, VideoPreviewForm2,
// CaptureSetupForm, CaptureSettingsForm, BoothScreens.ApplyCameraSettings).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using VideoGrabberStandIn;

namespace VidGrab
{
	public partial class VideoGrabber : Control
	{
		private readonly GrabberEngine engine = new GrabberEngine();
		private Bitmap shownFrame;

		public event OnFrameBitmapEventHandler OnFrameBitmap;
		public event OnFrameProgress2EventHandler OnFrameProgress2;
		public event OnLogEventHandler OnLog;
		public event OnRecordingStartedEventHandler OnRecordingStarted;
		public event OnRecordingCompletedEventHandler OnRecordingCompleted;

		public VideoGrabber()
		{
			base.DoubleBuffered = true;
			BackColor = Color.Black;
			engine.FrameReady = HandleFrame;
			engine.FrameProgressed = delegate (IntPtr info) { OnFrameProgress2?.Invoke(this, new TOnFrameProgress2EventArgs { frameInfo = info }); };
			engine.Logged = delegate (bool lost, string severity, string message) { OnLog?.Invoke(this, new TOnLogEventArgs { logType = lost ? TLogType.lgDeviceLost : TLogType.lgInformation, severity = severity, infoMsg = message }); };
			engine.RecordingStarted = delegate { OnRecordingStarted?.Invoke(this, new TOnFileNotificationEventArgs()); };
			engine.RecordingCompleted = delegate { OnRecordingCompleted?.Invoke(this, new TOnRecordingCompletedEventArgs()); };
		}

		public new bool DoubleBuffered
		{
			get { return base.DoubleBuffered; }
			set { base.DoubleBuffered = value; }
		}

		public string VideoDevices
		{
			get { return GrabberEngine.VideoDeviceList; }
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

		public TCurrentState CurrentState
		{
			get { return (TCurrentState)engine.State; }
		}

		public int FindIndexInListByName(string list, string name, bool subString, bool ignoreCase)
		{
			return GrabberEngine.FindIndex(list, name, subString, ignoreCase);
		}

		public int AudioCompressorIndex(string name)
		{
			return GrabberEngine.FindIndex(GrabberEngine.AudioCompressorList, name, true, true);
		}

		public void SetQuickDeviceInitialization(bool value)
		{
			QuickDeviceInitialization = value;
		}

		public void SetDisplayAspectRatio(int display, TAspectRatio value)
		{
			if (display == 0)
			{
				Display_AspectRatio = value;
			}
			else
			{
				DualDisplay_AspectRatio = value;
			}
			Invalidate();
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

		// The simulated camera has every control
		public bool IsCameraControlSettingAvailable(TCameraControl control)
		{
			return true;
		}

		public int CameraControlMin(TCameraControl control)
		{
			return GrabberEngine.ControlMin((int)control);
		}

		public int CameraControlMax(TCameraControl control)
		{
			return GrabberEngine.ControlMax((int)control);
		}

		public int CameraControlValue(TCameraControl control)
		{
			return engine.ControlValue((int)control);
		}

		public bool SetCameraControl(TCameraControl control, bool automatic, bool useDefault, int value)
		{
			return engine.SetControl((int)control, value);
		}

		public int VideoQualityMin(TVideoQuality quality)
		{
			return GrabberEngine.ControlMin(100 + (int)quality);
		}

		public int VideoQualityMax(TVideoQuality quality)
		{
			return GrabberEngine.ControlMax(100 + (int)quality);
		}

		public bool SetVideoQuality(TVideoQuality quality, bool automatic, bool useDefault, int value)
		{
			return engine.SetControl(100 + (int)quality, value);
		}

		public bool StartPreview()
		{
			engine.FramesEnabled = FrameGrabber != TFrameGrabber.fg_Disabled;
			return engine.StartPreview(Settings());
		}

		public bool StartRecording()
		{
			engine.FramesEnabled = FrameGrabber != TFrameGrabber.fg_Disabled;
			return engine.StartRecording(Settings());
		}

		public void StopRecording()
		{
			engine.StopRecording();
		}

		public void Stop()
		{
			engine.Stop();
			Invalidate();
		}

		// Saves the frame on show (the device is opened for one frame when nothing runs)
		public bool CaptureFrameTo(TFrameCaptureDest destination, string fileName)
		{
			return destination != TFrameCaptureDest.fc_TBitmap && engine.SaveFrame(fileName, ImageFormat.Bmp, Settings());
		}

		private GrabSettings Settings()
		{
			Size size = GrabberEngine.FrameSize(VideoSize, Cropping_Enabled, Cropping_Width, Cropping_Height, VideoProcessing_Rotation != TVideoRotation.rt_0_deg);
			return engine.Settings(VideoDevice, size, FrameGrabberRGBFormat == TFrameGrabberRGBFormat.fgf_RGB32, FrameRate, VideoProcessing_FlipHorizontal, VideoProcessing_FlipVertical, AudioRecording, RecordingFileName, StoragePath, (int)RecordingMethod);
		}

		private void HandleFrame(FrameBuffer frame)
		{
			OnFrameBitmap?.Invoke(this, new TOnFrameBitmapEventArgs { bitmapInfo = engine.FrameInfo(frame) });
			if (Display_Active && Visible)
			{
				Bitmap previous = shownFrame;
				shownFrame = frame.ToBitmap();
				if (previous != null)
				{
					previous.Dispose();
				}
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (shownFrame == null || engine.State == 0)
			{
				return;
			}
			Rectangle area = ClientRectangle;
			if (Display_AspectRatio == TAspectRatio.ar_Box && shownFrame.Width > 0 && shownFrame.Height > 0)
			{
				double scale = Math.Min((double)area.Width / shownFrame.Width, (double)area.Height / shownFrame.Height);
				int width = (int)(shownFrame.Width * scale);
				int height = (int)(shownFrame.Height * scale);
				area = new Rectangle((area.Width - width) / 2, (area.Height - height) / 2, width, height);
			}
			e.Graphics.DrawImage(shownFrame, area);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				engine.Dispose();
				if (shownFrame != null)
				{
					shownFrame.Dispose();
					shownFrame = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}
