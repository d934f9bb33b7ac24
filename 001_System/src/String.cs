/*
 * Builds string operations from Length, the indexer and the char-array constructor: joining,
 * ordinal comparison, equality, hashing, replacement, slicing and copying. MatchesAt is the shared
 * test behind EndsWith, Equals and Replace. Each new string is made by filling a char array and
 * wrapping it, except that Replace collects its output in a StringBuilder.
 */
using CSharpLibs.Annotations;

namespace System
{
	/// <summary>
	/// Model of String: the storage, its length and one character are the tool's; every other
	/// member is plain code over them.
	/// </summary>
	[Builtin]
	public sealed class String : Object, IComparable<string>, IEquatable<string>
	{
		public static readonly string Empty = "";

		[BuiltinMethod]
		[BuiltinSemantics("string_from_chararray")]
		public String(char[] value)
		{
		}

		public int Length
		{
			[BuiltinMethod]
			[BuiltinSemantics("string_getlength")]
			get { return -1; }
		}

		public char this[int index]
		{
			[BuiltinMethod]
			[BuiltinSemantics("string_getchar")]
			get { return '\0'; }
		}

		public static string Concat(string s1, string s2)
		{
			return Concat(new string[] { s1, s2 });
		}

		public static string Concat(string s1, string s2, string s3)
		{
			return Concat(new string[] { s1, s2, s3 });
		}

		/// <summary>
		/// A null part counts as empty.
		/// </summary>
		public static string Concat(params string[] values)
		{
			// Works in two passes, first sizing the array and then copying into it. Example: "ab",
			// null, "c" gives a total of 3 and the string "abc".
			int total = 0;
			for (int i = 0; i < values.Length; i++)
				if (values[i] != null) total += values[i].Length;
			char[] chars = new char[total];
			int k = 0;
			for (int i = 0; i < values.Length; i++) {
				if (values[i] == null) continue;
				for (int j = 0; j < values[i].Length; j++) chars[k++] = values[i][j];
			}
			return new String(chars);
		}

		/// <summary>
		/// Ordinal: by character codes, then by length.
		/// </summary>
		public int CompareTo(string other)
		{
			if (other == null) return 1;
			// Example: "ab" against "abc" matches on the first two characters, so the length
			// comparison decides and the shorter string gives -1.
			int n = Length < other.Length ? Length : other.Length;
			for (int i = 0; i < n; i++)
				if (this[i] != other[i]) return this[i] < other[i] ? -1 : 1;
			return PrimitiveHelper.DoCompareOpIntegral(Length, other.Length);
		}

		public bool EndsWith(string value)
		{
			// The length test comes first so that MatchesAt is never given a negative start. An
			// empty value always matches.
			return value.Length <= Length && MatchesAt(Length - value.Length, value);
		}

		public override bool Equals(object obj)
		{
			// as yields null for a non-string, which the typed overload turns into false.
			return Equals(obj as string);
		}

		public bool Equals(string value)
		{
			return value != null && value.Length == Length && MatchesAt(0, value);
		}

		public CharEnumerator GetEnumerator()
		{
			return new CharEnumerator(this);
		}

		/// <summary>
		/// Computed from the characters alone, so equal strings hash alike on every run.
		/// </summary>
		public override int GetHashCode()
		{
			// Example: "a" gives ((5381 << 5) + 5381) ^ 97, which is 177573 ^ 97 = 177604.
			int hash = 5381;
			for (int i = 0; i < Length; i++)
				hash = ((hash << 5) + hash) ^ this[i];
			return hash;
		}

		public string Replace(string oldValue, string newValue)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int i = 0;
			while (i < Length) {
				// An empty oldValue never matches, so the string is copied unchanged. Matches are
				// taken left to right without overlap: "aaa" with "aa" replaced by "b" gives "ba".
				if (oldValue.Length > 0 && MatchesAt(i, oldValue)) {
					sb.Append(newValue);
					i += oldValue.Length;
				}
				else
					sb.Append(this[i++]);
			}
			return sb.ToString();
		}

		bool MatchesAt(int index, string value)
		{
			// Rejects a value that would run past the end, so callers may try any start from 0 up
			// to Length.
			if (index + value.Length > Length) return false;
			for (int j = 0; j < value.Length; j++)
				if (this[index + j] != value[j]) return false;
			return true;
		}

		public string Substring(int startIndex, int length)
		{
			char[] chars = new char[length];
			for (int i = 0; i < length; i++) chars[i] = this[startIndex + i];
			return new String(chars);
		}

		public char[] ToCharArray()
		{
			char[] chars = new char[Length];
			for (int i = 0; i < Length; i++) chars[i] = this[i];
			return chars;
		}

		public override string ToString()
		{
			return this;
		}
	}
}
