/*
 * Static console that forwards every read and write to a reader and a writer held in two static
 * fields. The static constructor installs StdIn and StdOut, and SetIn and SetOut replace them, so
 * each later call goes to whichever object was set last.
 */
using CSharpLibs.Annotations;
using System;
using System.IO;

namespace System {
	[Builtin]
	public static class Console {
		static System.IO.TextReader stdin;
        static System.IO.TextWriter stdout;

        static Console ()
        {
			stdin = new StdIn ();
			stdout = new StdOut ();
		}

		/// <summary>
		/// The reader is stored as given, with no null check, and every later ReadLine uses it.
		/// </summary>
		public static void SetIn (System.IO.TextReader r){
			stdin = r;
		}
		
		public static void SetOut (System.IO.TextWriter w){
			stdout = w;
		}

		// 
		// Input
		//
		public static string ReadLine ()
		{
			return stdin.ReadLine ();
		}

		// 
		// Output
		//
		public static void Write (char x)
		{
			stdout.Write (x);
		}

		public static void Write (int x)
		{
			stdout.Write (x);
		}

		public static void Write (float x)
		{
			stdout.Write (x);
		}

		public static void Write (double x)
		{
			stdout.Write (x);
		}

		public static void Write (string x)
		{
			stdout.Write (x);
		}

		public static void WriteLine ()
		{
			stdout.WriteLine ();
		}

		public static void WriteLine (char x)
		{
			stdout.WriteLine (x);
		}

		public static void WriteLine (int x)
        {
			stdout.WriteLine (x);
		}

		public static void WriteLine (float x)
		{
			stdout.WriteLine (x);
		}

		public static void WriteLine (double x)
		{
			stdout.WriteLine (x);
		}

		public static void WriteLine (string x)
		{
			stdout.WriteLine (x);
		}
    }
}
