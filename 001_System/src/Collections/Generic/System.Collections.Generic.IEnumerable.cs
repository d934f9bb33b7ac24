using CSharpLibs.Annotations;

namespace System.Collections.Generic
{
	[Builtin]
	public interface IEnumerable<T> : System.Collections.IEnumerable
	{
		IEnumerator<T> GetEnumerator();
	}
}
