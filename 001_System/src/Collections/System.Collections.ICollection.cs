using CSharpLibs.Annotations;

namespace System.Collections
{
	[Builtin]
	public interface ICollection : IEnumerable
	{
		int Count { 
			get;
		}
	}
}
