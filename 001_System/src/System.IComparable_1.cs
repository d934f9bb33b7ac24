using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public interface IComparable<T>
	{
		int CompareTo(T t);
	}
}
