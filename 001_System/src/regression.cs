/*
 * Supplies a small set of System, System.IO, System.Collections and System.Reflection types:
 * console and stream writers, ASCII char tests, integer parsing, file and directory wrappers, a
 * bit array, Nullable, a few attributes and generic Array helpers. Many members carry Builtin
 * annotations and a BuiltinSemantics name while their C# bodies are empty or return constants; the
 * remaining code is plain C# layered on them. Text output always narrows to one character or byte
 * at a time, either through StdOut.Write(char) or through StreamWriter's byte casts. File and
 * directory objects normalize their path once and read or update timestamps and length through
 * FSAccessInfo, whose calls are tagged as using the shared ExternalState.fsstate. Array.Sort first
 * computes an index permutation with a Shell sort and then passes it to SortContents.
 */
using System;
using System.Collections.Generic;
using CSharpLibs.Annotations;

namespace System {
[CSharpLibs.Annotations.Builtin]
public static class Environment {
	[CSharpLibs.Annotations.BuiltinMethod]
	[CSharpLibs.Annotations.BuiltinSemantics("exit_program")]
	public static void Exit(int exitCode) {}

	/// <summary>
	/// With no argument the exit code is 1, the same code Nullable.Value passes when it has no
	/// value.
	/// </summary>
	public static void Exit(){ Exit(1); }
}
}
namespace System.IO {
[CSharpLibs.Annotations.Builtin]
[CSharpLibs.Annotations.BuiltinImplementation]
public class StdOut: TextWriter {
	int state;

	[CSharpLibs.Annotations.BuiltinMethod]
	[CSharpLibs.Annotations.BuiltinSemantics("stdout_init")]
	[CSharpLibs.Annotations.UsedModStatics("System.ExternalState.fsstate")]
	public StdOut() { }

	public override void Close() { }

	[CSharpLibs.Annotations.BuiltinMethod]
	[CSharpLibs.Annotations.BuiltinSemantics("stdout_writechar")]
	[CSharpLibs.Annotations.UsedModStatics("System.ExternalState.fsstate")]
	public override void Write(char value) { }

	/// <summary>
	/// Every array and string write funnels into Write(char), so the builtin sees output one
	/// character at a time; a null buffer throws NullReferenceException when Length is read.
	/// </summary>
	public override void Write(char[] buffer) {
		for(int i=0;i<buffer.Length;i++) Write(buffer[i]);
	}

	/// <summary>
	/// The string is copied to a char array and written through the array overload; a null string
	/// throws on ToCharArray.
	/// </summary>
	public override void Write(string value) {
		Write(value.ToCharArray());
	}

	/// <summary>
	/// Writes buffer[index] through buffer[index+count-1], e.g. index 2 and count 3 write elements
	/// 2, 3 and 4; the caller must keep index+count within buffer.Length, since only the array
	/// access checks bounds.
	/// </summary>
	public override void Write(char[] buffer, int index, int count) { 
		for(int i=0;i<count;i++) Write(buffer[index+i]);
	} 

}
}
	
namespace System {
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
[CSharpLibs.Annotations.Builtin]
public partial struct Char: IUSignIntegralValue, IComparable, IComparable<char>, IEquatable<char> {
	[CSharpLibs.Annotations.DummyPrimitiveField]
	char m_value;
	
	public static char Parse(string sv) {
		// The checked cast turns any parsed value that does not fit in a char (above 65535) into
		// an OverflowException instead of letting it wrap.
		return checked((char)PrimitiveHelper.ParseUSignIntegral(sv));
	}

	/// <summary>
	/// Only the ASCII digits '0' to '9' count; IsNumber below applies the same test.
	/// </summary>
	public static bool IsDigit(char c) { return ('0'<=c && c<='9'); }
		
	public static bool IsLetter(char c) { 
		// Setting bit 5 (value 32) maps ASCII 'A'..'Z' onto 'a'..'z' and leaves lower case
		// unchanged, so one range test covers both cases: 'Q' (81) becomes 'q' (113). The change
		// affects only the local copy of c.
		c|=(char)32;
		return ('a'<=c && c<='z');
	}
	
	public static bool IsLower(char c) { return ('a'<=c && c<='z');  }

	public static bool IsNumber(char c) { return ('0'<=c && c<='9'); } 

	public static bool IsUpper(char c) { return ('A'<=c && c<='Z'); }

	[CSharpLibs.Annotations.BuiltinSemantics("char_is_whitepace")]
	[CSharpLibs.Annotations.BuiltinMethod]
	public static bool IsWhiteSpace(char c) { return false; }

	/// <summary>
	/// Only 'A'..'Z' are shifted, e.g. 'G' (71) becomes 'g' (103); every other character, including
	/// non-ASCII letters, is returned unchanged.
	/// </summary>
	public static char ToLower(char c) { if(IsUpper(c)) return (char)(c+32); else return c; }

	/// <summary>
	/// Mirror of ToLower: only 'a'..'z' drop by 32, so 'g' (103) becomes 'G' (71).
	/// </summary>
	public static char ToUpper(char c) { if(IsLower(c)) return (char)(c-32); else return c; }

	/// <summary>
	/// Both tests are ASCII-only, so accented letters and non-Latin digits yield false.
	/// </summary>
	public static bool IsLetterOrDigit(char c){return IsLetter(c) || IsDigit(c);}
}

