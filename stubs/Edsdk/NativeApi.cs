// Stand-in for Canon's EDSDK: EDSDK.dll and the C# P/Invoke wrapper of Canon's sample (here NativeApi),
// which can't be had here. Written from the callers in src/ (the Canon camera windows and commands): every
// call shape they use, under the names they use (several names for one SDK call point at one body), and
// the structs, enums and callback types they need. Behind it sits a simulated camera (NativeApi.Simulator.cs):
// one body with a property store, two cards, pictures drawn with System.Drawing, live-view frames and the
// SDK's event callbacks. Return values are the SDK's error codes the callers test: 0 done, 0x50 property
// unavailable, 0x80 no camera, 0x81 busy, 0xA102 not ready.
using System;
using System.Runtime.InteropServices;

public static partial class NativeApi
{
	// Property description (the values a property may take).
	public struct ItemList
	{
		public int Count;

		public int[] Values;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct EdsPoint
	{
		public int x;

		public int y;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct EdsSize
	{
		public int width;

		public int height;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct EdsRect
	{
		public int x;

		public int y;

		public int width;

		public int height;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct EdsFocusInfo
	{
		public EdsRect imageRect;

		public uint pointNumber;

		public uint executeMode;
	}

	// Body level read with the live-view picture: position, roll and pitch (1/100 degree).
	[StructLayout(LayoutKind.Sequential)]
	public struct EdsCameraPos
	{
		public int position;

		public int rolling;

		public int pitching;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct EdsTime
	{
		public int Year;

		public int Month;

		public int Day;

		public int Hour;

		public int Minute;

		public int Second;

		public int Milliseconds;
	}

	// White balance data: the click-WB coefficients the camera measures, written back as manual white balance.
	[StructLayout(LayoutKind.Sequential)]
	public struct EdsManualWBData
	{
		public uint Valid;

		public uint Red;

		public uint Green;

		public uint Blue;
	}

	// Directory item (card file or folder).
	public struct ModuleInfo
	{
		public ulong Size;

		public int IsFolder;

		public string FileName;
	}

	// Camera found on a port (the callers read none of its fields).
	public struct NativeInfo
	{
	}

	// Card volume (read as "device info" by CameraControlForm): storage type 0 = no card, and its label.
	public struct CameraInfo
	{
		public uint deviceSubType;

		public string szPortName;
	}

	// Room left on the host for pictures saved there.
	public struct NativeParams
	{
		public int NumberOfFreeClusters;

		public int BytesPerSector;

		public int Reset;
	}

	// Data type of a property.
	public enum NativeStatus : uint
	{
		Unknown,
		String,
		Int32,
		UInt32,
		ByteBlock,
		Point,
		Rect,
		Time,
		FocusInfo
	}

	public enum AccessMode : uint
	{
		CreateAlways
	}

	public enum OpenOptions : uint
	{
		ReadWrite
	}

	public enum CallbackFlags : uint
	{
		Periodically
	}

	public delegate uint NativeCallback(uint inPercent, IntPtr inContext, ref bool outCancel);

	public delegate uint InputHookCallback(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext);

	public delegate uint PointerHookCallback(uint inEvent, IntPtr inRef, IntPtr inContext);

	public delegate uint CommandHookCallback(uint inEvent, uint inEventData, IntPtr inContext);

	// SDK start and end.
	public static uint EdsInitializeSDK()
	{
		return Simulator.Initialize();
	}

	public static uint EdsTerminateSDK()
	{
		return Simulator.Terminate();
	}

	// Camera list, children, device info.
	public static uint EdsGetCameraList(out IntPtr outCameraListRef)
	{
		return Simulator.GetCameraList(out outCameraListRef);
	}

	public static uint EdsGetChildCount(IntPtr inRef, out int outCount)
	{
		return Simulator.GetChildCount(inRef, out outCount);
	}

	public static uint GetVolumeCount(IntPtr inRef, out int outCount)
	{
		return Simulator.GetChildCount(inRef, out outCount);
	}

	public static uint GetChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef)
	{
		return Simulator.GetChildAtIndex(inRef, inIndex, out outRef);
	}

	public static uint EdsGetChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef)
	{
		return Simulator.GetChildAtIndex(inRef, inIndex, out outRef);
	}

	public static uint EdsGetDeviceInfo(IntPtr inCameraRef, out NativeInfo outDeviceInfo)
	{
		return Simulator.GetDeviceInfo(inCameraRef, out outDeviceInfo);
	}

	public static uint EdsGetVolumeInfo(IntPtr inVolumeRef, out CameraInfo outVolumeInfo)
	{
		return Simulator.GetVolumeInfo(inVolumeRef, out outVolumeInfo);
	}

	public static uint EdsRelease(IntPtr inRef)
	{
		return Simulator.Release(inRef);
	}

	public static uint Release(IntPtr inRef)
	{
		return Simulator.Release(inRef);
	}

	// Event handlers: 0x100 property events, 0x200 object events, 0x300 state events.
	public static uint EdsSetPropertyEventHandler(IntPtr inCameraRef, uint inEvent, InputHookCallback inPropertyEventHandler, IntPtr inContext)
	{
		return Simulator.SetEventHandler(inCameraRef, inEvent, inPropertyEventHandler, inContext);
	}

	public static uint EdsSetObjectEventHandler(IntPtr inCameraRef, uint inEvent, PointerHookCallback inObjectEventHandler, IntPtr inContext)
	{
		return Simulator.SetEventHandler(inCameraRef, inEvent, inObjectEventHandler, inContext);
	}

	public static uint EdsSetCameraStateEventHandler(IntPtr inCameraRef, uint inEvent, CommandHookCallback inStateEventHandler, IntPtr inContext)
	{
		return Simulator.SetEventHandler(inCameraRef, inEvent, inStateEventHandler, inContext);
	}

	// Session.
	public static uint CommitSettings(IntPtr inCameraRef)
	{
		return Simulator.OpenSession(inCameraRef);
	}

	public static uint SendCommand(IntPtr inCameraRef)
	{
		return Simulator.CloseSession(inCameraRef);
	}

	public static uint SetCapacity(IntPtr inCameraRef, NativeParams inCapacity)
	{
		return Simulator.SetCapacity(inCameraRef, inCapacity);
	}

	// Property data: write.
	public static uint SetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, object inPropertyData)
	{
		return Simulator.SetPropertyData(inRef, inPropertyID, inParam, inPropertyData);
	}

	public static uint EdsSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, object inPropertyData)
	{
		return Simulator.SetPropertyData(inRef, inPropertyID, inParam, inPropertyData);
	}

