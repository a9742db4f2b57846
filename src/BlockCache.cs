/*
 * Caches fixed-size data blocks in two separate stores. The first is a fixed array of PendingChunk
 * slots looked up by offset. Store overwrites the slot with the oldest Created time, and TryLoad
 * copies a hit back out; both run under syncRoot. The second maps integer keys to weakly
 * referenced CachedBlock buffers under weakLock, and a small ring of strong references in
 * recentBlocks keeps the latest blocks from being collected. Both stores are built on the first
 * Store or StoreBuffer call; until then the load methods report a miss rather than initializing.
 */
using System;
using System.Collections.Generic;
using System.Threading;

internal sealed partial class BlockCache
{
    private PendingChunk[] slots;
    /// <summary>
    /// Maps an offset to its slot. A null value marks an offset whose slot was reused, and such
    /// entries stay until RemoveEmptyEntries clears them.
    /// </summary>
    private Dictionary<int, PendingChunk> index;
    private bool initialized;
    private CacheConfig config;
    /// <summary>
    /// Guarded by weakLock, not syncRoot, and replaced by a new dictionary whenever PruneWeakBlocks
    /// runs.
    /// </summary>
    private Dictionary<int, WeakReference> weakBlocks;
    private object weakLock;
    private int weakCapacity;
    /// <summary>
    /// Ring of strong references; recentPosition is the next index to overwrite.
    /// </summary>
    private object[] recentBlocks;
    private int recentPosition;
    private readonly object syncRoot = new object();

    public BlockCache(CacheConfig cacheConfig)
    {
        config = cacheConfig;
    }

    /// <summary>
    /// Double-checked initialization. The flag is written last with Volatile.Write, so a thread
    /// that reads true through Volatile.Read also sees the arrays and dictionaries built before it.
    /// </summary>
    private void EnsureInitialized()
    {
        if (Volatile.Read(ref initialized))
        {
            return;
        }
        lock (syncRoot)
        {
            if (Volatile.Read(ref initialized))
            {
                return;
            }
            slots = new PendingChunk[config.GetSlotCount()];
            for (int i = 0; i < config.GetSlotCount(); i++)
            {
                slots[i] = new PendingChunk();
            }
            index = new Dictionary<int, PendingChunk>();
            weakBlocks = new Dictionary<int, WeakReference>();
            weakLock = new object();
            weakCapacity = config.GetWeakCapacity();
            recentBlocks = new object[config.GetRecentCapacity()];
            Volatile.Write(ref initialized, true);
        }
    }

    public void Store(PendingChunk chunk)
    {
        EnsureInitialized();
        lock (syncRoot)
        {
            PendingChunk slot;
            // An offset that is already cached only has its timestamp refreshed; the incoming
            // chunk's data is not copied.
            if (index.TryGetValue(chunk.Offset, out slot) && slot != null)
            {
                slot.Created = chunk.Created;
                return;
            }
            // Picks the slot with the earliest Created. Among equal times the lowest index wins,
            // because the comparison is strict.
            int oldest = 0;
            DateTime oldestTime = slots[0].Created;
            for (int i = 1; i < config.GetSlotCount(); i++)
            {
                if (slots[i].Created < oldestTime)
                {
                    oldest = i;
                    oldestTime = slots[i].Created;
                }
            }
            slot = slots[oldest];
            // A slot with no buffer yet gets one of block size. A slot already in use first has
            // its old offset set to null in index, so TryLoad misses it from then on.
            if (slot.Data == null)
            {
                slot.Data = new byte[config.GetBlockSize()];
            }
            else
            {
                index[slot.Offset] = null;
            }
            // CopyChunk stamps chunk.Created with the current UTC time and gives the slot the same
            // value, which makes it the newest slot.
            CopyChunk(chunk, slot);
            index[slot.Offset] = slot;
            // Null entries pile up in index; with 4 slots, cleanup runs once the index holds 9
            // entries.
            if (index.Count > config.GetSlotCount() * 2)
            {
                RemoveEmptyEntries();
            }
        }
    }

    /// <summary>
    /// Collects the keys first, because a Dictionary cannot be changed while it is being
    /// enumerated. Only Store calls this, while it holds syncRoot.
    /// </summary>
    private void RemoveEmptyEntries()
    {
        Dictionary<int, PendingChunk> entries = index;
        List<int> emptyKeys = new List<int>();
        foreach (KeyValuePair<int, PendingChunk> entry in entries)
        {
            if (entry.Value == null)
            {
                emptyKeys.Add(entry.Key);
            }
        }
        foreach (int key in emptyKeys)
        {
            entries.Remove(key);
        }
    }

