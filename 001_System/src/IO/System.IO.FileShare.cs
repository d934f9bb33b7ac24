using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public enum FileShare
	{
	    None,
	    Read,
	    Write,
	    ReadWrite,
	    Delete
	}
}
