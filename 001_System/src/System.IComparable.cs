using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public interface IComparable
	{
		int CompareTo(object obj);
	}
}
