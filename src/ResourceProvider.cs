/*
 * Creates StackInterpreters over one lazily built, shared KeyTable, and opens a decrypting stream
 * over an embedded manifest resource.
 */
using System;
using System.IO;

internal static class ResourceProvider
{
    private static KeyTable keyTable;

    /// <summary>
    /// ThreadStatic gives each thread its own field, so the stream is opened on that thread's first
    /// call and the same instance is returned to later callers on that thread.
    /// </summary>
    [System.ThreadStatic()]
    private static Stream resourceStream;

    /// <summary>
    /// Get the interpreter over the shared key table.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public static StackInterpreter GetProvider()
    {
        // Synchronized lets one thread at a time run this method, so concurrent first calls build
        // only one KeyTable; each call still returns a new interpreter.
        if (keyTable == null) { keyTable = new KeyTable(); }
        return new StackInterpreter(keyTable);
    }

    public static string GetResourceName()
    {
        return StringResolver.LookupString(1204562811);
    }

    /// <summary>
    /// Get the decrypted embedded resource stream.
    /// </summary>
    public static Stream OpenResourceStream()
    {
        if (resourceStream == null)
        {
            resourceStream = StreamDecryptor.CreateDecryptingStream(typeof(ResourceProvider).Assembly.GetManifestResourceStream("a60970b7fdb74ede8b517da7ebcc9760"),
                new byte[128] /* RESOURCE_KEY_PLACEHOLDER */, GetResourceName());
        }
        return resourceStream;
    }
}
