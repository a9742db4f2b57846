// Stand-in for Datastead TVideoGrabber's Windows Forms control (VidGrab.VideoGrabber), over the simulated
// camera of GrabberEngine: the device and format lists, preview (generated frames shown in the control and
// handed to OnFrameBitmap), recording (ffmpeg writes the file), snapshots, camera and image controls.
// Written from the callers in src/ (CaptureForm, CaptureForm2, RecordingForm, VideoPreviewForm2,
// CaptureSetupForm, CaptureSettingsForm, BoothScreens.ApplyCameraSettings).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VideoGrabberStandIn;

namespace VidGrab
{
	public partial class VideoGrabber : Control
	{
		private readonly GrabberEngine engine = new GrabberEngine();
		private readonly Dictionary<TCameraControl, int> cameraControls = new Dictionary<TCameraControl, int>();
		private readonly Dictionary<TVideoQuality, int> videoQualities = new Dictionary<TVideoQuality, int>();
		private IntPtr frameInfo = IntPtr.Zero;
		private IntPtr progressInfo = IntPtr.Zero;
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
			engine.FrameProgressed = HandleProgress;
			engine.Logged = delegate (string severity, string message) { RaiseLog(TLogType.lgInformation, severity, message); };
			engine.RecordingStarted = delegate (string file)
			{
				if (OnRecordingStarted != null)
				{
					OnRecordingStarted(this, new TOnFileNotificationEventArgs());
				}
			};
			engine.RecordingCompleted = delegate (string file, bool success)
			{
				if (OnRecordingCompleted != null)
				{
					OnRecordingCompleted(this, new TOnRecordingCompletedEventArgs());
				}
			};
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
			get { return engine.State == 2 ? TCurrentState.cs_Recording : engine.State == 1 ? TCurrentState.cs_Preview : TCurrentState.cs_Down; }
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

		public bool IsCameraControlSettingAvailable(TCameraControl control)
		{
			return true;
		}

		public int CameraControlMin(TCameraControl control)
		{
			return control == TCameraControl.cc_Zoom ? 100 : control == TCameraControl.cc_Exposure ? -11 : -180;
		}

		public int CameraControlMax(TCameraControl control)
		{
			return control == TCameraControl.cc_Zoom ? 500 : control == TCameraControl.cc_Exposure ? -2 : 180;
		}

		public int CameraControlValue(TCameraControl control)
		{
			int value;
			if (cameraControls.TryGetValue(control, out value))
			{
				return value;
			}
			return control == TCameraControl.cc_Zoom ? 100 : control == TCameraControl.cc_Exposure ? -6 : 0;
		}

		public bool SetCameraControl(TCameraControl control, bool automatic, bool useDefault, int value)
		{
			if (useDefault)
			{
				cameraControls.Remove(control);
				return true;
			}
			if (value < CameraControlMin(control) || value > CameraControlMax(control))
			{
				return false;
			}
			cameraControls[control] = value;
			return true;
		}

		public int VideoQualityMin(TVideoQuality quality)
		{
			return quality == TVideoQuality.vq_WhiteBalance ? 2800 : 0;
		}

		public int VideoQualityMax(TVideoQuality quality)
		{
			return quality == TVideoQuality.vq_WhiteBalance ? 6500 : 255;
		}

		public bool SetVideoQuality(TVideoQuality quality, bool automatic, bool useDefault, int value)
		{
			if (useDefault)
			{
				videoQualities.Remove(quality);
				return true;
			}
			if (value < VideoQualityMin(quality) || value > VideoQualityMax(quality))
			{
				return false;
			}
			videoQualities[quality] = value;
			return true;
		}

		public bool StartPreview()
		{
			GrabSettings settings;
			if (!TryBuildSettings(out settings))
			{
				return false;
			}
			engine.FramesEnabled = FrameGrabber != TFrameGrabber.fg_Disabled;
			engine.StartPreview(settings);
			return true;
		}

		public bool StartRecording()
		{
			GrabSettings settings;
			if (!TryBuildSettings(out settings))
			{
				return false;
			}
			engine.FramesEnabled = FrameGrabber != TFrameGrabber.fg_Disabled;
			engine.StartRecording(settings);
			return true;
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
			GrabSettings settings;
			if (destination == TFrameCaptureDest.fc_TBitmap || !TryBuildSettings(out settings))
			{
				return false;
			}
			return engine.SaveFrame(fileName, ImageFormat.Bmp, settings);
		}

