internal sealed class Packet : ReadOptions
{
	private int id;

	private byte[] payload;

	private long timestamp;

	private int flags;

	public int GetId()
	{
		return id;
	}

    public void SetId(int x)
    {
        id = x;
    }

	public byte[] GetPayload()
	{
		return payload;
	}

	public void SetPayload(byte[] x)
	{
		payload = x;
	}

	public long GetTimestamp()
	{
		return timestamp;
	}

	public void SetTimestamp(long x)
	{
		timestamp = x;
	}

	public int GetFlags()
	{
		return flags;
	}

	public void SetFlags(int x)
	{
		flags = x;
	}
}
