/// <summary>
/// One type modifier: Kind 0 is array, 1 by-ref, 2 pointer; Rank applies only to arrays.
/// </summary>
internal struct TypeSpecifier
{
	public int Kind;

	public int Rank;
}
