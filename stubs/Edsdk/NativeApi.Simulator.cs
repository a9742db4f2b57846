// Stand-in for Canon's EDSDK (see NativeApi.cs): the simulated camera behind NativeApi.
// One camera ("Canon EOS Simulator") with a property store keyed by property id and the option list of each
// settable property, two card volumes (SD1, SD2) that each hold DCIM\100CANON with pictures, a shutter that
// draws a test picture (TestPicture.cs) as a JPEG (kept on card 1 and/or handed to the host, as the SaveTo property says),
// live view that draws a JPEG frame per download (about 25 a second), movie recording (a test-pattern clip made
// by ffmpeg when it is there), the camera clock, card formatting and click white balance. Events reach
// the handlers the program registered, on an event thread of their own, as the SDK's would arrive later:
// property changed / description changed after a change (and for every property when the session opens),
// "transfer requested" for each picture meant for the host, "item created" for the ones kept on the card only.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

public static partial class NativeApi
{
	private static class Simulator
	{
		private const uint Ok = 0u;
		private const uint ErrInternal = 2u;
		private const uint ErrNotSupported = 7u;
		private const uint ErrFileIo = 0x20u;
		private const uint ErrPropertiesUnavailable = 0x50u;
		private const uint ErrInvalidParameter = 0x60u;
		private const uint ErrInvalidHandle = 0x61u;
		private const uint ErrSessionNotOpen = 0xC1u;
		private const uint ErrObjectNotReady = 0xA102u;

		private const uint PropertyEventAll = 0x100u;
		private const uint PropertyEventChanged = 0x101u;
		private const uint PropertyEventDescChanged = 0x102u;
		private const uint ObjectEventAll = 0x200u;
		private const uint ObjectEventItemCreated = 0x204u;
		private const uint ObjectEventRequestTransfer = 0x208u;
		private const uint StateEventAll = 0x300u;

		private const uint CommandPressShutter = 4u;
		private const uint CommandEvfAutoFocus = 258u;
		private const uint CommandDriveLens = 259u;
		private const uint CommandClickWhiteBalance = 260u;
		private const uint CommandMovieSelectOn = 263u;
		private const uint CommandMovieSelectOff = 264u;
		private const uint CommandRollPitch = 265u;
		private const uint CommandRemoteShooting = 271u;

		private const uint PropProductName = 2u;
		private const uint PropBattery = 8u;
		private const uint PropSaveTo = 11u;
		private const uint PropImageQuality = 256u;
		private const uint PropFocusInfo = 260u;
		private const uint PropWhiteBalance = 262u;
		private const uint PropDriveMode = 1025u;
		private const uint PropIso = 1026u;
		private const uint PropMetering = 1027u;
		private const uint PropAfMode = 1028u;
		private const uint PropAv = 1029u;
		private const uint PropTv = 1030u;
		private const uint PropExposureCompensation = 1031u;
		private const uint PropAvailableShots = 1034u;
		private const uint PropAeModeSelect = 1078u;
		private const uint PropEvfOutputDevice = 1280u;
		private const uint PropEvfMode = 1281u;
		private const uint PropEvfDepthOfFieldPreview = 1284u;
		private const uint PropEvfZoom = 1287u;
		private const uint PropEvfZoomPosition = 1288u;
		private const uint PropEvfImagePosition = 1291u;
		private const uint PropEvfAfMode = 1294u;
		private const uint PropRecord = 1296u;
		private const uint PropEvfCoordinateSystem = 1344u;
		private const uint PropEvfZoomRect = 1345u;
		private const uint PropLensBarrelStatus = 1541u;
		private const uint PropUnlock = 0x01000000u;
		private const uint PropDateTime = 0x01000016u;
		private const uint PropTimeZone = 0x01000017u;
		private const uint PropSummerTime = 0x01000018u;
		private const uint PropManualWhiteBalanceData = 0x01000204u;
		private const uint PropTempStatus = 0x01000415u;
		private const uint PropMirrorLockUpState = 0x01000421u;
		private const uint PropFixedMovie = 0x01000422u;
		private const uint PropMovieParam = 0x01000423u;
		private const uint PropMirrorUpSetting = 0x01000438u;
		private const uint PropClickWhiteBalanceData = 0x01000506u;
		private const uint PropCameraPosition = 0x01000544u;

		private const int SensorWidth = 6720;
		private const int SensorHeight = 4480;
		private const ulong CardCapacity = 32UL * 1024 * 1024 * 1024;

		private static readonly object sync = new object();

		private static readonly Dictionary<IntPtr, object> handles = new Dictionary<IntPtr, object>();

		private static long nextHandle;

		private static bool initialized;

		private static IntPtr cameraList;

		private static SimCamera camera;

		private static BlockingCollection<Action> events;

		private sealed class SimItem
		{
			public IntPtr Handle;

			public string Name;

			public bool IsVolume;

			public bool IsFolder;

			public uint StorageType;

			public byte[] Data;

			public SimItem Parent;

			public readonly List<SimItem> Children = new List<SimItem>();
		}

		private sealed class SimStream
		{
			public IntPtr Handle;

			public string Path;

			public IntPtr Buffer;

			public ulong Capacity;

			public ulong Length;

			public NativeCallback Progress;

			public IntPtr ProgressContext;
		}

		private sealed class SimEvfImage
		{
			public IntPtr Handle;

			public SimStream Stream;

			public uint Zoom;

			public EdsRect ZoomRect;

			public EdsPoint ImagePosition;

			public EdsSize CoordinateSize;

			public EdsCameraPos Position;
		}

		private sealed class SimCamera
		{
			public IntPtr Handle;

			public readonly Dictionary<uint, object> Values = new Dictionary<uint, object>();

