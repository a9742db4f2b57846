using System;

internal sealed class PendingChunk
{
	public byte[] Data;

	public int Offset;

	public int Length;

	public DateTime Created = DateTime.UtcNow.AddTicks(1L);
}
