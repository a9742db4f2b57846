public sealed class PartialTransfer
{
    private readonly string name;
    private readonly uint totalSize;
    private readonly uint written;
    private readonly byte[] data;
    private readonly uint offset;
    private readonly uint length;

    internal PartialTransfer(
        string name,
        uint totalSize,
        uint written,
        byte[] data,
        uint offset,
        uint length)
    {
        this.name = name;
        this.totalSize = totalSize;
        this.written = written;
        this.data = data;
        this.offset = offset;
        this.length = length;
    }

    public bool IsEmpty()
    {
        // Empty means nothing was written before this chunk, even when the chunk holds data.
        return written == 0;
    }

    /// <summary>
    /// checks if the operation is complete, i.e. has written all bytes.
    /// </summary>
    public bool IsComplete()
    {
        // The current chunk counts as done, so written plus chunk length must equal totalSize
        // exactly.
        return written + GetDataLength() == totalSize;
    }

    /// <summary>
    /// Returns the completion percentage [0-100]
    /// </summary>
    public double GetPercentComplete()
    {
        // Example: 600 written plus a 200-byte chunk of 1000 gives 80; a totalSize of 0 yields NaN
        // or infinity.
        return (double)(written + GetDataLength()) / totalSize * 100;
    }

    public string GetName()
    {
        return name;
    }

    public uint GetTotalSize()
    {
        return totalSize;
    }

    public uint GetWritten()
    {
        return written;
    }

    /// <summary>
    /// The current chunk size.
    /// </summary>
    public uint GetDataLength()
    {
        // Uses the array length, not the length field; the two can differ.
        return (uint)data.Length;
    }

    /// <summary>
    /// The current chunk of bytes.
    /// </summary>
    public byte[] GetData()
    {
        return data;
    }

    public uint GetOffset()
    {
        return offset;
    }

    public uint GetLength()
    {
        return length;
    }
}
