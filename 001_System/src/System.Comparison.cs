using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public delegate int Comparison<T0>(T0 x, T0 y);
}
