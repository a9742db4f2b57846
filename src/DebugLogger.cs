/*
 * Write ignores its argument, and calls to it are compiled only in DEBUG builds.
 */
using System.Diagnostics;

internal sealed class DebugLogger
{
    public DebugLogger() { }

    [Conditional("DEBUG")]
    public static void Write(string _) { }
}
