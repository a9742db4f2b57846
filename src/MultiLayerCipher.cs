using System;
using System.IO;
using System.Security.Cryptography;

internal abstract class MultiLayerCipher
{
    private readonly System.Security.Cryptography.SymmetricAlgorithm[] layers;

    public MultiLayerCipher(Byte[] x, Int64 y)
        : this(x, ToBytes(y))
    {
    }

    public MultiLayerCipher(Byte[] x, Byte[] y)
    {
        var generator = new KeyDeriver(x, y, 1);
        var algorithms = new System.Security.Cryptography.SymmetricAlgorithm[5];
        for (var i = 0; i < 5; i++)
        {
            var algorithm = new CascadeCipher(new System.Security.Cryptography.SymmetricAlgorithm[]
            {
                new RijndaelProvider()
            });

            algorithm.Key = generator.GetBytes(algorithm.KeySize / 8);
            algorithm.IV = generator.GetBytes(algorithm.GetBlockSize() / 8);

            algorithms[i] = algorithm;
        }

        layers = algorithms;
    }

    protected static Int32 AlignTo4(Int32 x)
    {
        return (x + 3) / 4 * 4;
    }

    public static Int32 PaddedLength(Int32 x)
    {
        return AlignTo4(x + 4);
    }

    protected static Byte[] ToBytes(Int64 x)
    {
        var y = new Byte[8];
        WriteInt64(x, y, 0);
        return y;
    }

    protected static void WriteInt64(Int64 x, Byte[] y, Int32 offset)
    {
        y[offset] = (Byte)x;
        y[offset + 1] = (Byte)(x >> 8);
        y[offset + 2] = (Byte)(x >> 16);
        y[offset + 3] = (Byte)(x >> 24);
        y[offset + 4] = (Byte)(x >> 32);
        y[offset + 5] = (Byte)(x >> 40);
        y[offset + 6] = (Byte)(x >> 48);
        y[offset + 7] = (Byte)(x >> 56);
    }

    protected static Int32 ReadInt32(Byte[] x, Int32 y)
    {
        return x[y] | (x[y + 1] << 8) | (x[y + 2] << 16) | (x[y + 3] << 24);
    }

    protected static void WriteInt32(Int32 x, Byte[] y, Int32 offset)
    {
        y[offset] = (Byte)x;
        y[offset + 1] = (Byte)(x >> 8);
        y[offset + 2] = (Byte)(x >> 16);
        y[offset + 3] = (Byte)(x >> 24);
    }

    protected Byte[] Transform(Byte[] x, Boolean y)
    {
        if (y)
        {
            foreach (var layer in layers)
            {
                if (y)
                {
                    using System.Security.Cryptography.ICryptoTransform transform = layer.CreateEncryptor();
                    x = transform.TransformFinalBlock(x, 0, x.Length);
                }
                else
                {
                    using System.Security.Cryptography.ICryptoTransform transform = layer.CreateDecryptor();
                    x = transform.TransformFinalBlock(x, 0, x.Length);
                }

                y = !y;
            }
        }
        else
        {
            for (var i = 4; i >= 0; i--)
            {
                var algorithm = layers[i];
                if (y)
                {
                    using System.Security.Cryptography.ICryptoTransform transform = algorithm.CreateEncryptor();
                    x = transform.TransformFinalBlock(x, 0, x.Length);
                }
                else
                {
                    using System.Security.Cryptography.ICryptoTransform transform = algorithm.CreateDecryptor();
                    x = transform.TransformFinalBlock(x, 0, x.Length);
                }

                y = !y;
            }
        }

        return x;
    }
}
