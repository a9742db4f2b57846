/// <summary>
/// Reads one camera property, or for id 65535 a fixed chain of eleven property ids that stops at
/// the first nonzero status. Each successful read is applied to the context and announced as
/// PropertyDescChanged with the id.
/// </summary>
internal sealed class RunStepAction : CommandAction
{
	private readonly uint propertyId;
	public RunStepAction(ref CameraProperties camera, uint propertyId) : base(ref camera)
	{
		this.propertyId = propertyId;
	}
	/// <summary>
	/// Status 0 gives true. Status 41218 gives false with no report, and 129 reports DeviceBusy and
	/// gives false. Any other status is reported as Error and still gives true.
	/// </summary>
	public override bool CanExecute()
	{
		uint result = FetchProperty(propertyId);
		if (result != 0u)
		{
			if (result == 41218u)
			{
				return false;
			}
			if (result == 129u)
			{
				context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, global::System.IntPtr.Zero));
				return false;
			}
			context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (System.IntPtr)(long)((ulong)result)));
		}
		return true;
	}
	private uint FetchProperty(uint id)
	{
		uint num = 0u;
		NativeApi.ItemList data = default(NativeApi.ItemList);
		// The chain runs in the order listed. For example, if 1025 fails with status s, the ids
		// after it are skipped and s is returned.
		if (id == 65535u)
		{
			if (num == 0u)
			{
				num = FetchProperty(1078u);
			}
			if (num == 0u)
			{
				num = FetchProperty(1025u);
			}
			if (num == 0u)
			{
				num = FetchProperty(262u);
			}
			if (num == 0u)
			{
				num = FetchProperty(1030u);
			}
			if (num == 0u)
			{
				num = FetchProperty(1029u);
			}
			if (num == 0u)
			{
				num = FetchProperty(1026u);
			}
			if (num == 0u)
			{
				num = FetchProperty(1027u);
			}
			if (num == 0u)
			{
				num = FetchProperty(1031u);
			}
			if (num == 0u)
			{
				num = FetchProperty(256u);
			}
			if (num == 0u)
			{
				num = FetchProperty(1294u);
			}
			if (num == 0u)
			{
				num = FetchProperty(16778275u);
			}
			return num;
		}
		if (num == 0u)
		{
			num = NativeApi.GetPropertyData(context.Handle(), id, out data);
		}
		if (num == 0u)
		{
			// The data is applied, and the change dispatched, only when GetPropertyData returned
			// 0.
			context.ApplyPictureProperty(id, ref data);
		}
		if (num == 0u)
		{
			context.Dispatch(new ErrorReport(ErrorReport.MessageKind.PropertyDescChanged, (System.IntPtr)(long)((ulong)id)));
		}
		return num;
	}
}
