/*
 * Declares a text writer whose output reduces to single characters. Close and Flush do nothing
 * unless a subclass overrides them.
 */
using CSharpLibs.Annotations;

namespace System.IO
{
	/// <summary>
	/// Every overload ends in Write(char), which each writer supplies; numbers are written as their
	/// text, and a line ends with "\n".
	/// </summary>
	[Builtin]
	public abstract class TextWriter : Object
	{
		protected TextWriter()
		{
		}

		public virtual void Close()
		{
		}

		public virtual void Flush()
		{
		}

		public abstract void Write(char value);

		public virtual void Write(char[] buffer)
		{
			Write(buffer, 0, buffer.Length);
		}

		public virtual void Write(char[] buffer, int index, int count)
		{
			// Characters are written one at a time, so if index plus count runs past the array
			// end, the read throws after the earlier characters have already been written.
			for (int i = 0; i < count; i++) Write(buffer[index + i]);
		}

		public virtual void Write(string value)
		{
			// A null string throws on ToCharArray instead of writing nothing.
			Write(value.ToCharArray());
		}

		public virtual void Write(int value)
		{
			Write(value.ToString());
		}

		public virtual void Write(float value)
		{
			Write(value.ToString());
		}

		public virtual void Write(double value)
		{
			Write(value.ToString());
		}

		public virtual void WriteLine()
		{
			Write('\n');
		}

		public virtual void WriteLine(char value)
		{
			Write(value);
			WriteLine();
		}

		public virtual void WriteLine(int value)
		{
			// Write(int) goes through the number's ToString, so 42 sends '4' and then '2', and
			// WriteLine adds '\n'.
			Write(value);
			WriteLine();
		}

		public virtual void WriteLine(float value)
		{
			Write(value);
			WriteLine();
		}

		public virtual void WriteLine(double value)
		{
			Write(value);
			WriteLine();
		}

		public virtual void WriteLine(string value)
		{
			Write(value);
			WriteLine();
		}
	}
}
