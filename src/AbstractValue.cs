/// <summary>
/// Root of the value nodes; the node type is the kind code that TypeHelper gives, 7 for object.
/// </summary>
internal abstract class AbstractValue
{
	public readonly int NodeType;

	protected AbstractValue(int nodeType)
	{
		NodeType = nodeType;
	}
}
