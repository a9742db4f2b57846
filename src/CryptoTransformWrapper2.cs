/*
 * Adapts an ICryptoTransform to CryptoTransformBase. Each override shown passes its call or
 * property straight to the wrapped transform, and Dispose disposes that transform.
 */
using System.Security.Cryptography;

internal sealed class CryptoTransformWrapper2 : CryptoTransformBase
{
	private ICryptoTransform transform;

	public CryptoTransformWrapper2(ICryptoTransform inner)
	{
		transform = inner;
	}

	public override void Dispose()
	{
		transform.Dispose();
	}

	public override bool CanReuseTransform()
	{
		return transform.CanReuseTransform;
	}

	public override int InputBlockSize()
	{
		return transform.InputBlockSize;
	}

	public override int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		return transform.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
	}

	public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		return transform.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
	}
}
