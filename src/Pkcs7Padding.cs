/*
 * Pads and checks blocks in the PKCS #7 manner: Pad writes the fill count into every free byte,
 * and Unpad reads the last byte back and confirms the tail matches it. Neither method shortens the
 * array, each returns the count, and Reset keeps no state.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Tracing;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Media;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;
using System.Speech.Recognition;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Ink;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using System.Xml.Serialization;

internal sealed class Pkcs7Padding : mt
{
    public Pkcs7Padding()
    {
    }

    public void Reset()
    {
    }

    public string GetPaddingName()
    {
        return StringResolver.LookupString(1204561509);
    }

    /// <summary>
    /// Example: a 16-byte block with offset 13 gets bytes 13 to 15 set to 3 and returns 3; an
    /// offset equal to the length writes nothing and returns 0.
    /// </summary>
    public int Pad(byte[] block, int offset)
    {
        byte b = (byte)(block.Length - offset);
        for (; offset < block.Length; offset++)
        {
            block[offset] = b;
        }
        return b;
    }

    /// <summary>
    /// The last byte n must lie between 1 and the block length, and the last n bytes must all equal
    /// n, otherwise CipherException is thrown. A tail of 04 04 04 04 returns 4, while a final 00
    /// throws.
    /// </summary>
    public int Unpad(byte[] block)
    {
        int num = block[block.Length - 1];
        if (num < 1 || num > block.Length)
        {
            throw new CipherException(StringResolver.LookupString(1204561521));
        }
        for (int i = 1; i <= num; i++)
        {
            if (block[block.Length - i] != num)
            {
                throw new CipherException(StringResolver.LookupString(1204561521));
            }
        }
        return num;
    }
}
