using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public interface ICloneable
	{
		object Clone();
	}
}