	/// <summary>
	/// The fsstate field is the static that the UsedModStatics annotations on StdOut and
	/// FSAccessInfo name, tying console output and file metadata calls to one shared piece of
	/// state.
	/// </summary>
	[CSharpLibs.Annotations.Builtin]
	public static class ExternalState { 
		[CSharpLibs.Annotations.BuiltinMethod]
		[CSharpLibs.Annotations.BuiltinSemantics("havoc_externalstate")]
		static ExternalState() { }

		/// <summary>
		/// No shown code reads or writes this field directly; it is referred to only by name inside
		/// the UsedModStatics annotations.
		/// </summary>
		public static int fsstate=0;
	}
}

namespace System.IO {
[CSharpLibs.Annotations.Builtin]
	public abstract class FileSystemInfo: Object 
	{
		/// <summary>
		/// Set once in the constructor and never reassigned, so every member of the subclasses
		/// works from the normalized form of the path given at construction.
		/// </summary>
		protected string FullPath;
		protected FileSystemInfo(string path) {
			FullPath = Path.NormalizePath(path, true);
		}		
		
		public abstract void Delete();
 
		/// <summary>
		/// Each get fetches a fresh FSAccessInfo record, so the value reflects the stored metadata
		/// at the time of the call rather than a cached copy.
		/// </summary>
		public DateTime CreationTime { 
			get { return FSAccessInfo.GetAccessInfo(FullPath).Creation; }
			// The setter reads the whole record, changes one field and writes it back, so the
			// other two timestamps and Length keep their stored values; storing a new record
			// without the read would need all fields filled in.
			set { 
				FSAccessInfo fsi = FSAccessInfo.GetAccessInfo(FullPath);
				fsi.Creation = value;
				FSAccessInfo.SetAccessInfo(FullPath, fsi);
			}
		}	
		
		public DateTime LastAccessTime { 
			get { return FSAccessInfo.GetAccessInfo(FullPath).LastAccess; }
			set { 
				FSAccessInfo fsi = FSAccessInfo.GetAccessInfo(FullPath);
				fsi.LastAccess = value;
				FSAccessInfo.SetAccessInfo(FullPath, fsi);
			}
		}	

		public DateTime LastWriteTime { 
			get { return FSAccessInfo.GetAccessInfo(FullPath).LastWrite; }
			set {
				FSAccessInfo fsi = FSAccessInfo.GetAccessInfo(FullPath);
				fsi.LastWrite = value;
				FSAccessInfo.SetAccessInfo(FullPath, fsi);
			}
		}

		public abstract bool Exists { get; }

		public abstract string FullName { get; }

		public abstract string Name { get; }
		
		/// <summary>
		/// Holds the metadata for one path; Length is an int, which is also the type
		/// FileInfo.Length returns.
		/// </summary>
		[CSharpLibs.Annotations.Builtin]
		internal class FSAccessInfo: Object {
			internal DateTime Creation;
			internal DateTime LastAccess;
			internal DateTime LastWrite;
			internal int Length;

			[CSharpLibs.Annotations.BuiltinMethod]
			[CSharpLibs.Annotations.BuiltinSemantics("fsaccess_getinfo")]
			[CSharpLibs.Annotations.UsedModStatics("System.ExternalState.fsstate")]
			internal static FSAccessInfo GetAccessInfo(string fname) { return null; }

			[CSharpLibs.Annotations.BuiltinMethod]
			[CSharpLibs.Annotations.BuiltinSemantics("fsaccess_setinfo")]
			[CSharpLibs.Annotations.UsedModStatics("System.ExternalState.fsstate")]
			internal static void SetAccessInfo(string fname, FSAccessInfo fsi) { }
		}		

	}
}

namespace System.IO {
[CSharpLibs.Annotations.Builtin]
public class FileInfo: FileSystemInfo {
	public FileInfo(string s): base(s) { }
	
	/// <summary>
	/// Passes false as the overwrite flag to File.Copy and returns a new FileInfo for the
	/// destination; this instance still refers to the source path.
	/// </summary>
	public FileInfo CopyTo(string destFileName) { 
		File.Copy(FullPath, destFileName, false); 
		return new FileInfo(destFileName);
	}

	public FileStream Create() { return File.Create(FullPath); }

	public override void Delete() { File.Delete(FullPath); }

	/// <summary>
	/// FullPath is not updated, so after the move this object still names the old location.
	/// </summary>
	public void MoveTo(string destFileName) { File.Move(FullPath, destFileName); }

	/// <summary>
	/// Append is paired with write-only access and every other mode with read-write access;
	/// FileShare.None is used in both cases.
	/// </summary>
	public FileStream Open(FileMode mode) { 
		return new FileStream(FullPath, mode, mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite, FileShare.None); 
	}

	/// <summary>
	/// FileMode.Open requires the file to exist, and FileShare.Read lets other readers open it at
	/// the same time.
	/// </summary>
	public FileStream OpenRead() { return new FileStream(FullPath, FileMode.Open, FileAccess.Read, FileShare.Read); }

	public StreamReader OpenText() { return new StreamReader(FullPath); }

	/// <summary>
	/// OpenOrCreate creates the file when it is missing and opens it otherwise; writing is
	/// exclusive because of FileShare.None.
	/// </summary>
	public FileStream OpenWrite() { 
		return new FileStream(FullPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None); 
	}