    /// <summary>
    /// target.Data must already hold at least block-size bytes. On a hit the cached chunk's Created
    /// is reset to now, so reads also delay its eviction.
    /// </summary>
    public bool TryLoad(int offset, ref PendingChunk target)
    {
        if (!Volatile.Read(ref initialized))
        {
            return false;
        }
        lock (syncRoot)
        {
            PendingChunk cached;
            if (index.TryGetValue(offset, out cached) && cached != null)
            {
                CopyChunk(cached, target);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Copies a full block regardless of Length, so both buffers need at least GetBlockSize bytes
    /// or Buffer.BlockCopy throws. It also changes source, by restamping its Created.
    /// </summary>
    private void CopyChunk(PendingChunk source, PendingChunk target)
    {
        source.Created = DateTime.UtcNow;
        target.Offset = source.Offset;
        target.Length = source.Length;
        target.Created = source.Created;
        Buffer.BlockCopy(source.Data, 0, target.Data, 0, config.GetBlockSize());
    }

    /// <summary>
    /// Called while weakLock is held. A block already in the ring stays where it is; otherwise it
    /// takes the next position. With three places, blocks A, B and C fill positions 0 to 2, and D
    /// then replaces A at 0.
    /// </summary>
    private void KeepAlive(object block)
    {
        for (int i = 0; i < recentBlocks.Length; i++)
        {
            if (recentBlocks[i] == block)
            {
                return;
            }
        }
        recentBlocks[recentPosition] = block;
        recentPosition++;
        if (recentPosition == recentBlocks.Length)
        {
            recentPosition = 0;
        }
    }

    /// <summary>
    /// Does nothing until the dictionary reaches weakCapacity. It then keeps only entries whose
    /// target is still alive and sets the new limit to twice that count, but at least 10. For
    /// example, 3 survivors give a limit of 10 and 8 survivors give 16.
    /// </summary>
    private void PruneWeakBlocks()
    {
        if (weakBlocks.Count >= weakCapacity)
        {
            Dictionary<int, WeakReference> alive = new Dictionary<int, WeakReference>();
            foreach (KeyValuePair<int, WeakReference> entry in weakBlocks)
            {
                if (entry.Value.IsAlive)
                {
                    alive.Add(entry.Key, entry.Value);
                }
            }
            weakBlocks = alive;
            weakCapacity = Math.Max(alive.Count * 2, 10);
        }
    }

    public void StoreBuffer(int key, byte[] buffer, int offset, int count, bool complete)
    {
        EnsureInitialized();
        lock (weakLock)
        {
            WeakReference reference;
            CachedBlock block;
            // A live block is refilled only when the new count is larger than its current length,
            // so a shorter later store never shrinks it.
            if (weakBlocks.TryGetValue(key, out reference) && (block = reference.Target as CachedBlock) != null)
            {
                if (block.Data.Length < count)
                {
                    block.Fill(buffer, offset, count, complete);
                }
            }
            else
            {
                // Reached both for new keys and for keys whose block was collected; the indexer
                // then overwrites the dead reference.
                PruneWeakBlocks();
                block = new CachedBlock(buffer, offset, count, complete);
                weakBlocks[key] = new WeakReference(block);
            }
            KeepAlive(block);
        }
    }

    public bool TryLoadBuffer(int key, byte[] buffer, int offset, int count, out int copied)
    {
        copied = 0;
        if (!Volatile.Read(ref initialized))
        {
            return false;
        }
        lock (weakLock)
        {
            WeakReference reference;
            if (!weakBlocks.TryGetValue(key, out reference))
            {
                return false;
            }
            CachedBlock block = reference.Target as CachedBlock;
            if (block == null)
            {
                return false;
            }
            // A request no longer than the block copies exactly count bytes from the start of the
            // block. If the block is shorter, an incomplete block counts as a miss and a complete
            // one returns everything it holds. With 100 bytes stored, a request for 150 yields 100
            // if the block is complete and false otherwise.
            int available = block.Data.Length;
            copied = count;
            if (available < count)
            {
                if (!block.IsComplete)
                {
                    return false;
                }
                copied = available;
            }
            Buffer.BlockCopy(block.Data, 0, buffer, offset, copied);
            KeepAlive(block);
            return true;
        }
    }

    private sealed partial class CachedBlock
    {
        public byte[] Data;
        public bool IsComplete;

        public CachedBlock()
        {
        }

        public CachedBlock(byte[] buffer, int offset, int count, bool complete)
        {
            Fill(buffer, offset, count, complete);
        }
    }
}
