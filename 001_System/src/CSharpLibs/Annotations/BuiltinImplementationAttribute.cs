using System;

namespace CSharpLibs.Annotations
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
	public class BuiltinImplementationAttribute : Attribute
	{
	}
}
