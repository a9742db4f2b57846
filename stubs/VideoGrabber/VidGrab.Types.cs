// Stand-in for the types of Datastead TVideoGrabber's Windows Forms API (namespace VidGrab): the enums
// with the values the code and the designers use, the event delegates and their argument types, and the
// frame description the frame events point to. Written from the callers in src/.
using System;
using System.Runtime.InteropServices;

namespace VidGrab
{
	public enum TAero { ae_Default }
	public enum TApplicationPriority { ap_default }
	public enum TASFDeinterlaceMode { adm_NotInterlaced }
	public enum TASFProfileVersion { apv_ProfileVersion_8, apv_ProfileVersion_9 }
	public enum TAspectRatio { ar_Box, ar_Stretch }
	public enum TAudioChannelRenderMode { acrm_Normal }
	public enum TAudioFormat { af_default }
	public enum TAudioSource { as_Default }
	public enum TAutoFileName { fn_Sequential }
	public enum TCameraControl { cc_Pan, cc_Tilt, cc_Zoom, cc_Exposure }
	public enum TCardinalDirection { cd_Center }
	public enum TCompressionMode { cm_NoCompression, cm_CompressOnTheFly }
	public enum TCompressionType { ct_Video, ct_Audio, ct_AudioVideo }
	public enum TCurrentState { cs_Preview = 1, cs_Recording = 2 }
	public enum TCursors { cr_Default, cr_HourGlass }
	public enum TDVSize { dv_Full }
	public enum TDVVideoFormat { dvf_DVSD }
	public enum TDVVideoStandard { dvs_Default }
	public enum TFileSort { fs_TimeModified }
	public enum TFrameCaptureDest { fc_TBitmap, fc_BmpFile }
	public enum TFrameGrabber { fg_BothStreams, fg_PreviewStream, fg_Disabled }
	public enum TFrameGrabberRGBFormat { fgf_Default, fgf_RGB32, fgf_RGB24 }
	public enum TGraphState { }
	public enum TJPEGPerformance { jpBestQuality }
	public enum TLogoLayout { lg_Stretched }
	public enum TLogType { lgDeviceLost, lgInformation }
	public enum TMpegStreamType { mpst_Default }
	public enum TMultiplexedRole { mr_NotMultiplexed }
	public enum TNetworkStreaming { ns_Disabled }
	public enum TNetworkStreamingType { nst_AudioVideoStreaming }
	public enum TNotificationMethod { nm_Thread }
	public enum TPlayerState { }
	public enum TRawSampleCaptureLocation { rl_SourceFormat }
	public enum TRecordingMethod { rm_AVI, rm_ASF, rm_MP4 }
	public enum TRecordingSize { rs_Default }
	public enum TRecordingTimer { rt_Disabled }
	public enum TSynchronizationRole { sr_Master }
	public enum TSyncPreview { sp_Auto }
	public enum TTextOrientation { to_Horizontal }
	public enum TTextOverlayAlign { tf_Left }
	public enum TTextOverlayGradientMode { gm_Disabled }
	public enum TThreadPriority { tpNormal }
	public enum TTunerInputType { TC_Cable }
	public enum TTunerMode { tm_TVTuner }
	public enum TVideoAlignment { oa_LeftTop }
	public enum TVideoControl { vc_FlipHorizontal, vc_FlipVertical }
	public enum TVideoDeinterlacing { di_Disabled }
	public enum TVideoQuality { vq_Brightness, vq_Contrast, vq_Hue, vq_Saturation, vq_WhiteBalance, vq_Gain }
	public enum TVideoRenderer { vr_AutoSelect, vr_EVR, vr_RecordingPriority }
	public enum TVideoRendererExternal { vre_None }
	public enum TVideoRendererPriority { vrp_Auto }
	public enum TVideoRotation { rt_0_deg, rt_90_deg, rt_270_deg }
	public enum TVideoSource { vs_VideoCaptureDevice }
	public enum TVuMeter { vu_Disabled }
	public enum TWebcamStillCaptureButton { wb_Disabled }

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

	public class TOnFrameProgress2EventArgs : EventArgs
	{
		public IntPtr frameInfo;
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

	public delegate void OnFrameBitmapEventHandler(object sender, TOnFrameBitmapEventArgs e);
	public delegate void OnFrameProgress2EventHandler(object sender, TOnFrameProgress2EventArgs e);
	public delegate void OnLogEventHandler(object sender, TOnLogEventArgs e);
	public delegate void OnRecordingStartedEventHandler(object sender, TOnFileNotificationEventArgs e);
	public delegate void OnRecordingCompletedEventHandler(object sender, TOnRecordingCompletedEventArgs e);
}
