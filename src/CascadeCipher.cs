using System;
using System.Security.Cryptography;

/// <summary>
/// Represents a symmetric algorithm producing a multiple-ECB pseudo-algorithm.
/// </summary>
internal sealed partial class CascadeCipher : SymmetricAlgorithm
{
    private readonly SymmetricAlgorithm[] ciphers;
    private readonly int firstBlockSize;

    public CascadeCipher(params SymmetricAlgorithm[] algorithms)
    {
        // Cloned before sorting so the caller's array keeps its own order.
        algorithms = (SymmetricAlgorithm[])algorithms.Clone();

        // Sorted by ascending key size, so the cipher with the largest key ends up last and sets
        // the advertised block size.
        Array.Sort(
            algorithms,
            (x, y) => x.KeySize.CompareTo(y.KeySize));

        ciphers = algorithms;
        int  combinedKeySize = 0;

        foreach (SymmetricAlgorithm cipher in algorithms)
        {
            combinedKeySize += cipher.KeySize;
            // Every stage runs plain ECB without padding, so each stage maps a block to a block of
            // the same size.
            cipher.Mode = CipherMode.ECB;
            cipher.Padding = PaddingMode.None;
        }

        // The advertised block size comes from the last cipher after sorting, while the IV is
        // checked against the first cipher's block size.
        BlockSizeValue = algorithms[algorithms.Length - 1].BlockSize;
        LegalBlockSizesValue = new[]
        {
            new KeySizes(
                BlockSizeValue,
                BlockSizeValue,
                0)
        };

        // The key is one array holding all stage keys, so its size is the sum, e.g. 128 + 192
        // gives 320 bits; no other size is legal.
        KeySizeValue = combinedKeySize;
        LegalKeySizesValue = new[]
        {
            new KeySizes(
                combinedKeySize,
                combinedKeySize,
                0)
        };

        firstBlockSize = algorithms[0].BlockSize;
        Mode = CipherMode.ECB;
        Padding = PaddingMode.None;
    }

    /// <summary>
    /// Gets the first block size.
    /// </summary>
    public int GetBlockSize()
    {
        return firstBlockSize;
    }

    /// <summary>
    /// Gets or sets the initialization vector (IV) for the symmetric
    /// algorithm.
    /// </summary>
    public override byte[] IV
    {
        get
        {
            return base.IV;
        }
        set
        {
            // Stores a copy so later changes to the caller's array do not reach the stored IV.
            IVValue = (byte[])value.Clone();
        }
    }

    /// <summary>
    /// Creates a cryptographic object to decrypt data.
    /// </summary>
    public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
    {
        return CreateTransform(rgbKey, rgbIV, false);
    }

    /// <summary>
    /// Creates a cryptographic object to encrypt data.
    /// </summary>
    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
    {
        return CreateTransform(rgbKey, rgbIV, true);
    }

    private ICryptoTransform CreateTransform(byte[] rgbKey, byte[] rgbIV, bool encrypting)
    {
        // Key length in bits must match the combined size exactly, e.g. 40 bytes for a 320-bit
        // total.
        if (rgbKey.Length * 8 != KeySize)
        {
            throw new ArgumentException(
                StringResolver.LookupString(1204560424),
                StringResolver.LookupString(1204560384));
        }

        // The IV is measured against GetBlockSize, the first (smallest-key) cipher's block, not
        // against BlockSize.
        if (rgbIV.Length * 8 != GetBlockSize())
        {
            throw new ArgumentException(
                StringResolver.LookupString(1204560395),
                StringResolver.LookupString(1204560482));
        }

        return new CascadeTransform(ciphers, rgbKey, rgbIV, encrypting);
    }

    /// <summary>
    /// Not supported.
    /// </summary>
    public override void GenerateIV()
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Not supported.
    /// </summary>
    public override void GenerateKey()
    {
        throw new NotSupportedException();
    }

    private sealed partial class CascadeTransform : IDisposable, ICryptoTransform
    {
        private readonly byte[] key;
        private readonly byte[] iv;
        private readonly SymmetricAlgorithm[] algorithms;

        private ICryptoTransform[] transforms;
        private readonly bool encrypting;
        private readonly int blockSizeBytes;

        /// <summary>
        /// Wraps the sorted ciphers as one block transform; encrypting chooses Encrypt or Decrypt
        /// on each call.
        /// </summary>
        public CascadeTransform(
            SymmetricAlgorithm[] ciphers,
            byte[] key,
            byte[] iv,
            bool transformingPlaintext)
        {
            this.key = key;
            this.iv = iv;
            algorithms = ciphers;
            encrypting = transformingPlaintext;
            // Block size in bytes from the last cipher, matching the outer BlockSize; e.g. 128
            // bits gives 16 bytes.
            blockSizeBytes = ciphers[ciphers.Length - 1].BlockSize / 8;
        }

        /// <summary>
        /// Gets the input block size.
        /// </summary>
        public int InputBlockSize
        {
            get { return blockSizeBytes; }
        }

        /// <summary>
        /// Gets the output block size.
        /// </summary>
        public int OutputBlockSize
        {
            get { return blockSizeBytes; }
        }

        /// <summary>
        /// Gets a value indicating whether multiple blocks can be transformed.
        /// </summary>
        public bool CanTransformMultipleBlocks
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the current transform can be reused.
        /// </summary>
        public bool CanReuseTransform
        {
            get { return true; }
        }

        /// <summary>
        /// Finalizes the transformation and disposes of any resources used
        /// by the transform.
        /// </summary>
        public void Dispose()
        {
            // Null entries are skipped and the array is cleared afterwards, so calling Dispose
            // twice does nothing the second time.
            if (transforms != null)
            {
                foreach (ICryptoTransform cryptoTransform in transforms)
                {
                    if (cryptoTransform != null)
                    {
                        cryptoTransform.Dispose();
                    }
                }

                transforms = null;
            }
        }

        /// <summary>
        /// Transforms the specified region of the specified byte array.
        /// </summary>
        public byte[] TransformFinalBlock(
            byte[] inputBuffer,
            int inputOffset,
            int inputCount)
        {
            // Output is exactly inputCount bytes; no padding is added or removed here.
            byte[] output = new byte[inputCount];
            TransformBlock(inputBuffer, inputOffset, inputCount, output, 0);
            return output;
        }

        /// <summary>
        /// Transforms the specified region of the input byte array and
        /// copies the resulting transform to the specified region of the
        /// output byte array.
        /// </summary>
        public int TransformBlock(
            byte[] inputBuffer,
            int inputOffset,
            int inputCount,
            byte[] outputBuffer,
            int outputOffset)
        {
            // Input is copied into the output region first, and Encrypt or Decrypt then works in
            // place on outputBuffer.
            Buffer.BlockCopy(inputBuffer, inputOffset, outputBuffer, outputOffset, inputCount);

            this.InitializeTransforms();

            if (encrypting)
            {
                this.Encrypt(outputBuffer, outputOffset, inputCount);
            }
            else
            {
                Decrypt(outputBuffer, outputOffset, inputCount);
            }

            // Always reports inputCount bytes, since the length never changes.
            return inputCount;
        }
    }
}
