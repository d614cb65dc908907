/// <summary>
/// Block transform that reports fixed input and output block sizes, writes into a caller buffer at
/// an offset, returns a count, and takes an optional random source.
/// </summary>
internal interface ICipherTransform
{
	int GetInputBlockSize();

	int GetOutputBlockSize();

	int TransformBlock(byte[] input, int inputOffset, int count, byte[] output, int outputOffset, global::System.Security.Cryptography.RandomNumberGenerator random);
}