	public static uint SendMessage(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, object inPropertyData)
	{
		return Simulator.SetPropertyData(inRef, inPropertyID, inParam, inPropertyData);
	}

	public static uint Call(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, object inPropertyData)
	{
		return Simulator.SetPropertyData(inRef, inPropertyID, inParam, inPropertyData);
	}

	// Property data: size and type, raw read into a buffer.
	public static uint GetPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out NativeStatus outDataType, out int outSize)
	{
		return Simulator.GetPropertySize(inRef, inPropertyID, out outDataType, out outSize);
	}

	public static uint Call(IntPtr inRef, uint inPropertyID, int inParam, out NativeStatus outDataType, out int outSize)
	{
		return Simulator.GetPropertySize(inRef, inPropertyID, out outDataType, out outSize);
	}

	public static uint Call(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, IntPtr outPropertyData)
	{
		return Simulator.GetPropertyRaw(inRef, inPropertyID, inPropertySize, outPropertyData);
	}

	// Property data: typed reads.
	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out uint outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint Execute(IntPtr inRef, uint inPropertyID, int inParam, out uint outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out string outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out byte[] outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EdsFocusInfo outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EdsTime outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EdsRect outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EdsPoint outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EdsSize outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EdsCameraPos outPropertyData)
	{
		return Simulator.GetPropertyData(inRef, inPropertyID, out outPropertyData);
	}

	// Property description.
	public static uint GetPropertyDesc(IntPtr inRef, uint inPropertyID, out ItemList outPropertyDesc)
	{
		return Simulator.GetPropertyDesc(inRef, inPropertyID, out outPropertyDesc);
	}

	public static uint GetPropertyData(IntPtr inRef, uint inPropertyID, out ItemList outPropertyDesc)
	{
		return Simulator.GetPropertyDesc(inRef, inPropertyID, out outPropertyDesc);
	}

	// White balance data helpers (managed).
	public static EdsManualWBData ReadStruct(IntPtr inPointer)
	{
		return (EdsManualWBData)Marshal.PtrToStructure(inPointer, typeof(EdsManualWBData));
	}

