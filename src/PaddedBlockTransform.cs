/*
 * Collects input into a block-sized buffer and hands full blocks to a BlockTransformer. At the
 * end, it adds padding (Pkcs7Padding unless another IBlockPadding is given) when finalBlock is
 * true, or strips it otherwise. Configure must run first. TransformInto always keeps the last
 * block buffered, even when it is full, so CopyRemaining has a block to pad after or to unpad.
 */
using System;

internal sealed class PaddedBlockTransform : TransformBuffer
{
    private readonly IBlockPadding padding;

    public PaddedBlockTransform(BlockTransformer z, IBlockPadding blockPadding) {
        transform = z;
        padding = blockPadding;
        buffer = new byte[z.GetBlockSize()];
        bufferCount = 0;
    }

    public PaddedBlockTransform(BlockTransformer z) : this(z, new Pkcs7Padding()) { }

    public override void Configure(bool f, ByteSource d) {
        finalBlock = f;
        Reset();
        padding.Reset();
        transform.Init(f, d);
    }

    /// <summary>
    /// With block 16 and 5 bytes buffered, I = 11 gives s = 16, so the result is 32 when finalBlock
    /// is true (an extra padding block) and 16 otherwise; I = 13 gives e = 2 and a result of 32.
    /// </summary>
    public override int FinishTransform(int I) {
        int s = I + bufferCount;
        int e = s % buffer.Length;
        if (e == 0) {
            if (finalBlock) return s + buffer.Length;
            else return s;
        }
        else return s - e + buffer.Length;
    }

    public override int GetUpdateOutputSize(int I) {
        int s = I + bufferCount;
        int e = s % buffer.Length;
        // One whole block is held back when s is a multiple of the block size: s = 32 gives 16,
        // and s = 40 gives 32.
        if (e == 0)
            return s - buffer.Length;
        else return s - e;
    }

    public override int TransformInto(byte[] I, int s, int l, byte[] o, int so) {
        // Fill the internal buffer, write out full blocks, then buffer whatever data is left.

        if (l < 0) throw new ArgumentException(StringResolver.LookupString(1204559975));

        int before = GetBlockSize();
        int reqMin = GetUpdateOutputSize(l);
        if (reqMin > 0 && so + reqMin > o.Length) {
            throw new ErrorException(StringResolver.LookupString(1204559921));
        }
        int dOut = 0; // number of bytes written out directly to o
        int sI1 = buffer.Length - bufferCount;

        // The strict comparisons here and in the loop keep a block that fills exactly in the
        // buffer. With block 16, 5 bytes buffered and l = 40, 11 bytes complete the buffer for 16
        // bytes out, one block of 16 goes straight from I, and the last 13 bytes are buffered; 32
        // is returned.
        if (l > sI1) {
            Array.Copy(I, s, buffer, bufferCount, sI1);
            dOut += transform.ProcessBlock(buffer, 0, o, so);
            bufferCount = 0;
            l -= sI1;
            s += sI1;
            // write full blocks directly to 'o'
            while (l > buffer.Length) {
                dOut += transform.ProcessBlock(I, s, o, so + dOut);
                l -= before;
                s += before;
            }
        }
        Array.Copy(I, s, buffer, bufferCount, l);
        bufferCount += l;
        return dOut;
    }

    public override int CopyRemaining(byte[] ev, int _) {
        // Pads and writes the final block when encrypting; when decrypting,
        // transforms the last full block and strips its padding.

        int ltmf = transform.GetBlockSize();
        int loo = 0;

        if (finalBlock) {
            if (bufferCount == ltmf) {
                // A full buffer yields a data block plus a whole padding block, so room for two
                // blocks from offset _ is needed.
                if (_ + 2 * ltmf > ev.Length) {
                    Reset();
                    throw new ErrorException(StringResolver.LookupString(1204559921));
                }
                loo = transform.ProcessBlock(buffer, 0, ev, _);
                bufferCount = 0;
            }
            padding.Pad(buffer, bufferCount);
            loo += transform.ProcessBlock(buffer, 0, ev, _ + loo);
            Reset();
        }
        else {
            // The final data must fill exactly one block; it is transformed in place so that Unpad
            // can read the padding and shrink loo.
            if (bufferCount == ltmf) {
                loo = transform.ProcessBlock(buffer, 0, buffer, 0);
                bufferCount = 0;
            }
            else {
                Reset();
                throw new ErrorException(StringResolver.LookupString(1204561467));
            }
            try {
                loo -= padding.Unpad(buffer);
                Array.Copy(buffer, 0, ev, _, loo);
            }
            finally {
                // Runs even if Unpad throws, so a bad padding leaves no stale data in the buffer.
                Reset();
            }
        }
        return loo;
    }
}
