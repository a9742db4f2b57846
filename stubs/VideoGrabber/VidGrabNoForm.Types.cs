// Stand-in for the types of Datastead TVideoGrabber's windowless API (namespace VidGrabNoForm): the enums
// with the values the code uses, the event delegates and their argument types, and the frame description
// OnFrameBitmap points to. Written from the callers in src/ (RecordingController in Main.cs,
// VideoFrameGrabber, MediaPreviewControl, PreviewRecorder).
using System;
using System.Runtime.InteropServices;

namespace VidGrabNoForm
{
	public enum TASFProfileVersion { apv_ProfileVersion_8, apv_ProfileVersion_9 }
	public enum TAudioFormat { }
	public enum TCameraControl { cc_Pan, cc_Tilt, cc_Zoom, cc_Exposure }
	public enum TCompressionMode { cm_NoCompression, cm_CompressOnTheFly }
	public enum TCompressionType { ct_Audio, ct_AudioVideo }
	public enum TCurrentState { cs_Down, cs_Preview }
	public enum TFrameCaptureDest { fc_JpegFile }
	public enum TFrameGrabber { fg_BothStreams, fg_PreviewStream }
	public enum TFrameGrabberRGBFormat { fgf_RGB32, fgf_RGB24 }
	public enum TLogType { lgDeviceLost, lgDeviceReconnected, lgInformation }
	public enum TRecordingMethod { rm_AVI, rm_ASF, rm_MP4 }
	public enum TVideoControl { vc_FlipHorizontal, vc_FlipVertical }
	public enum TVideoQuality { vq_Brightness, vq_Contrast, vq_Hue, vq_Saturation, vq_WhiteBalance, vq_Gain }
	public enum TVideoRenderer { vr_VMR9 }
	public enum TVideoRotation { rt_0_deg, rt_90_deg, rt_270_deg }

	// What OnFrameBitmap's bitmapInfo points to: the frame (bottom-up RGB rows) and a device context on it
	[StructLayout(LayoutKind.Sequential)]
	public struct TFrameBitmapInfo
	{
		public int bitmapWidth;
		public int bitmapHeight;
		public IntPtr bitmapDataPtr;
		public IntPtr bitmapDC;
	}

	public class TOnFrameBitmapEventArgs : EventArgs
	{
		public IntPtr bitmapInfo;
	}

	public class TOnLogEventArgs : EventArgs
	{
		public TLogType logType;
		public string severity;
		public string infoMsg;
	}

	public class TOnFileNotificationEventArgs : EventArgs
	{
	}

	public class TOnRecordingCompletedEventArgs : EventArgs
	{
	}

	public class TOnAudioPeakEventArgs : EventArgs
	{
		public int left_Percent;
		public int right_Percent;
	}

	public delegate void OnFrameBitmapEventHandler(object sender, TOnFrameBitmapEventArgs e);
	public delegate void OnLogEventHandler(object sender, TOnLogEventArgs e);
	public delegate void OnRecordingStartedEventHandler(object sender, TOnFileNotificationEventArgs e);
	public delegate void OnRecordingCompletedEventHandler(object sender, TOnRecordingCompletedEventArgs e);
	public delegate void OnAudioPeakEventHandler(object sender, TOnAudioPeakEventArgs e);
}
