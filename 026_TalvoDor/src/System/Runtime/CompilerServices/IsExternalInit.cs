#nullable enable // Make all reference types nullable, CS8632
#pragma warning disable CS1591 // Do not warn about missing XML documentation

namespace System.Runtime.CompilerServices
{
	/// <summary>Reserved for use by the compiler. This API is meant for internal use by the .NET Standard language compilers only.</summary>
	internal sealed class IsReadOnlyAttribute : Attribute
	{
	}
}

namespace Microsoft.CodeAnalysis
{
	/// <summary>Reserved for use by the compiler. This API is meant for internal use by the .NET Standard language compilers only.</summary>
	internal sealed class EmbeddedAttribute : System.Attribute
	{
	}
}
