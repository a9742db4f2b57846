internal static class StreamDecryptor
{
    private static readonly BigNumber publicExponent = BigNumber.FromValue(65537uL);

    private static readonly KeyedCache cache = new KeyedCache();

    public static System.IO.Stream CreateDecryptingStream(System.IO.Stream input, byte[] modBytes, string base64Public)
    {
        byte[] buffer = System.Convert.FromBase64String(base64Public);
        byte[] array = new byte[modBytes.Length + buffer.Length];
        System.Buffer.BlockCopy(modBytes, 0, array, 0, modBytes.Length);
        System.Buffer.BlockCopy(buffer, 0, array, modBytes.Length, buffer.Length);
        BigNumber modulus = new BigNumber(1, array);
        RsaKeyParameters keyParameters = new RsaKeyParameters(false, modulus, publicExponent);
        BlockCipher cipher = new BlockCipher(new RsaCipherEngine(false, keyParameters, false));
        CacheConfig config = new CacheConfig();
        config.SetBlockSize(cipher.GetBlockSize());
        return new BufferedDecryptStream(new CipherInputStream(input, cipher), config, cache, false);
    }
}