	public DirectoryInfo Directory { 
		get { 
			// A new DirectoryInfo is built on every access, so its path passes through
			// normalization again in the base constructor.
			return new DirectoryInfo(DirectoryName);
		}
	}

	public string DirectoryName { 
		get { 
		 return Path.GetDirectoryName(FullPath); 
	}
	}

	public override bool Exists { get { return File.Exists(FullPath); } }

	public override string FullName { get { return FullPath; } }

	public int Length { 
		get { return FSAccessInfo.GetAccessInfo(FullPath).Length; }
	}

	public override string Name { get { return Path.GetFileName(FullPath); } }
} // class FileInfo
} // namespace System.IO 

namespace System.IO {
[CSharpLibs.Annotations.Builtin]
public class DirectoryInfo: FileSystemInfo {
	public DirectoryInfo(string s): base(s) { }		

	public void Create() { Directory.CreateDirectory(FullPath); }

	public override void Delete() { Directory.Delete(FullPath); }

	/// <summary>
	/// Each path string is wrapped in a new DirectoryInfo in the order Directory.GetDirectories
	/// returns it; no subdirectories gives an empty array.
	/// </summary>
	public DirectoryInfo[] GetDirectories() { 
		string[] ss = Directory.GetDirectories(FullPath);
		DirectoryInfo[] ds = new DirectoryInfo[ss.Length]; 
		for(int i=0; i<ss.Length; i++) ds[i] = new DirectoryInfo(ss[i]);
		return ds;
	}

	/// <summary>
	/// Same wrapping as the parameterless overload, with the search pattern passed through to
	/// Directory.GetDirectories.
	/// </summary>
	public DirectoryInfo[] GetDirectories(string match) { 
		string[] ss = Directory.GetDirectories(FullPath, match);
		DirectoryInfo[] ds = new DirectoryInfo[ss.Length]; 
		for(int i=0; i<ss.Length; i++) ds[i] = new DirectoryInfo(ss[i]);
		return ds;
	}

	/// <summary>
	/// The SearchOption is also passed through, so whether nested directories appear is decided by
	/// Directory.GetDirectories.
	/// </summary>
	public DirectoryInfo[] GetDirectories(string match, SearchOption opt) { 
		string[] ss = Directory.GetDirectories(FullPath, match, opt);
		DirectoryInfo[] ds = new DirectoryInfo[ss.Length]; 
		for(int i=0; i<ss.Length; i++) ds[i] = new DirectoryInfo(ss[i]);
		return ds;
	}

	/// <summary>
	/// Each path string is wrapped in a new FileInfo, keeping the order Directory.GetFiles returns;
	/// an empty directory gives an empty array.
	/// </summary>
	public FileInfo[] GetFiles() {
		string[] ss = Directory.GetFiles(FullPath);
		FileInfo[] fs = new FileInfo[ss.Length]; 
		for(int i=0; i<ss.Length; i++) fs[i] = new FileInfo(ss[i]);
		return fs;
	} // GetFiles()	

	/// <summary>
	/// Same as GetFiles(), with the pattern passed through to Directory.GetFiles.
	/// </summary>
	public FileInfo[] GetFiles(string match) {
		string[] ss = Directory.GetFiles(FullPath, match);
		FileInfo[] fs = new FileInfo[ss.Length]; 
		for(int i=0; i<ss.Length; i++) fs[i] = new FileInfo(ss[i]);
		return fs;
	} // GetFiles(string)	

	/// <summary>
	/// The SearchOption is passed through as well, so nesting is decided by Directory.GetFiles.
	/// </summary>
	public FileInfo[] GetFiles(string match, SearchOption opt) {
		string[] ss = Directory.GetFiles(FullPath, match, opt);
		FileInfo[] fs = new FileInfo[ss.Length]; 
		for(int i=0; i<ss.Length; i++) fs[i] = new FileInfo(ss[i]);
		return fs;
	} // GetFiles(string, SearchOption)	

	/// <summary>
	/// For paths longer than 3 characters, one trailing separator is dropped before taking the last
	/// component. With separator '/', "/usr/lib/" becomes "/usr/lib" and yields "lib". Paths of
	/// length 3 or less are returned whole.
	/// </summary>
	static string GetDirName(string fullPath) {
		// specification is incomplete: when directory name is only its separator
		// it's not clear what should happen 
		if(fullPath.Length>3) {
			string trimmed = fullPath;
			if(fullPath.EndsWith(Path.DirectorySeparatorString))
				trimmed = fullPath.Substring(0, fullPath.Length-1); // trim ending separator 
	      return Path.GetFileName(trimmed);
		}
		return fullPath;
	}

	/// <summary>
	/// As with FileInfo.MoveTo, FullPath is left unchanged, so this object keeps the old path.
	/// </summary>
	public void MoveTo(string destDirName) { Directory.Move(FullPath, destDirName); }
		
	public override bool Exists { get { return Directory.Exists(FullPath); } }
	
	public override string FullName { get { return FullPath; } }
	
	public override string Name { get { return GetDirName(FullPath); }	}
} // class DirectoryInfo
} // namespace System.IO
	
