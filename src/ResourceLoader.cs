/// <summary>
/// Hands out ResourceReader instances over one shared ResourceCache and opens an embedded manifest
/// resource through a decrypting stream built from resourceKey and the resource name.
/// </summary>
internal static class ResourceLoader
{
	private static ResourceCache cache;

	/// <summary>
	/// ThreadStatic, so each thread opens and keeps its own decrypting stream the first time it
	/// calls GetResourceStream.
	/// </summary>
	[global::System.ThreadStatic]
	private static global::System.IO.Stream resourceStream;

	// Decryption key for the embedded resource; its real 128-byte value is not part of this source.
	private static readonly byte[] resourceKey = new byte[128];

	/// <summary>
	/// Synchronized, so concurrent first callers end up sharing a single cache; each call still
	/// returns a new reader.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public static ResourceReader GetReader()
	{
		if (cache == null)
		{
			cache = new ResourceCache();
		}
		return new ResourceReader(cache);
	}

	public static string GetResourceName()
	{
		return StringLookup.Get(-573515195);
	}

	public static global::System.IO.Stream GetResourceStream()
	{
		if (resourceStream == null)
		{
			global::System.IO.Stream manifestResourceStream = typeof(ResourceLoader).Assembly.GetManifestResourceStream("1e0d8c92bde34d7eea5320611af37df9");
			resourceStream = StreamCrypto.CreateDecryptingStream(manifestResourceStream, resourceKey, GetResourceName());
		}
		return resourceStream;
	}
}
