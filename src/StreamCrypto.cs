/*
 * Wraps an input stream in a cipher pipeline keyed by a modulus that is built from the given bytes
 * followed by a Base64 suffix, with a fixed exponent of 65537. An Authenticator is seeded from the
 * padded writer's auth key, and one static CipherState is shared by every stream created.
 */
using System;
using System.IO;

internal static class StreamCrypto
{
    static private readonly CipherKey exponent = CipherKey.FromValue(65537UL);
    static private readonly CipherState state = new CipherState();

    static public Stream CreateDecryptingStream(Stream input, byte[] keyPrefix, string keySuffix)
    {
        byte[] suffix = Convert.FromBase64String(keySuffix);
        byte[] key = new byte[keyPrefix.Length + suffix.Length];

        // With 3 prefix bytes and 4 suffix bytes, the result is a 7-byte key with the prefix
        // first.
        Buffer.BlockCopy(keyPrefix, 0, key, 0, keyPrefix.Length);
        Buffer.BlockCopy(suffix, 0, key, keyPrefix.Length, suffix.Length);

        CipherKey modulus = new CipherKey(1, key);
        KeyedCipher cipher = new KeyedCipher(false, modulus, exponent);
        PaddedStreamWriter writer = new PaddedStreamWriter(new BlockStream(false, cipher, false));

        Authenticator authenticator = new Authenticator();
        authenticator.Initialize(writer.GetAuthKey());

        return new CryptoStream(new TransformStream(input, writer),
                                authenticator,
                                state,
                                false);
    }
}
