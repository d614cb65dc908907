/// <summary>
/// Reads a value that may be absent, and can reset that value.
/// </summary>
internal interface IValueAccessor
{
	bool HasValue();

	object ReadValue();

	void Reset();
}
