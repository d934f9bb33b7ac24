using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public delegate T1 Func<T0, T1>(T0 arg);
	
	[Builtin]
	public delegate T2 Func<T0, T1, T2>(T0 arg1, T1 arg2);
}
