using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public delegate void Action<T1>(T1 arg1);
}
