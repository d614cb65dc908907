/*
 * Checks the runtime helpers directly. Copying and cloning an ObjectValue keep both the stored
 * reference and its declared type. TypeHelper maps types to codes and takes a chain of type
 * modifiers apart and back together. SignatureVerifier.Verify accepts none of the inputs given.
 */
using System;
using System.Collections.Generic;
using Xunit;

// The pieces of the protection runtime: value nodes, the type helper and the signature check.
public class RuntimeTests
{
    [Fact]
    public void ObjectValueCopiesAndClonesItsValueWithItsType()
    {
        object stored = new List<int> { 1 };
        ObjectValue original = new ObjectValue();
        original.SetValue(stored);
        original.SetValueType(typeof(List<int>));

        TypedValue copy = new ObjectValue().CopyFrom(original);
        TypedValue clone = original.Clone();

        Assert.Equal(7, original.NodeType);
        // Copy and clone hold the same list reference, not a copy of the list.
        Assert.Same(stored, copy.GetValue());
        Assert.Same(stored, clone.GetValue());
        Assert.Equal(typeof(List<int>), copy.GetValueType());
        Assert.Equal(typeof(List<int>), clone.GetValueType());
        Assert.True(clone.IsEqualTo(original));
    }

    [Fact]
    public void TypeCodesFollowTheTableThenTheKindOfType()
    {
        Assert.Equal(15, TypeHelper.GetTypeCode(typeof(int)));
        Assert.Equal(2, TypeHelper.GetTypeCode(typeof(string)));
        Assert.Equal(5, TypeHelper.GetTypeCode(typeof(int[])));
        Assert.Equal(10, TypeHelper.GetTypeCode(typeof(DayOfWeek)));
        // Nullable int gives 0, not int's 15, so the nullable wrapper is not looked through before
        // the table lookup.
        Assert.Equal(0, TypeHelper.GetTypeCode(typeof(int?)));
        Assert.Equal(25, TypeHelper.GetTypeCode(typeof(DateTime)));
        Assert.Equal(16, TypeHelper.GetTypeCode(typeof(Uri)));
    }

    [Fact]
    public void ModifiersReadFromATypeRebuildIt()
    {
        // Built from the inside out: int*, then a two-dimensional array of it, then a
        // one-dimensional array of that, then by-ref. The rank 2 must survive GetTypeModifiers for
        // the rebuilt type to compare equal.
        Type type = typeof(int).MakePointerType().MakeArrayType(2).MakeArrayType().MakeByRefType();

        Type rebuilt = TypeHelper.ApplyTypeModifiers(TypeHelper.GetInnermostElementType(type), TypeHelper.GetTypeModifiers(type));

        Assert.Equal(type, rebuilt);
        Assert.Equal(typeof(int), TypeHelper.GetInnermostElementType(type));
        // UnwrapOneLevel strips only the by-ref, and it leaves an array type that is not by-ref
        // unchanged.
        Assert.Equal(typeof(int[]), TypeHelper.UnwrapOneLevel(typeof(int[]).MakeByRefType()));
        Assert.Equal(typeof(int[]), TypeHelper.UnwrapOneLevel(typeof(int[])));
    }

    [Fact]
    public void NullableMeansAClosedNullable()
    {
        Assert.True(TypeHelper.IsNullableType(typeof(int?)));
        Assert.False(TypeHelper.IsNullableType(typeof(Nullable<>)));
        Assert.False(TypeHelper.IsNullableType(typeof(List<int>)));
    }

    [Fact]
    public void VerifyAcceptsNoSignature()
    {
        // A null value or a null signature gives false before any cipher is reached. With both
        // present, the cipher throws NotSupportedException.
        Assert.False(SignatureVerifier.Verify("value", null, 1));
        Assert.False(SignatureVerifier.Verify(null, new byte[0], 1));
        Assert.Throws<NotSupportedException>(() => SignatureVerifier.Verify("value", new byte[0], 1));
    }
}
