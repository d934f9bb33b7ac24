using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public delegate void AsyncCallback(IAsyncResult ar);
}
