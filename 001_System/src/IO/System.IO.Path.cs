/*
 * Splits slash-separated paths with plain code, and declares the file system operations of
 * Directory and NormalizePath as builtin members tied to the fsstate statics. GetDirectoryName and
 * GetFileName share LastSeparator, so both split at the final "/" and agree on where a path
 * divides. The one- and two-argument GetDirectories and GetFiles overloads fill in the pattern "*"
 * and SearchOption.TopDirectoryOnly, then hand off to the builtin three-argument form.
 */
using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public static class Path
	{
		public static readonly string DirectorySeparatorString = "/";

		/// <summary>
		/// The full path of fsn, taken from the current directory when it is relative.
		/// </summary>
		[BuiltinMethod]
		[BuiltinSemantics("path_getfullpath")]
		[UsedModStatics("System.ExternalState.fsstate")]
		internal static string NormalizePath(string fsn, bool fullCheck)
		{
			return null;
		}

		/// <summary>
		/// All before the last separator; the root itself when that is the only one, null for the
		/// root alone.
		/// </summary>
		public static string GetDirectoryName(string path)
		{
			// Examples: "/a/b" has sep 2 and gives "/a"; "/a" has sep 0 and gives "/"; "/" alone
			// has sep 0 and length 1, so it gives null; "a" has no separator and gives the empty
			// string.
			int sep = LastSeparator(path);
			if (sep < 0) return "";
			if (sep == 0) return path.Length > 1 ? DirectorySeparatorString : null;
			return path.Substring(0, sep);
		}

		public static string GetFileName(string path)
		{
			// With no separator sep is -1, so the whole path is copied, and a trailing separator
			// gives the empty string. Example: "/a/b.txt" has sep 2, so 8 - 2 - 1 = 5 characters
			// are taken from index 3, which gives "b.txt".
			int sep = LastSeparator(path);
			return path.Substring(sep + 1, path.Length - sep - 1);
		}

		/// <summary>
		/// Scans from the end so that the last separator wins, and compares only with the first
		/// character of DirectorySeparatorString. A null path throws on reading Length.
		/// </summary>
		static int LastSeparator(string path)
		{
			for (int i = path.Length - 1; i >= 0; i--)
				if (path[i] == DirectorySeparatorString[0]) return i;
			return -1;
		}
	}

	[Builtin]
	public static class Directory
	{
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("directory_create")]
		public static void CreateDirectory(string path)
		{
		}

		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("directory_delete")]
		public static void Delete(string path)
		{
		}

		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("directory_exists")]
		public static bool Exists(string path)
		{
			return false;
		}

		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("directory_move")]
		public static void Move(string s, string d)
		{
		}

		public static string[] GetDirectories(string path)
		{
			return GetDirectories(path, "*", SearchOption.TopDirectoryOnly);
		}

		public static string[] GetDirectories(string path, string searchPattern)
		{
			return GetDirectories(path, searchPattern, SearchOption.TopDirectoryOnly);
		}

		/// <summary>
		/// Full paths of the matching folders, in name order.
		/// </summary>
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("directory_getdirectories")]
		public static string[] GetDirectories(string path, string searchPattern, SearchOption searchOption)
		{
			return null;
		}

		public static string[] GetFiles(string path)
		{
			return GetFiles(path, "*", SearchOption.TopDirectoryOnly);
		}

		public static string[] GetFiles(string path, string searchPattern)
		{
			return GetFiles(path, searchPattern, SearchOption.TopDirectoryOnly);
		}

		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("directory_getfiles")]
		public static string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
		{
			return null;
		}
	}
}
