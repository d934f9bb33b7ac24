using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public enum FileMode
	{
		CreateNew,
		Create,
		Open,
		OpenOrCreate,
		Truncate,
		Append
	}
}
