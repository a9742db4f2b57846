using System.Runtime.InteropServices;

internal sealed class NativeMethods
{
    [DllImport("Kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Ansi)]
    internal static extern nint LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string text);

    [DllImport("Kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Ansi)]
    internal static extern int FreeLibrary(nint p0);

    [DllImport("Kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi)]
    internal static extern nint GetProcAddress(nint p0, [MarshalAs(UnmanagedType.LPStr)] string text);
}