namespace System.IO {
[CSharpLibs.Annotations.Builtin]
public class StreamWriter: TextWriter {
	/// <summary>
	/// The writer owns this stream and closes it in Close; it becomes null afterwards, so any Write
	/// after Close throws NullReferenceException.
	/// </summary>
	Stream stream;
	public StreamWriter(Stream strm) { stream = strm; }
	/// <summary>
	/// FileMode.Create replaces existing content, and FileShare.Read lets others read the file
	/// while it is being written.
	/// </summary>
	public StreamWriter(string path) { stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read); }
	/// <summary>
	/// The field is cleared before the stream is closed, so a second Close finds null and does
	/// nothing.
	/// </summary>
	public override void Close() { if(stream!=null) { Stream tmp=stream; stream=null; tmp.Close(); } }
	/// <summary>
	/// The cast keeps only the low 8 bits of the character in an unchecked context, e.g. U+00E9
	/// (233) stays 233 while U+20AC (8364) becomes 172.
	/// </summary>
	public override void Write(char value) { stream.WriteByte((byte)value); }
	/// <summary>
	/// The whole buffer is narrowed into one byte array and sent in a single stream.Write call
	/// instead of one call per character.
	/// </summary>
	public override void Write(char[] buffer) { 
		byte[] bytes = new byte[buffer.Length];
		for(int i=0;i<buffer.Length;i++) bytes[i]=(byte)buffer[i];
		stream.Write(bytes, 0, bytes.Length);
	}
	public override void Write(string value){ Write(value.ToCharArray()); }
	/// <summary>
	/// Only the count characters starting at index are converted, e.g. index 1 and count 2 send
	/// buffer[1] and buffer[2]; the caller must keep the slice within the buffer.
	/// </summary>
	public override void Write(char[] buffer, int index, int count) { 
		byte[] bytes = new byte[count];
		for(int i=0;i<count;i++) bytes[i]=(byte)buffer[index+i];
		stream.Write(bytes, 0, bytes.Length);
	}
}
}
	
namespace System {
[CSharpLibs.Annotations.Builtin]
[CSharpLibs.Annotations.BuiltinImplementation]
public abstract class Delegate: Object {
protected Delegate() {}

private Object target;
}
[CSharpLibs.Annotations.Builtin]
public abstract class MulticastDelegate: Delegate {
	protected MulticastDelegate() : base() {}
}
}
	
