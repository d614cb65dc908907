/// <summary>
/// Supplies an IValueAccessor through which its value is read.
/// </summary>
internal interface IValueSource
{
	IValueAccessor GetAccessor();
}
