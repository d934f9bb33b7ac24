/*
 * An abstract character reader that leaves every member to subclasses, with no shared state or
 * default behaviour here.
 */
using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public abstract class TextReader : Object
	{
		protected TextReader()
		{
		}

		public abstract void Close();

		public abstract int Peek();

		public abstract int Read();

		public abstract int Read(char[] buffer, int index, int count);

		public abstract string ReadLine();

		public abstract string ReadToEnd();
	}
}
