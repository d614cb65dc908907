/// <summary>
/// Disposable byte store accessed by index, reading a byte out or exchanging one through a ref
/// parameter.
/// </summary>
internal interface IByteStream : global::System.IDisposable
{
	void ReadByteAt(int index, out byte value);

	void SwapByteAt(int index, ref byte value);
}
