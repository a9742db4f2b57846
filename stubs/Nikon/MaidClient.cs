// Stand-in for the Nikon MAID camera wrapper (the .md3 module, its objects and the client base that
// CameraManager and CameraDevice build on), which can't be had here: the MAID modules are Windows-only
// native libraries. The module "loads" without touching a native file, its root object reports one
// simulated camera on the first Async poll, and capabilities answer the two values CameraManager asks for.
// Written from the callers in src/ (CameraManager, WebcamPreview).
using System;
using System.IO;

internal interface IMaidModule
{
	string GetName();

	bool IsLoaded();

	void Unload();
}

// The dispatcher the wrapper runs its calls and callbacks on; src/UiDispatcher.cs implements it.
internal interface IDispatcher
{
	void Post(Action action);

	void PostWithArgs(Delegate target, object[] arguments);

	object InvokeActionWithResult(Action action);

	void ScheduleAction(Action action, double delay);

	void Shutdown();
}

internal sealed class MaidModule : IMaidModule
{
	private readonly string path;

	private bool loaded;

	internal MaidModule(string path, string entryPoint)
	{
		this.path = path;
		this.loaded = true;
	}

	public string GetName()
	{
		return Path.GetFileNameWithoutExtension(this.path) + " (simulated)";
	}

	public bool IsLoaded()
	{
		return this.loaded;
	}

	public void Unload()
	{
		this.loaded = false;
	}
}

public sealed class MaidObject
{
	// The id the simulated module gives its one camera.
	internal const uint SimulatedCameraId = 1U;

	private readonly IMaidModule module;

	private readonly MaidObject parent;

	private readonly uint id;

	private bool closed;

	private bool childReported;

	internal event Action<MaidObject, MaidEvent, IntPtr> ObjectEvent;

	internal MaidObject(IMaidModule module, MaidObject parent, uint id)
	{
		this.module = module;
		this.parent = parent;
		this.id = id;
	}

	// Polls the module: the root (module) object reports the simulated camera once.
	internal void Async()
	{
		this.CheckOpen(OperationKind.kNkMAIDCommand_Async);
		if (this.parent == null && !this.childReported)
		{
			this.childReported = true;
			this.ObjectEvent?.Invoke(this, MaidEvent.AddChild, new IntPtr((int)SimulatedCameraId));
		}
	}

	internal void Close()
	{
		this.closed = true;
		this.ObjectEvent = null;
	}

	internal string GetString(MaidCapability capability)
	{
		this.CheckOpen(OperationKind.kNkMAIDCommand_CapGet);
		if (capability == MaidCapability.kNkMAIDCapability_Name)
		{
			return this.parent == null ? this.module.GetName() : "Simulated camera";
		}
		throw new ReportException(FailureKind.kNkMAIDResult_NotSupported, OperationKind.kNkMAIDCommand_CapGet, (uint)capability, ErrorCode.kNkMAIDDataType_String, IntPtr.Zero);
	}

	internal double GetDouble(MaidCapability capability)
	{
		this.CheckOpen(OperationKind.kNkMAIDCommand_CapGet);
		if (capability == MaidCapability.kNkMAIDCapability_AsyncRate)
		{
			// milliseconds between two Async polls
			return 100.0;
		}
		throw new ReportException(FailureKind.kNkMAIDResult_NotSupported, OperationKind.kNkMAIDCommand_CapGet, (uint)capability, ErrorCode.kNkMAIDDataType_Float, IntPtr.Zero);
	}

	internal void CheckOpen(OperationKind operation)
	{
		if (this.closed || !this.module.IsLoaded())
		{
			throw new ReportException(FailureKind.kNkMAIDResult_ZombieObject, operation, this.id, ErrorCode.kNkMAIDDataType_Null, IntPtr.Zero);
		}
	}
}

// Base of CameraManager and CameraDevice: the module, the dispatcher and the MAID object of one client.
public abstract class MaidClient
{
	private readonly IMaidModule module;

	private readonly IDispatcher dispatcher;

	private MaidObject maidObject;

	internal MaidClient(IMaidModule module, IDispatcher dispatcher)
	{
		this.module = module;
		this.dispatcher = dispatcher;
	}

	internal IMaidModule GetModule()
	{
		return this.module;
	}

	internal IDispatcher GetDispatcher()
	{
		return this.dispatcher;
	}

	internal MaidObject GetObject()
	{
		return this.maidObject;
	}

	// The client that owns the objects (a device's context is its manager).
	internal MaidClient GetContext()
	{
		return this;
	}

	internal void SetObject(MaidObject value)
	{
		this.maidObject = value;
		value.ObjectEvent += this.OnObjectEvent;
	}

	// Nothing asks for the model afterwards
	internal void SetModel(CameraModel value)
	{
	}

	internal virtual void OnObjectEvent(MaidObject source, MaidEvent kind, IntPtr data)
	{
	}
}

public enum MaidEvent
{
	AddChild,
	RemoveChild
}

public enum MaidCapability : uint
{
	kNkMAIDCapability_Name,
	kNkMAIDCapability_AsyncRate
}

// The camera body a module names first in its Name capability; the simulated module names none.
public enum CameraModel
{
	Unknown
}

public enum FailureKind
{
	kNkMAIDResult_NotSupported,
	kNkMAIDResult_ZombieObject,
	kNkMAIDResult_CameraNotFound,
	kNkMAIDResult_NotLiveView
}

public enum OperationKind
{
	kNkMAIDCommand_Async,
	kNkMAIDCommand_CapGet,
	kNkMAIDCommand_CapStart
}

public enum ErrorCode
{
	kNkMAIDDataType_Null,
	kNkMAIDDataType_String,
	kNkMAIDDataType_Float,
	kNkMAIDDataType_ArrayPtr
}
