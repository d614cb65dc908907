/// <summary>
/// Single-method contract for objects that need an explicit initialization step.
/// </summary>
internal interface IInitializable
{
	void Initialize();
}