namespace System.Reflection {
	[System.AttributeUsageAttribute(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
	public sealed class DefaultMemberAttribute: Attribute 
	{
		string m_memberName;
		public DefaultMemberAttribute(string memberName) { m_memberName = memberName; }
		public string MemberName { get {return m_memberName;} }
	} // class DefaultMemberAttribute
} // namespace System.Reflection

namespace System.Reflection {
	[System.AttributeUsageAttribute(AttributeTargets.Assembly, Inherited=false)]
	public sealed class AssemblyVersionAttribute: Attribute 
	{
		string m_version;
		public AssemblyVersionAttribute(string version) {m_version = version;}
		public string Version {get {return m_version;}}
	}
}

namespace System.Reflection {
	[System.AttributeUsageAttribute(AttributeTargets.Assembly, Inherited=false)]
	public sealed class AssemblyFileVersionAttribute: Attribute 
	{
		string _version;
		public AssemblyFileVersionAttribute(string version) { _version = version; }
		public string Version { get { return _version; } }
	}
}

namespace System.Reflection {
	[System.AttributeUsageAttribute(AttributeTargets.Assembly, Inherited=false)]
	public sealed class AssemblyTitleAttribute: Attribute 
	{
		String m_title;
		public AssemblyTitleAttribute(String title) { m_title = title; }
		public String Title { get { return m_title; } }
	}
}

namespace System.Runtime.Versioning {
	[System.AttributeUsageAttribute(AttributeTargets.Assembly, AllowMultiple=false, Inherited=false)]
	public sealed class TargetFrameworkAttribute: Attribute 
	{
		string _frameworkDisplayName;
		string _frameworkName;
		public TargetFrameworkAttribute(string frameworkName) { _frameworkName = frameworkName; }
		public string FrameworkDisplayName { 
			get { return _frameworkDisplayName; } 
			// Optional named property; it stays null unless set, while FrameworkName comes only
			// from the constructor.
			set { _frameworkDisplayName = value; } 
		}
		public string FrameworkName { get { return _frameworkName; } }
	}
}

namespace System {
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
[CSharpLibs.Annotations.Builtin]
public partial struct Int32: ISignIntegralValue, IComparable, IComparable<int>, IEquatable<int> {
	public const int MaxValue = 2147483647;
	public const int MinValue = -2147483648;	
		
	public static int Parse(string sv) {
		// The checked cast throws OverflowException for results outside MinValue..MaxValue instead
		// of truncating them.
		return checked((int)PrimitiveHelper.ParseIntegral(sv));
	}
	
	[CSharpLibs.Annotations.DummyPrimitiveField]
   int m_value;
}
}

namespace System {
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
[CSharpLibs.Annotations.Builtin]
public partial struct Int64: ISignIntegralValue, IComparable, IComparable<long>, IEquatable<long>  {
	public const long MaxValue = 9223372036854775807;
	public const long MinValue = -9223372036854775808;	
	
	[CSharpLibs.Annotations.DummyPrimitiveField]
	long m_value;
   
	public static long Parse(string sv) {
		// The result of ParseIntegral is returned as is, so range handling rests entirely on that
		// helper.
		return PrimitiveHelper.ParseIntegral(sv);
	}
}
}
	
namespace System.Collections {
[CSharpLibs.Annotations.Builtin]
public sealed class BitArray: Object, ICollection, IEnumerable, ICloneable {
	/// <summary>
	/// One bool per bit; the length is fixed at construction because no shown member reallocates
	/// the array.
	/// </summary>
	private bool[] m_array;

	/// <summary>
	/// All bits start false; a negative length throws OverflowException when the array is created.
	/// </summary>
	public BitArray(int length) {
		m_array = new bool[length];
	}	

	public BitArray(BitArray bits) {
		if (bits==null) throw new ArgumentNullException ("bits");
		// The source's array is cloned, so later changes to either BitArray do not affect the
		// other.
		m_array = (bool[])bits.m_array.Clone ();
	}

	public BitArray(bool[] values) {
		if (values==null) throw new ArgumentNullException ("values");
		m_array = (bool[])values.Clone ();
	}

	/// <summary>
	/// Changes this instance in place and returns it so calls can be chained; e.g. [T,T,F] And
	/// [T,F,F] leaves [T,F,F]. Lengths must match exactly.
	/// </summary>
	public BitArray And(BitArray value) {
		if (value==null) throw new ArgumentNullException ("value");
		if (m_array.Length != value.m_array.Length) throw new ArgumentException ("length");

		for (int i=0; i<m_array.Length; ++i) m_array [i] &= value.m_array[i];

		return this; 
	}
	
	public object Clone() {
		// The bool[] constructor clones m_array, so the copy is independent of this instance.
		return new BitArray (m_array);
	}
	
	public void CopyTo(Array array, int index) {
		if (array==null) throw new ArgumentNullException ("array");
		if (index<0) throw new ArgumentOutOfRangeException ("index");
		// The cast throws InvalidCastException for any array that is not bool[]; the destination
		// needs room for index+Length elements, since only the indexing checks the upper bound.
		bool[] dest = (bool []) array;
		for (int i=0; i<m_array.Length; ++i) dest [index + i] = m_array [i];
	}
	
	public bool Get(int index) {
		if (!(index>=0 && index<m_array.Length))
			throw new ArgumentOutOfRangeException ("index");

		return m_array [index];
	}
	
	public IEnumerator GetEnumerator() {
		// The enumerator reads through Get on each step, so it sees changes made to the bits
		// during enumeration.
		return new BitArrayEnumeratorSimple (this);
	}
	
	/// <summary>
	/// Flips every bit in place and returns this, e.g. [T,F] becomes [F,T].
	/// </summary>
	public BitArray Not() {
		for (int i=0; i<m_array.Length; ++i)
			m_array [i] = !m_array [i];
		
		return this;
	}
	
	public BitArray Or(BitArray value) {
		if (value==null) throw new ArgumentNullException ("value");
		if (this.m_array.Length != value.m_array.Length) throw new ArgumentException ("length");

		for (int i=0; i<m_array.Length; ++i)
			m_array [i] |= value.m_array [i];
		
		return this; 
	}

	public void Set(int index, bool value) {
		if (!(index>=0 && index<m_array.Length))
			throw new ArgumentOutOfRangeException ("index");

		m_array [index] = value;
	}

	public void SetAll(bool value) {
		for (int i=0; i<m_array.Length; ++i)
 			m_array [i] = value;
	}
	
	/// <summary>
	/// In-place exclusive or, e.g. [T,T,F] Xor [T,F,T] leaves [F,T,T]; lengths must match.
	/// </summary>
	public BitArray Xor(BitArray value) {
		if (value==null) throw new ArgumentNullException ("value");
		if (m_array.Length != value.m_array.Length) throw new ArgumentException ("length");

		for (int i=0; i<m_array.Length; ++i)
			m_array [i] ^= value.m_array [i];
		
		return this; 
	}
	
	public int Count {
		get {
			return m_array.Length;
		}
	}
	
	/// <summary>
	/// Routes through Get and Set so indexer access gets the same range checks and exceptions.
	/// </summary>
	public bool this [int index] {
		get {
			return Get(index);
		}
		set {
			Set(index, value);
		}
	}
	 
	public int Length {
		get {
			return m_array.Length;
		}
	}

	/// <summary>
	/// The index starts at -1, before the first bit. Once MoveNext passes the end, index is pinned
	/// at Count and further calls keep returning false.
	/// </summary>
	private class BitArrayEnumeratorSimple: Object, IEnumerator, ICloneable 
	{
  		private BitArray bitarray;
  	  	private bool currentElement;
  	  	private int index;
       
 		internal BitArrayEnumeratorSimple(BitArray bitarray) {
			this.bitarray = bitarray;
			this.index =  - 1;
 		}
       
 		public object Clone() {
			return base.MemberwiseClone();
 		}
        
 		public bool MoveNext() {
			if (index < (bitarray.Count - 1)) {
		  		index++;
		  		currentElement = bitarray.Get(index);
		  		return true;
			}
			index = bitarray.Count;
			return false;
 		}
        
 		public void Reset() {
			index =  - 1;
 		}
       
		/// <summary>
		/// Returns the last bit fetched as a boxed bool; it is false before the first MoveNext and
		/// keeps the last element's value after the end.
		/// </summary>
		public object Current { 
			get { return currentElement; }
		}

	}	
	private BitArray() {}
}
}
namespace System {
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
[CSharpLibs.Annotations.Builtin]
public struct Nullable<T0> where T0 : struct {
	/// <summary>
	/// A default Nullable has hasValue false and a default value; only this constructor sets
	/// hasValue to true.
	/// </summary>
	public Nullable(T0 value) {
		this.value = value;
		hasValue = true;
	}

	public bool HasValue { get { return hasValue; } }
	/// <summary>
	/// An empty Nullable ends the program with exit code 1 through Environment.Exit instead of
	/// throwing.
	/// </summary>
	public T0 Value { get { 
		if(!hasValue) Environment.Exit(1); // exception
		return value;
	} }

	/// <summary>
	/// An empty instance equals only null; otherwise the comparison is delegated to value.Equals,
	/// so a boxed T holding the same value counts as equal.
	/// </summary>
	public override bool Equals(object other) {
		if(!HasValue) {
			return other == null;
		}
		if(other == null) {
			return false;
		}
		return value.Equals(other);
	}

	/// <summary>
	/// An empty instance hashes to 0; otherwise the hash is that of the contained value.
	/// </summary>
	public override int GetHashCode() {
		if (!HasValue) {
			return 0;
		}
		return value.GetHashCode();
	}

	/// <summary>
	/// An empty instance prints as the empty string, not as "null".
	/// </summary>
	public override string ToString() {
		if (!HasValue) {
			return String.Empty;
		}
		object o = value; // avoid box and friends
		return o.ToString();
	}

	bool hasValue;


internal T0 value;
}
}


namespace System.IO {
[CSharpLibs.Annotations.Builtin]
public class IOException: Exception {
	public IOException() {}
	public IOException(String s) : base(s) {}
}
}


namespace System {
[CSharpLibs.Annotations.Builtin]
public abstract class Array: Object, ICloneable {
	/// <summary>
	/// The internal constructor keeps types outside this assembly from deriving from Array.
	/// </summary>
	internal Array() {}
	
	/// <summary>
	/// MemberwiseClone makes a shallow copy: for reference element types, both arrays point to the
	/// same objects.
	/// </summary>
	public object Clone() {
		return base.MemberwiseClone();
	}

	public int Length {
		[CSharpLibs.Annotations.BuiltinMethod]
		[CSharpLibs.Annotations.BuiltinSemantics("array_getlength")]
		[CSharpLibs.Annotations.DoNotClearCollectionPosition]
		get { return -1; }
	}

	public static int BinarySearch<T>(T[] array, T value) {
		return BinarySearch(array, 0, array.Length, value);
	}

	public static int BinarySearch<T>(T[] array, T value, System.Collections.Generic.Comparer<T> comparer) {
		return BinarySearch(array, 0, array.Length, value, comparer);
	}

	/// <summary>
	/// The range must be sorted ascending by DefaultCompare. Returns the index of a match, or the
	/// complement of the insertion point: searching 4 in [1,3,5] moves lo to 2, then hi to 1, and
	/// returns ~2 = -3. With duplicates any matching index may come back.
	/// </summary>
	public static int BinarySearch<T>(T[] array, int index, int length, T value) {
		int lo = index;
		int hi = index + length - 1;
		while (lo <= hi) {
			int n = GetMedian (lo, hi);
			int c = System.Collections.Generic.Comparer <T>.DefaultCompare (array[n], value);
			if (c == 0) return n;
			if (c < 0) lo = n + 1; else hi = n - 1;
		}
		return ~lo;
	}

	/// <summary>
	/// Same search as the default-comparer overload; comparer is called directly, so a null
	/// comparer throws NullReferenceException.
	/// </summary>
	public static int BinarySearch<T>(T[] array, int index, int length, T value, System.Collections.Generic.Comparer<T> comparer) {
		int lo = index;
		int hi = index + length -1;
		while (lo <= hi) {
			int n = GetMedian (lo, hi);
			int c = comparer.Compare (array [n], value);
			if (c == 0) return n;
			if (c < 0) lo = n + 1; else hi = n - 1;
		}
		return ~lo;
	}

	static int GetMedian (int low, int hi)
	{
		// Computing low plus half the span avoids the int overflow that (low+hi)/2 would hit for
		// large indices, e.g. low 1,500,000,000 and hi 2,000,000,000 give 1,750,000,000.
		return low + ((hi - low) >> 1);
	}

	public static void Copy<T>(T[] sourceArray, T[] destinationArray, int length) { Copy(sourceArray, 0, destinationArray, 0, length); }

	/// <summary>
	/// Example of the backward case: copying [a,b,c,d] from index 0 to index 1 with length 3 gives
	/// [a,a,b,c]; a forward copy would spread a into every slot.
	/// </summary>
	public static void Copy<T>(T[] sourceArray, int sourceIndex, T[] destinationArray, int destinationIndex, int length) 
	{ 
		// Within one array, a copy to a higher index runs from the end, so no source element is
		// overwritten before it is read.
		if (sourceArray == destinationArray && destinationIndex > sourceIndex)
			for(int i=length-1;i>=0;i--) destinationArray[destinationIndex+i] = sourceArray[sourceIndex+i];
		else
		for(int i=0;i<length;i++) destinationArray[destinationIndex+i] = sourceArray[sourceIndex+i]; 
	} // Copy one-dimensional array
	
	[CSharpLibs.Annotations.BuiltinMethod]
	[CSharpLibs.Annotations.BuiltinSemantics("array_clear")]
	public static void Clear(Array array, int index, int length) { }
	
	/// <summary>
	/// True exactly when FindIndex over the whole array finds a match.
	/// </summary>
	public static bool Exists<T>(T[] array, Predicate<T> match) {
		return FindIndex(array, match)!=-1;
	}

	/// <summary>
	/// Returns the first match from the front, or default(T) if none; a matching element equal to
	/// default(T) looks the same as no match.
	/// </summary>
	public static T Find<T>(T[] array, Predicate<T> match) {
		for(int i=0;i<array.Length;i++)  {
			if(match(array[i])) return array[i];
		}
		return default(T);
	}

	public static int FindIndex<T>(T[] array, Predicate<T> match) { return FindIndex(array, 0, array.Length, match); }

	/// <summary>
	/// Searches from startIndex to the end of the array.
	/// </summary>
	public static int FindIndex<T>(T[] array, int startIndex, Predicate<T> match) { 
		return FindIndex(array, startIndex, array.Length-startIndex, match); 
	}
	
	/// <summary>
	/// Checks indices startIndex through startIndex+count-1 in order and returns the first match,
	/// or -1.
	/// </summary>
	public static int FindIndex<T>(T[] array, int startIndex, int count, Predicate<T> match) {
		for(int i=startIndex; i<startIndex+count;i++)  {
			if(match(array[i])) return i;
		}
		return -1;
	}

	/// <summary>
	/// Scans from the last element toward the first and returns the first match found, or
	/// default(T).
	/// </summary>
	public static T FindLast<T>(T[] array, Predicate<T> match) {
		for(int i=array.Length-1;i>=0;i--)  {
			if(match(array[i])) return array[i];
		}
		return default(T);
	}

	/// <summary>
	/// Searches the whole array backward; an empty array gives startIndex -1 and count 0, so the
	/// loop does not run and -1 is returned.
	/// </summary>
	public static int FindLastIndex<T>(T[] array, Predicate<T> match) { return FindLastIndex(array, array.Length-1, array.Length, match); }

	/// <summary>
	/// A count of startIndex+1 makes the backward scan reach index 0.
	/// </summary>
	public static int FindLastIndex<T>(T[] array, int startIndex, Predicate<T> match) { return FindLastIndex(array, startIndex, startIndex+1, match); }
	
	/// <summary>
	/// Checks indices from startIndex down to startIndex-count+1, e.g. startIndex 5 and count 3
	/// check 5, 4 and 3.
	/// </summary>
	public static int FindLastIndex<T>(T[] array, int startIndex, int count, Predicate<T> match) { 
		for(int i=startIndex; i>startIndex-count;i--)  {
			if(match(array[i])) return i;
		}
		return -1;
	}
	
	public static void ForEach<T>(T[] array, Action<T> action) { for(int i=0;i<array.Length; i++) action(array[i]); }
	

	/// <summary>
	/// Equality goes through EqualityComparer DefaultEquals, and the first matching index from the
	/// front is returned.
	/// </summary>
	public static int IndexOf<T>(T[] array, T value) {
		for(int i=0; i<array.Length; i++) if(System.Collections.Generic.EqualityComparer<T>.DefaultEquals(value, array[i])) return i;
		return -1;
	}

	public static int IndexOf<T>(T[] array, T value, int startIndex) { 
		for(int i=startIndex; i<array.Length; i++) if(System.Collections.Generic.EqualityComparer<T>.DefaultEquals(value, array[i])) return i;
		return -1;
	}

	public static int IndexOf<T>(T[] array, T value, int startIndex, int count) { 
		for(int i=startIndex; i<startIndex+count; i++) if(System.Collections.Generic.EqualityComparer<T>.DefaultEquals(value, array[i])) return i;
		return -1;
	}

	public static int LastIndexOf<T>(T[] array, T value) { return LastIndexOf(array, value, array.Length-1, array.Length); }

	/// <summary>
	/// The count of startIndex+1 reaches index 0; for an empty array the count is 0, and the next
	/// overload returns -1 at once.
	/// </summary>
	public static int LastIndexOf<T>(T[] array, T value, int startIndex) { return LastIndexOf(array, value, startIndex, array.Length==0? 0: startIndex+1); }

	/// <summary>
	/// An empty array returns -1 before any element is read.
	/// </summary>
	public static int LastIndexOf<T>(T[] array, T value, int startIndex, int count) { 
		if(array.Length == 0) return -1;
		// Lowest index to examine, e.g. startIndex 6 and count 4 give 3, so indices 6, 5, 4 and 3
		// are checked.
		int lowerBound = startIndex-count+1;
		for(int i=startIndex; i>=lowerBound; i--) if(System.Collections.Generic.EqualityComparer<T>.DefaultEquals(array[i],value)) return i; 
		return -1;
	}

	/// <summary>
	/// A null array becomes a new array of newSize. An equal size leaves the same reference.
	/// Otherwise min(old, new) elements are copied: shrinking 5 to 3 keeps the first 3, and growing
	/// 3 to 5 leaves the last 2 at default(T). Other references still point to the old array.
	/// </summary>
	public static void Resize<T>(ref T[] array, int newSize) {
		T[] oldArray = array;
		if(oldArray==null) array = new T[newSize];
		else {
			if(oldArray.Length!=newSize) {
				T[] newArray = new T[newSize];
				// copy old array
				Copy(oldArray, 0, newArray, 0, oldArray.Length>newSize? newSize : oldArray.Length);
				// assign output
				array = newArray;
			}
		}
	}
	
	public static void Reverse<T>(T[] array) { Reverse(array, 0, array.Length); }

	/// <summary>
	/// Swaps pairs from both ends toward the middle, e.g. index 1 and length 4 swap 1 with 4 and 2
	/// with 3; the middle element of an odd-length range stays in place.
	/// </summary>
	public static void Reverse<T>(T[] array, int index, int length) {
               for(int beg=index, end=index+length-1;beg<end;beg++,end--)  {
			T tmp = array[beg]; array[beg] = array[end]; array[end] = tmp;
		}
	}

	/// <summary>
	/// Sorting takes two steps in this order: ShellSortIndex computes a permutation without moving
	/// elements, then SortContents receives it.
	/// </summary>
	public static void Sort<T>(T[] array) { 
		int[] order = ShellSortIndex<T>(array, 0, array.Length);
		SortContents(array, order);
	}

	public static void Sort<T>(T[] array, System.Collections.Generic.Comparer<T> comparer) { 
		int[] order = ShellSortIndex<T>(array, 0, array.Length, comparer);
		SortContents(array, order);
	}

	public static void Sort<T>(T[] array, int index, int length) { 
		int[] order = ShellSortIndex<T>(array, index, length);
		SortContents(array, order);
	}

	public static void Sort<T>(T[] array, int index, int length, System.Collections.Generic.Comparer<T> comparer) { 
		int[] order = ShellSortIndex<T>(array, index, length, comparer);
		SortContents(array, order);
	}
		
	public static bool TrueForAll<T>(T[] array, Predicate<T> match) {
		for(int i=0;i<array.Length;i++)  {
			if(!match(array[i])) return false;
		}
		return true;
	} // TrueForAll


	/// <summary>
	/// Returns a permutation of indices over the whole array: positions index..index+length-1 are
	/// reordered by comparing the elements they refer to, all other positions stay i. The array
	/// itself is not modified.
	/// </summary>
	internal static int[] ShellSortIndex<T>(T[] array, int index, int length) { 
                int count = array.Length;
                int[] indx = new int[array.Length];

                // initialize index
                for (int i=0; i<count; ++i) indx[i] = i;

                // Increments follow the sequence 1, 4, 13, 40 (3h+1); for length 10, length/3 is
                // 3, so incr grows from 1 to 4 and stops.
                int incr = 1, hops;
                int j, k;
                
                // compute highest increment for shell sort
                while(incr <= (length/3)) { 
                      incr = 3 * incr + 1;
                }
                
                // shell sort
                do {
                      // Each pass is a gapped insertion sort with step hops; the test j>(hops-1)
                      // keeps j-hops from going below the start of the range.
                      hops = incr;
                      for (k=hops; k<length; ++k) {
                      		    j = k;
				    // M holds the original array index of the element being inserted; the
				    // comparisons read array values through indx, so only indices move.
				    int M = indx [j+index];
				    // The inner loop shifts while the earlier element compares as greater or
				    // equal (>= 0), so equal keys move past each other and the order of equal
				    // elements is not kept; any negative result counts as "less".
				    while((j>(hops-1)) && (System.Collections.Generic.Comparer <T>.DefaultCompare (array [indx [j + index - hops]], array [M]) >= 0)) {
		                           indx[j+index] = indx[j+index-hops];
					   j -= hops;
				      }
				      // M is placed in the slot left open after the larger entries shifted up by
				      // hops.
				      indx[j+index] = M;
       		      }
                      // Steps back down the sequence, e.g. 13 to 4 to 1 to 0; the final pass with
                      // step 1 is a plain insertion sort, and it makes the order complete.
                      incr = (incr-1)/3;
		} while(incr>0);
		return indx;
	}
        /// <summary>
        /// Same algorithm as the overload without a comparer; a null compare falls back to
        /// DefaultCompare on each comparison.
        /// </summary>
        internal static int[] ShellSortIndex<T>(T[] array, int index, int length, System.Collections.Generic.Comparer<T> compare) { 
                int count = array.Length;
                int[] indx = new int[array.Length];

                // initialize index
                for (int i=0; i<count; ++i) indx[i] = i;

                int incr = 1, hops;
                int j, k;
                
                // compute highest increment for shell sort
                while(incr <= (length/3)) { 
                      incr = 3 * incr + 1;
                }
                
                // shell sort
                do {
                      hops = incr;
                      for (k=hops; k<length; ++k) {
                      		    j = k;
				    int M = indx [j+index];
				    while((j>(hops-1)) && ((compare!=null ? compare.Compare (array [indx [j + index - hops]], array [M]) : System.Collections.Generic.Comparer <T>.DefaultCompare (array [indx [j + index - hops]], array [M])) >= 0)) {
		                           indx[j+index] = indx[j+index-hops];
					   j -= hops;
				      }
				      indx[j+index] = M;
       		      }
                      incr = (incr-1)/3;
		} while(incr>0);
		return indx;
	}
	
	[CSharpLibs.Annotations.BuiltinMethod]
	[CSharpLibs.Annotations.BuiltinSemantics("array_sort_on")]
	internal static void SortContents<T>(T[] contents, int[] order) {} 		
	
}
} // namespace System
