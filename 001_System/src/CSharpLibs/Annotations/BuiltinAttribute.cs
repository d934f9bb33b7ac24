using System;

namespace CSharpLibs.Annotations
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Delegate | AttributeTargets.Enum)]
	public class BuiltinAttribute : Attribute
	{
	}
}
