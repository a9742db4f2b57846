internal sealed class KeyedCache {
    private System.Collections.Generic.Dictionary<CacheConfig, BlockCache> caches;
    private object syncRoot = new object();
    public KeyedCache() {
    }
    internal BlockCache GetOrCreate(CacheConfig config) {
        if (config == null) {
            throw new System.ArgumentNullException();
        }
        object lockObject = syncRoot;
        System.Threading.Monitor.Enter(lockObject);
        try {
            if (caches == null) {
                caches = new System.Collections.Generic.Dictionary<CacheConfig, BlockCache>();
            }
            BlockCache cache;
            if (!caches.TryGetValue(config, out cache)) {
                cache = new BlockCache(config);
                caches[config] = cache;
            }
            return cache;
        } finally {
            System.Threading.Monitor.Exit(lockObject);
        }
    }
}
