/*
 * Buffers input for a BlockTransformer so that whole blocks are passed on as soon as they are
 * complete, while any remainder waits in a block-sized buffer. TransformInto and TransformFinal
 * process data in pieces and return only full-block output. Complete and CopyRemaining flush what
 * is left and then reset the state. Configure resets the buffer before configuring the inner
 * transform, so old partial data never carries into a new run.
 */
using System;

internal class TransformBuffer : TransformBase
{
    internal byte[] buffer;
    /// <summary>
    /// Counts the bytes waiting in buffer. Between calls it stays below the block size, because a
    /// full buffer is transformed at once.
    /// </summary>
    internal int bufferCount;
    internal bool finalBlock;
    internal BlockTransformer transform;

    protected TransformBuffer()
    {
    }

    public TransformBuffer(BlockTransformer transform)
    {
        if (transform == null)
        {
            throw new ArgumentNullException(StringResolver.LookupString(1204559887));
        }
        this.transform = transform;
        this.buffer = new byte[transform.GetBlockSize()];
        this.bufferCount = 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetName()
    {
        return this.transform.GetName();
    }

    public override void Configure(bool forward, ByteSource source)
    {
        this.finalBlock = forward;
        this.Reset();
        this.transform.Configure(forward, source);
    }

    public override int GetBlockSize()
    {
        return this.transform.GetBlockSize();
    }

    /// <summary>
    /// Rounds the pending total down to whole blocks. For example, block 16, 5 buffered and 30 new
    /// gives 35 minus 3, so 32.
    /// </summary>
    public override int GetUpdateSize(int length)
    {
        int total = length + this.bufferCount;
        int leftover = total % this.buffer.Length;
        return total - leftover;
    }

    public override int FinishTransform(int length)
    {
        return length + this.bufferCount;
    }

    public override byte[] TransformFinal(byte[] input, int offset, int length)
    {
        if (input == null)
        {
            throw new ArgumentNullException(StringResolver.LookupString(1204559900));
        }
        if (length < 1)
        {
            return null;
        }
        int outputSize = this.GetUpdateSize(length);
        // When outputSize is 0 the input fits in the buffer, so TransformInto only stores it and
        // never writes to the null output.
        byte[] output = (outputSize > 0) ? new byte[outputSize] : null;
        int written = this.TransformInto(input, offset, length, output, 0);
        if (outputSize > 0 && written < outputSize)
        {
            byte[] trimmed = new byte[written];
            Array.Copy(output, 0, trimmed, 0, written);
            output = trimmed;
        }
        return output;
    }

    /// <summary>
    /// Trace with block 16, 5 buffered and 30 new bytes: 11 bytes fill the buffer and flush one
    /// block, one more full block goes straight from input, and the last 3 bytes are buffered. It
    /// returns 32 if each block call reports 16.
    /// </summary>
    public override int TransformInto(byte[] input, int offset, int length, byte[] output, int outputOffset)
    {
        if (length < 1)
        {
            if (length < 0)
            {
                throw new ArgumentException(StringResolver.LookupString(1204559975));
            }
            return 0;
        }
        else
        {
            int blockSize = this.GetBlockSize();
            int outputSize = this.GetUpdateSize(length);
            if (outputSize > 0 && outputOffset + outputSize > output.Length)
            {
                throw new ErrorException(StringResolver.LookupString(1204559921));
            }
            int written = 0;
            int space = this.buffer.Length - this.bufferCount;
            if (length > space)
            {
                Array.Copy(input, offset, this.buffer, this.bufferCount, space);
                written += this.transform.TransformBlock(this.buffer, 0, output, outputOffset);
                this.bufferCount = 0;
                length -= space;
                offset += space;
                // The strict comparison keeps the last full block in input, so it is buffered and
                // flushed below, leaving the buffer empty afterwards.
                while (length > this.buffer.Length)
                {
                    written += this.transform.TransformBlock(input, offset, output, outputOffset + written);
                    length -= blockSize;
                    offset += blockSize;
                }
            }
            Array.Copy(input, offset, this.buffer, this.bufferCount, length);
            this.bufferCount += length;
            if (this.bufferCount == this.buffer.Length)
            {
                written += this.transform.TransformBlock(this.buffer, 0, output, outputOffset + written);
                this.bufferCount = 0;
            }
            return written;
        }
    }

    /// <summary>
    /// With nothing buffered, this just resets and returns the shared empty array. Otherwise the
    /// remainder goes through CopyRemaining, which also resets.
    /// </summary>
    public override byte[] Complete()
    {
        byte[] result = TransformBase.EmptyBytes;
        int outputSize = this.FinishTransform(0);
        if (outputSize > 0)
        {
            result = new byte[outputSize];
            int written = this.CopyRemaining(result, 0);
            if (written < result.Length)
            {
                byte[] trimmed = new byte[written];
                Array.Copy(result, 0, trimmed, 0, written);
                result = trimmed;
            }
        }
        else
        {
            this.Reset();
        }
        return result;
    }

    public override byte[] Complete(byte[] input, int offset, int length)
    {
        if (input == null)
        {
            throw new ArgumentNullException(StringResolver.LookupString(1204559953));
        }
        // Sized for everything, new input plus buffered bytes, so full blocks and the final
        // partial block both fit.
        int outputSize = this.FinishTransform(length);
        byte[] result = TransformBase.EmptyBytes;
        if (outputSize > 0)
        {
            result = new byte[outputSize];
            // A zero length is allowed here and just flushes what is already buffered.
            int written = (length > 0) ? this.TransformInto(input, offset, length, result, 0) : 0;
            written += this.CopyRemaining(result, written);
            if (written < result.Length)
            {
                byte[] trimmed = new byte[written];
                Array.Copy(result, 0, trimmed, 0, written);
                result = trimmed;
            }
        }
        else
        {
            this.Reset();
        }
        return result;
    }

    /// <summary>
    /// Returns bufferCount, possibly 0. The finally block resets state even when a check throws, so
    /// buffered bytes are lost on error.
    /// </summary>
    public override int CopyRemaining(byte[] output, int outputOffset)
    {
        try
        {
            if (this.bufferCount != 0)
            {
                if (!this.transform.AllowsPartialBlock())
                {
                    throw new ErrorException(StringResolver.LookupString(1204559964));
                }
                if (outputOffset + this.bufferCount > output.Length)
                {
                    throw new ErrorException(StringResolver.LookupString(1204561854));
                }
                // The whole buffer is transformed in place, but only the first bufferCount bytes
                // are copied out.
                this.transform.TransformBlock(this.buffer, 0, this.buffer, 0);
                Array.Copy(this.buffer, 0, output, outputOffset, this.bufferCount);
            }
            return this.bufferCount;
        }
        finally
        {
            this.Reset();
        }
    }

    /// <summary>
    /// Zeroes the whole buffer, not just the used part, and resets the inner transform as well.
    /// </summary>
    public override void Reset()
    {
        Array.Clear(this.buffer, 0, this.buffer.Length);
        this.bufferCount = 0;
        this.transform.Reset();
    }
}
