using System;

public sealed class SessionBuffer
{
    private ImageSize wFormat;
    private readonly byte[] chunkData;

    internal SessionBuffer(ImageSize format, byte[] chunkData)
    {
        this.wFormat = format;
        this.wFormat.lpData = IntPtr.Zero;
        this.chunkData = chunkData;
    }

    public ImageSize GetSession()
    {
        return this.wFormat;
    }

    public byte[] GetPayload()
    {
        return this.chunkData;
    }
} // end of class SessionBuffer
