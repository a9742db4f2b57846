/// <summary>
/// CanExecute always returns true. It writes nothing when Saturation is 2, IsLocked holds or
/// Sharpness is nonzero. Otherwise it writes targetValue as a 4-byte value to a fixed property id,
/// but only when targetValue is 1 and Saturation is 0, or targetValue is 0 and Saturation is 1.
/// </summary>
internal sealed class DeferredToggle : CommandAction
{
    private readonly uint targetValue;

    public DeferredToggle(ref CameraProperties camera, uint value) : base(ref camera)
    {
        targetValue = value;
    }

    public override bool CanExecute()
    {
        if (context.Saturation() == 2u || context.IsLocked() || context.Sharpness() != 0u)
        {
            return true;
        }
        if (targetValue == 1u && context.Saturation() == 0u)
        {
            NativeApi.EdsSetPropertyData(context.Handle(), 16778296u, 0, 4, (object)1u);
        }
        else if (targetValue == 0u && context.Saturation() == 1u)
        {
            NativeApi.EdsSetPropertyData(context.Handle(), 16778296u, 0, 4, (object)0u);
        }
        return true;
    }
}
