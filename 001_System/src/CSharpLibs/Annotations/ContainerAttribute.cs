using System;

namespace CSharpLibs.Annotations
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ContainerAttribute : Attribute
	{
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class ListAttribute : Attribute
	{
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class SetAttribute : Attribute
	{
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class DictionaryAttribute : Attribute
	{
	}
	
	[AttributeUsage(AttributeTargets.Struct)]
	public class KeyValPairAttribute : Attribute
	{
	}
	
	[AttributeUsage(AttributeTargets.Struct)]
	public class EnumeratorAttribute : Attribute
	{
	}
}
