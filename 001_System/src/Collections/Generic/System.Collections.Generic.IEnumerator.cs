using System;
using CSharpLibs.Annotations;

namespace System.Collections.Generic
{
	[Builtin]
	public interface IEnumerator<T0> : IDisposable, System.Collections.IEnumerator
	{
		T0 Current { get; }
	}
}
