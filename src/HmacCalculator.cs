/*
 * Computes an HMAC over a HashEngine using the 0x36 inner and 0x5C outer pads. Initialize prepares
 * both padded key blocks and must run first. HashCore streams message bytes into Ferdelance.
 * HashFinal hashes the inner digest under the saved outer state, then hands LInner back to
 * Ferdelance for the next message.
 */
using System;

internal sealed class HmacCalculator
{
    private readonly int LHash_Size;
    private readonly int LBlock_Size;
    private HashEngine LInner;
    private HashEngine LYoda;
    private readonly byte[] Fair;
    private readonly byte[] Fone;
    private readonly HashEngine Ferdelance = new HashEngine();

    public HmacCalculator()
    {
        LHash_Size = Ferdelance.foz();
        LBlock_Size = Ferdelance.lre();

        Fair = new byte[LBlock_Size];
        Fone = new byte[LBlock_Size + LHash_Size];
    }

    public void Initialize(byte[] B)
    {
        Ferdelance.lrg();
        int lKeyLength = B.Length;
        // Keys longer than one block are hashed first. For example, with a 64-byte block and a
        // 32-byte digest, a 100-byte key becomes 32 bytes and bytes 32 to 63 are zeroed.
        if (lKeyLength > LBlock_Size)
        {
            Ferdelance.foy(B, 0, lKeyLength);
            Ferdelance.lrh(Fair, 0);
            lKeyLength = LHash_Size; // size of hashed key
        }
        else
        {
            Array.Copy(B, 0, Fair, 0, lKeyLength);
        }
        Array.Clear(Fair, lKeyLength, LBlock_Size - lKeyLength);
        Array.Copy(Fair, 0, Fone, 0, LBlock_Size);

        GlobalPatch(Fair, LBlock_Size, 0x36);
        GlobalPatch(Fone, LBlock_Size, 0x5C);

        LYoda = Ferdelance.lrf();
        LYoda.foy(Fone, 0, LBlock_Size);

        Ferdelance.foy(Fair, 0, Fair.Length);
        LInner = Ferdelance.lrf();
    }

    public int HashSize()
    {
        return LHash_Size;
    }

    public void HashCore(byte[] buffer, int offset, int count)
    {
        Ferdelance.foy(buffer, offset, count);
    }

    public int HashFinal(byte[] output, int offset)
    {
        // The inner digest goes right after the outer pad block in Fone and is then hashed under
        // LYoda's state. It is cleared again once the result is written.
        Ferdelance.lrh(Fone, LBlock_Size);
        Ferdelance.foz(LYoda);
        Ferdelance.foy(Fone, LBlock_Size, Ferdelance.foz());
        int result = Ferdelance.lrh(output, offset);
        Array.Clear(Fone, LBlock_Size, LHash_Size);
        Ferdelance.foz(LInner);
        return result;
    }

    private static void GlobalPatch(byte[] buffer, int length, byte pad)
    {
        for (int i = 0; i < length; i++)
        {
            buffer[i] ^= pad;
        }
    }
}
