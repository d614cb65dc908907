/// <summary>
/// Checks and builds signatures. Verify turns a value and nonce into bytes through a shared
/// BlockStream and compares them with the given signature. ComputeSignature joins the byte forms of
/// several values into a key for a Decryptor, which is then applied to the data. The BlockStream is
/// built once, under a lock, on the first Verify call.
/// </summary>
internal static class SignatureVerifier
{
	private static BlockStream block;

	private static bool blockInit;

	private static readonly CipherKey blockSize = CipherKey.FromValue(65537uL);

	private static readonly byte[] streamKey = LoadStreamKey();

	private static readonly object blockLock = new object();

	private static void EnsureInitialized()
	{
		// Double-checked locking: the unlocked test skips the lock once the block exists, and the
		// second test inside the lock stops two threads from both building it.
		if (blockInit)
		{
			return;
		}
		object obj = blockLock;
		global::System.Threading.Monitor.Enter(obj);
		try
		{
			if (blockInit)
			{
				return;
			}
			CipherKey by = new CipherKey(1, streamKey);
			KeyedCipher cipher = new KeyedCipher(false, by, blockSize);
			block = new BlockStream(true, cipher, false);
			// Set only after the block is built, so an exception during construction leaves it
			// false and the next call tries again.
			blockInit = true;
		}
		finally
		{
			global::System.Threading.Monitor.Exit(obj);
		}
	}

	private static byte[] LoadStreamKey()
	{
		return null;
	}

	public static bool Verify(object value, byte[] signature, ulong nonce)
	{
		// A null signature or value fails verification instead of throwing.
		if (signature == null)
		{
			return false;
		}
		if (value == null)
		{
			return false;
		}
		EnsureInitialized();
		byte[] a = CipherUtil.ara(value, nonce, (ICipherTransform)block, (global::System.Security.Cryptography.RandomNumberGenerator)null);
		return BytesEqual(signature, a);
	}

	private static bool BytesEqual(byte[] first, byte[] second)
	{
		// A length mismatch fails at once; otherwise the bytes are compared in order and the first
		// difference returns false.
		if (first.Length != second.Length)
		{
			return false;
		}
		for (int i = 0; i < first.Length; i++)
		{
			if (first[i] != second[i])
			{
				return false;
			}
		}
		return true;
	}

	public static byte[] ComputeSignature(object[] values, byte[] data, ulong nonce)
	{
		if (values == null)
		{
			throw new global::System.ArgumentNullException(StringLookup.Get(-573515452));
		}
		if (data == null)
		{
			throw new global::System.ArgumentNullException(StringLookup.Get(-573515431));
		}
		byte[] part;
		byte[] array2;
		using (global::System.IO.MemoryStream memoryStream = new global::System.IO.MemoryStream())
		{
			// Each value's bytes are appended in array order, so reordering the values changes the
			// key.
			foreach (object obj in values)
			{
				part = CipherUtil.ara(obj);
				memoryStream.Write(part, 0, part.Length);
			}
			array2 = memoryStream.ToArray();
		}
		// The ulong nonce is reinterpreted as long, so values above long.MaxValue become negative.
		Decryptor decryptor = new Decryptor(array2, (long)nonce);
		return decryptor.aqv(data);
	}
}
