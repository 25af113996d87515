#pragma warning disable

#nullable enable

namespace System.Runtime.CompilerServices
{
#if !NET5_0_OR_GREATER

    [global::System.AttributeUsage(
        global::System.AttributeTargets.Class
        | global::System.AttributeTargets.Event
        | global::System.AttributeTargets.Field
        | global::System.AttributeTargets.GenericParameter
        | global::System.AttributeTargets.Parameter
        | global::System.AttributeTargets.Property
        | global::System.AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false
    )]
    sealed partial class NullableAttribute : global::System.Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte[] a)
        {
            NullableFlags = a;
        }

        public NullableAttribute(byte a)
        {
            NullableFlags = new byte[] { a };
        }
    }

#endif
}
namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// https://github.com/dotnet/roslyn/blob/75d704ec6a3a6aaac487a4266855ed4ff6f78cd2/src/Compilers/Core/Portable/InternalUtilities/EmbeddedAttribute.cs#L8
    /// </summary>
    sealed class EmbeddedAttribute : global::System.Attribute
    {
        public EmbeddedAttribute()
        {
        }
    }
}
