/*
 * An abstract byte stream whose subclasses supply every read, write, seek and length member.
 * Dispose only forwards to Close, so any release work belongs in Close.
 */
using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public abstract class Stream : Object
	{
		protected Stream()
		{
		}

		public abstract void Close();

		public abstract int Read(byte[] buffer, int offset, int count);

		public abstract int ReadByte();

		public abstract long Seek(long offset, SeekOrigin origin);

		public abstract void Write(byte[] buffer, int offset, int count);

		public abstract void WriteByte(byte value);

		public abstract long Length { get; }

		public void Dispose()
		{
			Close();
		}
	}
}
