using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public delegate bool Predicate<T0>(T0 obj);
}
