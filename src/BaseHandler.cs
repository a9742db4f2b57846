/// <summary>
/// Base visitor whose Visit for Commands does nothing unless a subclass overrides it.
/// </summary>
public class BaseHandler
{
	public virtual void Visit(Commands x)
	{
	}
}
