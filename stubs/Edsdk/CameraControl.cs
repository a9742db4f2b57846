// Stand-in for the live-view data record of Canon's EDSDK sample (namespace CameraControl), which can't be had
// here: what LiveViewStarter hands to the live-view picture box with each frame (the frame's memory stream and
// the zoom, zoom rectangle, picture position and coordinate size read with it).
using System;
using System.Runtime.InteropServices;

namespace CameraControl
{
	[StructLayout(LayoutKind.Sequential)]
	public struct EVFDataSet
	{
		public IntPtr stream;

		public uint zoom;

		public NativeApi.EdsRect zoomRect;

		public NativeApi.EdsPoint imagePosition;

		public NativeApi.EdsSize sizeJpegLarge;
	}
}