			public readonly Dictionary<uint, NativeStatus> Types = new Dictionary<uint, NativeStatus>();

			public readonly Dictionary<uint, int[]> Descriptions = new Dictionary<uint, int[]>();

			public readonly List<SimItem> Volumes = new List<SimItem>();

			public InputHookCallback PropertyHandler;

			public IntPtr PropertyContext;

			public PointerHookCallback ObjectHandler;

			public IntPtr ObjectContext;

			public bool SessionOpen;

			public int ShotNumber = 1;

			public int MovieNumber = 1;

			public TimeSpan ClockOffset;

			public bool Recording;

			public DateTime RecordingStarted;

			public DateTime LastFrameTime;

			public Bitmap LastFrame;
		}

		public static uint Initialize()
		{
			lock (sync)
			{
				if (!initialized)
				{
					initialized = true;
					events = new BlockingCollection<Action>();
					Thread thread = new Thread(DeliverEvents);
					thread.IsBackground = true;
					thread.Name = "EDSDK events";
					thread.Start(events);
					cameraList = NewHandle(new object());
					camera = CreateCamera();
				}
				return Ok;
			}
		}

		public static uint Terminate()
		{
			lock (sync)
			{
				if (initialized)
				{
					initialized = false;
					events.CompleteAdding();
					events = null;
					foreach (object item in handles.Values)
					{
						SimStream stream = item as SimStream;
						if (stream != null && stream.Buffer != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(stream.Buffer);
							stream.Buffer = IntPtr.Zero;
						}
					}
					handles.Clear();
					if (camera.LastFrame != null)
					{
						camera.LastFrame.Dispose();
					}
					camera = null;
					cameraList = IntPtr.Zero;
				}
				return Ok;
			}
		}

		public static uint GetCameraList(out IntPtr outCameraListRef)
		{
			lock (sync)
			{
				outCameraListRef = cameraList;
				return initialized ? Ok : ErrInternal;
			}
		}

		public static uint GetChildCount(IntPtr inRef, out int outCount)
		{
			lock (sync)
			{
				outCount = 0;
				object item = Find(inRef);
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				if (inRef == cameraList)
				{
					outCount = 1;
				}
				else if (item is SimCamera)
				{
					outCount = ((SimCamera)item).Volumes.Count;
				}
				else if (item is SimItem)
				{
					outCount = ((SimItem)item).Children.Count;
				}
				else
				{
					return ErrNotSupported;
				}
				return Ok;
			}
		}

		public static uint GetChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef)
		{
			lock (sync)
			{
				outRef = IntPtr.Zero;
				object item = Find(inRef);
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				if (inRef == cameraList && inIndex == 0)
				{
					outRef = camera.Handle;
				}
				else if (item is SimCamera && inIndex >= 0 && inIndex < ((SimCamera)item).Volumes.Count)
				{
					outRef = ((SimCamera)item).Volumes[inIndex].Handle;
				}
				else if (item is SimItem && inIndex >= 0 && inIndex < ((SimItem)item).Children.Count)
				{
					outRef = ((SimItem)item).Children[inIndex].Handle;
				}
				else
				{
					return ErrInvalidParameter;
				}
				return Ok;
			}
		}

		public static uint GetDeviceInfo(IntPtr inCameraRef, out NativeInfo outDeviceInfo)
		{
			lock (sync)
			{
				outDeviceInfo = default(NativeInfo);
				return Find(inCameraRef) is SimCamera ? Ok : ErrInvalidHandle;
			}
		}

		public static uint GetVolumeInfo(IntPtr inVolumeRef, out CameraInfo outVolumeInfo)
		{
			lock (sync)
			{
				outVolumeInfo = default(CameraInfo);
				SimItem volume = Find(inVolumeRef) as SimItem;
				if (volume == null || !volume.IsVolume)
				{
					return ErrInvalidHandle;
				}
				outVolumeInfo.deviceSubType = volume.StorageType;
				outVolumeInfo.szPortName = volume.Name;
				return Ok;
			}
		}

		public static uint Release(IntPtr inRef)
		{
			lock (sync)
			{
				object item = Find(inRef);
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				SimStream stream = item as SimStream;
				if (stream != null)
				{
					if (stream.Buffer != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(stream.Buffer);
						stream.Buffer = IntPtr.Zero;
					}
					handles.Remove(inRef);
				}
				else if (item is SimEvfImage)
				{
					handles.Remove(inRef);
				}
				else if (item is SimItem && ((SimItem)item).Parent == null && !((SimItem)item).IsVolume)
				{
					handles.Remove(inRef);
				}
				else if (item is SimCamera)
				{
					SimCamera released = (SimCamera)item;
					released.PropertyHandler = null;
					released.ObjectHandler = null;
					released.SessionOpen = false;
				}
				return Ok;
			}
		}

		public static uint SetEventHandler(IntPtr inCameraRef, uint inEvent, Delegate inHandler, IntPtr inContext)
		{
			lock (sync)
			{
				SimCamera item = Find(inCameraRef) as SimCamera;
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				if (inEvent == PropertyEventAll && (inHandler == null || inHandler is InputHookCallback))
				{
					item.PropertyHandler = (InputHookCallback)inHandler;
					item.PropertyContext = inContext;
				}
				else if (inEvent == ObjectEventAll && (inHandler == null || inHandler is PointerHookCallback))
				{
					item.ObjectHandler = (PointerHookCallback)inHandler;
					item.ObjectContext = inContext;
				}
				else if (inEvent == StateEventAll && (inHandler == null || inHandler is CommandHookCallback))
				{
					// the simulated camera raises no state events
				}
				else
				{
					return ErrInvalidParameter;
				}
				return Ok;
			}
		}

