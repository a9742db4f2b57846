internal abstract class CommandAction
{
    protected CameraProperties context;

    public CommandAction(ref CameraProperties x)
    {
        context = x;
    }

    public CameraProperties GetContext()
    {
        return context;
    }

    public virtual bool CanExecute()
    {
        return true;
    }
}
