/*
 * Standard-input reader in which Read and Peek are builtin primitives tied to the external
 * file-system state. The buffered Read, ReadLine and ReadToEnd are built from repeated single-char
 * Read calls.
 */
using CSharpLibs.Annotations;
using System;

namespace System.IO {
	[Builtin]
	[BuiltinImplementation]
	public class StdIn: TextReader {
        int state;

		[BuiltinSemantics("stdin_init")]
		[UsedModStatics("System.ExternalState.fsstate")]
		[BuiltinMethod]
		public StdIn ()
		{
		}

		public override void Close ()
		{
		}

		[BuiltinMethod]
		[BuiltinSemantics("stdin_peekchar")]
		[UsedModStatics("System.ExternalState.fsstate")]
		public override int Peek ()
		{
			// The body only returns -1; the modelled look at the next char, which is not
			// consumed, comes from BuiltinSemantics.
			return -1;
		}

		[BuiltinMethod]
		[BuiltinSemantics("stdin_readchar")]
		[UsedModStatics("System.ExternalState.fsstate")]
		public override int Read ()
		{
			return -1;
		}

		public override int Read (char [] buffer, int index, int count)
		{
			int i = 0;
			do {
				int n = Read ();
				if (n == -1)
					return i;
				
				buffer [index + i++] = (char) n;
			} while (i < count);

			return i;
		}

		public override string ReadLine ()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder ();

			while (true){
				int c = Read ();

				switch (c){
				// At end of input a partly read line is returned, and null is returned only when
				// nothing was read. A blank line ending in a newline gives an empty string
				// instead.
				case -1:
					if (text.Length > 0)
						return text.ToString ();
					else
						return null;
				case '\n':
				case '\r':
					// A \r followed by \n is taken as one line break, so \r\n does not produce an
					// extra empty line on the next call.
					if (c == '\r' && Peek () == '\n')
						Read ();
					return text.ToString ();
				}
				text.Append ((char) c);
			}
		}

		public override string ReadToEnd ()
		{
			int size;
			char[] buf = new char[4096];
			System.Text.StringBuilder txt = new System.Text.StringBuilder ();
			while ((size = Read (buf, 0, buf.Length)) != 0)
				txt.Append (buf, size);
						
			return txt.ToString ();
		}
	}
}
