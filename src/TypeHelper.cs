/// <summary>
/// Maps reflection Types to integer type codes and handles array, by-ref and pointer modifiers as
/// TypeSpecifier stacks. GetTypeModifiers peels modifiers off a Type, and ParseTypeModifiers peels
/// them off the end of a type name. Both push the outermost modifier first, so the innermost one
/// ends up on top. ApplyTypeModifiers pops them back onto a base type and rebuilds the original.
/// Further helpers unwrap element types and detect closed Nullable types.
/// </summary>
internal static class TypeHelper
{
	private const int ArrayKind = 0;

	private const int ByRefKind = 1;

	private const int PointerKind = 2;

	/// <summary>
	/// Lookup is by exact Type only, so enums, arrays and all other types miss the table and fall
	/// through to the later checks in GetTypeCode.
	/// </summary>
	private static class PrimitiveTypeCodes
	{
		public static readonly global::System.Collections.Generic.Dictionary<global::System.Type, int> CodeByType = new global::System.Collections.Generic.Dictionary<global::System.Type, int>
		{
			{
				typeof(object),
				7
			},
			{
				typeof(byte),
				23
			},
			{
				typeof(sbyte),
				18
			},
			{
				typeof(short),
				20
			},
			{
				typeof(int),
				15
			},
			{
				typeof(long),
				26
			},
			{
				typeof(ushort),
				9
			},
			{
				typeof(uint),
				21
			},
			{
				typeof(ulong),
				17
			},
			{
				typeof(global::System.IntPtr),
				22
			},
			{
				typeof(global::System.UIntPtr),
				14
			},
			{
				typeof(float),
				24
			},
			{
				typeof(double),
				11
			},
			{
				typeof(bool),
				19
			},
			{
				typeof(char),
				4
			},
			{
				typeof(string),
				2
			}
		};
	}

	public static readonly global::System.Type ObjectType = typeof(object);

	public static readonly global::System.Type ValueTypeBase = typeof(global::System.ValueType);

	public static readonly global::System.Type EnumBase = typeof(global::System.Enum);

	public static readonly global::System.Type NullableDefinition = typeof(global::System.Nullable<>);

	public static readonly global::System.Type VoidType = typeof(void);

	public static readonly global::System.Reflection.Assembly DeclaringAssembly = typeof(TypeHelper).Assembly;

	public static bool IsNullableType(global::System.Type t)
	{
		if (t.IsGenericType)
		{
			// The open Nullable<> definition is excluded; only constructed forms such as int?
			// count.
			return !t.IsGenericTypeDefinition && t.GetGenericTypeDefinition() == NullableDefinition;
		}
		return false;
	}

	public static global::System.Type GetInnermostElementType(global::System.Type t)
	{
		// Strips every element level, so int[][] and int*& both reduce to int.
		while (t.HasElementType)
		{
			t = t.GetElementType();
		}
		return t;
	}

	public static global::System.Type UnwrapOneLevel(global::System.Type t)
	{
		// Removes one by-ref or pointer level but leaves arrays intact: int& gives int, while
		// int[] stays int[].
		if (t.HasElementType && !t.IsArray)
		{
			return t.GetElementType();
		}
		return t;
	}

	public static global::System.Collections.Generic.Stack<TypeSpecifier> GetTypeModifiers(global::System.Type t)
	{
		global::System.Collections.Generic.Stack<TypeSpecifier> stack = new global::System.Collections.Generic.Stack<TypeSpecifier>();
		// For int[]*, the pointer is pushed first and then a rank-1 array, leaving the array on
		// top; applying the stack to int gives int[] and then int[]*.
		while (true)
		{
			if (t.IsArray)
			{
				stack.Push(new TypeSpecifier
				{
					Kind = ArrayKind,
					Rank = t.GetArrayRank()
				});
				t = t.GetElementType();
				continue;
			}
			if (t.IsByRef)
			{
				stack.Push(new TypeSpecifier
				{
					Kind = ByRefKind
				});
				t = t.GetElementType();
				continue;
			}
			if (t.IsPointer)
			{
				stack.Push(new TypeSpecifier
				{
					Kind = PointerKind
				});
				t = t.GetElementType();
				continue;
			}
			break;
		}
		return stack;
	}