		// The camera chosen by VideoDevice at the chosen size, cropped and turned; the recording file
		private bool TryBuildSettings(out GrabSettings settings)
		{
			settings = new GrabSettings();
			settings.DeviceName = GrabberEngine.ItemAt(GrabberEngine.VideoDeviceList, VideoDevice);
			if (settings.DeviceName == string.Empty)
			{
				RaiseLog(TLogType.lgDeviceLost, "ERROR", "Video device " + VideoDevice.ToString() + " not found");
				return false;
			}
			int width, height;
			GrabberEngine.SizeAt(VideoSize, out width, out height);
			if (Cropping_Enabled && Cropping_Width > 0 && Cropping_Height > 0)
			{
				width = Math.Min(width, Cropping_Width);
				height = Math.Min(height, Cropping_Height);
			}
			if (VideoProcessing_Rotation != TVideoRotation.rt_0_deg)
			{
				int turned = width;
				width = height;
				height = turned;
			}
			settings.Width = width;
			settings.Height = height;
			settings.BytesPerPixel = FrameGrabberRGBFormat == TFrameGrabberRGBFormat.fgf_RGB32 ? 4 : 3;
			settings.FrameRate = FrameRate;
			settings.FlipHorizontal = VideoProcessing_FlipHorizontal;
			settings.FlipVertical = VideoProcessing_FlipVertical;
			settings.AudioRecording = AudioRecording;
			settings.AudioDeviceName = GrabberEngine.ItemAt(GrabberEngine.AudioDeviceList, AudioDevice);
			settings.SetRecordingPath(RecordingFileName, StoragePath, RecordingMethod == TRecordingMethod.rm_ASF ? ".asf" : RecordingMethod == TRecordingMethod.rm_MP4 ? ".mp4" : ".avi");
			return true;
		}

		private void HandleFrame(FrameBuffer frame)
		{
			if (OnFrameBitmap != null)
			{
				TFrameBitmapInfo info = new TFrameBitmapInfo();
				info.bitmapWidth = frame.Width;
				info.bitmapHeight = frame.Height;
				info.bitmapDataPtr = frame.Bits;
				info.bitmapDC = frame.Dc;
				if (frameInfo == IntPtr.Zero)
				{
					frameInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TFrameBitmapInfo)));
				}
				Marshal.StructureToPtr(info, frameInfo, false);
				TOnFrameBitmapEventArgs args = new TOnFrameBitmapEventArgs();
				args.bitmapInfo = frameInfo;
				OnFrameBitmap(this, args);
			}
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

		private void HandleProgress(long recordedFrames)
		{
			if (OnFrameProgress2 == null)
			{
				return;
			}
			FrameProgress progress = new FrameProgress();
			progress.TotalFrames = recordedFrames;
			progress.CurrentState = (int)CurrentState;
			progress.GraphState = (int)(engine.State == 0 ? TGraphState.gs_Stopped : TGraphState.gs_Running);
			if (engine.CurrentFrame != null)
			{
				progress.Width = engine.CurrentFrame.Width;
				progress.Height = engine.CurrentFrame.Height;
			}
			if (progressInfo == IntPtr.Zero)
			{
				progressInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FrameProgress)));
			}
			Marshal.StructureToPtr(progress, progressInfo, false);
			TOnFrameProgress2EventArgs args = new TOnFrameProgress2EventArgs();
			args.frameInfo = progressInfo;
			OnFrameProgress2(this, args);
		}

		private void RaiseLog(TLogType type, string severity, string message)
		{
			if (OnLog != null)
			{
				TOnLogEventArgs args = new TOnLogEventArgs();
				args.logType = type;
				args.severity = severity;
				args.infoMsg = message;
				OnLog(this, args);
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
			if (frameInfo != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(frameInfo);
				frameInfo = IntPtr.Zero;
			}
			if (progressInfo != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(progressInfo);
				progressInfo = IntPtr.Zero;
			}
			base.Dispose(disposing);
		}
	}
}
