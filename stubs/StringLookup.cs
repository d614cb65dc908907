// Stand-in for the protection runtime's hidden-string table. The strings stay hidden: this
// decodes nothing and holds no text, so every id gives an empty string.
internal static class StringLookup
{
	public static string Get(int id)
	{
		return string.Empty;
	}
}