	public static byte[] Call(EdsManualWBData inData)
	{
		int size = Marshal.SizeOf(typeof(EdsManualWBData));
		byte[] bytes = new byte[size];
		IntPtr buffer = Marshal.AllocHGlobal(size);
		Marshal.StructureToPtr(inData, buffer, false);
		Marshal.Copy(buffer, bytes, 0, size);
		Marshal.FreeHGlobal(buffer);
		return bytes;
	}

	// Camera commands and status commands.
	public static uint SendCommand(IntPtr inCameraRef, uint inCommand, int inParam)
	{
		return Simulator.SendCommand(inCameraRef, inCommand, inParam);
	}

	public static uint EdsSendCommand(IntPtr inCameraRef, uint inCommand, int inParam)
	{
		return Simulator.SendCommand(inCameraRef, inCommand, inParam);
	}

	public static uint Execute(IntPtr inCameraRef, uint inCommand, int inParam)
	{
		return Simulator.SendCommand(inCameraRef, inCommand, inParam);
	}

	public static uint Call(IntPtr inCameraRef, uint inCommand, int inParam)
	{
		return Simulator.SendCommand(inCameraRef, inCommand, inParam);
	}

	public static uint SendStatusCommand(IntPtr inCameraRef, uint inCameraState, int inParam)
	{
		return Simulator.SendStatusCommand(inCameraRef, inCameraState, inParam);
	}

	public static uint EdsSendStatusCommand(IntPtr inCameraRef, uint inCameraState, int inParam)
	{
		return Simulator.SendStatusCommand(inCameraRef, inCameraState, inParam);
	}

	// Card files.
	public static uint EdsGetDirectoryItemInfo(IntPtr inDirItemRef, out ModuleInfo outDirItemInfo)
	{
		return Simulator.GetDirectoryItemInfo(inDirItemRef, out outDirItemInfo);
	}

	public static uint GetDirectoryItemInfo(IntPtr inDirItemRef, out ModuleInfo outDirItemInfo)
	{
		return Simulator.GetDirectoryItemInfo(inDirItemRef, out outDirItemInfo);
	}

	public static uint GetItemInfo(IntPtr inDirItemRef, out ModuleInfo outDirItemInfo)
	{
		return Simulator.GetDirectoryItemInfo(inDirItemRef, out outDirItemInfo);
	}

	public static uint DeleteItem(IntPtr inDirItemRef)
	{
		return Simulator.DeleteItem(inDirItemRef);
	}

	public static uint FormatVolume(IntPtr inVolumeRef)
	{
		return Simulator.FormatVolume(inVolumeRef);
	}

	// Streams and download.
	public static uint CreateFileStream(string inFileName, AccessMode inCreateDisposition, OpenOptions inDesiredAccess, out IntPtr outStream)
	{
		return Simulator.CreateFileStream(inFileName, out outStream);
	}

	public static uint CreateMemoryStream(ulong inBufferSize, out IntPtr outStream)
	{
		return Simulator.CreateMemoryStream(inBufferSize, out outStream);
	}

	public static uint GetPointer(IntPtr inStream, out IntPtr outPointer)
	{
		return Simulator.GetPointer(inStream, out outPointer);
	}

	public static uint GetLength(IntPtr inStream, out ulong outLength)
	{
		return Simulator.GetLength(inStream, out outLength);
	}

	public static uint SetProgressCallback(IntPtr inRef, NativeCallback inProgressFunc, CallbackFlags inProgressOption, IntPtr inContext)
	{
		return Simulator.SetProgressCallback(inRef, inProgressFunc, inContext);
	}

	public static uint Download(IntPtr inDirItemRef, ulong inReadSize, IntPtr outStream)
	{
		return Simulator.Download(inDirItemRef, inReadSize, outStream);
	}

	public static uint DownloadComplete(IntPtr inDirItemRef)
	{
		return Simulator.DownloadComplete(inDirItemRef);
	}

	// Live view.
	public static uint CreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef)
	{
		return Simulator.CreateEvfImageRef(inStreamRef, out outEvfImageRef);
	}

	public static uint DownloadEvfImage(IntPtr inCameraRef, IntPtr inEvfImageRef)
	{
		return Simulator.DownloadEvfImage(inCameraRef, inEvfImageRef);
	}
}
