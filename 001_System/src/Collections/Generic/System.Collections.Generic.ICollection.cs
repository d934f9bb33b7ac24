using System.Collections;
using CSharpLibs.Annotations;

namespace System.Collections.Generic
{
	[Builtin]
	public interface ICollection<T> : IEnumerable<T>, System.Collections.IEnumerable
	{
		void Add(T item);
		void Clear();
		bool Contains(T item);
		void CopyTo(T[] array, int arrayIndex);
		bool Remove(T item);
		int Count { 
			get;
		}
	}
}
