/// <summary>
/// Holds two new byte arrays sized headLength and data.Length minus headLength, filled in that
/// order from one ByteCursor over data. Both getters hand back the stored arrays themselves.
/// </summary>
public sealed class SplitBuffer
{
    private readonly byte[] head;
    private readonly byte[] tail;

    internal SplitBuffer(byte[] data, int headLength)
    {
        ByteCursor cursor = new ByteCursor(data);
        this.head = new byte[headLength];
        cursor.WriteBytes(this.head, this.head.Length);
        this.tail = new byte[data.Length - headLength];
        cursor.WriteBytes(this.tail, this.tail.Length);
    }

    public byte[] TailBytes()
    {
        return this.tail;
    }

    public byte[] HeadBytes()
    {
        return this.head;
    }
}
