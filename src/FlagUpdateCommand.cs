/// <summary>
/// Always lets the command run. When the context's Sharpness() is 1, it first writes flagValue to
/// property 1296 through NativeApi.
/// </summary>
internal sealed class FlagUpdateCommand : CommandAction
{
	private readonly uint flagValue;

	public FlagUpdateCommand(ref CameraProperties properties, uint value)
		: base(ref properties)
	{
		flagValue = value;
	}

	public override bool CanExecute()
	{
		if (context.Sharpness() == 1u)
		{
			NativeApi.EdsSetPropertyData(context.Handle(), 1296u, 0, 4, flagValue);
		}
		return true;
	}
}
