/// <summary>
/// Abstract AbstractValue subtype that pairs a value with a settable System.Type. Subclasses supply
/// storage, equality, copying and cloning, and pass a node type to the base constructor.
/// </summary>
internal abstract class TypedValue : AbstractValue
{
	private global::System.Type valueType;

	public abstract object GetValue();

	public abstract void SetValue(object o);

	public abstract bool IsEqualTo(TypedValue other);

	public abstract TypedValue CopyFrom(TypedValue source);

	public abstract TypedValue Clone();

	public TypedValue(int nodeType)
		: base(nodeType)
	{
	}

	public global::System.Type GetValueType()
	{
		return valueType;
	}

	public void SetValueType(global::System.Type value)
	{
		valueType = value;
	}
}
