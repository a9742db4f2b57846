/*
 * Tracks camera devices under a root module object. A dispatcher-run initializer opens the root
 * object, takes the model from its name and schedules periodic polling. Polling lets the module
 * report child add and remove events; these update a locked id-to-device dictionary and then post
 * handler calls back through the dispatcher. Handler registration is also posted to the dispatcher
 * and applied with compare-exchange loops. Shutdown stops the dispatcher before it closes the
 * devices, the root object and the module.
 */
using System;
using System.Collections.Generic;
using System.Threading;

public sealed class CameraManager : MaidClient
{
	private Dictionary<uint, CameraDevice> devices;
	private DeviceAddedHandler deviceAdded;
	private DeviceRemovedHandler deviceRemoved;
	public CameraManager (string modulePath)
		: this (modulePath, StringResolver.LookupString (1204579785), SynchronizationContext.Current)
	{
	}
	public CameraManager (string modulePath, string moduleName)
		: this (modulePath, moduleName, SynchronizationContext.Current)
	{
	}
	public CameraManager (string modulePath, SynchronizationContext context)
		: this (modulePath, StringResolver.LookupString (1204579785), context)
	{
	}
	/// <summary>
	/// Every shorter constructor ends here. The dictionary must exist before Initialize runs,
	/// because device events fill it.
	/// </summary>
	public CameraManager (string modulePath, string moduleName, SynchronizationContext context)
		: base ((IMaidModule)new MaidModule (modulePath, moduleName), (IDispatcher)new UiDispatcher (context))
	{
		this.devices=new Dictionary<uint, CameraDevice> ();
		this.GetDispatcher ().InvokeActionWithResult (new Action (this.Initialize));
	}
	/// <summary>
	/// Lock-free add: if another thread replaced the delegate between the read and the exchange,
	/// CompareExchange returns the newer value and the combine is retried against it. The three
	/// methods below use the same loop.
	/// </summary>
	private void AddDeviceAddedHandler (DeviceAddedHandler handler)
	{
		DeviceAddedHandler current=this.deviceAdded;
		DeviceAddedHandler expected;
		do {
			expected=current;
			DeviceAddedHandler target=(DeviceAddedHandler) Delegate.Combine ((Delegate) expected, (Delegate) handler);
			current=Interlocked.CompareExchange<DeviceAddedHandler> (ref this.deviceAdded, target, expected);
		} while ((object)current != (object)expected);
	}
	private void RemoveDeviceAddedHandler (DeviceAddedHandler handler)
	{
		DeviceAddedHandler current=this.deviceAdded;
		DeviceAddedHandler expected;
		do {
			expected=current;
			DeviceAddedHandler target=(DeviceAddedHandler) Delegate.Remove ((Delegate) expected, (Delegate) handler);
			current=Interlocked.CompareExchange<DeviceAddedHandler> (ref this.deviceAdded, target, expected);
		} while ((object)current != (object)expected);
	}
	private void AddDeviceRemovedHandler (DeviceRemovedHandler handler)
	{
		DeviceRemovedHandler current=this.deviceRemoved;
		DeviceRemovedHandler expected;
		do {
			expected=current;
			DeviceRemovedHandler target=(DeviceRemovedHandler) Delegate.Combine ((Delegate) expected, (Delegate) handler);
			current=Interlocked.CompareExchange<DeviceRemovedHandler> (ref this.deviceRemoved, target, expected);
		} while ((object)current != (object)expected);
	}
	private void RemoveDeviceRemovedHandler (DeviceRemovedHandler handler)
	{
		DeviceRemovedHandler current=this.deviceRemoved;
		DeviceRemovedHandler expected;
		do {
			expected=current;
			DeviceRemovedHandler target=(DeviceRemovedHandler) Delegate.Remove ((Delegate) expected, (Delegate) handler);
			current=Interlocked.CompareExchange<DeviceRemovedHandler> (ref this.deviceRemoved, target, expected);
		} while ((object)current != (object)expected);
	}
	public void PostDeviceAdded (DeviceAddedHandler handler)
	{
		this.GetDispatcher ().Post ((Action)(() => this.AddDeviceAddedHandler (handler)));
	}
	/// <summary>
	/// Despite its name, this posts the removal of a device-added handler.
	/// </summary>
	public void PostDeviceAddedDeferred (DeviceAddedHandler handler)
	{
		this.GetDispatcher ().Post ((Action)(() => this.RemoveDeviceAddedHandler (handler)));
	}
	public void PostDeviceRemoved (DeviceRemovedHandler handler)
	{
		this.GetDispatcher ().Post ((Action)(() => this.AddDeviceRemovedHandler (handler)));
	}
	public void PostDeviceRemovedDeferred (DeviceRemovedHandler handler)
	{
		this.GetDispatcher ().Post ((Action)(() => this.RemoveDeviceRemovedHandler (handler)));
	}
	/// <summary>
	/// A camera-not-found failure is treated as normal and stays silent; any other ReportException
	/// is shown through NotifyStatus.
	/// </summary>
	private void PollAsync ()
	{
		try {
			this.GetObject ().Async ();
		} catch (ReportException ex) {
			if (ex.GetFailureKind () != FailureKind.kNkMAIDResult_CameraNotFound)
				WebcamPreview.NotifyStatus (ex.Message, 1);
		}
	}
	/// <summary>
	/// Only child add and remove events are handled; data carries the child's id.
	/// </summary>
	internal override void OnObjectEvent (MaidObject source, MaidEvent kind, IntPtr data)
	{
		switch (kind) {
			case MaidEvent.AddChild:
				this.OnDeviceAdded (data);
				break;
			case MaidEvent.RemoveChild:
				this.OnDeviceRemoved (data);
				break;
		}
	}
	/// <summary>
	/// The device is stored before the event is posted, so a handler can already find it through
	/// GetDeviceById.
	/// </summary>
	private void OnDeviceAdded (IntPtr data)
	{
		uint id=(uint) data.ToInt32 ();
		CameraDevice device=new CameraDevice (this.GetModule (), this.GetDispatcher (), this.GetObject (), this.GetContext (), id);
		lock (this.devices)
			this.devices [id]=device;
		this.GetDispatcher ().PostWithArgs ((Delegate) new DeviceAddedHandler (this.RaiseDeviceAdded), new object[] { this, device });
	}
	/// <summary>
	/// The device leaves the dictionary and its object is closed before handlers run, so handlers
	/// receive a closed device that is no longer listed.
	/// </summary>
	private void OnDeviceRemoved (IntPtr data)
	{
		uint id=(uint) data.ToInt32 ();
		CameraDevice device=null;
		lock (this.devices) {
			device=this.devices [id];
			this.devices.Remove (id);
		}
		device.GetObject ().Close ();
		this.GetDispatcher ().PostWithArgs ((Delegate) new DeviceRemovedHandler (this.RaiseDeviceRemoved), new object[] { this, device });
	}
	private void RaiseDeviceAdded (CameraManager manager, CameraDevice device)
	{
		this.deviceAdded?.Invoke (manager, device);
	}
	private void RaiseDeviceRemoved (CameraManager manager, CameraDevice device)
	{
		this.deviceRemoved?.Invoke (manager, device);
	}
	public int DeviceCount ()
	{
		int num=0;
		lock (this.devices)
			num=this.devices.Count;
		return num;
	}
	/// <summary>
	/// Walks Values in the dictionary's enumeration order, so an index is only meaningful until the
	/// next add or remove. An index at or past the count returns null.
	/// </summary>
	public CameraDevice GetDeviceByIndex (uint index)
	{
		CameraDevice selected=(CameraDevice)null;
		lock (this.devices) {
			int num=0;
			foreach (CameraDevice device in this.devices.Values) {
				if (num == index) {
					selected=device;
					break;
				}
				++num;
			}
		}
		return selected;
	}
	public CameraDevice GetDeviceById (uint id)
	{
		CameraDevice selected=(CameraDevice)null;
		lock (this.devices) {
			if (!this.devices.TryGetValue (id, out selected))
				selected=(CameraDevice)null;
		}
		return selected;
	}
	/// <summary>
	/// The dispatcher is shut down first so that no posted work runs while devices and the root
	/// object are closed. The module is unloaded last, after every object that uses it.
	/// </summary>
	public void Shutdown ()
	{
		this.GetDispatcher ().Shutdown ();
		lock (this.devices) {
			foreach (CameraDevice device in this.devices.Values)
				device.GetObject ().Close ();
			this.devices=(Dictionary<uint, CameraDevice>)null;
		}
		this.GetObject ().Close ();
		this.GetModule ().Unload ();
	}
	/// <summary>
	/// Takes the first space-separated word of the name capability as the model and falls back to
	/// Unknown if that word is not a CameraModel member. The polling interval comes from the
	/// async-rate capability.
	/// </summary>
	private void Initialize ()
	{
		this.SetObject (new MaidObject (this.GetModule (), null, 0U));
		string[] strArray=this.GetObject ().GetString (MaidCapability.kNkMAIDCapability_Name).Split (new char[1]
		{
			' '
		});
		CameraModel result;
		if (strArray.Length != 0 && Enum.TryParse<CameraModel> (strArray [0], out result))
			this.SetModel (result);
		else
			this.SetModel (CameraModel.Unknown);

		double num=this.GetObject ().GetDouble (MaidCapability.kNkMAIDCapability_AsyncRate);
		this.GetDispatcher ().ScheduleAction (new Action (this.OnAsyncTimer), num);
	}
	private void OnAsyncTimer ()
	{
		this.PollAsync ();
	}
}
