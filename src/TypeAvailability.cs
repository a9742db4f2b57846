using System;
using System.Windows.Controls;
using MSWinForms = System.Windows.Forms;

/// <summary>
/// Resolves System.Drawing.SafeNativeMethods by name once, in the static constructor, and caches
/// the result. Any exception during the lookup counts as unavailable.
/// </summary>
internal static class TypeAvailability
{
    private static readonly bool typeAvailable;

    static TypeAvailability()
    {
        try
        {
            typeAvailable = Type.GetType(@"System.Drawing.SafeNativeMethods,System.Drawing") != null;
        }
        catch
        {
            typeAvailable = false;
        }
    }

    public static bool IsTypeAvailable()
    {
        return typeAvailable;
    }
}
