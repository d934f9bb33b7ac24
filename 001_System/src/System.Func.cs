using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public delegate T1 Func<T0, T1>(T0 arg);
	
	[Builtin]
	public delegate T3 Func<T0, T1, T3>(T0 arg1, T1 arg2);
}
