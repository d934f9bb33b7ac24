using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public interface IEquatable<T>
	{
		bool Equals(T t);
	}
}
