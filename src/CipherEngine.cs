/*
 * Builds encrypt and decrypt transforms from a mode, a padding, a key and an IV. It first tries a
 * SymmetricAlgorithm loaded by reflection and caches the type it finds in a static field shared by
 * all instances. If none loads, the instance switches for good to a block-cipher path built from
 * CBC over an AES engine. The setters mark the settings dirty so they are copied onto the
 * algorithm at the next transform.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;

internal sealed class CipherEngine : IDisposable
{
	private CipherModeCode mode;
	private PaddingCode padding;
	private byte[] key;
	private byte[] iv;
	/// <summary>
	/// Null means not probed yet, FallbackMarker means probing found nothing, and any other type is
	/// the one to instantiate.
	/// </summary>
	private static Type algorithmType;
	private bool useFallback;
	private bool isDirty;
	private SymmetricAlgorithm algorithm;
	public CipherEngine ()
	{
		this.Mode (CipherModeCode.Cbc);
	}
	public void Dispose ()
	{
		IDisposable disposable=this.algorithm;
		if (disposable != null)
			disposable.Dispose ();
	}
	public CipherModeCode Mode ()
	{
		return this.mode;
	}
	public void Mode (CipherModeCode value)
	{
		if (this.mode==value)
			return;
		this.mode=value;
		this.isDirty=true;
	}
	public PaddingCode Padding ()
	{
		return this.padding;
	}
	public void Padding (PaddingCode value)
	{
		if (this.padding==value)
			return;
		this.padding=value;
		this.isDirty=true;
	}
	public byte[] Key ()
	{
		return this.key;
	}
	public void Key (byte[] value)
	{
		this.key=value;
		this.isDirty=true;
	}
	public byte[] Iv ()
	{
		return this.iv;
	}
	public void Iv (byte[] value)
	{
		this.iv=value;
		this.isDirty=true;
	}
	private static SymmetricAlgorithm CreateAlgorithm ()
	{
		if (Volatile.Read (ref CipherEngine.algorithmType) != (Type)null) {
			if (Volatile.Read (ref CipherEngine.algorithmType) == typeof (FallbackMarker))
				return null;
			return Activator.CreateInstance (Volatile.Read (ref CipherEngine.algorithmType)) as SymmetricAlgorithm;
		} else {
			// The marker is written before loading, so a failed probe is never retried and
			// concurrent callers get null instead of probing again.
			Volatile.Write (ref CipherEngine.algorithmType, typeof (FallbackMarker));
			Assembly assembly=(Assembly)null;
			try {
				assembly=Assembly.Load (StringResolver.LookupString (1204560171));
			} catch {
			}
			if (assembly == (Assembly)null)
				return (SymmetricAlgorithm)null;
			try {
				// Two type names are tried in order; the first that loads and creates an instance
				// wins and is cached.
				Type type=assembly.GetType (StringResolver.LookupString (1204560192));
				if (type != (Type)null) {
					SymmetricAlgorithm symmetricAlgorithm=Activator.CreateInstance (type) as SymmetricAlgorithm;
					Volatile.Write (ref CipherEngine.algorithmType, type);
					return symmetricAlgorithm;
				}
			} catch {
			}
			try {
				Type type=assembly.GetType (StringResolver.LookupString (1204560060));
				if (type != (Type)null) {
					SymmetricAlgorithm symmetricAlgorithm=Activator.CreateInstance (type) as SymmetricAlgorithm;
					Volatile.Write (ref CipherEngine.algorithmType, type);
					return symmetricAlgorithm;
				}
			} catch {
			}
			return (SymmetricAlgorithm)null;
		}
	}
	private static CipherMode ToCipherMode (CipherModeCode value)
	{
		// Only CBC is supported; any other mode throws.
		if (value == CipherModeCode.Cbc)
			return CipherMode.CBC;
		throw new InvalidOperationException (StringResolver.LookupString (1204560106));
	}
	private static PaddingMode ToPaddingMode (PaddingCode value)
	{
		switch (value) {
			case PaddingCode.None:
				return PaddingMode.None;
			case PaddingCode.Pkcs7:
				return PaddingMode.PKCS7;
			default:
				throw new InvalidOperationException (StringResolver.LookupString (1204560077));
		}
	}
	public CryptoTransformBase CreateEncryptor ()
	{
		return this.CreateTransform (true);
	}
	public CryptoTransformBase CreateDecryptor ()
	{
		return this.CreateTransform (false);
	}
	private CryptoTransformBase CreateTransform (bool encrypt)
	{
		if (!this.useFallback) {
			// Settings must be pushed when the algorithm is new as well as when they are dirty.
			bool flag=this.isDirty || this.algorithm == null;
			if (this.algorithm == null) {
				this.algorithm=CipherEngine.CreateAlgorithm ();
				if (this.algorithm == null)
					this.useFallback=true;
			}
			if (this.algorithm != null) {
				if (flag) {
					this.algorithm.Key=this.Key ();
					this.algorithm.IV=this.Iv ();
					this.algorithm.Mode=CipherEngine.ToCipherMode (this.Mode ());
					this.algorithm.Padding=CipherEngine.ToPaddingMode (this.Padding ());
				}
				return new CryptoTransformWrapper2 (encrypt ? this.algorithm.CreateEncryptor () : this.algorithm.CreateDecryptor ());
			}
		}
		CbcBlockCipher cipher=new CbcBlockCipher (new AesEngine ());
		TransformBuffer transform;
		// Without padding the plain buffer transform is used; otherwise a padding object is
		// created from the same code.
		if (this.Padding () != PaddingCode.None)
			transform=new PaddedBlockTransform ((BlockTransformer)cipher, CipherEngine.CreatePadding (this.Padding ()));
		else
			transform=new TransformBuffer ((BlockTransformer)cipher);
		BufferSegment parameters=new BufferSegment ((ByteSource)new ByteSegment (this.Key ()), this.Iv ());
		transform.Configure (encrypt, (ByteSource)parameters);
		return new CryptoTransformWrapper (transform);
	}
	private static IBlockPadding CreatePadding (PaddingCode value)
	{
		switch (value) {
			case PaddingCode.None:
				return null;
			case PaddingCode.Pkcs7:
				return new Pkcs7Padding ();
			default:
				throw new InvalidOperationException (StringResolver.LookupString (1204560077));
		}
	}
	private sealed class FallbackMarker
	{
	}
}
