using System;
using System.IO;

internal static class SignatureVerifier
{
	private static RsaCipher cipher;

	private static bool initialized;

	private static readonly BigNumber exponent = BigNumber.FromValue(65537ul);

	private static readonly byte[] modulus = LoadModulus();

	private static readonly object syncRoot = new object();

	private static void EnsureInitialized()
	{
		if (!initialized)
		{
			lock (syncRoot)
			{
				if (!initialized)
				{
					BigNumber number = new BigNumber(1, modulus);
					RsaKeyParameters keyParameters = new RsaKeyParameters(false, number, exponent);
					cipher = new RsaCipher(true, keyParameters, false);
					initialized = true;
				}
			}
		}
	}

	private static byte[] LoadModulus()
	{
		return null;
	}

	public static bool VerifyObject(object x, byte[] y, ulong z)
	{
		if (y == null)
		{
			return false;
		}
		if (x == null)
		{
			return false;
		}
		EnsureInitialized();
		byte[] array = BlockTransformer2.TransformObjects(x, z, (IBlockCipher)cipher);
		return BytesEqual(y, array);
	}

	private static bool BytesEqual(byte[] x, byte[] y)
	{
		if (x.Length != y.Length)
		{
			return false;
		}
		for (int i = 0; i < x.Length; i++)
		{
			if (x[i] != y[i])
			{
				return false;
			}
		}
		return true;
	}

	public static byte[] ComputeHash(object[] x, byte[] y, ulong z)
	{
		if (x == null)
		{
			throw new ArgumentNullException("keys");
		}
		if (y == null)
		{
			throw new ArgumentNullException("data");
		}
		byte[] array;
		byte[] array2;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			object[] array3 = x;
			foreach (object item in array3)
			{
				array = BlockTransformer2.ToBytes(item);
				memoryStream.Write(array, 0, array.Length);
			}
			array2 = memoryStream.ToArray();
		}
		FramedDataReader reader = new FramedDataReader(array2, (long)z);
		return reader.Unwrap(y);
	}
}
