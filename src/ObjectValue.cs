/// <summary>
/// TypedValue that holds an arbitrary object reference, tagged with node type 7; GetValue and
/// SetValue pass straight through to the field.
/// </summary>
internal sealed class ObjectValue : TypedValue
{
	private object storedValue;

	public ObjectValue()
		: base(7)
	{
	}

	public object GetStoredValue()
	{
		return storedValue;
	}

	public void SetStoredValue(object value)
	{
		storedValue = value;
	}

	public override object GetValue()
	{
		return GetStoredValue();
	}

	public override void SetValue(object value)
	{
		SetStoredValue(value);
	}

	public override bool IsEqualTo(TypedValue other)
	{
		// The other side must also be an ObjectValue, and comparison goes through object.Equals,
		// so two null values count as equal.
		return other is ObjectValue && Equals(storedValue, other.GetValue());
	}

	public override TypedValue CopyFrom(TypedValue source)
	{
		// Takes both the type and the value from any TypedValue and returns this instance.
		SetValueType(source.GetValueType());
		SetStoredValue(source.GetValue());
		return this;
	}

	public override TypedValue Clone()
	{
		ObjectValue copy = new ObjectValue();
		// The clone shares the same stored reference; the object itself is not duplicated.
		copy.SetStoredValue(storedValue);
		copy.SetValueType(GetValueType());
		return copy;
	}
}