		public static uint OpenSession(IntPtr inCameraRef)
		{
			lock (sync)
			{
				SimCamera item = Find(inCameraRef) as SimCamera;
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				item.SessionOpen = true;
				// A camera reports every property (and its option list) once the session is open.
				foreach (uint id in item.Values.Keys)
				{
					if (id != PropClickWhiteBalanceData && id != PropManualWhiteBalanceData)
					{
						PostPropertyEvent(item, PropertyEventChanged, id);
					}
				}
				foreach (uint id in item.Descriptions.Keys)
				{
					PostPropertyEvent(item, PropertyEventDescChanged, id);
				}
				return Ok;
			}
		}

		public static uint CloseSession(IntPtr inCameraRef)
		{
			lock (sync)
			{
				SimCamera item = Find(inCameraRef) as SimCamera;
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				item.SessionOpen = false;
				item.Values[PropEvfOutputDevice] = (uint)item.Values[PropEvfOutputDevice] & ~2u;
				return Ok;
			}
		}

		public static uint SetCapacity(IntPtr inCameraRef, NativeParams inCapacity)
		{
			lock (sync)
			{
				SimCamera item = Find(inCameraRef) as SimCamera;
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				return item.SessionOpen ? Ok : ErrSessionNotOpen;
			}
		}

