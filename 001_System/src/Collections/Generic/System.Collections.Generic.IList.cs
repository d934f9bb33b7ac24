using CSharpLibs.Annotations;

namespace System.Collections.Generic
{
	[Builtin]
	public interface IList<T0> : ICollection<T0>, IEnumerable<T0>, System.Collections.IEnumerable
	{
		int IndexOf(T0 item);
		void Insert(int index, T0 item);
		void RemoveAt(int index);
		T0 this[int index] { get; set; }
	}
}
