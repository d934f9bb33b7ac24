using CSharpLibs.Annotations;

namespace System.Collections
{
	[Builtin]
	public interface IEnumerator
	{
		bool MoveNext();
		object Current { get; }
		void Reset();
	}
}
