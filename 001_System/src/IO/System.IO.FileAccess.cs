using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public enum FileAccess
	{
		Read,
		Write,
		ReadWrite
	}
}
