using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public interface IDisposable
	{
		void Dispose();
	}
}
