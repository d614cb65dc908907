/// <summary>
/// Debug-only logging hook; the Conditional attribute removes its calls outside DEBUG builds.
/// </summary>
internal sealed class DebugLogger
{
	public DebugLogger()
	{
	}

	[global::System.Diagnostics.Conditional("DEBUG")]
	public static void WriteDebugLine(string message)
	{
	}
}