	public static global::System.Collections.Generic.Stack<TypeSpecifier> ParseTypeModifiers(string typeName)
	{
		string text = typeName;
		global::System.Collections.Generic.Stack<TypeSpecifier> stack = new global::System.Collections.Generic.Stack<TypeSpecifier>();
		// Works from the right end of the name, cutting off each recognized suffix and pushing its
		// specifier; the method returns as soon as no suffix matches.
		while (true)
		{
			if (text.EndsWith(StringLookup.Get(-573517062), global::System.StringComparison.Ordinal))
			{
				stack.Push(new TypeSpecifier
				{
					Kind = ByRefKind
				});
				text = text.Substring(0, text.Length - 1);
			}
			else if (text.EndsWith(StringLookup.Get(-573517070), global::System.StringComparison.Ordinal))
			{
				stack.Push(new TypeSpecifier
				{
					Kind = PointerKind
				});
				text = text.Substring(0, text.Length - 1);
			}
			else if (text.EndsWith(StringLookup.Get(-573517110), global::System.StringComparison.Ordinal))
			{
				stack.Push(new TypeSpecifier
				{
					Kind = ArrayKind,
					Rank = 1
				});
				text = text.Substring(0, text.Length - 2);
			}
			else
			{
				if (!text.EndsWith(StringLookup.Get(-573517091), global::System.StringComparison.Ordinal))
				{
					return stack;
				}
				int rank = 1;
				int openIndex = -1;
				// Scans leftward from just before the last character: each comma adds one to the
				// rank, the first '[' records its position and ends the loop by forcing index to
				// -1, and any other character throws. Two commas give rank 3.
				for (int index = text.Length - 2; index >= 0; index--)
				{
					switch (text[index])
					{
					default:
						throw new global::System.InvalidOperationException(StringLookup.Get(-573517100));
					case ',':
						rank++;
						break;
					case '[':
						openIndex = index;
						index = -1;
						break;
					}
				}
				// Reached when the scan runs out of characters without finding '['.
				if (openIndex < 0)
				{
					throw new global::System.InvalidOperationException(StringLookup.Get(-573517142));
				}
				text = text.Substring(0, openIndex);
				stack.Push(new TypeSpecifier
				{
					Kind = ArrayKind,
					Rank = rank
				});
			}
		}
	}

	public static global::System.Type ApplyTypeModifiers(global::System.Type t, global::System.Collections.Generic.Stack<TypeSpecifier> modifiers)
	{
		// Empties the stack it is given, so each call needs its own stack.
		while (modifiers.Count > 0)
		{
			TypeSpecifier spec = modifiers.Pop();
			switch (spec.Kind)
			{
			case ArrayKind:
				if (spec.Rank == 1)
				{
					// Rank 1 uses the parameterless MakeArrayType to get a vector type such as
					// int[]; MakeArrayType(1) would give a distinct rank-1 multidimensional array
					// type.
					t = t.MakeArrayType();
				}
				else
				{
					t = t.MakeArrayType(spec.Rank);
				}
				break;
			case ByRefKind:
				t = t.MakeByRefType();
				break;
			case PointerKind:
				t = t.MakePointerType();
				break;
			}
		}
		return t;
	}

	public static int GetTypeCode(global::System.Type t)
	{
		int value;
		if (PrimitiveTypeCodes.CodeByType.TryGetValue(t, out value))
		{
			return value;
		}
		// Any array gets 5, whatever its element type.
		if (t.IsArray)
		{
			return 5;
		}
		if (t.IsValueType)
		{
			// A Nullable<T> is a value type but not an enum, so it gets 0; other structs get 25,
			// and the remaining reference types get 16.
			if (t.IsSubclassOf(EnumBase))
			{
				return 10;
			}
			if (IsNullableType(t))
			{
				return 0;
			}
			return 25;
		}
		return 16;
	}
}
