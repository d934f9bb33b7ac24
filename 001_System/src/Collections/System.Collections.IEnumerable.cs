using CSharpLibs.Annotations;

namespace System.Collections
{
	[Builtin]
	public interface IEnumerable
	{
		IEnumerator GetEnumerator();
	}
}
