using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public enum SeekOrigin
	{
	    Begin,
	    Current,
	    End
	}
}
