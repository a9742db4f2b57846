/// <summary>
/// A plain holder for a target, a label and an on/off flag, each with its own getter and setter; as
/// a padding scheme it reports a block size of zero.
/// </summary>
internal sealed class CacheOptions : PaddingScheme
{
	private CacheTarget target;

	private string label;

	private bool enabled;

	public CacheOptions()
	{
	}

	public CacheTarget GetTarget()
	{
		return this.target;
	}

	public void SetTarget(CacheTarget x)
	{
		this.target = x;
	}

	public string GetLabel()
	{
		return this.label;
	}

	public void SetLabel(string x)
	{
		this.label = x;
	}

	public bool IsEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool x)
	{
		this.enabled = x;
	}

	public override byte BlockSize()
	{
		return 0;
	}
}
