// Stand-ins for the protection runtime's cipher and resource types that src/ calls. The runtime's
// cipher and its keys are not part of this source, so these only take what src/ hands them: every
// member that would encrypt, decrypt or sign throws NotSupportedException. They form no decoder,
// and nothing here lets SignatureVerifier.Verify accept a signature.
using System;
using System.IO;
using System.Security.Cryptography;

internal sealed class CipherKey
{
	public CipherKey(int sign, byte[] magnitude)
	{
	}

	public static CipherKey FromValue(ulong value)
	{
		return new CipherKey(1, null);
	}
}

internal sealed class CipherState
{
}

internal sealed class KeyedCipher
{
	public KeyedCipher(bool isPrivate, CipherKey modulus, CipherKey exponent)
	{
	}
}

internal sealed class BlockStream : ICipherTransform
{
	public BlockStream(bool forEncryption, KeyedCipher cipher, bool padded)
	{
	}

	public int GetInputBlockSize()
	{
		throw new NotSupportedException();
	}

	public int GetOutputBlockSize()
	{
		throw new NotSupportedException();
	}

	public int TransformBlock(byte[] input, int inputOffset, int count, byte[] output, int outputOffset, RandomNumberGenerator random)
	{
		throw new NotSupportedException();
	}
}

internal static class CipherUtil
{
	public static byte[] ara(object value)
	{
		throw new NotSupportedException();
	}

	public static byte[] ara(object value, ulong nonce, ICipherTransform transform, RandomNumberGenerator random)
	{
		throw new NotSupportedException();
	}
}

internal sealed class Decryptor
{
	public Decryptor(byte[] key, long nonce)
	{
	}

	public byte[] aqv(byte[] data)
	{
		throw new NotSupportedException();
	}
}

internal sealed class PaddedStreamWriter
{
	public PaddedStreamWriter(ICipherTransform transform)
	{
	}

	public byte[] GetAuthKey()
	{
		throw new NotSupportedException();
	}
}

internal sealed class Authenticator
{
	public void Initialize(byte[] key)
	{
	}
}

internal sealed class TransformStream
{
	public TransformStream(Stream input, PaddedStreamWriter writer)
	{
	}
}

internal sealed class CryptoStream : Stream
{
	public CryptoStream(TransformStream source, Authenticator authenticator, CipherState state, bool leaveOpen)
	{
	}

	public override bool CanRead { get { return false; } }

	public override bool CanSeek { get { return false; } }

	public override bool CanWrite { get { return false; } }

	public override long Length { get { throw new NotSupportedException(); } }

	public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

	public override void Flush()
	{
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		throw new NotSupportedException();
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		throw new NotSupportedException();
	}

	public override void SetLength(long value)
	{
		throw new NotSupportedException();
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		throw new NotSupportedException();
	}
}

internal sealed class ResourceCache
{
}

internal sealed class ResourceReader
{
	public ResourceReader(ResourceCache cache)
	{
	}
}
