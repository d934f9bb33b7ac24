using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public enum SearchOption
	{
		TopDirectoryOnly,
		AllDirectories
	}
}