		public static uint SetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, object inData)
		{
			bool stopRecording = false;
			SimCamera item;
			lock (sync)
			{
				item = Find(inRef) as SimCamera;
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				if (inPropertyID == PropUnlock)
				{
					return Ok;
				}
				if (!item.SessionOpen)
				{
					return ErrSessionNotOpen;
				}
				NativeStatus type;
				if (!item.Types.TryGetValue(inPropertyID, out type) || inPropertyID == PropAvailableShots || inPropertyID == PropTempStatus || inPropertyID == PropMirrorLockUpState || inPropertyID == PropProductName)
				{
					return ErrPropertiesUnavailable;
				}
				object value = ConvertValue(inData, type);
				if (value == null)
				{
					return ErrInvalidParameter;
				}
				int[] options;
				if (value is uint && item.Descriptions.TryGetValue(inPropertyID, out options) && Array.IndexOf(options, unchecked((int)(uint)value)) < 0)
				{
					return ErrInvalidParameter;
				}
				switch (inPropertyID)
				{
				case PropDateTime:
					item.ClockOffset = ToDateTime((EdsTime)value) - DateTime.UtcNow;
					break;
				case PropRecord:
					if ((uint)value == 4u)
					{
						if ((uint)item.Values[PropFixedMovie] != 1u)
						{
							return ErrNotSupported;
						}
						if (!item.Recording)
						{
							item.Recording = true;
							item.RecordingStarted = DateTime.UtcNow;
						}
					}
					else if (item.Recording)
					{
						item.Recording = false;
						stopRecording = true;
					}
					break;
				case PropMirrorUpSetting:
					// The lock-up state follows the setting (2 = not available, as in movie mode).
					if ((uint)item.Values[PropMirrorLockUpState] != 2u)
					{
						item.Values[PropMirrorLockUpState] = (uint)value;
						PostPropertyEvent(item, PropertyEventChanged, PropMirrorLockUpState);
					}
					break;
				}
				if (inPropertyID != PropDateTime)
				{
					item.Values[inPropertyID] = value;
				}
				PostPropertyEvent(item, PropertyEventChanged, inPropertyID);
			}
			if (stopRecording)
			{
				double seconds = Math.Max(1.0, Math.Min(30.0, (DateTime.UtcNow - item.RecordingStarted).TotalSeconds));
				Task.Run(() => FinishMovie(item, seconds));
			}
			return Ok;
		}

		public static uint GetPropertySize(IntPtr inRef, uint inPropertyID, out NativeStatus outDataType, out int outSize)
		{
			lock (sync)
			{
				outDataType = NativeStatus.Unknown;
				outSize = 0;
				object value;
				uint result = Lookup(inRef, inPropertyID, out value, out outDataType);
				if (result != Ok)
				{
					return result;
				}
				outSize = SizeOf(value);
				return Ok;
			}
		}

		public static uint GetPropertyRaw(IntPtr inRef, uint inPropertyID, int inSize, IntPtr outData)
		{
			lock (sync)
			{
				object value;
				NativeStatus type;
				uint result = Lookup(inRef, inPropertyID, out value, out type);
				if (result != Ok)
				{
					return result;
				}
				if (outData == IntPtr.Zero || inSize < SizeOf(value))
				{
					return ErrInvalidParameter;
				}
				if (value is byte[])
				{
					Marshal.Copy((byte[])value, 0, outData, ((byte[])value).Length);
				}
				else if (value is uint)
				{
					Marshal.WriteInt32(outData, unchecked((int)(uint)value));
				}
				else if (value is string)
				{
					byte[] text = System.Text.Encoding.ASCII.GetBytes((string)value + "\0");
					Marshal.Copy(text, 0, outData, text.Length);
				}
				else
				{
					Marshal.StructureToPtr(value, outData, false);
				}
				return Ok;
			}
		}

		public static uint GetPropertyData<T>(IntPtr inRef, uint inPropertyID, out T outData)
		{
			lock (sync)
			{
				outData = default(T);
				object value;
				NativeStatus type;
				uint result = Lookup(inRef, inPropertyID, out value, out type);
				if (result != Ok)
				{
					return result;
				}
				if (!(value is T))
				{
					return ErrInvalidParameter;
				}
				if (value is byte[])
				{
					value = ((byte[])value).Clone();
				}
				outData = (T)value;
				return Ok;
			}
		}

		public static uint GetPropertyDesc(IntPtr inRef, uint inPropertyID, out ItemList outPropertyDesc)
		{
			lock (sync)
			{
				outPropertyDesc = default(ItemList);
				SimCamera item = Find(inRef) as SimCamera;
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				if (!item.SessionOpen)
				{
					return ErrSessionNotOpen;
				}
				int[] options;
				if (!item.Descriptions.TryGetValue(inPropertyID, out options))
				{
					options = new int[0];
				}
				outPropertyDesc.Count = options.Length;
				outPropertyDesc.Values = (int[])options.Clone();
				return Ok;
			}
		}

		public static uint SendCommand(IntPtr inCameraRef, uint inCommand, int inParam)
		{
			lock (sync)
			{
				SimCamera item = Find(inCameraRef) as SimCamera;
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				if (!item.SessionOpen)
				{
					return ErrSessionNotOpen;
				}
				switch (inCommand)
				{
				case CommandPressShutter:
					if ((inParam & 0xFFFF) >= 2)
					{
						if ((uint)item.Values[PropFixedMovie] != 0u)
						{
							return ErrNotSupported;
						}
						Shoot(item);
					}
					else if ((inParam & 0xFFFF) == 1)
					{
						PostPropertyEvent(item, PropertyEventChanged, PropFocusInfo);
					}
					return Ok;
				case CommandEvfAutoFocus:
				case CommandDriveLens:
				case CommandRollPitch:
				case CommandRemoteShooting:
					return Ok;
				case CommandClickWhiteBalance:
					ClickWhiteBalance(item, inParam);
					return Ok;
				case CommandMovieSelectOn:
				case CommandMovieSelectOff:
					uint movie = inCommand == CommandMovieSelectOn ? 1u : 0u;
					if ((uint)item.Values[PropFixedMovie] != movie)
					{
						item.Values[PropFixedMovie] = movie;
						item.Values[PropMirrorLockUpState] = movie == 1u ? 2u : (uint)item.Values[PropMirrorUpSetting];
						PostPropertyEvent(item, PropertyEventChanged, PropFixedMovie);
						PostPropertyEvent(item, PropertyEventChanged, PropMirrorLockUpState);
						PostPropertyEvent(item, PropertyEventDescChanged, PropMovieParam);
					}
					return Ok;
				default:
					return ErrNotSupported;
				}
			}
		}

		public static uint SendStatusCommand(IntPtr inCameraRef, uint inCameraState, int inParam)
		{
			lock (sync)
			{
				SimCamera item = Find(inCameraRef) as SimCamera;
				if (item == null)
				{
					return ErrInvalidHandle;
				}
				return item.SessionOpen ? Ok : ErrSessionNotOpen;
			}
		}

		public static uint GetDirectoryItemInfo(IntPtr inDirItemRef, out ModuleInfo outDirItemInfo)
		{
			lock (sync)
			{
				outDirItemInfo = default(ModuleInfo);
				SimItem item = Find(inDirItemRef) as SimItem;
				if (item == null || item.IsVolume)
				{
					return ErrInvalidHandle;
				}
				outDirItemInfo.FileName = item.Name;
				outDirItemInfo.IsFolder = item.IsFolder ? 1 : 0;
				outDirItemInfo.Size = item.IsFolder ? 0UL : (ulong)item.Data.Length;
				return Ok;
			}
		}

		public static uint DeleteItem(IntPtr inDirItemRef)
		{
			lock (sync)
			{
				SimItem item = Find(inDirItemRef) as SimItem;
				if (item == null || item.IsVolume)
				{
					return ErrInvalidHandle;
				}
				if (item.Parent != null)
				{
					item.Parent.Children.Remove(item);
					item.Parent = null;
					UpdateAvailableShots(camera);
				}
				return Ok;
			}
		}

		public static uint FormatVolume(IntPtr inVolumeRef)
		{
			lock (sync)
			{
				SimItem volume = Find(inVolumeRef) as SimItem;
				if (volume == null || !volume.IsVolume)
				{
					return ErrInvalidHandle;
				}
				foreach (SimItem child in volume.Children)
				{
					Forget(child);
				}
				volume.Children.Clear();
				AddChild(AddChild(volume, "DCIM", true, null), "100CANON", true, null);
				UpdateAvailableShots(camera);
				return Ok;
			}
		}

		public static uint CreateFileStream(string inFileName, out IntPtr outStream)
		{
			outStream = IntPtr.Zero;
			try
			{
				using (new FileStream(inFileName, FileMode.Create, FileAccess.ReadWrite))
				{
				}
			}
			catch (Exception)
			{
				return ErrFileIo;
			}
			lock (sync)
			{
				SimStream stream = new SimStream();
				stream.Path = inFileName;
				stream.Handle = NewHandle(stream);
				outStream = stream.Handle;
				return Ok;
			}
		}

		public static uint CreateMemoryStream(ulong inBufferSize, out IntPtr outStream)
		{
			lock (sync)
			{
				SimStream stream = new SimStream();
				stream.Capacity = Math.Max(inBufferSize, 1UL);
				stream.Buffer = Marshal.AllocHGlobal((IntPtr)(long)stream.Capacity);
				stream.Handle = NewHandle(stream);
				outStream = stream.Handle;
				return Ok;
			}
		}

		public static uint GetPointer(IntPtr inStream, out IntPtr outPointer)
		{
			lock (sync)
			{
				outPointer = IntPtr.Zero;
				SimStream stream = Find(inStream) as SimStream;
				if (stream == null || stream.Path != null)
				{
					return ErrInvalidHandle;
				}
				outPointer = stream.Buffer;
				return Ok;
			}
		}

		public static uint GetLength(IntPtr inStream, out ulong outLength)
		{
			lock (sync)
			{
				outLength = 0UL;
				SimStream stream = Find(inStream) as SimStream;
				if (stream == null)
				{
					return ErrInvalidHandle;
				}
				outLength = stream.Path != null ? (ulong)new FileInfo(stream.Path).Length : stream.Length;
				return Ok;
			}
		}

		public static uint SetProgressCallback(IntPtr inRef, NativeCallback inProgressFunc, IntPtr inContext)
		{
			lock (sync)
			{
				SimStream stream = Find(inRef) as SimStream;
				if (stream == null)
				{
					return ErrInvalidHandle;
				}
				stream.Progress = inProgressFunc;
				stream.ProgressContext = inContext;
				return Ok;
			}
		}

		public static uint Download(IntPtr inDirItemRef, ulong inReadSize, IntPtr outStream)
		{
			byte[] data;
			SimStream stream;
			lock (sync)
			{
				SimItem item = Find(inDirItemRef) as SimItem;
				stream = Find(outStream) as SimStream;
				if (item == null || item.IsFolder || item.IsVolume || stream == null)
				{
					return ErrInvalidHandle;
				}
				data = item.Data;
			}
			int length = (int)Math.Min(inReadSize, (ulong)data.Length);
			bool cancel = false;
			if (stream.Path != null)
			{
				try
				{
					using (FileStream file = new FileStream(stream.Path, FileMode.Append, FileAccess.Write))
					{
						int chunk = Math.Max(1, (length + 3) / 4);
						for (int done = 0; done < length && !cancel; done += chunk)
						{
							file.Write(data, done, Math.Min(chunk, length - done));
							if (stream.Progress != null)
							{
								stream.Progress((uint)(Math.Min(length, done + chunk) * 100L / Math.Max(1, length)), stream.ProgressContext, ref cancel);
							}
						}
					}
				}
				catch (IOException)
				{
					return ErrFileIo;
				}
				catch (UnauthorizedAccessException)
				{
					return ErrFileIo;
				}
				return Ok;
			}
			lock (sync)
			{
				WriteStream(stream, data, length);
			}
			if (stream.Progress != null)
			{
				stream.Progress(100u, stream.ProgressContext, ref cancel);
			}
			return Ok;
		}

		public static uint DownloadComplete(IntPtr inDirItemRef)
		{
			lock (sync)
			{
				return Find(inDirItemRef) is SimItem ? Ok : ErrInvalidHandle;
			}
		}

		public static uint CreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef)
		{
			lock (sync)
			{
				outEvfImageRef = IntPtr.Zero;
				SimStream stream = Find(inStreamRef) as SimStream;
				if (stream == null)
				{
					return ErrInvalidHandle;
				}
				SimEvfImage image = new SimEvfImage();
				image.Stream = stream;
				image.Handle = NewHandle(image);
				outEvfImageRef = image.Handle;
				return Ok;
			}
		}

		public static uint DownloadEvfImage(IntPtr inCameraRef, IntPtr inEvfImageRef)
		{
			SimCamera item;
			SimEvfImage image;
			Dictionary<uint, object> values;
			TimeSpan wait;
			lock (sync)
			{
				item = Find(inCameraRef) as SimCamera;
				image = Find(inEvfImageRef) as SimEvfImage;
				if (item == null || image == null)
				{
					return ErrInvalidHandle;
				}
				if (!item.SessionOpen || ((uint)item.Values[PropEvfOutputDevice] & 2u) == 0u)
				{
					return ErrObjectNotReady;
				}
				values = new Dictionary<uint, object>(item.Values);
				wait = item.LastFrameTime.AddMilliseconds(40.0) - DateTime.UtcNow;
			}
			// The camera sends about 25 frames a second.
			if (wait > TimeSpan.Zero)
			{
				Thread.Sleep(wait);
			}
			Bitmap frame = DrawFrame(values, DateTime.Now);
			byte[] jpeg = TestPicture.Jpeg(frame);
			double t = DateTime.Now.TimeOfDay.TotalSeconds;
			lock (sync)
			{
				if (Find(inEvfImageRef) != image || Find(image.Stream.Handle) != image.Stream)
				{
					frame.Dispose();
					return ErrInvalidHandle;
				}
				WriteStream(image.Stream, jpeg, jpeg.Length);
				uint zoom = (uint)values[PropEvfZoom];
				EdsPoint position = (EdsPoint)values[PropEvfZoomPosition];
				image.Zoom = zoom;
				image.CoordinateSize.width = SensorWidth;
				image.CoordinateSize.height = SensorHeight;
				image.ZoomRect.x = position.x;
				image.ZoomRect.y = position.y;
				image.ZoomRect.width = zoom > 1u ? SensorWidth / (int)zoom : SensorWidth;
				image.ZoomRect.height = zoom > 1u ? SensorHeight / (int)zoom : SensorHeight;
				image.ImagePosition = position;
				image.Position.position = 0;
				image.Position.rolling = (int)(Math.Sin(t) * 150.0);
				image.Position.pitching = (int)(Math.Cos(t * 0.7) * 80.0);
				if (item.LastFrame != null)
				{
					item.LastFrame.Dispose();
				}
				item.LastFrame = frame;
				item.LastFrameTime = DateTime.UtcNow;
				return Ok;
			}
		}

		private static SimCamera CreateCamera()
		{
			SimCamera item = new SimCamera();
			item.Handle = NewHandle(item);
			Add(item, PropProductName, NativeStatus.String, "Canon EOS Simulator", null);
			Add(item, PropBattery, NativeStatus.Int32, 100u, null);
			Add(item, PropSaveTo, NativeStatus.UInt32, 1u, new int[] { 1, 2, 3 });
			Add(item, PropImageQuality, NativeStatus.UInt32, 0x0013FF0Fu, new int[] { 0x0013FF0F, 0x0012FF0F, 0x0113FF0F, 0x0112FF0F, 0x0E13FF0F, 0x0E12FF0F });
			Add(item, PropWhiteBalance, NativeStatus.Int32, 0u, new int[] { 0, 1, 2, 3, 4, 5, 6, 8, 9, 23 });
			Add(item, PropDriveMode, NativeStatus.UInt32, 0u, new int[] { 0, 1, 4, 7, 16, 17 });
			Add(item, PropIso, NativeStatus.UInt32, 0u, new int[] { 0, 72, 75, 77, 80, 88, 96, 104, 112, 120 });
			Add(item, PropMetering, NativeStatus.UInt32, 3u, new int[] { 1, 3, 4, 5 });
			Add(item, PropAfMode, NativeStatus.UInt32, 0u, null);
			Add(item, PropAv, NativeStatus.UInt32, 40u, new int[] { 32, 35, 37, 40, 43, 45, 48, 51, 53, 56, 59, 61, 64, 67, 69, 72, 75, 77, 80 });
			Add(item, PropTv, NativeStatus.UInt32, 96u, new int[] { 40, 43, 45, 48, 51, 53, 56, 59, 61, 64, 67, 69, 72, 75, 77, 80, 83, 85, 88, 91, 93, 96, 99, 101, 104, 107, 109, 112, 115, 117, 120, 123, 125, 128, 131, 133, 136, 139, 141, 144, 147, 149, 152 });
			Add(item, PropExposureCompensation, NativeStatus.UInt32, 0u, new int[] { 0x18, 0x15, 0x13, 0x10, 0x0D, 0x0B, 0x08, 0x05, 0x03, 0x00, 0xFD, 0xFB, 0xF8, 0xF5, 0xF3, 0xF0, 0xED, 0xEB, 0xE8 });
			Add(item, PropAvailableShots, NativeStatus.UInt32, 0u, null);
			Add(item, PropAeModeSelect, NativeStatus.UInt32, 2u, new int[] { 0, 1, 2, 3, 4 });
			Add(item, PropFocusInfo, NativeStatus.FocusInfo, FocusInfo(), null);
			Add(item, PropEvfOutputDevice, NativeStatus.UInt32, 1u, null);
			Add(item, PropEvfMode, NativeStatus.UInt32, 0u, null);
			Add(item, PropEvfDepthOfFieldPreview, NativeStatus.UInt32, 0u, null);
			Add(item, PropEvfZoom, NativeStatus.UInt32, 1u, null);
			Add(item, PropEvfZoomPosition, NativeStatus.Point, default(EdsPoint), null);
			Add(item, PropEvfAfMode, NativeStatus.UInt32, 2u, new int[] { 0, 1, 2, 3, 4 });
			Add(item, PropRecord, NativeStatus.UInt32, 0u, null);
			Add(item, PropLensBarrelStatus, NativeStatus.UInt32, 0u, null);
			Add(item, PropDateTime, NativeStatus.Time, default(EdsTime), null);
			Add(item, PropTimeZone, NativeStatus.UInt32, 256u << 16, new int[] { 0, (1 << 16) | 765, (2 << 16) | 720, (4 << 16) | 600, (5 << 16) | 570, (6 << 16) | 540, (7 << 16) | 480, (35 << 16) | 0xFF10, 256 << 16 });
			Add(item, PropSummerTime, NativeStatus.UInt32, 0u, null);
			Add(item, PropManualWhiteBalanceData, NativeStatus.ByteBlock, NativeApi.Call(default(EdsManualWBData)), null);
			Add(item, PropTempStatus, NativeStatus.UInt32, 0u, null);
			Add(item, PropMirrorLockUpState, NativeStatus.UInt32, 0u, null);
			Add(item, PropFixedMovie, NativeStatus.UInt32, 0u, null);
			Add(item, PropMovieParam, NativeStatus.ByteBlock, BitConverter.GetBytes(4624u), new int[] { 4624, 4656, 4880, 5136, 5168 });
			Add(item, PropMirrorUpSetting, NativeStatus.UInt32, 0u, new int[] { 0, 1 });
			Add(item, PropClickWhiteBalanceData, NativeStatus.ByteBlock, NativeApi.Call(default(EdsManualWBData)), null);
			SimItem card1 = AddVolume(item, "SD1");
			SimItem card2 = AddVolume(item, "SD2");
			SimItem folder1 = AddChild(AddChild(card1, "DCIM", true, null), "100CANON", true, null);
			SimItem folder2 = AddChild(AddChild(card2, "DCIM", true, null), "100CANON", true, null);
			Size size = new Size(768, 512);
			AddChild(folder1, NextPictureName(item), false, Picture(item, size));
			AddChild(folder1, NextPictureName(item), false, Picture(item, size));
			AddChild(folder2, NextPictureName(item), false, Picture(item, size));
			UpdateAvailableShots(item);
			return item;
		}

		private static void Add(SimCamera item, uint id, NativeStatus type, object value, int[] options)
		{
			item.Types[id] = type;
			item.Values[id] = value;
			if (options != null)
			{
				item.Descriptions[id] = options;
			}
		}

		private static SimItem AddVolume(SimCamera item, string label)
		{
			SimItem volume = new SimItem();
			volume.Name = label;
			volume.IsVolume = true;
			volume.IsFolder = true;
			volume.StorageType = 2u;
			volume.Handle = NewHandle(volume);
			item.Volumes.Add(volume);
			return volume;
		}

		private static SimItem AddChild(SimItem parent, string name, bool folder, byte[] data)
		{
			SimItem child = new SimItem();
			child.Name = name;
			child.IsFolder = folder;
			child.Data = data;
			child.Parent = parent;
			child.Handle = NewHandle(child);
			if (parent != null)
			{
				parent.Children.Add(child);
			}
			return child;
		}

		private static void Forget(SimItem item)
		{
			foreach (SimItem child in item.Children)
			{
				Forget(child);
			}
			item.Parent = null;
			handles.Remove(item.Handle);
		}

		private static ulong UsedBytes(SimItem item)
		{
			ulong total = item.Data != null ? (ulong)item.Data.Length : 0UL;
			foreach (SimItem child in item.Children)
			{
				total += UsedBytes(child);
			}
			return total;
		}

		private static void UpdateAvailableShots(SimCamera item)
		{
			if (item == null)
			{
				return;
			}
			uint shots = (uint)Math.Min(9999UL, (CardCapacity - UsedBytes(item.Volumes[0])) / (8UL * 1024 * 1024));
			item.Values[PropAvailableShots] = shots;
			PostPropertyEvent(item, PropertyEventChanged, PropAvailableShots);
		}

		private static SimItem PictureFolder(SimCamera item)
		{
			SimItem volume = item.Volumes[0];
			SimItem dcim = volume.Children.Find((SimItem x) => x.IsFolder && x.Name == "DCIM");
			if (dcim == null)
			{
				dcim = AddChild(volume, "DCIM", true, null);
			}
			SimItem folder = dcim.Children.Find((SimItem x) => x.IsFolder);
			if (folder == null)
			{
				folder = AddChild(dcim, "100CANON", true, null);
			}
			return folder;
		}

		private static string NextPictureName(SimCamera item)
		{
			string name = "IMG_" + item.ShotNumber.ToString("0000", CultureInfo.InvariantCulture) + ".JPG";
			item.ShotNumber = item.ShotNumber % 9999 + 1;
			return name;
		}

		// Shutter released: a picture of the quality set, kept on card 1 and/or handed to the host (SaveTo 1/2/3).
		private static void Shoot(SimCamera item)
		{
			uint quality = (uint)item.Values[PropImageQuality];
			Size size = new Size(1536, 1024);
			if ((quality >> 24) == 1u)
			{
				size = new Size(1152, 768);
			}
			else if ((quality >> 24) != 0u)
			{
				size = new Size(768, 512);
			}
			uint saveTo = (uint)item.Values[PropSaveTo];
			SimItem picture = AddChild((saveTo & 1u) != 0u ? PictureFolder(item) : null, NextPictureName(item), false, Picture(item, size));
			PostObjectEvent(item, (saveTo & 2u) != 0u ? ObjectEventRequestTransfer : ObjectEventItemCreated, picture.Handle);
			UpdateAvailableShots(item);
		}

		private static void FinishMovie(SimCamera item, double seconds)
		{
			byte[] data = NReco.VideoConverter.FFMpegTool.TestMovie(640, 360, seconds);
			if (data == null)
			{
				return;
			}
			lock (sync)
			{
				if (camera != item)
				{
					return;
				}
				string name = "MVI_" + item.MovieNumber.ToString("0000", CultureInfo.InvariantCulture) + ".MOV";
				item.MovieNumber = item.MovieNumber % 9999 + 1;
				SimItem movie = AddChild(PictureFolder(item), name, false, data);
				PostObjectEvent(item, ObjectEventRequestTransfer, movie.Handle);
				UpdateAvailableShots(item);
			}
		}

		// Click white balance: the colour under the click point of the last live-view frame becomes the
		// white balance coefficients (read back by the program and written as manual white balance).
		private static void ClickWhiteBalance(SimCamera item, int point)
		{
			int x = (point >> 16) & 0xFFFF;
			int y = point & 0xFFFF;
			Color color = Color.FromArgb(128, 128, 128);
			if (item.LastFrame != null)
			{
				int px = Math.Min(item.LastFrame.Width - 1, Math.Max(0, x * item.LastFrame.Width / SensorWidth));
				int py = Math.Min(item.LastFrame.Height - 1, Math.Max(0, y * item.LastFrame.Height / SensorHeight));
				color = item.LastFrame.GetPixel(px, py);
			}
			EdsManualWBData data = default(EdsManualWBData);
			data.Valid = 1u;
			data.Green = 1024u;
			data.Red = (uint)(1024 * Math.Max(1, (int)color.G) / Math.Max(1, (int)color.R));
			data.Blue = (uint)(1024 * Math.Max(1, (int)color.G) / Math.Max(1, (int)color.B));
			item.Values[PropClickWhiteBalanceData] = NativeApi.Call(data);
			PostPropertyEvent(item, PropertyEventChanged, PropClickWhiteBalanceData);
		}

		private static byte[] Picture(SimCamera item, Size size)
		{
			return TestPicture.Jpeg(size.Width, size.Height, item.ShotNumber * 40L, (string)item.Values[PropProductName], DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
				"Av " + item.Values[PropAv].ToString() + "  Tv " + item.Values[PropTv].ToString() + "  ISO " + item.Values[PropIso].ToString() + "  WB " + item.Values[PropWhiteBalance].ToString());
		}

		// A live-view frame: the scene moving with the time, the zoom and the movie mode written on it
		private static Bitmap DrawFrame(Dictionary<uint, object> values, DateTime time)
		{
			string text = "LIVE  " + time.ToString("HH:mm:ss.ff", CultureInfo.InvariantCulture);
			if ((uint)values[PropEvfZoom] > 1u)
			{
				text += "  x" + values[PropEvfZoom].ToString();
			}
			if ((uint)values[PropFixedMovie] == 1u)
			{
				text += "  MOVIE";
			}
			return TestPicture.Picture(640, 426, (long)(time.TimeOfDay.TotalSeconds * 100.0), text);
		}

		private static EdsFocusInfo FocusInfo()
		{
			EdsFocusInfo info = default(EdsFocusInfo);
			info.imageRect.width = SensorWidth;
			info.imageRect.height = SensorHeight;
			info.pointNumber = 1u;
			return info;
		}

		private static void WriteStream(SimStream stream, byte[] data, int length)
		{
			if (stream.Buffer == IntPtr.Zero || stream.Capacity < (ulong)length)
			{
				if (stream.Buffer != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(stream.Buffer);
				}
				stream.Capacity = (ulong)Math.Max(1, length);
				stream.Buffer = Marshal.AllocHGlobal((IntPtr)(long)stream.Capacity);
			}
			Marshal.Copy(data, 0, stream.Buffer, length);
			stream.Length = (ulong)length;
		}

		private static uint Lookup(IntPtr inRef, uint inPropertyID, out object outValue, out NativeStatus outType)
		{
			outValue = null;
			outType = NativeStatus.Unknown;
			object item = Find(inRef);
			SimEvfImage image = item as SimEvfImage;
			if (image != null)
			{
				switch (inPropertyID)
				{
				case PropEvfZoom:
					outValue = image.Zoom;
					outType = NativeStatus.UInt32;
					break;
				case PropEvfImagePosition:
					outValue = image.ImagePosition;
					outType = NativeStatus.Point;
					break;
				case PropEvfZoomRect:
					outValue = image.ZoomRect;
					outType = NativeStatus.Rect;
					break;
				case PropEvfCoordinateSystem:
					outValue = image.CoordinateSize;
					outType = NativeStatus.Unknown;
					break;
				case PropCameraPosition:
					outValue = image.Position;
					outType = NativeStatus.Unknown;
					break;
				default:
					return ErrPropertiesUnavailable;
				}
				return Ok;
			}
			SimCamera owner = item as SimCamera;
			if (owner == null)
			{
				return ErrInvalidHandle;
			}
			if (!owner.SessionOpen)
			{
				return ErrSessionNotOpen;
			}
			if (!owner.Values.TryGetValue(inPropertyID, out outValue))
			{
				return ErrPropertiesUnavailable;
			}
			outType = owner.Types[inPropertyID];
			if (inPropertyID == PropDateTime)
			{
				outValue = ToEdsTime(DateTime.UtcNow + owner.ClockOffset);
			}
			return Ok;
		}

		private static object ConvertValue(object data, NativeStatus type)
		{
			switch (type)
			{
			case NativeStatus.UInt32:
			case NativeStatus.Int32:
				if (data is uint)
				{
					return data;
				}
				if (data is int || data is short || data is long)
				{
					return unchecked((uint)Convert.ToInt64(data, CultureInfo.InvariantCulture));
				}
				if (data is ushort || data is byte || data is ulong)
				{
					return unchecked((uint)Convert.ToUInt64(data, CultureInfo.InvariantCulture));
				}
				return null;
			case NativeStatus.ByteBlock:
				return data is byte[] ? ((byte[])data).Clone() : null;
			case NativeStatus.String:
				return data as string;
			default:
				return data != null && data.GetType().IsValueType ? data : null;
			}
		}

		private static int SizeOf(object value)
		{
			if (value is byte[])
			{
				return ((byte[])value).Length;
			}
			if (value is string)
			{
				return ((string)value).Length + 1;
			}
			if (value is uint)
			{
				return 4;
			}
			return Marshal.SizeOf(value);
		}

		private static DateTime ToDateTime(EdsTime time)
		{
			try
			{
				return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second, time.Milliseconds);
			}
			catch (ArgumentOutOfRangeException)
			{
				return DateTime.UtcNow;
			}
		}

		private static EdsTime ToEdsTime(DateTime time)
		{
			EdsTime value;
			value.Year = time.Year;
			value.Month = time.Month;
			value.Day = time.Day;
			value.Hour = time.Hour;
			value.Minute = time.Minute;
			value.Second = time.Second;
			value.Milliseconds = 0;
			return value;
		}

		private static IntPtr NewHandle(object item)
		{
			IntPtr handle = new IntPtr(0x10000L + Interlocked.Increment(ref nextHandle));
			handles[handle] = item;
			return handle;
		}

		private static object Find(IntPtr handle)
		{
			object item;
			if (handle == IntPtr.Zero || !handles.TryGetValue(handle, out item))
			{
				return null;
			}
			return item;
		}

		private static void PostPropertyEvent(SimCamera item, uint inEvent, uint inPropertyID)
		{
			if (item == null || !item.SessionOpen)
			{
				return;
			}
			Post(delegate
			{
				InputHookCallback handler;
				IntPtr context;
				lock (sync)
				{
					handler = item.PropertyHandler;
					context = item.PropertyContext;
				}
				if (handler != null)
				{
					handler(inEvent, inPropertyID, 0u, context);
				}
			});
		}

		private static void PostObjectEvent(SimCamera item, uint inEvent, IntPtr inRef)
		{
			Post(delegate
			{
				PointerHookCallback handler;
				IntPtr context;
				lock (sync)
				{
					handler = item.ObjectHandler;
					context = item.ObjectContext;
				}
				if (handler != null)
				{
					handler(inEvent, inRef, context);
				}
			});
		}

		private static void Post(Action action)
		{
			BlockingCollection<Action> queue = events;
			if (queue == null)
			{
				return;
			}
			try
			{
				queue.Add(action);
			}
			catch (InvalidOperationException)
			{
			}
		}

		private static void DeliverEvents(object queue)
		{
			foreach (Action action in ((BlockingCollection<Action>)queue).GetConsumingEnumerable())
			{
				try
				{
					action();
				}
				catch (Exception exception)
				{
					Trace.WriteLine("EDSDK event handler failed: " + exception);
				}
			}
		}
	}
}
