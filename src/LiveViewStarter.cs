using System;
using System.Runtime.InteropServices;

#pragma warning disable
internal sealed class LiveViewStarter : CommandAction
{
	public LiveViewStarter(ref CameraProperties properties) : base(ref properties)
	{
	}

	public override bool CanExecute()
	{
		uint error;
		IntPtr imageRef = IntPtr.Zero;
		IntPtr evfDataPointer, stream;
		CameraControl.EVFDataSet evfData;
		IntPtr positionPointer;
		ulong bufferSize = 2097152ul;
		evfDataPointer = IntPtr.Zero;
		if ((this.context.FocusMode() & 2u) == 0u)
		{
			return true;
		}
		error = NativeApi.CreateMemoryStream(bufferSize, out stream);
		if (error == 0u)
		{
			error = NativeApi.CreateEvfImageRef(stream, out imageRef);
		}
		if (error == 0u)
		{
			error = NativeApi.DownloadEvfImage(this.context.Handle(), imageRef);
		}
		if (error == 0u)
		{
			evfData = new CameraControl.EVFDataSet { stream = stream };
			NativeApi.GetPropertyData(imageRef, 1287u, 0, out evfData.zoom);
			NativeApi.GetPropertyData(imageRef, 1291u, 0, out evfData.imagePosition);
			NativeApi.GetPropertyData(imageRef, 1345u, 0, out evfData.zoomRect);
			NativeApi.GetPropertyData(imageRef, 1344u, 0, out evfData.sizeJpegLarge);
			this.context.ApplyBounds(1345u, evfData.zoomRect);
			evfDataPointer = Marshal.AllocHGlobal(Marshal.SizeOf<CameraControl.EVFDataSet>(evfData));
			Marshal.StructureToPtr<CameraControl.EVFDataSet>(evfData, evfDataPointer, false);
		}
		if (error == 0u)
		{
			this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.EvfDataChanged, evfDataPointer));
		}
		NativeApi.EdsCameraPos cameraPosition;
		if (error == 0u && this.context.Temperature() == 0u)
		{
			error = NativeApi.GetPropertyData(imageRef, 16778564u, 0, out cameraPosition);
			if (error == 0u)
			{
				positionPointer = Marshal.AllocHGlobal(Marshal.SizeOf<NativeApi.EdsCameraPos>(cameraPosition));
				Marshal.StructureToPtr<NativeApi.EdsCameraPos>(cameraPosition, positionPointer, false);
				this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.CameraPositionChanged, positionPointer));
				Marshal.FreeHGlobal(positionPointer);
			}
		}
		if (stream != IntPtr.Zero)
		{
			NativeApi.Release(stream);
		}
		if (imageRef != IntPtr.Zero)
		{
			NativeApi.Release(imageRef);
		}
		if (evfDataPointer != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(evfDataPointer);
		}
		if (error != 0u)
		{
			if (error == 41218u)
			{
				return false;
			}
			if (error == 129u)
			{
				this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
				return false;
			}
			this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)(long)error));
		}
		return true;
	}
}
